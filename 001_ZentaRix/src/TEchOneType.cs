/// <summary>
/// What one line of an equipment baptize cost applies to: a value, locking or unlocking a property.
/// </summary>
public enum TEchOneType
{
    ET_None,
    ET_EchValue,
    ET_EchLock,
    ET_EchUnLock,
}
