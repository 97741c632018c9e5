// 替身：UnityEngine.UI.Image，不绘制，只记图片。
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
