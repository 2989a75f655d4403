/// <summary>
/// Kind of experience bonus of a VIP level; value n reads the n-th bonus of the level (from 1).
/// </summary>
public enum EVipAddExpType
{
}
