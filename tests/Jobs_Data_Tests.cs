using System.Linq;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// Jobs that stopped at the data they read (configs, sheets, views): each from its press in the
// program's own windows, the request seen at the stand-in server and its answer drawn; each test
// closes the windows it opened.
[Collection("Engine")]
public class Jobs_Data_Tests
{
    static string Text(Component panel, string path)
    {
        return panel.transform.Find(path).GetComponent<UILabel>().text;
    }

    // The pet list opens its rows up to max_slot (4) and locks the rest; with the container
    // config's cost item (pet_jar.sitem, 3805) in the bag, the train page's put-back asks to
    // confirm and, confirmed, sends the pet's id.
    [Fact]
    public void APetIsPutBackIntoItsContainerOnceConfirmed()
    {
        GameUIPanelBase background = PetsWorld.Open(PetsWorld.Pet(90, PetsWorld.Cat, "Tom", 2));
        ItemsWorld.Bag(2, 0, 3805);
        try
        {
            Transform list = background.transform.Find("Anchor/Bgwindow/listview/ListView");
            Assert.Equal("AddOtherPet", Text(list, "3/tip"));
            Assert.Equal("AddUpperlimit", Text(list, "4/tip"));

            Jobs_Guild_Tests.Confirmed(PetsWorld.Train().transform, "Anchor/zizhi/P1/btn3");
            Assert.Equal("MSG_PetContainer_Request 1=90", TestSupport.Request(EDalrotecMessageId.MSG_PetContainer_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_PetContainer_Response, new PBPetContainerResponse { ret_code = 1 });
        }
        finally
        {
            ItemsWorld.Bag(2, 0);
            PetsWorld.Leave("affirm_panel");
        }
    }

    // The server's debris held, as its debris answer gives it.
    static void Debris(params PBMagicWeaponItem[] held)
    {
        PBMagicWeaponDebrisInfoResponse debris = new PBMagicWeaponDebrisInfoResponse { ret_code = 1, item_list = new PBMagicWeaponItemList() };
        debris.item_list.item.AddRange(held);
        TestSupport.Deliver(EDalrotecMessageId.MSG_MagicWeaponDebrisInfo_Response, debris);
    }

    // The collection's exchange tab asks the debris held and lists the exchange list's weapon (the
    // bell, 2100) with the debris held of the ten it costs; its button asks the exchange. Thirteen
    // held pay for it: the main screen's magic-weapon button shows its dot.
    [Fact]
    public void TheExchangeTabListsItsWeaponAndExchangesIt()
    {
        TestSupport.EnterWorld();
        TestSupport.Menu(32);
        GameUIPanelBase fabao = TestSupport.Open("fabao_panel", "CFabao");
        try
        {
            TestSupport.Click(fabao.gameObject, "Anchor/BgWindow/Tab3");
            GameUIPanelBase collect = TestSupport.Open("fabao_collect_panel", "CFabaoCollect");
            TestSupport.Click(collect.gameObject, "Anchor/Collect/Tab0");
            TestSupport.Request(EDalrotecMessageId.MSG_MagicWeaponDebrisInfo_Request);
            Debris(new PBMagicWeaponItem { sheet_id = 3801, count = 4 });

            ExUIListViewTest list = collect.transform.Find("Anchor/Collect/p0/List/sv/ExUIGrid/ExUIDragPanelContents/lv1").GetComponent<ExUIListViewTest>();
            Assert.Equal(1, list.GetCount());
            GameObject row = list.GetElmBySlot(0).GetMObj();
            Assert.Contains("Bell", Text(row.transform, "name"));
            Assert.Equal("4/10", Text(row.transform, "num"));
            TestSupport.Click(row, "btn");
            // The bell's sheet (ZigZag).
            Assert.Equal("MSG_MagicWeaponExchange_Request 1=4200", TestSupport.Request(EDalrotecMessageId.MSG_MagicWeaponExchange_Request));
            GameObject dot = TestSupport.Find("main_interface_panel", "menu_panel/MLAnchor/Window/group/magic_weapon/s3");
            Assert.False(dot.activeSelf);
            Debris(new PBMagicWeaponItem { sheet_id = 3801, count = 13 });
            Assert.True(dot.activeSelf);
        }
        finally
        {
            Debris();
            Jobs_Gems_Tests.CloseAll("fabao_collect_panel");
            TestSupport.Click(fabao.gameObject, "Anchor/BgWindow/Btn0");
        }
    }

    // The gem window's slot holding the ruby, picked, shows the ruby's tip offering QuickCompose:
    // the window shows the ruby and the gem it becomes (ruby2.sitem, 3802), asks the price of
    // raising it, and of raising it with the bag's jade ticked; the server's price shows, and the
    // compose goes out with the jade's slot; answered, the server's new state shows the slot's gem.
    [Fact]
    public void QuickComposeFromTheSlotsTipRaisesTheSlotsGem()
    {
        Jobs_Gems_Tests.RubyInlaid();
        ItemsWorld.Bag(2, 0, 2302);
        try
        {
            GameUIPanelBase tip = TestSupport.Open("tips_panel", "UIToolTipPanel");
            Assert.Equal("QuickCompose", Text(tip, "Anchor/button/btn0/Label"));
            TestSupport.Click(tip.gameObject, "Anchor/button/btn0");
            GameUIPanelBase compose = TestSupport.Open("quick_compose_panel", "CGemQuickComposesPanel");
            Assert.Equal(2301u, compose.transform.Find("Anchor/Window/lv2/item").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
            Assert.Equal(3802u, compose.transform.Find("Anchor/Window/lv2/item2").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
            // The weapon's slot 1, the inlay form (gem_slot_type 1), all ZigZag; no bag gem ticked.
            string slot = "1=" + 2 * (int)Common.TGemSlotType.GemSlotWeapon + " 2=2";
            Assert.Equal("MSG_GemComposeQuick_Query_Request " + slot + " 4=2", TestSupport.Request(EDalrotecMessageId.MSG_GemComposeQuick_Query_Request));

            ExUIListViewTest list = compose.transform.Find("Anchor/Window/lv1/sv/ExUIGrid/ExUIDragPanelContents/list_quest").GetComponent<ExUIListViewTest>();
            TestSupport.Click(list.GetElmBySlot(0).GetMObj(), "it0");
            Assert.Equal("MSG_GemComposeQuick_Query_Request " + slot + " 4=2 5=0", TestSupport.Request(EDalrotecMessageId.MSG_GemComposeQuick_Query_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_GemComposeQuick_Query_Response, new PBMsgGemComposeQuickQueryResponse { ret_code = 1, cost_money = 300 });
            Assert.Contains("300", compose.transform.Find("Anchor/Window/lv2/cost_info/rl_tq").GetComponent<ExUIRichLabel>().text);

            TestSupport.Click(compose.gameObject, "Anchor/Window/lv2/b1");
            Assert.Equal("MSG_GemComposeQuick_Compose_Request " + slot + " 4=2 5=0", TestSupport.Request(EDalrotecMessageId.MSG_GemComposeQuick_Compose_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_GemComposeQuick_Compose_Response, new PBMsgGemComposeQuickComposeResponse { ret_code = 1, com_gem_id = 3802 });
            Jobs_Gems_Tests.WeaponGem(3802);
            Assert.Equal(3802u, compose.transform.Find("Anchor/Window/lv2/item").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
        }
        finally
        {
            ItemsWorld.Bag(2, 0);
            Jobs_Gems_Tests.CloseAll("quick_compose_panel", "tips_panel", "jewel_panel");
        }
    }

    // The guild window's activity tab asks the bosses' state and lists activity_config's guild
    // entry, the guild boss, with its openings against guild_boss_cfg's open_count for the guild's
    // level (one at level 0); its row pressed shows the boss in the details, closed by the server's
    // list (guildboss.dungeon, 3900). The leader's button asks to open it at guild_boss_cfg's first
    // cost and, confirmed, opens it; the server's answer shows it open, opened once.
    [Fact]
    public void TheGuildActivityTabListsTheGuildBossAndOpensIt()
    {
        Jobs_Guild_Tests.Leader(1, guild =>
        {
            Jobs_Guild_Tests.Details();
            TestSupport.Click(GameUIManager.instance.GetWindow("guild_background_panel").gameObject, "rAnchor/Tab2");
            TestSupport.Request(EDalrotecMessageId.MSG_GuildBossStatus_Request);
            PBMsgGuildBossStatusResponse status = new PBMsgGuildBossStatusResponse();
            status.closed_boss.Add(3900);
            SocialWorld.Answer(EDalrotecMessageId.MSG_GuildBossStatus_Response, status);
            GameUIPanelBase activity = TestSupport.Open("guild_activity_panel", "CGuildActivityPanel");
            Transform rows = activity.transform.Find("Anchor/Window/list/ListView");
            Assert.Equal(new[] { "[b]GuildBoss[/b]" }, Jobs_Social_Tests.Shown(rows, "Label1"));
            Assert.Equal(new[] { "0/1" }, Jobs_Social_Tests.Shown(rows, "Label3"));

            TestSupport.Click(rows.gameObject, "0");
            Assert.Equal("GuildBoss", Text(activity, "Anchor/Window/Label3"));
            Assert.Equal("guildboss.activity_entry", GuildManager.Instance.m_SelectActivityGuildSheetName);
            Assert.Equal(new[] { "potion.sitem", "ruby.sitem" }, new[] { "it0", "it1" }.Select(cell => activity.transform.Find("Anchor/Window/" + cell).GetComponent<UIGameItemEx2>().GetSheet().sheetID.Name));
            Assert.Equal("MEET_OPEN", Text(activity, "Anchor/Window/Btn0/l1"));

            TestSupport.Click(activity.gameObject, "Anchor/Window/Btn0");
            GameUIPanelBase affirm = TestSupport.Open("affirm_panel", "CAffirmPanel");
            Assert.Equal("Summon the guild boss for 500?", affirm.transform.Find("Anchor/Window/rl1").GetComponent<ExUIRichLabel>().text);
            TestSupport.Click(affirm.gameObject, "Anchor/Window/b2");
            Assert.Equal("MSG_OpenGuildBoss_Request 1=\"guildboss.dungeon\"", TestSupport.Request(EDalrotecMessageId.MSG_OpenGuildBoss_Request));
            SocialWorld.Answer(EDalrotecMessageId.MSG_OpenGuildBoss_Response, new PBOpenGuildBossResponse { ret_code = 1, boss_info = new PBGuildBossInfo { dungeon_sheet = "guildboss.dungeon", boss_status = PBEGuildBossStatus.eGuildBoss_Open, open_count = 1 } });
            Assert.Equal("SummonBoss_Enter", Text(activity, "Anchor/Window/Btn0/l1"));
            Assert.Equal(new[] { "1/1" }, Jobs_Social_Tests.Shown(rows, "Label3"));
        });
    }

    // After the VIP level's free card, another card asks the price vitem_table gives the paid card
    // (DungeonRewardCost, 10, in unbound yuanbao, which the user holds), not the config-error
    // window; confirmed, the paid card is drawn.
    [Fact]
    public void APaidRewardCardAsksItsPrice()
    {
        TestSupport.EnterWorld();
        Jobs_DungeonsAndArenas_Tests.Running(true);
        TestSupport.Deliver(EDalrotecMessageId.MSG_UpdateCharMoney_Notice, new PBMsgUpdateCharMoneyNotice { unbound_yuanbao = 50 });
        try
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_JusticeInfo_Notice, new PBMsgJusticeInfoNotice { justice_value = 30, justice_upvalue = 120, justice_level = 2 });
            PBMsgDungeonSettleUpNotice settle = new PBMsgDungeonSettleUpNotice { is_success = 1, star_level = 2, exp_reward = 40 };
            settle.draw_info.Add(new PBMsgDrawReward { draw_sheed_id = 2302, num = 1 });
            TestSupport.Deliver(EDalrotecMessageId.MSG_DungeonSettleUp_Notice, settle);
            GameUIPanelBase summary = TestSupport.Open("battle_summary_panel", "CBattleSummaryPanel");
            UIButton next = summary.transform.Find("bgBtn").GetComponent<UIButton>();
            Assert.True(TestSupport.StepUntil(() => next.enabled, 400));
            TestSupport.Click(summary.gameObject, "bgBtn");
            Transform cards = summary.transform.Find("Anchor/battle_info/right/card");
            Assert.True(TestSupport.StepUntil(() => cards.Find("it0/ba").gameObject.activeSelf, 100));
            TestSupport.Steps(10);

            // The free card drawn.
            TestSupport.Click(cards.gameObject, "it0/b2");
            TestSupport.EnterWorld().WaitFor("DUNGN:SEL_RWD");
            PBMsgDungeonDrawReponse drawn = new PBMsgDungeonDrawReponse { ret_code = 1, draw_num = 1, draw_reward = new PBMsgDrawReward { draw_sheed_id = 2302, num = 1 } };
            TestSupport.Deliver(EDalrotecMessageId.MSG_DungeonDraw_Response, drawn);
            Assert.True(TestSupport.StepUntil(() => cards.Find("it0/bg").gameObject.activeSelf));

            // The next card asks its price (static_string's vitem_consume with the 10 of
            // vitem_table); confirmed, it is drawn.
            TestSupport.Click(cards.gameObject, "it1/b2");
            GameUIPanelBase affirm = TestSupport.Open("affirm_panel", "CAffirmPanel");
            Assert.Equal("Spend 10?", affirm.transform.Find("Anchor/Window/rl1").GetComponent<ExUIRichLabel>().text);
            TestSupport.Click(affirm.gameObject, "Anchor/Window/b2");
            TestSupport.EnterWorld().WaitFor("DUNGN:SEL_RWD");
        }
        finally
        {
            Jobs_Gems_Tests.CloseAll("affirm_panel");
            TestSupport.Deliver(EDalrotecMessageId.MSG_UpdateCharMoney_Notice, new PBMsgUpdateCharMoneyNotice { unbound_yuanbao = 0 });
            TestSupport.Close("battle_summary_panel");
            Jobs_DungeonsAndArenas_Tests.Running(false);
            Jobs_DungeonsAndArenas_Tests.BackOnTheStartMap();
        }
    }
}
