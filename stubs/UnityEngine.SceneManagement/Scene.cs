// Stand-in for Unity's Scene: its name and build index.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }
}
