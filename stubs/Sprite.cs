// 替身：UnityEngine.Sprite，空白图片，只有名称。
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
