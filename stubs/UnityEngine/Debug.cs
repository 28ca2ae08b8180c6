// 替身：代替 Unity 引擎的 UnityEngine.Debug。日志写到标准输出，前缀 "log: "。
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log: " + message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Console.WriteLine("log: " + string.Format(format, args));
        }

        public static void LogError(object message)
        {
            // Same as Log here; Unity logs this as an error.
            Console.WriteLine("log: " + message);
        }
    }
}
