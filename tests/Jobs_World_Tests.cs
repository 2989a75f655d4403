using System.Collections.Generic;
using Common;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZenraLix;
using ZentaRix;

// The jobs of the world, each from the main game state as the start test reaches it: the
// panel opened as the game opens it, its action pressed as UICamera presses it, the request read off
// the stand-in server, the server's reply delivered over the connection (NetManager.OnNewMessage).
[Collection("Engine")]
public class Jobs_World_Tests
{
    // The texts shown on the screen's message board since the last call (ActivityWorld.Shown).
    static List<string> Messages()
    {
        return new List<string>(ActivityWorld.Shown().Split('\n'));
    }

    // The shown row of a main-screen list whose link label (l1) holds the given text.
    internal static GameObject TrackedRow(string list, string text)
    {
        foreach (Transform row in TestSupport.Find("main_interface_panel", list).transform)
        {
            ExUIRichLabel label = row.gameObject.activeSelf ? ObjectCommon.GetChildComponent<ExUIRichLabel>(row.gameObject, "l1") : null;
            if (label != null && label.text != null && label.text.Contains(text)) return row.gameObject;
        }
        return null;
    }

    static int ListedQuests()
    {
        int shown = 0;
        foreach (Transform row in TestSupport.Find("task_panel", "cAnchor/List/sv/ListView/items").transform)
            if (row.gameObject.activeSelf) shown++;
        return shown;
    }

    static List<string> ListedTitles()
    {
        List<string> titles = new List<string>();
        foreach (Transform row in TestSupport.Find("task_panel", "cAnchor/List/sv/ListView/items").transform)
            if (row.gameObject.activeSelf) titles.Add(row.Find("name").GetComponent<UILabel>().text);
        return titles;
    }

    static bool QuestRowSelected()
    {
        foreach (Transform row in TestSupport.Find("task_panel", "cAnchor/List/sv/ListView/items").transform)
            if (row.gameObject.activeSelf && row.Find("select").gameObject.activeSelf) return true;
        return false;
    }

    // A fight report kills the user (its data set id as the server gave it) and the server offers a
    // respawn (DEATH:T3_RESPAWN_INFO); without auto battle the user chooses on resurrection_panel,
    // whose choice goes out as Respawn_Request; a refused respawn is reported.
    [Fact]
    public void DeathOffersRespawnAndTheChoiceReachesTheServer()
    {
        GameServer server = TestSupport.EnterWorld();
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        TestSupport.Deliver(EDalrotecMessageId.MSG_FightReport_Notice, Jobs_Combat_Tests.Report(Jobs_Combat_Tests.Unit(EFightAction.Dead, user.GetDatasetId())));
        Assert.True(user.EntityIsDead());
        server.SendGeneric("DEATH:T3_RESPAWN_INFO", s =>
        {
            uint sheet = 0; byte count = 0, payed = 1, total = 3, point = 1, moneyType = 1; int money = 20;
            s.Serial(ref sheet); s.Serial(ref count); s.Serial(ref payed); s.Serial(ref total);
            s.Serial(ref point); s.Serial(ref moneyType); s.Serial(ref money);
        });
        Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("resurrection_panel")));
        Assert.Equal("20", TestSupport.Find("resurrection_panel", "Anchor/Window/cost").GetComponent<UILabel>().text);
        Assert.Equal("1/3", TestSupport.Find("resurrection_panel", "Anchor/Window/times").GetComponent<UILabel>().text);

        TestSupport.Press("resurrection_panel", "Anchor/Window/b_backcity");
        Assert.Equal("MSG_Respawn_Request 1=1", server.WaitFor("MSG_Respawn_Request"));
        Assert.False(TestSupport.Visible("resurrection_panel"));

        server.SendProto(EDalrotecMessageId.MSG_Respawn_Response, new PBMsgRespawnResponse { ret_code = 0 });
        Assert.True(TestSupport.StepUntil(() => Messages().Exists(m => m.Contains("Respawn Error"))));
        // The death flag lapses by itself (DeadFlagResetInterval), as the mode never turned to DEATH.
        Assert.True(TestSupport.StepUntil(() => !user.EntityIsDead()));
    }

    static PBQuest Quest(uint id, bool mayGiveUp)
    {
        return new PBQuest
        {
            quest_id = id,
            quest_type = (uint)enQuestType.MISSION_TYPE_ZHENGZHUAN,
            quest_state = (uint)enQuestState.enAccepted,
            may_giveup = mayGiveUp,
            goal = new PBGoal(),
        };
    }

    static void SendQuests(GameServer server, uint op, params PBQuest[] quests)
    {
        PBQuestChangeResponse rsp = new PBQuestChangeResponse { ret_code = 1, op_type = op };
        rsp.quest_list.AddRange(quests);
        server.SendProto(EDalrotecMessageId.MSG_QuestAccepted_Response, rsp);
    }

    // The quest list comes from the server; task_panel (window 2) lists the main quests on its first
    // tab and selects the first;
    // giving it up sends QuestAbandon_Request, and the server's delete empties the list.
    [Fact]
    public void TaskPanelListsTheQuestsAndGivesUpTheChosenOne()
    {
        GameServer server = TestSupport.EnterWorld();
        SendQuests(server, 0, Quest(101, true));
        TestSupport.Menu(2);
        Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("task_panel")));
        TestSupport.Press("task_panel", "rAnchor/Tab0");
        Assert.True(TestSupport.StepUntil(() => ListedQuests() == 1 && QuestRowSelected()));
        TestSupport.StepUntil(() => false, 5); // the row's selection reaches the panel as GERefreshTaskUI
        Assert.True(TestSupport.Find("task_panel", "cAnchor/P0/Btn1").activeSelf);
        TestSupport.Press("task_panel", "cAnchor/P0/Btn1");
        Assert.Equal("MSG_QuestAbandon_Request 1=101", server.WaitFor("MSG_QuestAbandon_Request"));

        SendQuests(server, 2, Quest(101, true));
        Assert.True(TestSupport.StepUntil(() => TestSupport.Find("task_panel", "cAnchor/none").activeSelf));
        GameUIManager.instance.CloseWindowToRollback("task_panel");
    }

    // A quest the server marks as not to be given up: its give-up button is hidden and a press sends nothing.
    [Fact]
    public void AQuestThatMayNotBeGivenUpIsKept()
    {
        GameServer server = TestSupport.EnterWorld();
        SendQuests(server, 0, Quest(102, false));
        TestSupport.Menu(2);
        Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("task_panel")));
        TestSupport.Press("task_panel", "rAnchor/Tab0");
        Assert.True(TestSupport.StepUntil(() => TestSupport.Find("task_panel", "cAnchor/P0").activeSelf && !TestSupport.Find("task_panel", "cAnchor/P0/Btn1").activeSelf));
        TestSupport.Press("task_panel", "cAnchor/P0/Btn1");
        Assert.Throws<System.TimeoutException>(() => server.WaitFor("MSG_QuestAbandon_Request", 50));
        SendQuests(server, 2, Quest(102, false));
        GameUIManager.instance.CloseWindowToRollback("task_panel");
    }

    // An activity quest ready to hand in, the only one: task_panel opened without a tab lists it on
    // the activity tab.
    [Fact]
    public void TaskPanelOpensOnTheActivityTabForAnActivityQuestReadyToHandIn()
    {
        GameServer server = TestSupport.EnterWorld();
        PBQuest quest = Quest(103, true);
        quest.quest_type = (uint)enQuestType.MISSION_TYPE_HUODONG;
        quest.quest_state = (uint)enQuestState.enCommitted;
        quest.quest_title = "Lantern Night";
        PBQuestChangeResponse rsp = new PBQuestChangeResponse { ret_code = 1, op_type = 0 };
        rsp.quest_list.Add(quest);
        TestSupport.Deliver(EDalrotecMessageId.MSG_QuestAccepted_Response, rsp);
        TestSupport.Menu(2);
        Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("task_panel")));
        Assert.True(TestSupport.StepUntil(() => ListedQuests() == 1 && ListedTitles().Contains("Lantern Night"), 50));
        SendQuests(server, 2, quest);
        GameUIManager.instance.CloseWindowToRollback("task_panel");
    }

    // The skills come from the server (SkillInfo_Notice) over the shipped battle config's school list;
    // the head button opens property_background_panel (window 0), its skill tab the skill rows; a
    // row's level-up sends SkillLvUp_Request, the reply raises the level; the next level costs more
    // money than the user has, so its button sends nothing.
    [Fact]
    public void SkillPanelLevelsUpASkillUntilMoneyRunsShort()
    {
        GameServer server = TestSupport.EnterWorld();
        BattleModule.SkillManager skills = Singleton<BattleModule.SkillManager>.GetInstance();
        PBSkillInfoNotice notice = new PBSkillInfoNotice { school = 1, skills = new PBAllSkill() };
        notice.skills.initiative.Add(new PBSkillInfo { skill_secial_id = 1001, level = 0 });
        server.SendProto(EDalrotecMessageId.MSG_SkillInfo_Notice, notice);
        Assert.True(TestSupport.StepUntil(() => skills.m_InitiativeSkillList.Count == 1));

        TestSupport.Menu(0);
        Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("property_background_panel")));
        TestSupport.Press("property_background_panel", "rAnchor/Tab2");
        const string row = "Anchor/Window1/LIst/Tasble/Skill0";
        Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("property_skill_panel") && ObjectCommon.GetChild(GameUIManager.instance.GetWindow("property_skill_panel").gameObject, row, false) != null));
        TestSupport.Press("property_skill_panel", row + "/Btn0");
        Assert.Equal("MSG_SkillLvUp_Request 1=1001", server.WaitFor("MSG_SkillLvUp_Request"));

        server.SendProto(EDalrotecMessageId.MSG_SkillLvUp_Response, new PBMsgSkillLvUpResponse { ret_code = 1, info = new PBSkillInfo { skill_secial_id = 1001, level = 1 } });
        Assert.True(TestSupport.StepUntil(() => skills.m_InitiativeSkillList[0].level == 1));
        Assert.True(TestSupport.StepUntil(() => !TestSupport.Find("property_skill_panel", row + "/Btn0").GetComponent<BoxCollider>().enabled));
        TestSupport.Press("property_skill_panel", row + "/Btn0");
        Assert.Throws<System.TimeoutException>(() => server.WaitFor("MSG_SkillLvUp_Request", 50));
        GameUIManager.instance.CloseWindowToRollback("property_background_panel");
    }

    // The settings window (menu 108), shown on its first tab (its quality settings reach the level
    // camera's bloom first), then on its auto-battle tab (b2): the respawn option shown ticked
    // (fuhuo1 at the point, fuhuo2 paid where the user fell), then the one given ticked, and the
    // potions as given: drunk (notes1) at HP under the level (setting1), bought when none is held
    // (notes2); the window closed keeps them (AutoBattlePanel.OnDisable). Returns the potions as
    // they were shown.
    static (bool use, bool buy, float level) ChooseAutoRespawn(string option, string shownTicked, (bool use, bool buy, float level) potions)
    {
        TestSupport.Menu(108);
        GameUIPanelBase options = TestSupport.Open("option_panel", "COptionPanel");
        Transform page = options.transform.Find("Anchor/Window/p2");
        Assert.False(page.gameObject.activeSelf);
        TestSupport.Click(options.gameObject, "Anchor/Window/b2");
        Assert.True(page.gameObject.activeInHierarchy);
        Assert.True(page.Find(shownTicked).GetComponent<UIToggle>().value);
        TestSupport.Click(page.gameObject, option);
        UIToggle use = page.Find("notes1").GetComponent<UIToggle>(), buy = page.Find("notes2").GetComponent<UIToggle>();
        UISlider level = page.Find("setting1/slider").GetComponent<UISlider>();
        (bool use, bool buy, float level) shown = (use.value, buy.value, level.value);
        use.value = potions.use;
        buy.value = potions.buy;
        level.value = potions.level;
        GameUIManager.instance.CloseWindowToRollback("option_panel");
        TestSupport.Steps(3);
        return shown;
    }

    // The battle interface's hang-up button starts auto battle where the map allows it (map_auto_battle_config)
    // and tells the server; a respawn offered then is taken by auto battle as the settings page chose it
    // (the paid respawn where the user fell, instead of the default at the point) without opening
    // resurrection_panel; on this map (not the main city) the user's HP falling under the page's potion
    // level buys the potion (medicine.xml) when none is held, and drinks it when one is; the user's pet
    // under the pet's potion level has one bought for it too; a second press stops it.
    [Fact]
    public void AutoBattleStartsFromTheBattleInterfaceAndTakesTheOfferedRespawn()
    {
        GameServer server = TestSupport.EnterWorld();
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        int hp = user.GetCurShowHp(), maxHp = user.GetCurShowMaxHp();
        Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("battle_interface_panel")));
        (bool use, bool buy, float level) potions = ChooseAutoRespawn("fuhuo2", "fuhuo1", (true, true, 0.5f));
        TestSupport.Press("battle_interface_panel", "menu_panel/Btn0");
        Assert.Equal("MSG_CLIENT_AUTOBATTLE_Request 1=1", server.WaitFor("MSG_CLIENT_AUTOBATTLE_Request"));
        try
        {
            server.SendGeneric("DEATH:T3_RESPAWN_INFO", s =>
            {
                uint sheet = 0; byte count = 0, payed = 0, total = 3, point = 1, moneyType = 1; int money = 20;
                s.Serial(ref sheet); s.Serial(ref count); s.Serial(ref payed); s.Serial(ref total);
                s.Serial(ref point); s.Serial(ref moneyType); s.Serial(ref money);
            });
            Assert.Equal("DEATH:T3_RESPAWN 0001", server.WaitFor("DEATH:T3_RESPAWN", 5000));
            Assert.False(TestSupport.Visible("resurrection_panel"));

            // No potion held, HP at 30%: one is bought from shop 1 (shop_id ZigZag), the goods
            // by its sheet name, one of them, at the buy type the page keeps (sel_index ZigZag).
            ItemsWorld.Bag(2, 0);
            Joins_Tests.ServerGivesUserHp(server, user, 300, 1000);
            Assert.Equal("MSG_ShopGoodsBuy_Request 1=2 2={3=1 6=\"potion.sitem\" 7=" + 2 * PlayerPrefs.GetInt("ss.BuyMedicineSelIndex") + "}", server.WaitFor("MSG_ShopGoodsBuy_Request"));
            // One held (bag slot 0, which goes as the field left out), HP at 20%: one of it is used.
            ItemsWorld.Bag(2, 0, 2);
            Joins_Tests.ServerGivesUserHp(server, user, 200, 1000);
            Assert.Equal("MSG_ItemUse_Request 2=1", server.WaitFor("MSG_ItemUse_Request"));

            // The user's pet (active, then in the world) at 20% HP, under the pet's potion level, with
            // none held: one is bought for it.
            server.SendProto(EDalrotecMessageId.MSG_PetAcitve_Response, new PBPetActiveResponse { ret_code = 1, entity_id = 12 });
            Assert.True(TestSupport.StepUntil(() => PetManager.GetInstance().m_PetActiveId == 12));
            PetEntity pet = PetsWorld.Summoned(server, 12, 5);
            ItemsWorld.Bag(2, 0);
            Joins_Tests.ServerGivesProperty(server, pet, EntityPropertyID.BarsHp, (200L << 32) | 1000);
            Assert.StartsWith("MSG_ShopGoodsBuy_Request 1=2 2={3=1 6=\"potion.sitem\"", server.WaitFor("MSG_ShopGoodsBuy_Request"));
        }
        finally
        {
            server.SendProto(EDalrotecMessageId.MSG_PetDeacitve_Response, new PBPetDeactiveResponse { ret_code = 1 });
            PetsWorld.Gone(server);
            TestSupport.Press("battle_interface_panel", "menu_panel/Btn0");
            ChooseAutoRespawn("fuhuo1", "fuhuo2", potions);
            ItemsWorld.Bag(2, 0);
            Joins_Tests.ServerGivesUserHp(server, user, hp, maxHp);
        }
        Assert.Equal("MSG_CLIENT_AUTOBATTLE_Request", server.WaitFor("MSG_CLIENT_AUTOBATTLE_Request"));
    }

    // Without auto battle the settings page's potions are not taken: the user's pet under the pet's
    // potion level, with none held and buying on, has none bought for it.
    [Fact]
    public void PetUnderItsPotionLevelBuysNothingWithoutAutoBattle()
    {
        GameServer server = TestSupport.EnterWorld();
        Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("battle_interface_panel")));
        (bool use, bool buy, float level) potions = ChooseAutoRespawn("fuhuo2", "fuhuo1", (true, true, 0.5f));
        try
        {
            server.SendProto(EDalrotecMessageId.MSG_PetAcitve_Response, new PBPetActiveResponse { ret_code = 1, entity_id = 12 });
            Assert.True(TestSupport.StepUntil(() => PetManager.GetInstance().m_PetActiveId == 12));
            PetEntity pet = PetsWorld.Summoned(server, 12, 5);
            ItemsWorld.Bag(2, 0);
            int bought = ActivityWorld.Count(server, "MSG_ShopGoodsBuy_Request");
            Joins_Tests.ServerGivesProperty(server, pet, EntityPropertyID.BarsHp, (200L << 32) | 1000);
            TestSupport.Steps(30);
            Assert.Equal(bought, ActivityWorld.Count(server, "MSG_ShopGoodsBuy_Request"));
        }
        finally
        {
            server.SendProto(EDalrotecMessageId.MSG_PetDeacitve_Response, new PBPetDeactiveResponse { ret_code = 1 });
            PetsWorld.Gone(server);
            ChooseAutoRespawn("fuhuo1", "fuhuo2", potions);
        }
    }

    // A skill the server lists as equipped in slot 1 (SkillInfo_Notice) sits on the battle interface's
    // second skill button (Skill1, "it1"); pressing it uses the skill, which goes to the server as
    // UseSkill_Request with the skill's id (suite 1001).
    [Fact]
    public void SkillButtonUsesTheEquippedSkill()
    {
        GameServer server = TestSupport.EnterWorld();
        Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("battle_interface_panel")));
        PBSkillInfoNotice notice = new PBSkillInfoNotice { school = 1, skills = new PBAllSkill() };
        notice.skills.initiative.Add(new PBSkillInfo { skill_secial_id = 1001, level = 1 });
        notice.skills.equips.Add(new PBSkillEquip { skill_secial_id = 1001, slot_idx = 1 });
        server.SendProto(EDalrotecMessageId.MSG_SkillInfo_Notice, notice);
        try
        {
            Assert.True(TestSupport.StepUntil(() => Singleton<BattleModule.SkillManager>.GetInstance().GetSingleSkillLogic(1) != null));
            TestSupport.StepUntil(() => false, 5); // the skill reaches its button as GEShortcutDBInitFinish
            TestSupport.Press("battle_interface_panel", "menu_panel/SAnchor/Window/dungeon/it1/b1");
            // suite_id is a zigzag field: 2002 is 1001.
            Assert.StartsWith("MSG_UseSkill_Request 1=2002 ", server.WaitFor("MSG_UseSkill_Request"));
        }
        finally
        {
            // An empty equip list keeps the last one (SkillManager.Init): the skill goes back off the buttons to slot 0.
            notice.skills.equips[0].slot_idx = 0;
            server.SendProto(EDalrotecMessageId.MSG_SkillInfo_Notice, notice);
            TestSupport.StepUntil(() => Singleton<BattleModule.SkillManager>.GetInstance().GetSingleSkillLogic(1) == null);
        }
    }

    // A quest accepted with a story (acc_cinema_id) plays its cutscene (cinema_config, the cutscene
    // bundle) over story_panel; the story's skip button ends it and the end goes to the server as
    // DungeonStoryOp_Request (op Finish).
    [Fact]
    public void AcceptedQuestPlaysItsStoryAndSkippingItReportsTheEnd()
    {
        GameServer server = TestSupport.EnterWorld();
        PBQuest quest = Quest(103, true);
        quest.acc_cinema_id = 1;
        SendQuests(server, 1, quest);
        Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("story_panel")));
        TestSupport.Press("story_panel", "Anchor_TopRight/Window/btn");
        // op 2 (Finish); the story's id goes as -1, EndCutscene having dropped the config before Clear reads it.
        Assert.Equal("MSG_DungeonStoryOp_Request 1=2 2=-1", server.WaitFor("MSG_DungeonStoryOp_Request"));
        Assert.True(TestSupport.StepUntil(() => !TestSupport.Visible("story_panel")));
        SendQuests(server, 2, quest);
    }

    // A cutscene's LUT event (SetColorCorrectionLutEvent) gives the main camera's death grayscale its
    // ramp texture, the cutscene's own; the grayscale taken off again (ScreenEffectManager, None)
    // leaves that texture whole for the cutscene's next play.
    [Fact]
    public void GrayscaleTakenOffLeavesTheCutscenesRampTexture()
    {
        TestSupport.EnterWorld();
        GameObject camera = Camera.main.gameObject;
        ScreenEffectManager effects = Singleton<ScreenEffectManager>.GetInstance();
        Texture2D ramp = new Texture2D(4, 4);
        GameObject item = new GameObject("set_lut");
        try
        {
            effects.SetScreenEffect(EmScreenEffect.Death);
            CinemaDirector.SetColorCorrectionLutEvent lut = item.AddComponent<CinemaDirector.SetColorCorrectionLutEvent>();
            lut.tex = ramp;
            lut.Value = true;
            lut.Trigger(camera);
            Assert.Same(ramp, camera.GetComponent<GrayscaleEffect>().textureRamp);

            effects.SetScreenEffect(EmScreenEffect.None);
            TestSupport.Steps(2);
            Assert.Null(camera.GetComponent<GrayscaleEffect>());
            Assert.True(ramp);
        }
        finally
        {
            effects.SetScreenEffect(EmScreenEffect.None);
            Object.Destroy(item);
        }
    }

    // A quest not yet taken is tracked on the main screen with a travel link to its giver (<E=28,…>, GEUIFindPath);
    // the giver stands on another map, so a click on the row asks the server for the way (PathFind_Request),
    // and the way's option on this map sends the user walking there.
    [Fact]
    public void TrackedQuestLinkAsksTheWayAndTheAnswerMovesTheUser()
    {
        GameServer server = TestSupport.EnterWorld();
        Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("main_interface_panel")));
        PBNPCInfoList npcs = new PBNPCInfoList();
        npcs.npc_info.Add(new PBNPCInfo { npc_alias = 7001, map_id = 2, pos_x = 5000, pos_y = 6000, npc_name = "Giver" });
        server.SendProto(EDalrotecMessageId.MSG_NPCInfo_Response, npcs);
        PBQuest quest = Quest(104, true);
        quest.quest_state = (uint)enQuestState.enCanAccept;
        quest.npc_accept = 7001;
        SendQuests(server, 0, quest);
        GameObject row = null;
        Assert.True(TestSupport.StepUntil(() => (row = TrackedRow("quest_tracking_panel/Anchor/Window/TaskList/sv/ExUIGrid/ExUIDragPanelContents/lv1", "<E=28,2,5000,6000,104,")) != null));
        Vector3 from = Singleton<EntityManager>.GetInstance().GetUserEntity().GetPosition();
        try
        {
            UICamera.Notify(row, "OnClick", null);
            // Zigzag fields, shown as sent: path type 2, from map 1 to map 2.
            Assert.Equal("MSG_PathFind_Request 1=4 2=2 3=4", server.WaitFor("MSG_PathFind_Request"));

            PBMsgPathFindNode node = new PBMsgPathFindNode { map_id = (int)GameServer.StartMap };
            node.path_options.Add(new PBMsgPathFindOption { npc_id = 7002, pos_x = GameServer.StartX + 4000, pos_y = GameServer.StartY });
            PBMsgPathFindResponse way = new PBMsgPathFindResponse { ret_code = 1 };
            way.path_nodes.Add(node);
            server.SendProto(EDalrotecMessageId.MSG_PathFind_Response, way);
            Assert.True(TestSupport.StepUntil(() => (Singleton<EntityManager>.GetInstance().GetUserEntity().GetPosition() - from).magnitude > 0.5f));
        }
        finally
        {
            AIController.GetInstance().Stop();
            SendQuests(server, 2, quest);
        }
    }

    // Another player the server creates beside the user bears the name its record gives him: on
    // his head bar, and in the target window once he is selected, also when selected in the frame
    // his model is loaded again: two players come into view together (EntityVisibilityManager shows
    // both, PlayerEntity.OnShowObj drops their stand-in models) and the second one's model is made
    // a frame after the first's (CharacterSpawnManagerEx takes one a frame). The server's update of
    // the selected player's level (TARGET:BARS:LEVEL) shows in the target window.
    [Fact]
    public void AnotherPlayerBearsHisNameOnHisHeadBarAndInTheTargetWindowWithHisNewLevel()
    {
        GameServer server = TestSupport.EnterWorld();
        EntityManager entities = Singleton<EntityManager>.GetInstance();
        UserEntity user = entities.GetUserEntity();
        const byte Slot = 41, Other = 40;
        int x = 0, y = 0, z = 0;
        Vector3 at = user.GetPosition();
        GameClient.ClientPosToServerPos(at.x + 1f, at.y, at.z, ref x, ref y, ref z);
        try
        {
            // Their data sets and the player sheet (property 4), their looks (12: the model, which
            // the head bar waits for) and names.
            server.SendVisualProperties(Other, x, y, new Dictionary<byte, long> { { 4, (4662L << 32) | GameServer.PlayerSheetId }, { 12, 0 } }, "Bob");
            server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long> { { 4, (4661L << 32) | GameServer.PlayerSheetId }, { 12, 0 } }, "Ann");
            Assert.True(TestSupport.StepUntil(() => entities.GetEntity(Slot) is PlayerEntity && UIHeadInfoPanelEx.instance.IsHasHeadInfo(Slot)));
            ExUIRichLabel bar = ObjectCommon.GetChild(UIHeadInfoPanelEx.GetHeadRoot(), "HeadBar_" + Slot + "/r1", false).GetComponent<ExUIRichLabel>();
            Assert.Contains(">Ann<", bar.text);
            EntityCL ann = entities.GetEntity(Slot);
            Assert.True(TestSupport.StepUntil(() => ann.IsLoading));
            Singleton<UserController>.GetInstance().ProcessTarget(Slot);
            Assert.Equal(Slot, user.Selection);
            ExUIRichLabel target = TestSupport.Find("battle_interface_panel", "head_panel/ToprightAnchor/normal/l1").GetComponent<ExUIRichLabel>();
            Assert.True(TestSupport.StepUntil(() => target.text == "Ann"));
            Assert.True(server.SendDatabase(("TARGET:BARS:LEVEL", 23)));
            UILabel level = TestSupport.Find("battle_interface_panel", "head_panel/ToprightAnchor/normal/l2").GetComponent<UILabel>();
            Assert.True(TestSupport.StepUntil(() => level.text == "23"));
        }
        finally
        {
            server.SendDatabase(("TARGET:BARS:LEVEL", 0));
            server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long>(), null, 0, 2);
            server.SendVisualProperties(Other, x, y, new Dictionary<byte, long>(), null, 0, 2);
            TestSupport.StepUntil(() => entities.GetEntity(Slot) == null && entities.GetEntity(Other) == null);
            user.Selection = 255;
        }
    }

    // PANEL:IMPULSE_ACTION from the server is handed on as GEUIAction ("panel-id action") to GameUIManager.
    [Fact]
    public void ServerPanelImpulseRaisesTheUIAction()
    {
        GameServer server = TestSupport.EnterWorld();
        List<string> seen = new List<string>();
        ClientEventManager.VoidDelegate listen = e => { string p = string.Empty; e.GetParameterString(ref p); seen.Add(p); };
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUIAction, listen);
        try
        {
            server.SendGeneric("PANEL:IMPULSE_ACTION", s =>
            {
                ulong panel = 4; uint action = (uint)TClientPanelAction.OpenPanel;
                s.Serial(ref panel); s.Serial(ref action);
            });
            Assert.True(TestSupport.StepUntil(() => seen.Count > 0));
            Assert.Equal("4 0", seen[0]);
        }
        finally
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEUIAction, listen);
        }
    }
}
