using System.Collections.Generic;
using Common;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// The character, settings, quest and main-screen jobs from the main game state (TestSupport.EnterWorld):
// the player window's attribute and property pages and the portrait menu, the head's battle-power
// guide; the settings window's line change, auto-battle and display settings and announcements; a
// quest item used from its tracking link; an equipment suggestion equipped, offered again on a score rise and a level-up.
[Collection("Engine")]
public class Jobs_Character_Tests
{
    static string Text(GameUIPanelBase panel, string path)
    {
        return panel.transform.Find(path).GetComponent<UILabel>().text;
    }

    // The player window from the main screen's head, on the tab given.
    internal static GameUIPanelBase PlayerPage(string tab, string page, string script)
    {
        TestSupport.Press("main_interface_panel", "head_panel/HAnchor/Window/b1");
        GameUIPanelBase background = TestSupport.Open("property_background_panel", "CPropertyBackgroundPanel");
        TestSupport.Click(background.gameObject, tab);
        return TestSupport.Open(page, script);
    }

    // The attribute page (Tab0) shows the character's name and role id; the property page (Tab1)
    // shows the HP and MP the server's property notice gives, and its tabs list the main and base
    // attributes with their values.
    [Fact]
    public void PlayerWindowShowsTheAttributesTheServerGives()
    {
        TestSupport.EnterWorld();
        try
        {
            GameUIPanelBase attributes = PlayerPage("rAnchor/Tab0", "property_attribute_panel", "CPropertyAttributePanel");
            Assert.Equal(TestSupport.CharacterName, Text(attributes, "cAnchor/Window/Show/name"));
            Assert.Equal(Singleton<GameClient>.Instance.UserRoleId.ToString(), Text(attributes, "cAnchor/Window/information/id_1"));

            GameUIPanelBase background = GameUIManager.instance.GetWindow("property_background_panel");
            TestSupport.Click(background.gameObject, "rAnchor/Tab1");
            GameUIPanelBase property = TestSupport.Open("property_property_panel", "CPropertyPropertyPanel");
            Assert.False(TestSupport.Visible("property_attribute_panel"));
            Assert.Equal(TestSupport.CharacterName, Text(property, "cAnchor/Window/Show/name"));
            Assert.Equal("Battle power: " + EntityManager.GetInstance().GetUserEntity().GetBatScoreStr(), Text(property, "cAnchor/Window/Show/l1Value"));
            PBMsgRefreshPropertyNotice notice = new PBMsgRefreshPropertyNotice { Level = 1, CharProperty = new PBMsgCharProperty { CurHP = 80, MaxHP = 100, CurMP = 30, MaxMP = 50, Str = 12, PAttackMin = 5, PAttackMax = 9 } };
            TestSupport.Deliver(EDalrotecMessageId.MSG_RefreshProperty_Notice, notice);
            Assert.Equal("80/100", Text(property, "cAnchor/Window/information/hp_1"));
            Assert.Equal("30/50", Text(property, "cAnchor/Window/information/id_1"));

            TestSupport.Click(property.gameObject, "cAnchor/Window/information/t1");
            Assert.Equal("12", Text(property, "cAnchor/Window/information/List/item0/value"));
            TestSupport.Click(property.gameObject, "cAnchor/Window/information/t2");
            Assert.Equal("5-9", Text(property, "cAnchor/Window/information/List/item0/value"));
        }
        finally
        {
            TestSupport.Close("property_background_panel");
        }
    }

    // The attribute page's portrait button opens the portrait menu; its camera choice asks the
    // server whether the portrait may change (operate 1) and closes the menu; the server's refusal
    // is shown as its message.
    [Fact]
    public void PortraitMenuAsksTheServerBeforeTheCameraIsUsed()
    {
        TestSupport.EnterWorld();
        try
        {
            GameUIPanelBase attributes = PlayerPage("rAnchor/Tab0", "property_attribute_panel", "CPropertyAttributePanel");
            TestSupport.Click(attributes.gameObject, "cAnchor/Window/information/btn1");
            GameUIPanelBase menu = TestSupport.Open("portrait_menu", "CUIPortraitMenu");
            TestSupport.Click(menu.gameObject, "Anchor/Window/lv0/b1");
            // Operate 1 (ZigZag, shown as 2).
            Assert.Equal("MSG_FriendCheckIconState_Request 1=2", TestSupport.Request(EDalrotecMessageId.MSG_FriendCheckIconState_Request));
            Assert.False(TestSupport.Visible("portrait_menu"));
            ActivityWorld.Shown();
            TestSupport.Deliver(EDalrotecMessageId.MSG_FriendCheckIconState_Response, new PBMsgHeadIconIsInCheckingResponse { result_code = 105001, operate_type = 1 });
            Assert.Contains("105001", ActivityWorld.Shown());
        }
        finally
        {
            TestSupport.Close("property_background_panel");
        }
    }

    // The settings window from its menu button (108).
    static GameUIPanelBase Settings()
    {
        TestSupport.Menu(108);
        return TestSupport.Open("option_panel", "COptionPanel");
    }

    // The line button asks the server for the lines and opens the line list; the server's three
    // lines are listed; the second picked and confirmed closes the list and asks for line 2; the
    // server's move to line 2 shows on the window's line label, and picked when the list opens again.
    [Fact]
    public void SettingsChangeTheServerLine()
    {
        GameServer server = TestSupport.EnterWorld();
        GameUIPanelBase options = Settings();
        try
        {
            TestSupport.Click(options.gameObject, "Anchor/Window/p1/btline");
            server.WaitFor("BRANCH:GET_LINE_NUM");
            server.SendGeneric("BRANCH:LINE_NUM", w => { uint count = 3; w.Serial(ref count); });
            GameUIPanelBase lines = TestSupport.Open("chanel_panel", "UIChangeBranch");
            Transform list = lines.transform.Find("Anchor/window/listview/ListView");
            Assert.True(TestSupport.StepUntil(() => list.Find("2") != null));
            // (Each row shows its line once it has run a frame.)
            TestSupport.Steps(2);
            TestSupport.Click(list.gameObject, "1/btn");
            Assert.True(TestSupport.StepUntil(() => list.Find("1/btn/ss1").gameObject.activeSelf));
            TestSupport.Click(lines.gameObject, "Anchor/window/Btn1");
            Assert.Equal("BRANCH:CHANGE_LINE 02", server.WaitFor("BRANCH:CHANGE_LINE"));
            Assert.False(TestSupport.Visible("chanel_panel"));

            server.SendGeneric("BRANCH:NEW_LINE", w => { byte line = 2; w.Serial(ref line); });
            Assert.True(TestSupport.StepUntil(() => Singleton<ServerBranchManager>.GetInstance().GetCurLine() == 2));
            Assert.True(TestSupport.StepUntil(() => Text(options, "Anchor/Window/p1/line") == "Line 2"));
            TestSupport.Click(options.gameObject, "Anchor/Window/p1/btline");
            lines = TestSupport.Open("chanel_panel", "UIChangeBranch");
            Assert.True(TestSupport.StepUntil(() => list.Find("1/btn/ss1") != null && list.Find("1/btn/ss1").gameObject.activeSelf));
            Assert.False(list.Find("0/btn/ss1").gameObject.activeSelf);
        }
        finally
        {
            TestSupport.Close("chanel_panel");
            TestSupport.Close("option_panel");
        }
    }

    // The auto-battle page's potion cells (HP, MP and pet HP) show the shipped potion
    // (medicine.xml), and a cell pressed opens the potion choice listing it; its potion, auto-buy,
    // auto-team, pet-revive and magic-weapon skill toggles pressed, its HP, MP and pet HP levels
    // for potions and the potion to buy are kept (the window closed saves them) and shown so when
    // it opens again.
    [Fact]
    public void SettingsKeepTheAutoBattleSettings()
    {
        TestSupport.EnterWorld();
        string[] toggles = { "notes1", "notes2", "notes3", "notes4", "notes5" };
        string[] kept = { "ss.AutoUseMedicine", "ss.AutoBuyMedicine", "ss.AllowAddTeam", "ss.AutoReliveWhenPetDead", "ss.AutoUseMagicWeaponSkill" };
        string[] levels = { "ss.PlayerUseHPValue", "ss.PlayerUseMPValue", "ss.PetUseHPValue" };
        bool[] before = new bool[toggles.Length];
        float[] beforeLevels = new float[levels.Length];
        int buy = PlayerPrefs.GetInt("ss.BuyMedicineSelIndex", 1);
        try
        {
            GameUIPanelBase options = Settings();
            TestSupport.Click(options.gameObject, "Anchor/Window/b2");
            for (int i = 0; i < levels.Length; i++)
                Assert.Equal("potion.sitem", options.transform.Find("Anchor/Window/p2/setting" + (i + 1) + "/it0").GetComponent<UIGameItemEx2>().GetSheet()?.sheetID.Name);
            TestSupport.Click(options.gameObject, "Anchor/Window/p2/setting1/it0");
            GameUIPanelBase choice = TestSupport.Open("skill_select_panel", "CSkillSelectPanel");
            Transform choices = choice.transform.Find("Anchor/window/listview/ListView");
            Assert.Equal("potion.sitem", choices.Find("0/it").GetComponent<UIGameItemEx2>().GetSheet().sheetID.Name);
            Assert.Null(choices.Find("1"));
            TestSupport.Close("skill_select_panel");
            for (int i = 0; i < toggles.Length; i++)
            {
                before[i] = options.transform.Find("Anchor/Window/p2/" + toggles[i]).GetComponent<UIToggle>().value;
                TestSupport.Click(options.gameObject, "Anchor/Window/p2/" + toggles[i]);
            }
            for (int i = 0; i < levels.Length; i++)
            {
                UISlider slider = options.transform.Find("Anchor/Window/p2/setting" + (i + 1) + "/slider").GetComponent<UISlider>();
                beforeLevels[i] = slider.value;
                slider.value = 0.25f * (i + 1);
            }
            TestSupport.Click(options.gameObject, "Anchor/Window/p2/notes2/type2");
            TestSupport.Close("option_panel");
            for (int i = 0; i < toggles.Length; i++)
                Assert.Equal(!before[i], PlayerPrefs.GetInt(kept[i]) == 1);
            for (int i = 0; i < levels.Length; i++)
                Assert.Equal(0.25f * (i + 1), PlayerPrefs.GetFloat(levels[i]));
            // (The potion to buy is read while auto-buy is on.)
            Assert.Equal(before[1] ? buy : 3, PlayerPrefs.GetInt("ss.BuyMedicineSelIndex"));

            options = Settings();
            TestSupport.Click(options.gameObject, "Anchor/Window/b2");
            for (int i = 0; i < toggles.Length; i++)
            {
                Assert.Equal(!before[i], options.transform.Find("Anchor/Window/p2/" + toggles[i]).GetComponent<UIToggle>().value);
                // Pressed again, as they were.
                TestSupport.Click(options.gameObject, "Anchor/Window/p2/" + toggles[i]);
            }
            for (int i = 0; i < levels.Length; i++)
            {
                Assert.Equal(25 * (i + 1) + "%", options.transform.Find("Anchor/Window/p2/setting" + (i + 1) + "/label0").GetComponent<UILabel>().text);
                options.transform.Find("Anchor/Window/p2/setting" + (i + 1) + "/slider").GetComponent<UISlider>().value = beforeLevels[i];
            }
            Assert.True(options.transform.Find("Anchor/Window/p2/notes2/type2").GetComponent<UIToggle>().value);
        }
        finally
        {
            TestSupport.Close("skill_select_panel");
            TestSupport.Close("option_panel");
        }
    }

    // The auto-battle page's pet-revive toggle pressed and the window closed change the pet-revive
    // setting alone; the magic-weapon skill setting, which has its own toggle, stays.
    [Fact]
    public void SettingsPetReviveToggleLeavesTheMagicWeaponSkillSetting()
    {
        TestSupport.EnterWorld();
        bool magicWeapon = PlayerPrefs.GetInt("ss.AutoUseMagicWeaponSkill", 1) != 0;
        try
        {
            GameUIPanelBase options = Settings();
            TestSupport.Click(options.gameObject, "Anchor/Window/b2");
            bool petRevive = options.transform.Find("Anchor/Window/p2/notes4").GetComponent<UIToggle>().value;
            TestSupport.Click(options.gameObject, "Anchor/Window/p2/notes4");
            TestSupport.Close("option_panel");
            Assert.Equal(!petRevive, PlayerPrefs.GetInt("ss.AutoReliveWhenPetDead") != 0);
            Assert.Equal(magicWeapon, PlayerPrefs.GetInt("ss.AutoUseMagicWeaponSkill") != 0);

            // Pressed again, as it was.
            options = Settings();
            TestSupport.Click(options.gameObject, "Anchor/Window/b2");
            TestSupport.Click(options.gameObject, "Anchor/Window/p2/notes4");
        }
        finally
        {
            TestSupport.Close("option_panel");
        }
    }

    // The display page's fashion toggle asks the server to show (or hide) the fashion head,
    // weapon, wings and the base look; the shadow, fashion and others' effects toggles are kept
    // and shown so when the window opens again.
    [Fact]
    public void SettingsKeepTheDisplayToggles()
    {
        GameServer server = TestSupport.EnterWorld();
        string[] toggles = { "yinying", "shizhuang", "othereffect" };
        bool[] before = new bool[toggles.Length];
        try
        {
            GameUIPanelBase options = Settings();
            TestSupport.Click(options.gameObject, "Anchor/Window/b3");
            for (int i = 0; i < toggles.Length; i++)
            {
                before[i] = options.transform.Find("Anchor/Window/p3/" + toggles[i]).GetComponent<UIToggle>().value;
                TestSupport.Click(options.gameObject, "Anchor/Window/p3/" + toggles[i]);
            }
            // Shown or hidden (1 or 0), then the look.
            // (The page's opening sets the toggle as kept, which sends the same four; the press
            // sends the others.)
            string shown = before[1] ? "00000000" : "00000001";
            while (server.WaitFor("HIDEORSHOW:CLIENT_HIDE_SHOW") != "HIDEORSHOW:CLIENT_HIDE_SHOW " + shown + "00000001") { }
            foreach (string look in new[] { "00000002", "00000003", "00000000" })
                Assert.Equal("HIDEORSHOW:CLIENT_HIDE_SHOW " + shown + look, server.WaitFor("HIDEORSHOW:CLIENT_HIDE_SHOW"));
            TestSupport.Close("option_panel");
            Assert.Equal(new[] { !before[0], !before[1], !before[2] }, new[] { HardWareQuality.ShadowQuality, HardWareQuality.IsFashion, HardWareQuality.IsFlyFx });

            options = Settings();
            TestSupport.Click(options.gameObject, "Anchor/Window/b3");
            for (int i = 0; i < toggles.Length; i++)
                Assert.Equal(!before[i], options.transform.Find("Anchor/Window/p3/" + toggles[i]).GetComponent<UIToggle>().value);
        }
        finally
        {
            HardWareQuality.ShadowQuality = before[0];
            HardWareQuality.IsFashion = before[1];
            HardWareQuality.IsFlyFx = before[2];
            TestSupport.Close("option_panel");
        }
    }

    // The update control names the login server as its news address (as the shipped one names
    // 127.0.0.1:18080); the announcement button opens the announcements, asked of that address,
    // which show the text the server serves; closing them asks the server for the lottery state and
    // the presents.
    [Fact]
    public void SettingsOpenTheAnnouncements()
    {
        GameServer server = TestSupport.EnterWorld();
        ServiceManager service = Singleton<ServiceManager>.GetInstance();
        string cached = PlayerPrefs.GetString("updatecontrol");
        string announced = Singleton<AnnouncementManager>.GetInstance().mAnnouncement;
        string shipped = System.IO.File.ReadAllText(System.IO.Path.Combine(Application.streamingAssetsPath, "serverlist", "update_control.xml"));
        Assert.True(service.LoadUpdateControl(shipped.Replace("news_addr=\"127.0.0.1:18080\"", "news_addr=\"" + server.LoginAddress + "\"")));
        GameUIPanelBase options = Settings();
        try
        {
            TestSupport.Click(options.gameObject, "Anchor/Window/p1/btn3");
            GameUIPanelBase notices = TestSupport.Open("service_bulletins_panel", "CAnnouncementPanel");
            Assert.StartsWith("ANNOUNCE", server.WaitFor("ANNOUNCE"));
            ExUIRichLabel text = notices.transform.Find("Anchor/Window/rl1").GetComponent<ExUIRichLabel>();
            Assert.True(TestSupport.StepUntil(() => text.text == "The servers are open. Have a good game!"));
            Assert.Equal("Welcome", Text(notices, "Anchor/Window/title"));
            TestSupport.Click(notices.gameObject, "Anchor/Window/b_close");
            Assert.False(TestSupport.Visible("service_bulletins_panel"));
            server.WaitFor("MISSION:REQUIRE_LOTTERY_STATE");
        }
        finally
        {
            service.LoadUpdateControl(cached);
            Singleton<AnnouncementManager>.GetInstance().mAnnouncement = announced;
            TestSupport.Close("service_bulletins_panel");
            TestSupport.Close("option_panel");
        }
    }

    // The head's battle-power button opens the guide on its battle-power group (10), which lists
    // its topic; the topic's button opens the window its link names.
    [Fact]
    public void BattlePowerButtonOpensItsGuide()
    {
        TestSupport.EnterWorld();
        try
        {
            TestSupport.Press("main_interface_panel", "head_panel/HAnchor/Window/zhanli_b");
            GameUIPanelBase guide = TestSupport.Open("guidance_note_panel", "CGuidanceNotePanel");
            Transform topics = guide.transform.Find("Anchor/Window/list/ListView");
            Assert.True(TestSupport.StepUntil(() => topics.Find("0") != null && topics.Find("0/l0").GetComponent<UILabel>().text == "help_power_equip"));
            Assert.Equal("help_power_equip_desc", topics.Find("0/l1").GetComponent<UILabel>().text);
            TestSupport.Click(topics.gameObject, "0/btn");
            TestSupport.Open("package_panel", "CPackagePanel");
        }
        finally
        {
            TestSupport.Close("package_panel");
            TestSupport.Close("guidance_note_panel");
        }
    }

    // A quest whose goal is to use an item where the user stands (map 0): its tracking link
    // (<E=28,0,…,9>, work type UseItem) opens the use window on the goal's item, the potion (item
    // sheet 2); its use button uses the potion in the bag (MSG_ItemUse_Request, bag slot 0) and
    // closes; the server's quest state, done, shows its hand-in on the tracking row.
    [Fact]
    public void QuestItemIsUsedFromTheQuestsTrackingLink()
    {
        TestSupport.EnterWorld();
        PBQuestChangeResponse quests = UseItemQuest(106, "potion", 2);
        ItemsWorld.Bag(2, 0, 2);
        try
        {
            GameUIPanelBase use = UseWindowFromTheLink(quests);
            Assert.Equal(Singleton<SheetManager>.GetInstance().GetItemSheet(2).m_Name, Text(use, "Anchor/Window/$l1"));
            TestSupport.Click(use.gameObject, "Anchor/Window/btn1");
            Assert.Equal(0ul, ItemsWorld.Field(TestSupport.Request(EDalrotecMessageId.MSG_ItemUse_Request), 1));
            Assert.False(TestSupport.Visible("use_item_panel"));

            quests.quest_list[0].quest_state = (uint)enQuestState.enCommitted;
            quests.op_type = 1;
            TestSupport.Deliver(EDalrotecMessageId.MSG_QuestAccepted_Response, quests);
            Assert.True(TestSupport.StepUntil(() => Jobs_World_Tests.TrackedRow(Tracking, "Hand in") != null));
        }
        finally
        {
            TestSupport.Close("use_item_panel");
            QuestDropped(quests);
        }
    }

    // An accepted quest whose goal is to use an item (event 5, EQuestEventType.EUseItem) where the
    // user stands: its tracking link (<E=28,0,0,0,id,9>) names the item, and its parameter the
    // item's sheet.
    internal static PBQuestChangeResponse UseItemQuest(uint id, string item, uint sheet)
    {
        PBQuest quest = new PBQuest { quest_id = id, quest_title = "quest_" + id, event_type = 5, quest_type = (uint)enQuestType.MISSION_TYPE_ZHENGZHUAN, quest_state = (uint)enQuestState.enAccepted, goal = new PBGoal() };
        quest.goal.dyn_str = new PBDynStr { str_name = UseLink(id) + item + "</E>" };
        quest.goal.dyn_str.str_params.Add(new PBParam { param_str = sheet.ToString() });
        PBQuestChangeResponse quests = new PBQuestChangeResponse { ret_code = 1, op_type = 0 };
        quests.quest_list.Add(quest);
        return quests;
    }

    const string Tracking = "quest_tracking_panel/Anchor/Window/TaskList/sv/ExUIGrid/ExUIDragPanelContents/lv1";

    static string UseLink(uint id)
    {
        return "<E=28,0,0,0," + id + ",9>";
    }

    // The quest given to the user; its tracking link pressed opens the use window.
    internal static GameUIPanelBase UseWindowFromTheLink(PBQuestChangeResponse quests)
    {
        TestSupport.Deliver(EDalrotecMessageId.MSG_QuestAccepted_Response, quests);
        GameObject row = null;
        Assert.True(TestSupport.StepUntil(() => (row = Jobs_World_Tests.TrackedRow(Tracking, UseLink(quests.quest_list[0].quest_id))) != null));
        UICamera.Notify(row, "OnClick", null);
        return TestSupport.Open("use_item_panel", "CUseItemPanel");
    }

    // The quest taken away from the user, and the bag's first slot emptied.
    internal static void QuestDropped(PBQuestChangeResponse quests)
    {
        quests.op_type = 2;
        TestSupport.Deliver(EDalrotecMessageId.MSG_QuestAccepted_Response, quests);
        ItemsWorld.Bag(2, 0);
    }

    // A sword (item sheet 20, battle score 120) the server adds to the empty bag is better than
    // nothing worn: the suggestion shows it with its battle score; its equip button asks to wear it
    // (MSG_Equip_Request, bag slot 0), and the server's move of it onto the body closes the suggestion.
    // A sword in the bag is offered again when the server's slot notice raises its score (150), and
    // when the server's level update raises the user's level (1 to 2); the level the database gives
    // after holding none (0 to 1, as on entering the world) is the first read and offers nothing.
    [Fact]
    public void BetterItemSuggestedOnAddScoreRiseAndLevelUpIsEquipped()
    {
        TestSupport.EnterWorld();
        ItemsWorld.Bag(2, 0);
        try
        {
            PBMsgItemAddInform add = new PBMsgItemAddInform { inv_type = (int)INVENTORY.TInventory.enBag };
            add.item_list.Add(new PBMsgInvSlot { slot = 0, sheet_id = 20, quantity = 1, bat_score = 120 });
            TestSupport.Deliver(EDalrotecMessageId.MSG_ItemAdd_Response, add);
            GameUIPanelBase suggestion = TestSupport.Open("equip_suggestion_panel", "UIEquipSuggestionPanel");
            Assert.Equal(20u, suggestion.transform.Find("Anchor/Window/it1").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
            Assert.Equal("120", Text(suggestion, "Anchor/Window/rl1"));
            TestSupport.Click(suggestion.gameObject, "Anchor/Window/b2");
            Assert.Equal("MSG_Equip_Request", TestSupport.Request(EDalrotecMessageId.MSG_Equip_Request));

            PBMsgItemMoveInform move = new PBMsgItemMoveInform { src_inv_type = (int)INVENTORY.TInventory.enBag, dst_inv_type = (int)INVENTORY.TInventory.enEquipment,
                src_item = new PBMsgInvSlot { slot = 0 }, dsc_item = new PBMsgInvSlot { slot = 0, sheet_id = 20, quantity = 1 } };
            TestSupport.Deliver(EDalrotecMessageId.MSG_ItemMove_Response, move);
            Assert.False(TestSupport.Visible("equip_suggestion_panel"));

            ItemsWorld.Bag(2, 0, 20);
            TestSupport.Deliver(EDalrotecMessageId.MSG_Slot_Inform, new PBMsgSlotInform { inv_type = (int)INVENTORY.TInventory.enBag,
                slot_info = new PBMsgInvSlot { slot = 0, sheet_id = 20, quantity = 1, bat_score = 150 } });
            suggestion = TestSupport.Open("equip_suggestion_panel", "UIEquipSuggestionPanel");
            Assert.Equal("150", Text(suggestion, "Anchor/Window/rl1"));
            TestSupport.Close("equip_suggestion_panel");

            ServerDatabase.Send(("CHARACTER_INFO:LEVEL", 0));
            ServerDatabase.Send(("CHARACTER_INFO:LEVEL", 1));
            Assert.False(TestSupport.Visible("equip_suggestion_panel"));
            ServerDatabase.Send(("CHARACTER_INFO:LEVEL", 2));
            suggestion = TestSupport.Open("equip_suggestion_panel", "UIEquipSuggestionPanel");
            Assert.Equal(20u, suggestion.transform.Find("Anchor/Window/it1").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
        }
        finally
        {
            TestSupport.Close("equip_suggestion_panel");
            ServerDatabase.Send(("CHARACTER_INFO:LEVEL", 1));
            ItemsWorld.Bag(2, 0);
        }
    }

    // A place of the main city (map 3300) in server units (GameClient.ClientPosToServerPos: the map
    // id names its tile): where the user stands there (50, 50), or that many steps east of it.
    static PBCharPosition CityPosition(float east)
    {
        int x = 0, y = 0, z = 0;
        GameClient.ClientPosToServerPos(50f + east, 0f, 50f, ref x, ref y, ref z, 3300);
        return new PBCharPosition { map_id = 3300, x = x, y = y };
    }

    // The server moves the user to the main city (map 3300), whose main screen shows its NPC
    // group (menu_panel/MRAnchor/Window/Npc); the body runs there, then the user is moved back.
    static void InMainCity(System.Action body)
    {
        try
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_Teleport_Inform, CityPosition(0));
            Assert.True(TestSupport.StepUntil(() => Singleton<GameStateManager>.GetInstance().GetCurrentStateType() == GameStateType.EMainGame
                && TestSupport.Visible("main_interface_panel") && TestSupport.Find("main_interface_panel", "menu_panel/MRAnchor/Window/Npc").activeInHierarchy, 3000));
            body();
        }
        finally
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_Teleport_Inform, new PBCharPosition { map_id = GameServer.StartMap, x = GameServer.StartX, y = GameServer.StartY });
            Assert.True(TestSupport.StepUntil(() => Singleton<GameStateManager>.GetInstance().GetCurrentStateType() == GameStateType.EMainGame
                && TestSupport.Visible("main_interface_panel"), 3000));
        }
    }

    // An NPC the server creates beside the user (with its NPC infos) shows the main screen's talk
    // button once the user stands near it; its press talks to the nearest NPC: the talk window
    // opens and asks the server for its functions.
    [Fact]
    public void MainScreenTalksToTheNearestNpc()
    {
        GameServer server = TestSupport.EnterWorld();
        const byte slot = 34;
        InMainCity(() =>
        {
            PBCharPosition beside = CityPosition(1f);
            server.SendVisualProperties(slot, beside.x, beside.y, new Dictionary<byte, long> { { 4, NpcWorld.Sheet } }, null, 3004);
            Assert.True(TestSupport.StepUntil(() => Singleton<EntityManager>.GetInstance().GetEntity(slot) is NPCEntity));
            server.SendVisualProperties(slot, beside.x, beside.y, new Dictionary<byte, long>(), null);
            Assert.True(TestSupport.StepUntil(() => Singleton<EntityManager>.GetInstance().GetEntity(slot).GetPosition().x > 50.5f));
            try
            {
                PBNPCInfoList infos = new PBNPCInfoList();
                infos.npc_info.Add(new PBNPCInfo { npc_alias = 3004, word_welcome = "npc_welcome" });
                TestSupport.Deliver(EDalrotecMessageId.MSG_NPCInfo_Response, infos);
                // The server places the user where he stands, beside the NPC.
                TestSupport.Deliver(EDalrotecMessageId.MSG_Teleport_Inform, CityPosition(0));
                GameObject talk = TestSupport.Find("main_interface_panel", "menu_panel/MRAnchor/Window/Npc/Btn2");
                Assert.True(TestSupport.StepUntil(() => talk.activeInHierarchy));
                TestSupport.Press("main_interface_panel", "menu_panel/MRAnchor/Window/Npc/Btn2");
                Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("talk_panel")));
                server.WaitFor("BOTCHAT:NPC_FUNCTION_INFO");
            }
            finally
            {
                GameUIManager.instance.CloseWindowToRollback("talk_panel");
                NpcWorld.Remove(server, slot);
            }
        });
    }

    // The main screen's mount button rides the mount the server names as last ridden (slot 1):
    // it asks to ride it (MSG_MountRideOrRest_Request, slot 1, ride), and the server's ride puts
    // the user on it.
    [Fact]
    public void MainScreenMountButtonRidesTheLastMount()
    {
        TestSupport.EnterWorld();
        MountManager mounts = MountManager.GetInstance();
        InMainCity(() =>
        {
            try
            {
                TestSupport.Deliver(EDalrotecMessageId.MSG_MountRideOrRest_Response, new PBMsgMountRideOrRestResponse { ret_code = 1, mount_slotid = 1, ride_or_rest = 2, server_map_id = 3300 });
                GameObject mount = TestSupport.Find("main_interface_panel", "menu_panel/MRAnchor/Window/Npc/feijian");
                Assert.True(mount.activeInHierarchy);
                TestSupport.Steps(60);
                TestSupport.Press("main_interface_panel", "menu_panel/MRAnchor/Window/Npc/feijian");
                // Slot 1 and ride (1), ZigZag fields.
                Assert.Equal("MSG_MountRideOrRest_Request 1=2 2=2", TestSupport.Request(EDalrotecMessageId.MSG_MountRideOrRest_Request));
                TestSupport.Deliver(EDalrotecMessageId.MSG_MountRideOrRest_Response, new PBMsgMountRideOrRestResponse { ret_code = 1, mount_slotid = 1, ride_or_rest = 1, server_map_id = 3300 });
                Assert.True(mounts.IsRealRideMount());
            }
            finally
            {
                TestSupport.Deliver(EDalrotecMessageId.MSG_MountRideOrRest_Response, new PBMsgMountRideOrRestResponse { ret_code = 1, mount_slotid = 1, ride_or_rest = 2, server_map_id = 3300 });
            }
        });
    }
}
