namespace T3GameClient
{
    /// <summary>
    /// One kind of pet (magic weapon) debris the player holds: its item sheet and how many.
    /// </summary>
    public class DebrisInfo
    {
        public uint _SheetId;
        public int _Count;
    }
}
