using System;
using UnityEngine;
using Common;
using BellaZo;
using ZenraLix;

namespace T3GameClient
{
    /// <summary>
    /// One magic weapon (法宝). The player's own weapons are entries of the server database branch
    /// MAGIC_WEAPON (entry i is MAGIC_WEAPON:i, see DBNodeCount.MAGIC_WEAPON__COUNT): every getter
    /// reads the entry's current leaves, so nothing here is cached. Its leaves are :ID, :SHEET,
    /// :LEVEL, :EXP, :TOTAL_EXP, :SCORE and :SKILL_CD (milliseconds of skill cooldown left when the
    /// leaf was last set); ATTRIBUTE{k} (k a CharacteristicsType) holds :VALUE and :GROW,
    /// PHRASE0:SHEET the main skill and LEARNEDSKILL{k}:SHEET the learned (gift) skills.
    /// A weapon another player lends (the borrow list) has no entry and
    /// keeps its sheet and level itself.
    /// </summary>
    public class MagicWeapon
    {
        private long mBranch = 0;
        private long mIdLeaf = 0;
        private long mSheetLeaf = 0;
        private long mLevelLeaf = 0;
        private long mExpLeaf = 0;
        private long mTotalExpLeaf = 0;
        private long mScoreLeaf = 0;
        private long mSkillCDLeaf = 0;
        private long[] mPropertyLeaf = null;
        private long[] mGrowLeaf = null;
        private long mMainSkillLeaf = 0;
        private long[] mGiftSkillLeaf = null;

        // Local time (Time.realtimeSinceStartup) at which :SKILL_CD was last changed.
        private float mSkillCDSetTime = 0f;
        private ObserverWithValue mSkillCDObserver = null;

        // A lent weapon: no database entry.
        private uint mSheetId = 0;
        private int mLevel = 0;

        public MagicWeapon()
        {
        }

        /// <summary>
        /// A lent weapon, as the borrow list names it.
        /// </summary>
        public MagicWeapon(uint sheetId, int level)
        {
            mSheetId = sheetId;
            mLevel = level;
        }

        /// <summary>
        /// Binds the weapon to its database entry. Leaf handles are resolved once here.
        /// </summary>
        public void Build(long branch)
        {
            mBranch = branch;
            DBRoot db = Singleton<DBRoot>.GetInstance();
            mIdLeaf = db.GetLeaf(branch, ":ID");
            mSheetLeaf = db.GetLeaf(branch, ":SHEET");
            mLevelLeaf = db.GetLeaf(branch, ":LEVEL");
            mExpLeaf = db.GetLeaf(branch, ":EXP");
            mTotalExpLeaf = db.GetLeaf(branch, ":TOTAL_EXP");
            mScoreLeaf = db.GetLeaf(branch, ":SCORE");
            mSkillCDLeaf = db.GetLeaf(branch, ":SKILL_CD");

            int attributeCount = DBNodeCount.MAGIC_WEAPON__ATTRIBUTE_COUNT;
            mPropertyLeaf = new long[attributeCount];
            mGrowLeaf = new long[attributeCount];
            for (int i = 0; i < attributeCount; ++i)
            {
                long attributeBranch = db.GetBranch(branch, "ATTRIBUTE" + i.ToString());
                if (!DBRoot.CheckBranchNode(attributeBranch))
                {
                    continue;
                }
                mPropertyLeaf[i] = db.GetLeaf(attributeBranch, ":VALUE");
                mGrowLeaf[i] = db.GetLeaf(attributeBranch, ":GROW");
            }

            long phraseBranch = db.GetBranch(branch, "PHRASE0");
            if (DBRoot.CheckBranchNode(phraseBranch))
            {
                mMainSkillLeaf = db.GetLeaf(phraseBranch, ":SHEET");
            }

            mGiftSkillLeaf = new long[DBNodeCount.PET_LEARNED_SKILL];
            for (int i = 0; i < mGiftSkillLeaf.Length; ++i)
            {
                long skillBranch = db.GetBranch(branch, "LEARNEDSKILL" + i.ToString());
                if (DBRoot.CheckBranchNode(skillBranch))
                {
                    mGiftSkillLeaf[i] = db.GetLeaf(skillBranch, ":SHEET");
                }
            }

            // The cooldown leaf holds what was left when the server set it; the time of that
            // change is kept so the time left can count down between updates.
            mSkillCDObserver = new ObserverWithValue();
            mSkillCDObserver.OnUpdateChanges = OnSkillCDChanged;
            db.AddLeafObserver(mSkillCDLeaf, mSkillCDObserver);
            mSkillCDSetTime = Time.realtimeSinceStartup;
        }

        private void OnSkillCDChanged(long newValue, long oldValue)
        {
            mSkillCDSetTime = Time.realtimeSinceStartup;
        }

        /// <summary>
        /// Database id of the weapon; 0 for an empty entry and for a lent weapon.
        /// </summary>
        public ulong GetId()
        {
            if (mBranch == 0)
            {
                return 0;
            }
            return (ulong)Singleton<DBRoot>.GetInstance().GetValue64(mIdLeaf);
        }

        public uint GetSheetID()
        {
            if (mBranch == 0)
            {
                return mSheetId;
            }
            return (uint)Singleton<DBRoot>.GetInstance().GetValue32(mSheetLeaf);
        }

        /// <summary>
        /// Null when the sheet id names no magic weapon sheet.
        /// </summary>
        public MagicWeaponSheet GetSheet()
        {
            return Singleton<SheetManager>.GetInstance().GetSheetByID(GetSheetID()) as MagicWeaponSheet;
        }

        public int GetLevel()
        {
            if (mBranch == 0)
            {
                return mLevel;
            }
            return Singleton<DBRoot>.GetInstance().GetValue32(mLevelLeaf);
        }

        /// <summary>
        /// Experience gained inside the current level.
        /// </summary>
        public long GetExp()
        {
            if (mBranch == 0)
            {
                return 0;
            }
            return Singleton<DBRoot>.GetInstance().GetValue64(mExpLeaf);
        }

        /// <summary>
        /// All experience the weapon has taken in, over every level; breaking the weapon down gives
        /// it back as experience items.
        /// </summary>
        public long GetToTalExp()
        {
            if (mBranch == 0)
            {
                return 0;
            }
            return Singleton<DBRoot>.GetInstance().GetValue64(mTotalExpLeaf);
        }

        /// <summary>
        /// Battle score; a lent weapon is scored from its sheet.
        /// </summary>
        public int GetScore()
        {
            if (mBranch == 0)
            {
                return Singleton<PetSheetManager>.GetInstance().GetBattleScore(GetSheet());
            }
            return Singleton<DBRoot>.GetInstance().GetValue32(mScoreLeaf);
        }

        /// <summary>
        /// Quality of the weapon's sheet; Quality's default when the sheet is missing.
        /// </summary>
        public Quality GetQuality()
        {
            MagicWeaponSheet sheet = GetSheet();
            if (sheet == null)
            {
                return default(Quality);
            }
            return sheet.GetQuality();
        }

        /// <summary>
        /// Current value of one characteristic; a lent weapon shows its sheet's base value.
        /// </summary>
        public int GetProperyValue(CharacteristicsType type)
        {
            if (mBranch == 0)
            {
                MagicWeaponSheet sheet = GetSheet();
                return sheet == null ? 0 : sheet.ProperyBase(type);
            }
            return ReadAttribute(mPropertyLeaf, type);
        }

        /// <summary>
        /// Growth (aptitude) of one characteristic.
        /// </summary>
        public int GetGrowProperyValue(CharacteristicsType type)
        {
            if (mBranch == 0)
            {
                return 0;
            }
            return ReadAttribute(mGrowLeaf, type);
        }

        private int ReadAttribute(long[] leaves, CharacteristicsType type)
        {
            int index = (int)type;
            if (leaves == null || index < 0 || index >= leaves.Length || leaves[index] == 0)
            {
                return 0;
            }
            return Singleton<DBRoot>.GetInstance().GetValue32(leaves[index]);
        }

        /// <summary>
        /// 0 when the weapon has no main skill.
        /// </summary>
        public uint GetMainSkillId()
        {
            if (mBranch == 0 || mMainSkillLeaf == 0)
            {
                return 0;
            }
            return (uint)Singleton<DBRoot>.GetInstance().GetValue32(mMainSkillLeaf);
        }

        /// <summary>
        /// Learned skill in slot index (0 .. DBNodeCount.PET_LEARNED_SKILL - 1); 0 for an empty
        /// slot.
        /// </summary>
        public uint GetGiftSkill(int index)
        {
            if (mBranch == 0 || mGiftSkillLeaf == null || index < 0 || index >= mGiftSkillLeaf.Length
                || mGiftSkillLeaf[index] == 0)
            {
                return 0;
            }
            return (uint)Singleton<DBRoot>.GetInstance().GetValue32(mGiftSkillLeaf[index]);
        }

        /// <summary>
        /// Seconds until the weapon's skill is ready again: the cooldown the server last set less
        /// the time since then, never below 0.
        /// </summary>
        public float GetSkillReadyLeftTime()
        {
            if (mBranch == 0)
            {
                return 0f;
            }
            float left = Singleton<DBRoot>.GetInstance().GetValue32(mSkillCDLeaf) / 1000f
                         - (Time.realtimeSinceStartup - mSkillCDSetTime);
            return left > 0f ? left : 0f;
        }
    }
}
