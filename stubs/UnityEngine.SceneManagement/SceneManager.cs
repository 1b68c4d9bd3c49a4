// Stand-in for UnityEngine.SceneManagement.SceneManager: scenes are not written, so a switch prints and keeps the name.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene;

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return new AsyncOperation { scene = sceneName };
        }

        internal static void Activate(string sceneName)
        {
            loadedScene = sceneName;
            System.Console.WriteLine("scene " + sceneName);
        }
    }
}
