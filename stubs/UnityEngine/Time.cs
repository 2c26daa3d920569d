// Stand-in for Unity's Time; UnityStandIn.Engine advances it each frame (deltaTime = unscaledDeltaTime * timeScale).
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;

        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }
}
