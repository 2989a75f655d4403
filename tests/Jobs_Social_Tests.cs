using System;
using System.Linq;
using System.Threading;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// The social jobs as a player reaches them in the world (TestSupport.EnterWorld): the main screen's
// buttons pressed as UICamera presses them, each request seen at the stand-in server, its reply sent
// back by the server through NetManager, and the panel's change seen.
static class SocialWorld
{
    public static GameServer Server;

    public static GameServer Enter()
    {
        return Server = TestSupport.EnterWorld();
    }

    // The server's answer whose id carries the 0xC000 bits, sent with its message code (1, done), then
    // frames for NetManager to hand it on.
    public static void Answer(EDalrotecMessageId id, object pb)
    {
        Assert.True(Server.SendProto(id, 1, pb));
        TestSupport.Steps(30);
    }

    // A part of the main screen (main_interface_panel), scripted by CUIMainWindowPanel, once the main
    // screen shows.
    public static GameUIPanelBase MainMenu(string name = "menu_panel")
    {
        Assert.True(TestSupport.StepUntil(() => GameUIManager.instance.IsPanelVisible("main_interface_panel")));
        GameUIPanelBase part = GameUIManager.instance.GetWindow(name);
        Assert.NotNull(part);
        return part;
    }
}

[Collection("Engine")]
public class Jobs_Social_Tests
{
    // The system tab hides the input line (and sets its check box up); a chat line typed is sent
    // (an empty one is not), and another player's line from the server shows.
    [Fact]
    public void ChatOpensFromTheMainScreenSendsAndShowsTheReply()
    {
        SocialWorld.Enter();
        TestSupport.Click(SocialWorld.MainMenu().gameObject, "CAnchor/Window/Chat/Btn0");
        GameUIPanelBase chat = TestSupport.Open("chat_panel", "UIChatPanel2");

        // The system tab takes no line: its input line is hidden, and its check box set up without a
        // throw.
        GameObject line = chat.transform.Find("Anchor/BgWindow/InputObj").gameObject;
        int logged = TestSupport.Log.Count;
        TestSupport.Click(chat.gameObject, "Anchor/BgWindow/Tab5");
        Assert.False(line.activeSelf);
        lock (TestSupport.Log)
            Assert.DoesNotContain(TestSupport.Log.GetRange(logged, TestSupport.Log.Count - logged), l => l.Contains("Exception"));

        // On the world tab an empty line is not sent; the line typed is.
        UIInput input = chat.transform.Find("Anchor/BgWindow/InputObj/Input").GetComponent<UIInput>();
        TestSupport.Click(chat.gameObject, "Anchor/BgWindow/Tab1");
        Assert.True(line.activeSelf);
        input.value = string.Empty;
        TestSupport.Click(chat.gameObject, "Anchor/BgWindow/InputObj/btn2");
        input.value = "hello all";
        TestSupport.Click(chat.gameObject, "Anchor/BgWindow/InputObj/btn2");
        Assert.Equal(string.Empty, input.value);
        // Field 1 the channel, field 2 the text.
        Assert.Equal("MSG_Chat_Require 1=" + (int)Common.TChatChannel.universe + " 2=\"hello all\"", TestSupport.Request(EDalrotecMessageId.MSG_Chat_Require));

        // The server passes another player's line on; it shows in the chat list's rich-text label.
        TestSupport.Deliver(EDalrotecMessageId.MSG_Chat_Response, new PBChatContent { chat_channel = (uint)Common.TChatChannel.universe,
            sender_id = 77, sender_name = "Ann", chat_content = new PBStr { original_str = "hi there" } });
        Transform grid = chat.transform.Find("Anchor/BgWindow/List1/sv/ExUIGrid");
        Assert.Contains("hi there", grid.GetChild(grid.childCount - 1).Find("l0").GetComponent<ExUIRichLabel>().text);
        TestSupport.Close("chat_panel");
    }

    // The world tab pressed and, before its history is built, the system tab: the world history stops
    // building, so the system tab shows its own lines once each and nothing throws.
    [Fact]
    public void ChatTabChangedWhileTheHistoryBuildsShowsOnlyTheNewTab()
    {
        SocialWorld.Enter();
        TestSupport.Click(SocialWorld.MainMenu().gameObject, "CAnchor/Window/Chat/Btn0");
        GameUIPanelBase chat = TestSupport.Open("chat_panel", "UIChatPanel2");
        TestSupport.Click(chat.gameObject, "Anchor/BgWindow/Tab1");
        for (int i = 0; i < 12; i++)
            TestSupport.Deliver(EDalrotecMessageId.MSG_Chat_Response, new PBChatContent { chat_channel = (uint)Common.TChatChannel.universe,
                sender_id = 77, sender_name = "Ann", chat_content = new PBStr { original_str = "line " + i } });
        TestSupport.Click(chat.gameObject, "Anchor/BgWindow/Tab5");
        Transform grid = chat.transform.Find("Anchor/BgWindow/List1/sv/ExUIGrid");
        Func<string[]> shown = () => Enumerable.Range(0, grid.childCount).Select(grid.GetChild)
            .Where(c => c.gameObject.activeSelf && c.Find("l0") != null).Select(c => c.Find("l0").GetComponent<ExUIRichLabel>().text).ToArray();
        string[] system = shown();

        int logged = TestSupport.Log.Count;
        UICamera.Notify(chat.transform.Find("Anchor/BgWindow/Tab1").gameObject, "OnClick", null);
        UICamera.Notify(chat.transform.Find("Anchor/BgWindow/Tab5").gameObject, "OnClick", null);
        TestSupport.Steps(10);
        Assert.Equal(system, shown());
        lock (TestSupport.Log)
            Assert.DoesNotContain(TestSupport.Log.GetRange(logged, TestSupport.Log.Count - logged), l => l.Contains("Exception"));
        TestSupport.Close("chat_panel");
    }

    // The chat window's expression button opens the expressions; the one picked is added to the line
    // typed as its phrase (new_expression's second, /wave).
    [Fact]
    public void ChatExpressionPickedIsAddedToTheLine()
    {
        SocialWorld.Enter();
        TestSupport.Click(SocialWorld.MainMenu().gameObject, "CAnchor/Window/Chat/Btn0");
        GameUIPanelBase chat = TestSupport.Open("chat_panel", "UIChatPanel2");
        UIInput input = chat.transform.Find("Anchor/BgWindow/InputObj/Input").GetComponent<UIInput>();
        input.value = "hello all";
        TestSupport.Click(chat.gameObject, "Anchor/BgWindow/InputObj/btn1");
        GameUIPanelBase faces = TestSupport.Open("expression_panel", "UIExpressionPanel");
        TestSupport.Click(faces.gameObject, "Anchor/Window/sv/ExUIGrid/ExUIDragPanelContents/list_acc/it2");
        TestSupport.Click(faces.gameObject, "Anchor/Window/bquit");
        Assert.Equal("hello all/wave", input.value);
        TestSupport.Close("chat_panel");
    }

    // A line typed before an item's link (the bag's first slot, the potion) goes out with the link
    // turned into the item's tag, not as the raw "$002048".
    [Fact]
    public void ChatLineWithTextBeforeAnItemLinkSendsTheItemTag()
    {
        SocialWorld.Enter();
        ItemsWorld.Bag(2, 0, 2);
        TestSupport.Click(SocialWorld.MainMenu().gameObject, "CAnchor/Window/Chat/Btn0");
        GameUIPanelBase chat = TestSupport.Open("chat_panel", "UIChatPanel2");
        TestSupport.Click(chat.gameObject, "Anchor/BgWindow/Tab1");
        UIInput input = chat.transform.Find("Anchor/BgWindow/InputObj/Input").GetComponent<UIInput>();
        input.value = "look at this " + new INVENTORY.TInvLocation(INVENTORY.TInventory.enBag, 0).ToChatString();
        TestSupport.Click(chat.gameObject, "Anchor/BgWindow/InputObj/btn2");
        string sent = TestSupport.Request(EDalrotecMessageId.MSG_Chat_Require);
        Assert.Contains("2=\"look at this <E=42,", sent);
        Assert.DoesNotContain("$002048", sent);
        TestSupport.Close("chat_panel");
    }

    // A player found by name (an empty name refused) is asked to be friends; the yes takes the row off.
    [Fact]
    public void FriendsFindAPlayerByNameAndAskToAddThem()
    {
        SocialWorld.Enter();
        TestSupport.Click(SocialWorld.MainMenu().gameObject, "CAnchor/Window/Chat/friends");
        GameUIPanelBase friends = TestSupport.Open("friends_panel", "CFriendPanel");
        TestSupport.Click(friends.gameObject, "Anchor/Friends/Tab4");

        // An empty name is refused before anything is sent.
        UIInput input = friends.transform.Find("Anchor/Friends/add/sousuo/Input").GetComponent<UIInput>();
        input.value = string.Empty;
        TestSupport.Click(friends.gameObject, "Anchor/Friends/add/sousuo/btn3");
        input.value = "Bob";
        TestSupport.Click(friends.gameObject, "Anchor/Friends/add/sousuo/btn3");
        Assert.Equal("MSG_SearchFriend_Request 1=\"Bob\"", TestSupport.Request(EDalrotecMessageId.MSG_SearchFriend_Request));

        TestSupport.Deliver(EDalrotecMessageId.MSG_SearchFriend_Response, new PBMsgFriendSearchFriendResponse { ret_code = 1, char_base = new PBCharFriendBase { char_id = 4242, char_name = "Bob" } });
        Transform row = friends.transform.Find("Anchor/Friends/add/sousuo/List0/sv/ExUIGrid/ExUIDragPanelContents/lv1/it1");
        Assert.True(row.gameObject.activeSelf);
        Assert.Equal("Bob", row.Find("l0").GetComponent<UILabel>().text);

        // The found player's add button asks them to be friends; once they are, the row goes.
        TestSupport.Click(row.gameObject, "btn0");
        Assert.Equal("MSG_AddFriendWithAckReuqest 1=4242", TestSupport.Request(EDalrotecMessageId.MSG_AddFriendWithAckReuqest));
        TestSupport.Deliver(EDalrotecMessageId.MSG_AddFriendWithAckResponse, new PBMsgFriendAddFriendWithAckResponse { ret_code = 1 });
        Assert.Empty(Singleton<FriendManager>.GetInstance().mRecommonList);
        Assert.False(row.gameObject.activeSelf);
        TestSupport.Close("friends_panel");
    }

    // Two friend requests listed on the add page: one accepted, one declined (field 2 is_agree: 1
    // agree, 0 cancel); the server's answer takes both off the list.
    [Fact]
    public void FriendRequestsAcceptedAndDeclined()
    {
        SocialWorld.Enter();
        TestSupport.Click(SocialWorld.MainMenu().gameObject, "CAnchor/Window/Chat/friends");
        GameUIPanelBase friends = TestSupport.Open("friends_panel", "CFriendPanel");
        TestSupport.Click(friends.gameObject, "Anchor/Friends/Tab4");
        ulong cid = 5151UL << 24, dan = 6161UL << 24;
        PBMsgFriendAddTFriendsNotice asked = new PBMsgFriendAddTFriendsNotice();
        asked.friend_infos.Add(new PBCharTFriend { friend_type = EFriendType.EFriendType_Negative, char_base = new PBCharFriendBase { char_id = cid, char_name = "Cid" } });
        asked.friend_infos.Add(new PBCharTFriend { friend_type = EFriendType.EFriendType_Negative, char_base = new PBCharFriendBase { char_id = dan, char_name = "Dan" } });
        TestSupport.Deliver(EDalrotecMessageId.MSG_AddTFriends_Notice, asked);
        Transform requests = friends.transform.Find("Anchor/Friends/add/apply/List0/sv/ExUIGrid/ExUIDragPanelContents/lv1");
        Assert.Equal(new[] { "Cid", "Dan" }, Shown(requests, "l0"));
        TestSupport.Click(requests.gameObject, "it1/btn0");
        Assert.Equal("MSG_AddFriendAckRequest 1=" + cid + " 2=1", TestSupport.Request(EDalrotecMessageId.MSG_AddFriendAckRequest));
        TestSupport.Click(requests.gameObject, "it2/btn1");
        Assert.Equal("MSG_AddFriendAckRequest 1=" + dan, TestSupport.Request(EDalrotecMessageId.MSG_AddFriendAckRequest));
        PBMsgFriendRemoveTFriendsNotice answered = new PBMsgFriendRemoveTFriendsNotice { friend_type = EFriendType.EFriendType_Negative };
        answered.friend_ids.AddRange(new[] { cid, dan });
        TestSupport.Deliver(EDalrotecMessageId.MSG_RemoveTFriends_Notice, answered);
        Assert.Empty(Shown(requests, "l0"));
        TestSupport.Close("friends_panel");
    }

    // The server's friend list (Ann) and the friend it adds (Bob) drawn on the my-friends tab after the
    // helper's row, by friendship weight (Bob's level is higher); Ann removed from her menu.
    [Fact]
    public void FriendsListedAndOneRemovedFromHerMenu()
    {
        SocialWorld.Enter();
        PBMsgFriendFriendDataNotice data = new PBMsgFriendFriendDataNotice { friend_data = new PBCharFriendData() };
        data.friend_data.normal_infos.Add(new PBCharFriendNormal { char_base = new PBCharFriendBase { char_id = 4141, char_name = "Ann", char_level = 30 } });
        TestSupport.Deliver(EDalrotecMessageId.MSG_FriendData_Notice, data);
        PBMsgFriendAddTFriendsNotice added = new PBMsgFriendAddTFriendsNotice();
        added.friend_infos.Add(new PBCharTFriend { friend_type = EFriendType.EFriendType_Normal, char_base = new PBCharFriendBase { char_id = 4242, char_name = "Bob", char_level = 40 } });
        TestSupport.Deliver(EDalrotecMessageId.MSG_AddTFriends_Notice, added);
        TestSupport.Click(SocialWorld.MainMenu().gameObject, "CAnchor/Window/Chat/friends");
        GameUIPanelBase friends = TestSupport.Open("friends_panel", "CFriendPanel");
        TestSupport.Click(friends.gameObject, "Anchor/Friends/Tab0");
        Transform contacts = friends.transform.Find("Anchor/Friends/contacts/List0/ListView");
        Assert.Equal(new[] { "Bob", "Ann" }, Shown(contacts, "l0").Skip(1));

        // Ann's menu button opens the menu on her, whose friend entry offers her removal; confirmed,
        // it is asked for, and the server's answer redraws the list without her.
        TestSupport.Click(contacts.Cast<Transform>().First(r => r.gameObject.activeSelf && r.Find("l0").GetComponent<UILabel>().text == "Ann").gameObject, "it1/b1");
        GameUIPanelBase playerMenu = TestSupport.Open("function_menu_panel", "UIPlayerMenu");
        Transform remove = playerMenu.transform.Find("Anchor/Window/List/sv/ExUIGrid/ExUIDragPanelContents/lv1/it3");
        Assert.Equal("del_friend", remove.Find("rl").GetComponent<ExUIRichLabel>().text);
        TestSupport.Click(remove.gameObject, ".");
        TestSupport.Click(TestSupport.Open("affirm_panel", "CAffirmPanel").gameObject, "Anchor/Window/b2");
        Assert.Equal("MSG_RemoveFriendRequest 1=4141", TestSupport.Request(EDalrotecMessageId.MSG_RemoveFriendRequest));
        PBMsgFriendRemoveTFriendsNotice removed = new PBMsgFriendRemoveTFriendsNotice { friend_type = EFriendType.EFriendType_Normal };
        removed.friend_ids.Add(4141);
        TestSupport.Deliver(EDalrotecMessageId.MSG_RemoveTFriends_Notice, removed);
        Assert.Equal(new[] { "Bob" }, Shown(contacts, "l0").Skip(1));
        TestSupport.Close("friends_panel");
    }

    // The energy tab lists the server's friend Bob; his give button gives him energy (field 2 the
    // friend, zigzag-coded: 4242 is 8484 on the wire), and the server's update marks it given.
    [Fact]
    public void EnergyGivenToAFriendFromTheEnergyTab()
    {
        SocialWorld.Enter();
        PBMsgFriendFriendDataNotice data = new PBMsgFriendFriendDataNotice { friend_data = new PBCharFriendData() };
        data.friend_data.normal_infos.Add(new PBCharFriendNormal { char_base = new PBCharFriendBase { char_id = 4242, char_name = "Bob" } });
        TestSupport.Deliver(EDalrotecMessageId.MSG_FriendData_Notice, data);
        TestSupport.Click(SocialWorld.MainMenu().gameObject, "CAnchor/Window/Chat/friends");
        GameUIPanelBase friends = TestSupport.Open("friends_panel", "CFriendPanel");
        TestSupport.Click(friends.gameObject, "rAnchor/Tab2");
        Transform energy = friends.transform.Find("Anchor/tili/listview/ListView");
        Func<Transform> bob = () => energy.Cast<Transform>().First(r => r.gameObject.activeSelf && r.Find("l0").GetComponent<UILabel>().text == "Bob");
        TestSupport.Click(bob().gameObject, "b2");
        Assert.Equal("MSG_FriendGiveEnergy_Request 2=8484", TestSupport.Request(EDalrotecMessageId.MSG_FriendGiveEnergy_Request));
        TestSupport.Deliver(EDalrotecMessageId.MSG_UpdateTFriends_Notice, new PBMsgFriendUpdateTFriendsNotice { char_id = 4242, friend_type = (int)EFriendType.EFriendType_Normal, key_type = EFriendUpdateType.EFriendUpdateType_GiveState, sint_val = 1 });
        Assert.False(bob().Find("b2").GetComponent<UIButton>().isEnabled);

        // The invitation tab shows invite_conf_client's rewards: the invitee's jade, and the invite
        // tiers' potion and messenger tiers' ruby in their lists.
        TestSupport.Click(friends.gameObject, "rAnchor/Tab1");
        TestSupport.Click(friends.gameObject, "Anchor/invitation/Tab0");
        Func<string, uint> shown = path => friends.transform.Find("Anchor/invitation/" + path).GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID;
        string tier = "/List0/sv/ExUIGrid/ExUIDragPanelContents/lv1/it1/it";
        Assert.Equal(new uint[] { 2302, 2, 2301 }, new[] { "gift/reward/it0", "ready" + tier, "kakao" + tier }.Select(shown));
        TestSupport.Close("friends_panel");
    }

    // The first mail shown (its text and time) is reported read, then deleted by its button.
    [Fact]
    public void MailShowsTheMailboxReadsTheFirstMailAndDeletesIt()
    {
        SocialWorld.Enter();
        // The server hands over the mailbox: one unread mail with a text and nothing attached.
        PBMail mail = new PBMail { mail_id = 5, title = "Welcome", body = "Glad you came", send_time = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
        PBMailResponse box = new PBMailResponse { change_type = 0 };
        box.mail_list.Add(mail);
        TestSupport.Deliver(EDalrotecMessageId.MSG_MailBox_Response, box);

        TestSupport.Click(SocialWorld.MainMenu().gameObject, "CAnchor/Window/Chat/mail");
        GameUIPanelBase panel = TestSupport.Open("mail_panel", "CMailPanel");
        TestSupport.Steps(3);

        // The first row is shown and chosen: its text and time show; being unread, it is reported
        // read.
        Transform row = panel.transform.Find("Anchor/Mail/List0/ListView").GetChild(1);
        Assert.Equal("Welcome", row.Find("title").GetComponent<UILabel>().text);
        Assert.Equal("Glad you came", panel.transform.Find("Anchor/Mail/content").GetComponent<ExUIRichLabel>().text);
        Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(mail.send_time).LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
            panel.transform.Find("Anchor/Mail/time").GetComponent<UILabel>().text);
        // Field 1 the operation (kRead 1, kDelete 2, kGetAccessory 3), field 2 the mail ids.
        Assert.Equal("MSG_MailBox_Require 1=1 2=5", TestSupport.Request(EDalrotecMessageId.MSG_MailBox_Require));

        // With nothing attached, its button deletes it; the server's deletion empties the box.
        TestSupport.Click(panel.gameObject, "Anchor/Mail/btn0");
        Assert.Equal("MSG_MailBox_Require 1=2 2=5", TestSupport.Request(EDalrotecMessageId.MSG_MailBox_Require));
        PBMailResponse gone = new PBMailResponse { change_type = 3 };
        gone.mail_list.Add(mail);
        TestSupport.Deliver(EDalrotecMessageId.MSG_MailBox_Response, gone);
        Assert.True(panel.transform.Find("Anchor/Mail/none").gameObject.activeSelf);
        TestSupport.Close("mail_panel");
    }

    // A read mail's two attachments show and light the chat strip's mail dot; its button takes them
    // (kGetAccessory 3) without deleting the mail, and the server's answer (the mail with nothing
    // attached) empties them and puts the dot out.
    [Fact]
    public void MailAttachmentsTakenWithoutDeletingTheMail()
    {
        SocialWorld.Enter();
        PBMailResponse box = new PBMailResponse();
        box.mail_list.Add(new PBMail { mail_id = 6, title = "Gems", status = 1 });
        box.mail_list[0].attachment.Add(new PBAttachment { sheet_id = 2301, quantity = 1 });
        box.mail_list[0].attachment.Add(new PBAttachment { sheet_id = 2302, quantity = 3 });
        TestSupport.Deliver(EDalrotecMessageId.MSG_MailBox_Response, box);
        GameObject dot = SocialWorld.MainMenu().transform.Find("CAnchor/Window/Chat/mail/Dot").gameObject;
        Assert.True(dot.activeSelf);
        TestSupport.Click(SocialWorld.MainMenu().gameObject, "CAnchor/Window/Chat/mail");
        GameUIPanelBase panel = TestSupport.Open("mail_panel", "CMailPanel");
        TestSupport.Steps(3);
        Transform reward = panel.transform.Find("Anchor/Mail/reward");
        Assert.Equal(2301u, reward.Find("it0").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
        Assert.Equal(2302u, reward.Find("it1").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
        Assert.False(reward.Find("it2").gameObject.activeSelf);
        TestSupport.Click(panel.gameObject, "Anchor/Mail/btn0");
        Assert.Equal("MSG_MailBox_Require 1=3 2=6", TestSupport.Request(EDalrotecMessageId.MSG_MailBox_Require));
        PBMailResponse taken = new PBMailResponse { change_type = 2 };
        taken.mail_list.Add(new PBMail { mail_id = 6, status = 1 });
        TestSupport.Deliver(EDalrotecMessageId.MSG_MailBox_Response, taken);
        Assert.False(reward.Find("it0").gameObject.activeSelf);
        Assert.False(dot.activeSelf);
        TestSupport.Close("mail_panel");
    }

    // The server's word that the user leads a team.
    internal static void InTeam()
    {
        TestSupport.Deliver(EDalrotecMessageId.MSG_TeamFlagUpdate_Notice, new PBMsgTeamFlagUpdateNotice { is_in_team = true, leader_id = 1, my_id = 1 });
    }

    // The server's data of the member in that slot of the team.
    internal static void Member(uint role, ulong id, string name)
    {
        TestSupport.Deliver(EDalrotecMessageId.MSG_TeamBaseDataUpdate_Notice, new PBMsgTeamBaseDataUpdateNotice { role_id = role, base_data = new PBMsgTeamBaseData { present = true, full_id = id, name = System.Text.Encoding.UTF8.GetBytes(name) } });
    }

    // Back on the task page and out of the team, as each team test starts.
    internal static void OutOfTheTeam(GameUIPanelBase tracking)
    {
        TestSupport.Click(tracking.gameObject, "Anchor/Window/Tab0");
        TestSupport.Deliver(EDalrotecMessageId.MSG_TeamFlagUpdate_Notice, new PBMsgTeamFlagUpdateNotice());
    }

    // Out of a team, the main screen's join button opens the team window, which asks for the players
    // nearby; its team button, confirmed, builds the team, whose leader's head shows.
    [Fact]
    public void TeamWindowAndTeamBuiltFromTheMainScreen()
    {
        SocialWorld.Enter();
        GameUIPanelBase tracking = SocialWorld.MainMenu("quest_tracking_panel");

        // The team tab's first press shows the team page and opens no window. Out of a team, its
        // join button opens the team window on its nearby page, which asks for the players nearby.
        TestSupport.Click(tracking.gameObject, "Anchor/Window/Tab1");
        Assert.False(GameUIManager.instance.IsPanelVisible("team_panel"));
        TestSupport.Click(tracking.gameObject, "Anchor/Window/Team/p0/Btn1");
        TestSupport.Open("team_panel", "CUITeamPanel");
        Assert.StartsWith("MSG_ScreenPlayerInfo_Request", TestSupport.Request(EDalrotecMessageId.MSG_ScreenPlayerInfo_Request));
        TestSupport.Close("team_panel");

        // The team button asks first; confirmed, the team is built.
        TestSupport.Click(tracking.gameObject, "Anchor/Window/Team/p0/Btn0");
        GameUIPanelBase affirm = TestSupport.Open("affirm_panel", "CAffirmPanel");
        TestSupport.Click(affirm.gameObject, "Anchor/Window/b2");
        Assert.StartsWith("MSG_TeamBuild_Request", TestSupport.Request(EDalrotecMessageId.MSG_TeamBuild_Request));

        // The server makes the player the leader of a new team and sends the member's data; the main
        // screen's team page shows the leader's head. Then the task page and no team, as before.
        InTeam();
        Member(1, 1001, "Leader");
        Assert.True(Singleton<TeamManager>.GetInstance().IsInTeam());
        Assert.Equal("Leader", tracking.transform.Find("Anchor/Window/Team/p1/T0/l_name").GetComponent<UILabel>().text);
        OutOfTheTeam(tracking);
    }

    // In a team, the main screen's team tab opens the team window, whose nearby tab lists the players
    // the server answers with; one invited joins, and her head shows on the main screen.
    [Fact]
    public void NearbyPlayerInvitedJoinsTheTeam()
    {
        SocialWorld.Enter();
        GameUIPanelBase tracking = SocialWorld.MainMenu("quest_tracking_panel");
        InTeam();
        Member(1, 1001, "Leader");

        // The team tab pressed while its page shows opens the team window on its members. Its nearby
        // tab shows the nearby page and asks for the players nearby; the server's answer lists two.
        TestSupport.Click(tracking.gameObject, "Anchor/Window/Tab1");
        TestSupport.Click(tracking.gameObject, "Anchor/Window/Tab1");
        GameUIPanelBase team = TestSupport.Open("team_panel", "CUITeamPanel");
        Assert.False(team.transform.Find("Anchor/Window/nearby").gameObject.activeSelf);
        TestSupport.Click(team.gameObject, "rAnchor/Tab2");
        Assert.StartsWith("MSG_ScreenPlayerInfo_Request", TestSupport.Request(EDalrotecMessageId.MSG_ScreenPlayerInfo_Request));
        PBMsgScreenPlayerInfoResponse nearby = new PBMsgScreenPlayerInfoResponse { infos = { new PBScreenPlayerInfo { player_id = 7001, player_name = "Ann" }, new PBScreenPlayerInfo { player_id = 7002, player_name = "Bob" } } };
        SocialWorld.Answer(EDalrotecMessageId.MSG_ScreenPlayerInfo_Response, nearby);
        Transform[] players = team.transform.Find("Anchor/Window/nearby/ListView").Cast<Transform>().Where(r => r.gameObject.activeInHierarchy).ToArray();
        Assert.Equal(new[] { "Ann", "Bob" }, players.Select(r => r.Find("l1").GetComponent<ExUIRichLabel>().text));

        // Ann is invited from her row; she joins, and the main screen shows a second head (heads in
        // the order of the team's slots: a new member takes the last free one, below the leader's).
        TestSupport.Click(players[0].gameObject, "btn0");
        Assert.Equal("MSG_TeamProposal_Request 1=7001", TestSupport.Request(EDalrotecMessageId.MSG_TeamProposal_Request));
        Member(2, 7001, "Ann");
        Assert.Equal(new[] { "Ann", "Leader" }, new[] { "T0", "T1" }.Select(t => tracking.transform.Find("Anchor/Window/Team/p1/" + t + "/l_name").GetComponent<UILabel>().text));
        TestSupport.Close("team_panel");
        OutOfTheTeam(tracking);
    }

    // The leader's applicants page, opened from the team window, lists the player the server tells
    // applied; he is accepted from his row.
    [Fact]
    public void TeamApplicantListedAndAccepted()
    {
        SocialWorld.Enter();
        GameUIPanelBase tracking = SocialWorld.MainMenu("quest_tracking_panel");
        InTeam();
        TestSupport.Click(tracking.gameObject, "Anchor/Window/Tab1");
        TestSupport.Click(tracking.gameObject, "Anchor/Window/Tab1");
        GameUIPanelBase team = TestSupport.Open("team_panel", "CUITeamPanel");
        TestSupport.Click(team.gameObject, "rAnchor/Tab1");
        Transform applicants = team.transform.Find("Anchor/Window/examin/ListView");
        Assert.DoesNotContain(applicants.Cast<Transform>(), r => r.gameObject.activeSelf);
        TestSupport.Deliver(EDalrotecMessageId.MSG_TeamApplyerBaseData_Notice, new PBMsgTeamApplyerBaseDataNotice { base_data = new PBMsgTeamBaseData { present = true, full_id = 7003, name = System.Text.Encoding.UTF8.GetBytes("Dan") } });
        Transform[] applied = applicants.Cast<Transform>().Where(r => r.gameObject.activeSelf).ToArray();
        Assert.Equal(new[] { "Dan" }, applied.Select(r => r.Find("l1").GetComponent<ExUIRichLabel>().text));
        TestSupport.Click(applied[0].gameObject, "b_accept");
        Assert.Equal("MSG_TeamApplyAnswer_Request 1=7003", TestSupport.Request(EDalrotecMessageId.MSG_TeamApplyAnswer_Request));
        TestSupport.Close("team_panel");
        OutOfTheTeam(tracking);
    }

    // A member's head on the team window's members page opens her menu, showing her name, whose kick
    // asks to remove her and closes it.
    [Fact]
    public void TeamMemberKickedFromHerMenu()
    {
        SocialWorld.Enter();
        GameUIPanelBase tracking = SocialWorld.MainMenu("quest_tracking_panel");
        InTeam();
        Member(2, 7001, "Ann");
        TestSupport.Click(tracking.gameObject, "Anchor/Window/Tab1");
        TestSupport.Click(tracking.gameObject, "Anchor/Window/Tab1");
        GameUIPanelBase team = TestSupport.Open("team_panel", "CUITeamPanel");
        TestSupport.Click(team.gameObject, "Anchor/Window/list/t0/head");
        GameUIPanelBase detail = TestSupport.Open("team_detail_panel", "CUITeamPlayerMenu");
        Assert.Equal("Ann", detail.transform.Find("Anchor/Window/lv0/l_name").GetComponent<UILabel>().text);
        TestSupport.Click(detail.gameObject, "Anchor/Window/b_help/btns/b6");
        Assert.Equal("MSG_TeamKick_Request 1=7001", TestSupport.Request(EDalrotecMessageId.MSG_TeamKick_Request));
        Assert.False(TestSupport.Visible("team_detail_panel"));
        TestSupport.Close("team_panel");
        OutOfTheTeam(tracking);
    }

    // A member's head on the main screen's team page opens the team menu, whose second button hands
    // her the lead and closes it.
    [Fact]
    public void TeamLeadHandedOverFromTheMainScreensHead()
    {
        SocialWorld.Enter();
        GameUIPanelBase tracking = SocialWorld.MainMenu("quest_tracking_panel");
        InTeam();
        Member(2, 7001, "Ann");
        TestSupport.Click(tracking.gameObject, "Anchor/Window/Tab1");
        TestSupport.Click(tracking.gameObject, "Anchor/Window/Team/p1/T0/button");
        GameUIPanelBase control = TestSupport.Open("team_control_panel", "CTeamCtrlPanel");
        TestSupport.Click(control.gameObject, "btn1");
        Assert.Equal("MSG_TeamChangeLeader_Request 1=7001", TestSupport.Request(EDalrotecMessageId.MSG_TeamChangeLeader_Request));
        Assert.False(TestSupport.Visible("team_control_panel"));
        OutOfTheTeam(tracking);
    }

    // The guild hub's create page, opened from the main menu without a guild, asks for a named guild;
    // created, the guild window replaces the hub and shows it on its details page.
    [Fact]
    public void GuildCreatedFromTheMainMenuOpensTheGuildWindow()
    {
        GameUIPanelBase create = OpenGuildHub("guild_establish_panel", "CGuildEstablishPanel", "rAnchor/Tab1");

        // A guild without a name is refused before anything is sent; named, it is asked for.
        TestSupport.Click(create.gameObject, "Anchor/Window/Btn1");
        create.transform.Find("Anchor/Window/Input0").GetComponent<UIInput>().value = "Wolves";
        create.transform.Find("Anchor/Window/Input1").GetComponent<UIInput>().value = "Hunt";
        TestSupport.Click(create.gameObject, "Anchor/Window/Btn1");
        string sent = TestSupport.Request(EDalrotecMessageId.MSG_GuildCreate_Request);
        Assert.Contains("\"Wolves\"", sent);
        Assert.Contains("\"Hunt\"", sent);

        // The server creates it: the player's guild is set, the guild window replaces the hub and
        // its details page shows the guild's name and id, and its level.
        PBGuildCreateResponse created = new PBGuildCreateResponse();
        created.guild_info = new PBGuildSummary { guild_id = 9, guild_name = "Wolves", guild_level = 1, detail = new PBGuildDetail() };
        SocialWorld.Answer(EDalrotecMessageId.MSG_GuildCreate_Response, created);
        Assert.Equal(9ul, GuildManager.GetInstance().m_MyGuildID);
        Assert.False(GameUIManager.instance.IsPanelVisible("guild_general_panel"));
        TestSupport.Open("guild_background_panel", "CGuildBackgroundlPanel");
        GameUIPanelBase details = TestSupport.Open("guild_detail_panel", "CGuildDetailPanel");
        Assert.Equal("Wolves(9)", details.transform.Find("Anchor/Window/group0/Label1").GetComponent<UILabel>().text);
        Assert.Equal("1Lvl", details.transform.Find("Anchor/Window/group0/Label2").GetComponent<UILabel>().text);
        TestSupport.Close("guild_background_panel");
    }

    // The guild hub's join page lists the guilds the server answers with: an application the server
    // refuses shows its code, one it takes marks the row; quick join marks every guild it applied to.
    [Fact]
    public void GuildListFromTheMainMenuAppliesToAGuildAndQuickJoins()
    {
        GameUIPanelBase join = OpenGuildHub("guild_join_panel", "CGuildJoinPanel");
        PBGuildSearchResponse all = new PBGuildSearchResponse { request = new PBGuildSearchRequest() };
        all.guild_list.Add(new PBGuildSummary { guild_id = 31, guild_name = "Ravens" });
        all.guild_list.Add(new PBGuildSummary { guild_id = 32, guild_name = "Owls" });
        SocialWorld.Answer(EDalrotecMessageId.MSG_GuildSearch_Response, all);
        Transform guilds = join.transform.Find("Anchor/Window/listview/ListView");
        Assert.Equal(new[] { "Ravens", "Owls" }, Shown(guilds, "l_name"));

        // The first guild, selected, is refused; the second, pressed, is applied to and its button
        // turns to cancel.
        ActivityWorld.Shown();
        TestSupport.Click(join.gameObject, "Anchor/Window/Btn2");
        Assert.Equal("MSG_GuildApplyJoin_Request 1=31", TestSupport.Request(EDalrotecMessageId.MSG_GuildApplyJoin_Request));
        Assert.True(SocialWorld.Server.SendProto(EDalrotecMessageId.MSG_GuildApplyJoin_Response, 2, null));
        TestSupport.Steps(30);
        Assert.Contains("[2]", ActivityWorld.Shown());
        TestSupport.Click(guilds.Find("1").gameObject, ".");
        TestSupport.Click(join.gameObject, "Anchor/Window/Btn2");
        Assert.Equal("MSG_GuildApplyJoin_Request 1=32", TestSupport.Request(EDalrotecMessageId.MSG_GuildApplyJoin_Request));
        Assert.True(SocialWorld.Server.SendProto(EDalrotecMessageId.MSG_GuildApplyJoin_Response, 1, null));
        Assert.True(TestSupport.StepUntil(() => Applied(guilds) == "Owls"));
        Assert.True(TestSupport.StepUntil(() => join.transform.Find("Anchor/Window/Btn2/Label").GetComponent<UILabel>().text == "CancelApply"));
        TestSupport.Click(join.gameObject, "Anchor/Window/Btn3");
        Assert.Equal("MSG_GuildQuickJoin_Request", TestSupport.Request(EDalrotecMessageId.MSG_GuildQuickJoin_Request));
        PBGuildQuickJoinResponse quick = new PBGuildQuickJoinResponse();
        quick.new_applied_guild_id.AddRange(new ulong[] { 31, 32 });
        Assert.True(SocialWorld.Server.SendProto(EDalrotecMessageId.MSG_GuildQuickJoin_Response, 1, quick));
        Assert.True(TestSupport.StepUntil(() => Applied(guilds) == "Ravens,Owls"));
        TestSupport.Close("guild_general_panel");
    }

    // The guild hub's search page takes a guild id: a name is refused before anything is sent; the
    // id is searched and the guild found is listed.
    [Fact]
    public void GuildSearchedByIdListsTheGuildFound()
    {
        GameUIPanelBase search = OpenGuildHub("guild_search_panel", "CGuildSearchPanel", "rAnchor/Tab2");
        UIInput id = search.transform.Find("Anchor/Window/Input").GetComponent<UIInput>();
        id.value = "Owls";
        TestSupport.Click(search.gameObject, "Anchor/Window/Btn1");
        id.value = "32";
        TestSupport.Click(search.gameObject, "Anchor/Window/Btn1");
        Assert.Equal("MSG_GuildSearch_Request 1=32", TestSupport.Request(EDalrotecMessageId.MSG_GuildSearch_Request));
        PBGuildSearchResponse one = new PBGuildSearchResponse { request = new PBGuildSearchRequest { guild_id = 32 } };
        one.guild_list.Add(new PBGuildSummary { guild_id = 32, guild_name = "Owls" });
        SocialWorld.Answer(EDalrotecMessageId.MSG_GuildSearch_Response, one);
        Assert.Equal(new[] { "Owls" }, Shown(search.transform.Find("Anchor/Window/listview/ListView"), "l_name"));
        TestSupport.Close("guild_general_panel");
    }

    // A guild leader's guild window, from the menu's guild entry: its applicants tab asks for those
    // who applied and lists them; the second is accepted. The guild is left after.
    [Fact]
    public void GuildApplicantAcceptedFromTheLeadersApplicantsTab()
    {
        SocialWorld.Enter();
        PBGuildIdInform leader = new PBGuildIdInform { guild_id = 9, my_char_id = 7 };
        leader.guild_info = new PBGuildSummary { guild_id = 9, detail = new PBGuildDetail() };
        leader.guild_info.detail.members.Add(new PBGuildMember { char_id = 7, char_name = "Hero", post = PBEGuildMemberPost.eGMP_Leader });
        TestSupport.Deliver(EDalrotecMessageId.MSG_GuildId_Inform, leader);
        try
        {
            TestSupport.Click(SocialWorld.MainMenu().gameObject, "MLAnchor/Window/group/guild");
            GameUIPanelBase guild = TestSupport.Open("guild_background_panel", "CGuildBackgroundlPanel");
            TestSupport.Click(guild.gameObject, "rAnchor/Tab4");
            Assert.Equal("MSG_GuildApplicants_Request", TestSupport.Request(EDalrotecMessageId.MSG_GuildApplicants_Request));
            GameUIPanelBase applicants = TestSupport.Open("guild_member_apply_panel", "CGuildMemberApplyPanel");
            PBGuildApplicantsResponse applied = new PBGuildApplicantsResponse();
            applied.applicants.Add(new PBGuildApplicant { char_id = 41, char_name = "Ann" });
            applied.applicants.Add(new PBGuildApplicant { char_id = 42, char_name = "Bo" });
            SocialWorld.Answer(EDalrotecMessageId.MSG_GuildApplicants_Response, applied);
            Transform rows = applicants.transform.Find("Anchor/Window/listview/ListView");
            Assert.Equal(new[] { "Ann", "Bo" }, Shown(rows, "NameLabel"));
            TestSupport.Click(rows.Find("1").gameObject, "btn0");
            Assert.Equal("MSG_GuildApplyConfirm_Request 1=42", SocialWorld.Server.WaitFor("MSG_GuildApplyConfirm_Request"));
        }
        finally
        {
            TestSupport.Close("guild_background_panel");
            ActivityWorld.Guild(0);
        }
    }

    // Without a guild, the menu's guild entry asks for the guild list and opens the guild hub; the
    // hub's page (its tab pressed, or the join page it opens on).
    static GameUIPanelBase OpenGuildHub(string page, string script, string tab = null)
    {
        SocialWorld.Enter();
        ActivityWorld.Guild(0);
        TestSupport.Click(SocialWorld.MainMenu().gameObject, "MLAnchor/Window/group/guild");
        Assert.Equal("MSG_GuildSearch_Request", TestSupport.Request(EDalrotecMessageId.MSG_GuildSearch_Request));
        GameUIPanelBase hub = TestSupport.Open("guild_general_panel", "CGuildGeneralPanel");
        if (tab != null) TestSupport.Click(hub.gameObject, tab);
        return TestSupport.Open(page, script);
    }

    // The texts of the label at that path in the shown rows of a list view.
    internal static string[] Shown(Transform list, string label)
    {
        System.Collections.Generic.List<string> texts = new System.Collections.Generic.List<string>();
        foreach (Transform row in list)
            if (row.gameObject.activeSelf) texts.Add(row.Find(label).GetComponent<UILabel>().text);
        return texts.ToArray();
    }

    // The names of the shown guild rows marked as applied to.
    static string Applied(Transform list)
    {
        System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
        foreach (Transform row in list)
            if (row.gameObject.activeSelf && row.Find("l_shenqing").gameObject.activeSelf) names.Add(row.Find("l_name").GetComponent<UILabel>().text);
        return string.Join(",", names);
    }

    // The friends window from the chat strip, the player info names searched for by name on its add
    // page and found; the found row's menu button asks for his base information (eGetCharInfo_Base, 1)
    // and info, the server's answer, opens the menu on him (one row for each configured entry).
    internal static GameUIPanelBase FoundPlayersMenu(PBMsgCharInfoResponse info)
    {
        PBMsgCharBase player = info.char_info.char_base;
        SocialWorld.Enter();
        TestSupport.Click(SocialWorld.MainMenu().gameObject, "CAnchor/Window/Chat/friends");
        GameUIPanelBase friends = TestSupport.Open("friends_panel", "CFriendPanel");
        TestSupport.Click(friends.gameObject, "Anchor/Friends/Tab4");
        friends.transform.Find("Anchor/Friends/add/sousuo/Input").GetComponent<UIInput>().value = player.char_name;
        TestSupport.Click(friends.gameObject, "Anchor/Friends/add/sousuo/btn3");
        TestSupport.Request(EDalrotecMessageId.MSG_SearchFriend_Request);
        TestSupport.Deliver(EDalrotecMessageId.MSG_SearchFriend_Response, new PBMsgFriendSearchFriendResponse { ret_code = 1, char_base = new PBCharFriendBase { char_id = player.char_id, char_name = player.char_name } });
        Transform list = friends.transform.Find("Anchor/Friends/add/sousuo/List0/sv/ExUIGrid/ExUIDragPanelContents/lv1");
        TestSupport.Click(list.Cast<Transform>().Last(r => r.gameObject.activeSelf && r.name != "template").gameObject, "it1/b1");
        Assert.Equal("MSG_CharInfo_Request 1=" + player.char_id + " 2=1", TestSupport.Request(EDalrotecMessageId.MSG_CharInfo_Request));
        TestSupport.Deliver(EDalrotecMessageId.MSG_CharInfo_Response, info);
        return TestSupport.Open("function_menu_panel", "UIPlayerMenu");
    }

    // A found player inspected from their menu: their window's attribute page and the gems it asks for.
    [Fact]
    public void InspectAFoundPlayerFromTheirMenu()
    {
        PBMsgCharInfoResponse info = new PBMsgCharInfoResponse { ret_code = 1, char_info = new PBMsgCharInfo { char_base = new PBMsgCharBase
            { char_id = 5151, user_id = 88, char_name = "Cid", level = 23, visual_prop = new PBMsgVPInfo() } } };
        GameUIPanelBase playerMenu = FoundPlayersMenu(info);
        Transform lookInfo = playerMenu.transform.Find("Anchor/Window/List/sv/ExUIGrid/ExUIDragPanelContents/lv1/it1");
        Assert.True(lookInfo.gameObject.activeSelf);

        // Its look-info entry asks for everything about the player; the answer opens the player's window.
        UICamera.Notify(lookInfo.gameObject, "OnClick", null);
        string all = TestSupport.Request(EDalrotecMessageId.MSG_CharInfo_Request);
        Assert.StartsWith("MSG_CharInfo_Request 1=5151 2=1 ", all);
        Assert.Equal(5, all.Split(" 2=").Length - 1);
        Assert.False(GameUIManager.instance.IsPanelVisible("function_menu_panel"));
        TestSupport.Deliver(EDalrotecMessageId.MSG_CharInfo_Response, info);
        GameUIPanelBase player = TestSupport.Open("player_background_panel", "CPlayerBgPanel");

        // It opens on its attribute page, which shows the player's name and level.
        GameUIPanelBase att = TestSupport.Open("player_attribute_panel", "CPlayerAttPanel");
        Assert.Equal("Cid", att.transform.Find("cAnchor/Window/name").GetComponent<UILabel>().text);
        Assert.Equal("23", att.transform.Find("cAnchor/Window/lv").GetComponent<UILabel>().text);

        // Its gem page asks for that player's gems.
        TestSupport.Click(player.gameObject, "rAnchor/Tab2");
        TestSupport.Open("player_jewel_panel", "CPlayerJewelPanel");
        Assert.Equal("MSG_GemState_Request 1=88", TestSupport.Request(EDalrotecMessageId.MSG_GemState_Request));
        TestSupport.Close("player_background_panel");
        TestSupport.Close("friends_panel");
    }

    // In a guild, the menu's guild battle entry lists the server's battles; a listed battle's bid
    // that is no number is refused, a number signs up for it.
    [Fact]
    public void GuildBattleListOpensFromTheMainMenuAndABidSignsUp()
    {
        Transform row = GuildBattleRow(0);

        // Its sign-up button asks for the bid; a bid that is no number is refused, a number is sent.
        TestSupport.Click(row.gameObject, "btn");
        GameUIPanelBase bid = TestSupport.Open("bidding_panel", "CGuildBidTipPanel");
        UIInput amount = bid.transform.Find("Anchor/Window/l4value").GetComponent<UIInput>();
        amount.value = "lots";
        TestSupport.Click(bid.gameObject, "Anchor/Window/b2");
        Assert.Equal(string.Empty, amount.value);
        amount.value = "500";
        TestSupport.Click(bid.gameObject, "Anchor/Window/b2");
        // Field 1 the battle, field 2 the bid (zigzag-coded: 500 is 1000 on the wire).
        Assert.Equal("MSG_SignGuildBattle_Request 1=77 2=1000", TestSupport.Request(EDalrotecMessageId.MSG_SignGuildBattle_Request));
        TestSupport.Close("bidding_time_panel");
    }

    // A battle on (progress 2) is entered from its row: the server answers with the two camps and
    // moves the player to the battle map (2200, a guild battle), whose main screen shows both camps.
    [Fact]
    public void GuildBattleUnderWayEnteredShowsBothCamps()
    {
        Transform row = GuildBattleRow(2);
        TestSupport.Click(row.gameObject, "btn");
        Assert.Equal("MSG_JoinIMBattle_Request 1=77", TestSupport.Request(EDalrotecMessageId.MSG_JoinIMBattle_Request));
        PBMsgJoinIMBattleResponse joined = new PBMsgJoinIMBattleResponse { ret_code = 1, battle_info = new PBIMBattleInfo { battleId = 77, campAName = "Wolves", campBName = "Bears" } };
        Assert.True(SocialWorld.Server.SendProto(EDalrotecMessageId.MSG_JoinIMBattle_Response, 1, joined));
        try
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_Teleport_Inform, new PBCharPosition { map_id = 2200, x = GameServer.StartX, y = GameServer.StartY });
            GameUIPanelBase melee = TestSupport.Open("melee_battle_panel", "CMeleeBattlePanel");
            Assert.Equal("Wolves", melee.transform.Find("Anchorhead/ToprightAnchor/luandou/pb0/l2").GetComponent<UILabel>().text);
            Assert.Equal("Bears", melee.transform.Find("Anchorhead/ToprightAnchor/luandou/pb1/l2").GetComponent<UILabel>().text);
        }
        finally
        {
            // Back on the start map, whose main screen closes the battle window.
            TestSupport.Deliver(EDalrotecMessageId.MSG_Teleport_Inform, new PBCharPosition { map_id = GameServer.StartMap, x = GameServer.StartX, y = GameServer.StartY });
            Assert.True(TestSupport.StepUntil(() => Singleton<GameStateManager>.GetInstance().GetCurrentStateType() == GameStateType.EMainGame
                && !GameUIManager.instance.IsPanelVisible("melee_battle_panel")));
            TestSupport.Close("bidding_time_panel");
        }
    }

    // The server's battle list shrunk from three battles to one: only the one left stays listed.
    [Fact]
    public void GuildBattleListShrunkByTheServerShowsOnlyTheBattlesLeft()
    {
        SocialWorld.Enter();
        ActivityWorld.Guild(9);
        TestSupport.Click(SocialWorld.MainMenu().gameObject, "TopAnchor/parent/Topmenu/guild_battle");
        GameUIPanelBase bidding = TestSupport.Open("bidding_time_panel", "CGuildBiddingPanel");
        try
        {
            TestSupport.Request(EDalrotecMessageId.MSG_GetBattleLord_Request);
            PBMsgGetBattleLordResponse battles = new PBMsgGetBattleLordResponse { ret_code = 1 };
            battles.guild_battle.Add(new PBIMBattle { battle_id = 77, show_name = "North" });
            battles.guild_battle.Add(new PBIMBattle { battle_id = 78, show_name = "South" });
            battles.guild_battle.Add(new PBIMBattle { battle_id = 79, show_name = "East" });
            SocialWorld.Answer(EDalrotecMessageId.MSG_GetBattleLord_Response, battles);
            Transform rows = bidding.transform.Find("Anchor/Window/List0/sv/ExUIGrid/ExUIDragPanelContents/lv1");
            Assert.Equal(3, Battles(rows).Length);

            battles.guild_battle.RemoveRange(1, 2);
            SocialWorld.Answer(EDalrotecMessageId.MSG_GetBattleLord_Response, battles);
            Assert.Contains("North", Assert.Single(Battles(rows)));
        }
        finally
        {
            TestSupport.Close("bidding_time_panel");
        }
    }

    // The texts of the shown battle rows.
    static string[] Battles(Transform rows)
    {
        System.Collections.Generic.List<string> texts = new System.Collections.Generic.List<string>();
        foreach (Transform row in rows)
            if (row.gameObject.activeSelf && row.Find("l1") != null) texts.Add(row.Find("l1").GetComponent<ExUIRichLabel>().text);
        return texts.ToArray();
    }

    // In a guild, the menu's guild battle entry opens the battle list, which asks for the battles; the
    // server's one battle (North, 77) at that progress is listed: its row.
    static Transform GuildBattleRow(int progress)
    {
        SocialWorld.Enter();
        ActivityWorld.Guild(9);
        TestSupport.Click(SocialWorld.MainMenu().gameObject, "TopAnchor/parent/Topmenu/guild_battle");
        GameUIPanelBase bidding = TestSupport.Open("bidding_time_panel", "CGuildBiddingPanel");
        Assert.Equal("MSG_GetBattleLord_Request", TestSupport.Request(EDalrotecMessageId.MSG_GetBattleLord_Request));
        PBMsgGetBattleLordResponse battles = new PBMsgGetBattleLordResponse { ret_code = 1 };
        battles.guild_battle.Add(new PBIMBattle { battle_id = 77, show_name = "North", battle_prog = progress });
        SocialWorld.Answer(EDalrotecMessageId.MSG_GetBattleLord_Response, battles);
        Transform row = bidding.transform.Find("Anchor/Window/List0/sv/ExUIGrid/ExUIDragPanelContents/lv1/it1");
        Assert.True(row.gameObject.activeSelf);
        Assert.Contains("North", row.Find("l1").GetComponent<ExUIRichLabel>().text);
        // The battle, selected, asks for its bids: the server's one (Wolves) is listed.
        PBMsgApplyRankResponse bids = new PBMsgApplyRankResponse { battle_id = 77 };
        bids.apply_list.Add(new PBIMBattleApply { battle_id = 77, guild_id = 9, guild_name = "Wolves", apply = 300 });
        SocialWorld.Answer(EDalrotecMessageId.MSG_ApplyRank_Response, bids);
        Assert.Equal("Wolves", bidding.transform.Find("Anchor/Window/List1/sv/ExUIGrid/ExUIDragPanelContents/lv1/it1/l1").GetComponent<UILabel>().text);
        return row;
    }
}
