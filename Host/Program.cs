// The start: does the engine's part and no more.
//   Host game [FRAMES]  creates the first scene's objects (FirstScene) and runs frames; reads the
//                       user's input from standard input, one line each, applied between frames:
//                         click PANEL PATH       the object at PATH under PANEL clicked as UICamera clicks it
//                         click PANEL PATH X Y   the same, the touch landing at the point X Y of the object
//                         type PANEL PATH TEXT   TEXT typed into the UIInput at PATH under PANEL
//                       a line waits until its object has been in the scene, active, for a frame
//   Host pack DIR       does the editor's part for the battle config packer
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

public static class Program
{
    static readonly ConcurrentQueue<string> input = new ConcurrentQueue<string>();
    static string waiting;
    static GameObject seen;

    public static int Main(string[] args)
    {
        string verb = args.Length > 0 ? args[0] : "game";
        if (verb == "game")
            return Game(args.Length > 1 ? int.Parse(args[1]) : int.MaxValue);
        if (verb == "pack" && args.Length > 1)
            return Pack(args[1]);
        Console.Error.WriteLine("usage: Host game [FRAMES] | Host pack DIR");
        return 2;
    }

    // The first scene's objects (FirstScene), then frames, the input read meanwhile.
    static int Game(int frames)
    {
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
                if (line.Trim().Length > 0) input.Enqueue(line.Trim());
        });
        reader.IsBackground = true;
        reader.Start();
        FirstScene.Load();
        return Engine.Run(frames, ApplyInput);
    }

    // The input lines in their order: each is applied once its object is there.
    static void ApplyInput()
    {
        while (waiting != null || input.TryDequeue(out waiting))
        {
            string[] parts = waiting.Split(new[] { ' ' }, 4);
            GameObject go = parts.Length >= 3 ? GameObject.Find(parts[1] + "/" + parts[2]) : null;
            // Seen on screen for a frame before it is used, as a user sees it before acting.
            if (parts.Length >= 3 && (go == null || go != seen))
            {
                seen = go;
                return;
            }
            seen = null;
            string[] at = parts.Length == 4 ? parts[3].Split(' ') : new string[0];
            if (parts[0] == "click" && (parts.Length == 3 || at.Length == 2))
            {
                // The touch's point, in the object's own units from its centre, as the engine's raycast finds it.
                if (at.Length == 2)
                    UICamera.lastWorldPosition = go.transform.TransformPoint(new Vector3(float.Parse(at[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(at[1], System.Globalization.CultureInfo.InvariantCulture), 0));
                UICamera.Notify(go, "OnClick", null);
            }
            else if (parts[0] == "type" && parts.Length >= 3 && go.GetComponent<UIInput>() != null)
                go.GetComponent<UIInput>().value = parts.Length == 4 ? parts[3] : "";
            else
                Console.Error.WriteLine("input not understood: " + waiting);
            Console.WriteLine("input: " + waiting);
            waiting = null;
        }
    }

    static int Pack(string dir)
    {
        BattleCfgManager packer = new BattleCfgManager();
        packer.LoadAllBattleConfig(dir);
        packer.GenerateCfgBinaryData();
        return 0;
    }
}
