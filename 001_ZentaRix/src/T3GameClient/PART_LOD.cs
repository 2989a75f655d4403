namespace T3GameClient
{
    /// <summary>
    /// Detail level of a character part's mesh; HIGH is the full mesh.
    /// </summary>
    public enum PART_LOD
    {
        HIGH = 0,
    }
}
