// 替身：UnityEngine.GameObject。组件、激活状态；当前场景中的物体记在 scene 里。
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        private bool activeSelf = true;

        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        //旧属性 active：在层级中是否激活
        public bool active
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.active); }
            set { activeSelf = value; }
        }

        public void SetActive(bool value)
        {
            // Sends no OnEnable or OnDisable, unlike Unity.
            activeSelf = value;
        }

        //添加组件，随即调用 Awake
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Send("Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            // A name containing '/' is not taken as a path, unlike Unity.
            return scene.Find(g => g.name == name && g.active);
        }

        //复制自身、组件和子物体
        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.activeSelf = activeSelf;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components.Skip(1))
            {
                // The copies get no Awake, unlike Unity's Instantiate.
                Component clone = component.Copy();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }

        //连同子物体离开场景
        internal void Leave()
        {
            scene.Remove(this);
            foreach (Transform child in transform)
            {
                child.gameObject.Leave();
            }
        }
    }
}
