/*
 * Pairs a skill ID with its highest level; BattleDataManager reads these two ints per record and
 * returns the level from GetSkillMaxLevel.
 */
namespace BattleModule
{
    public class SkillMaxLevelInfo : ConfigData
    {
        public int m_nSkillID;
        public int m_nMaxLevel;

        public override void ReadData(byte[] bytes, ref int offsetIndex)
        {
            if (bytes == null)
            {
                return;
            }

            m_nSkillID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_nMaxLevel = BattleAsset.ReadInt(bytes, ref offsetIndex);
        }
    }
}
