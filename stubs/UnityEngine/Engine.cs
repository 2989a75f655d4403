// Stand-in for the Unity engine's player loop: the host calls Run to tick every live behaviour frame by frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static bool quit;

        internal static void Register(MonoBehaviour b) { behaviours.Add(b); }
        internal static void Unregister(MonoBehaviour b) { behaviours.Remove(b); }
        internal static void RequestQuit() { quit = true; }

        // Runs frames until the game quits or the frame count is reached; returns the exit code.
        public static int Run(int frames)
        {
            for (int i = 0; i < frames && !quit; i++)
                Step();
            return 0;
        }

        // One frame: Start before a behaviour's first Update, then Update, then LateUpdate.
        public static void Step()
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.isActiveAndEnabled) b.RunStart();
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.isActiveAndEnabled) b.Invoke("Update");
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.isActiveAndEnabled) b.Invoke("LateUpdate");
        }
    }
}
