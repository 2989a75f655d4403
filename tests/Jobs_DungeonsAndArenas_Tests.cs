using System.Collections.Generic;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// Dungeon, arena, melee and activity jobs that end in a window of their own: a dungeon's or an arena
// match's settle-up, the melee's ranking and token carrier, an activity's details from its row. The
// server's notice or the user's press opens the window, its request is seen at the stand-in server and
// the answer drawn.
[Collection("Engine")]
public class Jobs_DungeonsAndArenas_Tests
{
    static string Text(Component panel, string path)
    {
        return panel.transform.Find(path).GetComponent<UILabel>().text;
    }

    // The server's word that the cave (2303) runs, or no longer does.
    internal static void Running(bool running)
    {
        TestSupport.Deliver(EDalrotecMessageId.MSG_DungeonRun_Notice, new PBMsgDungeonRunNotice { sheet_id = 2303, running = running ? 1 : 0, left_time = 300 });
    }

    // The user moved to the guild battle map (2200) and back on the start map, whose loading shows the
    // main screen again.
    internal static void BackOnTheStartMap()
    {
        TestSupport.Deliver(EDalrotecMessageId.MSG_Teleport_Inform, new PBCharPosition { map_id = 2200, x = GameServer.StartX, y = GameServer.StartY });
        Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("melee_battle_panel")));
        TestSupport.Deliver(EDalrotecMessageId.MSG_Teleport_Inform, new PBCharPosition { map_id = GameServer.StartMap, x = GameServer.StartX, y = GameServer.StartY });
        Assert.True(TestSupport.StepUntil(() => Singleton<GameStateManager>.GetInstance().GetCurrentStateType() == GameStateType.EMainGame
            && TestSupport.Visible("main_interface_panel")));
    }

    // The cave won with two stars: the settle-up's first-clear reward (the jade, 2302), its stars and the
    // user's righteousness (30 of 120, as the server last told it) are shown on the summary; its next button turns to the cards, and a card picked (the VIP level's one free pick) asks the draw, whose answer (the
    // jade) the card shows.
    [Fact]
    public void DungeonSettleUpShowsTheSummaryAndACardDrawsTheReward()
    {
        GameServer server = TestSupport.EnterWorld();
        Running(true);
        try
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_JusticeInfo_Notice, new PBMsgJusticeInfoNotice { justice_value = 30, justice_upvalue = 120, justice_level = 2 });
            PBMsgDungeonSettleUpNotice settle = new PBMsgDungeonSettleUpNotice { is_success = 1, star_level = 2, exp_reward = 40 };
            settle.clear_dungeon_reward.Add(new PBMsgDrawReward { draw_sheed_id = 2302, num = 1 });
            settle.draw_info.Add(new PBMsgDrawReward { draw_sheed_id = 2302, num = 1 });
            TestSupport.Deliver(EDalrotecMessageId.MSG_DungeonSettleUp_Notice, settle);
            GameUIPanelBase summary = TestSupport.Open("battle_summary_panel", "CBattleSummaryPanel");
            Transform window = summary.transform.Find("Anchor/battle_info");
            Assert.Equal(2302u, window.Find("right/reward/items/it0").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
            Assert.False(window.Find("right/reward/items/it1").gameObject.activeSelf);
            Assert.Equal("s1", window.Find("left/star/S1").GetComponent<UISprite>().spriteName);
            Assert.Equal("s0", window.Find("left/star/S2").GetComponent<UISprite>().spriteName);
            Assert.Equal("25%", Text(window, "right/reward/values/p2/bar/l"));

            // The next button answers after five seconds.
            UIButton next = summary.transform.Find("bgBtn").GetComponent<UIButton>();
            Assert.True(TestSupport.StepUntil(() => next.enabled, 400));
            TestSupport.Click(summary.gameObject, "bgBtn");
            Transform card = window.Find("right/card/it0");
            Assert.True(card.gameObject.activeInHierarchy);
            Assert.True(TestSupport.StepUntil(() => card.Find("ba").gameObject.activeSelf, 100));
            TestSupport.Steps(10);
            TestSupport.Click(card.gameObject, "b2");
            server.WaitFor("DUNGN:SEL_RWD");
            PBMsgDungeonDrawReponse drawn = new PBMsgDungeonDrawReponse { ret_code = 1, draw_num = 1 };
            drawn.draw_reward = new PBMsgDrawReward { draw_sheed_id = 2302, num = 1 };
            TestSupport.Deliver(EDalrotecMessageId.MSG_DungeonDraw_Response, drawn);
            Assert.True(TestSupport.StepUntil(() => card.Find("bg").gameObject.activeSelf));
            Assert.Equal(2302u, card.Find("it1").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
            Assert.Contains("TipNameLv", card.Find("rl1").GetComponent<ExUIRichLabel>().text);
        }
        finally
        {
            TestSupport.Close("battle_summary_panel");
            Running(false);
            BackOnTheStartMap();
        }
    }

    // The dungeon menu's window with the server's records: the cave (2303) and the keep (2304) cleared
    // with those stars; the normal chapter (the forest) chosen, its first row the cave.
    static CFubenPanel Dungeons(GameServer server, int caveStars, int keepStars)
    {
        DungeonManager.GetInstance().mDungeonListSuccess = false;
        TestSupport.Menu(10);
        CFubenPanel panel = (CFubenPanel)TestSupport.Open("fuben_panel", "CFubenPanel");
        server.WaitFor("MSG_DungeonList_Request");
        PBMsgDungeonListResponse list = new PBMsgDungeonListResponse { ret_code = 1 };
        list.dungeon_records.Add(new PBMsgDungeonRecord { sheet_id = 2303, clearance_times = 1, best_star = caveStars });
        list.dungeon_records.Add(new PBMsgDungeonRecord { sheet_id = 2304, clearance_times = keepStars > 0 ? 1 : 0, best_star = keepStars });
        TestSupport.Deliver(EDalrotecMessageId.MSG_DungeonList_Response, list);
        TestSupport.Click(panel.gameObject, "blAnchor/window/btn1");
        Assert.True(TestSupport.StepUntil(() => Text(panel, "rAnchor/window/list/ListView/0/btn0/l") == "[b]Cave[/b]"));
        return panel;
    }

    // A sweep ticket (ticket.sitem, 3400) in the bag: the cleared cave's stage window sweeps it once,
    // and the server's result (the round and its two jades) opens the sweep window, which lists it
    // with the tickets held.
    [Fact]
    public void ClearedDungeonIsSweptWithATicketAndTheResultListed()
    {
        GameServer server = TestSupport.EnterWorld();
        CFubenPanel panel = Dungeons(server, 2, 0);
        ItemsWorld.Bag(4, 0, 3400);
        try
        {
            TestSupport.Click(panel.gameObject, "rAnchor/window/list/ListView/0/btn0");
            GameUIPanelBase info = TestSupport.Open("battle_info_panel", "CBattleInfo");
            TestSupport.Click(info.gameObject, "Anchor/Window/Btn1");
            // One run of the single kind (1 and 1, zigzag-coded).
            Assert.Equal("MSG_DungeonRush_Request 1=2303 2=2 3=2", TestSupport.Request(EDalrotecMessageId.MSG_DungeonRush_Request));
            PBMsgDungeonRushResponse rushed = new PBMsgDungeonRushResponse { ret_code = 1, sheet_id = 2303 };
            PBMsgRushResult round = new PBMsgRushResult { num = 0 };
            round.rush_reward.Add(new PBMsgDrawReward { draw_sheed_id = 2302, num = 2 });
            rushed.rush_result.Add(round);
            TestSupport.Deliver(EDalrotecMessageId.MSG_DungeonRush_Response, rushed);
            GameUIPanelBase wipe = TestSupport.Open("wipe_panel1", "CWipe");
            Transform rows = wipe.transform.Find("Anchor/Window/lv1/List/sv/ListView");
            Assert.True(TestSupport.StepUntil(() => rows.GetComponentsInChildren<UIListItem>().Length == 1));
            UIGameItemEx2 reward = rows.GetComponentsInChildren<UIListItem>()[0].transform.Find("it0").GetComponent<UIGameItemEx2>();
            Assert.Equal(2302u, reward.GetSheet().sheetID.ID);
            Assert.StartsWith("1/", Text(wipe, "Anchor/Window/l5"));
            TestSupport.Click(wipe.gameObject, "Anchor/Window/Btn0");
            Assert.False(GameUIManager.instance.IsPanelVisible("wipe_panel1"));
        }
        finally
        {
            TestSupport.Close("wipe_panel1");
            TestSupport.Close("battle_info_panel");
            TestSupport.Close("fuben_panel");
            ItemsWorld.Bag(2, 0);
        }
    }

    // Every star of the forest won (three each for the cave and the keep): the dungeon window's chest
    // opens the chapter's star reward (forest.regionmap's chest, two jades), whose button claims it;
    // the server's yes closes it.
    [Fact]
    public void ChapterStarRewardIsListedAndClaimed()
    {
        GameServer server = TestSupport.EnterWorld();
        CFubenPanel panel = Dungeons(server, 3, 3);
        try
        {
            TestSupport.Click(panel.gameObject, "tlAnchor/window/ss3");
            GameUIPanelBase award = TestSupport.Open("star_award_panel", "CStarAward");
            Transform row = award.transform.Find("Anchor/Bgwindow/List/sv/ExUIGrid/ExUIDragPanelContents/lv1/it1");
            Assert.Equal(2302u, row.Find("it1").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
            Assert.True(award.transform.Find("Anchor/Bgwindow/Btn1").GetComponent<UIButton>().isEnabled);
            TestSupport.Click(award.gameObject, "Anchor/Bgwindow/Btn1");
            Assert.Equal("MSG_DungeonGetRegionChest_Request 1=2305", TestSupport.Request(EDalrotecMessageId.MSG_DungeonGetRegionChest_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_DungeonGetRegionChest_Response, new PBMsgDungeonGetRegionChestResponse { ret_code = 1, region_sheet_id = 2305 });
            Assert.False(GameUIManager.instance.IsPanelVisible("star_award_panel"));
        }
        finally
        {
            TestSupport.Close("star_award_panel");
            TestSupport.Close("fuben_panel");
        }
    }

    // The server's word that the user is in a player-against-player dungeon (DUNGN:RUN: reset flag,
    // running, time left, PvP, start time), or out of it again.
    static void InPvP(GameServer server, bool pvp)
    {
        Assert.True(server.SendGeneric("DUNGN:RUN", w =>
        {
            uint reset = 0, left = 300, start = 0;
            w.Serial(ref reset);
            w.Serial(ref pvp);
            w.Serial(ref left);
            w.Serial(ref pvp);
            w.Serial(ref start);
        }));
        TestSupport.Steps(30);
    }

    // An arena match won against Ann: the settle-up shows the user's side (level, score and honour won)
    // and hers; after its banner's three seconds the window's backdrop closes it and leaves the match.
    [Fact]
    public void ArenaSettleUpShowsBothSidesAndItsBackdropLeaves()
    {
        GameServer server = TestSupport.EnterWorld();
        uint me = Singleton<EntityManager>.GetInstance().GetUserEntity().GetDatasetId();
        InPvP(server, true);
        try
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_ArenaSettleUp_Notice, new PBMsgArenaSettleUpNotice
            {
                winner_row_id = me, winner_name = "Hero", winner_level = 9, winner_get_pvp_score = 15, winner_get_horn = 20,
                loser_row_id = 4661, loser_name = "Ann", loser_level = 8, loser_get_pvp_score = 3, loser_get_horn = 5,
            });
            GameUIPanelBase result = TestSupport.Open("arena_summary_panel1", "CArenaSummaryPanel");
            Assert.Equal("Hero", result.transform.Find("Anchor/playerinfo0/l1").GetComponent<ExUIRichLabel>().text);
            Assert.Equal("9", Text(result, "Anchor/playerinfo0/l0"));
            Assert.Equal("15", Text(result, "Anchor/playerinfo0/l3"));
            Assert.Equal("20", Text(result, "Anchor/playerinfo0/l4"));
            Assert.Equal("Ann", result.transform.Find("Anchor/playerinfo1/l1").GetComponent<ExUIRichLabel>().text);
            Assert.Equal("3", Text(result, "Anchor/playerinfo1/l3"));
            Assert.True(result.transform.Find("Anchor/win").gameObject.activeSelf);

            TestSupport.Steps(100);
            TestSupport.Click(result.gameObject, "Anchor/Texture");
            server.WaitFor("DUNGN:LEAVE");
            Assert.False(GameUIManager.instance.IsPanelVisible("arena_summary_panel1"));
        }
        finally
        {
            TestSupport.Close("arena_summary_panel1");
            InPvP(server, false);
        }
    }

    // The arena window's rules button shows the rules in the tip window, which its close button closes.
    [Fact]
    public void ArenaRulesShowInTheTipWindow()
    {
        TestSupport.EnterWorld();
        byte levelBefore = Singleton<EntityManager>.GetInstance().GetUserEntity().GetLevelValue();
        ServerDatabase.Send(("CHARACTER_INFO:LEVEL", 9));
        try
        {
            TestSupport.Menu(12);
            GameUIPanelBase arena = TestSupport.Open("arena_panel", "CArenaPanel");
            TestSupport.Click(arena.gameObject, "Anchor/Window/Btn5");
            GameUIPanelBase tip = TestSupport.Open("arena_tips_panel", "CArenaTipPanel");
            Assert.Equal("ArenaPlayTitle", Text(tip, "Anchor/Window/Title"));
            Assert.Equal("ArenaPlayExplain", tip.transform.Find("Anchor/Window/rl").GetComponent<ExUIRichLabel>().text);
            TestSupport.Click(tip.gameObject, "Anchor/Window/Btn0");
            Assert.False(GameUIManager.instance.IsPanelVisible("arena_tips_panel"));
        }
        finally
        {
            TestSupport.Close("arena_tips_panel");
            TestSupport.Close("arena_panel");
            ServerDatabase.Send(("CHARACTER_INFO:LEVEL", levelBefore));
        }
    }

    // The Cangqiong melee over: the server's reward notice opens its ranking, a row for each fighter
    // (name, deaths, honour, experience, kills); after the three seconds its button leaves the melee.
    [Fact]
    public void CangqiongRankingListsTheFightersAndItsButtonLeaves()
    {
        GameServer server = TestSupport.EnterWorld();
        try
        {
            PBMsgRankList ranks = new PBMsgRankList();
            ranks.rank_list.Add(new PBMsgRankNode { rank = 1, id = 4661, name = "Ann", killnum = 5, deathnum = 1, exp = 300, money = 40 });
            ranks.rank_list.Add(new PBMsgRankNode { rank = 2, id = 4662, name = "Hero", killnum = 2, deathnum = 3, exp = 200, money = 20 });
            TestSupport.Deliver(EDalrotecMessageId.MSG_CangqiongReward_Notice, ranks);
            GameUIPanelBase ranking = TestSupport.Open("luandou_summary_panel", "CMeleeSummaryPanel");
            Transform rows = ranking.transform.Find("Anchor/window/listview/ListView");
            Assert.True(TestSupport.StepUntil(() => rows.GetComponentsInChildren<UIListItem>().Length == 2));
            Transform first = rows.GetComponentsInChildren<UIListItem>()[0].transform;
            Assert.Equal("Ann", Text(first, "l0"));
            Assert.Equal("1", Text(first, "l1"));
            Assert.Equal("40", Text(first, "l2"));
            Assert.Equal("300", Text(first, "l3"));
            Assert.Equal("5", Text(first, "l4"));

            TestSupport.Steps(100);
            TestSupport.Click(ranking.gameObject, "Anchor/window/b1");
            server.WaitFor("DUNGN:LEAVE");
            Assert.False(GameUIManager.instance.IsPanelVisible("luandou_summary_panel"));
        }
        finally
        {
            TestSupport.Close("luandou_summary_panel");
            BackOnTheStartMap();
        }
    }

    // On the guild battle map, the server's battle state naming Ann (4661, beside the user) as the
    // token carrier shows the melee window's target button, which selects her.
    [Fact]
    public void MeleeTokenCarrierIsTargetedFromTheBattleWindow()
    {
        GameServer server = SocialWorld.Enter();
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        const byte Slot = 42;
        int x = 0, y = 0, z = 0;
        try
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_Teleport_Inform, new PBCharPosition { map_id = 2200, x = GameServer.StartX, y = GameServer.StartY });
            GameUIPanelBase melee = TestSupport.Open("melee_battle_panel", "CMeleeBattlePanel");
            Vector3 at = user.GetPosition();
            GameClient.ClientPosToServerPos(at.x + 1f, at.y, at.z, ref x, ref y, ref z);
            server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long> { { 4, (4661L << 32) | GameServer.PlayerSheetId }, { 12, 0 } }, "Ann");
            Assert.True(TestSupport.StepUntil(() => Singleton<EntityManager>.GetInstance().GetEntity(Slot) is PlayerEntity));
            GameObject target = melee.transform.Find("Anchor1/war").gameObject;
            Assert.False(target.activeSelf);

            PBMsgBattleDynamicInfoNotice state = new PBMsgBattleDynamicInfoNotice();
            state.info = new PBIMBattleDynamicInfo { battleId = 77, tokenPlayer = 4661, tokenCampB = true };
            SocialWorld.Answer(EDalrotecMessageId.MSG_BattleDynamicInfo_Notice, state);
            Assert.True(target.activeSelf);
            TestSupport.Click(target, "btn");
            Assert.Equal(Slot, user.Selection);
        }
        finally
        {
            server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long>(), null, 0, 2);
            TestSupport.StepUntil(() => Singleton<EntityManager>.GetInstance().GetEntity(Slot) == null);
            user.Selection = 255;
            SocialWorld.Answer(EDalrotecMessageId.MSG_BattleDynamicInfo_Notice, new PBMsgBattleDynamicInfoNotice { info = new PBIMBattleDynamicInfo { battleId = 77 } });
            BackOnTheStartMap();
        }
    }

    // The daily activity window (menu 54), once it has asked the liveness.
    static GameUIPanelBase Activities(GameServer server)
    {
        TestSupport.Menu(54);
        GameUIPanelBase panel = TestSupport.Open("activity_panel", "CDailyActivityPanel");
        server.WaitFor("MSG_EventLivenessInfo_Request");
        return panel;
    }

    // The first tab's wild boss row (a one-button activity) pressed: its details window shows its name
    // and joins it from its button, which asks where the boss is.
    [Fact]
    public void OneButtonActivityRowShowsItsDetailsAndJoinsFromThem()
    {
        GameServer server = TestSupport.EnterWorld();
        GameUIPanelBase panel = Activities(server);
        try
        {
            TestSupport.Click(panel.gameObject, "rAnchor/item0");
            Transform list = panel.transform.Find("Anchor/Window/list/ListView");
            Assert.True(TestSupport.StepUntil(() => list.GetComponentsInChildren<UIListItem>().Length == 2));
            TestSupport.Click(list.GetComponentsInChildren<UIListItem>()[0].gameObject, ".");
            GameUIPanelBase tips = TestSupport.Open("activity_tips_panel", "CActivityTipPanel");
            Assert.Equal("[b]WildBoss[/b]", Text(tips, "Anchor/Window/lv1/title"));
            TestSupport.Click(tips.gameObject, "Anchor/Window/lv1/Btn0");
            Assert.Equal("MSG_DungeonWildBossLocation_Request 1=120", TestSupport.Request(EDalrotecMessageId.MSG_DungeonWildBossLocation_Request));
            Assert.False(GameUIManager.instance.IsPanelVisible("activity_tips_panel"));
        }
        finally
        {
            TestSupport.Close("activity_tips_panel");
            TestSupport.Close("activity_panel");
        }
    }

    // While the battlefield (act30: 2403, counter type 30) is matched, the activity window's second tab
    // bears the red point and opens its details, which ask the teams matching for it and list the
    // server's.
    [Fact]
    public void MatchedActivityOnTheSecondTabShowsItsDetailsAndTeams()
    {
        GameServer server = TestSupport.EnterWorld();
        PBMsgMatchListNotice matching = new PBMsgMatchListNotice();
        matching.matchingList.Add(new PBMatchingActivity { func_type = 30, func_id = 2403 });
        TestSupport.Deliver(EDalrotecMessageId.MSG_MatchList_Notice, matching);
        GameUIPanelBase panel = Activities(server);
        try
        {
            Assert.True(panel.transform.Find("rAnchor/item1/Redpoint").gameObject.activeSelf);
            Assert.False(panel.transform.Find("rAnchor/item0/Redpoint").gameObject.activeSelf);
            TestSupport.Click(panel.gameObject, "rAnchor/item1");
            GameUIPanelBase tips = TestSupport.Open("activity_multips_panel", "CActivityMulTipPanel");
            Assert.Equal("[b]Battlefield[/b]", Text(tips, "Anchor/Window/lv1/title"));
            Assert.Equal("MSG_TeamList_Request 2=30 3=2403", TestSupport.Request(EDalrotecMessageId.MSG_TeamList_Request));
            PBMsgTeamListResponse teams = new PBMsgTeamListResponse { ret_code = 1, func_type = 30, func_id = 2403 };
            teams.team.Add(new PBMsgTeamInfo { leader_name = "Mage", member_num = 3 });
            TestSupport.Deliver(EDalrotecMessageId.MSG_TeamList_Reponse, teams);
            Transform rows = tips.transform.Find("Anchor/Window/team/list/ListView");
            Assert.True(TestSupport.StepUntil(() => rows.GetComponentsInChildren<UIListItem>().Length == 1));
            Assert.Contains("Mage", rows.GetComponentsInChildren<UIListItem>()[0].transform.Find("team_name").GetComponent<UIRichLabel>().text);
        }
        finally
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_MatchList_Notice, new PBMsgMatchListNotice());
            TestSupport.Close("activity_multips_panel");
            TestSupport.Close("activity_panel");
        }
    }
}
