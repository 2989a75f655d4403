using System;
using System.IO;
using System.Net.Sockets;
using BattleModule;

// Setup the tests share: the data folders under tests/data, the battle config as the packer writes
// it and the game reads it back, and reading a peer's bytes off a socket.
static class TestSupport
{
    // tests/data/<part>, found from the test run's folder upwards.
    public static string DataDir(string part)
    {
        string dir = AppContext.BaseDirectory;
        while (dir != null && !Directory.Exists(Path.Combine(dir, "tests", "data", part)))
            dir = Path.GetDirectoryName(dir);
        return Path.Combine(dir, "tests", "data", part);
    }

    static void CopyDir(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
        foreach (string d in Directory.GetDirectories(from)) CopyDir(d, Path.Combine(to, Path.GetFileName(d)));
    }

    // tests/data/F packed by BattleCfgManager (as `Host pack DIR` runs it) in a copy of the folder,
    // then read back through BattleModule.BattleDataManager.
    public static void LoadBattleConfig()
    {
        string dir = Path.Combine(Path.GetTempPath(), "battle-cfg-" + Guid.NewGuid().ToString("N"));
        CopyDir(DataDir("F"), dir);
        try
        {
            BattleCfgManager packer = new BattleCfgManager();
            packer.LoadAllBattleConfig(dir);
            packer.GenerateCfgBinaryData();
            BattleDataManager reader = BattleDataManager.GetInstance();
            reader.Clear();
            reader.InitCfg(File.ReadAllBytes(Path.Combine(dir, "name.bytes"))).Load(File.ReadAllBytes(Path.Combine(dir, "content.bytes")));
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }

    public static byte[] ReadExactly(NetworkStream ns, int count)
    {
        byte[] buf = new byte[count];
        int got = 0;
        ns.ReadTimeout = 10000;
        while (got < count)
        {
            int n = ns.Read(buf, got, count - got);
            if (n <= 0)
                throw new IOException("peer closed");
            got += n;
        }
        return buf;
    }
}
