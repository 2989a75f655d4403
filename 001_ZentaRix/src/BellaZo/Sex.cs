namespace BellaZo
{
    /// <summary>
    /// Sex that RaceClass.getMesh chooses the mesh lists by.
    /// </summary>
    public enum Sex
    {
        male,
        female,
    }
}
