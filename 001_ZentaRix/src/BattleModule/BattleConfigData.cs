/*
 * Base for config records, holding an ID and an overridable byte reader, plus a record pairing a
 * currency type with an amount.
 */
using Common;
using T3GameClient;

namespace BattleModule
{
    public class ConfigData
    {
        public int m_nID;

        public ConfigData()
        {

        }
        public virtual void ReadData(byte[] bytes, ref int offsetIndex)
        {
        }
    }

    public class CurrencyData
    {
        public CurrencyData()
        {
        }

        public TConsumeType m_CurrencyType;
        public int m_CurrencyValue;
    }
}
