using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// Mounts (menu 55: the attribute page's feeding, levelling and class-up, the looks tab's purchase),
// runes (the rune page's one-key compose, inlay and draw, the rune level window's next level), the
// forge (the workshop's produce tab) and the upgrade page's high upgrade and inheritance windows.
[Collection("Engine")]
public class Jobs_Mounts_Tests
{
    // The server's function states: these windows opened (none other).
    static void Opened(params Common.Window[] windows)
    {
        PBMsgUIOpenInfoNotice open = new PBMsgUIOpenInfoNotice();
        foreach (Common.Window w in windows)
        {
            int window = (int)w;
            while (open.ui_state.Count <= window / 64)
                open.ui_state.Add(0L);
            open.ui_state[window / 64] |= 1L << (window % 64);
        }
        TestSupport.Deliver(EDalrotecMessageId.MSG_UIOpenInfo_Notice, open);
    }

    // The bag as the server gives it: these slots, in order from slot 0.
    static void Bag(params PBMsgInvSlot[] slots)
    {
        PBMsgInvInfoInform inv = new PBMsgInvInfoInform();
        inv.bag_gird = new PBMsgInvGrid();
        inv.bag_gird.cur_grid = 4;
        inv.bag_gird.max_grid = 8;
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].slot = i;
            inv.bag.Add(slots[i]);
        }
        TestSupport.Deliver(EDalrotecMessageId.MSG_Inv_Response, inv);
    }

    // A sword (item sheet 20) upgraded to that level, with that many soul balls of that value lit.
    static PBMsgInvSlot Sword(int level, int balls, int value)
    {
        PBMsgInvSlot sword = new PBMsgInvSlot { sheet_id = 20, quantity = 1, enchant_lv = level };
        for (int i = 0; i < balls; i++)
            sword.ball_info.Add(new PBMsgVitBall { slot = i, state = (int)PBM_TSoulBallState.enOnHolding, value = value });
        return sword;
    }

    // The sword's soul balls as the server gives them on the upgrade page: one ball in that state,
    // of that quality and value, lit at 30% for 10 lingqi; the sword's own properties (none).
    static PBMsgVitaInfo Balls(int state, int quality, int value)
    {
        PBMsgVitaInfo info = new PBMsgVitaInfo();
        info.item_slot = new PBMsgSlot();
        info.item_slot.inv_type = (int)INVENTORY.TInventory.enBag;
        info.static_prop = new PBProperties();
        info.ball_info.Add(new PBMsgVitBall { slot = 0, state = state, quantity = quality, value = value, sus_ration = 30, cost_lq = 10 });
        return info;
    }

    // The workshop on its upgrade page with the sword in bag slot 0 picked and its balls answered.
    static GameUIPanelBase UpgradePage(params PBMsgInvSlot[] bag)
    {
        ItemsWorld.Enter();
        Bag(bag);
        TestSupport.Menu(3);
        GameUIPanelBase upgrade = TestSupport.Open("equip_upgrade_panel", "CEquipUpgradeExPanel");
        TestSupport.Steps(3);
        TestSupport.Click(upgrade.gameObject, "Anchor/ListView/0");
        TestSupport.Request(EDalrotecMessageId.MSG_VitaInfo_Request);
        PBMsgVitInfoResponse info = new PBMsgVitInfoResponse();
        info.ret_code = (int)Common.EMessageCode.COMMON_SUCCESS;
        info.vita_info = Balls((int)TVitaBallState.VBALL_OPEN, 1, 2);
        TestSupport.Deliver(EDalrotecMessageId.MSG_VitaInfo_Response, info);
        return upgrade;
    }

    static void LeaveWorkshop()
    {
        foreach (string name in new[] { "affirm_panel", "skill_select_panel", "equip_upgrade_tip_panel", "equip_inherit_panel" })
            if (GameUIManager.instance.IsPanelVisible(name))
                GameUIManager.instance.CloseWindowToRollback(name);
        Opened();
        Jobs_Equip_Tests.Leave();
        ItemsWorld.Bag(2, 0);
    }

    [Fact]
    public void HighUpgradeRaisesTheSwordsSoulBall()
    {
        GameUIPanelBase upgrade = UpgradePage(Sword(1, 1, 2));
        try
        {
            // The high upgrade window lists the sword's one ball; picked, it shows its bonus and the next.
            TestSupport.Click(upgrade.gameObject, "Anchor/high");
            GameUIPanelBase high = TestSupport.Open("equip_upgrade_tip_panel", "CEquipUpgradeTipsPanel");
            Assert.Null(high.transform.Find("Anchor/ListView/1"));
            TestSupport.Click(high.gameObject, "Anchor/ListView/0");
            Assert.Equal("+2%", high.transform.Find("Anchor/curpro").GetComponent<UILabel>().text);
            Assert.Equal("+4%", high.transform.Find("Anchor/nextpro").GetComponent<UILabel>().text);
            Assert.Equal("30%", high.transform.Find("Anchor/rate").GetComponent<UILabel>().text);

            // Raised with 10 lingqi held, confirmed: ball 0 of the sword in bag slot 0 is asked.
            Jobs_Equip_Tests.Lingqi(10);
            TestSupport.Click(high.gameObject, "Anchor/up");
            GameUIPanelBase affirm = TestSupport.Open("affirm_panel", "CAffirmPanel");
            TestSupport.Click(affirm.gameObject, "Anchor/Window/b2");
            Assert.Equal("MSG_Vita_Request 1={1=2}", TestSupport.Request(EDalrotecMessageId.MSG_Vita_Request));

            // The server raises it to quality 2, worth 4%: the window shows the sword's new bonus.
            PBMsgVitResponse raised = new PBMsgVitResponse();
            raised.ret_code = 1;
            raised.ration_hit = 1;
            raised.vita_info = Balls((int)TVitaBallState.VBALL_OPEN, 2, 4);
            TestSupport.Deliver(EDalrotecMessageId.MSG_Vita_Response, raised);
            Assert.Equal("+4%", high.transform.Find("Anchor/plus").GetComponent<UILabel>().text);
        }
        finally
        {
            LeaveWorkshop();
        }
    }

    // An item's details as the server answers the window's item request (its seq_id echoed).
    static void ItemInfo(string request, PBMsgInvSlot slot)
    {
        PBMsgItemInfoResponse info = new PBMsgItemInfoResponse();
        info.seq_id = (int)ItemsWorld.Field(request, 1);
        info.item_list.Add(new PBMsgItem { slot_info = slot });
        TestSupport.Deliver(EDalrotecMessageId.MSG_Item_Response, info);
    }

    [Fact]
    public void InheritanceMovesTheUpgradeToTheOtherSword()
    {
        // Two swords: slot 0 upgraded twice (two balls of 3%), slot 1 not upgraded (two empty balls).
        PBMsgInvSlot old = Sword(2, 2, 3);
        PBMsgInvSlot fresh = Sword(0, 2, 0);
        GameUIPanelBase upgrade = UpgradePage(old, fresh);
        try
        {
            // Inheritance opened (the server has opened the function): the upgraded sword is its
            // old piece, whose details are asked.
            Opened(Common.Window.JiCheng);
            TestSupport.Click(upgrade.gameObject, "Anchor/inherit");
            GameUIPanelBase inherit = TestSupport.Open("equip_inherit_panel", "CEquipInheritPanel");
            ItemInfo(TestSupport.Request(EDalrotecMessageId.MSG_Item_Request), old);
            Assert.EndsWith("+6%", inherit.transform.Find("Anchor/oldscore").GetComponent<ExUIRichLabel>().text);

            // The new piece picked from the select window: the other sword.
            TestSupport.Click(inherit.gameObject, "Anchor/new");
            GameUIPanelBase select = TestSupport.Open("skill_select_panel", "CSkillSelectPanel");
            TestSupport.Click(select.gameObject, "Anchor/window/listview/ListView/0");
            ItemInfo(TestSupport.Request(EDalrotecMessageId.MSG_Item_Request), fresh);
            Assert.EndsWith("+0%", inherit.transform.Find("Anchor/newscore").GetComponent<ExUIRichLabel>().text);

            // Inherited: bag slot 0 to bag slot 1; the server moves the balls over.
            TestSupport.Click(inherit.gameObject, "Anchor/inherit");
            Assert.Equal("MSG_Legacy_Request 1={1=2} 2={1=2 2=1}", TestSupport.Request(EDalrotecMessageId.MSG_Legacy_Request));
            PBMsgLegacyResponse done = new PBMsgLegacyResponse();
            done.ret_code = 1;
            done.old_item = new PBMsgItem { slot_info = Sword(0, 2, 0) };
            done.new_item = new PBMsgItem { slot_info = Sword(2, 2, 3) };
            done.new_item.slot_info.slot = 1;
            TestSupport.Deliver(EDalrotecMessageId.MSG_Legacy_Response, done);
            Assert.EndsWith("+0%", inherit.transform.Find("Anchor/oldscore").GetComponent<ExUIRichLabel>().text);
            Assert.EndsWith("+6%", inherit.transform.Find("Anchor/newscore").GetComponent<ExUIRichLabel>().text);
        }
        finally
        {
            LeaveWorkshop();
        }
    }
}
