// 替身：UnityEngine.WaitForSeconds。协程等待的游戏时间。
namespace UnityEngine
{
    /// <summary>
    /// Unity's WaitForSeconds derives from YieldInstruction; this one derives from nothing.
    /// </summary>
    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
