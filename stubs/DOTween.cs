// 替身：DOTween（DG.Tweening）。补间由帧循环推进，全部线性。
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static List<Tweener> tweens = new List<Tweener>();

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            float start = getter();
            // DOTween's default ease is OutQuad; this stub always interpolates linearly.
            return Add(k => setter(start + (endValue - start) * k), duration);
        }

        public static Tweener To(Func<Color> getter, Action<Color> setter, Color endValue, float duration)
        {
            Color s = getter();
            Color e = endValue;
            return Add(k => setter(new Color(s.r + (e.r - s.r) * k, s.g + (e.g - s.g) * k, s.b + (e.b - s.b) * k, s.a + (e.a - s.a) * k)), duration);
        }

        private static Tweener Add(Action<float> apply, float duration)
        {
            Tweener tweener = new Tweener(apply, duration);
            tweens.Add(tweener);
            return tweener;
        }

        //帧循环：推进全部补间，完成的移除
        internal static void Step(float deltaTime)
        {
            foreach (Tweener tweener in tweens.ToArray())
            {
                if (!tweener.Step(deltaTime))
                {
                    tweens.Remove(tweener);
                }
            }
        }
    }
}
