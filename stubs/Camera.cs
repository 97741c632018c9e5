// 替身：UnityEngine.Camera。main 为场景中第一个激活的相机。
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            // Unlike Unity, this ignores the MainCamera tag and the enabled flag.
            get { return FindObjectOfType<Camera>(); }
        }
    }
}
