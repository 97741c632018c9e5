// 替身：UnityEngine.SceneManagement.SceneManager。场景由宿主登记的加载器搭建，加载时旧场景的物体全部离开。
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        //宿主：按构建顺序登记的场景名称和加载器
        public static (string name, Action load)[] scenes = new (string, Action)[0];
        private static string loaded = "";

        public static void LoadScene(int sceneBuildIndex)
        {
            // Loads immediately within the call; Unity's LoadScene completes in the next frame.
            GameObject.scene.Clear();
            loaded = scenes[sceneBuildIndex].name;
            scenes[sceneBuildIndex].load();
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(Array.FindIndex(scenes, s => s.name == sceneName));
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = loaded };
        }
    }
}
