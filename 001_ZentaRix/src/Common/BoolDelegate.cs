namespace Common
{
    /// <summary>
    /// Handler that takes one flag.
    /// </summary>
    public delegate void BoolDelegate(bool value);
}
