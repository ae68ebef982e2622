// Stand-in for Unity's scene loading: the scenes are those the host part registered (Host.AddScene),
// each built by its builder when loaded; a load takes effect at the end of the frame.
namespace UnityEngine
{
    public class AsyncOperation
    {
        /// <summary>
        /// Settable fields here; Unity's isDone and progress are read-only.
        /// </summary>
        public bool isDone;
        public float progress;
    }

    namespace SceneManagement
    {
        public struct Scene
        {
            public string name;
            public int buildIndex;
        }

        public static class SceneManager
        {
            public static Scene GetActiveScene() { return Host.scene; }
            public static void LoadScene(int sceneBuildIndex) { Host.RequestLoad(sceneBuildIndex); }
            public static AsyncOperation LoadSceneAsync(string sceneName) { return Host.RequestLoad(Host.IndexOf(sceneName)); }
        }
    }
}
