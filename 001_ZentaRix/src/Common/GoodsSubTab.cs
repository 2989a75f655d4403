namespace Common
{
    /// <summary>
    /// Goods tab of a shop; TabN is the shop's tab list index N-1, UnKnown selects no tab.
    /// </summary>
    public enum GoodsSubTab
    {
        UnKnown = -1,
        Tab1 = 0,
        Tab2,
        Tab3,
        Tab4,
        Tab5,
        Tab6,
        Tab7,
        Tab8,
    }
}
