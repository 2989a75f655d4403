using System.Collections.Generic;
using System.Reflection;
using Common;
using T3GameClient;
using Xunit;
using ZenraLix;

// The player's magic weapons (法宝) as the fabao panels read them: the server database branch
// MAGIC_WEAPON holds one entry per weapon and the ids of the host and vice weapons; the manager
// finds the weapons by id and hands the choose screens the weapons each one may offer.
[Collection("Engine, own setup")]
public class PartC_MagicWeaponTests
{
    private static DbBranch Repeated(string name, int count, params DbLeaf[] leaves)
    {
        DbBranch branch = new DbBranch(name);
        branch.mCount = count;
        branch.mLeafChildren.AddRange(leaves);
        return branch;
    }

    private static void SetLeaf(long branch, string leaf, long value)
    {
        DBRoot db = Singleton<DBRoot>.GetInstance();
        db.SetValue64(db.GetLeaf(branch, leaf), value);
    }

    [Fact]
    public void DatabaseEntriesBecomeWeaponsWithHostViceAndChooseLists()
    {
        // Building the database rereads every DBNodeCount count; the others are put back after.
        FieldInfo[] counts = typeof(DBNodeCount).GetFields(BindingFlags.Public | BindingFlags.Static);
        object[] saved = new object[counts.Length];
        for (int i = 0; i < counts.Length; ++i)
        {
            saved[i] = counts[i].GetValue(null);
        }

        try
        {
            DbBranch entry = Repeated(string.Empty, 3,
                TestSupport.Leaf("ID", "U64"), TestSupport.Leaf("SHEET", "U32"), TestSupport.Leaf("LEVEL", "U16"), TestSupport.Leaf("EXP", "I64"),
                TestSupport.Leaf("TOTAL_EXP", "I64"), TestSupport.Leaf("SCORE", "I32"), TestSupport.Leaf("SKILL_CD", "I32"));
            entry.mBranchChildren.Add(Repeated("ATTRIBUTE", 5, TestSupport.Leaf("VALUE", "I32"), TestSupport.Leaf("GROW", "I32")));
            entry.mBranchChildren.Add(Repeated("PHRASE", 1, TestSupport.Leaf("SHEET", "U32")));
            entry.mBranchChildren.Add(Repeated("LEARNEDSKILL", 2, TestSupport.Leaf("SHEET", "U32")));
            DbBranch magicWeapon = new DbBranch("MAGIC_WEAPON");
            magicWeapon.mBank = (uint)TDBBank.PLR;
            magicWeapon.mLeafChildren.Add(TestSupport.Leaf("ACTIVE_ID", "U64"));
            magicWeapon.mLeafChildren.Add(TestSupport.Leaf("VICE_ID", "U64"));
            magicWeapon.mBranchChildren.Add(entry);

            DBXMLManager xml = Singleton<DBXMLManager>.GetInstance();
            xml.RootBranch.Clear();
            xml.RootBranch.mName = "SERVER";
            xml.RootBranch.mBranchChildren.Add(magicWeapon);
            xml.mMaxNodeCount = 200;
            DBRoot db = Singleton<DBRoot>.GetInstance();
            db.Init();
            Assert.True(db.BuildClientDb());

            long root = db.GetServerDBBranch("MAGIC_WEAPON");
            long first = db.GetBranch(root, "0");
            long second = db.GetBranch(root, "1");
            long third = db.GetBranch(root, "2");
            SetLeaf(first, ":ID", 1001);
            SetLeaf(first, ":LEVEL", 12);
            SetLeaf(db.GetBranch(first, "ATTRIBUTE" + (int)CharacteristicsType.CStr), ":VALUE", 57);
            SetLeaf(db.GetBranch(first, "LEARNEDSKILL1"), ":SHEET", 4321);
            SetLeaf(second, ":ID", 1002);
            SetLeaf(third, ":ID", 1003);
            SetLeaf(root, ":ACTIVE_ID", 1001);
            SetLeaf(root, ":VICE_ID", 1003);

            MagicWeaponManager manager = Singleton<MagicWeaponManager>.GetInstance();
            manager.Init();

            MagicWeapon host = manager.GetActiveMagicWeapon();
            Assert.NotNull(host);
            Assert.Same(host, manager.GetMagicWeapnById(1001));
            Assert.Equal(12, host.GetLevel());
            Assert.Equal(57, host.GetProperyValue(CharacteristicsType.CStr));
            Assert.Equal(0, host.GetProperyValue(CharacteristicsType.CCons));
            Assert.Equal(4321u, host.GetGiftSkill(1));
            Assert.Equal(0u, host.GetGiftSkill(0));
            Assert.Equal(1003ul, manager.GetViceMagicWeapon().GetId());
            Assert.Null(manager.GetMagicWeapnById(0));
            Assert.True(manager.IsEquiped(1003));
            Assert.False(manager.IsEquiped(1002));
            Assert.Equal(TMagicWeaponState.TMWS_Invalid, manager.GetMagicWeaponState(999));

            // Every weapon, the host marked as worn; to send into battle only the one that is
            // neither host nor vice; as a formation deputy all but the host.
            List<SelectUnit> all = manager.GetSelectMagicWeaponList();
            Assert.Equal(new ulong[] { 1001, 1002, 1003 }, all.ConvertAll(u => u.mPetId).ToArray());
            Assert.Equal(EMagicOpType.e_Adorn, all[0].mOpType);
            Assert.Equal(EMagicOpType.e_Unload, all[2].mOpType);
            Assert.Equal(SelectType.TSelectMW, all[1].mType);
            Assert.Equal(new ulong[] { 1002 }, manager.GetSelectActiveMagicWeaponList().ConvertAll(u => u.mPetId).ToArray());
            Assert.Equal(new ulong[] { 1002, 1003 }, manager.GetSelectDeputyMagicWeaponList().ConvertAll(u => u.mPetId).ToArray());

            // The host rests: the server clears the id, and the lists follow at once.
            SetLeaf(root, ":ACTIVE_ID", 0);
            Assert.Null(manager.GetActiveMagicWeapon());
            Assert.Equal(new ulong[] { 1001, 1002 }, manager.GetSelectActiveMagicWeaponList().ConvertAll(u => u.mPetId).ToArray());
        }
        finally
        {
            for (int i = 0; i < counts.Length; ++i)
            {
                counts[i].SetValue(null, saved[i]);
            }
        }
    }
}
