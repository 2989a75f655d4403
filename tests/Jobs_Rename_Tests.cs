using System.Collections.Generic;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// Renaming the character as a player reaches it from the world: a name card (the shipped item
// sheet 100, namecard.sitem, a ChangeNameBook) in the bag, its tip's button
// (useBagItem_function_config: SpecialItemUse for that item type) opens rename_panel with the
// card's bag slot, an empty name is refused there, the typed name goes out with that slot, and the
// name property the server then sends is the user's name, on the main screen's head and the user's
// head bar.
[Collection("Engine")]
public class Jobs_Rename_Tests
{
    // The system messages shown since the last call (ActivityWorld.Shown: the message board's list,
    // then the queue).
    static List<string> Messages()
    {
        return new List<string>(ActivityWorld.Shown().Split('\n'));
    }

    [Fact]
    public void NameCardFromTheBagOpensTheRenameWindowWhoseNameReachesTheServer()
    {
        GameServer server = TestSupport.EnterWorld();
        // The character's name as created shows on the main screen and on the head bar.
        Shown(TestSupport.CharacterName);
        TestSupport.Menu(1);
        GameUIPanelBase bag = TestSupport.Open("package_panel", "CPackagePanel");
        ItemsWorld.Bag(2, 1, 100);

        // The bag lists its items packed: the card shows in the first cell.
        TestSupport.Click(bag.transform.Find("Anchor/Window/ListView").gameObject, "0");
        GameUIPanelBase tip = TestSupport.Open("tips_panel", "UIToolTipPanel");
        TestSupport.Click(tip.gameObject, "Anchor/button/btn0");
        GameUIPanelBase rename = TestSupport.Open("rename_panel", "ChangeName");

        // With nothing typed (the field's label shows the prompt) the window asks for a name and
        // sends nothing.
        UIInput name = rename.transform.Find("Anchor/Window/AccountInput").GetComponent<UIInput>();
        Assert.Equal(string.Empty, name.value);
        int before = server.Received.Count;
        TestSupport.Click(rename.gameObject, "Anchor/Window/b1");
        Assert.True(TestSupport.StepUntil(() => Messages().Exists(m => m.Contains("RENAME_NULL_NAME"))));
        Assert.DoesNotContain(server.Received.GetRange(before, server.Received.Count - before), l => l.StartsWith("MSG_CharNameChange_Request"));

        // A name the server finds taken (ret_code 102) leaves the window open for another.
        name.value = "Hero";
        TestSupport.Click(rename.gameObject, "Anchor/Window/b1");
        Assert.Equal("MSG_CharNameChange_Request 1=1 2=\"Hero\"", TestSupport.Request(EDalrotecMessageId.MSG_CharNameChange_Request));
        TestSupport.Deliver(EDalrotecMessageId.MSG_CharNameChange_Response, new PBMsgCharNameChangeResponse { ret_code = 102 });
        Assert.True(GameUIManager.instance.IsPanelVisible("rename_panel"));

        name.value = "Hero2";
        TestSupport.Click(rename.gameObject, "Anchor/Window/b1");
        Assert.Equal("MSG_CharNameChange_Request 1=1 2=\"Hero2\"", TestSupport.Request(EDalrotecMessageId.MSG_CharNameChange_Request));

        // Renamed: the window closes; the server sends the user's new name property, which the
        // user then bears, and takes the card out of the bag.
        TestSupport.Deliver(EDalrotecMessageId.MSG_CharNameChange_Response, new PBMsgCharNameChangeResponse { ret_code = 1 });
        Assert.True(TestSupport.StepUntil(() => !GameUIManager.instance.IsPanelVisible("rename_panel")));
        NameOfUser(server, "Hero2", "Hero2");
        // A name property "NULL" changes nothing.
        NameOfUser(server, "NULL", "Hero2");
        PBMsgItemRemoveInform removed = new PBMsgItemRemoveInform();
        removed.inv_type = (int)INVENTORY.TInventory.enBag;
        removed.item_list.Add(new PBMsgInvSlot { slot = 1 });
        TestSupport.Deliver(EDalrotecMessageId.MSG_ItemRm_Response, removed);
        Assert.Null(bag.transform.Find("Anchor/Window/ListView/0").GetComponent<UIGameItemEx2>().GetInfo());

        foreach (string panel in new[] { "tips_panel", "package_panel" })
            if (GameUIManager.instance.IsPanelVisible(panel))
                GameUIManager.instance.CloseWindowToRollback(panel);
        // The created name back, as the other tests know the user.
        Name(server, TestSupport.CharacterName);
    }

    // The server's name property of the user (slot 0, where it stands), then the name shown.
    static void NameOfUser(GameServer server, string name, string shown)
    {
        Name(server, name);
        Shown(shown);
    }

    static void Name(GameServer server, string name)
    {
        int x = 0, y = 0, z = 0;
        Vector3 at = EntityManager.GetInstance().GetUserEntity().GetPosition();
        GameClient.ClientPosToServerPos(at.x, at.y, at.z, ref x, ref y, ref z);
        Assert.True(server.SendVisualProperties(0, x, y, new Dictionary<byte, long>(), name));
        TestSupport.Steps(30);
    }

    // The user's name, borne and shown on the main screen's head and the user's head bar.
    static void Shown(string name)
    {
        Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("main_interface_panel") && UIHeadInfoPanelEx.instance.IsHasHeadInfo(0)));
        UILabel label = TestSupport.Find("main_interface_panel", "head_panel/HAnchor/Window/l2").GetComponent<UILabel>();
        ExUIRichLabel bar = ObjectCommon.GetChild(UIHeadInfoPanelEx.GetHeadRoot(), "HeadBar_0/r1", false).GetComponent<ExUIRichLabel>();
        TestSupport.StepUntil(() => UserEntity.UserName == name && label.text == name && bar.text.Contains(">" + name + "<"));
        Assert.Equal(name, UserEntity.UserName);
        Assert.Equal(name, label.text);
        Assert.Contains("<S=NameMinePlayer>" + name + "</S>", bar.text);
    }
}
