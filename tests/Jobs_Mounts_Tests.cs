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
            Jobs_Guild_Tests.Confirmed(high.transform, "Anchor/up");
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
            PetsWorld.ChooseFirst(inherit.transform, "Anchor/new");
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
        levelBefore = Singleton<EntityManager>.GetInstance().GetUserEntity().GetLevelValue();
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
            Jobs_Guild_Tests.Confirmed(page, "Btn2");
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

            // The seven-day box, already ticked, pressed again stays ticked: one duration is always chosen.
            TestSupport.Click(looks.gameObject, "mount_info1/days/cb0");
            Assert.True(looks.Find("mount_info1/days/cb0").GetComponent<ExUICheckbox>().isChecked);

            // Bought, confirmed: mount slot 1's look 1 for seven days (0) is asked.
            Jobs_Guild_Tests.Confirmed(looks, "mount_info1/Btn0");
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

    // ---- runes ----

    static PBMsgInvSlot Rune(uint sheet, int slot)
    {
        return new PBMsgInvSlot { slot = slot, sheet_id = sheet, quantity = 1 };
    }

    // The rune bag as the server gives it: four open grids holding these runes from slot 0.
    static void RuneBag(params uint[] sheets)
    {
        PBMsgInvInfoInform inv = new PBMsgInvInfoInform();
        inv.rune_grid = new PBMsgInvGrid { cur_grid = 4, max_grid = 4 };
        for (int i = 0; i < sheets.Length; i++)
            inv.rune_bag.Add(Rune(sheets[i], i));
        TestSupport.Deliver(EDalrotecMessageId.MSG_Inv_Response, inv);
    }

    // The mount window's rune page (the rune function open), these runes in the rune bag: the
    // horse with two rune slots open, these runes fitted in its slots from slot 0.
    static Transform RunePage(uint[] bag, params uint[] fitted)
    {
        ItemsWorld.Enter();
        Opened(Common.Window.MountRune);
        RuneBag(bag);
        TestSupport.Menu(55);
        TestSupport.Request(EDalrotecMessageId.MSG_MountInfo_Request);
        PBMsgMountInfoResponse info = new PBMsgMountInfoResponse();
        PBMsgMount horse = new PBMsgMount { sheet_id = 4, level = 1 };
        horse.rune_slot = new PBMsgRuneSlot { open_slot_num = 2 };
        for (int i = 0; i < fitted.Length; i++)
            horse.rune_slot.rune_item.Add(new PBMsgRuneItem { rune_index = (uint)i, item = new PBMsgItem { slot_info = Rune(fitted[i], 0) } });
        info.mount_list.Add(horse);
        TestSupport.Deliver(EDalrotecMessageId.MSG_MountInfo_Response, info);
        GameUIPanelBase mounts = TestSupport.Open("mount_panel", "CMountBasePanel");
        TestSupport.Click(mounts.gameObject, "rAnchor/Tab1");
        return mounts.transform.Find("Anchor/fuwen");
    }

    static uint Shown(Transform item)
    {
        BellaZo.ItemSheet sheet = item.GetComponent<UIGameItemEx2>().GetSheet();
        return sheet == null ? 0 : sheet.sheetID.ID;
    }

    [Fact]
    public void RunesOfTheBagAreComposedByOneKey()
    {
        try
        {
            Transform page = RunePage(new uint[] { 40, 40 });
            Transform list = page.Find("fuwen1/inlay_list/ListView");
            Assert.Equal(40u, Shown(list.Find("1")));

            // One-key compose: the white runes' cost is asked first (mount slot 1, the automatic
            // kind), then, its 5 money confirmed, the compose for mount slot 1 (ZigZag 2).
            TestSupport.Click(page.gameObject, "fuwen1/p2/fuwenPack/b_one");
            TestSupport.Request(EDalrotecMessageId.MSG_RuneLvUpQueryRequest);
            TestSupport.Deliver(EDalrotecMessageId.MSG_RuneLvUpQueryResponse, new PBMsgRuneLevelUpQueryResponse { ret_code = 1, cost_num = 5 });
            GameUIPanelBase affirm = TestSupport.Open("affirm_panel", "CAffirmPanel");
            TestSupport.Click(affirm.gameObject, "Anchor/Window/b2");
            Assert.Equal("MSG_RuneOneKeyLvUpRequest 1=2", TestSupport.Request(EDalrotecMessageId.MSG_RuneOneKeyLvUpRequest));

            // The server merges them into one level-2 fire rune (its notices: slot 1 emptied, slot
            // 0 the new rune): the list shows it alone.
            TestSupport.Deliver(EDalrotecMessageId.MSG_RuneOneKeyLvupResponse, new PBMsgRuneOneKeyLevelUpResponse { ret_code = 1 });
            PBMsgItemRemoveInform removed = new PBMsgItemRemoveInform { inv_type = (int)INVENTORY.TInventory.enRune };
            removed.item_list.Add(new PBMsgInvSlot { slot = 1 });
            TestSupport.Deliver(EDalrotecMessageId.MSG_ItemRm_Response, removed);
            PBMsgItemAddInform added = new PBMsgItemAddInform { inv_type = (int)INVENTORY.TInventory.enRune };
            added.item_list.Add(Rune(41, 0));
            TestSupport.Deliver(EDalrotecMessageId.MSG_ItemAdd_Response, added);
            Assert.Equal(41u, Shown(list.Find("0")));
            Assert.Equal(0u, Shown(list.Find("1")));
        }
        finally
        {
            LeaveMounts();
        }
    }

    [Fact]
    public void RuneOfTheBagIsInlaidInAnOpenSlot()
    {
        try
        {
            Transform page = RunePage(new uint[] { 40 });
            Assert.Equal(40u, Shown(page.Find("fuwen1/inlay_list/ListView/0")));

            // The empty open slot 0 offers the bag's rune; picked, its inlay is asked: bag slot 0 and
            // rune slot 0 (left out), mount slot 1.
            PetsWorld.ChooseFirst(page, "fuwen1/p1/it0");
            Assert.Equal("MSG_RuneMountRequest 1=1", TestSupport.Request(EDalrotecMessageId.MSG_RuneMountRequest));

            // The server fits it: the slot shows the fire rune.
            PBMsgRuneMountResponse fitted = new PBMsgRuneMountResponse { mount_rune = Rune(40, 0), rune_slot = 0 };
            TestSupport.Deliver(EDalrotecMessageId.MSG_RuneMountResponse, fitted);
            RuneBag();
            Assert.Equal(40u, Shown(page.Find("fuwen1/p1/it0")));
        }
        finally
        {
            LeaveMounts();
        }
    }

    [Fact]
    public void RunesAreDrawnOnTheDrawPage()
    {
        try
        {
            Transform page = RunePage(new uint[0]);
            // The draw page, from the rune page's get button.
            TestSupport.Click(page.gameObject, "fuwen1/p2/fuwenPack/b_huoqu");
            Assert.True(page.Find("fuwen2").gameObject.activeSelf);
            Assert.False(page.Find("fuwen1").gameObject.activeSelf);

            // One draw, its price confirmed (the consume table's lingqi; the lottery config names
            // none), is asked (not the ten: is_ten left out).
            Jobs_Guild_Tests.Confirmed(page, "fuwen2/p3/b_one");
            Assert.Equal("MSG_RuneLottery_Request", TestSupport.Request(EDalrotecMessageId.MSG_RuneLottery_Request));

            // The server draws a fire rune: the drawn list shows it.
            PBMsgRuneLotteryResponse drawn = new PBMsgRuneLotteryResponse { next_id = 1 };
            drawn.rune_list.Add(40);
            TestSupport.Deliver(EDalrotecMessageId.MSG_RuneLottery_Response, drawn);
            Assert.Equal(40u, Shown(page.Find("fuwen2/list/ListView/0")));

            // Back to the rune page.
            TestSupport.Click(page.gameObject, "fuwen2/p4/Pack/b_getrune");
            Assert.True(page.Find("fuwen1").gameObject.activeSelf);
        }
        finally
        {
            LeaveMounts();
        }
    }

    [Fact]
    public void RuneLevelWindowShowsTheNextLevel()
    {
        try
        {
            // A level-1 fire rune fitted in slot 0, another in the bag.
            Transform page = RunePage(new uint[] { 40 }, 40);
            TestSupport.Click(page.gameObject, "fuwen1/p1/it0");
            GameUIPanelBase tip = TestSupport.Open("rune_tips_panel", "RuneTipsExPanel");
            TestSupport.Click(tip.gameObject, "Anchor/button/btn0");
            GameUIPanelBase levelUp = TestSupport.Open("feijian_fuwen_level_panel", "CMountRunesUpgradePanel");

            // The bag's rune is picked as material and the level it would give is asked; the server
            // answers the level-2 fire rune with 50 experience.
            TestSupport.Request(EDalrotecMessageId.MSG_RuneLvUpQueryRequest);
            PBMsgRuneLevelUpQueryResponse preview = new PBMsgRuneLevelUpQueryResponse { ret_code = 1, next_rune_sheetid = 41, cur_exp = 50 };
            TestSupport.Deliver(EDalrotecMessageId.MSG_RuneLvUpQueryResponse, preview);
            Assert.Equal("1", levelUp.transform.Find("Anchor/p1/l4").GetComponent<UILabel>().text);
            Assert.Equal("2", levelUp.transform.Find("Anchor/p1/l6").GetComponent<UILabel>().text);
            Assert.Equal("50/200", levelUp.transform.Find("Anchor/p1/Bar0/Label").GetComponent<UILabel>().text);
        }
        finally
        {
            LeaveMounts();
        }
    }

    // The server puts the user on the horse (slot 1), which, seated, flies low (its attach's
    // ChangeMountFlyState(1), the user not flying high): the fly toggle asks to fly high (type 2).
    [Fact]
    public void FlyToggleOfALowFlyingMountAsksToFlyHigh()
    {
        TestSupport.EnterWorld();
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        try
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_MountRideOrRest_Response, new PBMsgMountRideOrRestResponse { ret_code = 1, mount_slotid = 1, ride_or_rest = 1 });
            Assert.NotNull(user.GetMountEntity());
            user.ChangeMountFlyState(1);
            Assert.Equal(Common.EMountFlyState.eMFS_FlyLow, user.m_MountFlyState);
            MountManager.GetInstance().SendChangeFlyStateRequest();
            Assert.Equal("MSG_MountFly_Request 1=2", TestSupport.Request(EDalrotecMessageId.MSG_MountFly_Request));
        }
        finally
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_MountRideOrRest_Response, new PBMsgMountRideOrRestResponse { ret_code = 1, mount_slotid = 1, ride_or_rest = 2 });
            user.ChangeMountFlyState2(Common.EMountFlyState.eMFS_None);
        }
    }

    // ---- forge ----

    [Fact]
    public void SwordIsForgedWithItsRecipe()
    {
        try
        {
            // A sword, the recipe's designer (sword plan, 3504) and its material (one silk) in the bag.
            ItemsWorld.Enter();
            Bag(Sword(0, 0, 0), new PBMsgInvSlot { sheet_id = 3504, quantity = 1 }, new PBMsgInvSlot { sheet_id = 62, quantity = 1 });
            TestSupport.Menu(3);
            TestSupport.Click(GameUIManager.instance.GetWindow("equip_background_panel").gameObject, "rAnchor/Tab4");
            GameUIPanelBase produce = TestSupport.Open("equip_produce_panel", "CEquipProducePanel");

            // The equipment tab lists the sword and picks it: the recipe that takes it shows its
            // designer and forge button, and the forge's prices are asked (the plan in bag slot 1,
            // the sword in slot 0).
            TestSupport.Click(produce.gameObject, "Anchor/Tab1");
            Transform forge = produce.transform.Find("Anchor/compose");
            Assert.True(forge.gameObject.activeSelf);
            Assert.Equal(3504u, Shown(produce.transform.Find("Anchor/designer")));
            Assert.Equal("MSG_CombineInfo_Request 1={1=2 2=1} 2={1=2}", TestSupport.Request(EDalrotecMessageId.MSG_CombineInfo_Request));
            PBMsgCombineInfoResponse prices = new PBMsgCombineInfoResponse { ret_code = 1, noLegacyMoney = 50 };
            TestSupport.Deliver(EDalrotecMessageId.MSG_CombineInfo_Response, prices);
            Assert.Equal("50", produce.transform.Find("Anchor/expend/money").GetComponent<UILabel>().text);

            // Forged: the plan and the sword are sent, not inheriting (left out), bound (is_bind 1).
            TestSupport.Click(produce.gameObject, "Anchor/compose");
            Assert.Equal("MSG_Combine_Request 1={1=2 2=1} 2={1=2} 4=1", TestSupport.Request(EDalrotecMessageId.MSG_Combine_Request));

            // The server forges it (the plan and the silk used up, the new sword in slot 0): the
            // page shows the recipe again with no plan held.
            PBMsgItemRemoveInform used = new PBMsgItemRemoveInform { inv_type = (int)INVENTORY.TInventory.enBag };
            used.item_list.Add(new PBMsgInvSlot { slot = 1 });
            used.item_list.Add(new PBMsgInvSlot { slot = 2 });
            TestSupport.Deliver(EDalrotecMessageId.MSG_ItemRm_Response, used);
            TestSupport.Deliver(EDalrotecMessageId.MSG_Combine_Response, new PBMsgCombineResponse { ret_code = 1 });
            Assert.Null(produce.transform.Find("Anchor/designer").GetComponent<UIGameItemEx2>().GetInfo());
        }
        finally
        {
            // Back on the upgrade tab, which the workshop opens on next time; the forge page
            // unloaded (it keeps its tab and pick while loaded).
            if (GameUIManager.instance.IsPanelVisible("equip_background_panel"))
                TestSupport.Click(GameUIManager.instance.GetWindow("equip_background_panel").gameObject, "rAnchor/Tab0");
            LeaveWorkshop();
            GameUIManager.instance.RemoveWindow("equip_produce_panel");
        }
    }
}
