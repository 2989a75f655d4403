using System.Linq;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// The team, chat, PK, red-packet and rank jobs as a player reaches them in the world
// (TestSupport.EnterWorld): the main screen's buttons and the windows they open pressed as UICamera
// presses them, each request seen at the stand-in server, its reply sent back, and what the window
// draws.
[Collection("Engine")]
public class Jobs_TeamChat_Tests
{
    // The main screen's team page, its team tab pressed twice: the team window.
    static GameUIPanelBase TeamWindow(GameUIPanelBase tracking)
    {
        TestSupport.Click(tracking.gameObject, "Anchor/Window/Tab1");
        TestSupport.Click(tracking.gameObject, "Anchor/Window/Tab1");
        return TestSupport.Open("team_panel", "CUITeamPanel");
    }

    // In a team of three that the user (role 1) leads, the team window lists the three in the slots
    // the roles took (a new role takes the last free one), the user in his, and a member's level and
    // power as the server gives them; his own head offers him to disband or leave, no kick or
    // hand-over.
    [Fact]
    public void TeamOfThreeListsTheUserInHisSlotAndHisOwnHeadOffersNoKick()
    {
        SocialWorld.Enter();
        GameUIPanelBase tracking = SocialWorld.MainMenu("quest_tracking_panel");
        Jobs_Social_Tests.InTeam();
        Jobs_Social_Tests.Member(1, 1001, "Hero");
        TestSupport.Deliver(EDalrotecMessageId.MSG_TeamBaseDataUpdate_Notice, new PBMsgTeamBaseDataUpdateNotice { role_id = 2, base_data = new PBMsgTeamBaseData
            { present = true, full_id = 7001, name = System.Text.Encoding.UTF8.GetBytes("Ann"), level = 30, battle_score = 1234 } });
        Jobs_Social_Tests.Member(3, 7002, "Bob");
        GameUIPanelBase team = TeamWindow(tracking);
        Transform list = team.transform.Find("Anchor/Window/list");
        Assert.Equal(new[] { "Bob", "Ann", "Hero", "" }, new[] { "t0", "t1", "t2", "t3" }.Select(t => list.Find(t + "/l_name").GetComponent<UILabel>().text));
        Assert.Equal(new[] { "Lv.30", "Power: 1234" }, new[] { "t1/l_lv", "t1/l_pwr" }.Select(l => list.Find(l).GetComponent<UILabel>().text));

        TestSupport.Click(list.gameObject, "t2/head");
        GameUIPanelBase detail = TestSupport.Open("team_detail_panel", "CUITeamPlayerMenu");
        Transform buttons = detail.transform.Find("Anchor/Window/b_help/btns");
        Assert.Equal(new[] { true, true, false, false }, new[] { "b3", "b4", "b5", "b6" }.Select(b => buttons.Find(b).gameObject.activeSelf));
        TestSupport.Close("team_detail_panel");
        TestSupport.Close("team_panel");
        Jobs_Social_Tests.OutOfTheTeam(tracking);
    }

    // The team window's auto-follow box, ticked, asks to follow the leader by itself (field 1
    // is_auto, zigzag-coded: 1 is 2 on the wire); the server's follow notice sets it, and the window
    // opened again shows it ticked.
    [Fact]
    public void TeamAutoFollowTickedFromTheTeamWindow()
    {
        SocialWorld.Enter();
        GameUIPanelBase tracking = SocialWorld.MainMenu("quest_tracking_panel");
        Jobs_Social_Tests.InTeam();
        GameUIPanelBase team = TeamWindow(tracking);
        ExUICheckbox auto = team.transform.Find("Anchor/Window/lv0/gensui_auto/danxuankuang").GetComponent<ExUICheckbox>();
        Assert.False(auto.isChecked);
        TestSupport.Click(auto.gameObject, ".");
        Assert.Equal("MSG_TeamMemberAutoFollow_Request 1=2", TestSupport.Request(EDalrotecMessageId.MSG_TeamMemberAutoFollow_Request));
        TestSupport.Deliver(EDalrotecMessageId.MSG_TeamMemberFollowInfo_Notice, new PBMsgTeamMemberFollowInfoNotice
            { type = (int)PBTeamFollowInfoType.enPBTeamFollowInfoType_AutoFollow, is_autofollow = 1 });
        TestSupport.Close("team_panel");
        team = TeamWindow(tracking);
        Assert.True(team.transform.Find("Anchor/Window/lv0/gensui_auto/danxuankuang").GetComponent<ExUICheckbox>().isChecked);

        // Unticked again, as each test starts.
        TestSupport.Click(team.gameObject, "Anchor/Window/lv0/gensui_auto/danxuankuang");
        Assert.Equal("MSG_TeamMemberAutoFollow_Request", TestSupport.Request(EDalrotecMessageId.MSG_TeamMemberAutoFollow_Request));
        TestSupport.Deliver(EDalrotecMessageId.MSG_TeamMemberFollowInfo_Notice, new PBMsgTeamMemberFollowInfoNotice
            { type = (int)PBTeamFollowInfoType.enPBTeamFollowInfoType_AutoFollow, is_autofollow = 0 });
        TestSupport.Close("team_panel");
        Jobs_Social_Tests.OutOfTheTeam(tracking);
    }

    // A member (role 1; Ann, role 2, leads) asks to follow the leader from the main screen's team
    // page. The leader's call to follow reaches him on the guild-battle map, where no one follows:
    // the chat strip's prompt button shows; pressed, it asks again, and the member declines
    // (field 1 is_accept 0, left out on the wire); called again, he agrees, and the prompt's timer
    // sends no refusal after.
    [Fact]
    public void TeamFollowAskedByAMemberAndTheLeadersCallAnsweredFromTheChatStrip()
    {
        SocialWorld.Enter();
        GameUIPanelBase tracking = SocialWorld.MainMenu("quest_tracking_panel");
        TestSupport.Deliver(EDalrotecMessageId.MSG_TeamFlagUpdate_Notice, new PBMsgTeamFlagUpdateNotice { is_in_team = true, leader_id = 2, my_id = 1 });
        Jobs_Social_Tests.Member(1, 1001, "Hero");
        Jobs_Social_Tests.Member(2, 7001, "Ann");
        TestSupport.Click(tracking.gameObject, "Anchor/Window/Tab1");
        TestSupport.Click(tracking.gameObject, "Anchor/Window/Team/p2/B_follow");
        Assert.Equal("MSG_TeamMemberFollow_Request", TestSupport.Request(EDalrotecMessageId.MSG_TeamMemberFollow_Request));

        GameObject prompt = SocialWorld.MainMenu().transform.Find("CAnchor/Window/Chat/B_tishi").gameObject;
        Assert.False(prompt.activeSelf);
        try
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_Teleport_Inform, new PBCharPosition { map_id = 2200, x = GameServer.StartX, y = GameServer.StartY });
            TestSupport.Open("melee_battle_panel", "CMeleeBattlePanel");
            TestSupport.Deliver(EDalrotecMessageId.MSG_TeamLeaderFollowOrder_Notice, new PBMsgTeamFollowOrderNotice
                { leader_info = new PBTeamLeaderMapInfo { map_id = (int)GameServer.StartMap, pos_x = GameServer.StartX, pos_y = GameServer.StartY } });
            Assert.True(prompt.activeSelf);
            TestSupport.Click(prompt, ".");
            TestSupport.Click(TestSupport.Open("affirm_panel", "CAffirmPanel").gameObject, "Anchor/Window/b3");
            Assert.Equal("MSG_TeamMemberFollowOrder_Request", TestSupport.Request(EDalrotecMessageId.MSG_TeamMemberFollowOrder_Request));

            // Called again and agreed there (the answer waits until he has left the map): no refusal
            // goes out when the prompt's 10 seconds are up.
            TestSupport.Deliver(EDalrotecMessageId.MSG_TeamLeaderFollowOrder_Notice, new PBMsgTeamFollowOrderNotice
                { leader_info = new PBTeamLeaderMapInfo { map_id = (int)GameServer.StartMap, pos_x = GameServer.StartX, pos_y = GameServer.StartY } });
            TestSupport.Click(prompt, ".");
            TestSupport.Click(TestSupport.Open("affirm_panel", "CAffirmPanel").gameObject, "Anchor/Window/b2");
            int answered = SocialWorld.Server.Received.Count;
            TestSupport.Steps(330);
            Assert.DoesNotContain(SocialWorld.Server.Received.Skip(answered), l => l.StartsWith("MSG_TeamMemberFollowOrder_Request"));
        }
        finally
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_Teleport_Inform, new PBCharPosition { map_id = GameServer.StartMap, x = GameServer.StartX, y = GameServer.StartY });
            Assert.True(TestSupport.StepUntil(() => Singleton<GameStateManager>.GetInstance().GetCurrentStateType() == GameStateType.EMainGame
                && !GameUIManager.instance.IsPanelVisible("melee_battle_panel")));
            Jobs_Social_Tests.OutOfTheTeam(tracking);
        }
    }

    // The chat window's lock holds the list still for reading back: the roll button takes its place
    // and the list is left to the user's drag while lines come in (the user's own, which otherwise
    // take it to its end); the roll button lets it go again.
    [Fact]
    public void ChatHeldStillByTheLockAndLetGoByTheRoll()
    {
        SocialWorld.Enter();
        TestSupport.Click(SocialWorld.MainMenu().gameObject, "CAnchor/Window/Chat/Btn0");
        GameUIPanelBase chat = TestSupport.Open("chat_panel", "UIChatPanel2");
        TestSupport.Click(chat.gameObject, "Anchor/BgWindow/Tab1");
        ExUIDraggablePanel list = chat.transform.Find("Anchor/BgWindow/List1/sv").GetComponent<ExUIDraggablePanel>();
        Transform lockButton = chat.transform.Find("Anchor/BgWindow/lockbtn"), rollButton = chat.transform.Find("Anchor/BgWindow/rollbtn");
        Assert.Equal(new[] { true, false }, new[] { lockButton, rollButton }.Select(b => b.gameObject.activeSelf));
        TestSupport.Click(lockButton.gameObject, ".");
        Assert.Equal(new[] { false, true }, new[] { lockButton, rollButton }.Select(b => b.gameObject.activeSelf));
        ulong me = (ulong)GameClient.GetInstance().GetSelectChar().RoleID << 24;
        TestSupport.Deliver(EDalrotecMessageId.MSG_Chat_Response, new PBChatContent { chat_channel = (uint)Common.TChatChannel.universe,
            sender_id = me, sender_name = TestSupport.CharacterName, chat_content = new PBStr { original_str = "held" } });
        Assert.True(list.mEnableDrag);
        TestSupport.Click(rollButton.gameObject, ".");
        Assert.Equal(new[] { true, false }, new[] { lockButton, rollButton }.Select(b => b.gameObject.activeSelf));
        Assert.False(list.mEnableDrag);
        TestSupport.Close("chat_panel");
    }

    // Another player's voice line in the chat window: its bubble pressed plays the line's record
    // through the device, which holds the game's sound off until the device says it has finished.
    [Fact]
    public void ChatVoiceLinePlayedFromItsBubble()
    {
        TestSupport.Click(Jobs_Presses_Tests.AnnsChatLine("Voice$$:3:hello:rec42").gameObject, "voice/rec42");
        Assert.True(AudioManager.GetInstance().IsAudioPause());
        GameObject.Find("VoiceManager").SendMessage("onPlayerFinish", "rec42");
        Assert.False(AudioManager.GetInstance().IsAudioPause());
        TestSupport.Close("chat_panel");
    }

    // A press held on the chat strip's chat button (in a guild: the guild channel) opens the record
    // window; let go, the device's recording ends, which closes it, and the line uploaded goes out on
    // the guild channel (its seconds, text and record); that line from the server shows its text on
    // the strip. The server's answer to a help call (a member's map and place) goes out on the guild
    // channel with its help link (<E=766,…>, GEHelpClanRevenge); that line from the server, in the
    // chat window's guild tab, its link pressed offers the quick-travel item, and declined, the user
    // walks to the place and stops there (within the walk's reach, AutoAttack's range of 1.5 on the
    // squared distance): 4 east of the user, then 2 east and 3 north, a path with bends walked leg by leg.
    [Fact]
    public void GuildVoiceLineShownOnTheStripAndHelpCallLinkWalksToThePlace()
    {
        SocialWorld.Enter();
        ActivityWorld.Guild(9);
        Transform strip = SocialWorld.MainMenu().transform.Find("CAnchor/Window/Chat");
        GameObject talk = strip.Find("Btn0").gameObject;
        ulong me = (ulong)GameClient.GetInstance().GetSelectChar().RoleID << 24;
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        try
        {
            UICamera.Notify(talk, "OnPress", true);
            Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("yuyin_send_panel")));
            UICamera.Notify(talk, "OnPress", false);
            // The device's plug-in answers the object it was given (VoiceManager): the recording
            // (its text, then its address), then the upload.
            GameObject device = GameObject.Find("VoiceManager");
            device.SendMessage("onRecordFinish", "hello:rec42");
            TestSupport.Steps();
            Assert.False(GameUIManager.instance.IsPanelVisible("yuyin_send_panel"));
            device.SendMessage("onUploadFinish", "rec42:0");
            string sent = TestSupport.Request(EDalrotecMessageId.MSG_Chat_Require);
            Assert.Matches("2=\"Voice\\$\\$:\\d+:hello:rec42\"$", sent);
            TestSupport.Deliver(EDalrotecMessageId.MSG_Chat_Response, new PBChatContent { chat_channel = (uint)Common.TChatChannel.guild,
                sender_id = 77, sender_name = "Ann", chat_content = new PBStr { original_str = sent.Substring(sent.IndexOf('"') + 1).TrimEnd('"') } });
            Assert.Contains(strip.Find("List1/sv/ExUIGrid/ExUIDragPanelContents/lv1").Cast<Transform>(), l => l.GetComponent<ExUIRichLabel>().text.Contains("hello<I="));

            TestSupport.Click(strip.gameObject, "Btn0");
            GameUIPanelBase chat = TestSupport.Open("chat_panel", "UIChatPanel2");
            TestSupport.Click(chat.gameObject, "Anchor/BgWindow/Tab3");
            Transform grid = chat.transform.Find("Anchor/BgWindow/List1/sv/ExUIGrid");
            foreach (Vector3 offset in new[] { new Vector3(4, 0, 0), new Vector3(2, 0, 3) })
            {
                // The help call's place (server units are thousandths).
                Vector3 place = user.GetPosition() + offset;
                int x = 0, y = 0, z = 0;
                GameClient.ClientPosToServerPos(place.x, place.y, place.z, ref x, ref y, ref z);
                SocialWorld.Answer(EDalrotecMessageId.MSG_GuildMemberHelpTelport_Response, new PBMsgGuildMemberHelpTelportResponse { ret_code = 1, char_id = 4661,
                    map_id = GameClient.GetInstance().MapID, line_id = 2, pos_x = x, pos_y = y });
                sent = TestSupport.Request(EDalrotecMessageId.MSG_Chat_Require);
                Assert.Contains("<E=766," + GameClient.GetInstance().MapID + "," + x + "," + y + ",0,0,4661,2,0>", sent);
                TestSupport.Deliver(EDalrotecMessageId.MSG_Chat_Response, new PBChatContent { chat_channel = (uint)Common.TChatChannel.guild,
                    sender_id = me, sender_name = TestSupport.CharacterName, chat_content = new PBStr { original_str = sent.Substring(sent.IndexOf('"') + 1).TrimEnd('"') } });
                ExUIRSBase link = grid.GetChild(grid.childCount - 1).Find("l0").GetComponentsInChildren<ExUIRSBase>().First(r => r.richNode.mEventInfo != null && r.richNode.mEventInfo.mEventID == 766);
                UICamera.Notify(link.gameObject, "OnPress", true);
                UICamera.Notify(link.gameObject, "OnPress", false);
                TestSupport.Click(TestSupport.Open("affirm_panel", "CAffirmPanel").gameObject, "Anchor/Window/b3");
                // Stopped by the AI on arrival, the user stays where he stands (his height follows the ground).
                Assert.True(TestSupport.StepUntil(() => AIController.GetInstance().MoveToType == Common.TMoveToWorkType.AutoAttack));
                Assert.True(TestSupport.StepUntil(() => AIController.GetInstance().MoveToType == Common.TMoveToWorkType.Undefine));
                Vector3 stopped = user.GetPosition();
                TestSupport.Steps(10);
                Assert.Equal((stopped.x, stopped.z), (user.GetPosition().x, user.GetPosition().z));
                Assert.True(TestSupport.StepUntil(() => TestSupport.WalkedTo(user, place)));
            }
            // A walk with nothing to do at its end (as the area map's) keeps its bent path once arrived; the next
            // walk, far off (its way sought over frames), takes no step back along it: its first move report
            // (POS_R2 tick, where to, heading, where from, cause 0) heads toward the new place.
            Vector3 back = user.GetPosition() - new Vector3(2, 0, 3), far = back - new Vector3(40, 0, 40);
            AIController.GetInstance().MoveToPosByAI(back);
            Assert.True(TestSupport.StepUntil(() => TestSupport.WalkedTo(user, back)));
            int before = SocialWorld.Server.Received.Count, fx = 0, fy = 0, fz = 0;
            AIController.GetInstance().MoveToPosByAI(far);
            string[] report = null;
            Assert.True(TestSupport.StepUntil(() => (report = SocialWorld.Server.Received.Skip(before).FirstOrDefault(l => l.StartsWith("POS_R2 ") && l.EndsWith(" 0"))?.Split(' ')) != null));
            GameClient.ClientPosToServerPos(far.x, far.y, far.z, ref fx, ref fy, ref fz);
            System.Func<int, float> off = i => Vector2.Distance(new Vector2(int.Parse(report[i]), int.Parse(report[i + 1])), new Vector2(fx, fy));
            Assert.True(off(2) < off(6));
        }
        finally
        {
            // Arrived, the game turned auto battle on: off again (AutoBattleManager is internal to the
            // game, so reached by name).
            System.Type battle = typeof(GameClient).Assembly.GetType("T3GameClient.AutoBattleManager", true);
            battle.GetMethod("AutoBattleStop").Invoke(typeof(Singleton<>).MakeGenericType(battle).GetProperty("Instance").GetValue(null), null);
            AIController.GetInstance().Stop();
            TestSupport.Close("chat_panel");
            ActivityWorld.Guild(0);
        }
    }

    // A voice line recorded in the friends window's chat with a friend (its voice button held; the
    // device's recording gives the text, then the record's id) goes to him as the client sends it;
    // that line from him shows its text and length, and its bubble pressed plays the record through
    // the device, which holds the game's sound off until the device says the line has finished.
    [Fact]
    public void FriendsVoiceLineSentShowsItsTextAndPlaysItsRecord()
    {
        SocialWorld.Enter();
        ulong bob = 4343UL << 24;
        PBMsgFriendFriendDataNotice data = new PBMsgFriendFriendDataNotice { friend_data = new PBCharFriendData() };
        data.friend_data.normal_infos.Add(new PBCharFriendNormal { char_base = new PBCharFriendBase { char_id = bob, char_name = "Bob", char_state = (uint)EBase.ECharBase_IsOnline } });
        TestSupport.Deliver(EDalrotecMessageId.MSG_FriendData_Notice, data);
        TestSupport.Click(SocialWorld.MainMenu().gameObject, "CAnchor/Window/Chat/friends");
        GameUIPanelBase friends = TestSupport.Open("friends_panel", "CFriendPanel");
        TestSupport.Click(friends.gameObject, "Anchor/Friends/Tab0");
        Transform contacts = friends.transform.Find("Anchor/Friends/contacts/List0/ListView");
        TestSupport.Click(contacts.Cast<Transform>().First(r => r.gameObject.activeSelf && r.Find("l0").GetComponent<UILabel>().text == "Bob").gameObject, ".");
        GameObject record = friends.transform.Find("Anchor/Friends/contacts/btn0").gameObject;
        UICamera.Notify(record, "OnPress", true);
        Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("yuyin_send_panel")));
        TestSupport.Steps(75);
        UICamera.Notify(record, "OnPress", false);
        GameObject device = GameObject.Find("VoiceManager");
        device.SendMessage("onRecordFinish", "hello:rec42");
        device.SendMessage("onUploadFinish", "rec42:0");
        string sent = TestSupport.Request(EDalrotecMessageId.MSG_Chat_Private_Require);
        TestSupport.Deliver(EDalrotecMessageId.MSG_Chat_Response, new PBChatContent { chat_channel = (uint)Common.TChatChannel.p2p,
            sender_id = bob, sender_name = "Bob", chat_content = new PBStr { original_str = sent.Substring(sent.IndexOf('"') + 1).TrimEnd('"') } });
        Transform bubble = friends.transform.Find("Anchor/Friends/contacts/List1/sv/ExUIGrid").Cast<Transform>().Last(r => r.gameObject.activeSelf && r.Find("voice") != null);
        Assert.Equal("hello", bubble.Find("l2").GetComponent<ExUIRichLabel>().text);
        Assert.Equal("3s", bubble.Find("voice/time").GetComponent<UILabel>().text);
        TestSupport.Click(bubble.gameObject, "voice/rec42");
        Assert.True(AudioManager.GetInstance().IsAudioPause());
        GameObject.Find("VoiceManager").SendMessage("onPlayerFinish", "rec42");
        Assert.False(AudioManager.GetInstance().IsAudioPause());
        TestSupport.Close("friends_panel");
    }

    // A player found by name, challenged from his menu (field 1 the player, zigzag-coded: 5151 is
    // 10302 on the wire): the server takes the challenge and a box tells the user to wait; the duel's
    // countdown shows and ends by itself, and the duel's result (a win) shows the win's title.
    [Fact]
    public void PlayerChallengedFromHisMenuAndTheDuelsResultShown()
    {
        GameUIPanelBase playerMenu = Jobs_Social_Tests.FoundPlayersMenu(new PBMsgCharInfoResponse { ret_code = 1, char_info = new PBMsgCharInfo { char_base = new PBMsgCharBase
            { char_id = 5151, user_id = 88, char_name = "Cid", level = 23, visual_prop = new PBMsgVPInfo() } } });
        TestSupport.Click(playerMenu.transform.Find("Anchor/Window/List/sv/ExUIGrid/ExUIDragPanelContents/lv1/it8").gameObject, ".");
        Assert.Equal("MSG_PlayerPKRequest_Request 1=10302", TestSupport.Request(EDalrotecMessageId.MSG_PlayerPKRequest_Request));
        try
        {
            SocialWorld.Answer(EDalrotecMessageId.MSG_PlayerPKRequest_Response, new PBMsgPlayerPKRequestResponse { ret_code = 1 });
            GameUIPanelBase wait = TestSupport.Open("message_box_panel", "UIMessageBoxPanel");
            Assert.Equal("challenge_wait", wait.transform.Find("Anchor/Window/rl1").GetComponent<UIRichLabel>().text);

            TestSupport.Deliver(EDalrotecMessageId.MSG_SinglePvPCountDown_Notice, new PBMsgSinglePvPCountDownNotice { count_down = 1 });
            GameUIPanelBase clock = TestSupport.Open("clock_panel", "UIClock");
            Assert.True(TestSupport.StepUntil(() => !GameUIManager.instance.IsPanelVisible("clock_panel"), 3000));

            SocialWorld.Answer(EDalrotecMessageId.MSG_PlayerPKResult_Notice, new PBMsgPlayerPKResultNotice { result = (int)Common.PvPResult.Win });
            GameUIPanelBase result = TestSupport.Open("player_pk_panel", "UIPlayerPKResultPanel");
            Transform window = result.transform.Find("Anchor/Window");
            Assert.Equal(new[] { true, true, false, false }, new[] { "Img0", "Img1", "Img2", "Img3" }.Select(i => window.Find(i).gameObject.activeSelf));
            Assert.StartsWith("You won the duel with", window.Find("rl0").GetComponent<ExUIRichLabel>().text);
            TestSupport.Click(window.gameObject, "Btn0");
            Assert.False(GameUIManager.instance.IsPanelVisible("player_pk_panel"));
        }
        finally
        {
            TestSupport.Close("message_box_panel");
            TestSupport.Close("friends_panel");
        }
    }

    // A wait box shown as the duel's is, but for 3 seconds: its label counts down from 3 and the box
    // closes when they have run out, taking the challenge back.
    [Fact]
    public void MessageBoxClosesWhenItsOwnTimeRunsOut()
    {
        GameServer server = TestSupport.EnterWorld();
        int cancels = server.Received.Count(l => l.StartsWith("MSG_PlayerPKCancel_Report"));
        var param = new System.Collections.Generic.Dictionary<string, string>
        {
            { "buttonCount", "1" }, { "time", "3" }, { "desc", "challenge_wait" }, { "type", ((int)TypeRequest.request_pk).ToString() },
        };
        try
        {
            GameUIManager.instance.ShowWindow("message_box_panel", true, param, null);
            GameUIPanelBase box = TestSupport.Open("message_box_panel", "UIMessageBoxPanel");
            UILabel countdown = box.transform.Find("Anchor/Window/countDownTime").GetComponent<UILabel>();
            Assert.Equal("3", countdown.text);
            TestSupport.Steps(45); // a second and a half
            Assert.Equal("1", countdown.text);
            Assert.True(TestSupport.StepUntil(() => !GameUIManager.instance.IsPanelVisible("message_box_panel"), 60));
            Assert.True(TestSupport.StepUntil(() => server.Received.Count(l => l.StartsWith("MSG_PlayerPKCancel_Report")) == cancels + 1, 60));
        }
        finally
        {
            TestSupport.Close("message_box_panel");
        }
    }

    // The red-packet window, its event open and a ticket (a potion, item sheet 2) in the bag: the
    // server's answer to a shake that won a packet shows the packet won.
    [Fact]
    public void RedPacketShakenShowsThePacketWon()
    {
        RedPackets(0, panel =>
        {
            TestSupport.Click(panel.gameObject, "Anchor/Window/jilu/r/shake");
            Assert.Equal("MSG_RedPacketShake_Request", TestSupport.Request(EDalrotecMessageId.MSG_RedPacketShake_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_RedPacketShake_Response, new PBMsgRedpacketShakeResponse
                { ret_code = 1, jifen = 250, result_type = PBShakeResultType.PBShakeResultType_Redpacket });
            Transform won = TestSupport.Open("redpack_affirm_panel", "CRedPackAffirmPanel").transform.Find("Anchor/Window");
            Assert.Equal(new[] { true, false, false }, new[] { "p1", "p2", "p3" }.Select(p => won.Find(p).gameObject.activeSelf));
            Assert.Equal("\uFFE52.50", panel.transform.Find("Anchor/Window/jilu/r/l_get_value").GetComponent<UILabel>().text);
            TestSupport.Click(won.gameObject, "p1/b1");
            Assert.False(GameUIManager.instance.IsPanelVisible("redpack_affirm_panel"));
        });
    }

    // The cash won (2.50) withdrawn: the server's answer shows its exchange code and the sum.
    [Fact]
    public void RedPacketCashWithdrawnShowsItsExchangeCode()
    {
        RedPackets(250, panel =>
        {
            TestSupport.Click(panel.gameObject, "Anchor/Window/jilu/r/btn");
            Assert.Equal("MSG_RedPacketWeixinExchange_Request", TestSupport.Request(EDalrotecMessageId.MSG_RedPacketWeixinExchange_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_RedPacketWeixinExchange_Response, new PBMsgRedpacketWeixinExchangeResponse { ret_code = 1, jifen = 250, weixin_token = "AB12" });
            Transform code = TestSupport.Open("redpack_affirm_panel", "CRedPackAffirmPanel").transform.Find("Anchor/Window/p3");
            Assert.True(code.gameObject.activeSelf);
            Assert.Equal("AB12", code.Find("exchange_code").GetComponent<UILabel>().text);
            Assert.Equal("2.50", code.Find("redpack_money").GetComponent<UILabel>().text);
            TestSupport.Click(code.parent.gameObject, "b1");
            Assert.False(GameUIManager.instance.IsPanelVisible("redpack_affirm_panel"));
        });
    }

    // The record button asks for the exchanges made; the server's one (2.50) is listed.
    [Fact]
    public void RedPacketRecordListsTheExchangesMade()
    {
        RedPackets(0, panel =>
        {
            TestSupport.Click(panel.gameObject, "Anchor/Window/jilu/r/btn1");
            Assert.Equal("MSG_RedPacketExchangeInfo_Request", TestSupport.Request(EDalrotecMessageId.MSG_RedPacketExchangeInfo_Request));
            PBMsgRedpacketTokenRecordResponse record = new PBMsgRedpacketTokenRecordResponse { ret_code = 1 };
            record.weixin_exchange_info.Add(new PBWeixinExchangeInfo { jifen = 250, weixin_token = "AB12", gen_time = 1700000000 });
            TestSupport.Deliver(EDalrotecMessageId.MSG_RedPacketExchangeInfo_Response, record);
            GameUIPanelBase records = TestSupport.Open("redpack_record_panel", "CRedPackRecordPanel");
            Transform[] rows = records.transform.Find("Anchor/Window/list0/ListView").Cast<Transform>().Where(r => r.gameObject.activeSelf).ToArray();
            Assert.Equal(new[] { "2.50" }, rows.Select(r => r.Find("exchange_money").GetComponent<UILabel>().text));
            TestSupport.Click(records.gameObject, "Anchor/Window/b_close");
            Assert.False(GameUIManager.instance.IsPanelVisible("redpack_record_panel"));
        });
    }

    // The main screen's red-packet button opens the red-packet window, which asks for the event; the
    // server's answer: open now, the cash won so far, the potion as its ticket, one in the bag. The
    // body runs on the window, which is closed after and the ticket taken back.
    static void RedPackets(int cash, System.Action<GameUIPanelBase> body)
    {
        SocialWorld.Enter();
        ItemsWorld.Bag(1, 0, 2);
        TestSupport.Menu(118);
        GameUIPanelBase panel = TestSupport.Open("shake_red_pack_panel", "CShakeRedPackPanel");
        try
        {
            TestSupport.Request(EDalrotecMessageId.MSG_RedPacketInfo_Request);
            TestSupport.Deliver(EDalrotecMessageId.MSG_RedPacketInfo_Response, new PBMsgRedpacketInfoResponse
                { ret_code = 1, is_opened = true, jifen = cash, start_time = 1, end_time = uint.MaxValue, menpiao_sheet = "potion.sitem" });
            body(panel);
        }
        finally
        {
            ItemsWorld.Bag(2, 0);
            TestSupport.Close("shake_red_pack_panel");
        }
    }

    // The rank window's level board, on which the server places the user first, shows its reward
    // button; pressed, it lists the board's rewards by rank (level.rank_reward: five potions for the
    // first, two for the second to tenth).
    [Fact]
    public void RankBoardsRewardsListedFromItsRewardButton()
    {
        SocialWorld.Enter();
        TestSupport.Menu(103);
        GameUIPanelBase rank = TestSupport.Open("rank_panel", "UIRankPanelDev");
        TestSupport.Request(EDalrotecMessageId.MSG_RankInfo_Request);
        PBMsgCharRankResponse board = new PBMsgCharRankResponse { rank_scope = 0, rank_ty = (int)ERankType.ERank_PlayerLevel };
        board.rank_chars.Add(new PBMsgRankCharNode { char_id = 7, char_name = TestSupport.CharacterName, char_level = 30 });
        TestSupport.Deliver(EDalrotecMessageId.MSG_CharRank_Response, board);
        PBMsgCharMineRankResponse mine = new PBMsgCharMineRankResponse { rank_scope = 0, rank_ty = (int)ERankType.ERank_PlayerLevel, rank_mine = 1 };
        TestSupport.Deliver(EDalrotecMessageId.MSG_CharMineRank_Response, mine);
        Transform button = rank.transform.Find("Anchor/Window/right/Awade/btn");
        Assert.True(button.gameObject.activeInHierarchy);
        TestSupport.Click(button.gameObject, ".");
        GameUIPanelBase awards = TestSupport.Open("rank_award_panel", "UIRankAwardPanel");
        Transform[] rows = awards.transform.Find("Window/listview/ListView").Cast<Transform>().Where(r => r.gameObject.activeSelf).ToArray();
        Assert.Equal(2, rows.Length);
        Assert.EndsWith("5 ", rows[0].Find("award").GetComponent<UIRichLabel>().text);
        Assert.EndsWith("2 ", rows[1].Find("award").GetComponent<UIRichLabel>().text);
        Assert.False(awards.transform.Find("Window/l4").gameObject.activeSelf);
        TestSupport.Click(awards.gameObject, "Window/Btn0");
        Assert.False(GameUIManager.instance.IsPanelVisible("rank_award_panel"));
        TestSupport.Close("rank_panel");
    }
}
