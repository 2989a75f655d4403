/// <summary>
/// Cell byte of a block file as SimpleWorld reads it: open, blocked for everyone, or blocked
/// on the ground only (passable when flying).
/// </summary>
public enum EBlockCellAttr
{
    kBlockNone = 0,
    kBlockAll = 1,
    kBlockGround = 2,
}
