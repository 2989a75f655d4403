using System;
using System.Collections.Generic;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// The activity jobs as a player reaches them in the world: the main screen's button, or an NPC's
// function whose link names the sheet the job reads ("GEUIOPENByID:menu id,sheet name"); the request
// seen at the stand-in server, its reply sent back through NetManager and seen in the manager and
// the window.
static class ActivityWorld
{
    const byte Slot = 34;
    const uint Alias = 3004;

    // The link of an NPC function that opens the job of that menu id with that parameter.
    public static string Link(int menuId, string parameter)
    {
        return (int)Common.GameEventID.GEUIOPENByID + ":" + menuId + "," + parameter;
    }

    // The NPC beside the user talked to; the server lists one function with that link, whose button
    // is pressed; the NPC removed after.
    public static void NpcFunction(GameServer server, string link)
    {
        NpcWorld.Talk(server, Slot, Alias);
        try
        {
            NpcWorld.Offer(server, "npc_func", "Go", link);
            TestSupport.Press("talk_panel", "Anchor_BottomRight/Window/Btn1");
            TestSupport.Steps(5);
        }
        finally
        {
            NpcWorld.Withdraw(server);
            NpcWorld.Remove(server, Slot);
        }
    }

    // How many requests of that name the server has got.
    public static int Count(GameServer server, string name)
    {
        return server.Received.FindAll(l => l == name || l.StartsWith(name + " ")).Count;
    }

    // The system messages shown since the last call (their texts): the message board
    // (bulletin_board_panel, MsgPanel) takes them off MsgPanelManager's queue; read off its list,
    // which is emptied for the next call, and off the queue.
    public static string Shown()
    {
        System.Reflection.FieldInfo shown = typeof(MsgPanel).GetField("mInfoList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        GameUIPanelBase board = GameUIManager.instance.GetWindow("bulletin_board_panel");
        MsgPanel.MsgInfoList list = board == null ? null : (MsgPanel.MsgInfoList)shown.GetValue(board);
        if (list == null) list = new MsgPanel.MsgInfoList();
        else shown.SetValue(board, new MsgPanel.MsgInfoList());
        MsgPanelManager.GetInstance().AddMsgToList(ref list);
        return list.GetRichText() ?? string.Empty;
    }

    // The user's guild as the server tells it (0: none), with its bosses.
    public static void Guild(ulong id, params PBGuildBossInfo[] bosses)
    {
        PBGuildIdInform inform = new PBGuildIdInform();
        inform.guild_id = id;
        inform.guild_info = new PBGuildSummary();
        inform.guild_info.guild_id = id;
        inform.guild_info.detail = new PBGuildDetail();
        inform.guild_info.guild_boss = new PBGuildBoss();
        inform.guild_info.guild_boss.info.AddRange(bosses);
        TestSupport.Deliver(EDalrotecMessageId.MSG_GuildId_Inform, inform);
        Assert.Equal(id, GuildManager.GetInstance().m_MyGuildID);
    }
}

[Collection("Engine")]
public class Jobs_Activities_Tests
{
    // Menu 30's window on that tab (0: activities, which it opens on; 1: teams, pressed); the body gets
    // the tab's page; the window closed after, with no match left.
    static void Multiplayer(int tab, Action<Transform> body)
    {
        TestSupport.EnterWorld();
        TestSupport.Menu(30);
        GameUIPanelBase panel = TestSupport.Open("multiplayer_panel", "CMultipPlayerActivityPanel");
        try
        {
            if (tab == 1) TestSupport.Click(panel.gameObject, "rAnchor/Tab1");
            body(panel.transform.Find(tab == 0 ? "Anchor/Window/activity" : "Anchor/Window/team"));
        }
        finally
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_MatchList_Notice, new PBMsgMatchListNotice());
            TestSupport.Close("multiplayer_panel");
        }
    }

    // The team page's request for the teams matching answered: Mage's team 5 (3 members), Monk's 6
    // (2) for act30's battlefield (2403), the user's own if mine; both rows listed.
    static void Teams(Transform page, bool mine)
    {
        Assert.Equal("MSG_MatchTeam_Request", TestSupport.Request(EDalrotecMessageId.MSG_MatchTeam_Request));
        PBActivityTeamListResponse teams = new PBActivityTeamListResponse();
        teams.acvitity_team.Add(new PBActivityTeam { team_id = 5, leader_name = "Mage", member_number = 3 });
        teams.acvitity_team.Add(new PBActivityTeam { team_id = 6, leader_name = "Monk", member_number = 2, sheet_id = 2403, my_team = mine });
        TestSupport.Deliver(EDalrotecMessageId.MSG_MatchTeam_Response, teams);
        Assert.True(TestSupport.StepUntil(() => page.Find("list/ListView").GetComponentsInChildren<UIListItem>().Length == 2));
    }

    // Menu 30: the team tab asks the teams matching for activities and lists each with its leader
    // and members out of 4. A listed team applied to: a refusal shows its code; accepted, the list
    // the server then sends has it as the user's own team: its row offers to leave and the own-team
    // block shows.
    [Fact]
    public void MultiplayerTeamAppliedToBecomesTheUsersOwn()
    {
        Multiplayer(1, page =>
        {
            Teams(page, false);
            Transform list = page.Find("list/ListView");
            Assert.Equal("Mage", list.Find("0/team_name").GetComponent<UILabel>().text);
            Assert.Equal("3/4", list.Find("0/team_num").GetComponent<UILabel>().text);
            ActivityWorld.Shown();
            TestSupport.Click(list.Find("0").gameObject, "btn");
            Assert.Equal("MSG_ApplyTeam_Request 1=5", TestSupport.Request(EDalrotecMessageId.MSG_ApplyTeam_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_ApplyTeam_Response, new PBApplyTeamResponse { ret_code = 2 });
            Assert.Contains("[2]", ActivityWorld.Shown());
            TestSupport.Click(list.Find("1").gameObject, "btn");
            Assert.Equal("MSG_ApplyTeam_Request 1=6", TestSupport.Request(EDalrotecMessageId.MSG_ApplyTeam_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_ApplyTeam_Response, new PBApplyTeamResponse { ret_code = 1 });
            Teams(page, true);
            Assert.True(TestSupport.StepUntil(() => list.Find("1/btn/Label").GetComponent<UILabel>().text == "LeaveTeam"));
            Assert.Equal("apply_team", list.Find("0/btn/Label").GetComponent<UILabel>().text);
            Assert.True(page.Find("p0").gameObject.activeSelf && !page.Find("l4").GetComponent<UILabel>().enabled);
        });
    }

    // The own team's block calls friends to its activity's dungeon for the user's level (2403;
    // counter type 30).
    [Fact]
    public void MultiplayerOwnTeamCallsFriendsToItsDungeon()
    {
        Multiplayer(1, page =>
        {
            Teams(page, true);
            TestSupport.Click(page.Find("p0").gameObject, "btn0");
            Assert.Equal("MSG_TeamCallFriend_Request 1=30 2=2403", TestSupport.EnterWorld().WaitFor("MSG_TeamCallFriend_Request"));
        });
    }

    // The own team's block enters its activity's dungeon for the user's level (2403, 0x963).
    [Fact]
    public void MultiplayerOwnTeamEntersItsDungeon()
    {
        Multiplayer(1, page =>
        {
            Teams(page, true);
            TestSupport.Click(page.Find("p0").gameObject, "btn1");
            Assert.Equal("DUNGN:ENTER 00000963000000000000000000", TestSupport.EnterWorld().WaitFor("DUNGN:ENTER"));
        });
    }

    // The own team left from its row: the server's yes is shown, and the list it then sends, with
    // no own team, hides the own-team block again.
    [Fact]
    public void MultiplayerOwnTeamLeftHidesItsBlock()
    {
        Multiplayer(1, page =>
        {
            Teams(page, true);
            ActivityWorld.Shown();
            TestSupport.Click(page.Find("list/ListView/1").gameObject, "btn");
            Assert.Equal("MSG_TeamLeave_Request", TestSupport.Request(EDalrotecMessageId.MSG_TeamLeave_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_TeamLeave_Response, new PBMsgTeamLeaveResponse { ret_code = 1 });
            Assert.Contains("AllreadyLeaveTeam", ActivityWorld.Shown());
            Teams(page, false);
            Assert.True(!page.Find("p0").gameObject.activeSelf && page.Find("l4").GetComponent<UILabel>().enabled);
        });
    }

    // Menu 30, activity tab: the multi-player activity (act30, the battlefield) is listed; its row's
    // match button signs up for its dungeon (2403, counter type 30), and the server's answer and
    // match list show it matched in the match block and the row.
    [Fact]
    public void MultiplayerActivityTabSignsUpForTheListedActivity()
    {
        Multiplayer(0, page =>
        {
            Transform list = page.Find("list/ListView");
            Assert.True(TestSupport.StepUntil(() => list.GetComponentsInChildren<UIListItem>().Length == 1));
            Assert.Equal("Battlefield", list.Find("0/name").GetComponent<UILabel>().text);
            UILabel state = list.Find("0/btn/Label").GetComponent<UILabel>();
            GameObject match = page.Find("p0").gameObject;
            Assert.Equal("pve_join", state.text);
            Assert.False(match.activeSelf);

            TestSupport.Click(list.Find("0").gameObject, "btn");
            Assert.Equal("MSG_MatchSignedUp_Request 1=30 2=2403", TestSupport.Request(EDalrotecMessageId.MSG_MatchSignedUp_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_MatchSignedUp_Response, new PBMsgMatchSignedUpResponse { ret_code = 1, func_type = 30, func_id = 2403 });
            PBMsgMatchListNotice matching = new PBMsgMatchListNotice();
            matching.matchingList.Add(new PBMatchingActivity { func_type = 30, func_id = 2403 });
            TestSupport.Deliver(EDalrotecMessageId.MSG_MatchList_Notice, matching);
            Assert.True(match.activeSelf);
            Assert.Equal("[b]Battlefield[/b]", match.transform.Find("l1").GetComponent<UILabel>().text);
            Assert.Equal("pve_cancle_join", state.text);
        });
    }

    // The activity matched (the server's match list), its row's button cancels the match; the
    // server's answer and emptied list hide the match block and turn the row back to joining.
    [Fact]
    public void MultiplayerActivityMatchedIsCancelledFromItsRow()
    {
        Multiplayer(0, page =>
        {
            Transform list = page.Find("list/ListView");
            Assert.True(TestSupport.StepUntil(() => list.GetComponentsInChildren<UIListItem>().Length == 1));
            PBMsgMatchListNotice matching = new PBMsgMatchListNotice();
            matching.matchingList.Add(new PBMatchingActivity { func_type = 30, func_id = 2403 });
            TestSupport.Deliver(EDalrotecMessageId.MSG_MatchList_Notice, matching);
            TestSupport.Click(list.Find("0").gameObject, "btn");
            Assert.Equal("MSG_MatchCancel_Request 1=30 2=2403", TestSupport.Request(EDalrotecMessageId.MSG_MatchCancel_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_MatchCancel_Response, new PBMsgMatchCancelResponse { ret_code = 1, func_type = 30, func_id = 2403 });
            TestSupport.Deliver(EDalrotecMessageId.MSG_MatchList_Notice, new PBMsgMatchListNotice());
            Assert.False(page.Find("p0").gameObject.activeSelf);
            Assert.Equal("pve_join", list.Find("0/btn/Label").GetComponent<UILabel>().text);
        });
    }

    // Menu 101: the Cangqiong battle is applied for; the server's answer sets its state and tells
    // the game the user has joined.
    [Fact]
    public void CangqiongApplicationIsAnsweredWithTheBattleState()
    {
        TestSupport.EnterWorld();
        int joined = 0;
        ClientEventManager.VoidDelegate onJoined = e => joined++;
        ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEJOINCANGQIONGOK, onJoined);
        try
        {
            TestSupport.Menu(101);
            Assert.Equal("MSG_CangqiongPK_Request", TestSupport.Request(EDalrotecMessageId.MSG_CangqiongPK_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_CangqiongPK_Response, new PBMsgCangQiongPKResponse { state = 2 });
            Assert.Equal(1, joined);
            // CangQiongPKManager is internal to the game: its state read by name.
            Type mgr = typeof(GameUIPanelBase).Assembly.GetType("CangQiongPKManager");
            object instance = typeof(Singleton<>).MakeGenericType(mgr).GetMethod("GetInstance", Type.EmptyTypes).Invoke(null, null);
            Assert.Equal(2, (int)mgr.GetMethod("GetTCangQiongState").Invoke(instance, null));
        }
        finally
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEJOINCANGQIONGOK, onJoined);
        }
    }

    // Menu 107 needs the boss's sheet, which no main-screen button names: an NPC's link naming the
    // wolf asks where it is, and the answer (on map 2) asks the way there.
    [Fact]
    public void WildBossLinkAsksWhereTheBossIsAndTheAnswerLeadsThere()
    {
        GameServer server = TestSupport.EnterWorld();
        ActivityWorld.NpcFunction(server, ActivityWorld.Link(107, "greywolf.creature"));
        Assert.Equal("MSG_DungeonWildBossLocation_Request 1=120", TestSupport.Request(EDalrotecMessageId.MSG_DungeonWildBossLocation_Request));
        PBMsgWildBossLocationResponse where = new PBMsgWildBossLocationResponse { ret_code = 1 };
        where.wildboss_location = new PBWildBossLocationInfo { map_id = 2, coordinate_x = 30, coordinate_y = 40 };
        TestSupport.Deliver(EDalrotecMessageId.MSG_DungeonWildBossLocation_Response, where);
        Assert.Equal(2, DungeonManager.GetInstance().m_WildBossLocationInfo.map_id);
        // A way between maps (type 2) from map 1 to map 2, zigzag-coded.
        Assert.Equal("MSG_PathFind_Request 1=4 2=2 3=4", TestSupport.Request(EDalrotecMessageId.MSG_PathFind_Request));
        // No way there: the walk stops and the server's code is shown.
        ActivityWorld.Shown();
        PBMsgPathFindResponse none = new PBMsgPathFindResponse { ret_code = 104001 };
        none.path_nodes.Add(new PBMsgPathFindNode());
        TestSupport.Deliver(EDalrotecMessageId.MSG_PathFind_Response, none);
        Assert.Contains("104001", ActivityWorld.Shown());
    }

    // Menu 109: with no count left the single dungeon asks to be confirmed; confirmed, it is
    // entered, and the server's entry has the game start the dungeon.
    [Fact]
    public void SingleDungeonLinkConfirmsThenEnters()
    {
        GameServer server = TestSupport.EnterWorld();
        ActivityWorld.NpcFunction(server, ActivityWorld.Link(109, "ghost.dungeon"));
        GameUIPanelBase affirm = TestSupport.Open("affirm_panel", "CAffirmPanel");
        Assert.Equal("entryDungeonGhost", affirm.transform.Find("Anchor/Window/rl1").GetComponent<ExUIRichLabel>().text);
        TestSupport.Click(affirm.gameObject, "Anchor/Window/b2");
        Assert.Equal("MSG_DungeonEnter_Request 1=2400", TestSupport.Request(EDalrotecMessageId.MSG_DungeonEnter_Request));
        TestSupport.Deliver(EDalrotecMessageId.MSG_DungeonEnter_Response, new PBMsgDungeonEnterResponse { ret_code = 1 });
        TestSupport.Request(EDalrotecMessageId.MSG_DungeonStart_Request);
    }

    // Menu 102: with counts left (the server's counters) but no full team, the link dungeon warns
    // of entering alone; confirmed, it is asked to enter.
    [Fact]
    public void LinkDungeonWithCountsLeftWarnsOfEnteringAlone()
    {
        GameServer server = TestSupport.EnterWorld();
        PBMsgCharCountInfoNotice counts = new PBMsgCharCountInfoNotice();
        counts.char_countinfo.Add(new PBMsgCharCountInfoBase { count_id = 2401, count_type = (int)ECounterType.counter_dungeon_ghost, left_times = 2, total_times = 3, do_times = 1 });
        TestSupport.Deliver(EDalrotecMessageId.MSG_CharCountInfo_Notice, counts);

        ActivityWorld.NpcFunction(server, ActivityWorld.Link(102, "link.dungeon"));
        GameUIPanelBase affirm = TestSupport.Open("affirm_panel", "CAffirmPanel");
        Assert.Equal("SingleLinkDungeonGhost", affirm.transform.Find("Anchor/Window/rl1").GetComponent<ExUIRichLabel>().text);
        TestSupport.Click(affirm.gameObject, "Anchor/Window/b2");
        Assert.Equal("MSG_DungeonEnter_Request 1=2401", TestSupport.Request(EDalrotecMessageId.MSG_DungeonEnter_Request));
    }

    // Menu 115 enters the team dungeon its link names at once; the server's "wait to enter" is shown
    // and the dungeon is not started.
    [Fact]
    public void MultiDungeonLinkEntersAndTheServersWaitIsShown()
    {
        GameServer server = TestSupport.EnterWorld();
        ActivityWorld.Shown();
        ActivityWorld.NpcFunction(server, ActivityWorld.Link(115, "team.dungeon"));
        Assert.Equal("MSG_DungeonEnter_Request 1=2402", TestSupport.Request(EDalrotecMessageId.MSG_DungeonEnter_Request));
        int started = ActivityWorld.Count(server, "MSG_DungeonStart_Request");
        TestSupport.Deliver(EDalrotecMessageId.MSG_DungeonEnter_Response, new PBMsgDungeonEnterResponse { ret_code = 104029 });
        Assert.Contains("WaitEnter", ActivityWorld.Shown());
        Assert.Equal(started, ActivityWorld.Count(server, "MSG_DungeonStart_Request"));
    }

    // Menu 110: without a guild the boss link opens the guild list instead; in a guild it asks to
    // enter the boss its link names, and the server's end of that boss closes it.
    [Fact]
    public void GuildBossLinkNeedsAGuildAndEntersTheNamedBoss()
    {
        GameServer server = TestSupport.EnterWorld();
        try
        {
            ActivityWorld.Guild(0);
            ActivityWorld.NpcFunction(server, ActivityWorld.Link(110, "guildboss.dungeon"));
            TestSupport.Request(EDalrotecMessageId.MSG_GuildSearch_Request);
            TestSupport.Open("guild_general_panel", "CGuildGeneralPanel");
            TestSupport.Close("guild_general_panel");

            PBGuildBossInfo boss = new PBGuildBossInfo { dungeon_sheet = "guildboss.dungeon", boss_status = PBEGuildBossStatus.eGuildBoss_Open };
            ActivityWorld.Guild(9, boss);
            ActivityWorld.NpcFunction(server, ActivityWorld.Link(110, "guildboss.dungeon"));
            Assert.Equal("MSG_EnterGuildBoss_Report 1=\"guildboss.dungeon\"", TestSupport.Request(EDalrotecMessageId.MSG_EnterGuildBoss_Report));
            // The boss's end, under the id the game registers it (MsgGuild).
            TestSupport.Deliver(EDalrotecMessageId.MSG_ImmortalMembersInfo_Request, new PBGuildBossEndNotice { dungeon_id = "guildboss.dungeon" });
            Assert.Equal(PBEGuildBossStatus.eGuildBoss_Close, GuildManager.GetInstance().m_PBGuildBoss.info[0].boss_status);
        }
        finally
        {
            ActivityWorld.Guild(0);
        }
    }

    // Menu 117: the battle push window of act30 (its award cell bound) books its battlefield; the
    // server's match list turns the button to cancel; queued for another activity only, it asks first.
    [Fact]
    public void BattlePushBooksTheBattlefieldAndTheMatchListTurnsItToCancel()
    {
        TestSupport.EnterWorld();
        TestSupport.Menu(117);
        GameUIPanelBase panel = TestSupport.Open("battle_push_panel", "UIBattlePushPanel");
        try
        {
            UILabel label = panel.transform.Find("Anchor/Window/lv0/b1/Label").GetComponent<UILabel>();
            Assert.Equal("pvp_battle", label.text);
            Assert.NotNull(panel.transform.Find("Anchor/Window/lv1/it0").GetComponent<UIGameItemEx2>());
            // act30.activity_entry: the battlefield (battlefield.dungeon, sheet 2403) under counter_battle_pk (30).
            TestSupport.Click(panel.gameObject, "Anchor/Window/lv0/b1");
            Assert.Equal("MSG_MatchSignedUp_Request 1=30 2=2403", TestSupport.Request(EDalrotecMessageId.MSG_MatchSignedUp_Request));
            PBMsgMatchListNotice list = new PBMsgMatchListNotice();
            list.matchingList.Add(new PBMatchingActivity { func_type = (uint)ECounterType.counter_battle_pk, func_id = 2403 });
            TestSupport.Deliver(EDalrotecMessageId.MSG_MatchList_Notice, list);
            Assert.Equal("pvp_cancel_battle", label.text);
            list.matchingList[0].func_type = (uint)ECounterType.counter_dungeon;
            TestSupport.Deliver(EDalrotecMessageId.MSG_MatchList_Notice, list);
            TestSupport.Click(panel.gameObject, "Anchor/Window/lv0/b1");
            GameUIPanelBase affirm = TestSupport.Open("affirm_panel", "CAffirmPanel");
            Assert.Equal("Leave this activity and enter another?", affirm.transform.Find("Anchor/Window/rl1").GetComponent<ExUIRichLabel>().text);
            TestSupport.Click(affirm.gameObject, "Anchor/Window/b3");
        }
        finally
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_MatchList_Notice, new PBMsgMatchListNotice());
            TestSupport.Close("battle_push_panel");
        }
    }
}
