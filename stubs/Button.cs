// 替身：UnityEngine.UI.Button。宿主点击时调用 onClick.Invoke。
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}
