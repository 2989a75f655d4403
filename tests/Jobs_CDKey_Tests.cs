using System.Collections.Generic;
using T3GameClient;
using UnityEngine;
using Xunit;

// The CD key as a player reaches it from the world: the welfare window's
// activation-code page, its code checked by the CD-key server (UserComment's ActivationCodeUrl, the
// stand-in's activation_code.php), its answer shown, and the gifts asked for again over the game
// connection.
[Collection("Engine")]
public class Jobs_CDKey_Tests
{
    // The texts shown on the screen's message board since the last call (ActivityWorld.Shown).
    static List<string> Messages()
    {
        return new List<string>(ActivityWorld.Shown().Split('\n'));
    }

    // PRESENT:PUSH_PRESENT_LIST as PresentManager.ImpulsePersentList reads it: one present with no
    // items (id, status 1), or none.
    static void PushPresents(GameServer server, uint id)
    {
        server.SendGeneric("PRESENT:PUSH_PRESENT_LIST", s =>
        {
            uint zero = 0, count = id == 0 ? 0u : 1u, items = 0, param = 0;
            int status = 1, pad = 0, start = 0, end = 0;
            s.Serial(ref zero); s.Serial(ref count);
            if (count == 0) return;
            s.Serial(ref id); s.Serial(ref items);
            s.Serial(ref status); s.Serial(ref pad); s.Serial(ref start); s.Serial(ref end); s.Serial(ref param);
        });
    }

    [Fact]
    public void WelfareActivationCodePageSendsTheCodeAndShowsTheAnswer()
    {
        GameServer server = TestSupport.EnterWorld();
        // The shipped CD-key address names the stand-in's fixed login port; here it runs on a free one.
        UserCommentManger.CommentCfg cfg = UserCommentManger.GetInstance().mUserComment.UserCommentList[0];
        string shipped = cfg.ActivationCodeUrl;
        cfg.ActivationCodeUrl = shipped.Replace("127.0.0.1:18080", server.LoginAddress);
        try
        {
            TestSupport.Menu(37);
            GameUIPanelBase panel = TestSupport.Open("welfare_panel", "CWelfarePanel");
            TestSupport.Steps(3);
            TestSupport.Click(panel.gameObject, "Anchor/Window/bgwindow/rAnchor/Tab6");
            Assert.True(panel.transform.Find("Anchor/Window/duihuan").gameObject.activeSelf);
            UIInput input = panel.transform.Find("Anchor/Window/duihuan/Input").GetComponent<UIInput>();
            Assert.Equal(string.Empty, input.value);

            // An empty code builds no address: nothing is asked.
            TestSupport.Click(panel.gameObject, "Anchor/Window/duihuan/b1");
            TestSupport.Steps(30);
            Assert.DoesNotContain(server.Received, l => l.StartsWith("ACTIVATION_CODE"));

            server.ActivationCodeAnswer = "1";
            input.value = "GIFT2026";
            TestSupport.Click(panel.gameObject, "Anchor/Window/duihuan/b1");
            string asked = server.WaitFor("ACTIVATION_CODE");
            Assert.StartsWith("ACTIVATION_CODE userName=" + TestSupport.Account + " ", asked);
            Assert.EndsWith(" keyCode=GIFT2026", asked);

            // Redeemed (1): the result AC1 shown, the gifts asked for again, and their list taken in.
            Assert.True(TestSupport.StepUntil(() => Messages().Exists(m => m.Contains("AC1"))));
            server.WaitFor("PRESENT:REQUIRE_PRESENT_LIST");
            PushPresents(server, 100000001);
            Assert.True(TestSupport.StepUntil(() => PresentManager.GetInstance().HavePresent(100000001)));
        }
        finally
        {
            cfg.ActivationCodeUrl = shipped;
            server.ActivationCodeAnswer = "-200";
            PushPresents(server, 0);
            TestSupport.StepUntil(() => PresentManager.GetInstance().GetPresent() == null, 100);
            GameUIManager.instance.CloseWindowToRollback("welfare_panel");
            TestSupport.StepUntil(() => !GameUIManager.instance.IsPanelVisible("welfare_panel"), 20);
        }
    }
}
