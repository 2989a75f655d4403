namespace BODY
{
    /// <summary>
    /// Side of the body a blow lands on.
    /// </summary>
    public enum TSide
    {
        Left = 0,
    }
}
