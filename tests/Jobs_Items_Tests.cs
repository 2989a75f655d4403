using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZenraLix;
using ZentaRix;

// TEMP harness until TestSupport.EnterWorld lands: the start up to the login state, the scene's UI root,
// NetManager connected to a local peer, a selected character.
static class ItemsWorld
{
    static bool sStarted;
    public static TcpListener Listener;
    public static TcpClient Peer;
    public static NetworkStream Stream;

    public static void Enter()
    {
        if (sStarted)
        {
            CloseAll();
            return;
        }
        sStarted = true;
        GameStateManager states = Singleton<GameStateManager>.GetInstance();
        PlatformSysInfo.GetSysInfos();
        PlayerPrefs.SetString("updatecontrol", "<update_control enable_mini=\"false\"><version_control><available><version_info client_version=\""
            + PlatformSysInfo.GetBundleVersionToInt() + "\" data_version=\"10000000\" /></available></version_control></update_control>");
        FirstScene.Load();
        for (int i = 0; i < 800 && states.GetCurrentStateType() != GameStateType.ELogin; i++)
        {
            Engine.Step();
            Thread.Sleep(5);
        }
        Assert.Equal(GameStateType.ELogin, states.GetCurrentStateType());

        Listener = new TcpListener(IPAddress.Loopback, 0);
        Listener.Start();
        Singleton<LoginManager>.GetInstance().LoginCookie = new LoginCookie(1, 2, 3);
        NetManager net = Singleton<GameClient>.GetInstance().GetNetManager();
        Assert.True(net.BeginConnectServer("127.0.0.1", ((IPEndPoint)Listener.LocalEndpoint).Port, AddressFamily.InterNetwork, true));
        Peer = Listener.AcceptTcpClient();
        Stream = Peer.GetStream();
        ReadFrame();
        CharSummary me = new CharSummary();
        me.RoleID = 7;
        me.Level = 10;
        ((System.Collections.Generic.List<CharSummary>)typeof(GameClient).GetField("CharSummarys",
            System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Singleton<GameClient>.GetInstance())).Add(me);
        Singleton<GameClient>.GetInstance().UserRoleId = 7;
    }

    public static byte[] ReadFrame()
    {
        byte[] head = TestSupport.ReadExactly(Stream, 4);
        return TestSupport.ReadExactly(Stream, IPAddress.NetworkToHostOrder(BitConverter.ToInt32(head, 0)));
    }

    public static T Request<T>(EDalrotecMessageId expect) where T : class
    {
        for (int n = 0; n < 20; n++)
        {
            byte[] body = ReadFrame();
            BitMemStream msgin = new BitMemStream(true);
            msgin.LoadBytes(body, 0, body.Length);
            byte code = 0;
            uint id = 0, seq = 0;
            msgin.Serial(ref code);
            if (code != 3) continue;
            msgin.Serial(ref id);
            msgin.Serial(ref seq);
            if (id != (uint)expect) continue;
            return msgin.ReadPB<T>();
        }
        return null;
    }

    public static void Deliver<T>(EDalrotecMessageId id, T pb) where T : class
    {
        BitMemStream outmsg = new BitMemStream(false);
        byte code = 3;
        outmsg.Serial(ref code);
        uint mid = (uint)id;
        outmsg.Serial(ref mid);
        outmsg.WirtePB(pb);
        outmsg.FixMsg();
        Stream.Write(outmsg.Buffer(), 0, (int)outmsg.Length() + 4);
        Steps(20);
    }

    public static void Steps(int n = 5)
    {
        for (int i = 0; i < n; i++)
        {
            Engine.Step();
            Thread.Sleep(2);
        }
    }

    // A main-screen menu button: OnClickFunBtn raises GEUIOPENByID with the menu id.
    public static void Menu(int id)
    {
        ClientEvent eve = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEUIOPENByID);
        eve.AddParameter(id.ToString());
        Steps(3);
    }

    // The ids of the proto requests that reached the peer so far and were not read yet.
    public static System.Collections.Generic.List<uint> Pending()
    {
        Steps(5);
        System.Collections.Generic.List<uint> ids = new System.Collections.Generic.List<uint>();
        while (Peer.Available > 0)
        {
            byte[] body = ReadFrame();
            BitMemStream msgin = new BitMemStream(true);
            msgin.LoadBytes(body, 0, body.Length);
            byte code = 0;
            uint id = 0;
            msgin.Serial(ref code);
            if (code != 3) continue;
            msgin.Serial(ref id);
            ids.Add(id);
        }
        return ids;
    }

    // The mall's shops as the server answers its open (an empty mall): the mall opens on its default tab.
    public static void MallOpened()
    {
        PBMallInfoResponse mallInfo = new PBMallInfoResponse();
        mallInfo.ret_code = 1;
        mallInfo.shop = new PBGoodsShopAll();
        Deliver(EDalrotecMessageId.MSG_MallInfo_Response, mallInfo);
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
        Deliver(EDalrotecMessageId.MSG_MallInfo_Response, mallInfo);
    }

    public static void Money(int money)
    {
        PBMsgUpdateCharMoneyNotice notice = new PBMsgUpdateCharMoneyNotice();
        notice.unbound_money = money;
        Deliver(EDalrotecMessageId.MSG_UpdateCharMoney_Notice, notice);
    }

    // Each test leaves the main screen as it found it.
    public static void CloseAll()
    {
        foreach (string name in new[] { "tips_panel", "mallbuy_panel", "recharge_panel", "mall_panel", "package_panel", "jewel_panel" })
            if (GameUIManager.instance.IsPanelVisible(name))
                GameUIManager.instance.CloseWindowToRollback(name);
        Steps(3);
    }

    public static GameUIPanelBase Open(string name, string script)
    {
        GameUIPanelBase panel = null;
        for (int i = 0; i < 20 && (panel == null || !panel.gameObject.activeInHierarchy); i++)
        {
            Engine.Step();
            panel = GameUIManager.instance.GetWindow(name);
        }
        Assert.NotNull(panel);
        Assert.Equal(script, panel.GetType().Name);
        Assert.True(panel.gameObject.activeInHierarchy);
        return panel;
    }

    public static void Click(GameObject root, string path)
    {
        Transform t = path == "." ? root.transform : root.transform.Find(path);
        Assert.True(t != null, path);
        UICamera.Notify(t.gameObject, "OnClick", null);
        Steps(2);
    }
}

[Collection("Engine")]
public class Jobs_Items_Tests
{
    [Fact]
    public void RechargeOpensFromTheMallAndItsOfferIsAnsweredUnpaid()
    {
        ItemsWorld.Enter();
        ItemsWorld.Menu(9);
        GameUIPanelBase mall = ItemsWorld.Open("mall_panel", "CMallPanel");
        PBMallInfoRequest info = ItemsWorld.Request<PBMallInfoRequest>(EDalrotecMessageId.MSG_MallInfo_Request);
        Assert.Equal(8, info.shop_id);
        ItemsWorld.Click(mall.gameObject, "Anchor/Window/add");
        GameUIPanelBase recharge = ItemsWorld.Open("recharge_panel", "UIChargePanel");
        System.IO.TextWriter console = Console.Out;
        System.IO.StringWriter log = new System.IO.StringWriter();
        Console.SetOut(log);
        try
        {
            ItemsWorld.Click(recharge.gameObject, "Anchor/Window/ListView/0/btn0");
        }
        finally
        {
            Console.SetOut(console);
        }
        // The platform's payment was asked for the offer and answered unpaid.
        Assert.Contains("productId:: 1 ", log.ToString());
        Assert.Contains("onPayFinish ==== {\"code\":0}", log.ToString());
    }

    [Fact]
    public void BagOpensFromTheMainScreenAndAnItemIsUsedFromItsTip()
    {
        ItemsWorld.Enter();
        ItemsWorld.Menu(1);
        GameUIPanelBase bag = ItemsWorld.Open("package_panel", "CPackagePanel");

        // Two open slots, the first holding one potion (the shipped item sheet 2), two more to buy.
        PBMsgInvInfoInform inv = new PBMsgInvInfoInform();
        inv.bag_gird = new PBMsgInvGrid();
        inv.bag_gird.cur_grid = 2;
        inv.bag_gird.max_grid = 4;
        PBMsgInvSlot potion = new PBMsgInvSlot();
        potion.slot = 0;
        potion.sheet_id = 2;
        potion.quantity = 1;
        inv.bag.Add(potion);
        ItemsWorld.Deliver(EDalrotecMessageId.MSG_Inv_Response, inv);
        Transform grid = bag.transform.Find("Anchor/Window/ListView");
        Assert.NotNull(grid.Find("0").GetComponent<UIGameItemEx2>().GetInfo());
        Assert.False(grid.Find("1/lock").gameObject.activeSelf);
        Assert.True(grid.Find("3/lock").gameObject.activeSelf);
        Assert.Null(grid.Find("4"));

        // The potion's tip, and its use button.
        ItemsWorld.Click(grid.gameObject, "0");
        GameUIPanelBase tip = ItemsWorld.Open("tips_panel", "UIToolTipPanel");
        ItemsWorld.Click(tip.gameObject, "Anchor/button/btn0");
        PBMsgItemUseExRequest use = ItemsWorld.Request<PBMsgItemUseExRequest>(EDalrotecMessageId.MSG_ItemUse_Request);
        Assert.Equal(0, use.slot);
        Assert.Equal(1, use.count);

        // The server takes the potion out of the bag.
        PBMsgItemRemoveInform removed = new PBMsgItemRemoveInform();
        removed.inv_type = (int)INVENTORY.TInventory.enBag;
        PBMsgInvSlot empty = new PBMsgInvSlot();
        empty.slot = 0;
        removed.item_list.Add(empty);
        ItemsWorld.Deliver(EDalrotecMessageId.MSG_ItemRm_Response, removed);
        Assert.Null(grid.Find("0").GetComponent<UIGameItemEx2>().GetInfo());
    }

    [Fact]
    public void GemsOpenFromTheMainScreenAndAPickedSlotIsUnlocked()
    {
        ItemsWorld.Enter();
        ItemsWorld.Menu(31);
        GameUIPanelBase jewel = ItemsWorld.Open("jewel_panel", "CJewelPanel");
        Assert.NotNull(ItemsWorld.Request<PBMsgGemStateRequest>(EDalrotecMessageId.MSG_GemState_Request));

        // The weapon's second slot can be unlocked.
        PBGemStateResponse state = new PBGemStateResponse();
        PBGemState locked = new PBGemState();
        locked.gem_type = (uint)Common.TGemSlotType.GemSlotWeapon;
        locked.gem_index = 1;
        locked.gem_unlockable = true;
        state.statelist.Add(locked);
        ItemsWorld.Deliver(EDalrotecMessageId.MSG_GemState_Response, state);
        Transform slot = jewel.transform.Find("Anchor/Window/slot1");
        Assert.True(slot.Find("lock").gameObject.activeSelf);

        ItemsWorld.Click(slot.gameObject, ".");
        ItemsWorld.Click(jewel.gameObject, "Anchor/Window/b_unlock");
        PBGemUnlockRequest unlock = ItemsWorld.Request<PBGemUnlockRequest>(EDalrotecMessageId.MSG_GemUnlock_Request);
        Assert.Equal((uint)Common.TGemSlotType.GemSlotWeapon, (uint)unlock.gem_type);
        Assert.Equal(1u, (uint)unlock.gem_index);

        PBGemUnlockResponse unlocked = new PBGemUnlockResponse();
        unlocked.ret_code = 1;
        unlocked.gem_type = locked.gem_type;
        unlocked.gem_index = 1;
        ItemsWorld.Deliver(EDalrotecMessageId.MSG_GemUnlock_Response, unlocked);
        Assert.False(slot.Find("lock").gameObject.activeSelf);
    }

    [Fact]
    public void ConsignMarketOpensInTheMallAndListsTheServersGoods()
    {
        ItemsWorld.Enter();
        ItemsWorld.Menu(9);
        GameUIPanelBase mall = ItemsWorld.Open("mall_panel", "CMallPanel");
        ItemsWorld.MallOpened();
        ItemsWorld.Click(mall.gameObject, "rAnchor/tabs/tab4");
        PBMsgConsignListRequest list = ItemsWorld.Request<PBMsgConsignListRequest>(EDalrotecMessageId.MSG_Consign_List_Request);
        Assert.Equal((int)Common.TConsignType.Equipment, list.type_key);
        Assert.Equal(0, list.start_index);

        PBMsgConsignListResponse reply = new PBMsgConsignListResponse();
        reply.ret_code = 1;
        reply.total_count = 45;
        ItemsWorld.Deliver(EDalrotecMessageId.MSG_Consign_List_Response, reply);
        // 45 goods at the shipped page size: page 1 of 3.
        Assert.Contains("1/3", mall.transform.Find("Anchor/consign/buy/page").GetComponent<UILabel>().text);
    }

    [Fact]
    public void ConsignMarketRefusesAPageBeforeTheFirst()
    {
        ItemsWorld.Enter();
        ItemsWorld.Menu(9);
        GameUIPanelBase mall = ItemsWorld.Open("mall_panel", "CMallPanel");
        ItemsWorld.MallOpened();
        ItemsWorld.Click(mall.gameObject, "rAnchor/tabs/tab4");
        ItemsWorld.Pending();

        ItemsWorld.Click(mall.gameObject, "Anchor/consign/buy/pre");
        Assert.DoesNotContain((uint)EDalrotecMessageId.MSG_Consign_List_Request, ItemsWorld.Pending());
    }

    [Fact]
    public void MallSellsTheGoodsOfItsShelfAndRefusesThemWithoutMoney()
    {
        ItemsWorld.Enter();
        ItemsWorld.Money(120);
        ItemsWorld.Menu(9);
        GameUIPanelBase mall = ItemsWorld.Open("mall_panel", "CMallPanel");
        ItemsWorld.MallOpenedWithGoods();
        Transform goods = mall.transform.Find("Anchor/Window/ListView/0");
        Assert.NotNull(goods);

        // Two potions at 50 each out of 120.
        ItemsWorld.Click(goods.gameObject, "b_buy_M");
        GameUIPanelBase buy = ItemsWorld.Open("mallbuy_panel", "SuperBuyPanel");
        UIInput count = buy.transform.Find("Anchor/Window/lv2/Input/ss1").GetComponent<UIInput>();
        count.value = "2";
        ItemsWorld.Click(buy.gameObject, "Anchor/Window/lv1/b1");
        PBMallGoodsBuyRequest request = ItemsWorld.Request<PBMallGoodsBuyRequest>(EDalrotecMessageId.MSG_MallGoodsBuy_Request);
        Assert.Equal((int)Common.TSHOPTYPE.NewShop, request.shop_id);
        Assert.Equal(31u, request.goods_id);
        Assert.Equal(2, request.quantity);

        PBMallGoodsBuyResponse bought = new PBMallGoodsBuyResponse();
        bought.ret_code = 1;
        ItemsWorld.Deliver(EDalrotecMessageId.MSG_MallGoodsBuy_Response, bought);
        ItemsWorld.Money(20);
        Assert.False(GameUIManager.instance.IsPanelVisible("mallbuy_panel"));

        // 20 left: a potion is refused before anything is sent.
        ItemsWorld.Click(goods.gameObject, "b_buy_M");
        buy = ItemsWorld.Open("mallbuy_panel", "SuperBuyPanel");
        ItemsWorld.Click(buy.gameObject, "Anchor/Window/lv1/b1");
        Assert.DoesNotContain((uint)EDalrotecMessageId.MSG_MallGoodsBuy_Request, ItemsWorld.Pending());
    }
}

