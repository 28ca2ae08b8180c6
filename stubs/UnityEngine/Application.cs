// 替身：代替 Unity 引擎的 UnityEngine.Application（平台信息、存档目录、退出）。
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        // 非 Unity API (not Unity API)：Quit 之后为 true，供宿主程序结束
        public static bool HasQuit;

        // 环境变量 PERSISTENT_DATA_PATH 指定的目录，否则 ./persistent；用到时创建
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = "./persistent";
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                // Only ChineseSimplified or English, read from LANG or LC_ALL; Unity reports the
                // device language.
                string lang = Environment.GetEnvironmentVariable("LANG");
                string all = Environment.GetEnvironmentVariable("LC_ALL");
                if ((lang != null && lang.StartsWith("zh")) || (all != null && all.StartsWith("zh")))
                {
                    return SystemLanguage.ChineseSimplified;
                }
                return SystemLanguage.English;
            }
        }

        public static void OpenURL(string url)
        {
            // Logged only; Unity opens the URL.
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            PlayerLoop.SendToAll("OnApplicationQuit");
            HasQuit = true;
        }
    }
}
