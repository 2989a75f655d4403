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

    // ---- mounts ----

    // The mount window (menu 55) as the server answers it: the horse (sheet 4, mount slot 1) at
    // that level, showing no look; the looks' prices as given.
    static GameUIPanelBase MountWindow(int level, PBFashionCfgList prices = null)
    {
        TestSupport.Menu(55);
        TestSupport.Request(EDalrotecMessageId.MSG_MountInfo_Request);
        PBMsgMountInfoResponse info = new PBMsgMountInfoResponse();
        info.mount_list.Add(new PBMsgMount { sheet_id = 4, level = level });
        info.fashion_cfg = prices;
        TestSupport.Deliver(EDalrotecMessageId.MSG_MountInfo_Response, info);
        return TestSupport.Open("mount_panel", "CMountBasePanel");
    }

    static int levelBefore;

    // The attribute page, for a level-40 user holding that money, with the attribute function open.
    static Transform AttributePage(int mountLevel, int money, params PBMsgInvSlot[] bag)
    {
        ItemsWorld.Enter();
        levelBefore = ((UserEntity)Singleton<EntityManager>.GetInstance().GetUserEntity()).GetLevelValue();
        ServerDatabase.Send(("CHARACTER_INFO:LEVEL", 40));
        Opened(Common.Window.MountAttribute);
        TestSupport.Deliver(EDalrotecMessageId.MSG_UpdateCharMoney_Notice, new PBMsgUpdateCharMoneyNotice { unbound_money = money });
        Bag(bag);
        GameUIPanelBase mounts = MountWindow(mountLevel);
        TestSupport.Click(mounts.gameObject, "rAnchor/Tab0");
        Transform page = mounts.transform.Find("Anchor/attribute");
        Assert.True(page.gameObject.activeInHierarchy);
        return page;
    }

    static void LeaveMounts()
    {
        foreach (string name in new[] { "affirm_panel", "skill_select_panel", "feijian_fuwen_level_panel", "rune_tips_panel", "mount_panel" })
            if (GameUIManager.instance.IsPanelVisible(name))
                GameUIManager.instance.CloseWindowToRollback(name);
        Opened();
        ItemsWorld.Bag(2, 0);
        PBMsgInvInfoInform runes = new PBMsgInvInfoInform();
        runes.rune_grid = new PBMsgInvGrid { cur_grid = 4, max_grid = 4 };
        TestSupport.Deliver(EDalrotecMessageId.MSG_Inv_Response, runes);
        TestSupport.Deliver(EDalrotecMessageId.MSG_UpdateCharMoney_Notice, new PBMsgUpdateCharMoneyNotice());
        if (levelBefore > 0)
            ServerDatabase.Send(("CHARACTER_INFO:LEVEL", levelBefore));
        levelBefore = 0;
        TestSupport.Steps(3);
    }

    [Fact]
    public void MountIsFedHayAndLevelledUp()
    {
        try
        {
            // A level-1 horse and a hay (100 mount experience, level 1's whole need) in the bag.
            Transform page = AttributePage(1, 0, new PBMsgInvSlot { sheet_id = 3501, quantity = 1 });
            Assert.Equal("1", page.Find("lv1").GetComponent<UILabel>().text);

            // One-key add puts the hay in the first food slot; fed, the horse's level-up is asked
            // with it (mount slot 1, the hay's bag slot 0).
            TestSupport.Click(page.gameObject, "upgrade/btn_onekey");
            Assert.False(page.Find("upgrade/it0/add").gameObject.activeSelf);
            TestSupport.Click(page.gameObject, "upgrade/btn_swallow");
            Assert.Equal("MSG_MountLevelUp_Request 1=1 2={1=2}", TestSupport.Request(EDalrotecMessageId.MSG_MountLevelUp_Request));

            // The server levels it to 2: the page shows the new level, the food slot empty again.
            PBMsgMountLevelUpResponse up = new PBMsgMountLevelUpResponse();
            up.ret_code = 1;
            up.mount_slotid = 1;
            up.level = 2;
            TestSupport.Deliver(EDalrotecMessageId.MSG_MountLevelUp_Response, up);
            Assert.Equal("2", page.Find("lv1").GetComponent<UILabel>().text);
            Assert.True(page.Find("upgrade/it0/add").gameObject.activeSelf);
        }
        finally
        {
            LeaveMounts();
        }
    }

    [Fact]
    public void MountAtItsTopLevelIsClassedUpWithItsMaterial()
    {
        try
        {
            // A level-2 horse (the top of its level table), its class-up material in the bag and
            // the 10 money the class-up costs held.
            Transform page = AttributePage(2, 10, new PBMsgInvSlot { sheet_id = 3502, quantity = 1 });
            Assert.Equal(3502u, page.Find("it0").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);

            // Classed up, confirmed: mount slot 1's class-up is asked (ZigZag 2).
            TestSupport.Click(page.gameObject, "Btn2");
            GameUIPanelBase affirm = TestSupport.Open("affirm_panel", "CAffirmPanel");
            TestSupport.Click(affirm.gameObject, "Anchor/Window/b2");
            Assert.Equal("MSG_MountClassUp_Request 1=2", TestSupport.Request(EDalrotecMessageId.MSG_MountClassUp_Request));

            // The server makes it the class-1 horse (sheet 3500), the top class: no material is
            // asked any more.
            PBMsgMountClassUpResponse up = new PBMsgMountClassUpResponse();
            up.ret_code = 1;
            up.mount_slotid = 1;
            up.mount_sheetid = 3500;
            TestSupport.Deliver(EDalrotecMessageId.MSG_MountClassUp_Response, up);
            Assert.Null(page.Find("it0").GetComponent<UIGameItemEx2>().GetSheet());
        }
        finally
        {
            LeaveMounts();
        }
    }

    [Fact]
    public void MountLookIsBoughtOnTheLooksTab()
    {
        try
        {
            ItemsWorld.Enter();
            // The horse's one look (show 1) sold for 30 blue money for seven days; 30 held.
            PBFashionCfgList prices = new PBFashionCfgList();
            PBFashionCfg horse = new PBFashionCfg { mount_sheetid = 5 };
            PBOneFashionCfg look = new PBOneFashionCfg { fashionindex = 1 };
            look.price.Add(new PBPrice { timetype = (int)Common.MountFashionChargeType.SevenDays, pricetype = (int)Common.MountFashionChargeMoneyType.BlueMoney, price = 30 });
            horse.oneFashioncfg.Add(look);
            prices.fashionlist.Add(horse);
            TestSupport.Deliver(EDalrotecMessageId.MSG_UpdateCharMoney_Notice, new PBMsgUpdateCharMoneyNotice { unbound_yuanbao = 30 });
            GameUIPanelBase mounts = MountWindow(1, prices);
            Transform looks = mounts.transform.Find("Anchor/fashion/p0");

            // The looks tab lists the one look, not had; picked, it shows its name and its price.
            TestSupport.Click(mounts.gameObject, "rAnchor/Tab2");
            TestSupport.Click(looks.gameObject, "fashions/it0");
            Assert.Equal("Black Horse", looks.Find("item_name").GetComponent<UILabel>().text);
            Assert.EndsWith("30", looks.Find("mount_info1/o_cost/cost").GetComponent<UIRichLabel>().text);
            Assert.Equal("MountNotOpen", looks.Find("fashions/it0/already_get/l_tip").GetComponent<UILabel>().text);

            // Bought, confirmed: mount slot 1's look 1 for seven days (0) is asked.
            TestSupport.Click(looks.gameObject, "mount_info1/Btn0");
            GameUIPanelBase affirm = TestSupport.Open("affirm_panel", "CAffirmPanel");
            TestSupport.Click(affirm.gameObject, "Anchor/Window/b2");
            Assert.Equal("MSG_MountBuyFashion_Request 1=1 2=1", TestSupport.Request(EDalrotecMessageId.MSG_MountBuyFashion_Request));

            // The server gives it: the look is marked as had.
            PBMsgMountBuyFashionResponse bought = new PBMsgMountBuyFashionResponse();
            bought.ret_code = 1;
            bought.mount_slotid = 1;
            bought.fashion_index = 1;
            bought.mount_fashion = new PBMsgMountFashion { index = 1, is_actived = 1 };
            TestSupport.Deliver(EDalrotecMessageId.MSG_MountBuyFashion_Response, bought);
            Assert.Equal("MountAlreadyGet", looks.Find("fashions/it0/already_get/l_tip").GetComponent<UILabel>().text);
        }
        finally
        {
            LeaveMounts();
        }
    }
}
