// 替身：UnityEngine.UI.Text，不绘制，只记文本和颜色。
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color;
    }
}
