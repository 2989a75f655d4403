namespace Common
{
    /// <summary>
    /// Kinds of item by their TItemType range (each Begin/End pair is inclusive).
    /// </summary>
    public class ItemTypeSupport
    {
        public static bool IsMoney(TItemType type)
        {
            return type >= TItemType.BeginMoney && type <= TItemType.EndMondy;
        }

        /// <summary>
        /// Weapons, armour and pendants.
        /// </summary>
        public static bool IsEquipment(TItemType type)
        {
            return type >= TItemType.BeginTotalEquip && type <= TItemType.EndTotalEquip;
        }

        public static bool isFashion(TItemType type)
        {
            return type >= TItemType.BeginFashion && type <= TItemType.EndFashion;
        }
    }
}
