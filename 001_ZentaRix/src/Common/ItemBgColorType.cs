namespace Common
{
    /// <summary>
    /// Background tints of list items: alternating rows (brown/shallow) and item states.
    /// </summary>
    public enum ItemBgColorType
    {
        IBCT_Normal,
        IBCT_Selected,
        IBCT_Blue,
        IBCT_Yellow,
        CIBT_Brown,
        CIBT_Shallow,
    }
}
