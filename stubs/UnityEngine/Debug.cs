// Stand-in for Unity's Debug: the console is standard error.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { System.Console.Error.WriteLine("[log] " + message); }
    }
}
