// 替身：UnityEngine.Time 与引擎的帧循环。宿主用 Advance 推进游戏时间，一帧 1/60 秒。
using System;
using DG.Tweening;

namespace UnityEngine
{
    public static class Time
    {
        internal const int frameRate = 60;
        public static int frameCount;

        //宿主：推进游戏时间，至少一帧。每帧：OnApplicationPause(false)（引擎在脚本启动时发）、Start、Update、协程、补间、LateUpdate
        public static void Advance(float seconds)
        {
            // Time moves only here, in whole frames, not in real time as in Unity: 0.5 s gives 30
            // frames, and 0 still gives 1.
            int frames = Math.Max(1, (int)Math.Round(seconds * frameRate));
            for (int i = 0; i < frames; i++)
            {
                frameCount++;
                MonoBehaviour[] live = Object.FindObjectsOfType<MonoBehaviour>();
                foreach (MonoBehaviour behaviour in live)
                {
                    if (!behaviour.started && behaviour.enabled)
                    {
                        behaviour.started = true;
                        behaviour.Send("OnApplicationPause", false);
                        behaviour.Send("Start");
                    }
                }
                Send(live, "Update");
                foreach (MonoBehaviour behaviour in live)
                {
                    behaviour.Resume();
                }
                DOTween.Step(1f / frameRate);
                Send(live, "LateUpdate");
            }
        }

        private static void Send(MonoBehaviour[] live, string message)
        {
            foreach (MonoBehaviour behaviour in live)
            {
                if (behaviour.started && behaviour.enabled)
                {
                    behaviour.Send(message);
                }
            }
        }
    }
}
