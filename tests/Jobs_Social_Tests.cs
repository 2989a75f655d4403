using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZenraLix;
using ZentaRix;

// Dev harness (temporary until TestSupport.EnterWorld lands).
static class SocialWorld
{
    static bool sStarted;
    static GameObject sGui;
    public static TcpListener Listener;
    public static TcpClient Peer;
    public static NetworkStream Stream;

    public static void Enter()
    {
        if (sStarted)
            return;
        sStarted = true;
        sGui = new GameObject("GUI");
        GameObject uiRoot = new GameObject("UI Root");
        uiRoot.AddComponent<UIRoot>();
        uiRoot.transform.parent = sGui.transform;
        GameObject cam = new GameObject("Camera");
        cam.AddComponent<Camera>();
        cam.AddComponent<UICamera>();
        cam.transform.parent = uiRoot.transform;

        GameStateManager states = Singleton<GameStateManager>.GetInstance();
        PlatformSysInfo.GetSysInfos();
        PlayerPrefs.SetString("updatecontrol", "<update_control enable_mini=\"false\"><version_control><available><version_info client_version=\""
            + PlatformSysInfo.GetBundleVersionToInt() + "\" data_version=\"10000000\" /></available></version_control></update_control>");
        GameObject main = new GameObject("Main");
        main.AddComponent<xyjClientProxy>();
        for (int i = 0; i < 800 && states.GetCurrentStateType() != GameStateType.ELogin; i++)
        {
            Engine.Step();
            Thread.Sleep(5);
        }
        Assert.Equal(GameStateType.ELogin, states.GetCurrentStateType());
        // TEMP: the start's missing-config boxes.
        GameUIManager.instance.CloseWindowToRollback("affirm_panel");
        GameUIManager.instance.RemoveWindow("affirm_panel");

        Listener = new TcpListener(IPAddress.Loopback, 0);
        Listener.Start();
        Singleton<LoginManager>.GetInstance().LoginCookie = new LoginCookie(1, 2, 3);
        NetManager net = Singleton<GameClient>.GetInstance().GetNetManager();
        Assert.True(net.BeginConnectServer("127.0.0.1", ((IPEndPoint)Listener.LocalEndpoint).Port, AddressFamily.InterNetwork, true));
        Peer = Listener.AcceptTcpClient();
        Stream = Peer.GetStream();
        ReadFrame();
        new LorvoNor.MsgChat().RegisterMessageHandler();
        new LorvoNor.MsgFriend().RegisterMessageHandler();
        new LorvoNor.MsgMail().RegisterMessageHandler();
        new LorvoNor.MsgTeam().RegisterMessageHandler();
        new LorvoNor.MsgGuild().RegisterMessageHandler();
        new LorvoNor.MsgEntity().RegisterMessageHandler();
        new LorvoNor.MsgGroupWar().RegisterMessageHandler();
    }

    public static byte[] ReadFrame()
    {
        byte[] head = TestSupport.ReadExactly(Stream, 4);
        return TestSupport.ReadExactly(Stream, IPAddress.NetworkToHostOrder(BitConverter.ToInt32(head, 0)));
    }

    // The next proto request: its id and body.
    public static T Request<T>(EDalrotecMessageId expect) where T : class
    {
        for (int n = 0; n < 20; n++)
        {
            byte[] body = ReadFrame();
            BitMemStream msgin = new BitMemStream(true);
            msgin.LoadBytes(body, 0, body.Length);
            byte code = 0;
            uint id = 0, seq = 0;
            msgin.Serial(ref code);
            if (code != 3) continue;
            msgin.Serial(ref id);
            msgin.Serial(ref seq);
            if (id != (uint)expect) continue;
            return msgin.ReadPB<T>();
        }
        return null;
    }

    public static void Deliver<T>(EDalrotecMessageId id, T pb) where T : class
    {
        BitMemStream outmsg = new BitMemStream(false);
        byte code = 3;
        outmsg.Serial(ref code);
        uint mid = (uint)id;
        outmsg.Serial(ref mid);
        outmsg.WirtePB(pb);
        outmsg.FixMsg();
        Stream.Write(outmsg.Buffer(), 0, 4 + (int)outmsg.Length());
        for (int i = 0; i < 20; i++)
        {
            Engine.Step();
            Thread.Sleep(5);
        }
    }

    // TEMP: the main screen's menu as CUIMainWindowPanel scripts it (the other main-screen views are the start's).
    public static GameUIPanelBase MainMenu(string name = "menu_panel")
    {
        GameUIPanelBase menu = GameUIManager.instance.GetWindow(name);
        if (menu != null)
            return menu;
        if (GameUIManager.instance.GetWindow("main_interface_panel") == null)
        {
            GameUIManager.instance.ShowWindow("main_interface_panel", true);
            Steps(5);
        }
        GameUIPanelBase main = GameUIManager.instance.GetWindow("main_interface_panel");
        GameObject child = main.transform.Find(name).gameObject;
        menu = child.AddComponent(GameUIManager.instance.GetPanelScripts(name)) as GameUIPanelBase;
        GameUIManager.instance.AddUIWindow(name, menu);
        menu.OnShow();
        Steps(2);
        return menu;
    }

    public static void Steps(int n = 5)
    {
        for (int i = 0; i < n; i++) Engine.Step();
    }

    public static GameUIPanelBase Open(string name, string script)
    {
        GameUIPanelBase panel = null;
        for (int i = 0; i < 100 && (panel == null || !panel.gameObject.activeInHierarchy); i++)
        {
            Engine.Step();
            Thread.Sleep(5);
            panel = GameUIManager.instance.GetWindow(name);
        }
        Assert.NotNull(panel);
        Assert.Equal(script, panel.GetType().Name);
        Assert.True(panel.gameObject.activeInHierarchy);
        return panel;
    }

    public static void Click(GameObject root, string path)
    {
        Transform t = root.transform.Find(path);
        Assert.True(t != null, path);
        UICamera.Notify(t.gameObject, "OnClick", null);
        Steps(2);
    }
}

[Collection("Engine")]
public class Jobs_Social_Tests
{
    [Fact]
    public void ChatOpensFromTheMainScreenSendsAndShowsTheReply()
    {
        SocialWorld.Enter();
        GameUIPanelBase menu = SocialWorld.MainMenu();
        SocialWorld.Click(menu.gameObject, "CAnchor/Window/Chat/Btn0");
        GameUIPanelBase chat = SocialWorld.Open("chat_panel", "UIChatPanel2");

        // The chat opens on the guild channel; without a guild, a line sent there is refused.
        UIInput input = chat.transform.Find("Anchor/BgWindow/InputObj/Input").GetComponent<UIInput>();
        input.value = "hello guild";
        SocialWorld.Click(chat.gameObject, "Anchor/BgWindow/InputObj/btn2");
        Assert.Equal(string.Empty, input.value);

        // On the world tab the line typed is sent (the refused one never reached the server).
        SocialWorld.Click(chat.gameObject, "Anchor/BgWindow/Tab1");
        input.value = "hello all";
        SocialWorld.Click(chat.gameObject, "Anchor/BgWindow/InputObj/btn2");
        PBChatRequire sent = SocialWorld.Request<PBChatRequire>(EDalrotecMessageId.MSG_Chat_Require);
        Assert.Equal((uint)Common.TChatChannel.universe, sent.chat_channel);
        Assert.Equal("hello all", sent.chat_content);

        // The server passes another player's line on; it shows in the chat list's rich-text label.
        PBChatContent line = new PBChatContent();
        line.chat_channel = (uint)Common.TChatChannel.universe;
        line.sender_id = 77;
        line.sender_name = "Ann";
        line.chat_content = new PBStr();
        line.chat_content.original_str = "hi there";
        SocialWorld.Deliver(EDalrotecMessageId.MSG_Chat_Response, line);
        Transform grid = chat.transform.Find("Anchor/BgWindow/List1/sv/ExUIGrid");
        Transform item = grid.GetChild(grid.childCount - 1);
        Assert.Contains("hi there", item.Find("l0").GetComponent<ExUIRichLabel>().text);
    }

    [Fact]
    public void FriendsFindAPlayerByNameAndAskToAddThem()
    {
        SocialWorld.Enter();
        GameUIPanelBase menu = SocialWorld.MainMenu();
        SocialWorld.Click(menu.gameObject, "CAnchor/Window/Chat/friends");
        GameUIPanelBase friends = SocialWorld.Open("friends_panel", "CFriendPanel");
        SocialWorld.Click(friends.gameObject, "Anchor/Friends/Tab4");

        // An empty name is refused before anything is sent.
        UIInput input = friends.transform.Find("Anchor/Friends/add/sousuo/Input").GetComponent<UIInput>();
        input.value = string.Empty;
        SocialWorld.Click(friends.gameObject, "Anchor/Friends/add/sousuo/btn3");
        input.value = "Bob";
        SocialWorld.Click(friends.gameObject, "Anchor/Friends/add/sousuo/btn3");
        PBMsgFriendSearchFriendRequest search = SocialWorld.Request<PBMsgFriendSearchFriendRequest>(EDalrotecMessageId.MSG_SearchFriend_Request);
        Assert.Equal("Bob", search.info);

        PBMsgFriendSearchFriendResponse found = new PBMsgFriendSearchFriendResponse();
        found.ret_code = 1;
        found.char_base = new PBCharFriendBase();
        found.char_base.char_id = 4242;
        found.char_base.char_name = "Bob";
        SocialWorld.Deliver(EDalrotecMessageId.MSG_SearchFriend_Response, found);
        Transform list = friends.transform.Find("Anchor/Friends/add/sousuo/List0/sv/ExUIGrid/ExUIDragPanelContents/lv1");
        Transform row = list.Find("it1");
        Assert.True(row.gameObject.activeSelf);
        Assert.Equal("Bob", row.Find("l0").GetComponent<UILabel>().text);

        // The found player's add button asks them to be friends; once they are, the row goes.
        SocialWorld.Click(row.gameObject, "btn0");
        PBMsgFriendAddFriendWithAckRequest add = SocialWorld.Request<PBMsgFriendAddFriendWithAckRequest>(EDalrotecMessageId.MSG_AddFriendWithAckReuqest);
        Assert.Equal(4242ul, add.char_id);
        PBMsgFriendAddFriendWithAckResponse added = new PBMsgFriendAddFriendWithAckResponse();
        added.ret_code = 1;
        SocialWorld.Deliver(EDalrotecMessageId.MSG_AddFriendWithAckResponse, added);
        Assert.Empty(Singleton<FriendManager>.GetInstance().mRecommonList);
        Assert.False(row.gameObject.activeSelf);
    }

    [Fact]
    public void MailShowsTheMailboxReadsTheFirstMailAndDeletesIt()
    {
        SocialWorld.Enter();
        // The server hands over the mailbox: one unread mail without attachments.
        PBMailResponse box = new PBMailResponse();
        box.change_type = 0;
        PBMail mail = new PBMail();
        mail.mail_id = 5;
        mail.title = "Welcome";
        mail.send_time = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        box.mail_list.Add(mail);
        SocialWorld.Deliver(EDalrotecMessageId.MSG_MailBox_Response, box);

        GameUIPanelBase menu = SocialWorld.MainMenu();
        SocialWorld.Click(menu.gameObject, "CAnchor/Window/Chat/mail");
        GameUIPanelBase panel = SocialWorld.Open("mail_panel", "CMailPanel");
        SocialWorld.Steps(3);

        // The first row is shown and chosen; being unread, it is reported read.
        Transform row = panel.transform.Find("Anchor/Mail/List0/ListView").GetChild(1);
        Assert.Equal("Welcome", row.Find("title").GetComponent<UILabel>().text);
        PBMailRequire read = SocialWorld.Request<PBMailRequire>(EDalrotecMessageId.MSG_MailBox_Require);
        Assert.Equal((uint)PBMailRequire.MAIL_OP_TYPE.kRead, read.op_type);
        Assert.Equal(new List<uint> { 5 }, read.mail_list);

        // With nothing attached, its button deletes it; the server's deletion empties the box.
        SocialWorld.Click(panel.gameObject, "Anchor/Mail/btn0");
        PBMailRequire delete = SocialWorld.Request<PBMailRequire>(EDalrotecMessageId.MSG_MailBox_Require);
        Assert.Equal((uint)PBMailRequire.MAIL_OP_TYPE.kDelete, delete.op_type);
        Assert.Equal(new List<uint> { 5 }, delete.mail_list);
        PBMailResponse gone = new PBMailResponse();
        gone.change_type = 3;
        gone.mail_list.Add(mail);
        SocialWorld.Deliver(EDalrotecMessageId.MSG_MailBox_Response, gone);
        Assert.True(panel.transform.Find("Anchor/Mail/none").gameObject.activeSelf);
    }

    [Fact]
    public void TeamIsBuiltFromTheMainScreenAndShowsItsLeader()
    {
        SocialWorld.Enter();
        GameUIPanelBase tracking = SocialWorld.MainMenu("quest_tracking_panel");

        // Out of a team, the team button asks first; confirmed, the team is built.
        SocialWorld.Click(tracking.gameObject, "Anchor/Window/Team/p0/Btn0");
        GameUIPanelBase affirm = SocialWorld.Open("affirm_panel", "CAffirmPanel");
        SocialWorld.Click(affirm.gameObject, "Anchor/Window/b2");
        PBMsgTeamBuildRequest build = SocialWorld.Request<PBMsgTeamBuildRequest>(EDalrotecMessageId.MSG_TeamBuild_Request);
        Assert.False(build.is_force);

        // The server makes the player the leader of a new team and sends the member's data.
        PBMsgTeamFlagUpdateNotice flag = new PBMsgTeamFlagUpdateNotice();
        flag.is_in_team = true;
        flag.leader_id = 1;
        flag.my_id = 1;
        SocialWorld.Deliver(EDalrotecMessageId.MSG_TeamFlagUpdate_Notice, flag);
        PBMsgTeamBaseDataUpdateNotice member = new PBMsgTeamBaseDataUpdateNotice();
        member.role_id = 1;
        member.base_data = new PBMsgTeamBaseData();
        member.base_data.present = true;
        member.base_data.full_id = 1001;
        member.base_data.name = System.Text.Encoding.UTF8.GetBytes("Leader");
        SocialWorld.Deliver(EDalrotecMessageId.MSG_TeamBaseDataUpdate_Notice, member);
        Assert.True(Singleton<TeamManager>.GetInstance().IsInTeam());

        // The main screen shows the member's head; the player's own head opens the team panel.
        Assert.Equal("Leader", tracking.transform.Find("Anchor/Window/Team/p1/T0/l_name").GetComponent<UILabel>().text);
    }
}
