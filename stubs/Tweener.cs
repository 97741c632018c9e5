// 替身：DOTween 的 Tweener。进度从 0 到 1，结束时调用一次 onComplete。
using System;

namespace DG.Tweening
{
    public class Tweener
    {
        public Action onComplete;
        private Action<float> apply;
        private float duration;
        private float elapsed;

        internal Tweener(Action<float> apply, float duration)
        {
            this.apply = apply;
            this.duration = duration;
        }

        //替身的补间全部线性
        public Tweener SetEase(Ease ease)
        {
            return this;
        }

        //推进一帧；结束时返回 false
        internal bool Step(float deltaTime)
        {
            elapsed += deltaTime;
            apply(elapsed < duration ? elapsed / duration : 1);
            if (elapsed < duration)
            {
                return true;
            }
            onComplete?.Invoke();
            return false;
        }
    }
}
