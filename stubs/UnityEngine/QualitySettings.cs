// Stand-in for Unity's QualitySettings.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int vSyncCount = 1;

        /// <summary>The highest level, as a new desktop project has.</summary>
        public static int GetQualityLevel() { return 5; }
    }
}
