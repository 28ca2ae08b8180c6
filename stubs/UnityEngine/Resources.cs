// 替身：代替 Unity 引擎的 UnityEngine.Resources。美术与音效资源不随源码提供：
// Sprite/AudioClip 返回以路径命名的空白占位资源，其他类型返回 null。
using System;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>
        /// Unlike Unity, this stub never gives null for a Sprite or AudioClip, whatever the path.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = null;
            if (systemTypeInstance == typeof(Sprite))
            {
                asset = new Sprite();
            }
            else if (systemTypeInstance == typeof(AudioClip))
            {
                asset = new AudioClip();
            }
            if (!ReferenceEquals(asset, null))
            {
                asset.name = path;
            }
            return asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }
    }
}
