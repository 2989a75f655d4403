namespace Common
{
    /// <summary>
    /// Item settings shared by the item tips, the mall and the baptize (洗练) panels.
    /// </summary>
    public static class ItemCommonConf
    {
        /// <summary>
        /// How many of an item's additional properties are fixed (locked) for its quality class: the
        /// first that many lines of the list are fixed, the rest unfixed. Each class above White adds
        /// one fixed line (White 0 … Orange 4); Shen and Sheng count as Orange, other classes have none.
        /// </summary>
        public static int GetAddPrpLockCount(TItemClass itemClass)
        {
            switch (itemClass)
            {
                case TItemClass.White:
                    return 0;
                case TItemClass.Green:
                    return 1;
                case TItemClass.Blue:
                    return 2;
                case TItemClass.Purple:
                    return 3;
                case TItemClass.Orange:
                case TItemClass.Shen:
                case TItemClass.Sheng:
                    return 4;
                default:
                    return 0;
            }
        }
    }
}
