// Stand-in for the game's login server (HTTP) and game server (TCP), which are not rebuilt: it logs accounts in, keeps their characters while it runs, enters the world, serves the announcements and prints what the client sends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using T3GameClient;
using ZenraLix;
using ZentaRix;

/// <summary>
/// HTTP, as LoginManager posts its forms: login.php (passportName, password), create_role.php (user_id, token, name,
/// visual_prop_a/b/c, sheet_id) and join_shard.php (user_id, token, role_id), each answered with a LoginResponse
/// (JSON); activation_code.php (GET: userName, gameId, gatewayId, keyCode), the CD-key check, answered with
/// ActivationCodeAnswer; news/announce.php (GET: cv, chid, key, device, dv), the announcements, answered with the text of
/// announcement.txt beside the program. TCP, as NetManager talks: each message a big-endian length and that many bytes, the first
/// byte its code.
/// The enter-game login (code 0) is answered with MSG_Teleport_Inform (the character's map and position), the
/// visual-property record (code 7) of slot 0 that creates the user and the update of the player's database with the
/// character's level; after that every message the client sends is printed, one a line, and nothing more is
/// answered. Replies are sent by whoever holds the object (SendProto, SendGeneric, SendDatabase).
/// </summary>
public class GameServer
{
    // ret_code of a refused create_role; the client shows the code through MessageCodeMgr.
    public const int RetNameEmpty = 101;
    public const int RetNameTaken = 102;

    // Where a new character stands: map 1, server units (x, y on the ground, z the height), which the client
    // places at (50, 0, 50) of that map.
    public const uint StartMap = 1;
    public const int StartX = 1074000;
    public const int StartY = -50000;
    public const int StartZ = 0;
    // The player sheet that the visual-property record names (tianmen.race_stats in the shipped sheets).
    public const uint PlayerSheetId = 1;

    class Character
    {
        public uint RoleId;
        public string Name;
        public ulong VisualPropA, VisualPropB, VisualPropC;
        public uint SheetId;
        public uint MapId = StartMap;
        public int X = StartX, Y = StartY, Z = StartZ;
        public int Level = 1;
    }

    class Account
    {
        public uint UserId;
        public string Name;
        public List<Character> Characters = new List<Character>();
        public Character Entering;
    }

    readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
    readonly Dictionary<uint, Account> accountsById = new Dictionary<uint, Account>();
    uint nextRoleId = 1;

    readonly List<string> received = new List<string>();
    readonly MessageTree tree = new MessageTree();
    // The client database's branches as the client ships them (config.ab "database"), to write its updates.
    readonly DBXMLManager database = new DBXMLManager();
    readonly object sendLock = new object();
    HttpListener http;
    TcpListener tcp;
    Socket client;
    volatile bool running;
    readonly int startTick = Environment.TickCount;

    // The answer to the next CD-key checks: the client's result code as text (1 redeemed, -200 no such code).
    public string ActivationCodeAnswer = "-200";

    public int LoginPort { get; private set; }
    public int GamePort { get; private set; }
    public string LoginAddress { get { return "127.0.0.1:" + LoginPort; } }

    // Where a line goes besides Received (the console for the program).
    public Action<string> Print;

    /// <summary>
    /// The lines printed so far (a copy).
    /// </summary>
    public List<string> Received
    {
        get { lock (received) return new List<string>(received); }
    }

    /// <summary>
    /// msg: the game's message-name tree (config.ab "msg"), to name the generic messages. A port of 0 takes a free one.
    /// </summary>
    public GameServer(byte[] msg, int loginPort, int gamePort)
    {
        tree.init(msg);
        database.Init(File.ReadAllBytes(Path.Combine(UnityEngine.Application.streamingAssetsPath, "DataAndroid", "game", "config.ab", "database.bytes")));
        tcp = new TcpListener(IPAddress.Loopback, gamePort);
        tcp.Start();
        GamePort = ((IPEndPoint)tcp.LocalEndpoint).Port;
        if (loginPort == 0)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            loginPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        LoginPort = loginPort;
        http = new HttpListener();
        http.Prefixes.Add("http://127.0.0.1:" + LoginPort + "/");
        http.Start();
        running = true;
        new Thread(ServeHttp) { IsBackground = true, Name = "GameServer http" }.Start();
        new Thread(ServeGame) { IsBackground = true, Name = "GameServer game" }.Start();
    }

    public void Stop()
    {
        running = false;
        try { http.Stop(); } catch (Exception) { }
        try { tcp.Stop(); } catch (Exception) { }
        lock (sendLock)
        {
            if (client != null) client.Close();
            client = null;
        }
    }

    void Line(string text)
    {
        lock (received) received.Add(text);
        if (Print != null) Print(text);
    }

    // ---- Login server
    void ServeHttp()
    {
        while (running)
        {
            HttpListenerContext ctx;
            try { ctx = http.GetContext(); }
            catch (Exception) { return; }
            string answer;
            try
            {
                Dictionary<string, string> form = ReadForm(ctx.Request);
                answer = Answer(ctx.Request.Url.AbsolutePath, form);
                if (answer == null)
                {
                    ctx.Response.StatusCode = 404;
                    ctx.Response.Close();
                    continue;
                }
            }
            catch (Exception e)
            {
                answer = "{\"ctl_code\": 3, \"ret_code\": 1}";
                Line("HTTP error " + e.Message);
            }
            byte[] body = Encoding.UTF8.GetBytes(answer);
            ctx.Response.ContentType = "application/json";
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }
    }

    static Dictionary<string, string> ReadForm(HttpListenerRequest request)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        string text;
        using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            text = reader.ReadToEnd();
        text = request.Url.Query.TrimStart('?') + "&" + text;
        foreach (string pair in text.Split('&'))
        {
            if (pair.Length == 0) continue;
            int eq = pair.IndexOf('=');
            string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
            form[key] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
        }
        return form;
    }

    static string Field(Dictionary<string, string> form, string key)
    {
        string value;
        return form.TryGetValue(key, out value) ? value : "";
    }

    string Answer(string path, Dictionary<string, string> form)
    {
        lock (accounts)
        {
            if (path.EndsWith("/login.php"))
            {
                // The account name comes escaped once more by the client (WWW.EscapeURL).
                string name = Uri.UnescapeDataString(Field(form, "passportName"));
                Account account;
                if (!accounts.TryGetValue(name, out account))
                {
                    account = new Account { UserId = (uint)accounts.Count + 1, Name = name };
                    accounts[name] = account;
                    accountsById[account.UserId] = account;
                }
                Line("LOGIN_HTTP account=" + name + " user_id=" + account.UserId);
                return Response(account, null);
            }
            if (path.EndsWith("/news/announce.php"))
            {
                Line("ANNOUNCE cv=" + Field(form, "cv") + " chid=" + Field(form, "chid"));
                return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "announcement.txt"));
            }
            if (path.EndsWith("/activation_code.php"))
            {
                Line("ACTIVATION_CODE userName=" + Field(form, "userName") + " gameId=" + Field(form, "gameId")
                    + " gatewayId=" + Field(form, "gatewayId") + " keyCode=" + Field(form, "keyCode"));
                return ActivationCodeAnswer;
            }
            if (!path.EndsWith("/create_role.php") && !path.EndsWith("/join_shard.php"))
                return null;
            Account user = Find(form);
            if (user == null)
                return "{\"ctl_code\": 3, \"ret_code\": 1}";
            if (path.EndsWith("/create_role.php"))
            {
                string name = Uri.UnescapeDataString(Field(form, "name"));
                Line("CREATE_ROLE user_id=" + user.UserId + " name=" + name);
                if (name.Trim().Length == 0)
                    return "{\"ctl_code\": 3, \"ret_code\": " + RetNameEmpty + "}";
                foreach (Account a in accounts.Values)
                    foreach (Character c in a.Characters)
                        if (c.Name == name)
                            return "{\"ctl_code\": 3, \"ret_code\": " + RetNameTaken + "}";
                Character created = new Character { RoleId = nextRoleId++, Name = name };
                ulong.TryParse(Field(form, "visual_prop_a"), out created.VisualPropA);
                ulong.TryParse(Field(form, "visual_prop_b"), out created.VisualPropB);
                ulong.TryParse(Field(form, "visual_prop_c"), out created.VisualPropC);
                uint.TryParse(Field(form, "sheet_id"), out created.SheetId);
                user.Characters.Add(created);
                return Response(user, null);
            }
            // join_shard.php
            uint roleId;
            uint.TryParse(Field(form, "role_id"), out roleId);
            Line("JOIN_SHARD user_id=" + user.UserId + " role_id=" + roleId);
            user.Entering = user.Characters.Find(c => c.RoleId == roleId);
            if (user.Entering == null)
                return "{\"ctl_code\": 3, \"ret_code\": 1}";
            return Response(user, "127.0.0.1:" + GamePort);
        }
    }

    Account Find(Dictionary<string, string> form)
    {
        uint id;
        Account account;
        if (!uint.TryParse(Field(form, "user_id"), out id) || !accountsById.TryGetValue(id, out account))
            return null;
        return Field(form, "token") == Token(account) ? account : null;
    }

    // The login cookie as LoginCookie reads it: address|key|user id, hex.
    static string Token(Account account)
    {
        return "7F000001|" + (account.UserId * 7919u).ToString("X") + "|" + account.UserId.ToString("X");
    }

    // LoginResponse: ctl_code 1 (LoginGame), the cookie, the characters; values[0] the game server on join_shard.
    static string Response(Account account, string gameServer)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("{\"ret_code\": 0, \"ctl_code\": 1, \"token\": \"").Append(Token(account)).Append("\", \"user_id\": ").Append(account.UserId);
        sb.Append(", \"values\": [").Append(gameServer == null ? "" : "\"" + gameServer + "\"").Append("], \"char_summary\": [");
        for (int i = 0; i < account.Characters.Count; i++)
        {
            Character c = account.Characters[i];
            if (i > 0) sb.Append(", ");
            sb.Append("{\"name\": \"").Append(c.Name.Replace("\\", "\\\\").Replace("\"", "\\\"")).Append("\", \"role_id\": ").Append(c.RoleId)
              .Append(", \"char_id\": ").Append(c.RoleId).Append(", \"char_Slot\": ").Append(i).Append(", \"level\": ").Append(c.Level)
              .Append(", \"location\": ").Append(c.MapId).Append(", \"sheet_id\": ").Append(c.SheetId)
              .Append(", \"visual_prop_a\": ").Append(c.VisualPropA).Append(", \"visual_prop_b\": ").Append(c.VisualPropB)
              .Append(", \"visual_prop_c\": ").Append(c.VisualPropC).Append(", \"pos_x\": ").Append(c.X).Append(", \"pos_y\": ").Append(c.Y).Append("}");
        }
        sb.Append("]}");
        return sb.ToString();
    }

    // ---- Game server
    void ServeGame()
    {
        while (running)
        {
            Socket s;
            try { s = tcp.AcceptSocket(); }
            catch (Exception) { return; }
            lock (sendLock)
            {
                if (client != null) client.Close();
                client = s;
            }
            try
            {
                byte[] head = new byte[4];
                while (running && ReadAll(s, head))
                {
                    int length = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(head, 0));
                    byte[] body = new byte[length];
                    if (!ReadAll(s, body)) break;
                    BitMemStream msg = new BitMemStream(true);
                    msg.LoadBytes(body, 0, length);
                    OnMessage(msg);
                }
            }
            catch (Exception e)
            {
                if (running) Line("CLOSED " + e.Message);
            }
        }
    }

    static bool ReadAll(Socket s, byte[] buf)
    {
        int got = 0;
        while (got < buf.Length)
        {
            int n = s.Receive(buf, got, buf.Length - got, SocketFlags.None);
            if (n <= 0) return false;
            got += n;
        }
        return true;
    }

    void OnMessage(BitMemStream msg)
    {
        byte code = 0;
        msg.Serial(ref code);
        switch (code)
        {
            case NetManager.SYSTEM_LOGIN_CODE:
                {
                    PBEnterGameRequest request = msg.ReadPB<PBEnterGameRequest>();
                    uint userId = request != null && request.login_token != null ? request.login_token.user_id : 0;
                    Line("LOGIN account=" + (request != null ? request.account : "") + " user_id=" + userId);
                    Character entering = null;
                    lock (accounts)
                    {
                        Account account;
                        if (accountsById.TryGetValue(userId, out account)) entering = account.Entering;
                    }
                    if (entering != null) EnterWorld(entering);
                    break;
                }
            case NetManager.SYSTEM_PING_CODE:
                {
                    uint timestamp = 0;
                    msg.Serial(ref timestamp);
                    Line("PING timestamp=" + timestamp);
                    // The pong NetManager reads: the echoed stamp, then the server clock (Unix seconds).
                    BitMemStream pong = new BitMemStream(false);
                    byte pongCode = NetManager.SYSTEM_PING_CODE;
                    pong.Serial(ref pongCode);
                    pong.Serial(ref timestamp);
                    uint now = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                    pong.Serial(ref now);
                    Send(pong);
                    break;
                }
            case NetManager.SYSTEM_PROTO_CODE:
                {
                    uint id = 0, seq = 0;
                    msg.Serial(ref id);
                    msg.Serial(ref seq);
                    MemoryStream data = new MemoryStream();
                    msg.Serial(ref data);
                    string name = Enum.IsDefined(typeof(EDalrotecMessageId), (int)id) ? ((EDalrotecMessageId)id).ToString() : id.ToString();
                    Line((name + " " + ProtoFields(data.ToArray())).TrimEnd());
                    break;
                }
            case NetManager.SYSTEM_ACTION_CODE:
                {
                    ZenraLix.Action action = ActionFactory.Unpack(ref msg);
                    ActionGeneric generic = action as ActionGeneric;
                    if (generic == null)
                    {
                        Line("ACTION code=" + (action != null ? action.Code.ToString() : "?"));
                        break;
                    }
                    BitMemStream inner = generic.Get();
                    Line(tree.Describe(ref inner));
                    break;
                }
            default:
                Line("CODE " + code + " length=" + msg.Length());
                break;
        }
    }

    // The character enters its map: where it stands, the record that creates it as the user (slot 0), its level.
    void EnterWorld(Character c)
    {
        PBCharPosition pos = new PBCharPosition();
        pos.map_id = c.MapId;
        pos.x = c.X;
        pos.y = c.Y;
        pos.z = c.Z;
        SendProto(EDalrotecMessageId.MSG_Teleport_Inform, pos);

        Dictionary<byte, long> props = new Dictionary<byte, long>();
        // Property 4: the sheet id in the low 32 bits, the data set index above (the role id: 0 reads as no entity);
        // 10-12 its looks (VPA, VPB, VPC).
        props[4] = ((long)c.RoleId << 32) | PlayerSheetId;
        props[10] = (long)c.VisualPropA;
        props[11] = (long)c.VisualPropB;
        props[12] = (long)c.VisualPropC;
        SendVisualProperties(0, c.X, c.Y, props, c.Name);
        SendDatabase(("CHARACTER_INFO:LEVEL", c.Level));
    }

    /// <summary>
    /// A proto message as the client's DalrotecMessageManager reads it: code 3, the id, the message's bytes.
    /// </summary>
    public bool SendProto(EDalrotecMessageId id, object pbMessage)
    {
        BitMemStream s = new BitMemStream(false);
        byte code = NetManager.SYSTEM_PROTO_CODE;
        s.Serial(ref code);
        uint msgId = (uint)id;
        s.Serial(ref msgId);
        MemoryStream data = new MemoryStream();
        if (pbMessage != null) ProtoBuf.Serializer.NonGeneric.Serialize(data, pbMessage);
        s.Serial(ref data);
        return Send(s);
    }

    /// <summary>
    /// A proto message whose id carries the 0xC000 bits: after the id, the message code that
    /// DalrotecMessageManager reads for such ids (1 success), then the message's bytes.
    /// </summary>
    public bool SendProto(EDalrotecMessageId id, int messageCode, object pbMessage)
    {
        BitMemStream s = new BitMemStream(false);
        byte code = NetManager.SYSTEM_PROTO_CODE;
        s.Serial(ref code);
        uint msgId = (uint)id;
        s.Serial(ref msgId);
        s.Serial(ref messageCode);
        MemoryStream data = new MemoryStream();
        if (pbMessage != null) ProtoBuf.Serializer.NonGeneric.Serialize(data, pbMessage);
        s.Serial(ref data);
        return Send(s);
    }

    /// <summary>
    /// A generic message by its name in the message tree, its fields written by write, inside the generic action
    /// (code 6) that NetManager.DecodeActions hands to the message-name tree.
    /// </summary>
    public bool SendGeneric(string msgName, Action<BitMemStream> write)
    {
        BitMemStream inner = new BitMemStream(false);
        if (!tree.PushNameToStream(msgName, ref inner))
            throw new ArgumentException("no message named " + msgName);
        if (write != null) write(inner);
        ActionGeneric ag = new ActionGeneric();
        ag.Set(inner);
        BitMemStream s = new BitMemStream(false);
        byte code = NetManager.SYSTEM_ACTION_CODE;
        s.Serial(ref code);
        ActionFactory.Pack(ag, ref s);
        return Send(s);
    }

    /// <summary>
    /// An update of the player's bank of the client database (DATABASE:UPDATE_PLR), as DBRoot.ReadDelta reads it: the
    /// game cycle, the number of changes, then each leaf by its path below SERVER (e.g. "CHARACTER_INFO:LEVEL",
    /// "MAGIC_WEAPON:0:ID") with its new value.
    /// </summary>
    public bool SendDatabase(params (string path, long value)[] changes)
    {
        return SendGeneric("DATABASE:UPDATE_PLR", w =>
        {
            uint gc = (uint)((Environment.TickCount - startTick) / 100);
            w.Serial(ref gc);
            ushort count = (ushort)changes.Length;
            w.Serial(ref count);
            foreach ((string path, long value) change in changes)
                WriteChange(w, change.path, change.value);
        });
    }

    // One change: the first-level branch's index among the player bank's (in as many bits as their number needs, at
    // least one), at each branch below the child's index (in as many bits as its children need), then the leaf's value
    // in the width of its type (DbLeaf: 1-64 unsigned, 65-128 signed of type - 64 bits, 129 a 32-bit text id).
    void WriteChange(BitMemStream w, string path, long value)
    {
        List<KeyValuePair<string, object>> children = Children(database.RootBranch).FindAll(c => (c.Value is DbBranch ? ((DbBranch)c.Value).mBank : ((DbLeaf)c.Value).mBank) == (uint)TDBBank.PLR);
        uint bits = Math.Max(1, Bits(children.Count));
        object node = null;
        foreach (string name in path.Split(':'))
        {
            int index = children == null ? -1 : children.FindIndex(c => c.Key == name);
            if (index < 0) throw new ArgumentException("no database leaf " + path);
            uint child = (uint)index;
            w.Serial(ref child, bits);
            node = children[index].Value;
            children = node is DbBranch ? Children((DbBranch)node) : null;
            bits = children == null ? 0 : Bits(children.Count);
        }
        uint type = ((DbLeaf)node).mType;
        ulong raw = (ulong)value;
        w.Serial(ref raw, type > 128 ? 32 : type > 64 ? type - 64 : type);
    }

    // A branch's children as the client lays them out: its branches, then its leaves, a repeated one once a copy,
    // named by its number.
    static List<KeyValuePair<string, object>> Children(DbBranch branch)
    {
        List<KeyValuePair<string, object>> list = new List<KeyValuePair<string, object>>();
        foreach (DbBranch b in branch.mBranchChildren)
            for (int k = 0; k < Math.Max(1, b.mCount); k++) list.Add(new KeyValuePair<string, object>(b.mCount > 0 ? b.mName + k : b.mName, b));
        foreach (DbLeaf l in branch.mLeafChildren)
            for (int k = 0; k < Math.Max(1, l.mCount); k++) list.Add(new KeyValuePair<string, object>(l.mCount > 0 ? l.mName + k : l.mName, l));
        return list;
    }

    static uint Bits(int count)
    {
        uint n = 0;
        while (count > (1 << (int)n)) n++;
        return n;
    }

    /// <summary>
    /// One visual-property record (code 7) for a slot, read as DecodeProperties.DecodeVisualProperties reads it: the
    /// position (x, y in server units, on the map of the last teleport), no main visual, then the discreet properties
    /// down the game's own property tree (TVPNodeClient), a name (property 6) when given. Other association bits
    /// than the slot's last ones remove the entity in it.
    /// </summary>
    public bool SendVisualProperties(byte slot, int x, int y, Dictionary<byte, long> props, string name, uint alias = 0, uint association = 1)
    {
        BitMemStream s = new BitMemStream(false);
        byte code = NetManager.SYSTEM_VPTREE_CODE;
        s.Serial(ref code);
        uint tick = (uint)((Environment.TickCount - startTick) / 100);
        s.Serial(ref tick);
        s.Serial(ref slot);
        s.SerialAndLog(ref association, 2);
        bool hasTime = false;
        s.Serial(ref hasTime);
        bool hasPosition = true;
        s.Serial(ref hasPosition);
        // Each coordinate as its 16-bit step (1 << 4 server units) that the client adds to its reference, the
        // teleport's position (its height fixed at 126 there, PropertyDecoder.POS_SHIFT = 4).
        ActionPosition position = new ActionPosition();
        position.Position16[0] = (ushort)(x >> 4);
        position.Position16[1] = (ushort)(y >> 4);
        position.Position16[2] = 126000 >> 4;
        position.Pack(ref s);
        bool hasRest = true;
        s.Serial(ref hasRest);
        bool hasMainVisual = false;
        s.SerialBit(ref hasMainVisual);
        TVPNodeClient root = new TVPNodeClient();
        root.BuildTree();
        Encode(root.b().b(), props, name, alias, ref s);
        return Send(s);
    }

    static bool Holds(TVPNodeClient node, Dictionary<byte, long> props, string name)
    {
        if (node.a() == null && node.b() == null)
            return props.ContainsKey(node.PropIndex) || (node.PropIndex == 6 && name != null);
        return Holds(node.a(), props, name) || Holds(node.b(), props, name);
    }

    static void Encode(TVPNodeClient node, Dictionary<byte, long> props, string name, uint alias, ref BitMemStream s)
    {
        bool has = Holds(node, props, name);
        s.Serial(ref has);
        if (!has) return;
        if (node.a() != null || node.b() != null)
        {
            Encode(node.a(), props, name, alias, ref s);
            Encode(node.b(), props, name, alias, ref s);
            return;
        }
        if (node.PropIndex == 6)
        {
            string text = name;
            s.Serial(ref text);
            return;
        }
        ulong value = (ulong)props[node.PropIndex];
        s.Serial(ref value, 64);
        if (node.PropIndex == 4)
        {
            // The NPC's alias (AIController finds the NPC talked to by it), when given.
            bool hasAlias = alias != 0;
            s.Serial(ref hasAlias);
            if (hasAlias) s.Serial(ref alias);
        }
    }

    bool Send(BitMemStream s)
    {
        s.FixMsg();
        lock (sendLock)
        {
            if (client == null) return false;
            client.Send(s.Buffer(), 0, (int)s.Length() + 4, SocketFlags.None);
            return true;
        }
    }

    // A protobuf message's fields by number: varints as (signed) numbers, 32-bit values as floats, text quoted, nested messages in braces.
    static string ProtoFields(byte[] data)
    {
        StringBuilder sb = new StringBuilder();
        int pos = 0;
        try
        {
            while (pos < data.Length)
            {
                ulong key = Varint(data, ref pos);
                int field = (int)(key >> 3);
                if (sb.Length > 0) sb.Append(' ');
                sb.Append(field).Append('=');
                switch ((int)(key & 7))
                {
                    case 0: sb.Append((long)Varint(data, ref pos)); break;
                    case 1: sb.Append(BitConverter.ToInt64(data, pos)); pos += 8; break;
                    case 5: sb.Append(BitConverter.ToSingle(data, pos)); pos += 4; break;
                    case 2:
                        {
                            int len = (int)Varint(data, ref pos);
                            byte[] part = new byte[len];
                            Array.Copy(data, pos, part, 0, len);
                            pos += len;
                            string text = Encoding.UTF8.GetString(part);
                            bool printable = text.IndexOf('\uFFFD') < 0;
                            foreach (char ch in text) if (char.IsControl(ch)) printable = false;
                            sb.Append(printable ? "\"" + text + "\"" : "{" + ProtoFields(part) + "}");
                            break;
                        }
                    default: return sb.Append('?').ToString();
                }
            }
        }
        catch (Exception)
        {
            sb.Append('?');
        }
        return sb.ToString();
    }

    static ulong Varint(byte[] data, ref int pos)
    {
        ulong value = 0;
        for (int shift = 0; ; shift += 7)
        {
            byte b = data[pos++];
            value |= (ulong)(b & 0x7F) << shift;
            if ((b & 0x80) == 0) return value;
        }
    }

    // The message-name tree, read from the game's file, naming a generic message by its id.
    class MessageTree : GenericXmlMsgHeaderManager
    {
        // "NAME field field ..." with the fields the tree gives the message, else its remaining bytes in hex.
        public string Describe(ref BitMemStream s)
        {
            uint id = 0;
            s.Serial(ref id);
            CMessageNode node;
            if (!m_NodesByID.TryGetValue(id, out node))
                return "GENERIC id=" + id;
            string name = id.ToString();
            foreach (KeyValuePair<string, CMessageNode> kv in m_NodesByName)
                if (kv.Value == node) { name = kv.Key; break; }
            StringBuilder sb = new StringBuilder(name);
            try
            {
                foreach (MessageField f in node.m_Format)
                    sb.Append(' ').Append(ReadField(f.Type, ref s));
                if (node.m_Format.Count == 0)
                {
                    StringBuilder hex = new StringBuilder();
                    while (s.GetPosInBit() + 8 <= s.Length() * 8)
                    {
                        byte b = 0;
                        s.Serial(ref b);
                        hex.Append(b.ToString("x2"));
                    }
                    if (hex.Length > 0) sb.Append(' ').Append(hex);
                }
            }
            catch (Exception)
            {
                sb.Append(" ?");
            }
            return sb.ToString();
        }

        static string ReadField(FieldType type, ref BitMemStream s)
        {
            switch (type)
            {
                case FieldType.Bool: { bool v = false; s.Serial(ref v); return v.ToString(); }
                case FieldType.Sint8: { sbyte v = 0; s.Serial(ref v); return v.ToString(); }
                case FieldType.Uint8: { byte v = 0; s.Serial(ref v); return v.ToString(); }
                case FieldType.Sint16: { short v = 0; s.Serial(ref v); return v.ToString(); }
                case FieldType.Uint16: { ushort v = 0; s.Serial(ref v); return v.ToString(); }
                case FieldType.Sint32: { int v = 0; s.Serial(ref v); return v.ToString(); }
                case FieldType.Sint64: { long v = 0; s.Serial(ref v); return v.ToString(); }
                case FieldType.Uint64: case FieldType.EntityId: { ulong v = 0; s.Serial(ref v); return v.ToString(); }
                case FieldType.Float: { float v = 0; s.Serial(ref v); return v.ToString(System.Globalization.CultureInfo.InvariantCulture); }
                case FieldType.Double: { double v = 0; s.Serial(ref v); return v.ToString(System.Globalization.CultureInfo.InvariantCulture); }
                case FieldType.String: { string v = null; s.Serial(ref v); return "\"" + v + "\""; }
                case FieldType.UCString: { string v = null; s.SerialUnicodeString(ref v); return "\"" + v + "\""; }
                default: { uint v = 0; s.Serial(ref v); return v.ToString(); }
            }
        }
    }
}
