using System.Collections.Generic;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// Combat, from the main game state as the start test reaches it: the server
// creates a monster beside the user, the monster is selected as a tap on it is handled (the
// battle interface's target window shows it), the attack button sends UseSkill_Request at it,
// the server's fight report of the hit drops its shown HP (its head bar's life bar), its HP bar
// follows, the user's pet attacks it, and its death report and removal take it out.
[Collection("Engine")]
public class Jobs_Combat_Tests
{
    const byte Slot = 40;
    const uint Sheet = 120, Dataset = 4660;
    const int UserCamp = 1, MonsterCamp = 2;

    // One command group of a fight report (FightReport_Notice), as the server sends it.
    internal static PBMsgFightReportNotice Report(params PBCmdUnit[] units)
    {
        PBCmdAct act = new PBCmdAct();
        act.cmd_list.AddRange(units);
        PBReport report = new PBReport { all_cmd_list = new PBCmdActAll() };
        report.all_cmd_list.all_cmd_list.Add(act);
        return new PBMsgFightReportNotice { report = report };
    }

    internal static PBCmdUnit Unit(EFightAction action, uint dataset, params int[] param)
    {
        PBCmdUnit unit = new PBCmdUnit { ActionID = action, datasetID = dataset };
        unit.Param.AddRange(param);
        return unit;
    }

    static void UserCampIs(GameServer server, UserEntity user, int camp)
    {
        int x = 0, y = 0, z = 0;
        Vector3 at = user.GetPosition();
        GameClient.ClientPosToServerPos(at.x, at.y, at.z, ref x, ref y, ref z);
        Assert.True(server.SendVisualProperties(0, x, y, new Dictionary<byte, long> { { (byte)EntityPropertyID.Pvpclamp, camp } }, null));
        Assert.True(TestSupport.StepUntil(() => user.mPvpClamp == (uint)camp));
    }

    // The monster selected and attacked with the normal attack (it0): UseSkill_Request names it;
    // a report of 100 damage leaves it 900 of 1000 HP, on it and on the target panel's bar; a
    // report of its death marks it dead and the server's removal takes it out of EntityManager. The
    // user's pet, its skill in the server's pet info, attacks the monster the user hit.
    [Fact]
    public void AttackOnASelectedMonsterHurtsAndKillsIt()
    {
        GameServer server = TestSupport.EnterWorld();
        Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("battle_interface_panel")));
        // The user, shown, has its head bar (head_info_panel's name label and HP bar).
        Assert.True(TestSupport.StepUntil(() => UIHeadInfoPanelEx.instance.IsHasHeadInfo(0)));
        Assert.NotNull(ObjectCommon.GetChild(UIHeadInfoPanelEx.GetHeadRoot(), "HeadBar_0/pb1", false).GetComponent<UIProgressBar>());
        EntityManager entities = Singleton<EntityManager>.GetInstance();
        UserEntity user = entities.GetUserEntity();
        Vector3 at = user.GetPosition();
        int x = GameServer.StartX + (int)((at.x - 50f) * 1000f) + 1000, y = GameServer.StartY - (int)((at.z - 50f) * 1000f);
        UserCampIs(server, user, UserCamp);
        try
        {
            // The monster as the server creates it: its dataset and sheet (property 4), its HP bar
            // (17: current high, most low) and camp (56); then where it stands.
            Dictionary<byte, long> props = new Dictionary<byte, long>
            {
                { 4, ((long)Dataset << 32) | Sheet },
                { (byte)EntityPropertyID.BarsHp, (1000L << 32) | 1000 },
                { (byte)EntityPropertyID.Pvpclamp, MonsterCamp },
            };
            server.SendVisualProperties(Slot, x, y, props, null);
            NPCEntity monster = null;
            Assert.True(TestSupport.StepUntil(() => (monster = entities.GetEntity(Slot) as NPCEntity) != null));
            server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long>(), null);
            Assert.True(TestSupport.StepUntil(() => monster.GetPosition().x > 0));
            Assert.True(monster.IsMonster());
            Assert.Equal(1000, monster.GetCurShowHp());
            // Its model built (the blank wolf of sheet 120), it has its head bar as the user has.
            Assert.True(TestSupport.StepUntil(() => UIHeadInfoPanelEx.instance.IsHasHeadInfo(Slot)));
            // A tap lands only on a shown monster: it starts hidden (on its placeholder) until the
            // visibility pass (every 0.5 s) shows its model.
            Assert.True(TestSupport.StepUntil(() => !monster.IsHided));

            // The user's pet beside it, with a skill (secial 1002: one target, offensive) in the
            // server's pet info.
            PBPetInfo pet = PetsWorld.Pet(14, PetsWorld.Cat, "Kitty", 5);
            Jobs_Pets_Tests.Skills(pet, 1002);
            PBPetListNotice pets = new PBPetListNotice { op_type = 0 };
            pets.pet_list.Add(pet);
            TestSupport.Deliver(EDalrotecMessageId.MSG_PetList_Notice, pets);
            TestSupport.Deliver(EDalrotecMessageId.MSG_PetAcitve_Response, new PBPetActiveResponse { ret_code = 1, entity_id = 14 });
            PetsWorld.Summoned(server, 14, 5);

            // The user's skills as the server lists them: the school's normal attack (suite 1000) sits
            // on the battle interface's attack button (it0).
            PBSkillInfoNotice skills = new PBSkillInfoNotice { school = 1, skills = new PBAllSkill() };
            skills.skills.initiative.Add(new PBSkillInfo { skill_secial_id = 1001, level = 1 });
            server.SendProto(EDalrotecMessageId.MSG_SkillInfo_Notice, skills);
            Assert.True(TestSupport.StepUntil(() => Singleton<BattleModule.SkillManager>.GetInstance().GetSingleSkillLogic(5) != null));
            TestSupport.Steps(5); // the skill reaches its button as GEShortcutDBInitFinish

            // Selected as a tap on it is handled: the battle interface's target window shows its HP.
            Singleton<UserController>.GetInstance().ProcessTarget(Slot);
            Assert.Equal(Slot, user.Selection);
            const string target = "head_panel/ToprightAnchor/normal";
            Assert.True(TestSupport.StepUntil(() => TestSupport.Find("battle_interface_panel", target + "/window").transform.localScale == Vector3.one));
            UILabel hp = TestSupport.Find("battle_interface_panel", target + "/pb/l1").GetComponent<UILabel>();
            Assert.Equal("1000/1000", hp.text);

            // The attack button acts while held (ShorttcutButton's run spring): pressed, then let go.
            GameObject attack = TestSupport.Find("battle_interface_panel", "menu_panel/SAnchor/Window/dungeon/it0/b1");
            UICamera.Notify(attack, "OnPress", true);
            TestSupport.Steps(2);
            UICamera.Notify(attack, "OnPress", false);
            // suite 1000 (zigzag 2000), step 0, the monster's dataset id.
            string request = server.WaitFor("MSG_UseSkill_Request");
            Assert.StartsWith("MSG_UseSkill_Request 1=2000 ", request);
            Assert.Contains(" 3=" + Dataset + " ", request);

            // The server's report of the hit (100 damage, 900 of 1000 left) shows the monster at 900
            // before any HP bar comes (its own bar still 1000); then its HP bar as it then stands,
            // and the target window shows 900. The hurt names the user as its source.
            PBCmdUnit hurt = Unit(EFightAction.Hurt, Dataset, 100, 100, 0, 900, 1000);
            hurt.srcDatasetID = user.GetDatasetId();
            TestSupport.Deliver(EDalrotecMessageId.MSG_FightReport_Notice,
                Report(Unit(EFightAction.UseSkill, user.GetDatasetId(), 1000, 1, 0), Unit(EFightAction.HIT, Dataset), hurt));
            Assert.True(TestSupport.StepUntil(() => monster.GetCurShowHp() == 900));
            Assert.Equal(1000, monster.GetBars().mCurHP);
            server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long> { { (byte)EntityPropertyID.BarsHp, (900L << 32) | 1000 } }, null);
            Assert.True(TestSupport.StepUntil(() => monster.GetBars().mCurHP == 900));
            Assert.Equal(1000, monster.GetCurShowMaxHp());
            Assert.True(TestSupport.StepUntil(() => hp.text == "900/1000"));
            // The user's hit sets the pet on the monster: its skill (suite 1002, zigzag 2004) at the
            // monster goes to the server.
            Assert.StartsWith("MSG_PetUseSkill_Request 1=2004 3=" + Dataset + " ", server.WaitFor("MSG_PetUseSkill_Request"));

            // The report of its death marks it dead; the server's removal then takes it out.
            Assert.True(server.SendProto(EDalrotecMessageId.MSG_FightReport_Notice,
                Report(Unit(EFightAction.UseSkill, user.GetDatasetId(), 1000, 1, 0), Unit(EFightAction.Dead, Dataset))));
            Assert.True(TestSupport.StepUntil(() => monster.EntityIsDead()));
            server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long>(), null, 0, 2);
            Assert.True(TestSupport.StepUntil(() => entities.GetEntity(Slot) == null));
        }
        finally
        {
            if (entities.GetEntity(Slot) != null)
                server.SendVisualProperties(Slot, x, y, new Dictionary<byte, long>(), null, 0, 2);
            TestSupport.StepUntil(() => entities.GetEntity(Slot) == null);
            user.Selection = 255;
            UserCampIs(server, user, 0);
            server.SendProto(EDalrotecMessageId.MSG_PetDeacitve_Response, new PBPetDeactiveResponse { ret_code = 1 });
            PetsWorld.Gone(server);
        }
    }
}
