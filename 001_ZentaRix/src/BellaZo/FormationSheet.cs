/*
 * Holds one formation definition read from a memory stream and answers per-level queries about it.
 * Levels are zero-based indexes into the level list: getLevelInfo bounds-checks the index against
 * getLevelTotal, and every per-level getter routes through it, so an invalid level or a missing
 * list yields 0 instead of an exception. Each level carries its unit positions with attribute
 * coefficients, its upgrade costs in money and zhen qi, and an upgrade limit. Skill descriptions
 * are looked up separately by star count.
 */
using ZenraLix;

namespace BellaZo
{
    /// <summary>
    /// 阵型表 FormationInfo.fv3
    /// 根据阵型名称 存储，不同等级该阵型所需的魂石、角色坐标还有特殊奖励技能
    /// </summary>
    public class FormationSheet : EntitySheet
    {
        DfnFormation m2Formation = new DfnFormation();

        // 构造函数
        public FormationSheet()
        { 
        }

        /// <summary>
        /// 序列化
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            m2Formation.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        protected override bool BuildSheet()
        {
            mSheetType = ESheetType.eST_Formation;
            return true;
        }

        public int getFormationId()
        {
            return m2Formation.ID;
        }

        ///<summary>
        /// 获取阵型名称
        ///</summary>
        public string getFormationName()
        {
            return m2Formation.Name;

        }

        ///<summary>
        /// 获取阵型描述
        ///</summary>
        public string getDescription()
        {
            return m2Formation.Description;
        }

        public int getSortWeight()
        {
            return m2Formation.SortWeight;
        }

        /// <summary>
        /// 获取阵型成员总数
        /// </summary>
        /// <param name="nLevel">阵型等级</param>
        public int getMemberTotal(int nLevel)
        {
            DfnLevelInfo levelInfo = getLevelInfo(nLevel);
            if(null == levelInfo || null == levelInfo.UnitList)
                return 0;
            return levelInfo.UnitList.Length;
        }

        /// <summary>
        /// The level number is used directly as the array index, so level 0 is the first entry.
        /// This returns null for a missing list or an index outside 0 to getLevelTotal()-1; the
        /// entry itself may still be null, which the callers check.
        /// </summary>
        private DfnLevelInfo getLevelInfo(int nLevel)
        {
            if (null == m2Formation.LevelInfoList)
                return null;
            if(nLevel < 0 || nLevel >= getLevelTotal())
                return null;

            DfnLevelInfo levelInfo = m2Formation.LevelInfoList[nLevel];

            return levelInfo;

        }

        public int getLevelTotal()
        {
            if (null == m2Formation.LevelInfoList)
                return 0;
            return m2Formation.LevelInfoList.Length;
        }

        /// <summary>
        /// 获取阵型位置系数
        /// </summary>
        /// <param name="nLevel">阵型等级</param>
        /// <param name="nPosition">阵型位置</param>
        /// <returns>阵型位置系数</returns>
        public int getPostionCoef(int nLevel, int nPosition, Common.CharacteristicsType type)
        {
            // Example: level 1, position 2 and CStr return LevelInfoList[1].UnitList[2].Strength.
            // A missing level, unit list or unit, or a characteristic outside the five handled
            // types, gives 0.
            DfnLevelInfo levelInfo = getLevelInfo(nLevel);
            if(null == levelInfo || null == levelInfo.UnitList)
                return 0;
            if(nPosition < 0 || nPosition >= levelInfo.UnitList.Length)
                return 0;

            DfnUnitInfo unitInfo = levelInfo.UnitList[nPosition];

            if(null == unitInfo)
                return 0;

            switch (type)
            {
                case Common.CharacteristicsType.CCons:
                    return unitInfo.Constitution;
                case Common.CharacteristicsType.CDex:
                    return unitInfo.Dexterity;
                case Common.CharacteristicsType.CEne:
                    return unitInfo.Energy;
                case Common.CharacteristicsType.CIntl:
                    return unitInfo.Intelligence;
                case Common.CharacteristicsType.CStr:
                    return unitInfo.Strength;
                default:
                    break;
            }

            return 0;
        }

        /// <summary>
        /// 获得升级所需金钱
        /// </summary>
        /// <param name="nLevel"></param>
        /// <returns></returns>
        public int getSpendMoney(int nLevel)
        {
            DfnLevelInfo levelInfo = getLevelInfo(nLevel);
            if (null == levelInfo)
                return 0;
            return levelInfo.UnBoundMoney;
        }

        /// <summary>
        /// 获得升级所需真气
        /// </summary>
        /// <param name="nLevel"></param>
        /// <returns></returns>
        public int getSpendZhenQi(int nLevel)
        {
            DfnLevelInfo levelInfo = getLevelInfo(nLevel);
            if (null == levelInfo)
                return 0;
            return levelInfo.ZhenQi;
        }

        //获得技能描述
        public string getSkillDese(int nStarLv)
        {
            // Returns the description of the first skill whose active star number equals nStarLv,
            // or an empty string when none matches.
            DfnSkillInfo[] s = m2Formation.SkillInfoList;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i].ActiveStarNumber == nStarLv)
                    return s[i].SkillDescription;
            }
            
            return string.Empty;
        }

        //阵型名称
        public string getFormation()
        {
            // Returns the same Name field as getFormationName.
            return m2Formation.Name;
        }

        /// <summary>
        /// 最大升级等级
        /// </summary>
        /// <param name="nLevel"></param>
        /// <returns> -1 不够升  0  只有一级 >0  可升级第N级</returns>
        public int getUpgradeLimit(int nLevel)
        {
            // An out-of-range level also returns 0, the same value the summary gives for a
            // formation that has only one level.
            DfnLevelInfo levelInfo = getLevelInfo(nLevel);
            if (null == levelInfo)
                return 0;
            return levelInfo.UpgradeLimit;
        }

        public string getTypeDesc()
        {
            return m2Formation.TypeDesc;
        }
    }
}
