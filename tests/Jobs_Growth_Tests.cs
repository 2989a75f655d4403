using System.Collections.Generic;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// Growth and activity jobs as a player reaches them from the world: the panel opens the
// way the game opens it, its button is pressed as NGUI's camera presses it, the request reaches the
// stand-in server (which prints it: name, then field=value), and the server's reply comes back
// through NetManager.OnNewMessage to the handler GameClient.InitMsg registered, changing the manager
// and the panel.
[Collection("Engine")]
public class Jobs_Growth_Tests
{
    static T Open<T>(string panelName) where T : GameUIPanelBase
    {
        Assert.True(TestSupport.StepUntil(() => GameUIManager.instance.GetWindow(panelName) != null
            && GameUIManager.instance.GetWindow(panelName).gameObject.activeInHierarchy), panelName + " did not open");
        TestSupport.StepUntil(() => false, 3); // its widgets' first frame (Start)
        return Assert.IsAssignableFrom<T>(GameUIManager.instance.GetWindow(panelName));
    }

    static string Text(Component panel, string path)
    {
        return panel.transform.Find(path).GetComponent<UILabel>().text;
    }

    // The tower panel opens by its name: an NPC's function whose link (as the server gives it)
    // raises the UI-open event with it, pressed on the talk panel. Its sweep button opens the
    // sweep panel, which asks the sweep state: 5 floors cleared of 12.
    static ShilianRushPanel OpenSweep(GameServer server)
    {
        NpcWorld.Talk(server, 33, 3003);
        NpcWorld.Offer(server, "npc_func_tower", "Tower", (int)Common.GameEventID.GEUIOPEN + ":pata_panel");
        TestSupport.Press("talk_panel", "Anchor_BottomRight/Window/Btn1");
        CClimbTowerPanel tower = Open<CClimbTowerPanel>("pata_panel");
        server.WaitFor("MSG_TowerInfo_Request");
        TestSupport.Click(tower.gameObject, "Anchor/Window/Btn1");
        ShilianRushPanel sweep = Open<ShilianRushPanel>("patasweep_panel");
        server.WaitFor("MSG_TowerRushState_Request");
        TestSupport.Deliver(EDalrotecMessageId.MSG_TowerRushState_Response, new PBMsgTowerRushStateResponse { ret_code = 1, max_layer = 12, cur_layer = 5 });
        return sweep;
    }

    static void LeaveSweep(GameServer server)
    {
        TestSupport.Close("patasweep_panel");
        TestSupport.Close("pata_panel");
        NpcWorld.Remove(server, 33);
    }

    // Floors 6 to 12 are left to sweep; the minus button takes one off, and the start button asks
    // to sweep up to floor 11 (5 cleared and 6 more).
    [Fact]
    public void TowerSweepShowsTheFloorsLeftAndSweepsUpToTheChosenFloor()
    {
        GameServer server = TestSupport.EnterWorld();
        ShilianRushPanel sweep = OpenSweep(server);
        Assert.True(TestSupport.StepUntil(() => Text(sweep, "Anchor/Window/wave") == "7"));
        TestSupport.Click(sweep.gameObject, "Anchor/Window/Btn0");
        Assert.Equal("6", Text(sweep, "Anchor/Window/wave"));
        TestSupport.Click(sweep.gameObject, "Anchor/Window/Btn3");
        Assert.EndsWith(" 2=22", server.WaitFor("MSG_TowerRush_Request")); // zigzag-coded
        LeaveSweep(server);
    }

    // The sweep panel's cancel button asks to stop the sweep.
    [Fact]
    public void TowerSweepCancelAsksToStop()
    {
        GameServer server = TestSupport.EnterWorld();
        TestSupport.Click(OpenSweep(server).gameObject, "Anchor/Window/Btn5");
        server.WaitFor("MSG_TowerRushCancel_Request");
        LeaveSweep(server);
    }

    [Fact]
    public void GoldenBagPanelShowsTodaysOpeningsAndOpensTheBagOfItsSlot()
    {
        GameServer server = TestSupport.EnterWorld();
        // A golden bag (item sheet 2500) in the bag's slot 3: its tip's button (useBagItem_function_config:
        // SpecialItemUse for its type) opens the panel with the item's bag slot (UIToolTipManagerEx.HandleGoldenBagUse).
        TestSupport.Menu(1);
        GameUIPanelBase bag = TestSupport.Open("package_panel", "CPackagePanel");
        ItemsWorld.Bag(4, 3, 2500);
        TestSupport.Click(bag.transform.Find("Anchor/Window/ListView").gameObject, "0");
        TestSupport.Click(TestSupport.Open("tips_panel", "UIToolTipPanel").gameObject, "Anchor/button/btn0");
        CGoldenBag panel = Open<CGoldenBag>("goldbag_panel");
        server.WaitFor("MSG_GoldenBagTimes_Request");
        PBMsgGoldenBagTimesResponse times = new PBMsgGoldenBagTimesResponse();
        times.times = 2;
        server.SendProto(EDalrotecMessageId.MSG_GoldenBagTimes_Response, times);
        Assert.True(TestSupport.StepUntil(() => Text(panel, "Anchor/Window/times") == "2"));

        TestSupport.Click(panel.gameObject, "Anchor/Window/Btn1");
        Assert.Equal("MSG_ItemUse_Special_Request 1=3 2=1 3=1", server.WaitFor("MSG_ItemUse_Special_Request"));
        server.SendProto(EDalrotecMessageId.MSG_GoldenBagUse_Response, new PBMsgGoldenBagUseResponse());
        Assert.True(TestSupport.StepUntil(() => Text(panel, "Anchor/Window/times") == "3"));
        TestSupport.Close("goldbag_panel");
        ItemsWorld.Bag(2, 0);
        ItemsWorld.CloseAll();
    }

    [Fact]
    public void WorldLevelPanelAsksTheConfiguredTiersAndShowsTheWorldLevel()
    {
        GameServer server = TestSupport.EnterWorld();
        TestSupport.Menu(123);
        WorldLevelPanel panel = Open<WorldLevelPanel>("worldlv_panel");
        // The one tier of world_level_cfg, id 1 (zigzag-coded on the wire).
        Assert.Equal("MSG_WorldLevelInfo_Request 1=2", server.WaitFor("MSG_WorldLevelInfo_Request"));

        PBMsgWorldLevelInfoResponse info = new PBMsgWorldLevelInfoResponse();
        info.current_id = 1;
        server.SendProto(EDalrotecMessageId.MSG_WorldLevelInfo_Response, info);
        WorldLevelManager levels = Singleton<WorldLevelManager>.GetInstance();
        Assert.True(TestSupport.StepUntil(() => levels.FinishWorldLevel == 30));
        Assert.Equal(levels.CurWorldLevel.ToString(), Text(panel, "Anchor/Window/right/num"));
        TestSupport.Close("worldlv_panel");
    }

    // The dungeon menu asks the dungeon list (asked on each opening until it has loaded).
    static CFubenPanel AskDungeons(GameServer server)
    {
        DungeonManager.GetInstance().mDungeonListSuccess = false;
        TestSupport.Menu(10);
        CFubenPanel panel = Open<CFubenPanel>("fuben_panel");
        server.WaitFor("MSG_DungeonList_Request");
        return panel;
    }

    // The server's records: the cave (sheet 2303) cleared with two stars, the keep (2304) open.
    static void DungeonRecords(GameServer server)
    {
        PBMsgDungeonListResponse list = new PBMsgDungeonListResponse { ret_code = 1 };
        list.dungeon_records.Add(new PBMsgDungeonRecord { sheet_id = 2303, clearance_times = 1, best_star = 2 });
        list.dungeon_records.Add(new PBMsgDungeonRecord { sheet_id = 2304 });
        server.SendProto(EDalrotecMessageId.MSG_DungeonList_Response, list);
        Assert.True(TestSupport.StepUntil(() => DungeonManager.GetInstance().mDungeonListSuccess));
    }

    // The dungeon list is asked until the server's records load; the normal chapter lists its stages,
    // refuses the keep below its level and enters the cave.
    [Fact]
    public void DungeonMenuAsksTheDungeonListUntilItHasLoadedAndEntersADungeonOfTheChapter()
    {
        GameServer server = TestSupport.EnterWorld();
        DungeonManager dungeons = DungeonManager.GetInstance();
        CFubenPanel panel = AskDungeons(server);

        // A refused answer leaves the list unloaded, so the next opening asks again.
        server.SendProto(EDalrotecMessageId.MSG_DungeonList_Response, new PBMsgDungeonListResponse { ret_code = 2 });
        TestSupport.StepUntil(() => false, 20);
        Assert.False(dungeons.mDungeonListSuccess);
        DungeonRecords(server);
        TestSupport.Click(panel.gameObject, "blAnchor/window/btn1");
        Assert.Equal(Common.TDungeonGroupType.Normal, dungeons.GetDungeonGroupType());

        // The normal group's chapter (forest.regionmap, its title from chapter_config) lists the
        // cleared cave and the keep after it.
        Transform stages = panel.transform.Find("rAnchor/window/list/ListView");
        Assert.Equal("[b]Forest[/b]", Text(panel, "bAnchor/window/list1/ListView/0/btn0/l"));
        Assert.True(TestSupport.StepUntil(() => Text(panel, "rAnchor/window/list/ListView/0/btn0/l") == "[b]Cave[/b]"));
        Assert.Equal("[b]Forest[/b]", Text(panel, "tlAnchor/window/l1"));
        Assert.True(TestSupport.StepUntil(() => Text(panel, "rAnchor/window/list/ListView/1/btn0/l") == "[b]Keep[/b]"));

        // The keep asks level 9: at level 0 its fight button is refused (a window tells of the
        // power needed), nothing is sent.
        int logged = TestSupport.Log.Count;
        TestSupport.Click(stages.gameObject, "1/btn0");
        GameUIPanelBase info = Open<GameUIPanelBase>("battle_info_panel");
        Assert.Equal("[b]Keep[/b]", Text(info, "Anchor/Window/Titlebtn/Title"));
        // Its reward config's item (the jade, sheet 2302) and its first-clear reward (the ruby, 2301)
        // are shown; the set-up ran through.
        Assert.Equal(2302u, info.transform.Find("Anchor/Window/Award/it1").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
        Assert.Equal(2301u, info.transform.Find("Anchor/Window/Award/it0").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
        lock (TestSupport.Log)
            Assert.DoesNotContain(TestSupport.Log.GetRange(logged, TestSupport.Log.Count - logged), l => l.Contains("Exception"));
        TestSupport.Click(info.gameObject, "Anchor/Window/Btn3");
        Assert.True(GameUIManager.instance.IsPanelVisible("affirm_panel"));
        TestSupport.Close("affirm_panel");
        TestSupport.Close("battle_info_panel");

        // The cave is entered: the server's yes has the game start the dungeon.
        TestSupport.Click(stages.gameObject, "0/btn0");
        info = Open<GameUIPanelBase>("battle_info_panel");
        Assert.Equal("[b]Cave[/b]", Text(info, "Anchor/Window/Titlebtn/Title"));
        TestSupport.Click(info.gameObject, "Anchor/Window/Btn3");
        Assert.Equal("MSG_DungeonEnter_Request 1=2303", server.WaitFor("MSG_DungeonEnter_Request"));
        server.SendProto(EDalrotecMessageId.MSG_DungeonEnter_Response, new PBMsgDungeonEnterResponse { ret_code = 1 });
        server.WaitFor("MSG_DungeonStart_Request");
        TestSupport.Close("battle_info_panel");
        TestSupport.Close("fuben_panel");
    }

    // The elite group's chapter (ridge.regionmap) lists the peak. Its stage window offers a reset of
    // its count, bought in the reset window (at most as many a day as vip_limit gives the VIP level,
    // priced by price_grade): the reset is asked for the peak, and the window closes.
    [Fact]
    public void EliteStagesCountResetIsBoughtInTheResetWindow()
    {
        GameServer server = TestSupport.EnterWorld();
        CFubenPanel panel = AskDungeons(server);
        DungeonRecords(server);
        TestSupport.Click(panel.gameObject, "blAnchor/window/btn2");
        Assert.Equal(Common.TDungeonGroupType.Elite, DungeonManager.GetInstance().GetDungeonGroupType());
        Assert.True(TestSupport.StepUntil(() => Text(panel, "rAnchor/window/list/ListView/0/btn0/l") == "[b]Peak[/b]"));
        TestSupport.Click(panel.gameObject, "rAnchor/window/list/ListView/0/btn0");
        GameUIPanelBase info = Open<GameUIPanelBase>("battle_info_panel");
        Assert.True(info.transform.Find("Anchor/Window/btn_+").gameObject.activeSelf);
        TestSupport.Click(info.gameObject, "Anchor/Window/btn_+");
        TestSupport.Click(Open<GameUIPanelBase>("tili_buy_panel").gameObject, "Anchor/Window/b1");
        Assert.Equal("MSG_DungeonResetCount_Request 1=2306", server.WaitFor("MSG_DungeonResetCount_Request"));
        Assert.True(TestSupport.StepUntil(() => !GameUIManager.instance.IsPanelVisible("tili_buy_panel")));
        TestSupport.Close("battle_info_panel");
        TestSupport.Click(panel.gameObject, "blAnchor/window/btn1");
        TestSupport.Close("fuben_panel");
    }

    // The cleared cave's stage window offers a sweep, which without a sweep ticket in the bag is
    // refused with a word, nothing sent.
    [Fact]
    public void ClearedDungeonsSweepIsRefusedWithoutASweepTicket()
    {
        GameServer server = TestSupport.EnterWorld();
        CFubenPanel panel = AskDungeons(server);
        DungeonRecords(server);
        TestSupport.Click(panel.gameObject, "blAnchor/window/btn1");
        Assert.True(TestSupport.StepUntil(() => Text(panel, "rAnchor/window/list/ListView/0/btn0/l") == "[b]Cave[/b]"));
        TestSupport.Click(panel.gameObject, "rAnchor/window/list/ListView/0/btn0");
        GameUIPanelBase info = Open<GameUIPanelBase>("battle_info_panel");
        ActivityWorld.Shown();
        TestSupport.Click(info.gameObject, "Anchor/Window/Btn1");
        Assert.Contains("RushTikNull", ActivityWorld.Shown());
        Assert.Equal(0, ActivityWorld.Count(server, "MSG_DungeonRush_Request"));
        TestSupport.Close("battle_info_panel");
        TestSupport.Close("fuben_panel");
    }

    [Fact]
    public void WelfareKitchenTabAsksTheKitchenStateAndTheMealButtonWaitsForIt()
    {
        GameServer server = TestSupport.EnterWorld();
        TestSupport.Menu(37);
        CWelfarePanel panel = Open<CWelfarePanel>("welfare_panel");
        TestSupport.Click(panel.gameObject, "Anchor/Window/bgwindow/rAnchor/Tab5");
        server.WaitFor("MSG_AddEnergyInfo_Request");

        // Until the server says a meal can be had, the meal button refuses.
        UIButton meal = panel.transform.Find("Anchor/Window/tili/btn").GetComponent<UIButton>();
        Assert.False(meal.isEnabled);
        PBMsgAddEnergyInfoResponse info = new PBMsgAddEnergyInfoResponse();
        info.status = new PBAddEnergyStatus();
        info.status.can_get = true;
        server.SendProto(EDalrotecMessageId.MSG_AddEnergyInfo_Response, info);
        Assert.True(TestSupport.StepUntil(() => meal.isEnabled));
        Assert.True(WelfareManager.GetInstance().m_KitchenStatus.can_get);

        TestSupport.Click(panel.gameObject, "Anchor/Window/tili/btn");
        server.WaitFor("MSG_AddEnergy_Request");
        TestSupport.Close("welfare_panel");
    }

    // The welfare window's card tab shows the month card the server reports, its gift (two potions)
    // and time left; its claim asks the gift, and the server's answer that it is taken disables it.
    [Fact]
    public void WelfareMonthCardClaimsItsGift()
    {
        GameServer server = TestSupport.EnterWorld();
        PBMsgRoboletInfo card = new PBMsgRoboletInfo { active = true, expiration = ClientCommon.GetServerCurTime() + 2 * 86400 - 60, has_gift = true };
        card.reward_list.Add(new PBMsgItemQuantity { sheet_id = 2, count = 2 });
        server.SendProto(EDalrotecMessageId.MSG_Robolet_InfoImpulse, card);
        Assert.True(TestSupport.StepUntil(() => VipManager.GetInstance().GetRoboletInfo() != null));
        TestSupport.Menu(37);
        CWelfarePanel panel = Open<CWelfarePanel>("welfare_panel");
        try
        {
            TestSupport.Click(panel.gameObject, "Anchor/Window/bgwindow/rAnchor/Tab0");
            Transform month = panel.transform.Find("Anchor/Window/yueka/yueka");
            Assert.Equal("2", Text(month, "it0/l2"));
            Assert.StartsWith("1d ", Text(month, "l3"));
            TestSupport.Click(month.gameObject, "btn2");
            server.WaitFor("USER:VIPCARD_GIFT_GET");

            card.has_gift = false;
            server.SendProto(EDalrotecMessageId.MSG_Robolet_InfoImpulse, card);
            Assert.True(TestSupport.StepUntil(() => !month.Find("btn2").GetComponent<UIButton>().isEnabled));
        }
        finally
        {
            TestSupport.Close("welfare_panel");
        }
    }

    // The daily activity window asks the liveness and shows the server's answer, a granted one only.
    [Fact]
    public void DailyActivityPanelAsksTheLivenessAndShowsIt()
    {
        GameServer server = TestSupport.EnterWorld();
        TestSupport.Menu(54);
        GameUIPanelBase panel = Open<GameUIPanelBase>("activity_panel");
        Assert.Equal("CDailyActivityPanel", panel.GetType().Name);
        server.WaitFor("MSG_EventLivenessInfo_Request");

        // A refused answer keeps nothing.
        PBEventLivenessInfoResponse info = new PBEventLivenessInfoResponse();
        info.ret_code = 0;
        info.daily_score = 40;
        info.max_daily_score = 100;
        server.SendProto(EDalrotecMessageId.MSG_EventLivenessInfo_Response, info);
        TestSupport.StepUntil(() => false, 20);
        Assert.Equal(0, ActivityManager.GetInstance().CurAllLiveness);
        info.ret_code = 1;
        server.SendProto(EDalrotecMessageId.MSG_EventLivenessInfo_Response, info);
        Assert.True(TestSupport.StepUntil(() => Text(panel, "Anchor/Window/l_nunmber") == "40/100"));
        TestSupport.Close("activity_panel");
    }

    // The first tab of the shipped activity config lists its two activities; a row's join goes
    // where its join parameter leads: the wild boss asks where it is.
    [Fact]
    public void DailyActivityRowJoinsTheWildBossByAskingWhereItIs()
    {
        GameServer server = TestSupport.EnterWorld();
        TestSupport.Menu(54);
        GameUIPanelBase panel = Open<GameUIPanelBase>("activity_panel");
        server.WaitFor("MSG_EventLivenessInfo_Request");
        TestSupport.Click(panel.gameObject, "rAnchor/item0");
        Transform list = panel.transform.Find("Anchor/Window/list/ListView");
        Assert.True(TestSupport.StepUntil(() => list.GetComponentsInChildren<UIListItem>().Length == 2));
        TestSupport.Click(list.GetComponentsInChildren<UIListItem>()[0].gameObject, "btn");
        Assert.Equal("MSG_DungeonWildBossLocation_Request 1=120", server.WaitFor("MSG_DungeonWildBossLocation_Request"));
        TestSupport.Close("activity_panel");
    }

    [Fact]
    public void WorldBossMenuAsksToEnterAndTheResultOpensTheSummary()
    {
        GameServer server = TestSupport.EnterWorld();
        TestSupport.Menu(111);
        server.WaitFor("MSG_WorldBossEnterRequest");

        // The fight over, the server's result opens the summary: the player's own line and a row
        // for each fighter.
        PBMsgWorldBossResultNotice result = new PBMsgWorldBossResultNotice();
        result.result_ty = 1;
        result.result_mine = new PBMsgWorldBossResultItem { item_name = "Hero", item_damge = 12000, item_percent = 35 };
        result.result_item.Add(result.result_mine);
        server.SendProto(EDalrotecMessageId.MSG_WorldBossResult_Notice, result);
        GameUIPanelBase summary = Open<GameUIPanelBase>("boss_summary_panel");
        Assert.Equal("12000(35%)", Text(summary, "Anchor/window/mine/l1"));
        Transform rows = summary.transform.Find("Anchor/window/listview/ListView");
        Assert.True(TestSupport.StepUntil(() => rows.GetComponentsInChildren<UIListItem>().Length == 1));
        TestSupport.Close("boss_summary_panel");
    }

    [Fact]
    public void ArenaMenuIsRefusedBelowLevelNine()
    {
        TestSupport.EnterWorld();
        Assert.True(Singleton<EntityManager>.GetInstance().GetUserEntity().GetLevelValue() < 9);
        TestSupport.Menu(12);
        TestSupport.StepUntil(() => false, 20);
        Assert.False(GameUIManager.instance.IsPanelVisible("arena_panel"));
    }

    // The arena window, which opens from level 9: the server's database update gives the user that
    // level, and the level before back after.
    static void AtTheArena(System.Action<CArenaPanel> steps)
    {
        byte levelBefore = Singleton<EntityManager>.GetInstance().GetUserEntity().GetLevelValue();
        ServerDatabase.Send(("CHARACTER_INFO:LEVEL", 9));
        try
        {
            TestSupport.Menu(12);
            steps(Open<CArenaPanel>("arena_panel"));
        }
        finally
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_MatchList_Notice, new PBMsgMatchListNotice());
            TestSupport.Close("arena_panel");
            ServerDatabase.Send(("CHARACTER_INFO:LEVEL", levelBefore));
        }
    }

    // The server's match list with the arena's dungeon (arena_config: arena.dungeon, sheet 110) in
    // it, under the arena counter (counter_arena, 12): the team is matching, the matching hint shows
    // and the sign-up button turns to cancel.
    static void MatchingTheArena(CArenaPanel panel)
    {
        PBMsgMatchListNotice list = new PBMsgMatchListNotice();
        list.matchingList.Add(new PBMatchingActivity { func_type = (uint)ECounterType.counter_arena, func_id = 110 });
        TestSupport.Deliver(EDalrotecMessageId.MSG_MatchList_Notice, list);
        Assert.True(Singleton<TeamManager>.GetInstance().IsMatching(110, ECounterType.counter_arena));
        Assert.Contains(Singleton<StateTipManager>.GetInstance().GetStateTipList(), e => e.mStatus == Common.StateTipStatus.Matching && e.mParam == 110);
        Assert.Equal("arena_cancle_join", Text(panel, "Anchor/Window/Btn2/Label"));
    }

    // At level 9 the arena shows the level and its sign-up button, which books the arena's dungeon;
    // the reply's handler ends by refreshing the match views, naming the dungeon.
    [Fact]
    public void ArenaSignUpAsksToMatchAndTheMatchListTurnsTheButtonToCancel()
    {
        TestSupport.EnterWorld();
        AtTheArena(panel =>
        {
            Assert.Equal("9", Text(panel, "Anchor/Window/group/Level"));
            Assert.Equal("arena_join", Text(panel, "Anchor/Window/Btn2/Label"));
            TestSupport.Click(panel.gameObject, "Anchor/Window/Btn2");
            Assert.Equal("MSG_MatchSignedUp_Request 1=12 2=110", TestSupport.Request(EDalrotecMessageId.MSG_MatchSignedUp_Request));
            uint refreshed = 0;
            ClientEventManager.VoidDelegate onRefresh = e => e.GetParameterUInt32(ref refreshed, 0);
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GERefreshMatchAct, onRefresh);
            TestSupport.Deliver(EDalrotecMessageId.MSG_MatchSignedUp_Response, new PBMsgMatchSignedUpResponse
                { ret_code = (int)PBDalrotecErrorCode.enPBDalrotecErrorCode_Succeed, func_type = (uint)ECounterType.counter_arena, func_id = 110 });
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GERefreshMatchAct, onRefresh);
            Assert.Equal(110u, refreshed);
            MatchingTheArena(panel);
        });
    }

    // While the arena is matched, its button cancels the match; the emptied list turns it back.
    [Fact]
    public void ArenaCancelStopsTheMatchingAndTheEmptiedListTurnsTheButtonBack()
    {
        TestSupport.EnterWorld();
        AtTheArena(panel =>
        {
            MatchingTheArena(panel);
            TestSupport.Click(panel.gameObject, "Anchor/Window/Btn2");
            Assert.Equal("MSG_MatchCancel_Request 1=12 2=110", TestSupport.Request(EDalrotecMessageId.MSG_MatchCancel_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_MatchCancel_Response, new PBMsgMatchCancelResponse
                { ret_code = (int)PBDalrotecErrorCode.enPBDalrotecErrorCode_Succeed, func_type = (int)ECounterType.counter_arena, func_id = 110 });
            TestSupport.Deliver(EDalrotecMessageId.MSG_MatchList_Notice, new PBMsgMatchListNotice());
            Assert.False(Singleton<TeamManager>.GetInstance().IsMatching(110, ECounterType.counter_arena));
            Assert.DoesNotContain(Singleton<StateTipManager>.GetInstance().GetStateTipList(), e => e.mStatus == Common.StateTipStatus.Matching);
            Assert.Equal("arena_join", Text(panel, "Anchor/Window/Btn2/Label"));
        });
    }

    [Fact]
    public void RedPacketPanelAsksTheEventAndShowsTheCashWon()
    {
        GameServer server = TestSupport.EnterWorld();
        TestSupport.Menu(118);
        GameUIPanelBase panel = Open<GameUIPanelBase>("shake_red_pack_panel");
        server.WaitFor("MSG_RedPacketInfo_Request");

        // A refused answer changes nothing; a granted one shows the cash in hundredths.
        PBMsgRedpacketInfoResponse info = new PBMsgRedpacketInfoResponse();
        info.ret_code = 0;
        info.jifen = 250;
        server.SendProto(EDalrotecMessageId.MSG_RedPacketInfo_Response, info);
        TestSupport.StepUntil(() => false, 20);
        Assert.NotEqual("\uFFE52.50", Text(panel, "Anchor/Window/jilu/r/l_get_value"));
        info.ret_code = 1;
        server.SendProto(EDalrotecMessageId.MSG_RedPacketInfo_Response, info);
        Assert.True(TestSupport.StepUntil(() => Text(panel, "Anchor/Window/jilu/r/l_get_value") == "\uFFE52.50"));
        TestSupport.Close("shake_red_pack_panel");
    }

    [Fact]
    public void WelfareSignInSignsTheDayThatCanBeSignedAndRefusesOneNotYetDue()
    {
        GameServer server = TestSupport.EnterWorld();
        // The month's sign-in days as the server configures them, and the player's state of each.
        PBSignBaseConfig config = new PBSignBaseConfig();
        config.monthsign_list = new PBMonthSign();
        foreach (int day in new[] { 1, 2 })
        {
            PBMonthsignReward reward = new PBMonthsignReward();
            reward.id = day;
            config.monthsign_list.monthsign_reward.Add(reward);
        }
        server.SendProto(EDalrotecMessageId.MSG_Sign_Config_Response, config);
        PBMsgSignInfo info = new PBMsgSignInfo();
        info.month_day = 2;
        info.dailysign_list.Add(new PBMsgDailySignStateList { id = 1, state = (int)eDailySignState.eDailySign_CanSign });
        info.dailysign_list.Add(new PBMsgDailySignStateList { id = 2, state = (int)eDailySignState.eDailySign_NotDate });
        server.SendProto(EDalrotecMessageId.Msg_sign_PlayerInfo_Notice, info);
        Assert.True(TestSupport.StepUntil(() => WelfareManager.GetInstance().m_DailySignDaysCount == 2));

        TestSupport.Menu(37);
        CWelfarePanel panel = Open<CWelfarePanel>("welfare_panel");
        if (!panel.transform.Find("Anchor/Window/qiandao").gameObject.activeSelf)
        {
            TestSupport.Click(panel.gameObject, "Anchor/Window/bgwindow/rAnchor/Tab1");
        }
        TestSupport.StepUntil(() => false, 3);
        Transform list = panel.transform.Find("Anchor/Window/qiandao/List");
        List<UIListItem> days = new List<UIListItem>(list.GetComponentsInChildren<UIListItem>());
        Assert.Equal(2, days.Count);
        days.Sort((a, b) => a.index.CompareTo(b.index));

        // A day not yet due is refused: nothing is sent.
        UICamera.Notify(days[1].transform.Find("tag_get").gameObject, "OnClick", null);
        UICamera.Notify(days[0].transform.Find("tag_get").gameObject, "OnClick", null);
        Assert.Equal("MSG_Sign_DailyReward_Request 1=1", server.WaitFor("MSG_Sign_DailyReward_Request"));
        Assert.DoesNotContain(server.Received, l => l == "MSG_Sign_DailyReward_Request 1=2");

        PBMsgDailySignRewardResponse signed = new PBMsgDailySignRewardResponse();
        signed.ret_code = 1;
        signed.id = 1;
        signed.state = (uint)eDailySignState.eDailySign_AllSign;
        server.SendProto(EDalrotecMessageId.MSG_Sign_DailyReward_Response, signed);
        Assert.True(TestSupport.StepUntil(() => WelfareManager.GetInstance().GetDailySignStatusById(1) == (int)eDailySignState.eDailySign_AllSign));
        Assert.True(TestSupport.StepUntil(() => days[0].transform.Find("ss2").gameObject.activeSelf));
        TestSupport.Close("welfare_panel");
    }

    [Fact]
    public void PetChosenFromThePetListIsSentToFight()
    {
        GameServer server = TestSupport.EnterWorld();
        PBPetListNotice pets = new PBPetListNotice();
        pets.op_type = 0;
        PBPetInfo pet = new PBPetInfo();
        pet.entity_id = 11;
        pet.level = 1;
        pet.name = string.Empty;
        pets.pet_list.Add(pet);
        server.SendProto(EDalrotecMessageId.MSG_PetList_Notice, pets);
        Assert.True(TestSupport.StepUntil(() => PetManager.GetInstance().GetPetList().Count == 1));

        // The pet menu opens the pets' window on its first page, the pet's details and fight button.
        TestSupport.Menu(5);
        CPetBackgroundPanel background = Open<CPetBackgroundPanel>("pet_background_panel");
        GameUIPanelBase train = Open<GameUIPanelBase>("pet_train_panel");

        // The pet's row in the list is chosen, then its fight button pressed.
        UICamera.Notify(background.transform.Find("Anchor/Bgwindow/listview/ListView/0").gameObject, "OnClick", null);
        TestSupport.Click(train.gameObject, "Anchor/zizhi/P1/btn0");
        Assert.Equal("MSG_PetAcitve_Request 1=11", server.WaitFor("MSG_PetAcitve_Request"));
        PBPetActiveResponse active = new PBPetActiveResponse();
        active.ret_code = 1;
        active.entity_id = 11;
        server.SendProto(EDalrotecMessageId.MSG_PetAcitve_Response, active);
        Assert.True(TestSupport.StepUntil(() => PetManager.GetInstance().m_PetActiveId == 11));
        TestSupport.Close("pet_train_panel");
        TestSupport.Close("pet_background_panel");

        // The pet of that entity id in the world is the user's: the battle interface shows its name,
        // its sheet's head icon and its level, then its new level.
        PetEntity cat = PetsWorld.Summoned(server, 11, 5);
        try
        {
            Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("battle_interface_panel")));
            Transform head = TestSupport.Find("battle_interface_panel", "head_panel/HAnchor/Window/Pet").transform;
            Assert.True(TestSupport.StepUntil(() => Text(head, "l1") == "Kitty"));
            Assert.Equal("<I=0,64,64,0>cat</I>", head.Find("head").GetComponent<ExUIRichLabel>().text);
            Assert.Equal("5", Text(head, "l2"));
            Joins_Tests.ServerGivesProperty(server, cat, EntityPropertyID.Level, 6);
            Assert.True(TestSupport.StepUntil(() => Text(head, "l2") == "6"));

            // Shown, it has its head bar, labelled with its name (the name property, over its sheet's
            // "Cat"), then with a new name the server gives it; its HP bar follows the server's HP of
            // the pet.
            Assert.True(TestSupport.StepUntil(() => UIHeadInfoPanelEx.instance.IsHasHeadInfo(PetsWorld.PetSlot)));
            ExUIRichLabel label = ObjectCommon.GetChild(UIHeadInfoPanelEx.GetHeadRoot(), "HeadBar_" + PetsWorld.PetSlot + "/r1", false).GetComponent<ExUIRichLabel>();
            Assert.Equal("Kitty", label.text);
            Joins_Tests.ServerGives(server, cat, new Dictionary<byte, long>(), "Tom");
            Assert.True(TestSupport.StepUntil(() => label.text == "Tom"));
            UIProgressBar bar = ObjectCommon.GetChild(UIHeadInfoPanelEx.GetHeadRoot(), "HeadBar_" + PetsWorld.PetSlot + "/pb1", false).GetComponent<UIProgressBar>();
            Joins_Tests.ServerGivesProperty(server, cat, EntityPropertyID.BarsHp, (200L << 32) | 1000);
            Assert.True(TestSupport.StepUntil(() => bar.gameObject.activeSelf && Mathf.Abs(bar.value - 0.2f) < 0.001f));

            // Deactivated, it is let go.
            server.SendProto(EDalrotecMessageId.MSG_PetDeacitve_Response, new PBPetDeactiveResponse { ret_code = 1 });
            Assert.True(TestSupport.StepUntil(() => PetAIController.GetInstance().GetMyPetEntity() == null));
            Assert.False(cat.IsMyPet());
            Assert.Equal(255, Singleton<EntityManager>.GetInstance().GetUserEntity().mPetSlot);
        }
        finally
        {
            PetsWorld.Gone(server);
        }
    }

    [Fact]
    public void RankMenuAsksTheFirstBoardOfTheConfiguredListAndShowsItsPlayers()
    {
        GameServer server = TestSupport.EnterWorld();
        TestSupport.Menu(103);
        GameUIPanelBase panel = Open<GameUIPanelBase>("rank_panel");
        // client_rank_config lists one board, the level board (ERank_PlayerLevel, 1): opening the rank
        // window asks for it, world-wide (scope 0).
        Assert.Equal("MSG_RankInfo_Request 2=2", server.WaitFor("MSG_RankInfo_Request"));

        PBMsgCharRankResponse ranks = new PBMsgCharRankResponse();
        ranks.rank_scope = 0;
        ranks.rank_ty = (int)ERankType.ERank_PlayerLevel;
        ranks.rank_chars.Add(new PBMsgRankCharNode { char_id = 7, char_name = "Top", char_level = 30 });
        ranks.rank_chars.Add(new PBMsgRankCharNode { char_id = 8, char_name = "Second", char_level = 12 });
        server.SendProto(EDalrotecMessageId.MSG_CharRank_Response, ranks);
        Transform rows = panel.transform.Find("Anchor/Window/listview2/ListView");
        // Each row shows the name and level the server sent (an earlier board's rows stay until its answer comes).
        Assert.True(TestSupport.StepUntil(() => rows.GetComponentsInChildren<UIListItem>().Length == 2
            && Text(rows.GetComponentsInChildren<UIListItem>()[0], "l1") == "Top"));
        UIListItem[] shown = rows.GetComponentsInChildren<UIListItem>();
        TestSupport.Steps(2);
        Assert.Equal(new[] { "Top", "30", "Second", "12" }, new[] { Text(shown[0], "l1"), Text(shown[0], "l2"), Text(shown[1], "l1"), Text(shown[1], "l2") });

        // An empty board lists no one and says so.
        ranks.rank_chars.Clear();
        server.SendProto(EDalrotecMessageId.MSG_CharRank_Response, ranks);
        Assert.True(TestSupport.StepUntil(() => rows.GetComponentsInChildren<UIListItem>().Length == 0));
        Assert.True(panel.transform.Find("Anchor/Window/right/none").gameObject.activeSelf);
        TestSupport.Close("rank_panel");
    }

    [Fact]
    public void SevenDayEventLightsItsMenuDotAndClaimsTheRewardOfATaskOfTheDay()
    {
        GameServer server = TestSupport.EnterWorld();
        // The server's state of the new-server event: day 1, one task whose reward can be had.
        PBMsgNewserverActivityStateNotice notice = new PBMsgNewserverActivityStateNotice();
        notice.day = 1;
        PBMsgNewserverActivityStateList task = new PBMsgNewserverActivityStateList();
        task.days = 1;
        task.id = 11;
        task.state = (int)Activity7DaysStauts.TAWARD_CAN_GET;
        task.cur = 5;
        task.max = 5;
        notice.state_list.Add(task);
        server.SendProto(EDalrotecMessageId.MSG_Newserver_Activity_State_Notice, notice);
        Activity7DaysManager days = Singleton<Activity7DaysManager>.GetInstance();
        Assert.True(TestSupport.StepUntil(() => days.FindTask(1, 11) != null));
        // The reward waiting lights the main screen's seven-day button dot.
        GameObject dot = TestSupport.MenuButton(104).transform.Find("s3").gameObject;
        Assert.True(TestSupport.StepUntil(() => dot.activeSelf));

        TestSupport.Menu(104);
        CActivity7DaysPanel panel = Open<CActivity7DaysPanel>("7day_activity_panel");
        Transform list = panel.transform.Find("Anchor/window/listview/ListView");
        Assert.True(TestSupport.StepUntil(() => list.Find("0") != null));
        UICamera.Notify(list.Find("0/btn1").gameObject, "OnClick", null);
        Assert.Equal("MSG_NewServer_Activity_Request 1=2 2=22", server.WaitFor("MSG_NewServer_Activity_Request"));

        // The reward taken, the server's next state notice marks it had.
        server.SendProto(EDalrotecMessageId.MSG_NewServer_Activity_Response, new PBMsgNewserverActivityResponse { ret_code = 1 });
        task.state = (int)Activity7DaysStauts.TAWARD_HAS_GOT;
        server.SendProto(EDalrotecMessageId.MSG_Newserver_Activity_State_Notice, notice);
        Assert.True(TestSupport.StepUntil(() => days.FindTask(1, 11).GetServerStatus() == (int)Activity7DaysStauts.TAWARD_HAS_GOT));
        Assert.True(TestSupport.StepUntil(() => !dot.activeSelf));
        TestSupport.Close("7day_activity_panel");
    }

    [Fact]
    public void CultivationPanelAsksTheCultivationStateAndShowsItsCooldown()
    {
        GameServer server = TestSupport.EnterWorld();
        TestSupport.Menu(35);
        GameUIPanelBase panel = Open<GameUIPanelBase>("xiuxian_panel");
        Assert.Equal("CXiuxianPanel", panel.GetType().Name);
        server.WaitFor("MSG_XiuXianInfo_Request");

        PBMsgXiuXianInfoResponse info = new PBMsgXiuXianInfoResponse();
        info.info = new PBXiuXianInfo();
        info.info.cd_time = 90;
        // The cooldown the server gives is shown, counting down.
        Assert.Equal("", Text(panel, "Anchor/Window/P1/top/cdtime/Label0"));
        server.SendProto(EDalrotecMessageId.MSG_XiuXianInfo_Response, info);
        Assert.True(TestSupport.StepUntil(() => Text(panel, "Anchor/Window/P1/top/cdtime/Label0") != ""));
        Assert.True(panel.transform.Find("Anchor/Window/P1/top/cdtime").gameObject.activeSelf);
        TestSupport.Close("xiuxian_panel");
    }
    [Fact]
    public void SettingsOpenTheGmPanelAndAGmCommandTypedInChatReachesTheServer()
    {
        GameServer server = TestSupport.EnterWorld();
        // The settings menu opens the settings window; its GM button the GM window.
        TestSupport.Menu(108);
        COptionPanel options = Open<COptionPanel>("option_panel");
        TestSupport.Click(options.gameObject, "Anchor/Window/p1/btn5");
        Assert.Equal("CGmPanel", Open<GameUIPanelBase>("gm_panel").GetType().Name);
        TestSupport.Close("gm_panel");
        TestSupport.Close("option_panel");

        // A line typed in chat after "/sys" is a GM command: one the command table (cmd) does not
        // hold is not sent; "additem" goes to the server the table names, with its parameter.
        // (The chat button toggles the chat window, which an earlier test may have left open.)
        bool chatWasOpen = GameUIManager.instance.IsPanelVisible("chat_panel");
        GameUIPanelBase menu = SocialWorld.MainMenu();
        if (!chatWasOpen)
        {
            TestSupport.Click(menu.gameObject, "CAnchor/Window/Chat/Btn0");
        }
        GameUIPanelBase chat = TestSupport.Open("chat_panel", "UIChatPanel2");
        UIInput input = chat.transform.Find("Anchor/BgWindow/InputObj/Input").GetComponent<UIInput>();
        TestSupport.Click(chat.gameObject, "Anchor/BgWindow/Tab1");
        input.value = "/sys nosuch 1";
        TestSupport.Click(chat.gameObject, "Anchor/BgWindow/InputObj/btn2");
        input.value = "/sys additem 1001";
        TestSupport.Click(chat.gameObject, "Anchor/BgWindow/InputObj/btn2");
        // Field 1 the command kind (2, a raw message), then the server, the command, on the
        // player ("1") and the parameter.
        Assert.Equal("MSG_DoCmd_Request 1=2 2=\"EGS\" 2=\"addItem\" 2=\"1\" 2=\"1001\"", server.WaitFor("MSG_DoCmd_Request"));
        Assert.DoesNotContain(server.Received, l => l.Contains("nosuch"));
        if (!chatWasOpen)
        {
            TestSupport.Close("chat_panel");
        }
    }

    [Fact]
    public void TitleChosenOnThePropertyPanelIsWornAsTheServerAnswers()
    {
        GameServer server = TestSupport.EnterWorld();
        // The main screen's head opens the property window (window 0); its property tab the property
        // page, whose title button the title window. Its one growth title (title.novice, 1901) is not owned.
        TestSupport.Press("main_interface_panel", "head_panel/HAnchor/Window/b1");
        GameUIPanelBase background = TestSupport.Open("property_background_panel", "CPropertyBackgroundPanel");
        TestSupport.Click(background.gameObject, "rAnchor/Tab1");
        GameUIPanelBase property = Open<GameUIPanelBase>("property_property_panel");
        TestSupport.Click(property.gameObject, "cAnchor/Window/information/Btn1");
        GameUIPanelBase titles = Open<GameUIPanelBase>("property_title_panel");
        Assert.Equal("CPropertyTitlePanel", titles.GetType().Name);
        Transform row = titles.transform.Find("Anchor/Window/ListView/0");
        Assert.NotNull(row);
        UICamera.Notify(row.gameObject, "OnClick", null);
        TestSupport.StepUntil(() => false, 3);
        Assert.Equal("Deactive", Text(titles, "Anchor/Window/use/Label"));

        // The use button asks to wear it; the server's state of the title (owned, worn, no time
        // limit) turns the button into the one that hides it.
        TestSupport.Click(titles.gameObject, "Anchor/Window/use");
        // The server prints the bytes: the sheet id (1901, 0x76D), then a zero byte.
        Assert.Equal("TITLE:USE 0000076d00", server.WaitFor("TITLE:USE"));
        server.SendGeneric("TITLE:ACTIVE", w =>
        {
            uint sheetId = 1901, remain = 0;
            bool active = true, worn = true;
            w.Serial(ref sheetId);
            w.Serial(ref active);
            w.Serial(ref worn);
            w.Serial(ref remain);
        });
        Assert.True(TestSupport.StepUntil(() => Text(titles, "Anchor/Window/use/Label") == "Hide"));
        Assert.True(TitleManager.GetInstance().GetTitleStateInfoBySheetId(1901).mIsUse);
        TestSupport.Close("property_title_panel");
        TestSupport.Close("property_property_panel");
        TestSupport.Close("property_background_panel");
    }

    // A growth title's sheet as the sheets file gives it: its id and name, no time limit.
    static BellaZo.TitleSheet GrowthTitle(uint id, string sheetName, string name)
    {
        ZenraLix.MemStream w = new ZenraLix.MemStream(false);
        int titleId = (int)id, buff = 0;
        uint titleTime = 0, timeType = 0, titleClass = 0;
        string empty = string.Empty, growUp = "GrowUp";
        w.Serial(ref titleId);
        w.SerialUnicodeString(ref name);
        w.SerialUnicodeString(ref empty);
        w.Serial(ref titleTime);
        w.SerialUnicodeString(ref empty);
        w.SerialUnicodeString(ref empty);
        w.Serial(ref buff);
        w.SerialUnicodeString(ref empty);
        w.SerialUnicodeString(ref empty);
        w.Serial(ref timeType);
        w.SerialUnicodeString(ref empty);
        w.Serial(ref titleClass);
        w.SerialUnicodeString(ref growUp);
        w.SerialUnicodeString(ref empty);
        ZenraLix.MemStream r = new ZenraLix.MemStream(w.Buffer(), 4 + w.Length(), false);
        BellaZo.TitleSheet sheet = new BellaZo.TitleSheet();
        Assert.True(sheet.Serial(ref r));
        sheet.sheetID = new BellaZo.SheetID();
        sheet.sheetID.BuildSheetID(id, sheetName);
        return sheet;
    }

    // A second growth title (title.elder, 1902) listed after the first: chosen and worn, the
    // server's answer keeps it chosen, so the button hides it and, pressed again, asks for it, not
    // for the first row's title.
    [Fact]
    public void TitleWornFromTheSecondRowStaysChosenAsTheServerAnswers()
    {
        GameServer server = TestSupport.EnterWorld();
        TestSupport.Press("main_interface_panel", "head_panel/HAnchor/Window/b1");
        GameUIPanelBase background = TestSupport.Open("property_background_panel", "CPropertyBackgroundPanel");
        TestSupport.Click(background.gameObject, "rAnchor/Tab1");
        GameUIPanelBase property = Open<GameUIPanelBase>("property_property_panel");
        TestSupport.Click(property.gameObject, "cAnchor/Window/information/Btn1");
        GameUIPanelBase titles = Open<GameUIPanelBase>("property_title_panel");
        List<BellaZo.TitleSheet> growth = TitleManager.GetInstance().GetTypeSheetsMap()[(int)EPropertyTitleType.EPropertyTitleType_CZ];
        BellaZo.TitleSheet elder = GrowthTitle(1902, "title.elder", "Elder");
        growth.Add(elder);
        try
        {
            // The title button again: the list shows both titles.
            TestSupport.Click(property.gameObject, "cAnchor/Window/information/Btn1");
            Transform rows = titles.transform.Find("Anchor/Window/ListView");
            Assert.True(TestSupport.StepUntil(() => rows.Find("1") != null && rows.Find("1").gameObject.activeSelf));
            UICamera.Notify(rows.Find("1").gameObject, "OnClick", null);
            TestSupport.StepUntil(() => false, 3);
            Assert.Equal("Deactive", Text(titles, "Anchor/Window/use/Label"));

            TestSupport.Click(titles.gameObject, "Anchor/Window/use");
            // The sheet id 1902 (0x76E).
            Assert.Equal("TITLE:USE 0000076e00", server.WaitFor("TITLE:USE"));
            server.SendGeneric("TITLE:ACTIVE", w =>
            {
                uint sheetId = 1902, remain = 0;
                bool active = true, worn = true;
                w.Serial(ref sheetId);
                w.Serial(ref active);
                w.Serial(ref worn);
                w.Serial(ref remain);
            });
            Assert.True(TestSupport.StepUntil(() => TitleManager.GetInstance().GetTitleStateInfoBySheetId(1902) != null));
            TestSupport.StepUntil(() => false, 10);
            Assert.Equal("Hide", Text(titles, "Anchor/Window/use/Label"));
            TestSupport.Click(titles.gameObject, "Anchor/Window/use");
            Assert.Equal("TITLE:USE 0000076e00", server.WaitFor("TITLE:USE"));
        }
        finally
        {
            growth.Remove(elder);
            TestSupport.Close("property_title_panel");
            TestSupport.Close("property_property_panel");
            TestSupport.Close("property_background_panel");
        }
    }
}
