// 替身：UnityEngine.Events.UnityEvent。
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// Unity's version takes UnityAction and offers RemoveListener.
    /// </summary>
    public class UnityEvent
    {
        private List<Action> calls = new List<Action>();

        public void AddListener(Action call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            foreach (Action call in calls.ToArray())
            {
                call();
            }
        }
    }
}
