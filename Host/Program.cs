// The start: does the engine's part and no more.
//   Host game [FRAMES]  creates the first scene's objects (FirstScene) and runs frames
//   Host pack DIR       does the editor's part for the battle config packer
using System;

public static class Program
{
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

    // The first scene's objects (FirstScene), then frames.
    static int Game(int frames)
    {
        FirstScene.Load();
        return UnityEngine.Engine.Run(frames);
    }

    static int Pack(string dir)
    {
        BattleCfgManager packer = new BattleCfgManager();
        packer.LoadAllBattleConfig(dir);
        packer.GenerateCfgBinaryData();
        return 0;
    }
}
