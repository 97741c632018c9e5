// 替身：UnityEngine.Coroutine。记着迭代器和继续的帧。
using System;
using System.Collections;

namespace UnityEngine
{
    public class Coroutine
    {
        private IEnumerator routine;
        internal int wakeFrame;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        //运行到下一个 yield：null 等一帧，WaitForSeconds 等相应的帧数；结束时返回 false
        internal bool MoveNext()
        {
            if (!routine.MoveNext())
            {
                return false;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            // Any yield but WaitForSeconds waits one frame; Unity waits for a yielded Coroutine to
            // end.
            wakeFrame = Time.frameCount + (wait == null ? 1 : Math.Max(1, (int)Math.Ceiling(wait.seconds * Time.frameRate - 0.001)));
            return true;
        }
    }
}
