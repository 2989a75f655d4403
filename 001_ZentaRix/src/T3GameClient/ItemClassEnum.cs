namespace T3GameClient
{
    /// <summary>
    /// Colour class of an item (rune), in the order of Common.TItemClass: white, green, blue,
    /// purple, orange, then the two highest classes.
    /// </summary>
    public enum ItemClassEnum
    {
        Color_Common = 0,
        Color_Green = 1,
        Color_Blue = 2,
        Color_Purple = 3,
        Color_Orange = 4,
        Color_Red = 5,
        Color_Baby = 6,
    }
}
