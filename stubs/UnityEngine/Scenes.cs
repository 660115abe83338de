// Stand-in for the Unity engine: scene loading. The scenes themselves are built by the builders
// that the host registers with EngineLoop.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Only records the name: the load happens at the start of the next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            EngineLoop.pendingScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene(EngineLoop.sceneIndex);
        }
    }

    public struct Scene
    {
        /// <summary>
        /// The scene's place in the registration order; -1 for objects kept by DontDestroyOnLoad.
        /// </summary>
        public int buildIndex { get; }

        internal Scene(int buildIndex)
        {
            this.buildIndex = buildIndex;
        }

        public string name { get { return EngineLoop.SceneName(buildIndex); } }

        public GameObject[] GetRootGameObjects()
        {
            int index = buildIndex;
            return EngineLoop.FindAll(o => o.sceneIndex == index && o.transform.parent == null);
        }
    }
}
