using System.Collections.Generic;
using System.Linq;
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
    // The user's HP bar (property 17: the current value in the high 32 bits, the most in the
    // low) in a visual-property record from the server, at the place the user stands.
    static void ServerGivesUserHp(GameServer server, UserEntity user, int cur, int max)
    {
        int x = 0, y = 0, z = 0;
        Vector3 at = user.GetPosition();
        GameClient.ClientPosToServerPos(at.x, at.y, at.z, ref x, ref y, ref z);
        Dictionary<byte, long> props = new Dictionary<byte, long>();
        props[(byte)EntityPropertyID.BarsHp] = ((long)cur << 32) | (uint)max;
        Assert.True(server.SendVisualProperties(0, x, y, props, null));
    }

    [Fact]
    public void UserShowsTheHpTheServerGivesIt()
    {
        GameServer server = TestSupport.EnterWorld();
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        // Its bar not shown over it, the user's shown HP is its bars' (CharacterEntity.GetBars).
        int cur = user.GetCurShowHp(), max = user.GetCurShowMaxHp();
        try
        {
            ServerGivesUserHp(server, user, 950, 1000);
            Assert.True(TestSupport.StepUntil(() => user.GetCurShowHp() == 950, 100));
            Assert.Equal(1000, user.GetCurShowMaxHp());
        }
        finally
        {
            ServerGivesUserHp(server, user, cur, max);
            TestSupport.StepUntil(() => user.GetCurShowHp() == cur, 100);
        }
    }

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
            int before = server.Received.Count;
            Walk(1);
            Assert.True(TestSupport.StepUntil(() => user.GetAnimState(Common.TAnimationType.MOVE) == Common.TAnimStateStateId.Stand, 100));
            string line = null;
            Assert.True(TestSupport.StepUntil(() => (line = server.Received.Skip(before).FirstOrDefault(l => l.StartsWith("POS_R2 ") && l.EndsWith(" 1"))) != null, 100));
            string[] stop = line.Split(' ');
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
