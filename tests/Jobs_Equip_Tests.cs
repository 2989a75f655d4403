using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// Equipment from the main screen (menu 3): the workshop window on its upgrade page, where the
// chosen piece's soul balls (vita) are lit one by one, its enchant (baptize), appraisal (identify),
// breakdown (resolve) and repair pages.
[Collection("Engine")]
public class Jobs_Equip_Tests
{
    // A sword (item sheet 20) in the bag's first slot, not worn: the workshop opens on its upgrade page.
    internal static GameUIPanelBase OpenUpgradeWithSword()
    {
        ItemsWorld.Enter();
        ItemsWorld.Bag(2, 0, 20);

        try
        {
            TestSupport.Menu(3);
            TestSupport.Open("equip_background_panel", "CEquipBackgroundPanel");
            GameUIPanelBase upgrade = TestSupport.Open("equip_upgrade_panel", "CEquipUpgradeExPanel");
            // The sword's row, picked as a user picks it.
            TestSupport.Steps(3);
            TestSupport.Click(upgrade.gameObject, "Anchor/ListView/0");
            return upgrade;
        }
        catch
        {
            Leave();
            throw;
        }
    }

    // The sword's soul balls as the server gives them: one ball, lit at the given rate for 10 lingqi.
    static PBMsgVitaInfo Balls(int state, int rate)
    {
        PBMsgVitaInfo info = new PBMsgVitaInfo();
        info.item_slot = new PBMsgSlot();
        info.item_slot.inv_type = (int)INVENTORY.TInventory.enBag;
        info.item_slot.slot = 0;
        PBMsgVitBall ball = new PBMsgVitBall();
        ball.slot = 0;
        ball.state = state;
        ball.sus_ration = rate;
        ball.cost_lq = 10;
        info.ball_info.Add(ball);
        return info;
    }

    internal static void VitaInfo(int state)
    {
        PBMsgVitInfoResponse info = new PBMsgVitInfoResponse();
        info.ret_code = (int)Common.EMessageCode.COMMON_SUCCESS;
        info.vita_info = Balls(state, 30);
        TestSupport.Deliver(EDalrotecMessageId.MSG_VitaInfo_Response, info);
    }

    // The user's lingqi as the server's money notice gives it.
    internal static void Lingqi(int lingqi)
    {
        PBMsgUpdateCharMoneyNotice notice = new PBMsgUpdateCharMoneyNotice();
        notice.lingqi = lingqi;
        TestSupport.Deliver(EDalrotecMessageId.MSG_UpdateCharMoney_Notice, notice);
    }

    internal static void Leave()
    {
        Lingqi(0);
        if (GameUIManager.instance.IsPanelVisible("affirm_panel"))
            GameUIManager.instance.CloseWindowToRollback("affirm_panel");
        if (GameUIManager.instance.IsPanelVisible("equip_background_panel"))
            TestSupport.Click(GameUIManager.instance.GetWindow("equip_background_panel").gameObject, "trAnchor/Btn0");
        PBMsgItemRemoveInform removed = new PBMsgItemRemoveInform();
        removed.inv_type = (int)INVENTORY.TInventory.enBag;
        PBMsgInvSlot empty = new PBMsgInvSlot();
        empty.slot = 0;
        removed.item_list.Add(empty);
        TestSupport.Deliver(EDalrotecMessageId.MSG_ItemRm_Response, removed);
        TestSupport.Steps(3);
    }

    [Fact]
    public void EquipmentOpensOnItsUpgradePageAndLightsASoulBall()
    {
        GameUIPanelBase upgrade = OpenUpgradeWithSword();
        try
        {
            // The picked sword's soul balls are asked for.
            string ask = TestSupport.Request(EDalrotecMessageId.MSG_VitaInfo_Request);
            // Its slot: the bag (inv_type 2), slot 0 (the default, left out).
            Assert.Equal("MSG_VitaInfo_Request 1={1=2}", ask);
            VitaInfo(0);
            Assert.Equal("0/1", upgrade.transform.Find("Anchor/lv").GetComponent<UILabel>().text);
            Assert.Equal("30%", upgrade.transform.Find("Anchor/rate").GetComponent<UILabel>().text);

            // The consume table prices the ball in lingqi, to be confirmed; with 10 lingqi held,
            // confirmed, ball 0 is lit. The workshop's balance shows the lingqi held (p0).
            Lingqi(10);
            Assert.Equal("10", GameUIManager.instance.GetWindow("equip_background_panel").transform.Find("trAnchor/p0/Label").GetComponent<UILabel>().text);
            TestSupport.Click(upgrade.gameObject, "Anchor/up");
            GameUIPanelBase affirm = TestSupport.Open("affirm_panel", "CAffirmPanel");
            TestSupport.Click(affirm.gameObject, "Anchor/Window/b2");
            string vita = TestSupport.Request(EDalrotecMessageId.MSG_Vita_Request);
            // The sword's bag slot, and the ball's own slot 0 (left out).
            Assert.Equal("MSG_Vita_Request 1={1=2}", vita);

            // The server lights it and sends the balls anew: the page shows the ball's new rate.
            PBMsgVitResponse lit = new PBMsgVitResponse();
            lit.ret_code = 1;
            lit.vit_slot = 0;
            lit.ration_hit = 1;
            lit.vita_info = Balls(0, 50);
            TestSupport.Deliver(EDalrotecMessageId.MSG_Vita_Response, lit);
            Assert.Equal("50%", upgrade.transform.Find("Anchor/rate").GetComponent<UILabel>().text);
        }
        finally
        {
            Leave();
        }
    }

    [Fact]
    public void UpgradeRefusesASwordWithNoBallLeftToLight()
    {
        GameUIPanelBase upgrade = OpenUpgradeWithSword();
        try
        {
            TestSupport.Request(EDalrotecMessageId.MSG_VitaInfo_Request);
            // Its one ball is closed (state 200): the sword is at its highest level, 0 of 0.
            VitaInfo(200);
            Assert.Equal("0/0", upgrade.transform.Find("Anchor/lv").GetComponent<UILabel>().text);
            TestSupport.Click(upgrade.gameObject, "Anchor/up");
            Assert.False(ItemsWorld.Sent(EDalrotecMessageId.MSG_Vita_Request));
        }
        finally
        {
            Leave();
        }
    }

    // The enchant page, as the workshop's tab opens it: its list picks the sword at once and asks
    // its enchant state (the bag, inv_type 2, slot 0 left out).
    static GameUIPanelBase OpenEnchant()
    {
        OpenUpgradeWithSword();
        try
        {
            TestSupport.Click(GameUIManager.instance.GetWindow("equip_background_panel").gameObject, "rAnchor/Tab2");
            GameUIPanelBase baptize = TestSupport.Open("equip_baptize_panel", "CEquipBaptizePanel");
            Assert.Equal("MSG_EchInfo_Request 1={1=2}", TestSupport.Request(EDalrotecMessageId.MSG_EchInfo_Request));
            return baptize;
        }
        catch
        {
            LeavePage("equip_baptize_panel");
            throw;
        }
    }

    // Back on the upgrade tab, which the workshop opens on next time, then closed. The closed page
    // (enchant, appraisal, breakdown) is unloaded, as the game's unload timer (every 10 s of game
    // time) does: a page still loaded keeps its filter, so its next opening picks no piece and asks
    // nothing; whether the timer has run by then depends on how many frames earlier tests ran.
    static void LeavePage(string page)
    {
        if (GameUIManager.instance.IsPanelVisible("affirm_panel"))
            GameUIManager.instance.CloseWindowToRollback("affirm_panel");
        if (GameUIManager.instance.IsPanelVisible("equip_background_panel"))
            TestSupport.Click(GameUIManager.instance.GetWindow("equip_background_panel").gameObject, "rAnchor/Tab0");
        Leave();
        GameUIManager.instance.RemoveWindow(page);
    }

    // The sword's enchant state: scored at 100, a new roll of its properties at 10 lingqi; the
    // rolled properties scored as given (none when rolled is 0).
    static PBMsgEchInfo Enchanted(int rolled)
    {
        PBMsgEchInfo info = new PBMsgEchInfo();
        info.score_cur = 100;
        info.score_ech = rolled;
        info.cost_lq = 10;
        info.pro_cur = new PBProperties();
        PBProperty attack = new PBProperty();
        attack.funcMode = 1;
        attack.funcType = 1;
        attack.value = 5;
        attack.quality = 1;
        info.pro_cur.properties.Add(attack);
        if (rolled > 0)
        {
            info.last_type = ELastEnchantType.Enchant_XiLian;
            info.pro_ech = new PBProperties();
            PBProperty better = new PBProperty();
            better.funcMode = 1;
            better.funcType = 1;
            better.value = 9;
            better.quality = 2;
            info.pro_ech.properties.Add(better);
        }
        return info;
    }

    static void EchInfo()
    {
        PBMsgEchInfoResponse info = new PBMsgEchInfoResponse();
        info.ret_code = (int)Common.EMessageCode.COMMON_SUCCESS;
        info.ech_info = Enchanted(0);
        TestSupport.Deliver(EDalrotecMessageId.MSG_EchInfo_Response, info);
    }

    [Fact]
    public void EnchantTabRollsTheSwordsPropertiesAnew()
    {
        GameUIPanelBase baptize = OpenEnchant();
        try
        {
            EchInfo();
            Assert.Equal("100", baptize.transform.Find("Anchor/score").GetComponent<UILabel>().text);
            Transform effect = baptize.transform.Find("Anchor/effect");
            Assert.False(effect.gameObject.activeSelf);

            // The consume table prices the roll in lingqi, to be confirmed; with 10 held, confirmed,
            // a new roll (oper 1) of the sword in the bag is asked.
            Lingqi(10);
            TestSupport.Click(baptize.gameObject, "Anchor/enchant");
            GameUIPanelBase affirm = TestSupport.Open("affirm_panel", "CAffirmPanel");
            TestSupport.Click(affirm.gameObject, "Anchor/Window/b2");
            Assert.Equal("MSG_Enchant_Request 1={1=2} 2=1", TestSupport.Request(EDalrotecMessageId.MSG_Enchant_Request));

            // The server rolls properties scored 120: the page shows the gain over the current 100.
            PBMsgEchResponse rolled = new PBMsgEchResponse();
            rolled.ret_code = 1;
            rolled.oper = 1;
            rolled.ech_info = Enchanted(120);
            TestSupport.Deliver(EDalrotecMessageId.MSG_Enchant_Response, rolled);
            Assert.True(effect.gameObject.activeSelf);
            Assert.Equal("+20\u2191", effect.GetComponent<ExUIRichLabel>().text);
        }
        finally
        {
            LeavePage("equip_baptize_panel");
        }
    }

    [Fact]
    public void EnchantWithAMaterialButNoneChosenSendsNothing()
    {
        GameUIPanelBase baptize = OpenEnchant();
        try
        {
            EchInfo();
            // The material roll ticked: the sword names no material (its sheet has no enchant cost), so none is chosen.
            TestSupport.Click(baptize.gameObject, "Anchor/high");
            Lingqi(10);
            int before = ItemsWorld.Server.Received.Count;
            TestSupport.Click(baptize.gameObject, "Anchor/enchant");
            TestSupport.Steps(20);
            // Neither the material roll (EchOne) nor the plain one (Enchant) is asked.
            Assert.DoesNotContain(ItemsWorld.Server.Received.GetRange(before, ItemsWorld.Server.Received.Count - before), l => l.StartsWith("MSG_Ech") || l.StartsWith("MSG_Enchant"));
            Assert.False(GameUIManager.instance.IsPanelVisible("affirm_panel"));
        }
        finally
        {
            LeavePage("equip_baptize_panel");
        }
    }

    // The sword's appraisal as the server gives it: scored at 100, a new appraisal at 5 money and one
    // potion (item sheet 2); the appraised properties scored as given (none when appraised is 0).
    static PBMsgEvaInfo Appraised(int appraised)
    {
        PBMsgEvaInfo info = new PBMsgEvaInfo();
        info.item_slot = new PBMsgSlot();
        info.item_slot.inv_type = (int)INVENTORY.TInventory.enBag;
        info.score_cur = 100;
        info.score_ech = appraised;
        info.cost_my = 5;
        info.item_sheet = "potion.sitem";
        info.item_count = 1;
        info.sta_pro_cur = new PBProperties();
        if (appraised > 0)
        {
            info.sta_pro_ech = new PBProperties();
            PBProperty better = new PBProperty();
            better.funcMode = 1;
            better.funcType = 1;
            better.value = 9;
            info.sta_pro_ech.properties.Add(better);
        }
        return info;
    }

    [Fact]
    public void IdentifyTabAppraisesTheSwordWithThePotionInTheBag()
    {
        OpenUpgradeWithSword();
        try
        {
            // A potion beside the sword, in bag slot 1: the appraisal's material.
            ItemsWorld.Bag(2, 0, 20, 2);
            TestSupport.Click(GameUIManager.instance.GetWindow("equip_background_panel").gameObject, "rAnchor/Tab1");
            GameUIPanelBase identify = TestSupport.Open("equip_identify_panel", "CEquipIdentifyPanel");
            // The page lists the sword alone, picks it and asks its appraisal (the bag, inv_type 2).
            Assert.Equal("MSG_EvaInfo_Request 1={1=2}", TestSupport.Request(EDalrotecMessageId.MSG_EvaInfo_Request));
            Assert.Null(identify.transform.Find("Anchor/ListView/1"));
            PBMsgEvaInfoResponse info = new PBMsgEvaInfoResponse();
            info.ret_code = (int)Common.EMessageCode.COMMON_SUCCESS;
            info.eva_info = Appraised(0);
            TestSupport.Deliver(EDalrotecMessageId.MSG_EvaInfo_Response, info);
            Assert.Equal("100", identify.transform.Find("Anchor/P1/score").GetComponent<UILabel>().text);
            Assert.Equal("5", identify.transform.Find("Anchor/money").GetComponent<UILabel>().text);

            // Appraised (oper 1) with the potion held: the server's new appraisal, scored 120, shows its gain.
            TestSupport.Click(identify.gameObject, "Anchor/appraise");
            Assert.Equal("MSG_Evaluate_Request 1={1=2} 2=1", TestSupport.Request(EDalrotecMessageId.MSG_Evaluate_Request));
            PBMsgEvaResponse appraised = new PBMsgEvaResponse();
            appraised.ret_code = 1;
            appraised.oper = 1;
            appraised.eva_info = Appraised(120);
            TestSupport.Deliver(EDalrotecMessageId.MSG_Evaluate_Response, appraised);
            Assert.Equal("120", identify.transform.Find("Anchor/P2/score").GetComponent<UILabel>().text);
            Assert.Equal("+20\u2191", identify.transform.Find("Anchor/effect").GetComponent<ExUIRichLabel>().text);
        }
        finally
        {
            ItemsWorld.Bag(2, 0, 20);
            LeavePage("equip_identify_panel");
        }
    }

    [Fact]
    public void ResolveTabBreaksDownThePickedSword()
    {
        OpenUpgradeWithSword();
        try
        {
            TestSupport.Click(GameUIManager.instance.GetWindow("equip_background_panel").gameObject, "rAnchor/Tab3");
            GameUIPanelBase resolve = TestSupport.Open("equip_resolve_panel", "CEquipResolvePanel");
            // The sword's row picked: it goes into the first breakdown slot.
            TestSupport.Click(resolve.gameObject, "Anchor/Window/ListView/0");
            Transform slot = resolve.transform.Find("Anchor/Window/P0/it0");
            Assert.Equal(20u, slot.GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);

            // Broken down: its bag slot 0 (the list's one entry) is sent.
            TestSupport.Click(resolve.gameObject, "Anchor/Window/Btn0");
            Assert.Equal("MSG_ItemDis_Request 1=0", TestSupport.Request(EDalrotecMessageId.MSG_ItemDis_Request));
            PBMsgItemDisResponse done = new PBMsgItemDisResponse();
            done.ret_code = 1;
            TestSupport.Deliver(EDalrotecMessageId.MSG_ItemDis_Response, done);
            Assert.Null(slot.GetComponent<UIGameItemEx2>().GetSheet());
        }
        finally
        {
            LeavePage("equip_resolve_panel");
        }
    }

    [Fact]
    public void RepairTabRepairsTheWornDownSword()
    {
        OpenUpgradeWithSword();
        try
        {
            // A potion beside the sword, in bag slot 1.
            ItemsWorld.Bag(2, 0, 20, 2);
            TestSupport.Click(GameUIManager.instance.GetWindow("equip_background_panel").gameObject, "rAnchor/Tab5");
            GameUIPanelBase repair = TestSupport.Open("equip_repair_panel", "CEquipFixPanel");
            // The window lists the sword alone and asks its cost and wear (slot 0, the bag:
            // slot_type 2, ZigZag 4); the potion is no equipment.
            Assert.Equal("MSG_ItemEndurance_Cost_Request 1={2=4}", TestSupport.Request(EDalrotecMessageId.MSG_ItemEndurance_Cost_Request));
            Assert.Null(repair.transform.Find("Anchor/ListView/1"));
            PBMsgItemEnduranceCostResponse cost = new PBMsgItemEnduranceCostResponse();
            cost.ret_code = (int)Common.EMessageCode.COMMON_SUCCESS;
            PBEnduranceCostInfo worn = new PBEnduranceCostInfo();
            worn.slot = 0;
            worn.money = 5;
            worn.cur_endurance = 10;
            worn.max_endurance = 100;
            cost.cost_list.Add(worn);
            TestSupport.Deliver(EDalrotecMessageId.MSG_ItemEndurance_Cost_Response, cost);
            Transform tip = repair.transform.Find("Anchor/ListView/0/tip");
            Assert.True(tip.gameObject.activeSelf);

            // Repaired (the sword's row picked as the list opens): the server answers it whole again.
            TestSupport.Click(repair.gameObject, "Anchor/BtnFix");
            // bag_type 2 (ZigZag 4), slot 0 (left out).
            Assert.Equal("MSG_ItemEnduranceNormal_Request 1=4", TestSupport.Request(EDalrotecMessageId.MSG_ItemEnduranceNormal_Request));
            PBMsgItemEnduranceResponse fixedUp = new PBMsgItemEnduranceResponse();
            fixedUp.ret_code = (int)Common.EMessageCode.COMMON_SUCCESS;
            fixedUp.slot = 0;
            fixedUp.endurance = 100;
            TestSupport.Deliver(EDalrotecMessageId.MSG_ItemEnduranceNormal_Response, fixedUp);
            Assert.False(tip.gameObject.activeSelf);
        }
        finally
        {
            ItemsWorld.Bag(2, 0, 20);
            Leave();
        }
    }
}
