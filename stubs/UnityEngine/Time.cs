// 替身：代替 Unity 引擎的 UnityEngine.Time。模拟时间：每帧 1/60 秒，由 PlayerLoop.RunFrame 推进。
namespace UnityEngine
{
    public static class Time
    {
        public static float time
        {
            get { return (float)PlayerLoop.CurrentTime; }
        }

        public static float deltaTime
        {
            get { return 1f / 60f; }
        }

        public static float realtimeSinceStartup
        {
            // Simulated time here too; Unity gives real elapsed time.
            get { return (float)PlayerLoop.CurrentTime; }
        }
    }
}
