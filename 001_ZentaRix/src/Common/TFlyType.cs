namespace Common
{
    /// <summary>
    /// Hit-fly animation a blow plays on its target.
    /// </summary>
    public enum TFlyType
    {
        HitAnim2 = 2,
        HitAnim3,
        HitAnim4,
        HitAnim5,
    }
}
