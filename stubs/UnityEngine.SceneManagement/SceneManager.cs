// Stand-in for Unity's SceneManager: scenes are the ones UnityStandIn.Engine registered, loaded at the end of the frame.
using UnityStandIn;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int sceneCountInBuildSettings { get { return Engine.SceneNames.Count; } }

        public static int sceneCount { get { return Engine.ActiveScene == null ? 0 : 1; } }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.ActiveScene };
        }

        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
    }
}
