namespace BODY
{
    /// <summary>
    /// Body part a blow lands on; NbBodyParts is the count and the "no body part" value.
    /// </summary>
    public enum TBodyPart
    {
        NbBodyParts = 0,
    }
}
