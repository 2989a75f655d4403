using System;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// The shop, mount, rune and equipment jobs from the main game state, with the helpers of TestSupport
// and Jobs_Items_Tests (ItemsWorld); each test closes the windows it opened.
[Collection("Engine")]
public class Jobs_ShopAndMounts_Tests
{
    static readonly string[] Panels = { "buy_panel", "store_panel", "mount_panel" };

    static void CloseMine()
    {
        foreach (string name in Panels)
            if (GameUIManager.instance.IsPanelVisible(name))
                GameUIManager.instance.CloseWindowToRollback(name);
        TestSupport.Steps(3);
    }

    // The store as a shop button opens it (ArenaPanel.OnCilckShopBtn's arguments: store type 0,
    // its first tab), through the window-open event that UI links raise.
    static GameUIPanelBase OpenStore()
    {
        ClientEvent eve = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEUIOPEN);
        eve.AddParameter("store_panel");
        eve.AddParameter("0");
        eve.AddParameter("0");
        TestSupport.Steps(3);
        return TestSupport.Open("store_panel", "CStorePanel");
    }

    // The shop's goods as the server answers: a shop that is never refreshed (refresh_type 0)
    // selling the potion (item sheet 2) at 30 money, that many left.
    static PBShopInfoResponse ShopInfo(int left, int charLevel)
    {
        PBShopInfoResponse info = new PBShopInfoResponse();
        info.ret_code = 1;
        info.shop = new PBShop();
        info.shop.shop_id = 1;
        info.shop.shop_tmpl = new PBShopTmpl();
        info.shop.shop_tmpl.shop_id = 1;
        PBShopGoods goods = new PBShopGoods();
        goods.goods_tmpl = new PBGoodsTmpl();
        goods.goods_tmpl.goods_id = 7;
        goods.goods_tmpl.item_sheet_id = 2;
        goods.goods_tmpl.price_type = (uint)Common.TConsumeType.Money;
        goods.goods_tmpl.price = 30;
        goods.goods_tmpl.pack_unit_num = 1;
        goods.goods_tmpl.left_quantity = left;
        goods.goods_tmpl.sale_condition = new PBGoodsLimitCondition();
        goods.goods_tmpl.sale_condition.char_level = charLevel;
        info.shop.goods_list.Add(goods);
        return info;
    }

    [Fact]
    public void ShopOpensOnItsFirstTabAndSellsItsGoods()
    {
        ItemsWorld.Enter();
        try
        {
            GameUIPanelBase store = OpenStore();
            // The first tab of store type 0 (shop_tpye) asks for its shop.
            Assert.Equal("Shop", store.transform.Find("Anchor/Window/tabs/tab0/l1").GetComponent<UILabel>().text);
            Assert.Equal(2ul, ItemsWorld.Field(TestSupport.Request(EDalrotecMessageId.MSG_ShopInfo_Request), 1));

            ItemsWorld.Money(100);
            TestSupport.Deliver(EDalrotecMessageId.MSG_ShopInfo_Response, ShopInfo(5, 0));
            Transform goods = store.transform.Find("Anchor/Window/ListView/0");
            Assert.Equal("30", goods.Find("price").GetComponent<UILabel>().text);
            Assert.False(goods.Find("sell").gameObject.activeSelf);

            // Two potions, one less than the three the money buys: the goods' id, count and price
            // go to the server.
            TestSupport.Click(goods.gameObject, "b_buy_M");
            GameUIPanelBase buy = TestSupport.Open("buy_panel", "CStoreBuyPanel");
            TestSupport.Click(buy.gameObject, "Anchor/Window/lv1/b3");
            TestSupport.Click(buy.gameObject, "Anchor/Window/lv2/b-");
            TestSupport.Click(buy.gameObject, "Anchor/Window/lv1/b1");
            // shop_id ZigZag; goods: id 7, count 2, price 30.
            Assert.Equal("MSG_ShopGoodsBuy_Request 1=2 2={2=7 3=2 5=30}", TestSupport.Request(EDalrotecMessageId.MSG_ShopGoodsBuy_Request));
            Assert.False(GameUIManager.instance.IsPanelVisible("buy_panel"));

            // The server takes the purchase and sends the shop again, none left.
            PBShopGoodsBuyResponse bought = new PBShopGoodsBuyResponse();
            bought.ret_code = 1;
            TestSupport.Deliver(EDalrotecMessageId.MSG_ShopGoodsBuy_Response, bought);
            TestSupport.Deliver(EDalrotecMessageId.MSG_ShopInfo_Response, ShopInfo(0, 0));
            goods = store.transform.Find("Anchor/Window/ListView/0");
            Assert.True(goods.Find("sell").gameObject.activeSelf);
            Assert.False(goods.Find("b_buy_M").gameObject.activeSelf);
        }
        finally
        {
            CloseMine();
        }
    }

    // A count typed below one is taken as one: the request buys one of the goods.
    [Fact]
    public void ShopCountTypedBelowOneBuysOne()
    {
        ItemsWorld.Enter();
        try
        {
            GameUIPanelBase store = OpenStore();
            TestSupport.Request(EDalrotecMessageId.MSG_ShopInfo_Request);
            ItemsWorld.Money(100);
            TestSupport.Deliver(EDalrotecMessageId.MSG_ShopInfo_Response, ShopInfo(5, 0));

            TestSupport.Click(store.transform.Find("Anchor/Window/ListView/0").gameObject, "b_buy_M");
            GameUIPanelBase buy = TestSupport.Open("buy_panel", "CStoreBuyPanel");
            buy.transform.Find("Anchor/Window/lv2/Input/ss1").GetComponent<UIInput>().value = "-2";
            TestSupport.Click(buy.gameObject, "Anchor/Window/lv1/b1");
            Assert.Equal("MSG_ShopGoodsBuy_Request 1=2 2={2=7 3=1 5=30}", TestSupport.Request(EDalrotecMessageId.MSG_ShopGoodsBuy_Request));
        }
        finally
        {
            CloseMine();
        }
    }

    [Fact]
    public void ShopRefusesGoodsAboveTheUsersLevel()
    {
        ItemsWorld.Enter();
        try
        {
            GameUIPanelBase store = OpenStore();
            TestSupport.Request(EDalrotecMessageId.MSG_ShopInfo_Request);
            TestSupport.Deliver(EDalrotecMessageId.MSG_ShopInfo_Response, ShopInfo(5, 99));

            TestSupport.Click(store.transform.Find("Anchor/Window/ListView/0").gameObject, "b_buy_M");
            Assert.False(GameUIManager.instance.IsPanelVisible("buy_panel"));
            Assert.False(ItemsWorld.Sent(EDalrotecMessageId.MSG_ShopGoodsBuy_Request));
        }
        finally
        {
            CloseMine();
        }
    }

    [Fact]
    public void MountsOpenFromTheMainScreenWithTheServersMount()
    {
        ItemsWorld.Enter();
        try
        {
            // The menu asks for the mounts; the window opens with the server's answer.
            TestSupport.Menu(55);
            TestSupport.Request(EDalrotecMessageId.MSG_MountInfo_Request);
            Assert.False(GameUIManager.instance.IsPanelVisible("mount_panel"));

            // The user's horse (mount sheet 4) at level 3: the shipped kind (mount, slot 1) is owned.
            PBMsgMountInfoResponse info = new PBMsgMountInfoResponse();
            PBMsgMount horse = new PBMsgMount();
            horse.sheet_id = 4;
            horse.level = 3;
            info.mount_list.Add(horse);
            TestSupport.Deliver(EDalrotecMessageId.MSG_MountInfo_Response, info);
            GameUIPanelBase mounts = TestSupport.Open("mount_panel", "CMountBasePanel");
            MountUnit unit = MountManager.GetInstance().GetMountUnitBySlotID(1);
            Assert.True(unit.m_OwnFlag);
            Assert.Equal(3, unit.m_level);
            Assert.Equal("Horse", unit.m_Sheet.mName);
            // Its looks tab (rAnchor/Tab2) shows the looks page, with the horse's level.
            TestSupport.Click(mounts.gameObject, "rAnchor/Tab2");
            Assert.True(mounts.transform.Find("Anchor/fashion").gameObject.activeInHierarchy);
            Assert.Equal("3", mounts.transform.Find("Anchor/fashion/lv1").GetComponent<UILabel>().text);

            TestSupport.Click(mounts.gameObject, "trAnchor/Btn0");
            Assert.False(GameUIManager.instance.IsPanelVisible("mount_panel"));
        }
        finally
        {
            CloseMine();
        }
    }
}
