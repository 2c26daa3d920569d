// Stand-in for Unity's Application; streamingAssetsPath is the StreamingAssets folder beside the program.
using System;
using System.IO;
using UnityStandIn;

namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate = -1;

        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }

        public static void Quit() { Engine.QuitRequested = true; }
    }
}
