/// <summary>
/// Tabs of the rune property view: base properties and baptized ones.
/// </summary>
public enum ERuneTab
{
    e_Base,
    e_Baptize,
}
