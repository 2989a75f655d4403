using UnityEngine;
using Xunit;
using ZentaRix;

// Renaming the character (issue 19, job 40) as a player reaches it from the world: a name card
// (the shipped item sheet 100, namecard.sitem, a ChangeNameBook) in the bag, its tip's button
// (useBagItem_function_config: SpecialItemUse for that item type) opens rename_panel with the
// card's bag slot, and the typed name goes out with that slot.
[Collection("Engine")]
public class Jobs_Rename_Tests
{
    [Fact]
    public void NameCardFromTheBagOpensTheRenameWindowWhoseNameReachesTheServer()
    {
        TestSupport.EnterWorld();
        TestSupport.Menu(1);
        GameUIPanelBase bag = TestSupport.Open("package_panel", "CPackagePanel");
        ItemsWorld.Bag(2, 1, 100);

        // The bag lists its items packed: the card shows in the first cell.
        TestSupport.Click(bag.transform.Find("Anchor/Window/ListView").gameObject, "0");
        GameUIPanelBase tip = TestSupport.Open("tips_panel", "UIToolTipPanel");
        TestSupport.Click(tip.gameObject, "Anchor/button/btn0");
        GameUIPanelBase rename = TestSupport.Open("rename_panel", "ChangeName");

        rename.transform.Find("Anchor/Window/AccountInput").GetComponent<UIInput>().value = "Hero2";
        TestSupport.Click(rename.gameObject, "Anchor/Window/b1");
        Assert.Equal("MSG_CharNameChange_Request 1=1 2=\"Hero2\"", TestSupport.Request(EDalrotecMessageId.MSG_CharNameChange_Request));

        // Renamed: the window closes; the server takes the card out of the bag.
        TestSupport.Deliver(EDalrotecMessageId.MSG_CharNameChange_Response, new PBMsgCharNameChangeResponse { ret_code = 1 });
        Assert.True(TestSupport.StepUntil(() => !GameUIManager.instance.IsPanelVisible("rename_panel")));
        PBMsgItemRemoveInform removed = new PBMsgItemRemoveInform();
        removed.inv_type = (int)INVENTORY.TInventory.enBag;
        removed.item_list.Add(new PBMsgInvSlot { slot = 1 });
        TestSupport.Deliver(EDalrotecMessageId.MSG_ItemRm_Response, removed);
        Assert.Null(bag.transform.Find("Anchor/Window/ListView/0").GetComponent<UIGameItemEx2>().GetInfo());

        foreach (string name in new[] { "tips_panel", "package_panel" })
            if (GameUIManager.instance.IsPanelVisible(name))
                GameUIManager.instance.CloseWindowToRollback(name);
        TestSupport.Steps(3);
    }
}
