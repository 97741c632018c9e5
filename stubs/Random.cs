// 替身：UnityEngine.Random。
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random random = new System.Random();

        //0 到 1，两端都包含
        public static float value
        {
            // Never gives 1 here, since NextDouble excludes it; Unity's value can return 1.
            get { return (float)random.NextDouble(); }
        }

        //浮点：两端都包含
        public static float Range(float min, float max)
        {
            return min + value * (max - min);
        }

        //整数：不含最大值
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static int RandomRange(int min, int max)
        {
            return Range(min, max);
        }
    }
}
