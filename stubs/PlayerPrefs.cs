// 替身：UnityEngine.PlayerPrefs，只存在内存里。
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only, while Unity keeps prefs between runs.
        /// </summary>
        private static Dictionary<string, string> prefs = new Dictionary<string, string>();

        //没有时为 ""
        public static string GetString(string key)
        {
            return prefs.TryGetValue(key, out string value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }
    }
}
