using System;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// Gems transformed, an item listed on the consign market and taken back, a
// gift's reward picked, the magic-weapon collection's break-down and the photo's zoom, each from
// its press in the program's own windows (TestSupport, ItemsWorld): the request seen at the server,
// its answer delivered and drawn; each test closes the windows it opened.
[Collection("Engine")]
public class Jobs_Gems_Tests
{
    internal static void CloseAll(params string[] names)
    {
        foreach (string name in names)
            if (GameUIManager.instance.IsPanelVisible(name))
                GameUIManager.instance.CloseWindowToRollback(name);
        TestSupport.Steps(3);
    }

    // The server's gem state: the weapon's second slot open, holding that gem.
    internal static void WeaponGem(uint sheet)
    {
        PBGemStateResponse state = new PBGemStateResponse();
        state.statelist.Add(new PBGemState { gem_type = (uint)Common.TGemSlotType.GemSlotWeapon, gem_index = 1, gem_enable = true, gem_sheet = sheet });
        TestSupport.Deliver(EDalrotecMessageId.MSG_GemState_Response, state);
    }

    // The gem window from the main screen, its state asked and answered (the weapon's second slot
    // holding the ruby, sheet 2301), that slot picked.
    internal static GameUIPanelBase RubyInlaid()
    {
        ItemsWorld.Enter();
        TestSupport.Menu(31);
        GameUIPanelBase jewel = TestSupport.Open("jewel_panel", "CJewelPanel");
        TestSupport.Request(EDalrotecMessageId.MSG_GemState_Request);
        WeaponGem(2301);
        TestSupport.Click(jewel.gameObject, "Anchor/Window/slot1");
        return jewel;
    }

    // The one gem the transform window offers (gem.gem_rule's transform of the gem's level, less
    // the gem itself), by sheet.
    static uint Offered()
    {
        GameUIPanelBase trans = TestSupport.Open("jewel_select_trans_panel", "CJewelSelectPanel");
        Transform list = trans.transform.Find("Anchor/window/listview/ListView");
        Assert.Null(list.Find("1"));
        return list.Find("0/it").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID;
    }

    // The inlaid ruby's transform offers the jade; picked, the ruby's turn into it goes out and
    // the window closes; once the server's state holds the jade, its transform offers the ruby.
    [Fact]
    public void AnInlaidGemIsTransformedIntoTheGemItsRuleOffers()
    {
        GameUIPanelBase jewel = RubyInlaid();
        try
        {
            TestSupport.Click(jewel.gameObject, "Anchor/Window/b_transform");
            Assert.Equal(2302u, Offered());
            TestSupport.Click(TestSupport.Find("jewel_select_trans_panel", "Anchor/window/listview/ListView/0"), "btn");
            // The ruby's sheet into the jade's, one of it (ZigZag).
            Assert.Equal("MSG_GemTransform_Request 1=\"ruby.sitem\" 2=\"jade.sitem\" 3=2", TestSupport.Request(EDalrotecMessageId.MSG_GemTransform_Request));
            Assert.False(GameUIManager.instance.IsPanelVisible("jewel_select_trans_panel"));

            TestSupport.Deliver(EDalrotecMessageId.MSG_GemTransform_Response, new PBGemTransformResponse { ret_code = 1 });
            WeaponGem(2302);
            TestSupport.Click(jewel.gameObject, "Anchor/Window/b_transform");
            Assert.Equal(2301u, Offered());
        }
        finally
        {
            CloseAll("jewel_select_trans_panel", "tips_panel", "jewel_panel");
        }
    }

    // Another player's gem state (his weapon's second slot holding the jade) leaves my own slots
    // as they were: my inlaid ruby's transform still offers the jade.
    [Fact]
    public void AnotherPlayersGemStateLeavesMyOwnSlots()
    {
        GameUIPanelBase jewel = RubyInlaid();
        try
        {
            PBGemStateResponse other = new PBGemStateResponse { player_id = 4242 };
            other.statelist.Add(new PBGemState { gem_type = (uint)Common.TGemSlotType.GemSlotWeapon, gem_index = 1, gem_enable = true, gem_sheet = 2302 });
            TestSupport.Deliver(EDalrotecMessageId.MSG_GemState_Response, other);
            TestSupport.Click(jewel.gameObject, "Anchor/Window/b_transform");
            Assert.Equal(2302u, Offered());
        }
        finally
        {
            CloseAll("jewel_select_trans_panel", "tips_panel", "jewel_panel");
        }
    }

    // My listing as the server sends it: the potion (sheet 2) at 60, for an hour more.
    static PBMsgMyConsign Listing()
    {
        PBMsgMyConsign mine = new PBMsgMyConsign();
        mine.info = new PBMsgConsign { id = 9, sheet_id = 2, quantity = 1, price = 60 };
        mine.expiration = Singleton<CountDownManager>.GetInstance().GetTimeNow() + 3600;
        return mine;
    }

    // The mall's consign sell tab lists my two places; the empty one opens the sell window on the
    // bag's first item, the potion, which is listed, one of it, at the price typed (the server's
    // list shows it in the place), then taken back from its place, confirmed (the server's list
    // empties it).
    [Fact]
    public void AnItemIsListedForSaleFromTheSellTabAndTakenBack()
    {
        ItemsWorld.Enter();
        ItemsWorld.Money(5000);
        ItemsWorld.Bag(2, 0, 2);
        TestSupport.Menu(9);
        GameUIPanelBase mall = TestSupport.Open("mall_panel", "CMallPanel");
        try
        {
            ItemsWorld.MallOpened();
            TestSupport.Click(mall.gameObject, "rAnchor/tabs/tab4");
            TestSupport.Request(EDalrotecMessageId.MSG_Consign_List_Request);
            TestSupport.Click(mall.gameObject, "Anchor/consign/tabs/sell");
            TestSupport.Request(EDalrotecMessageId.MSG_Consign_MyList_Request);
            TestSupport.Deliver(EDalrotecMessageId.MSG_Consign_MyList_Response, new PBMsgConsignMyListResponse { ret_code = 1, max_count = 2 });
            Transform places = mall.transform.Find("Anchor/consign/sell/ListView");
            Assert.NotNull(places.Find("1"));
            Assert.Null(places.Find("2"));
            Assert.True(places.Find("0/tip").gameObject.activeSelf);

            TestSupport.Click(places.gameObject, "0/b_buy_M");
            GameUIPanelBase sell = TestSupport.Open("mallsell_panel", "CMallSellPanel");
            TestSupport.Steps(5);
            Assert.Equal(2u, sell.transform.Find("Anchor/Window/info/it").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
            sell.transform.Find("Anchor/Window/info/price").GetComponent<UIInput>().value = "60";
            TestSupport.Click(sell.gameObject, "Anchor/Window/info/b_sell");
            // Slot 0 (the default, left out), one of it at 60 (quantity and price ZigZag).
            Assert.Equal("MSG_Consign_Up_Request 2=2 3=120", TestSupport.Request(EDalrotecMessageId.MSG_Consign_Up_Request));

            PBMsgConsignUpResponse listed = new PBMsgConsignUpResponse { ret_code = 1 };
            listed.my_list.Add(Listing());
            TestSupport.Deliver(EDalrotecMessageId.MSG_Consign_Up_Response, listed);
            TestSupport.Click(sell.gameObject, "Anchor/Window/b_close");
            Assert.Equal("60", places.Find("0/price").GetComponent<UILabel>().text);
            Assert.Equal(2u, places.Find("0/it").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
            Assert.False(places.Find("0/tip").gameObject.activeSelf);

            Jobs_Guild_Tests.Confirmed(places, "0/b_buy_M");
            Assert.Equal("MSG_Consign_Down_Request 1=9", TestSupport.Request(EDalrotecMessageId.MSG_Consign_Down_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_Consign_Down_Response, new PBMsgConsignDownResponse { ret_code = 1 });
            Assert.Equal("", places.Find("0/price").GetComponent<UILabel>().text);
        }
        finally
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_Consign_Down_Response, new PBMsgConsignDownResponse { ret_code = 1 });
            ItemsWorld.Bag(2, 0);
            ItemsWorld.Money(0);
            CloseAll("affirm_panel", "mallsell_panel", "mall_panel");
        }
    }

    // The gift box (a SelectableGift, sheet 3602) used from its tip in the bag opens the choice
    // window with its two rewards, the first chosen; the second picked goes out with the use, by
    // its sheet name, and the window closes; the server's bag shows the reward in its place.
    [Fact]
    public void AGiftsRewardIsPickedWhenItIsUsed()
    {
        ItemsWorld.Enter();
        ItemsWorld.Bag(2, 0, 3602);
        TestSupport.Menu(1);
        GameUIPanelBase bag = TestSupport.Open("package_panel", "CPackagePanel");
        Transform grid = bag.transform.Find("Anchor/Window/ListView");
        try
        {
            TestSupport.Click(grid.gameObject, "0");
            TestSupport.Click(TestSupport.Open("tips_panel", "UIToolTipPanel").gameObject, "Anchor/button/btn0");
            GameUIPanelBase gift = TestSupport.Open("gift_select_panel", "CGiftSelectPanel");
            Transform choices = gift.transform.Find("Anchor/Window/ListView");
            Assert.Equal(40u, choices.Find("0/it").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
            Assert.Equal(2301u, choices.Find("1/it").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
            // Each cell counts its reward (UIGameItemEx2's l2): nothing for one fire item, 2 for the rubies.
            Assert.Equal("", choices.Find("0/it/l2").GetComponent<UILabel>().text);
            Assert.Equal("2", choices.Find("1/it/l2").GetComponent<UILabel>().text);
            Assert.True(choices.Find("0/select").gameObject.activeSelf);

            TestSupport.Click(choices.gameObject, "1/it");
            CloseAll("tips_panel");
            Assert.True(choices.Find("1/select").gameObject.activeSelf);
            TestSupport.Click(gift.gameObject, "Anchor/Window/b_lingqu");
            // Slot 0 (left out), one of it, the reward's sheet name.
            Assert.Equal("MSG_ItemUse_Request 2=1 3=\"ruby.sitem\"", TestSupport.Request(EDalrotecMessageId.MSG_ItemUse_Request));
            Assert.False(GameUIManager.instance.IsPanelVisible("gift_select_panel"));

            ItemsWorld.Bag(2, 0, 2301);
            Assert.Equal(2301u, grid.Find("0").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
        }
        finally
        {
            ItemsWorld.Bag(2, 0);
            CloseAll("gift_select_panel", "tips_panel", "package_panel");
        }
    }

    // The magic-weapon window's Tab3 opens the collection on its break-down page, listing the
    // user's two weapons; the one not worn, chosen, fills the first place with the rewards it
    // breaks into counted, and is broken down once confirmed: its id goes out, and the server's
    // answer (the weapon gone) empties the place and leaves the worn one listed.
    [Fact]
    public void TheCollectionBreaksDownAChosenMagicWeapon()
    {
        TestSupport.EnterWorld();
        TestSupport.Menu(32);
        GameUIPanelBase fabao = TestSupport.Open("fabao_panel", "CFabao");
        try
        {
            ServerDatabase.Send(("MAGIC_WEAPON:0:ID", 7001), ("MAGIC_WEAPON:0:SHEET", 2100), ("MAGIC_WEAPON:1:ID", 7002),
                ("MAGIC_WEAPON:1:SHEET", 2100), ("MAGIC_WEAPON:1:LEVEL", 3), ("MAGIC_WEAPON:ACTIVE_ID", 7001));
            TestSupport.Click(fabao.gameObject, "Anchor/BgWindow/Tab3");
            GameUIPanelBase collect = TestSupport.Open("fabao_collect_panel", "CFabaoCollect");
            ExUIListViewTest list = collect.transform.Find("Anchor/Collect/p1/List/sv/ExUIGrid/ExUIDragPanelContents/lv1").GetComponent<ExUIListViewTest>();
            Assert.Equal(2, list.GetCount());
            UILabel place = collect.transform.Find("Anchor/Collect/p1/P0/it0/l2").GetComponent<UILabel>();

            UILabel rewards = collect.transform.Find("Anchor/Collect/p1/Label3").GetComponent<UILabel>();
            TestSupport.Click(list.GetElmBySlot(1).GetMObj(), ".");
            Assert.Equal("3", place.text);
            // Its break-down gives the two fire items of its sheet's list (bell.item_list).
            Assert.Equal("2", rewards.text);
            Jobs_Guild_Tests.Confirmed(collect.transform, "Anchor/Collect/p1/Btn0");
            Assert.Equal("MSG_MagicWeaponDecompose_Request 1=7002", TestSupport.Request(EDalrotecMessageId.MSG_MagicWeaponDecompose_Request));

            ServerDatabase.Send(("MAGIC_WEAPON:1:ID", 0), ("MAGIC_WEAPON:1:SHEET", 0), ("MAGIC_WEAPON:1:LEVEL", 0));
            TestSupport.Deliver(EDalrotecMessageId.MSG_MagicWeaponDecompose_Response, new PBMagicWeaponDecomposeResponse { ret_code = 1 });
            Assert.Equal("", place.text);
            Assert.Equal("0", rewards.text);
            Assert.Equal(1, list.GetCount());
        }
        finally
        {
            ServerDatabase.Send(("MAGIC_WEAPON:0:ID", 0), ("MAGIC_WEAPON:0:SHEET", 0), ("MAGIC_WEAPON:1:ID", 0),
                ("MAGIC_WEAPON:1:SHEET", 0), ("MAGIC_WEAPON:1:LEVEL", 0), ("MAGIC_WEAPON:ACTIVE_ID", 0));
            Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon = null;
            CloseAll("affirm_panel", "fabao_collect_panel");
            TestSupport.Click(fabao.gameObject, "Anchor/BgWindow/Btn0");
        }
    }

    // The photo window's zoom: held, btn- takes the camera farther from the user, btn+ nearer.
    [Fact]
    public void PhotoZoomButtonsMoveTheCameraFartherAndNearer()
    {
        TestSupport.EnterWorld();
        TestSupport.Menu(114);
        GameUIPanelBase photo = TestSupport.Open("photograph_panel", "PhotographPanel");
        try
        {
            Func<float> away = () => Vector3.Distance(Camera.main.transform.position, SmoothCameraAdvanced.Target.position);
            TestSupport.Steps(5);
            float start = away();
            foreach (string button in new[] { "btn-", "btn+" })
            {
                GameObject zoom = photo.transform.Find("Anchor_br/Window/" + button).gameObject;
                UICamera.Notify(zoom, "OnPress", true);
                TestSupport.Steps(10);
                UICamera.Notify(zoom, "OnPress", false);
                TestSupport.Steps(2);
                if (button == "btn-")
                    Assert.True(away() > start + 0.1f);
                else
                    Assert.True(away() < start - 0.1f);
                start = away();
            }
        }
        finally
        {
            TestSupport.Close("photograph_panel");
        }
    }
}
