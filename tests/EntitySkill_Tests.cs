using System;
using System.Reflection;
using System.Text;
using BattleModule;
using BellaZo;
using Common;
using LorvoNor;
using T3GameClient;
using Xunit;
using ZenraLix;
using ZentaRix;

// The user entity as the server creates it (a VP tree record for slot 0 carrying property 4, the
// sheet id and data set index, decoded by NetManager.DecodeVPTree into GameClient.UpdateChanges and
// EntityManager.AddEntity), then its skills as the skill notice gives them (MsgSkill, the battle
// config packed from tests/data/F), used through SkillManager.UseSkill.
[Collection("Engine, own setup")]
public class EntitySkill_Tests
{
    const uint RaceSheetId = 0x10;
    const uint UserDatasetId = 777;

    // One race sheet (a record with empty race stats) and its id and name index.
    static void LoadRaceSheet()
    {
        int type = (int)EntitySheet.ESheetType.eST_RaceStates;
        uint id = RaceSheetId;
        string name = "human.race";
        int zero = 0;
        int one = 1;
        MemStream sheet = new MemStream(false);
        sheet.Serial(ref type);
        sheet.Serial(ref id);
        sheet.Serial(ref name);
        for (int i = 0; i < 4; i++)
            sheet.Serial(ref zero);
        SheetByteContainer.GetInstance().LoadSheetBytes(TestSupport.Bytes(sheet));

        MemStream index = new MemStream(false);
        byte[] nameBytes = Encoding.UTF8.GetBytes(name);
        index.Serial(ref one);
        index.Serial(ref id);
        index.Serial(ref type);
        index.Serial(ref zero);
        index.Serial(ref one);
        index.SerialArray(ref nameBytes);
        index.Serial(ref type);
        index.Serial(ref zero);
        index.Serial(ref id);
        SheetIndexManager.GetInstance().Clear();
        Assert.True(SheetIndexManager.GetInstance().LoadSheetIndex(TestSupport.Bytes(index)));
    }

    // The server database with the user's scores (CHARACTER_INFO:SCORES0-2), read by ScoresManager
    // once the config is loaded.
    static void BuildScoresDatabase()
    {
        DbBranch scores = new DbBranch("SCORES");
        scores.mCount = 3;
        scores.mLeafChildren.Add(TestSupport.Leaf("Base", "I32"));
        scores.mLeafChildren.Add(TestSupport.Leaf("OriginMax", "I32"));
        DbBranch info = new DbBranch("CHARACTER_INFO");
        info.mBank = (uint)TDBBank.PLR;
        info.mBranchChildren.Add(scores);
        DBXMLManager xml = Singleton<DBXMLManager>.GetInstance();
        xml.RootBranch.Clear();
        xml.RootBranch.mName = "SERVER";
        xml.RootBranch.mBranchChildren.Add(info);
        xml.mMaxNodeCount = 50;
        // Built anew over the world's database: cleared first, as its bank indexes would add up.
        DBRoot db = Singleton<DBRoot>.GetInstance();
        db.Clear();
        db.Init();
        Assert.True(db.BuildClientDb());
        Singleton<ScoresManager>.GetInstance().Init();
    }

    static bool Holds(TVPNodeClient node, byte prop)
    {
        if (node.a() == null)
            return node.PropIndex == prop;
        return Holds(node.a(), prop) || Holds(node.b(), prop);
    }

    // The discreet branch down to one property: a set bit on each node that leads to it.
    static void WriteProperty(BitMemStream w, TVPNodeClient node, byte prop, ulong value)
    {
        bool has = Holds(node, prop);
        w.Serial(ref has);
        if (!has)
            return;
        if (node.a() == null)
        {
            bool alias = false;
            w.Serial(ref value, 64);
            w.Serial(ref alias);
            return;
        }
        WriteProperty(w, node.a(), prop, value);
        WriteProperty(w, node.b(), prop, value);
    }

    static void ServerCreatesUser()
    {
        BitMemStream w = new BitMemStream(false);
        uint tick = 100;
        byte slot = 0;
        uint association = 1;
        bool no = false;
        bool yes = true;
        w.Serial(ref tick);
        w.Serial(ref slot);
        w.Serial(ref association, 2);
        w.Serial(ref no);   // no time offset
        w.Serial(ref no);   // no position
        w.Serial(ref yes);  // the visual branch
        w.Serial(ref no);   // no main visual
        TVPNodeClient tree = new TVPNodeClient();
        tree.BuildTree();
        WriteProperty(w, tree.b().b(), 4, ((ulong)UserDatasetId << 32) | RaceSheetId);
        w.Invert();
        Singleton<GameClient>.GetInstance().GetNetManager().DecodeVPTree(ref w);
    }

    static void ServerSendsSkills(PBSkillInfoNotice notice)
    {
        BitMemStream w = new BitMemStream(false);
        w.WirtePB(notice);
        w.Invert();
        MsgSkill.OnSkillInfoNotice(ref w);
    }

    // The start's part, the data, then the user and its skills from the server; then the body; then
    // the shared state put back. Building the database rereads every DBNodeCount count.
    static void InGame(Action<UserEntity, SkillManager> body)
    {
        FieldInfo[] counts = typeof(DBNodeCount).GetFields(BindingFlags.Public | BindingFlags.Static);
        object[] saved = Array.ConvertAll(counts, f => f.GetValue(null));
        UnityEngine.GameObject grid = null;
        int told = 0;
        ClientEventManager.VoidDelegate onUserCreated = e => ++told;
        try
        {
            // What the start (xyjClientProxy) does first: the quality presets, the path grid and,
            // once, the input.
            HardWareQuality.InitQalityInfo();
            grid = new UnityEngine.GameObject("PathGridWithObsAndHeight");
            grid.AddComponent<ObstacleGridComponent>();
            if (Singleton<CustomManager>.GetInstance().CustomJoystickInput == null)
                Singleton<CustomManager>.GetInstance().Init();
            TestSupport.LoadBattleConfig();
            LoadRaceSheet();
            BuildScoresDatabase();
            // No entity left from an earlier test (the entered world's user among them).
            Singleton<EntityManager>.GetInstance().RemoveAllEntity();

            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUserCreated, onUserCreated);
            ServerCreatesUser();
            Singleton<ClientEventManager>.GetInstance().OnUpdate();
            UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
            Assert.NotNull(user);
            Assert.Equal(UserDatasetId, user.GetDatasetId());
            // The panels waiting for the user are told, and the skills have it before any notice.
            Assert.Equal(1, told);
            Assert.Same(user, Singleton<SkillManager>.GetInstance().GetUseSkillMainBody(0).mCharacter);

            // School 1 (role_type 1 of learn_skill.xml): 1001 learned at level 1 and put in slot 0.
            PBSkillInfoNotice notice = new PBSkillInfoNotice();
            notice.school = (int)ERole.TianMen;
            notice.skills = new PBAllSkill();
            PBSkillInfo learned = new PBSkillInfo();
            learned.skill_secial_id = 1001;
            learned.level = 1;
            notice.skills.initiative.Add(learned);
            PBSkillEquip equip = new PBSkillEquip();
            equip.skill_secial_id = 1001;
            equip.slot_idx = 0;
            notice.skills.equips.Add(equip);
            ServerSendsSkills(notice);

            body(user, Singleton<SkillManager>.GetInstance());
        }
        finally
        {
            for (int i = 0; i < counts.Length; ++i)
                counts[i].SetValue(null, saved[i]);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUserCreated, onUserCreated);
            Singleton<EntityManager>.GetInstance().RemoveAllEntity();
            BattleDataManager.GetInstance().Clear();
            SheetIndexManager.GetInstance().Clear();
            UnityEngine.Object.DestroyImmediate(grid);
        }
    }

    [Fact]
    public void CreatedUserUsesLearnedSkillAndSendsTheRequest()
    {
        InGame((user, skills) =>
        {
            Assert.Same(user, skills.GetUseSkillMainBody(0).mCharacter);
            Assert.True(skills.UseSkill((int)EmSkillSlot.Skill0));

            // Skill unit 4001 aims at the caster itself: the request names the user by its data
            // set id.
            uint id, seq;
            PBMsgUseSkillRequest request = LastSent.Read<PBMsgUseSkillRequest>(out id, out seq);
            Assert.Equal((uint)EDalrotecMessageId.MSG_UseSkill_Request, id);
            Assert.Equal(1001, request.suite_id);
            Assert.Equal(0, request.skill_step);
            Assert.Equal(UserDatasetId, request.entityid);
            Assert.Equal(1, request.is_mouse_pos);
            // The client's short cast lock starts; the skill's own cooldown waits for the server.
            Assert.True(skills.IfHasClientCDTime(0));
            Assert.False(skills.GetSingleSkillLogic((int)EmSkillSlot.Skill0).IsCD());
        });
    }

    [Fact]
    public void UnlearnedSkillOfTheSchoolTakesTheNextSlotButIsRefused()
    {
        InGame((user, skills) =>
        {
            // 1002 is in the school's list but not learned: with fewer than four learned, it is
            // still shown, in the slot after the learned ones.
            SingleSkillLogic unlearned = skills.GetSingleSkillLogic((int)EmSkillSlot.Skill1);
            Assert.Equal(1002, unlearned.GetSkillID());
            Assert.False(unlearned.MasterFlag);

            uint id, before, after;
            LastSent.Read<PBMsgUseSkillRequest>(out id, out before);
            Assert.False(skills.UseSkill((int)EmSkillSlot.Skill1));
            LastSent.Read<PBMsgUseSkillRequest>(out id, out after);
            Assert.Equal(before, after);
        });
    }
}
