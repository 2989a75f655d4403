/*
 * Holds the UI text and icon data for a skill, read in fixed order from the stream, plus a small
 * holder that pairs such a record with a level for tooltips.
 */
using Common;

namespace BattleModule
{
    //技能臨時檔案
    public class SkillUIInfoDataForTips
    {
        public SkillUIInfoData m_UiInfo;
        public int m_Level;

    }

    //技能表現，属于表现部分内容
    public class SkillUIInfoData : ConfigData
    {
        public string m_sSkillName;
        public string m_sAtlas;
        public string m_sIcon;
        public string m_sSkillTypeDes;
        string _sDescription;
        public string m_sDescriptionEx;

        public ESkillClass m_SkillClass;

        public string m_sHurtType;

        /// <summary>
        /// Not cached: each read passes the raw description through
        /// BattleDataManager.GetSkillDescription, so any change in what that method returns shows
        /// up at once.
        /// </summary>
        public string m_sDescription
        {
            get
            {
                return BattleDataManager.GetSkillDescription(_sDescription);
            }
        }

        public override void ReadData(byte[] bytes, ref int offsetIndex)
        {
            if (bytes == null)
                return;
            m_nID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_sSkillName = BattleAsset.ReadString(bytes, ref offsetIndex);
            m_sAtlas = BattleAsset.ReadString(bytes, ref offsetIndex);
            m_sIcon = BattleAsset.ReadString(bytes, ref offsetIndex);
            m_sSkillTypeDes = BattleAsset.ReadString(bytes, ref offsetIndex);
            // The raw text goes into the private field, and only the processed form is exposed.
            _sDescription = BattleAsset.ReadString(bytes, ref offsetIndex);
            m_SkillClass = (Common.ESkillClass)BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_sHurtType = BattleAsset.ReadString(bytes, ref offsetIndex);
            m_sDescriptionEx = BattleAsset.ReadString(bytes, ref offsetIndex);
        }
    }
}
