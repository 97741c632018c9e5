// 替身：UnityEngine.Application。宿主用 Pause 模拟切到后台和回到前台。
namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// Setting this changes nothing here; in Unity it sets the target frame rate.
        /// </summary>
        public static int targetFrameRate = -1;

        //宿主：向激活的脚本发送 OnApplicationPause
        public static void Pause(bool pause)
        {
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                behaviour.Send("OnApplicationPause", pause);
            }
        }
    }
}
