// 替身：UnityEngine.BoxCollider，没有碰撞，只记状态。
namespace UnityEngine
{
    public class BoxCollider : Component
    {
        public bool enabled = true;
    }
}
