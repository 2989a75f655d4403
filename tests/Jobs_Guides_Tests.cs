using System.Collections.Generic;
using Common;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// Guides, gathering and the battlefield, from the main game state (TestSupport.EnterWorld): the
// server's dungeon guide event leading the user step by step through the battlefield board
// (guide_config), or opening a notice of the beginner lesson; a harvestable creature (herb.creature,
// 3700) gathered for its collect time, and a quest item with a using time (scroll.sitem, 3710) used
// through the same progress; the battlefield (map 3700, battlefield.dungeon), whose main screen
// shows the board with the server's ranking, left by the battle interface's exit.
[Collection("Engine")]
public class Jobs_Guides_Tests
{
    const ushort Battlefield = 3700;

    static string Text(Transform root, string path)
    {
        return root.Find(path).GetComponent<UILabel>().text;
    }

    static string RichText(Transform root, string path)
    {
        return root.Find(path).GetComponent<ExUIRichLabel>().text;
    }

    // The server moves the user onto the battlefield, whose main screen shows the board in place of
    // the quest tracking; the body runs there, then the user is moved back to the start map.
    static void OnTheBattlefield(System.Action<GameUIPanelBase> body)
    {
        try
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_Teleport_Inform, new PBCharPosition { map_id = Battlefield, x = GameServer.StartX, y = GameServer.StartY });
            Assert.True(TestSupport.StepUntil(() => Singleton<GameStateManager>.GetInstance().GetCurrentStateType() == GameStateType.EMainGame
                && TestSupport.Visible("main_interface_panel"), 3000));
            body(TestSupport.Open("battle_dungeon_panel", "UIBattleDungeonPanel"));
        }
        finally
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_Teleport_Inform, new PBCharPosition { map_id = GameServer.StartMap, x = GameServer.StartX, y = GameServer.StartY });
            Assert.True(TestSupport.StepUntil(() => Singleton<GameStateManager>.GetInstance().GetCurrentStateType() == GameStateType.EMainGame
                && TestSupport.Visible("main_interface_panel"), 3000));
            TestSupport.Close("battle_dungeon_panel");
        }
    }

    // The server's dungeon guide (event PBDUNGEON_EVENT_GUIDE, its first int not 0) names two steps
    // of guide_config: the focus window points at the board's ranking button with the first step's
    // text; pressed, the ranking slides in and the focus moves to the enemy button with the second
    // step's text; pressed, the enemy choice opens and the guide is over.
    [Fact]
    public void DungeonGuideLeadsThroughTheBattlefieldBoardToItsEnd()
    {
        TestSupport.EnterWorld();
        OnTheBattlefield(board =>
        {
            try
            {
                PBMsgDungeonClientEventNotice guide = new PBMsgDungeonClientEventNotice { event_id = (int)PBDungeonClientEvent.PBDUNGEON_EVENT_GUIDE };
                guide.param_int.Add(1);
                guide.param_string.Add("battle_rank;battle_enemy");
                TestSupport.Deliver(EDalrotecMessageId.MSG_DungeonClientEvent_Notice, guide);
                Transform focus = TestSupport.Open("guide_focus_panel", "CFocusPanel").transform;
                Assert.Equal("Show the ranking", Text(focus, "Anchor/Window/tips0/l"));

                Transform ranking = board.transform.Find("Anchor/Window/lv1");
                TestSupport.Click(board.gameObject, "Anchor/Window/b1");
                Assert.True(TestSupport.StepUntil(() => ranking.localPosition.x == -300f, 60));
                Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("guide_focus_panel") && Text(focus, "Anchor/Window/tips0/l") == "Pick an enemy"));

                // The server's standings list the user alone: no enemy to list.
                PBBattlefieldStatInform alone = new PBBattlefieldStatInform { victory_score = 300 };
                alone.stat_info.Add(new PBBattlefieldStatInfo { char_id = Singleton<EntityManager>.GetInstance().GetUserEntity().GetDatasetId(), char_name = "Hero", char_camp_id = 3 });
                TestSupport.Deliver(EDalrotecMessageId.MSG_BtlStat_Inform, alone);
                TestSupport.Click(board.gameObject, "Anchor/Window/b_select");
                Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("skill_select_panel")));
                // No enemy to list: the empty list's note shows static_string's text for its fallback key, as
                // the game's lookup (GalsaTix.StringManagerParser, an internal class, so reached by name) gives it.
                System.Type strings = typeof(BellaZo.EntitySheet).Assembly.GetType("GalsaTix.StringManagerParser", true);
                object parser = strings.GetMethod("instance").Invoke(null, null);
                string note = (string)strings.GetMethod("GetStaticStringVal").Invoke(parser, new object[] { "cst_no_context_0" });
                Assert.Equal(note, TestSupport.Find("skill_select_panel", "Anchor/window/none/LabelTip").GetComponent<ExUIRichLabel>().text);
                TestSupport.Steps(10);
                Assert.False(GameUIManager.instance.IsPanelVisible("guide_focus_panel"));
            }
            finally
            {
                // A guide left midway is dropped by the focus window's skip button.
                if (TestSupport.Visible("guide_focus_panel"))
                    TestSupport.Press("guide_focus_panel", "Anchor/Window/b_skip");
                TestSupport.Close("skill_select_panel");
            }
        });
    }

    // The function states as a login starts them (UIController.Reset, as T3MemoryManager's reset
    // calls it): the next notice is the first.
    static void FunctionStatesAsAtLogin()
    {
        System.Type controller = typeof(BellaZo.EntitySheet).Assembly.GetType("UIController", true);
        object instance = typeof(Singleton<>).MakeGenericType(controller).GetMethod("GetInstance", System.Type.EmptyTypes).Invoke(null, null);
        controller.GetMethod("Reset").Invoke(instance, null);
    }

    // The first function states after a login open windows in two segments (5 and 70): they are
    // only reported, no function guide begins for any of them.
    [Fact]
    public void FirstFunctionStatesBeginNoGuideInAnySegment()
    {
        TestSupport.EnterWorld();
        List<int> begun = new List<int>();
        ClientEventManager.VoidDelegate seen = delegate (ClientEvent eve)
        {
            Common.Window window = Common.Window.WindowCount;
            eve.GetParameter<Common.Window>(ref window, 0);
            begun.Add((int)window);
        };
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuideExBegin, seen);
        try
        {
            FunctionStatesAsAtLogin();
            PBMsgUIOpenInfoNotice open = new PBMsgUIOpenInfoNotice();
            open.ui_state.Add(1L << 5);
            open.ui_state.Add(1L << 6);
            TestSupport.Deliver(EDalrotecMessageId.MSG_UIOpenInfo_Notice, open);
            TestSupport.Steps(5);
            Assert.Empty(begun);
        }
        finally
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuideExBegin, seen);
            // The world's function states again (none sent), as a first notice so no guide begins.
            FunctionStatesAsAtLogin();
            TestSupport.Deliver(EDalrotecMessageId.MSG_UIOpenInfo_Notice, new PBMsgUIOpenInfoNotice());
            TestSupport.Steps(3);
        }
    }

    // On the battlefield the quest tracking gives way to the board; the server's standings list
    // every fighter by score (Ann's 50 before the user's 30) with the user's own name, kills and
    // score and both camps' scores towards the victory score; Ann of the other camp, beside the
    // user, picked from the board's enemy button, is the user's target, whose name, HP and bar the
    // board's target block shows until a new scene drops the target; the battle interface's exit,
    // confirmed, asks to leave the dungeon.
    [Fact]
    public void BattlefieldBoardShowsTheRankingThePickedEnemyAndItsExitLeaves()
    {
        GameServer server = TestSupport.EnterWorld();
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        uint me = user.GetDatasetId();
        const byte Slot = 45;
        int x = 0, y = 0, z = 0;
        OnTheBattlefield(board =>
        {
            Assert.False(TestSupport.Find("main_interface_panel", "quest_tracking_panel").activeSelf);
            PBBattlefieldStatInform stat = new PBBattlefieldStatInform { victory_score = 300 };
            stat.stat_info.Add(new PBBattlefieldStatInfo { char_id = me, char_name = "Hero", char_camp_id = 3, char_kills = 2, char_score = 30 });
            stat.stat_info.Add(new PBBattlefieldStatInfo { char_id = 4661, char_name = "Ann", char_camp_id = 4, char_kills = 4, char_score = 50 });
            stat.camp_info.Add(new PBBattlefieldCampInfo { camp_id = 3, score = 30 });
            stat.camp_info.Add(new PBBattlefieldCampInfo { camp_id = 4, score = 50 });
            TestSupport.Deliver(EDalrotecMessageId.MSG_BtlStat_Inform, stat);

            Transform window = board.transform.Find("Anchor/Window");
            Transform rows = window.Find("lv1/sv/ExUIGrid/ExUIDragPanelContents/list");
            Assert.Equal("Ann", RichText(rows, "it1/rl1"));
            Assert.Equal("4", RichText(rows, "it1/rl2"));
            Assert.Equal("50", RichText(rows, "it1/rl3"));
            Assert.Equal("Hero", RichText(rows, "it2/rl1"));
            Assert.Equal("Hero", Text(window, "lv1/l1"));
            Assert.Equal("2", Text(window, "lv1/l2"));
            Assert.Equal("30", Text(window, "lv1/l3"));
            Assert.Equal("30/300", RichText(board.transform, "Anchor2/Window/red/l2"));
            Assert.Equal("50/300", RichText(board.transform, "Anchor2/Window/blue/l2"));

            try
            {
                Vector3 at = user.GetPosition();
                GameClient.ClientPosToServerPos(at.x + 1f, at.y, at.z, ref x, ref y, ref z);
                server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long> { { 4, (4661L << 32) | GameServer.PlayerSheetId }, { 12, 0 },
                    { (byte)EntityPropertyID.BarsHp, (450L << 32) | 900 } }, "Ann");
                Assert.True(TestSupport.StepUntil(() => Singleton<EntityManager>.GetInstance().GetEntity(Slot) is PlayerEntity));
                GameObject target = board.transform.Find("target").gameObject;
                Assert.False(target.activeSelf);
                TestSupport.Click(board.gameObject, "Anchor/Window/b_select");
                GameUIPanelBase enemies = TestSupport.Open("skill_select_panel", "CSkillSelectPanel");
                Assert.True(TestSupport.StepUntil(() => enemies.transform.Find("Anchor/window/listview/ListView/0") != null));
                TestSupport.Click(enemies.gameObject, "Anchor/window/style1/Btn1");
                Assert.True(TestSupport.StepUntil(() => user.Selection == Slot && target.activeSelf));
                Assert.Equal("Ann(50%)", RichText(target.transform, "name"));
                Assert.Equal(0.5f, target.transform.Find("hp").GetComponent<ExUIProgressBar>().sliderValue);
                // A new scene drops the target: no target, and the block hides.
                user.ChangedScence();
                Assert.True(TestSupport.StepUntil(() => !target.activeSelf));
            }
            finally
            {
                TestSupport.Close("skill_select_panel");
                server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long>(), null, 0, 2);
                TestSupport.StepUntil(() => Singleton<EntityManager>.GetInstance().GetEntity(Slot) == null);
                user.Selection = 255;
            }

            Jobs_Guild_Tests.Confirmed(GameUIManager.instance.GetWindow("battle_interface_panel").transform, "menu_panel/MAnchor/Window/Btn1");
            server.WaitFor("DUNGN:LEAVE");
        });
    }

    // A herb (herb.creature, 3700: harvestable, three seconds to collect) the server creates half a
    // step beside the user; tapped, it is collected where it stands (MSG_OpCollection_Request: op
    // 1, its dataset id); the server's start opens the progress, which fills a third a second and
    // closes itself when the three seconds are up.
    [Fact]
    public void HerbTappedIsGatheredForItsCollectTime()
    {
        GameServer server = TestSupport.EnterWorld();
        const byte Slot = 44;
        const uint Herb = 3700, Dataset = 4670;
        EntityManager entities = Singleton<EntityManager>.GetInstance();
        Vector3 at = entities.GetUserEntity().GetPosition();
        int x = 0, y = 0, z = 0;
        GameClient.ClientPosToServerPos(at.x + 0.5f, at.y, at.z, ref x, ref y, ref z);
        try
        {
            server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long> { { 4, ((long)Dataset << 32) | Herb } }, null);
            NPCEntity herb = null;
            Assert.True(TestSupport.StepUntil(() => (herb = entities.GetEntity(Slot) as NPCEntity) != null));
            server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long>(), null);
            Assert.True(TestSupport.StepUntil(() => herb.GetPosition().x > at.x));

            Singleton<UserController>.GetInstance().ProcessTarget(Slot);
            // ZigZag fields: op 1, the dataset id.
            Assert.Equal("MSG_OpCollection_Request 1=2 2=" + (Dataset * 2), TestSupport.Request(EDalrotecMessageId.MSG_OpCollection_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_OpCollection_Response, new PBMsgOpCollectionResponse { ret_code = 1, op_type = (int)EOpCollectType.enOpCollectType_Start, target_index = (int)Dataset });
            GameUIPanelBase collect = TestSupport.Open("collect_panel", "CCollectPanel");
            UISlider bar = collect.transform.Find("Anchor/Window/bar").GetComponent<UISlider>();
            float before = bar.value;
            TestSupport.Steps(30);
            Assert.InRange(bar.value - before, 0.3f, 0.37f);
            Assert.True(TestSupport.StepUntil(() => !GameUIManager.instance.IsPanelVisible("collect_panel"), 90));
        }
        finally
        {
            TestSupport.Close("collect_panel");
            // The server's cancel ends the collection; the herb is removed.
            TestSupport.Deliver(EDalrotecMessageId.MSG_OpCollection_Response, new PBMsgOpCollectionResponse { ret_code = 1, op_type = (int)EOpCollectType.enOpCollectType_Cancel, target_index = (int)Dataset });
            server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long>(), null, 0, 2);
            Assert.True(TestSupport.StepUntil(() => entities.GetEntity(Slot) == null));
        }
    }

    // On the battlefield the herb tapped is harvested (MSG_BtlHarvest_Request); while the server
    // reports the harvest under way, the user moving off cancels it, naming the herb's sheet (3700).
    [Fact]
    public void BattlefieldHarvestCancelNamesTheHarvestedHerb()
    {
        GameServer server = TestSupport.EnterWorld();
        const byte Slot = 46;
        const uint Herb = 3700, Dataset = 4671;
        EntityManager entities = Singleton<EntityManager>.GetInstance();
        int x = 0, y = 0, z = 0;
        OnTheBattlefield(board =>
        {
            // The server places the user at (50, 50) of the battlefield, the herb half a step beside him.
            GameClient.ClientPosToServerPos(50f, 0f, 50f, ref x, ref y, ref z);
            TestSupport.Deliver(EDalrotecMessageId.MSG_Teleport_Inform, new PBCharPosition { map_id = Battlefield, x = x, y = y });
            x += 500;
            try
            {
                server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long> { { 4, ((long)Dataset << 32) | Herb } }, null);
                NPCEntity herb = null;
                Assert.True(TestSupport.StepUntil(() => (herb = entities.GetEntity(Slot) as NPCEntity) != null));
                server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long>(), null);
                Assert.True(TestSupport.StepUntil(() => herb.GetPosition().x > 50f));

                Singleton<UserController>.GetInstance().ProcessTarget(Slot);
                TestSupport.Request(EDalrotecMessageId.MSG_BtlHarvest_Request);
                TestSupport.Deliver(EDalrotecMessageId.MSG_BtlHarvestStatus_Response, new PBBattlefieldHarvestStatusResponse { harvest_status = (int)THarvestStatus.enHarvestingStatus, harvest_time = 3 });
                Singleton<MainGame>.GetInstance().ChangeGameLogic(TAnimStateStateId.Stand, TAnimStateStateId.Run);
                Assert.Equal("MSG_BtlHarvestCancel_Request 1=" + Herb, TestSupport.Request(EDalrotecMessageId.MSG_BtlHarvestCancel_Request));
            }
            finally
            {
                TestSupport.Deliver(EDalrotecMessageId.MSG_BtlHarvestStatus_Response, new PBBattlefieldHarvestStatusResponse { harvest_status = (int)THarvestStatus.enNormalStatus });
                TestSupport.Close("collect_panel");
                server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long>(), null, 0, 2);
                Assert.True(TestSupport.StepUntil(() => entities.GetEntity(Slot) == null));
            }
        });
    }

    // A quest item with a using time (scroll.sitem, 3710: three seconds) from the quest's tracking
    // link: the use window's button opens the progress (collect_panel) instead of using it; it
    // fills for the item's three seconds, then the scroll in the bag is used (MSG_ItemUse_Request,
    // bag slot 0) and the progress closes.
    [Fact]
    public void TimedQuestItemIsUsedWhenItsProgressEnds()
    {
        GameServer server = TestSupport.EnterWorld();
        PBQuestChangeResponse quests = Jobs_Character_Tests.UseItemQuest(107, "scroll", 3710);
        ItemsWorld.Bag(2, 0, 3710);
        try
        {
            GameUIPanelBase use = Jobs_Character_Tests.UseWindowFromTheLink(quests);
            Assert.Equal("Scroll", Text(use.transform, "Anchor/Window/$l1"));
            int before = server.Received.Count;
            TestSupport.Click(use.gameObject, "Anchor/Window/btn1");
            UISlider bar = TestSupport.Open("collect_panel", "CCollectPanel").transform.Find("Anchor/Window/bar").GetComponent<UISlider>();
            Assert.False(TestSupport.Visible("use_item_panel"));
            TestSupport.Steps(45);
            Assert.InRange(bar.value, 0.45f, 0.6f);
            Assert.DoesNotContain(server.Received.GetRange(before, server.Received.Count - before), line => line.StartsWith("MSG_ItemUse_Request"));
            Assert.Equal(0ul, ItemsWorld.Field(TestSupport.Request(EDalrotecMessageId.MSG_ItemUse_Request), 1));
            Assert.True(TestSupport.StepUntil(() => !GameUIManager.instance.IsPanelVisible("collect_panel"), 10));
        }
        finally
        {
            TestSupport.Close("collect_panel");
            TestSupport.Close("use_item_panel");
            Jobs_Character_Tests.QuestDropped(quests);
        }
    }

    // The server's dungeon guide with a first int of 0 opens the notice its second int names: the
    // lesson's opening card (notice 0, ss0); its next button points at the main screen's stick
    // (the rocker notice's marker l_node), and the stick moved closes the lesson.
    [Fact]
    public void DungeonGuideNoticeOpensTheLessonUntilTheStickMoves()
    {
        TestSupport.EnterWorld();
        try
        {
            PBMsgDungeonClientEventNotice notice = new PBMsgDungeonClientEventNotice { event_id = (int)PBDungeonClientEvent.PBDUNGEON_EVENT_GUIDE };
            notice.param_int.Add(0);
            notice.param_int.Add(0);
            TestSupport.Deliver(EDalrotecMessageId.MSG_DungeonClientEvent_Notice, notice);
            GameUIPanelBase lesson = TestSupport.Open("new_guide_panel", "CNewGuidePanel");
            Assert.True(lesson.transform.Find("Anchor/Window/ss0").gameObject.activeSelf);

            TestSupport.Press("new_guide_panel", "Anchor/Window/ss0/next_btn");
            Assert.True(TestSupport.StepUntil(() => lesson.transform.Find("Anchor/Window/l_node").gameObject.activeSelf));
            EasyJoystick.On_JoystickMove(new MovingJoystick { joystickValue = new Vector2(0, 1) });
            TestSupport.Steps(2);
            EasyJoystick.On_JoystickMoveEnd(new MovingJoystick());
            Assert.True(TestSupport.StepUntil(() => !GameUIManager.instance.IsPanelVisible("new_guide_panel"), 30));
        }
        finally
        {
            TestSupport.Close("new_guide_panel");
        }
    }
}
