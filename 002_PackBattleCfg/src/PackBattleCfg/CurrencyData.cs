/*
 * Plain pair of a currency type and its value, with no parsing or writing.
 */
namespace PackBattleCfg
{
    public class CurrencyData
    {
        public int m_CurrencyType; //货币类型
        public int m_CurrencyValue; //货币值
    }
}
