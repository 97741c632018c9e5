// 替身：DOTween 的 Transform 快捷补间。
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.position.y, y =>
            {
                Vector3 position = target.position;
                position.y = y;
                target.position = position;
            }, endValue, duration);
        }

        //持续期间绕竖轴随机摆动（最多 strength 度，fadeOut 时逐渐减弱），结束时回到开始的旋转
        public static Tweener DOShakeRotation(this Transform target, float duration, float strength, int vibrato, float randomness, bool fadeOut)
        {
            Quaternion start = target.rotation;
            Tweener tweener = DOTween.To(() => 0f, k =>
            {
                // Ignores vibrato and randomness and turns only about y; DOTween uses them for
                // shake frequency and spread and shakes all three axes.
                double half = strength * (fadeOut ? 1 - k : 1) * UnityEngine.Random.Range(-1f, 1f) * Math.PI / 360;
                target.rotation = new Quaternion(0, (float)Math.Sin(half), 0, (float)Math.Cos(half)) * start;
            }, 1, duration);
            tweener.onComplete = () => target.rotation = start;
            return tweener;
        }
    }
}
