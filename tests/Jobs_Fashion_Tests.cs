using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// Fashion advance from the main screen (menu 122): the fashion window's advance page, where a robe
// (item sheet 60, advancing into robe2, 61, for one silk, 62) is put in as the main fashion and a
// second robe as the vice one, both picked from the select window; its advance button asks the
// server, whose reply clears the page and the manager.
[Collection("Engine")]
public class Jobs_Fashion_Tests
{
    static byte levelBefore;
    static int lingqiBefore;

    // Two robes in bag slots 0 and 1 (and the silk in slot 2 when given); the user at level 40 (the
    // server's database update), where the advance page opens (client_config's
    // FashionAdvanceOpenLvl, default 40).
    static GameUIPanelBase OpenAdvanceWithRobes(bool silk)
    {
        TestSupport.EnterWorld();
        UserEntity user = (UserEntity)Singleton<EntityManager>.GetInstance().GetUserEntity();
        levelBefore = user.GetLevelValue();
        lingqiBefore = Singleton<Riches>.GetInstance().GetRiches(Common.TRichesType.LingQi);
        ServerDatabase.Send(("CHARACTER_INFO:LEVEL", 40));
        ItemsWorld.Bag(3, 0, silk ? new uint[] { 60, 60, 62 } : new uint[] { 60, 60 });

        TestSupport.Menu(122);
        GameUIPanelBase panel = TestSupport.Open("fashion_panel", "UIFashionPanel");
        TestSupport.Click(panel.gameObject, "rAnchor/Tab1");
        GameObject page = panel.transform.Find("Anchor/Window/jinjie").gameObject;
        Assert.True(page.activeInHierarchy);

        // The main fashion: the robe picked from the select window, whose costs are asked.
        TestSupport.Click(page, "it1");
        GameUIPanelBase select = TestSupport.Open("skill_select_panel", "CSkillSelectPanel");
        TestSupport.Click(select.gameObject, "Anchor/window/listview/ListView/0");
        Assert.Equal("MSG_FashionAdvanceCost_Request 1={1=2}", TestSupport.Request(EDalrotecMessageId.MSG_FashionAdvanceCost_Request));
        Assert.Equal("robe.sitem", FashionAdvanceManager.Instance.MainFashionSheet.sheetID.Name);
        // The vice fashion: the other robe (the main one is left out of the list).
        TestSupport.Click(page, "it2");
        select = TestSupport.Open("skill_select_panel", "CSkillSelectPanel");
        TestSupport.Click(select.gameObject, "Anchor/window/listview/ListView/0");
        Assert.True(TestSupport.StepUntil(() => FashionAdvanceManager.Instance.ViceInvLoc != null));
        Assert.Equal(1, FashionAdvanceManager.Instance.ViceInvLoc.Slot);
        // The advance costs the main robe's 10 lingqi (its sheet); the user holds that much.
        Assert.Equal(10, FashionAdvanceManager.Instance.GetComsumeLingQi());
        Jobs_Equip_Tests.Lingqi(10);
        return panel;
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
}
