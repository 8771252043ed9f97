// Stand-in for the Unity engine's scene management: the host gives the build list and lays each scene out.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }

        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return Engine.ActiveScene;
        }

        // takes place at the end of the frame
        public static void LoadScene(string sceneName)
        {
            int index = System.Array.IndexOf(Engine.BuildList, sceneName);
            if (index < 0)
            {
                Engine.Log("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            Engine.RequestScene(index);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= Engine.BuildList.Length)
            {
                Engine.Log("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it is not in the build settings");
                return;
            }
            Engine.RequestScene(sceneBuildIndex);
        }
    }
}
