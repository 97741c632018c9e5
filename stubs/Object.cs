// 替身：UnityEngine.Object（Unity 引擎不可得）。复制、销毁、按类型查找当前场景中的激活物体。
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static Object Instantiate(Object original)
        {
            return Instantiate(original, null);
        }

        //复制物体及其子物体和组件的字段值，放到 parent 下
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = source.Copy(parent);
            copy.name = source.name + "(Clone)";
            if (original is GameObject)
            {
                return (T)(Object)copy;
            }
            return (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }

        public static void Destroy(Object obj)
        {
            // Accepts only GameObjects and removes them at once; Unity also destroys components
            // and waits until the end of the frame.
            GameObject go = (GameObject)obj;
            go.transform.SetParent(null);
            go.Leave();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.scene.Where(g => g.active).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }
}
