// 替身：UnityEngine.SceneManagement.Scene，只有名称。
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }
}
