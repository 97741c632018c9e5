// 替身：UnityEngine.MonoBehaviour。消息（Awake、Start、Update、LateUpdate、OnApplicationPause）按名字调用，协程由帧循环推进。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        /// <summary>
        /// Kept while the object is inactive and resumed when it is active again; Unity stops
        /// coroutines when the object is deactivated.
        /// </summary>
        private List<Coroutine> coroutines = new List<Coroutine>();

        //运行到第一个 yield
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            if (coroutine.MoveNext())
            {
                coroutines.Add(coroutine);
            }
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            coroutines.Remove(routine);
        }

        public void StopAllCoroutines()
        {
            coroutines.Clear();
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        //帧循环：继续到时的协程
        internal void Resume()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutines.Contains(coroutine) && coroutine.wakeFrame <= Time.frameCount && !coroutine.MoveNext())
                {
                    coroutines.Remove(coroutine);
                }
            }
        }

        internal void Send(string message, params object[] args)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            copy.coroutines = new List<Coroutine>();
            return copy;
        }
    }
}
