// Stand-in for Unity's QualitySettings.
namespace UnityEngine
{
    public static class QualitySettings
    {
        private static int level = 5;

        public static int vSyncCount = 1;

        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { level = index; }
    }
}
