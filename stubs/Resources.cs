// 替身：UnityEngine.Resources。资源由宿主用 Add 登记。
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        private static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        //宿主：登记资源；预制体不留在场景里
        public static void Add(string path, Object asset)
        {
            (asset as GameObject)?.Leave();
            assets[path] = asset;
        }

        public static Object Load(string path)
        {
            assets.TryGetValue(path, out Object asset);
            return asset;
        }
    }
}
