// 替身：UnityEngine.Rigidbody，没有物理，只记状态。
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
    }
}
