namespace BellaZo
{
    /// <summary>
    /// Part of the body that RaceClass.getMesh chooses the mesh list by.
    /// </summary>
    public enum Body
    {
        Face,
        Hair,
    }
}
