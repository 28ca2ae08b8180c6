// 替身：代替 Unity 引擎的 UnityEngine.Random。一个带种子的 System.Random；InitState 重新设种子。
namespace UnityEngine
{
    public static class Random
    {
        /// <summary>
        /// Fixed seed 0, so every run repeats the same sequence; Unity seeds randomly at startup.
        /// </summary>
        private static System.Random s_Random = new System.Random(0);

        public static void InitState(int seed)
        {
            s_Random = new System.Random(seed);
        }

        // 整数：不含 max
        public static int Range(int min, int max)
        {
            if (min == max)
            {
                return min;
            }
            if (min > max)
            {
                return s_Random.Next(max + 1, min + 1);
            }
            return s_Random.Next(min, max);
        }

        // 浮点：含 max
        public static float Range(float min, float max)
        {
            double t = s_Random.Next(0, 16777217) / 16777216.0;
            return (float)(min + (max - min) * t);
        }
    }
}
