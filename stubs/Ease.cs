// 替身：DOTween 的缓动类型，只有用到的线性。
namespace DG.Tweening
{
    public enum Ease
    {
        Linear
    }
}
