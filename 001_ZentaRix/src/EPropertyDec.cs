/// <summary>
/// Whether a property went up, down or stayed.
/// </summary>
public enum EPropertyDec
{
    e_None,
    e_Up,
    e_Down,
}
