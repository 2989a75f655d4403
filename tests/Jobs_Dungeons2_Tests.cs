using System.Collections.Generic;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// Dungeon, arena, melee and activity jobs that end in a window of their own: a dungeon's or an arena
// match's settle-up, the melee's ranking and token carrier, an activity's details from its row. The
// server's notice or the user's press opens the window, its request is seen at the stand-in server and
// the answer drawn.
[Collection("Engine")]
public class Jobs_Dungeons2_Tests
{
    static string Text(Component panel, string path)
    {
        return panel.transform.Find(path).GetComponent<UILabel>().text;
    }

    // The server's word that the cave (2303) runs, or no longer does.
    static void Running(bool running)
    {
        TestSupport.Deliver(EDalrotecMessageId.MSG_DungeonRun_Notice, new PBMsgDungeonRunNotice { sheet_id = 2303, running = running ? 1 : 0, left_time = 300 });
    }

    // The user moved to the guild battle map (2200) and back on the start map, whose loading shows the
    // main screen again.
    static void BackOnTheStartMap()
    {
        TestSupport.Deliver(EDalrotecMessageId.MSG_Teleport_Inform, new PBCharPosition { map_id = 2200, x = GameServer.StartX, y = GameServer.StartY });
        Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("melee_battle_panel")));
        TestSupport.Deliver(EDalrotecMessageId.MSG_Teleport_Inform, new PBCharPosition { map_id = GameServer.StartMap, x = GameServer.StartX, y = GameServer.StartY });
        Assert.True(TestSupport.StepUntil(() => Singleton<GameStateManager>.GetInstance().GetCurrentStateType() == GameStateType.EMainGame
            && TestSupport.Visible("main_interface_panel")));
    }

    // The cave won with two stars: the settle-up's first-clear reward (the jade, 2302), its stars and the
    // user's righteousness (30 of 120, as the server last told it) are shown on the summary; its next button turns to the cards, and a card picked (the VIP level's one free pick) asks the draw, whose answer (the
    // jade) the card shows.
    [Fact]
    public void DungeonSettleUpShowsTheSummaryAndACardDrawsTheReward()
    {
        GameServer server = TestSupport.EnterWorld();
        Running(true);
        try
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_JusticeInfo_Notice, new PBMsgJusticeInfoNotice { justice_value = 30, justice_upvalue = 120, justice_level = 2 });
            PBMsgDungeonSettleUpNotice settle = new PBMsgDungeonSettleUpNotice { is_success = 1, star_level = 2, exp_reward = 40 };
            settle.clear_dungeon_reward.Add(new PBMsgDrawReward { draw_sheed_id = 2302, num = 1 });
            settle.draw_info.Add(new PBMsgDrawReward { draw_sheed_id = 2302, num = 1 });
            TestSupport.Deliver(EDalrotecMessageId.MSG_DungeonSettleUp_Notice, settle);
            GameUIPanelBase summary = TestSupport.Open("battle_summary_panel", "CBattleSummaryPanel");
            Transform window = summary.transform.Find("Anchor/battle_info");
            Assert.Equal(2302u, window.Find("right/reward/items/it0").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
            Assert.False(window.Find("right/reward/items/it1").gameObject.activeSelf);
            Assert.Equal("s1", window.Find("left/star/S1").GetComponent<UISprite>().spriteName);
            Assert.Equal("s0", window.Find("left/star/S2").GetComponent<UISprite>().spriteName);
            Assert.Equal("25%", Text(window, "right/reward/values/p2/bar/l"));

            // The next button answers after five seconds.
            UIButton next = summary.transform.Find("bgBtn").GetComponent<UIButton>();
            Assert.True(TestSupport.StepUntil(() => next.enabled, 400));
            TestSupport.Click(summary.gameObject, "bgBtn");
            Transform card = window.Find("right/card/it0");
            Assert.True(card.gameObject.activeInHierarchy);
            Assert.True(TestSupport.StepUntil(() => card.Find("ba").gameObject.activeSelf, 100));
            TestSupport.Steps(10);
            TestSupport.Click(card.gameObject, "b2");
            server.WaitFor("DUNGN:SEL_RWD");
            PBMsgDungeonDrawReponse drawn = new PBMsgDungeonDrawReponse { ret_code = 1, draw_num = 1 };
            drawn.draw_reward = new PBMsgDrawReward { draw_sheed_id = 2302, num = 1 };
            TestSupport.Deliver(EDalrotecMessageId.MSG_DungeonDraw_Response, drawn);
            Assert.True(TestSupport.StepUntil(() => card.Find("bg").gameObject.activeSelf));
            Assert.Equal(2302u, card.Find("it1").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
            Assert.Contains("TipNameLv", card.Find("rl1").GetComponent<ExUIRichLabel>().text);
        }
        finally
        {
            TestSupport.Close("battle_summary_panel");
            Running(false);
            BackOnTheStartMap();
        }
    }
}
