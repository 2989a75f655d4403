using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using BattleModule;
using LorvoNor;
using T3GameClient;
using UnityEngine;
using ZenraLix;
using ZentaRix;

// The tests run one after another: first the collection "Engine" (the game entered into its world once,
// EnterWorld), then the tests that set up the engine's state themselves ("Engine, own setup"), then the rest.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
[assembly: Xunit.TestCollectionOrderer("WorldFirst", "Tests")]

public class WorldFirst : Xunit.ITestCollectionOrderer
{
    public System.Collections.Generic.IEnumerable<Xunit.Abstractions.ITestCollection> OrderTestCollections(System.Collections.Generic.IEnumerable<Xunit.Abstractions.ITestCollection> collections)
    {
        System.Collections.Generic.List<Xunit.Abstractions.ITestCollection> list = new System.Collections.Generic.List<Xunit.Abstractions.ITestCollection>(collections);
        list.Sort((a, b) => Rank(a).CompareTo(Rank(b)));
        return list;
    }

    static int Rank(Xunit.Abstractions.ITestCollection c)
    {
        return c.DisplayName.Contains("own setup") ? 1 : c.DisplayName.EndsWith("Engine") ? 0 : 2;
    }
}

// Setup the tests share: the data folders under tests/data, the battle config as the packer writes
// it and the game reads it back, reading a peer's bytes off a socket, the bytes of a written sheet
// stream and the message the game last built (LastSent), and the game entered into its world with
// the stand-in server in this process: its windows opened and pressed, the requests the server got
// and the replies it sends back.
static class TestSupport
{
    static GameServer server;
    static int seen;

    public const string Account = "tester";
    public const string CharacterName = "Hero";

    // Runs frames until done() holds or the frames run out (real time passes for the sockets).
    public static bool StepUntil(Func<bool> done, int frames = 1000)
    {
        for (int i = 0; i < frames; i++)
        {
            if (done()) return true;
            Engine.Step();
            Thread.Sleep(5);
        }
        return done();
    }

    // The user's walk has ended (nothing left to step) within its reach (1.25 on the ground) of the place.
    public static bool WalkedTo(UserEntity user, Vector3 place)
    {
        return user.GetDist2DestPos() == 0 && Vector2.Distance(new Vector2(user.GetPosition().x, user.GetPosition().z), new Vector2(place.x, place.z)) < 1.25f;
    }

    static GameStateType State { get { return Singleton<GameStateManager>.GetInstance().GetCurrentStateType(); } }

    // The game entered into its world once per process: the stand-in server started here (on free ports,
    // named to the game by the server list as it caches it), the first scene loaded, then Update, Login
    // (the login window's action pressed), ChrSelect (an empty name refused, then a character created,
    // which enters the world), LoadScene, MainGame.
    public static GameServer EnterWorld()
    {
        if (server != null)
        {
            Assert(State == GameStateType.EMainGame, "the game left MainGame");
            return server;
        }
        string assets = Application.streamingAssetsPath;
        server = new GameServer(File.ReadAllBytes(Path.Combine(assets, "DataAndroid", "game", "config.ab", "msg.bytes")), 0, 0);
        try
        {
            // A first start (no installed file list); an update control, as the game caches it, listing this
            // client's version with the shipped data's version; the shipped server list, as cached, naming
            // this server's login address. Where the game asks for them (its server-list settings, once read)
            // is this server, which serves neither: the game falls back to what it cached.
            string fileList = Application.persistentDataPath + "/DataAndroid/FileList.t3lk";
            if (File.Exists(fileList)) File.Delete(fileList);
            PlatformSysInfo.GetSysInfos();
            PlayerPrefs.SetString("updatecontrol", "<update_control enable_mini=\"false\"><version_control><available><version_info client_version=\""
                + PlatformSysInfo.GetBundleVersionToInt() + "\" data_version=\"10000000\" /></available></version_control></update_control>");
            string list = File.ReadAllText(Path.Combine(assets, "serverlist", "server_list.xml"));
            PlayerPrefs.SetString("serverlist", list.Replace("login=\"127.0.0.1:18080\"", "login=\"" + server.LoginAddress + "\""));
            PlayerPrefs.SetInt("T3SS.SERVERID", 0);

            Application.logMessageReceived += (text, stack, type) => { lock (Log) Log.Add(type + ": " + text); };
            FirstScene.Load();
            LoginManager login = Singleton<LoginManager>.GetInstance();
            Assert(StepUntil(() => login.DomainSettings != null), "no server-list settings");
            login.DomainSettings.UpdateControlUrl = "http://" + server.LoginAddress + "/serverlist/update_control.xml";
            login.DomainSettings.SrvListUrl = "http://" + server.LoginAddress + "/serverlist/server_list.xml";
            Assert(StepUntil(() => State == GameStateType.ELogin), "no login state");

            // The login window's action logs the current account in; it has no characters yet, so the
            // create window opens. Created, the character enters the world at once (LoginManager.OnLoginGame).
            login.UserAccount = Account;
            Assert(StepUntil(() => GameUIManager.instance.IsPanelVisible("login_panel")), "no login window");
            Press("login_panel", "Anchor/Window/b1");
            Assert(StepUntil(() => State == GameStateType.EChrSelect && GameUIManager.instance.IsPanelVisible("char_create_panel")), "no create window");

            UIInput name = Find("char_create_panel", "Anchor/Window/Input0").GetComponent<UIInput>();
            name.value = "";
            Press("char_create_panel", "Anchor/Window/b1");
            StepUntil(() => false, 20);
            EmptyNameRefused = !server.Received.Exists(l => l.StartsWith("CREATE_ROLE")) && GameUIManager.instance.IsPanelVisible("char_create_panel");

            name.value = CharacterName;
            Press("char_create_panel", "Anchor/Window/b1");
            server.WaitFor("CREATE_ROLE");
            server.WaitFor("JOIN_SHARD");
            Assert(StepUntil(() => State == GameStateType.EMainGame, 3000), "no main game state");
            Assert(StepUntil(() => Singleton<EntityManager>.GetInstance().GetUserEntity() != null), "no user entity");
        }
        catch (Exception)
        {
            server.Stop();
            server = null;
            throw;
        }
        return server;
    }

    // What the game logged from the first scene on (type: text).
    public static readonly System.Collections.Generic.List<string> Log = new System.Collections.Generic.List<string>();

    // Whether, on the way in, the create window refused an empty name without sending it.
    public static bool EmptyNameRefused;

    // A child of an open window, by its path below the window.
    public static GameObject Find(string panel, string path)
    {
        GameUIPanelBase window = GameUIManager.instance.GetWindow(panel);
        GameObject go = window == null ? null : ObjectCommon.GetChild(window.gameObject, path, false);
        if (go == null) throw new InvalidOperationException(panel + " has no " + path);
        return go;
    }

    // A button of an open window pressed as UICamera presses it.
    public static void Press(string panel, string path)
    {
        UICamera.Notify(Find(panel, path), "OnClick", null);
    }

    static void Assert(bool ok, string what)
    {
        if (!ok) throw new InvalidOperationException("EnterWorld: " + what + " (state " + State + "; the server got: " + string.Join(" | ", server.Received) + ")");
    }

    // Steps the engine until the server prints a line for that message (its name or id first), after the
    // lines an earlier WaitFor took; returns the line.
    public static string WaitFor(this GameServer s, string nameOrId, int frames = 1000)
    {
        string found = null;
        StepUntil(() =>
        {
            System.Collections.Generic.List<string> lines = s.Received;
            for (int i = seen; i < lines.Count; i++)
            {
                if (lines[i] == nameOrId || lines[i].StartsWith(nameOrId + " "))
                {
                    found = lines[i];
                    seen = i + 1;
                    return true;
                }
            }
            return false;
        }, frames);
        if (found == null) throw new TimeoutException("the server got no " + nameOrId);
        return found;
    }

    // The next request of that name the server got: its fields as the server prints them.
    public static string Request(EDalrotecMessageId id)
    {
        return server.WaitFor(id.ToString());
    }

    // The server's reply sent back to the game, then frames for NetManager to hand it on.
    public static void Deliver(EDalrotecMessageId id, object pb)
    {
        Xunit.Assert.True(server.SendProto(id, pb));
        Steps(30);
    }

    // A window listed as shown, loaded and active (IsPanelVisible alone holds while the view still loads).
    public static bool Visible(string panel)
    {
        GameUIPanelBase window = GameUIManager.instance.GetWindow(panel);
        return GameUIManager.instance.IsPanelVisible(panel) && window != null && window.gameObject.activeInHierarchy;
    }

    // A window closed as the game closes it, and frames until it is no longer shown.
    public static void Close(string panel)
    {
        GameUIManager.instance.CloseWindowToRollback(panel);
        StepUntil(() => !GameUIManager.instance.IsPanelVisible(panel), 20);
    }

    public static void Steps(int n = 5)
    {
        StepUntil(() => false, n);
    }

    // Where the main screen's menu panel (CUIMenuPanel) builds the buttons of each side of the menu
    // config (EMenuDir: top, right, bottom, fixed), each named after its entry's sprite.
    public static readonly string[] MenuSides = { "TopAnchor/parent/Topmenu", null, "MLAnchor/Window/group", "MLAnchor/TopWindow" };

    // The button the main screen built for that menu id, once shown.
    public static GameObject MenuButton(int id)
    {
        foreach (EMenuDir dir in Enum.GetValues(typeof(EMenuDir)))
        {
            System.Collections.Generic.List<MenuData> list = MenuManager.Instance.GetMenuDataListByType(dir);
            MenuData entry = list == null ? null : list.Find(d => d.m_MenuId == id);
            if (entry == null) continue;
            string path = "menu_panel/" + MenuSides[(int)dir] + "/" + entry.m_SpriteName;
            GameObject button = null;
            StepUntil(() => GameUIManager.instance.IsPanelVisible("main_interface_panel") && (button = Find("main_interface_panel", path)).activeInHierarchy, 100);
            if (button == null || !button.activeInHierarchy) throw new InvalidOperationException("main screen: " + path + " not shown");
            return button;
        }
        throw new InvalidOperationException("the menu config has no entry " + id);
    }

    // The main screen's menu button for that id pressed as UICamera presses it.
    public static void Menu(int id)
    {
        UICamera.Notify(MenuButton(id), "OnClick", null);
        Steps(3);
    }

    // A window once it is open and shown, scripted by that class.
    public static GameUIPanelBase Open(string name, string script)
    {
        GameUIPanelBase panel = null;
        StepUntil(() => (panel = GameUIManager.instance.GetWindow(name)) != null && panel.gameObject.activeInHierarchy, 100);
        Xunit.Assert.NotNull(panel);
        Xunit.Assert.Equal(script, panel.GetType().Name);
        Xunit.Assert.True(panel.gameObject.activeInHierarchy);
        return panel;
    }

    // A child of root (or root itself, ".") pressed as UICamera presses it.
    public static void Click(GameObject root, string path)
    {
        Transform t = path == "." ? root.transform : root.transform.Find(path);
        Xunit.Assert.True(t != null, path);
        UICamera.Notify(t.gameObject, "OnClick", null);
        Steps(2);
    }

    // The bytes a stream wrote (from its buffer), as the sheet loaders take them.
    public static byte[] Bytes(MemStream w)
    {
        byte[] b = new byte[4 + w.Length()];
        Array.Copy(w.Buffer(), b, b.Length);
        return b;
    }

    // A leaf of the server database, of that type.
    public static DbLeaf Leaf(string name, string type)
    {
        DbLeaf leaf = new DbLeaf(name);
        leaf.Init(type);
        return leaf;
    }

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

// The message the game last built for NetManager.SendProtoMessage.
class LastSent : MsgSuperFather
{
    public override void RegisterMessageHandler() { }

    public static T Read<T>(out uint id, out uint seq) where T : class
    {
        BitMemStream w = new BitMemStream(false);
        m_DalrotecMessage.SerialTo(ref w);
        w.Invert();
        seq = 0;
        id = 0;
        w.Serial(ref id);
        w.Serial(ref seq);
        return w.ReadPB<T>();
    }
}
