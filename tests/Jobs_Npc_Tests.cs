using System.Collections.Generic;
using T3GameClient;
using UnityEngine;
using Common;
using Xunit;
using ZentaRix;

// An NPC the server creates beside the user (sheet 31, "Guide"), talked to: the server's NPC infos
// (MSG_NPCInfo_Response, which the talk panel reads its welcome from), then the NPC clicked as its
// head bar passes a click on it (UIHeadInfoEx.OnClick; it has no model to tap), which opens
// talk_panel; the panel asks BOTCHAT:NPC_FUNCTION_INFO by the NPC's name.
static class NpcWorld
{
    public const uint Sheet = 31;
    public const string Name = "Guide";
    static int x, y;

    public static string Talk(GameServer server, byte slot, uint alias)
    {
        // One step (1000 server units) beside where the user stands now; its entry point (StartX,
        // StartY) is 50, 50 of the world, server y running against world z. The NPC as the game
        // server creates it: its sheet (property 4, its name in the sheet) and its alias; then
        // where it stands.
        Vector3 user = Singleton<EntityManager>.GetInstance().GetUserEntity().GetPosition();
        x = GameServer.StartX + (int)((user.x - 50f) * 1000f) + 1000;
        y = GameServer.StartY - (int)((user.z - 50f) * 1000f);
        server.SendVisualProperties(slot, x, y, new Dictionary<byte, long> { { 4, Sheet } }, null, alias);
        NPCEntity npc = null;
        Assert.True(TestSupport.StepUntil(() => (npc = Singleton<EntityManager>.GetInstance().GetEntity(slot) as NPCEntity) != null));
        server.SendVisualProperties(slot, x, y, new Dictionary<byte, long>(), null);
        TestSupport.StepUntil(() => npc.GetPosition().x > 0);
        PBNPCInfoList infos = new PBNPCInfoList();
        infos.npc_info.Add(new PBNPCInfo { npc_alias = alias, word_welcome = "npc_welcome" });
        server.SendProto(EDalrotecMessageId.MSG_NPCInfo_Response, infos);
        Assert.True(TestSupport.StepUntil(() => Singleton<NPCManager>.GetInstance().GetNPCInfoByAlias(alias) != null));

        Singleton<UserController>.GetInstance().ProcessTarget(slot);
        Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("talk_panel")));
        return server.WaitFor("BOTCHAT:NPC_FUNCTION_INFO");
    }

    // The server's reply: the NPC's name and one function (its description and button name keys,
    // its link, level 0, on); its button shown with its name and link (the panel first shows the
    // functions last sent for an NPC of that name).
    public static GameObject Offer(GameServer server, string description, string btn, string evt)
    {
        Functions(server, description, btn, evt);
        GameObject button = TestSupport.Find("talk_panel", "Anchor_BottomRight/Window/Btn1");
        UIRichLabel label = button.transform.Find("Label").GetComponent<UIRichLabel>();
        Assert.True(TestSupport.StepUntil(() =>
        {
            List<NpcFuncItem> functions = Singleton<NpcFunctionManager>.GetInstance().GetCurrentNpcFuncList();
            return button.activeSelf && label.text == btn && functions != null && functions.Count == 1 && functions[0].Event == evt;
        }));
        return button;
    }

    // The server's list of the NPC's functions emptied, so the next NPC of its name starts with none.
    public static void Withdraw(GameServer server)
    {
        Functions(server, null, null, null);
        TestSupport.Steps(10);
    }

    // The function list as the server sends it: the NPC's name, then the one function, or none
    // where there is no link.
    static void Functions(GameServer server, string description, string btn, string evt)
    {
        server.SendGeneric("BOTCHAT:NPC_FUNCTION_INFO", s =>
        {
            string name = Name, level = "0", on = "on", id = "0", p0 = "0";
            uint count = evt == null ? 0u : 1u;
            s.SerialUnicodeString(ref name); s.Serial(ref count);
            if (count == 0) return;
            s.Serial(ref description); s.Serial(ref btn); s.Serial(ref evt); s.Serial(ref level);
            s.Serial(ref on); s.Serial(ref id); s.Serial(ref p0);
        });
    }

    // The server removes the NPC (a record with other association bits).
    public static void Remove(GameServer server, byte slot)
    {
        server.SendVisualProperties(slot, x, y, new Dictionary<byte, long>(), null, 0, 2);
        Assert.True(TestSupport.StepUntil(() => Singleton<EntityManager>.GetInstance().GetEntity(slot) == null));
    }
}

// NPC talk, from the main game state as the start test reaches it: the server
// creates an NPC beside the user, the NPC is clicked as a tap on it is handled, the talk panel opens
// and asks the server for the NPC's functions; the server's reply fills the panel's buttons.
[Collection("Engine")]
public class Jobs_Npc_Tests
{
    const byte Slot = 30;
    const uint Alias = 3001;

    // The NPC talked to opens talk_panel, which asks BOTCHAT:NPC_FUNCTION_INFO by the NPC's name;
    // the reply (its name, one function) shows the function's button.
    [Fact]
    public void ClickedNpcOpensTheTalkPanelAndItsFunctionsFillIt()
    {
        GameServer server = TestSupport.EnterWorld();
        string asked = NpcWorld.Talk(server, Slot, Alias);
        // The name as the server prints a unicode string: its length, then each character, in hex.
        string printed = NpcWorld.Name.Length.ToString("x8");
        foreach (char c in NpcWorld.Name) printed += ((int)c).ToString("x4");
        Assert.Equal("BOTCHAT:NPC_FUNCTION_INFO " + printed, asked);
        NpcWorld.Offer(server, "npc_func_shop", "Shop", "1");

        // Left as found: the panel closed, which shows the main screen and battle interface that
        // opening it hid again (talk_panel blurs in panel_config), the NPC removed.
        GameUIManager.instance.CloseWindowToRollback("talk_panel");
        NpcWorld.Remove(server, Slot);
        Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("main_interface_panel") && TestSupport.Visible("battle_interface_panel")));
    }

    // An NPC function whose link raises GEUIOPEN with task_talk_panel opens the quest talk panel
    // (UINPCPanel) for the quest the NPC takes in; its button hands the quest in
    // (MSG_QuestCommit_Request) and the server's delete removes it from QuestMgrEx. Closing
    // talk_panel on the way shows the main screen and battle interface again.
    [Fact]
    public void NpcFunctionOpensTheQuestTalkPanelWhoseButtonHandsTheQuestIn()
    {
        const byte slot = 32;
        const uint alias = 3002, questId = 105;
        GameServer server = TestSupport.EnterWorld();
        NpcWorld.Talk(server, slot, alias);
        Assert.False(TestSupport.Visible("main_interface_panel"));
        NpcWorld.Offer(server, "npc_func_task", "Task", (int)Common.GameEventID.GEUIOPEN + ":task_talk_panel");

        // The quest to hand in at this NPC, as the server lists it.
        PBQuestChangeResponse quests = new PBQuestChangeResponse { ret_code = 1, op_type = 0 };
        quests.quest_list.Add(new PBQuest { quest_id = questId, quest_type = (uint)enQuestType.MISSION_TYPE_ZHENGZHUAN,
            quest_state = (uint)enQuestState.enCommitted, npc_commit = alias, dlg_commit = "quest_105_commit" });
        TestSupport.Deliver(EDalrotecMessageId.MSG_QuestAccepted_Response, quests);

        TestSupport.Press("talk_panel", "Anchor_BottomRight/Window/Btn1");
        GameUIPanelBase panel = TestSupport.Open("task_talk_panel", "UINPCPanel");
        Assert.True(TestSupport.StepUntil(() => !TestSupport.Visible("talk_panel") && TestSupport.Visible("main_interface_panel") && TestSupport.Visible("battle_interface_panel")));
        Assert.Equal("quest_105_commit", TestSupport.Find("task_talk_panel", "Anchor/Window/Text").GetComponent<UIRichLabel>().text);

        TestSupport.Click(panel.gameObject, "Anchor/Window/Btn1");
        Assert.Equal("MSG_QuestCommit_Request 1=105", server.WaitFor("MSG_QuestCommit_Request"));
        Assert.False(TestSupport.Visible("task_talk_panel"));
        quests.op_type = 2;
        TestSupport.Deliver(EDalrotecMessageId.MSG_QuestAccepted_Response, quests);
        // QuestMgrEx is internal to the game: its GetQuestById called by name.
        System.Type mgr = typeof(UINPCPanel).Assembly.GetType("QuestMgrEx");
        object quest = mgr.GetMethod("GetQuestById").Invoke(typeof(Singleton<>).MakeGenericType(mgr).GetMethod("GetInstance", System.Type.EmptyTypes).Invoke(null, null), new object[] { questId });
        Assert.Null(quest);

        NpcWorld.Remove(server, slot);
    }
}
