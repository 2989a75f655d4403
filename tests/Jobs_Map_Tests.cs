using System.Collections.Generic;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// Map teleport, from the main game state: the area map of the map the user stands on (from the
// mapmark config) opened as the radar opens it, its country page's entry for another map asks the
// server for the way (PathFind_Request); the way leads through a teleporter NPC on this map, and
// reaching it asks the server to be teleported (NpcTeleport_Request), whose refusal stops the walk.
[Collection("Engine")]
public class Jobs_Map_Tests
{
    const byte Slot = 41;
    const uint Sheet = 31, Alias = 3003, EntityId = 77;

    [Fact]
    public void CountryMapEntryWalksToTheTeleporterAndAsksToBeTeleported()
    {
        GameServer server = TestSupport.EnterWorld();
        EntityManager entities = Singleton<EntityManager>.GetInstance();
        Vector3 at = entities.GetUserEntity().GetPosition();
        // The teleporter NPC as the server creates it (its sheet, alias and entity id, property 59),
        // two steps beside the user.
        int x = GameServer.StartX + (int)((at.x - 50f) * 1000f) + 2000, y = GameServer.StartY - (int)((at.z - 50f) * 1000f);
        server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long> { { 4, Sheet }, { (byte)EntityPropertyID.ArcID, EntityId } }, null, Alias);
        NPCEntity npc = null;
        Assert.True(TestSupport.StepUntil(() => (npc = entities.GetEntity(Slot) as NPCEntity) != null));
        server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long>(), null);
        Assert.True(TestSupport.StepUntil(() => npc.GetPosition().x > 0));
        try
        {
            Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("main_interface_panel")));
            TestSupport.Press("main_interface_panel", "radar_panel/Anchor_Bottom/Window/o/bf/ss1");
            Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("activity_map_panel")));
            Assert.Equal(Singleton<GameClient>.GetInstance().MapID, Singleton<MapMarkManager>.GetInstance().curMapInfo.id);
            TestSupport.Press("activity_map_panel", "rAnchor/Tab1");
            Assert.True(TestSupport.StepUntil(() => TestSupport.Find("activity_map_panel", "Anchor_country").activeInHierarchy));
            Assert.Equal("map_2", TestSupport.Find("activity_map_panel", "Anchor_country/Window/map0/Label").GetComponent<UILabel>().text);
            TestSupport.Press("activity_map_panel", "Anchor_country/Window/map0");
            Assert.StartsWith("MSG_PathFind_Request ", server.WaitFor("MSG_PathFind_Request"));

            // The way: on this map, through the teleporter.
            PBMsgPathFindNode node = new PBMsgPathFindNode { map_id = (int)GameServer.StartMap };
            node.path_options.Add(new PBMsgPathFindOption { npc_id = Alias, pos_x = x, pos_y = y });
            PBMsgPathFindResponse way = new PBMsgPathFindResponse { ret_code = 1 };
            way.path_nodes.Add(node);
            TestSupport.Deliver(EDalrotecMessageId.MSG_PathFind_Response, way);
            string request = server.WaitFor("MSG_NpcTeleport_Request");
            // line -1 (any; zigzag 1), the teleporter's entity id.
            Assert.Equal("MSG_NpcTeleport_Request 1=1 2=" + EntityId, request);
            // Standing there unanswered, it asks again; the server's refusal stops the walk, and
            // with it the asking.
            System.Func<int> asked = () => server.Received.FindAll(l => l.StartsWith("MSG_NpcTeleport_Request")).Count;
            int before = asked();
            Assert.True(TestSupport.StepUntil(() => asked() > before, 100));
            TestSupport.Deliver(EDalrotecMessageId.MSG_NpcTeleport_Response, new PBMsgNpcTeleportResponse { ret_code = 104001 });
            int after = asked();
            TestSupport.Steps(30);
            Assert.Equal(after, asked());
        }
        finally
        {
            AIController.GetInstance().Stop();
            if (GameUIManager.instance.IsPanelVisible("activity_map_panel"))
                GameUIManager.instance.CloseWindowToRollback("activity_map_panel");
            server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long>(), null, 0, 2);
            Assert.True(TestSupport.StepUntil(() => entities.GetEntity(Slot) == null));
        }
    }

    // A tap on the area map's picture walks the user to the place the tapped point stands for.
    [Fact]
    public void AreaMapTapWalksToThePlaceTapped()
    {
        TestSupport.EnterWorld();
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        try
        {
            Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("main_interface_panel")));
            TestSupport.Press("main_interface_panel", "radar_panel/Anchor_Bottom/Window/o/bf/ss1");
            Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("activity_map_panel")));
            // The tap lands on the picture's point for a place a few steps off, as the map draws it.
            Vector3 place = user.GetPosition() + new Vector3(3, 0, 2), local = Vector3.zero;
            CUIAreaMapPanel.GetInstance().GetUIAreaMapPosTool().ComputeWorld2LocalPos(ref local, place);
            UICamera.lastWorldPosition = TestSupport.Find("activity_map_panel", "Anchor/Window/scene").transform.parent.TransformPoint(local);
            TestSupport.Press("activity_map_panel", "Anchor/Window/scene");
            Assert.True(TestSupport.StepUntil(() => TestSupport.WalkedTo(user, place)));
        }
        finally
        {
            UICamera.lastWorldPosition = Vector3.zero;
            AIController.GetInstance().Stop();
            if (GameUIManager.instance.IsPanelVisible("activity_map_panel"))
                GameUIManager.instance.CloseWindowToRollback("activity_map_panel");
        }
    }
}
