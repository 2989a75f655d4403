using System.Collections.Generic;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// Joins that nothing made: a character's bars (its HP as shown) and the consume table built once
// the configs load.
[Collection("Engine")]
public class Joins_Tests
{
    // The user's HP bar (property 17: the current value in the high 32 bits, the most in the
    // low) in a visual-property record from the server, at the place the user stands.
    internal static void ServerGivesUserHp(GameServer server, UserEntity user, int cur, int max)
    {
        ServerGivesUserProperty(server, user, EntityPropertyID.BarsHp, ((long)cur << 32) | (uint)max);
    }

    // One of the user's visual properties in a visual-property record from the server, at the place
    // the user stands.
    internal static void ServerGivesUserProperty(GameServer server, UserEntity user, ushort property, long value)
    {
        ServerGivesProperty(server, user, property, value);
    }

    // One of an entity's visual properties in a visual-property record from the server, for its slot,
    // at the place it stands.
    internal static void ServerGivesProperty(GameServer server, CharacterEntity entity, ushort property, long value)
    {
        ServerGives(server, entity, new Dictionary<byte, long> { { (byte)property, value } }, null);
    }

    // The entity's visual properties (and name, where given) sent at its slot, where it stands.
    internal static void ServerGives(GameServer server, CharacterEntity entity, Dictionary<byte, long> props, string name)
    {
        int x = 0, y = 0, z = 0;
        Vector3 at = entity.GetPosition();
        GameClient.ClientPosToServerPos(at.x, at.y, at.z, ref x, ref y, ref z);
        Assert.True(server.SendVisualProperties(entity.GetSlot(), x, y, props, name));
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
