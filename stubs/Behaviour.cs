// 替身：UnityEngine.Behaviour，可以启用或停用的组件。
namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
