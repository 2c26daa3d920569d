// Stand-in for KetosGames' SceneTransition.SceneLoader: the fade between scenes is art, so it loads the scene at once.
using UnityEngine.SceneManagement;

namespace KetosGames.SceneTransition
{
    public static class SceneLoader
    {
        public static void LoadScene(string sceneName) { SceneManager.LoadScene(sceneName); }
    }
}
