using System.Collections.Generic;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// NPC talk (issue 16, row 7), from the main game state as the start test reaches it: the server
// creates an NPC beside the user, the NPC is clicked as a tap on it is handled, the talk panel opens
// and asks the server for the NPC's functions; the server's reply fills the panel's buttons.
[Collection("Engine")]
public class Jobs_Npc_Tests
{
    const byte Slot = 30;
    const uint Sheet = 31, Alias = 3001;
    const string Name = "Guide";

    static bool Visible(string panel)
    {
        GameUIPanelBase window = GameUIManager.instance.GetWindow(panel);
        return GameUIManager.instance.IsPanelVisible(panel) && window != null && window.gameObject.activeInHierarchy;
    }

    // The NPC talked to opens talk_panel, which asks BOTCHAT:NPC_FUNCTION_INFO by the NPC's name;
    // the reply (its name, one function) shows the function's button.
    [Fact]
    public void ClickedNpcOpensTheTalkPanelAndItsFunctionsFillIt()
    {
        GameServer server = TestSupport.EnterWorld();
        // One step (1000 server units) beside where the user stands now; its entry point (StartX,
        // StartY) is 50, 50 of the world, server y running against world z.
        Vector3 user = Singleton<EntityManager>.GetInstance().GetUserEntity().GetPosition();
        int x = GameServer.StartX + (int)((user.x - 50f) * 1000f) + 1000, y = GameServer.StartY - (int)((user.z - 50f) * 1000f);
        // The NPC as the game server creates it: its sheet (property 4, its name in the sheet) and
        // its alias; then where it stands.
        server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long> { { 4, Sheet } }, null, Alias);
        NPCEntity npc = null;
        Assert.True(TestSupport.StepUntil(() => (npc = Singleton<EntityManager>.GetInstance().GetEntity(Slot) as NPCEntity) != null));
        server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long>(), null);
        TestSupport.StepUntil(() => npc.GetPosition().x > 0);

        // The server's NPC infos (MSG_NPCInfo_Response), which the talk panel reads its welcome from.
        PBNPCInfoList infos = new PBNPCInfoList();
        infos.npc_info.Add(new PBNPCInfo { npc_alias = Alias, word_welcome = "npc_welcome" });
        server.SendProto(EDalrotecMessageId.MSG_NPCInfo_Response, infos);
        Assert.True(TestSupport.StepUntil(() => Singleton<NPCManager>.GetInstance().GetNPCInfoByAlias(Alias) != null));

        // As the NPC's head bar passes a click on it (UIHeadInfoEx.OnClick): the NPC has no model to tap.
        Singleton<UserController>.GetInstance().ProcessTarget(Slot);
        Assert.True(TestSupport.StepUntil(() => Visible("talk_panel")));
        // The name as the server prints a unicode string: its length, then each character, in hex.
        string printed = Name.Length.ToString("x8");
        foreach (char c in Name) printed += ((int)c).ToString("x4");
        Assert.Equal("BOTCHAT:NPC_FUNCTION_INFO " + printed, server.WaitFor("BOTCHAT:NPC_FUNCTION_INFO"));
        GameObject button = TestSupport.Find("talk_panel", "Anchor_BottomRight/Window/Btn1");
        Assert.False(button.activeSelf);

        server.SendGeneric("BOTCHAT:NPC_FUNCTION_INFO", s =>
        {
            string name = Name, description = "npc_func_shop", btn = "Shop", evt = "1", level = "0", on = "on", id = "0", p0 = "0";
            uint count = 1;
            s.SerialUnicodeString(ref name); s.Serial(ref count);
            s.Serial(ref description); s.Serial(ref btn); s.Serial(ref evt); s.Serial(ref level);
            s.Serial(ref on); s.Serial(ref id); s.Serial(ref p0);
        });
        Assert.True(TestSupport.StepUntil(() => button.activeSelf));
        Assert.Equal("Shop", TestSupport.Find("talk_panel", "Anchor_BottomRight/Window/Btn1/Label").GetComponent<UIRichLabel>().text);

        // Left as found: the panel closed, the main screen and battle interface that opening it hid
        // shown again (no rollback record restores them: panel_config ships no talk_panel entry),
        // the NPC removed (a record with other association bits).
        GameUIManager.instance.CloseWindowToRollback("talk_panel");
        GameUIManager.instance.ShowWindow("main_interface_panel");
        GameUIManager.instance.ShowWindow("battle_interface_panel");
        server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long>(), null, 0, 2);
        Assert.True(TestSupport.StepUntil(() => Singleton<EntityManager>.GetInstance().GetEntity(Slot) == null));
        Assert.True(TestSupport.StepUntil(() => Visible("main_interface_panel") && Visible("battle_interface_panel")));
    }
}
