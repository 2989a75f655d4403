namespace BellaZo
{
    /// <summary>
    /// Bounds of the item kinds (Common.TItemType) that the fashion property panel lists: the
    /// fashion range, photo frame to mount.
    /// </summary>
    public static class EItemType
    {
        public const Common.TItemType PhotoFrame = Common.TItemType.BeginFashion;
        public const Common.TItemType Mount = Common.TItemType.EndFashion;
    }
}
