using System;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// The item and money jobs from the main game state (TestSupport.EnterWorld): a main-screen menu
// button as MenuNodeClass presses it, requests as the stand-in server prints them (proto fields by
// number; a ZigZag field shows twice its value), the server's replies through NetManager.
static class ItemsWorld
{
    public static GameServer Server;

    public static void Enter()
    {
        Server = TestSupport.EnterWorld();
        CloseAll();
    }

    // A field of a printed request by its number; 0 when the message left it out (its default).
    public static ulong Field(string line, int number)
    {
        foreach (string part in line.Split(' '))
            if (part.StartsWith(number + "="))
                return ulong.Parse(part.Substring(number.ToString().Length + 1));
        return 0;
    }

    // The bag as the server's inventory answer gives it: the first `open` of its eight grids open,
    // holding these items (one of each sheet, slots in order from `first`).
    public static void Bag(int open, int first, params uint[] sheets)
    {
        PBMsgInvInfoInform inv = new PBMsgInvInfoInform();
        inv.bag_gird = new PBMsgInvGrid();
        inv.bag_gird.cur_grid = open;
        inv.bag_gird.max_grid = 8;
        foreach (uint sheet in sheets)
            inv.bag.Add(new PBMsgInvSlot { slot = first + inv.bag.Count, sheet_id = sheet, quantity = 1 });
        TestSupport.Deliver(EDalrotecMessageId.MSG_Inv_Response, inv);
    }

    // Whether the server gets a request of that name while the engine runs a few frames.
    public static bool Sent(EDalrotecMessageId id)
    {
        int before = Server.Received.Count;
        TestSupport.Steps(20);
        for (int i = before; i < Server.Received.Count; i++)
            if (Server.Received[i].StartsWith(id.ToString()))
                return true;
        return false;
    }

    // The mall's shops as the server answers its open (an empty mall): the mall opens on its default tab.
    public static void MallOpened()
    {
        PBMallInfoResponse mallInfo = new PBMallInfoResponse();
        mallInfo.ret_code = 1;
        mallInfo.shop = new PBGoodsShopAll();
        TestSupport.Deliver(EDalrotecMessageId.MSG_MallInfo_Response, mallInfo);
    }

    // The mall's shops as the server answers its open: the blue and red shops, and the VIP shop
    // (the third, the mall's default tab) selling the potion (item sheet 2) at 50 money.
    public static void MallOpenedWithGoods()
    {
        PBMallInfoResponse mallInfo = new PBMallInfoResponse();
        mallInfo.ret_code = 1;
        mallInfo.shop = new PBGoodsShopAll();
        foreach (string name in new[] { "shopblue", "shopred", "shopvip" })
        {
            PBGoodsShopType shop = new PBGoodsShopType();
            shop.type_name = name;
            PBGoodsShelfTmpl shelf = new PBGoodsShelfTmpl();
            shelf.shelf_name = "shelf";
            if (name == "shopvip")
            {
                PBGoodsTmpl potion = new PBGoodsTmpl();
                potion.goods_id = 31;
                potion.item_sheet_id = 2;
                potion.price_type = (uint)Common.TConsumeType.Money;
                potion.price = 50;
                potion.pack_unit_num = 1;
                shelf.goods_list.Add(potion);
            }
            shop.shelf_list.Add(shelf);
            mallInfo.shop.shop_list.Add(shop);
        }
        TestSupport.Deliver(EDalrotecMessageId.MSG_MallInfo_Response, mallInfo);
    }

    public static void Money(int money)
    {
        PBMsgUpdateCharMoneyNotice notice = new PBMsgUpdateCharMoneyNotice();
        notice.unbound_money = money;
        TestSupport.Deliver(EDalrotecMessageId.MSG_UpdateCharMoney_Notice, notice);
    }

    // The top-up window from its menu button, on its VIP page.
    public static GameUIPanelBase TopUpVipPage(out Transform vipTab)
    {
        TestSupport.Menu(45);
        return VipPage(out vipTab);
    }

    // The open top-up window on its VIP page (the VIP tab is always the last one).
    public static GameUIPanelBase VipPage(out Transform vipTab)
    {
        GameUIPanelBase topUp = TestSupport.Open("top_up_panel", "CUIPayAwardPanel2");
        vipTab = null;
        foreach (Transform tab in topUp.transform.Find("rAnchor/sv/ExUIGrid/ExUIDragPanelContents/mission"))
            if (tab.gameObject.activeSelf)
                vipTab = tab;
        TestSupport.Click(vipTab.gameObject, ".");
        Assert.True(topUp.transform.Find("Anchor/Window/vip").gameObject.activeSelf);
        return topUp;
    }

    // Each test leaves the main screen as it found it.
    public static void CloseAll()
    {
        foreach (string name in new[] { "tips_panel", "mallbuy_panel", "recharge_panel", "top_up_panel", "mall_panel", "package_panel", "skill_select_panel", "jewel_panel" })
            if (GameUIManager.instance.IsPanelVisible(name))
                GameUIManager.instance.CloseWindowToRollback(name);
        TestSupport.Steps(3);
    }

}

[Collection("Engine")]
public class Jobs_Items_Tests
{
    [Fact]
    public void RechargeOpensFromTheVipPageOfTopUpAndItsOfferIsAnsweredUnpaid()
    {
        ItemsWorld.Enter();
        Transform vipTab;
        GameUIPanelBase topUp = ItemsWorld.TopUpVipPage(out vipTab);
        // shop_id 8 (ZigZag): the shop tab the top-up window may add.
        Assert.Equal(16ul, ItemsWorld.Field(TestSupport.Request(EDalrotecMessageId.MSG_MallInfo_Request), 1));
        Transform vip = topUp.transform.Find("Anchor/Window/vip");

        TestSupport.Click(vip.gameObject, "lv1/b1");
        GameUIPanelBase recharge = TestSupport.Open("recharge_panel", "UIChargePanel");
        System.IO.TextWriter console = Console.Out;
        System.IO.StringWriter log = new System.IO.StringWriter();
        Console.SetOut(log);
        try
        {
            TestSupport.Click(recharge.gameObject, "Anchor/Window/ListView/0/btn0");
        }
        finally
        {
            Console.SetOut(console);
        }
        // The platform's payment was asked for the offer and answered unpaid; the server hears of no purchase.
        Assert.Contains("productId:: 1 ", log.ToString());
        Assert.Contains("onPayFinish ==== {\"code\":0}", log.ToString());
        Assert.DoesNotContain(ItemsWorld.Server.Received, l => l.StartsWith("USER:BUY_NOTIFY"));
    }

    // For a player who has never paid, the top-up window's first tab is the first top-up page: it
    // shows his class's reward (client_config's RechargeRewards; here a MiaoYin's, the class the
    // server's record of his looks gives him); its claim opens the mail, where the reward comes,
    // reading the mail it came in; its "go top up" opens the recharge offers.
    [Fact]
    public void FirstTopUpPageShowsItsRewardAndItsClaimReadsTheRewardMail()
    {
        ItemsWorld.Enter();
        ulong looks = GameClient.GetInstance().GetSelectChar().VisualPropB.VProperty64;
        PBMail mail = new PBMail { mail_id = 9, title = "First top-up", send_time = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
        PBMailResponse box = new PBMailResponse { change_type = 0 };
        box.mail_list.Add(mail);
        TestSupport.Deliver(EDalrotecMessageId.MSG_MailBox_Response, box);
        try
        {
            ServerGivesUserLooks(looks & ~0xFFUL | (byte)Common.ERole.MiaoYin);
            TestSupport.Menu(45);
            GameUIPanelBase topUp = TestSupport.Open("top_up_panel", "CUIPayAwardPanel2");
            TestSupport.Click(topUp.transform.Find("rAnchor/sv/ExUIGrid/ExUIDragPanelContents/mission").GetComponent<ExUIListViewTest>().GetElmBySlot(0).GetMObj(), ".");
            Transform page = topUp.transform.Find("Anchor/Window/shouchong");
            Assert.True(page.gameObject.activeSelf);
            Assert.Equal("Potion", page.Find("it0").GetComponent<UIGameItemEx2>().GetSheet().m_Name);
            Assert.Equal("2", page.Find("it0/l2").GetComponent<UILabel>().text);

            TestSupport.Click(page.gameObject, "b2");
            TestSupport.Open("mail_panel", "CMailPanel");
            Assert.Equal("MSG_MailBox_Require 1=1 2=9", TestSupport.Request(EDalrotecMessageId.MSG_MailBox_Require));
            TestSupport.Close("mail_panel");

            TestSupport.Click(page.gameObject, "b1");
            TestSupport.Open("recharge_panel", "UIChargePanel");
            Assert.False(GameUIManager.instance.IsPanelVisible("top_up_panel"));
        }
        finally
        {
            box.change_type = 3;
            TestSupport.Deliver(EDalrotecMessageId.MSG_MailBox_Response, box);
            TestSupport.Close("mail_panel");
            ItemsWorld.CloseAll();
            // Unloaded, so the next opening asks the mall info again.
            GameUIManager.instance.RemoveWindow("top_up_panel");
            ServerGivesUserLooks(looks);
        }
    }

    // The user's looks (VPB, its class in the low byte) in a visual-property record from the
    // server, at the place the user stands, until the user is of that class.
    static void ServerGivesUserLooks(ulong looks)
    {
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        Joins_Tests.ServerGivesUserProperty(ItemsWorld.Server, user, EntityPropertyID.Vpb, (long)looks);
        Assert.True(TestSupport.StepUntil(() => user.mPlayerRole == (Common.ERole)(byte)looks, 100));
    }

    // The server's answer that the bag slot holds that many of the sheet.
    static void Stack(int slot, uint sheet, int quantity)
    {
        PBMsgItemAddInform add = new PBMsgItemAddInform();
        add.inv_type = (int)INVENTORY.TInventory.enBag;
        add.item_list.Add(new PBMsgInvSlot { slot = slot, sheet_id = sheet, quantity = quantity });
        TestSupport.Deliver(EDalrotecMessageId.MSG_ItemAdd_Response, add);
    }

    [Fact]
    public void BagOpensFromTheMainScreenAndAStackIsUsedWithItsCount()
    {
        ItemsWorld.Enter();
        TestSupport.Menu(1);
        GameUIPanelBase bag = TestSupport.Open("package_panel", "CPackagePanel");

        // Two open slots, the first holding five potions (the shipped item sheet 2), the second a
        // sword; six more to buy.
        ItemsWorld.Bag(2, 0, 2, 20);
        Stack(0, 2, 5);
        Transform grid = bag.transform.Find("Anchor/Window/ListView");
        Assert.Equal("5", grid.Find("0/l2").GetComponent<UILabel>().text);
        Assert.NotNull(grid.Find("1").GetComponent<UIGameItemEx2>().GetInfo());
        Assert.True(grid.Find("3/lock").gameObject.activeSelf);
        Assert.Null(grid.Find("8"));

        try
        {
            // The potions' tip, under the item's name, and its use button: the count window for
            // the stack.
            TestSupport.Click(grid.gameObject, "0");
            GameUIPanelBase tip = TestSupport.Open("tips_panel", "UIToolTipPanel");
            Assert.Equal("Potion", tip.transform.Find("Anchor/Window1/name").GetComponent<UILabel>().text);
            TestSupport.Click(tip.gameObject, "Anchor/button/btn0");
            GameUIPanelBase count = TestSupport.Open("input_num_panel", "ConsignNBInputPanel");
            UIInput input = count.transform.Find("Anchor/Window/lv2/Input/ss1").GetComponent<UIInput>();
            Assert.Equal("1", input.value);
            // More than the stack holds is taken as the whole stack; two are used.
            input.value = "9";
            Assert.Equal("5", input.value);
            input.value = "2";
            TestSupport.Click(count.gameObject, "Anchor/Window/lv1/b_ok");
            string use = TestSupport.Request(EDalrotecMessageId.MSG_ItemUse_Request);
            Assert.Equal(0ul, ItemsWorld.Field(use, 1));
            Assert.Equal(2ul, ItemsWorld.Field(use, 2));
            Assert.False(GameUIManager.instance.IsPanelVisible("input_num_panel"));

            // The server leaves three.
            Stack(0, 2, 3);
            Assert.Equal("3", grid.Find("0/l2").GetComponent<UILabel>().text);
        }
        finally
        {
            ItemsWorld.Bag(2, 0);
            ItemsWorld.CloseAll();
        }
    }

    // A locked cell offers the slots up to it at the shipped bag expansion price (5 lingqi a slot,
    // bagexpandcost), to be confirmed; refused, nothing sent, while the lingqi is short.
    [Fact]
    public void ALockedCellOfTheBagBuysTheSlotsUpToItAndIsRefusedWithoutThePrice()
    {
        ItemsWorld.Enter();
        TestSupport.Menu(1);
        GameUIPanelBase bag = TestSupport.Open("package_panel", "CPackagePanel");
        ItemsWorld.Bag(4, 0, 2);
        Transform grid = bag.transform.Find("Anchor/Window/ListView");
        try
        {
            // Slots 4 and 5 for 10 lingqi: 9 held is not enough, the window offers a top-up instead.
            Jobs_Equip_Tests.Lingqi(9);
            TestSupport.Click(grid.gameObject, "5");
            TestSupport.Click(TestSupport.Open("affirm_panel", "CAffirmPanel").gameObject, "Anchor/Window/b2");
            TestSupport.Open("recharge_panel", "UIChargePanel");
            Assert.False(ItemsWorld.Sent(EDalrotecMessageId.MSG_ExtenBag_Request));
            GameUIManager.instance.CloseWindowToRollback("recharge_panel");
            TestSupport.Steps(3);

            Jobs_Equip_Tests.Lingqi(10);
            TestSupport.Click(grid.gameObject, "5");
            GameUIPanelBase affirm = TestSupport.Open("affirm_panel", "CAffirmPanel");
            TestSupport.Click(affirm.gameObject, "Anchor/Window/b2");
            // bag_type 2 (the bag), dest_slot 5.
            Assert.Equal("MSG_ExtenBag_Request 1=2 2=5", TestSupport.Request(EDalrotecMessageId.MSG_ExtenBag_Request));

            // The server opens them: the cell is no longer locked.
            PBMsgExternBagResponse opened = new PBMsgExternBagResponse();
            opened.ret_code = 1;
            opened.bag_type = 2;
            opened.bag_grid = new PBMsgInvGrid { cur_grid = 6, max_grid = 8 };
            TestSupport.Deliver(EDalrotecMessageId.MSG_ExtenBag_Response, opened);
            Assert.False(grid.Find("5/lock").gameObject.activeSelf);
        }
        finally
        {
            Jobs_Equip_Tests.Lingqi(0);
            ItemsWorld.Bag(2, 0);
            ItemsWorld.CloseAll();
        }
    }

    // A sword in the bag: its tip offers to equip it (useBagItem_function_config: equipment in the
    // bag), which asks the server to equip it from its slot.
    [Fact]
    public void ASwordInTheBagIsEquippedFromItsTip()
    {
        ItemsWorld.Enter();
        TestSupport.Menu(1);
        GameUIPanelBase bag = TestSupport.Open("package_panel", "CPackagePanel");
        ItemsWorld.Bag(2, 1, 20);
        try
        {
            TestSupport.Click(bag.transform.Find("Anchor/Window/ListView").gameObject, "0");
            GameUIPanelBase tip = TestSupport.Open("tips_panel", "UIToolTipPanel");
            Assert.Equal("Equip", tip.transform.Find("Anchor/button/btn0/Label").GetComponent<UILabel>().text);
            TestSupport.Click(tip.gameObject, "Anchor/button/btn0");
            Assert.Equal("MSG_Equip_Request 1=1", TestSupport.Request(EDalrotecMessageId.MSG_Equip_Request));
        }
        finally
        {
            ItemsWorld.Bag(2, 0);
            ItemsWorld.CloseAll();
        }
    }

    // The server's gem state: the weapon's second slot locked, to be unlocked, or open.
    static void WeaponSlot(bool open)
    {
        PBGemStateResponse state = new PBGemStateResponse();
        state.statelist.Add(new PBGemState { gem_type = (uint)Common.TGemSlotType.GemSlotWeapon, gem_index = 1, gem_unlockable = !open, gem_enable = open });
        TestSupport.Deliver(EDalrotecMessageId.MSG_GemState_Response, state);
    }

    // The gem window from the main screen asks the gem state; that slot is picked.
    static GameUIPanelBase OpenJewel(bool open)
    {
        ItemsWorld.Enter();
        TestSupport.Menu(31);
        GameUIPanelBase jewel = TestSupport.Open("jewel_panel", "CJewelPanel");
        TestSupport.Request(EDalrotecMessageId.MSG_GemState_Request);
        WeaponSlot(open);
        TestSupport.Click(jewel.gameObject, "Anchor/Window/slot1");
        return jewel;
    }

    // The weapon's second slot, locked, picked and unlocked: the server's answer takes its lock off.
    [Fact]
    public void GemsOpenFromTheMainScreenAndAPickedSlotIsUnlocked()
    {
        GameUIPanelBase jewel = OpenJewel(false);
        Transform slot = jewel.transform.Find("Anchor/Window/slot1");
        Assert.True(slot.Find("lock").gameObject.activeSelf);
        TestSupport.Click(jewel.gameObject, "Anchor/Window/b_unlock");
        string unlock = TestSupport.Request(EDalrotecMessageId.MSG_GemUnlock_Request);
        Assert.Equal((ulong)Common.TGemSlotType.GemSlotWeapon, ItemsWorld.Field(unlock, 1));
        Assert.Equal(1ul, ItemsWorld.Field(unlock, 2));

        PBGemUnlockResponse unlocked = new PBGemUnlockResponse();
        unlocked.ret_code = 1;
        unlocked.gem_type = (uint)Common.TGemSlotType.GemSlotWeapon;
        unlocked.gem_index = 1;
        TestSupport.Deliver(EDalrotecMessageId.MSG_GemUnlock_Response, unlocked);
        Assert.False(slot.Find("lock").gameObject.activeSelf);
    }

    // A locked slot takes no gem: the inlay button offers none. Open, the slot is offered the bag's
    // two gems (a ruby and a jade, sheets 2301 and 2302); the jade picked goes into it.
    [Fact]
    public void AGemOfTheBagGoesIntoAnOpenSlot()
    {
        GameUIPanelBase jewel = OpenJewel(false);
        TestSupport.Click(jewel.gameObject, "Anchor/Window/b_inlay");
        Assert.False(GameUIManager.instance.IsPanelVisible("skill_select_panel"));
        WeaponSlot(true);
        ItemsWorld.Bag(2, 0, 2301, 2302);
        try
        {
            TestSupport.Click(jewel.gameObject, "Anchor/Window/b_inlay");
            GameUIPanelBase select = TestSupport.Open("skill_select_panel", "CSkillSelectPanel");
            Transform list = select.transform.Find("Anchor/window/listview/ListView");
            Assert.Equal(2301u, list.Find("0/it").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
            Assert.Null(list.Find("2"));
            TestSupport.Click(list.gameObject, "1");
            string enchase = TestSupport.Request(EDalrotecMessageId.MSG_GemEnchase_Request);
            Assert.Equal("MSG_GemEnchase_Request 1=" + (int)Common.TGemSlotType.GemSlotWeapon + " 2=1 3=2302", enchase);

            PBGemEnchaseResponse inlaid = new PBGemEnchaseResponse();
            inlaid.ret_code = 1;
            inlaid.state = new PBGemState { gem_type = (uint)Common.TGemSlotType.GemSlotWeapon, gem_index = 1, gem_enable = true, gem_sheet = 2302 };
            TestSupport.Deliver(EDalrotecMessageId.MSG_GemEnchase_Response, inlaid);
            Assert.True(jewel.transform.Find("Anchor/Window/slot1/gem").gameObject.activeSelf);
        }
        finally
        {
            ItemsWorld.Bag(2, 0);
        }
    }

    [Fact]
    public void ConsignMarketOpensInTheMallAndListsTheServersGoods()
    {
        ItemsWorld.Enter();
        TestSupport.Menu(9);
        GameUIPanelBase mall = TestSupport.Open("mall_panel", "CMallPanel");
        ItemsWorld.MallOpened();
        TestSupport.Click(mall.gameObject, "rAnchor/tabs/tab4");
        // The equipment kind from its first page (type_key and start_index ZigZag).
        string list = TestSupport.Request(EDalrotecMessageId.MSG_Consign_List_Request);
        Assert.Equal(2ul * (ulong)Common.TConsignType.Equipment, ItemsWorld.Field(list, 2));
        Assert.Equal(0ul, ItemsWorld.Field(list, 3));

        // The first page's goods: a sword at 300 and two potions at 40.
        PBMsgConsignListResponse reply = new PBMsgConsignListResponse();
        reply.ret_code = 1;
        reply.total_count = 45;
        reply.consign_list.Add(new PBMsgConsign { id = 7, sheet_id = 20, quantity = 1, price = 300 });
        reply.consign_list.Add(new PBMsgConsign { id = 8, sheet_id = 2, quantity = 2, price = 40 });
        TestSupport.Deliver(EDalrotecMessageId.MSG_Consign_List_Response, reply);
        // 45 goods at the shipped page size: page 1 of 3, a row for each of its goods.
        Transform buy = mall.transform.Find("Anchor/consign/buy");
        Assert.Contains("1/3", buy.Find("page").GetComponent<UILabel>().text);
        Assert.Equal(20u, buy.Find("ListView/0/it").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
        Assert.Equal("300", buy.Find("ListView/0/price").GetComponent<UILabel>().text);
        Assert.Equal(2u, buy.Find("ListView/1/it").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
        Assert.Equal("40", buy.Find("ListView/1/price").GetComponent<UILabel>().text);
        Assert.Null(buy.Find("ListView/2"));

        // The next page from the 20th goods on (start_index ZigZag).
        TestSupport.Click(buy.gameObject, "next");
        Assert.Equal(40ul, ItemsWorld.Field(TestSupport.Request(EDalrotecMessageId.MSG_Consign_List_Request), 3));
    }

    [Fact]
    public void ConsignMarketRefusesAPageBeforeTheFirst()
    {
        ItemsWorld.Enter();
        TestSupport.Menu(9);
        GameUIPanelBase mall = TestSupport.Open("mall_panel", "CMallPanel");
        ItemsWorld.MallOpened();
        TestSupport.Click(mall.gameObject, "rAnchor/tabs/tab4");
        TestSupport.Request(EDalrotecMessageId.MSG_Consign_List_Request);

        TestSupport.Click(mall.gameObject, "Anchor/consign/buy/pre");
        Assert.False(ItemsWorld.Sent(EDalrotecMessageId.MSG_Consign_List_Request));
    }

    [Fact]
    public void MallSellsTheGoodsOfItsShelfAndRefusesThemWithoutMoney()
    {
        ItemsWorld.Enter();
        ItemsWorld.Money(120);
        TestSupport.Menu(9);
        GameUIPanelBase mall = TestSupport.Open("mall_panel", "CMallPanel");
        ItemsWorld.MallOpenedWithGoods();
        Transform goods = mall.transform.Find("Anchor/Window/ListView/0");
        Assert.NotNull(goods);

        // Two potions at 50 each out of 120: one more than the one offered.
        TestSupport.Click(goods.gameObject, "b_buy_M");
        GameUIPanelBase buy = TestSupport.Open("mallbuy_panel", "SuperBuyPanel");
        TestSupport.Click(buy.gameObject, "Anchor/Window/lv2/b+");
        TestSupport.Click(buy.gameObject, "Anchor/Window/lv1/b1");
        // shop_id and quantity ZigZag.
        string request = TestSupport.Request(EDalrotecMessageId.MSG_MallGoodsBuy_Request);
        Assert.Equal(2ul * (ulong)Common.TSHOPTYPE.NewShop, ItemsWorld.Field(request, 1));
        Assert.Equal(31ul, ItemsWorld.Field(request, 2));
        Assert.Equal(4ul, ItemsWorld.Field(request, 3));

        PBMallGoodsBuyResponse bought = new PBMallGoodsBuyResponse();
        bought.ret_code = 1;
        TestSupport.Deliver(EDalrotecMessageId.MSG_MallGoodsBuy_Response, bought);
        ItemsWorld.Money(20);
        Assert.False(GameUIManager.instance.IsPanelVisible("mallbuy_panel"));

        // 20 left: a potion is refused before anything is sent.
        TestSupport.Click(goods.gameObject, "b_buy_M");
        buy = TestSupport.Open("mallbuy_panel", "SuperBuyPanel");
        TestSupport.Click(buy.gameObject, "Anchor/Window/lv1/b1");
        Assert.False(ItemsWorld.Sent(EDalrotecMessageId.MSG_MallGoodsBuy_Request));

        // Its cell shows the potion; pressed, it opens the potion's tip.
        Assert.Equal(2u, buy.transform.Find("Anchor/Window/lv2/it1").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
        TestSupport.Click(buy.gameObject, "Anchor/Window/lv2/it1");
        Assert.Equal("Potion", TestSupport.Open("tips_panel", "UIToolTipPanel").transform.Find("Anchor/Window1/name").GetComponent<UILabel>().text);
    }

    // The mall opened on a goods by its sheet name (as a tip's trade button opens it) selects its row;
    // the server's notice of the goods' stock refills that row, and no buy window opens unpressed.
    [Fact]
    public void MallRowOfTheNamedGoodsRefilledOpensNoBuyWindow()
    {
        ItemsWorld.Enter();
        GameUIManager.instance.ShowWindow("mall_panel", true, new System.Collections.Generic.List<string> { "4", "0", "potion.sitem" }, null);
        TestSupport.Open("mall_panel", "CMallPanel");
        ItemsWorld.MallOpenedWithGoods();
        TestSupport.Deliver(EDalrotecMessageId.MSG_ShopGoodsSold_Notice, new PBShopGoodsSoldNotice { goods_id = 31, remian_count = 5 });
        TestSupport.Steps(5);
        Assert.False(GameUIManager.instance.IsPanelVisible("mallbuy_panel"));
    }

    [Fact]
    public void VipRewardOfALevelIsClaimedOnTheVipPage()
    {
        ItemsWorld.Enter();
        Transform vipTab;
        GameUIPanelBase topUp = ItemsWorld.TopUpVipPage(out vipTab);
        Transform vip = topUp.transform.Find("Anchor/Window/vip");
        // The VIP card's daily reward was read with the configs at the start (everyday_reward).
        Assert.Contains(VipManager.GetInstance().GetVipCardReward(), r => r.name == "yuanbao" && r.number == "10");

        // The server's VIP quests: the first level's reward (the first VipQuestID) claimed, the
        // second level's (the second), three potions and a ruby, ready to claim.
        PBQuestChangeResponse quests = new PBQuestChangeResponse();
        quests.op_type = 0;
        quests.quest_list.Add(new PBQuest { quest_id = 8000031, quest_type = 6, award_state = (uint)enRewardState.enRewardState_Get });
        PBQuest second = new PBQuest { quest_id = 8000032, quest_type = 6, award_state = (uint)enRewardState.enRewardState_UnGet };
        second.rewards.Add(new PBReward { sheet_id = 2, quantity = 3 });
        second.rewards.Add(new PBReward { sheet_id = 2301, quantity = 1 });
        quests.quest_list.Add(second);
        TestSupport.Deliver(EDalrotecMessageId.MSG_QuestVIP_Response, quests);
        Assert.True(vipTab.Find("prompt/s1").gameObject.activeSelf);

        // The first level's page shows its reward claimed; the next, the second's (the last level
        // of the shipped VIP table), its gift in the cells and its claim button. A page past the
        // last is refused: the page stays.
        Transform claim = vip.Find("it1/item/b_ok"), done = vip.Find("it1/s1");
        Assert.True(done.gameObject.activeSelf);
        Assert.False(claim.gameObject.activeSelf);
        TestSupport.Click(vip.gameObject, "lv1/b_right");
        Assert.False(done.gameObject.activeSelf);
        Assert.True(claim.gameObject.activeSelf);
        Transform gift = vip.Find("it1/item");
        UIGameItemEx2[] cells = Array.ConvertAll(new[] { "it0", "it1", "it2", "it3" }, cell => gift.Find(cell).GetComponent<UIGameItemEx2>());
        Assert.Equal(2u, cells[0].GetSheet().sheetID.ID);
        Assert.Equal("3", gift.Find("it0/l2").GetComponent<UILabel>().text);
        Assert.Equal(2301u, cells[1].GetSheet().sheetID.ID);
        Assert.Null(cells[2].GetSheet());
        Assert.Null(cells[3].GetSheet());
        TestSupport.Click(vip.gameObject, "lv1/b_right");
        Assert.True(claim.gameObject.activeSelf);
        TestSupport.Click(vip.gameObject, "it1/item/b_ok");
        Assert.Equal(8000032ul, ItemsWorld.Field(TestSupport.Request(EDalrotecMessageId.MSG_QuestVIPAward_Request), 1));

        // Claimed: the page shows it done, nothing is left to claim on the VIP tab.
        PBQuestChangeResponse claimed = new PBQuestChangeResponse();
        claimed.op_type = 3;
        claimed.quest_list.Add(new PBQuest { quest_id = 8000032, award_state = (uint)enRewardState.enRewardState_Get });
        TestSupport.Deliver(EDalrotecMessageId.MSG_QuestVIP_Response, claimed);
        Assert.True(done.gameObject.activeSelf);
        Assert.False(vipTab.Find("prompt/s1").gameObject.activeSelf);
    }

    // An item record whose modifiers raise two characteristics (energy by 7, dexterity by 3): its
    // default tooltip names each by its characteristic (CEne, CDex: static_string gives them no
    // phrase, so the key shows), not by the property group.
    [Fact]
    public void AnItemsDefaultTooltipNamesTheCharacteristicsItRaises()
    {
        ItemsWorld.Enter();
        // The record's modifier block: the characteristics list (each entry its length, then
        // modifier, multiplier and characteristic), then the empty battle, score and special
        // lists and the two absent bounds.
        ZenraLix.MemStream mods = new ZenraLix.MemStream(false);
        int entries = 2, entryLength = 12, zero = 0;
        mods.Serial(ref entries);
        foreach (int[] entry in new[] { new[] { 7, 0, (int)Common.CharacteristicsType.CEne }, new[] { 3, 0, (int)Common.CharacteristicsType.CDex } })
        {
            mods.Serial(ref entryLength);
            for (int i = 0; i < 3; i++)
                mods.Serial(ref entry[i]);
        }
        for (int i = 0; i < 5; i++)
            mods.Serial(ref zero);
        byte[] modBytes = TestSupport.Bytes(mods);

        // The item record: the four blocks before the modifiers absent, the modifiers, then the
        // thirteen blocks and list after them absent.
        ZenraLix.MemStream record = new ZenraLix.MemStream(false);
        for (int i = 0; i < 4; i++)
            record.Serial(ref zero);
        int modLength = modBytes.Length - 4;
        record.Serial(ref modLength);
        for (int i = 4; i < modBytes.Length; i++)
            record.Serial(ref modBytes[i]);
        for (int i = 0; i < 13; i++)
            record.Serial(ref zero);
        byte[] bytes = TestSupport.Bytes(record);
        ZenraLix.MemStream read = new ZenraLix.MemStream(bytes, bytes.Length, false);
        BellaZo.ItemSheet sheet = new BellaZo.ItemSheet();
        sheet.Serial(ref read);

        string tip = sheet.GetDefaultToolTip();
        Assert.Contains("\nCEne:7\n", tip);
        Assert.Contains("\nCDex:3\n", tip);
        Assert.DoesNotContain("Characteristic:", tip);
    }
}
