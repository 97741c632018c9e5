// 替身：UnityEngine.Component。挂在 GameObject 上，名称即物体的名称。
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        //复制时用：字段值逐个复制
        internal virtual Component Copy()
        {
            // Copies every field, unlike Unity, which copies only serialized ones.
            return (Component)MemberwiseClone();
        }
    }
}
