using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// Fashion window from the main screen (menu 122). The advance page: a robe (item sheet 60,
// advancing into robe2, 61, for one silk, 62) is put in as the main fashion and a second robe as
// the vice one, both picked from the select window; its advance button asks the server, whose
// reply clears the page and the manager. The dye page dyes a part of a robe with a dye (3920); the
// class-look page transforms a gown (3921) with a second one (3922).
[Collection("Engine")]
public class Jobs_Fashion_Tests
{
    static byte levelBefore;
    static int lingqiBefore;

    // The window opened on the page of that tab, the bag holding these items (slots from 0); the
    // user at level 40 (the server's database update), where the advance page opens
    // (client_config's FashionAdvanceOpenLvl, default 40).
    static GameObject OpenPage(string tab, string page, params uint[] bag)
    {
        TestSupport.EnterWorld();
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        levelBefore = user.GetLevelValue();
        lingqiBefore = Singleton<Riches>.GetInstance().GetRiches(Common.TRichesType.LingQi);
        ServerDatabase.Send(("CHARACTER_INFO:LEVEL", 40));
        ItemsWorld.Bag(3, 0, bag);

        TestSupport.Menu(122);
        GameUIPanelBase panel = TestSupport.Open("fashion_panel", "UIFashionPanel");
        TestSupport.Click(panel.gameObject, "rAnchor/" + tab);
        GameObject shown = panel.transform.Find("Anchor/Window/" + page).gameObject;
        Assert.True(shown.activeInHierarchy);
        return shown;
    }

    // A cell of the page pressed, and the first item the select window lists picked.
    static void Pick(GameObject page, string cell)
    {
        TestSupport.Click(page, cell);
        GameUIPanelBase select = TestSupport.Open("skill_select_panel", "CSkillSelectPanel");
        TestSupport.Click(select.gameObject, "Anchor/window/listview/ListView/0");
    }

    // Two robes in bag slots 0 and 1 (and the silk in slot 2 when given).
    static GameUIPanelBase OpenAdvanceWithRobes(bool silk)
    {
        GameObject page = OpenPage("Tab1", "jinjie", silk ? new uint[] { 60, 60, 62 } : new uint[] { 60, 60 });

        // The main fashion: the robe picked from the select window, whose costs are asked.
        Pick(page, "it1");
        Assert.Equal("MSG_FashionAdvanceCost_Request 1={1=2}", TestSupport.Request(EDalrotecMessageId.MSG_FashionAdvanceCost_Request));
        Assert.Equal("robe.sitem", FashionAdvanceManager.Instance.MainFashionSheet.sheetID.Name);
        // The vice fashion: the other robe (the main one is left out of the list).
        Pick(page, "it2");
        Assert.True(TestSupport.StepUntil(() => FashionAdvanceManager.Instance.ViceInvLoc != null));
        Assert.Equal(1, FashionAdvanceManager.Instance.ViceInvLoc.Slot);
        // The advance costs the main robe's 10 lingqi (its sheet); the user holds that much.
        Assert.Equal(10, FashionAdvanceManager.Instance.GetComsumeLingQi());
        Jobs_Equip_Tests.Lingqi(10);
        return GameUIManager.instance.GetWindow("fashion_panel");
    }

    static void Leave()
    {
        if (GameUIManager.instance.IsPanelVisible("affirm_panel"))
            GameUIManager.instance.CloseWindowToRollback("affirm_panel");
        if (GameUIManager.instance.IsPanelVisible("fashion_panel"))
            TestSupport.Click(GameUIManager.instance.GetWindow("fashion_panel").gameObject, "trAnchor/Btn0");
        PBMsgItemRemoveInform removed = new PBMsgItemRemoveInform();
        removed.inv_type = (int)INVENTORY.TInventory.enBag;
        for (int slot = 0; slot < 3; slot++)
            removed.item_list.Add(new PBMsgInvSlot { slot = slot });
        TestSupport.Deliver(EDalrotecMessageId.MSG_ItemRm_Response, removed);
        ServerDatabase.Send(("CHARACTER_INFO:LEVEL", levelBefore));
        Jobs_Equip_Tests.Lingqi(lingqiBefore);
        TestSupport.Steps(3);
    }

    [Fact]
    public void AdvanceSendsBothRobesAndTheServersReplyClearsThePage()
    {
        try
        {
            GameUIPanelBase panel = OpenAdvanceWithRobes(true);
            Transform page = panel.transform.Find("Anchor/Window/jinjie");
            // Both robes in: the "put a fashion in" hints are hidden.
            Assert.False(page.Find("l_tips1").gameObject.activeSelf);
            Assert.False(page.Find("l_tips2").gameObject.activeSelf);

            // The window's balance shows the 10 lingqi held (p0).
            Assert.Equal("10", panel.transform.Find("trAnchor/p0/Label").GetComponent<UILabel>().text);

            // The advance button: the consume table prices the advance in lingqi, to be confirmed
            // (the 10 lingqi held), then the keep-bonuses window is confirmed.
            Assert.Equal(Common.TConsumeType.LingQi, Singleton<VItemManager>.GetInstance().GetConsumeReplaceType(Common.TConsumeFunction.FashionAdvance));
            TestSupport.Click(page.gameObject, "b1");
            GameUIPanelBase affirm = TestSupport.Open("affirm_panel", "CAffirmPanel");
            TestSupport.Click(affirm.gameObject, "Anchor/Window/b2");
            affirm = TestSupport.Open("affirm_panel", "CAffirmPanel");
            TestSupport.Click(affirm.gameObject, "Anchor/Window/b2");
            // Bag (inv_type enBag, 2) slots 0 and 1 (slot 0 left out), keeping the bonuses (legacy_prop 1:
            // the view's checkbox starts ticked).
            Assert.Equal("MSG_FashionAdvance_Request 1={1=2} 2={1=2 2=1} 3=1", TestSupport.Request(EDalrotecMessageId.MSG_FashionAdvance_Request));

            PBMsgFashionAdvanceResponse reply = new PBMsgFashionAdvanceResponse();
            reply.ret_code = (int)Common.ERROR_CODE.ERROR_SUCCESSED;
            TestSupport.Deliver(EDalrotecMessageId.MSG_FashionAdvance_Response, reply);
            Assert.True(TestSupport.StepUntil(() => FashionAdvanceManager.Instance.MainInvLoc == null));
            Assert.Null(FashionAdvanceManager.Instance.ViceInvLoc);
            Assert.True(page.Find("l_tips1").gameObject.activeSelf);
            Assert.True(page.Find("l_tips2").gameObject.activeSelf);
        }
        finally
        {
            Leave();
        }
    }

    [Fact]
    public void AdvanceWithoutTheSilkIsRefused()
    {
        try
        {
            GameUIPanelBase panel = OpenAdvanceWithRobes(false);
            GameServer server = TestSupport.EnterWorld();
            int before = server.Received.Count;
            // The lingqi held but no silk: the page refuses before any price window.
            TestSupport.Click(panel.transform.Find("Anchor/Window/jinjie").gameObject, "b1");
            TestSupport.Steps(20);
            Assert.False(GameUIManager.instance.IsPanelVisible("affirm_panel"));
            Assert.DoesNotContain(server.Received.GetRange(before, server.Received.Count - before), l => l.StartsWith("MSG_FashionAdvance_Request"));
            // The main robe taken out again, as the user takes it out.
            TestSupport.Click(panel.transform.Find("Anchor/Window/jinjie").gameObject, "it1");
            Assert.Null(FashionAdvanceManager.Instance.MainInvLoc);
        }
        finally
        {
            Leave();
        }
    }

    [Fact]
    public void DyeSendsTheRobesPartWithTheDyeAndShowsItsColour()
    {
        try
        {
            // The page takes the robe (slot 0); the dye (slot 1) is picked for the first part.
            GameObject page = OpenPage("Tab3", "color", 60, 3920);
            Pick(page, "part0/it");
            TestSupport.Click(page, "part0/b_color");
            // The robe and the dye, bag (inv_type 2) slots 0 and 1, for part 1 (ZigZag: 2).
            Assert.Equal("MSG_Item_Dye_Request 1={1=2} 2={1=2 2=1} 3=2", TestSupport.Request(EDalrotecMessageId.MSG_Item_Dye_Request));

            // The server's reply names the new style, colour 1 (color_list's red) on the first part.
            PBMsgDyeResponse reply = new PBMsgDyeResponse();
            reply.ret_code = (int)Common.ERROR_CODE.ERROR_SUCCESSED;
            reply.part_slot = 1;
            reply.item_dye_id = 1;
            TestSupport.Deliver(EDalrotecMessageId.MSG_Item_Dye_Response, reply);
            Assert.Equal(Color.red, page.transform.Find("part0/ss_color_sample").GetComponent<UISlicedSprite>().color);

            // The page's help button opens the dye's help.
            TestSupport.Click(page, "b_help");
            Assert.Equal("Fashion Dye", TestSupport.Open("help_panel", "CHelpPanel").transform.Find("Anchor/Window/Label1").GetComponent<UILabel>().text);
            TestSupport.Close("help_panel");
        }
        finally
        {
            Leave();
        }
    }

    [Fact]
    public void ClassLookSendsBothGownsAndTheServersReplyClearsThePage()
    {
        try
        {
            GameObject page = OpenPage("Tab2", "transition", 3921, 3922);
            Pick(page, "zb/it0");
            Pick(page, "zb/it1");
            // The result keeps the second gown's look.
            Assert.Equal("Gown II", page.transform.Find("l_name2").GetComponent<UILabel>().text);
            TestSupport.Click(page, "b_ok");
            Assert.Equal("MSG_FashionTrans_Request 1={1=2} 2={1=2 2=1}", TestSupport.Request(EDalrotecMessageId.MSG_FashionTrans_Request));

            PBMsgFashionTransResponse reply = new PBMsgFashionTransResponse();
            reply.ret_code = (int)Common.ERROR_CODE.ERROR_SUCCESSED;
            TestSupport.Deliver(EDalrotecMessageId.MSG_FashionTrans_Response, reply);
            Assert.Equal("", page.transform.Find("l_name0").GetComponent<UILabel>().text);
        }
        finally
        {
            Leave();
        }
    }
}
