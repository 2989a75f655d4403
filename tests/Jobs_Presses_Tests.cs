using System.Linq;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// Presses and shown values that the views carry for their scripts: the chat line's and the rank
// row's heads, the welfare window's new-server page, the main screen's experience bar and the
// head's battle power, HP and money; each reached in the world (TestSupport.EnterWorld) as a user
// reaches it.
[Collection("Engine")]
public class Jobs_Presses_Tests
{
    // The chat window opened from the strip, on the world channel, with another player's line (Ann,
    // 77) last in its list: that line's row.
    internal static Transform AnnsChatLine(string line)
    {
        SocialWorld.Enter();
        TestSupport.Click(SocialWorld.MainMenu().gameObject, "CAnchor/Window/Chat/Btn0");
        GameUIPanelBase chat = TestSupport.Open("chat_panel", "UIChatPanel2");
        TestSupport.Click(chat.gameObject, "Anchor/BgWindow/Tab1");
        TestSupport.Deliver(EDalrotecMessageId.MSG_Chat_Response, new PBChatContent { chat_channel = (uint)Common.TChatChannel.universe,
            sender_id = 77, sender_name = "Ann", chat_content = new PBStr { original_str = line } });
        Transform grid = chat.transform.Find("Anchor/BgWindow/List1/sv/ExUIGrid");
        return grid.GetChild(grid.childCount - 1);
    }

    // Another player's chat line (Ann, 77): its head asks for her base information, and the answer
    // opens her menu.
    [Fact]
    public void ChatLineHeadOpensTheSpeakersMenu()
    {
        TestSupport.Click(AnnsChatLine("hi there").gameObject, "77:Ann");
        Assert.Equal("MSG_CharInfo_Request 1=77 2=1", TestSupport.Request(EDalrotecMessageId.MSG_CharInfo_Request));
        TestSupport.Deliver(EDalrotecMessageId.MSG_CharInfo_Response, new PBMsgCharInfoResponse { ret_code = 1, char_info = new PBMsgCharInfo
            { char_base = new PBMsgCharBase { char_id = 77, char_name = "Ann", visual_prop = new PBMsgVPInfo() } } });
        TestSupport.Open("function_menu_panel", "UIPlayerMenu");
        Assert.Equal("Ann", Singleton<PlayerMenuManager>.GetInstance().PlayerName);
        TestSupport.Close("function_menu_panel");
        TestSupport.Close("chat_panel");
    }

    // The level board's second player (Bob, 4242): his row's head opens his menu.
    [Fact]
    public void RankRowHeadOpensThePlayersMenu()
    {
        SocialWorld.Enter();
        TestSupport.Menu(103);
        GameUIPanelBase rank = TestSupport.Open("rank_panel", "UIRankPanelDev");
        TestSupport.Request(EDalrotecMessageId.MSG_RankInfo_Request);
        PBMsgCharRankResponse board = new PBMsgCharRankResponse { rank_scope = 0, rank_ty = (int)ERankType.ERank_PlayerLevel };
        board.rank_chars.Add(new PBMsgRankCharNode { char_id = 4141, char_name = "Ann", char_level = 30 });
        board.rank_chars.Add(new PBMsgRankCharNode { char_id = 4242, char_name = "Bob", char_level = 20 });
        TestSupport.Deliver(EDalrotecMessageId.MSG_CharRank_Response, board);
        UIListItem bob = rank.transform.Find("Anchor/Window/listview2/ListView").GetComponentsInChildren<UIListItem>().Single(r => r.index == 1);
        TestSupport.Click(bob.gameObject, "head/ss");
        TestSupport.Open("function_menu_panel", "UIPlayerMenu");
        Assert.Equal(4242UL, Singleton<PlayerMenuManager>.GetInstance().PlayerId);
        TestSupport.Close("function_menu_panel");
        TestSupport.Close("rank_panel");
    }

    // The welfare window's new-server tab, with the server's new-server data: its login reward of
    // day 2 (day 1's taken) and the bought fund's reward of day 1, each claimed by its button and
    // marked taken by the server's answer, and the seven-day task of day 1 (from the server's config
    // notice: its text and reward) claimed.
    [Fact]
    public void NewServerPageRewardsClaimed()
    {
        SocialWorld.Enter();
        PBSignBaseConfig config = new PBSignBaseConfig { newsign_list = new PBNewerSign() };
        for (int day = 0; day < 2; day++)
        {
            PBNewersignReward reward = new PBNewersignReward { id = day };
            reward.item_list.Add(new Item { sheet = "potion.sitem", quantity = 2 });
            config.newsign_list.newsign_reward.Add(reward);
        }
        TestSupport.Deliver(EDalrotecMessageId.MSG_Sign_Config_Response, config);
        TestSupport.Deliver(EDalrotecMessageId.Msg_sign_PlayerInfo_Notice, new PBMsgSignInfo { newersign_logindays = 2, newersign_rewardstate = 1 });
        PBNewRoleCornActAll fund = new PBNewRoleCornActAll();
        PBOneNewRoleCorn bowl = new PBOneNewRoleCorn { idx = 1, name = "Bowl" };
        PBOneRewardRelation bowlDay = new PBOneRewardRelation { day = 1 };
        bowlDay.reward_content.Add(new PBOneRewardContent { item_sheet = "potion.sitem", num = 3 });
        bowl.reward_relation.Add(bowlDay);
        fund.one_act.Add(new PBNewRoleCornAct { actid = 5, one_rolecon = { bowl } });
        TestSupport.Deliver(EDalrotecMessageId.MSG_NewRoleAct_SyncActData_Notice, fund);
        PBNewRoleRoleDataOne bought = new PBNewRoleRoleDataOne { corn_idx = 1, buy_state = enNewRoleBuyState.enNewRoleBuyState_HasBuy };
        bought.role_reward_state.Add(new PBNewRoleRoleDataState { day_th = 1, get_state = enRewardState.enRewardState_UnGet });
        TestSupport.Deliver(EDalrotecMessageId.MSG_NewRoleAct_SyncInfo_Notice, new PBMsgNewRoleRoleDataNotice { pb_one = { bought } });
        PBMsgNewservreActivityCfgNotice tasks = new PBMsgNewservreActivityCfgNotice();
        tasks.playerlevel.Add(new PBMsgNewserverActivityLevel { day = 1, id = 11, level = 30, rewardList = new PBMsgNewserverItemList
            { item_list = { new PBMsgNewserverItem { sheetid = "potion.sitem", num = 2 } } } });
        TestSupport.Deliver(EDalrotecMessageId.Msg_Newserver_Activity_Cfg_Notice, tasks);
        PBMsgNewserverActivityStateNotice week = new PBMsgNewserverActivityStateNotice { day = 1 };
        week.state_list.Add(new PBMsgNewserverActivityStateList { days = 1, id = 11, state = (int)Activity7DaysStauts.TAWARD_CAN_GET, cur = 5, max = 5 });
        TestSupport.Deliver(EDalrotecMessageId.MSG_Newserver_Activity_State_Notice, week);
        try
        {
            // Built anew, as the game's unload timer leaves it, so its tab list sees the fund.
            GameUIManager.instance.RemoveWindow("welfare_panel");
            TestSupport.Menu(37);
            GameUIPanelBase welfare = TestSupport.Open("welfare_panel", "CWelfarePanel");
            TestSupport.Click(welfare.gameObject, "Anchor/Window/bgwindow/rAnchor/Tab4");
            Transform page = welfare.transform.Find("Anchor/Window/xinfu");

            // It opens on the login rewards: day 2's is claimed.
            Assert.False(page.Find("denglujiangli/a0/b1").gameObject.activeSelf);
            TestSupport.Click(page.gameObject, "denglujiangli/a1/b1");
            Assert.Equal("MSG_Sign_NewerReward_Request 1=1", TestSupport.Request(EDalrotecMessageId.MSG_Sign_NewerReward_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_Sign_NewerReward_Response, new PBMsgNewerSignRewardResponse { ret_code = 1, state = 3 });
            Assert.True(page.Find("denglujiangli/a1/ss2").gameObject.activeSelf);

            // The fund's tab: the bought fund's day 1 (field 1 the activity, 2 the fund, 3 the day).
            TestSupport.Click(page.gameObject, "listview1/ListView/1");
            Transform rows = page.Find("jvbaopen/lv2/sv/ExUIGrid/ExUIDragPanelContents/mission");
            TestSupport.Click(rows.Cast<Transform>().Single(r => r.gameObject.activeSelf).gameObject, "b_ok");
            Assert.Equal("MSG_NewRoleAct_GetReward_Request 1=5 2=1 3=1", TestSupport.Request(EDalrotecMessageId.MSG_NewRoleAct_GetReward_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_NewRoleAct_GetReward_Response, new PBMsgNewRoleGetReward_Response { ret_code = 1, dayth = 1, reward_state = (uint)enRewardState.enRewardState_Get });
            Assert.True(rows.Cast<Transform>().Single(r => r.gameObject.activeSelf).Find("ss").gameObject.activeSelf);

            // Day 1's tab: its task's text and reward, claimed.
            TestSupport.Click(page.gameObject, "listview1/ListView/2");
            Assert.Equal("Reach Lv.30:5/5", page.Find("7day/listview/ListView/0/name").GetComponent<ExUIRichLabel>().text);
            Assert.Equal("2", page.Find("7day/listview/ListView/0/it0/l2").GetComponent<UILabel>().text);
            TestSupport.Click(page.gameObject, "7day/listview/ListView/0/btn1");
            Assert.Equal("MSG_NewServer_Activity_Request 1=2 2=22", TestSupport.Request(EDalrotecMessageId.MSG_NewServer_Activity_Request));
        }
        finally
        {
            Singleton<NewComerFoundationManager>.GetInstance().ClearNewComerFoundationData();
            Singleton<Activity7DaysManager>.GetInstance().ClearSysData();
            TestSupport.Deliver(EDalrotecMessageId.MSG_Sign_Config_Response, new PBSignBaseConfig());
            TestSupport.Deliver(EDalrotecMessageId.Msg_sign_PlayerInfo_Notice, new PBMsgSignInfo());
            TestSupport.Close("welfare_panel");
            GameUIManager.instance.RemoveWindow("welfare_panel");
        }
    }

    // The main screen's experience bar (its maximum taken when the screen shows, as on a map change)
    // and the head's battle power, HP and MP (the user's bars in its visual-property record) and money
    // follow the server's updates.
    [Fact]
    public void MainScreenExperienceBarAndHeadPowerHpAndMoneyFollowTheServersUpdate()
    {
        GameServer server = SocialWorld.Enter();
        GameObject bar = TestSupport.Find("main_interface_panel", "menu_panel/EAnchor/Window");
        Transform head = TestSupport.Find("main_interface_panel", "head_panel/HAnchor/Window").transform;
        UILabel power = head.Find("zhanlivalue").GetComponent<UILabel>();
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        int hp = user.GetCurShowHp(), maxHp = user.GetCurShowMaxHp();
        int mp = user.GetBars().mCurMP, maxMp = user.GetBars().mMaxMP;
        // The user's MP bar (property 18) as the server gives it, as Joins_Tests.ServerGivesUserHp gives its HP.
        void ServerGivesUserMp(int cur, int max) => Joins_Tests.ServerGivesUserProperty(server, user, EntityPropertyID.BarsMp, ((long)cur << 32) | (uint)max);
        try
        {
            ServerDatabase.Send(("CHARACTER_INFO:MAX_EXP", 1000));
            GameUIManager.instance.ShowMainWindow(false);
            TestSupport.Steps(5);
            GameUIManager.instance.ShowMainWindow(true);
            ServerDatabase.Send(("CHARACTER_INFO:EXP", 250));
            Assert.Equal(0.25f, bar.transform.Find("Exp").GetComponent<UISlider>().value);
            Assert.Equal("25%", bar.transform.Find("Label").GetComponent<UILabel>().text);
            Assert.True(server.SendGeneric("USER:BATTLE_SCORE", w => { int score = 1234, extra = 0; w.Serial(ref score); w.Serial(ref extra); }));
            TestSupport.Steps(30);
            Assert.Equal("[b]1234[/b]", power.text);
            Joins_Tests.ServerGivesUserHp(server, user, 950, 1000);
            Assert.True(TestSupport.StepUntil(() => head.Find("pb3/l1").GetComponent<UILabel>().text == "950/1000", 100));
            ServerGivesUserMp(300, 400);
            Assert.True(TestSupport.StepUntil(() => head.Find("pb2/l1").GetComponent<UILabel>().text == "300/400", 100));
            TestSupport.Deliver(EDalrotecMessageId.MSG_UpdateCharMoney_Notice, new PBMsgUpdateCharMoneyNotice { unbound_money = 4321 });
            Assert.Equal("4321", head.Find("P3/l").GetComponent<UILabel>().text);
            // HP at or below client_config's MedicationBeginFlashValue (of its most) opens the low-HP
            // prompt and, the user below its UseMedicineGuideStopLevel, guide_config's potion guide
            // yaopin1, pointed at the potion button; above it again, hides both.
            Joins_Tests.ServerGivesUserHp(server, user, 40, 900);
            Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("hp_low_prompt_panel"), 100));
            GameUIPanelBase focus = TestSupport.Open("guide_focus_panel", "CFocusPanel");
            Assert.Equal("HP low: drink a potion", focus.transform.Find("Anchor/Window/tips0/l").GetComponent<UILabel>().text);
            // The step's object, as the game's guide manager (CGuideManager, an internal class, so
            // reached by name) holds it.
            System.Type guides = typeof(BellaZo.EntitySheet).Assembly.GetType("CGuideManager", true);
            object guide = typeof(Singleton<>).MakeGenericType(guides).GetProperty("Instance").GetValue(null);
            Assert.Same(TestSupport.Find("battle_interface_panel", "menu_panel/SAnchor/Window/dungeon/medicine/b1"), guides.GetField("m_CurActionObj").GetValue(guide));
            Joins_Tests.ServerGivesUserHp(server, user, 900, 900);
            Assert.True(TestSupport.StepUntil(() => !GameUIManager.instance.IsPanelVisible("hp_low_prompt_panel"), 100));
            Assert.False(GameUIManager.instance.IsPanelVisible("guide_focus_panel"));
        }
        finally
        {
            Joins_Tests.ServerGivesUserHp(server, user, hp, maxHp);
            ServerGivesUserMp(mp, maxMp);
            TestSupport.Deliver(EDalrotecMessageId.MSG_UpdateCharMoney_Notice, new PBMsgUpdateCharMoneyNotice());
            ServerDatabase.Send(("CHARACTER_INFO:MAX_EXP", 0), ("CHARACTER_INFO:EXP", 0));
            server.SendGeneric("USER:BATTLE_SCORE", w => { int score = 0, extra = 0; w.Serial(ref score); w.Serial(ref extra); });
            TestSupport.Steps(30);
        }
    }
}
