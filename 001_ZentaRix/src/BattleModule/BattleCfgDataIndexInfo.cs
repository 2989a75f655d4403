/*
 * One entry of the config index: which table type and key or keys a record has and where its bytes
 * lie, plus a slot where BattleDataManager caches the parsed record.
 */
namespace BattleModule
{
    public class BattleCfgDataIndexInfo : ConfigData
    {
        // 读表用
        public BattleCfgType m_Type;
        public int m_nKey;
        /// <summary>
        /// Second key, used only for SKILL_CFG lookups, where it is shifted left 16 bits and OR-ed
        /// with m_nKey.
        /// </summary>
        public int m_nKeyAdd;
        public int m_nOffset;
        public int m_nSize;

        // 运行时动态保存具体数据用
        public ConfigData m_CfgData;

        public override void ReadData(byte[] bytes, ref int offsetIndex)
        {
            if (bytes == null)
            {
                return;
            }

            m_Type = (BattleCfgType)BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_nKey = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_nKeyAdd = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_nOffset = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_nSize = BattleAsset.ReadInt(bytes, ref offsetIndex);
        }
    }
}
