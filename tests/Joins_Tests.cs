using System.Threading;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// Joins that nothing made: a character's bars (its HP as shown), the animation listeners (the
// position sends on walking and stopping), and the consume table built once the configs load.
[Collection("Engine")]
public class Joins_Tests
{
    // The stick held one way, as EasyTouch reports it each frame, then let go.
    static void Walk(float dir)
    {
        for (int i = 0; i < 20; i++)
        {
            EasyJoystick.On_JoystickMove(new MovingJoystick { joystickValue = new Vector2(0, dir) });
            Engine.Step();
            Thread.Sleep(25);
        }
        EasyJoystick.On_JoystickMoveEnd(new MovingJoystick());
    }

    [Fact]
    public void LettingGoOfTheStickReportsTheStop()
    {
        GameServer server = TestSupport.EnterWorld();
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        try
        {
            // Let go, the user stands (MainGame.AnimitionChanged) and reports where it stopped:
            // POS_R2 ending in cause 1 (SendCause.Stop), from where it stands to where it stands.
            Walk(1);
            Assert.True(TestSupport.StepUntil(() => user.GetAnimState(Common.TAnimationType.MOVE) == Common.TAnimStateStateId.Stand, 100));
            string[] stop = server.WaitFor("POS_R2").Split(' ');
            while (stop[stop.Length - 1] != "1")
                stop = server.WaitFor("POS_R2").Split(' ');
            int x = 0, y = 0, z = 0;
            Vector3 at = user.GetPosition();
            GameClient.ClientPosToServerPos(at.x, at.y, at.z, ref x, ref y, ref z);
            Assert.Equal(x.ToString(), stop[2]);
            Assert.Equal(stop[2], stop[6]);
        }
        finally
        {
            // Back to about where it started.
            Walk(-1);
            TestSupport.Steps(20);
        }
    }

    [Fact]
    public void UpgradeWithTooLittleLingqiLeadsToTopUpNotTheUpgrade()
    {
        GameUIPanelBase upgrade = Jobs_Equip_Tests.OpenUpgradeWithSword();
        try
        {
            TestSupport.Request(EDalrotecMessageId.MSG_VitaInfo_Request);
            Jobs_Equip_Tests.VitaInfo(0);
            // None of the 10 lingqi the consume table asks for the ball: the window says so, and
            // confirming it opens the top-up window; the ball is not asked lit.
            TestSupport.Click(upgrade.gameObject, "Anchor/up");
            GameUIPanelBase affirm = TestSupport.Open("affirm_panel", "CAffirmPanel");
            TestSupport.Click(affirm.gameObject, "Anchor/Window/b2");
            Assert.True(TestSupport.StepUntil(() => GameUIManager.instance.IsPanelVisible("recharge_panel"), 100));
            Assert.False(ItemsWorld.Sent(EDalrotecMessageId.MSG_Vita_Request));
        }
        finally
        {
            if (GameUIManager.instance.IsPanelVisible("recharge_panel"))
                GameUIManager.instance.CloseWindowToRollback("recharge_panel");
            Jobs_Equip_Tests.Leave();
        }
    }
}
