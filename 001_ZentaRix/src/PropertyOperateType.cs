/// <summary>
/// Tabs of the character property window, in their order; the number is also its show parameter.
/// </summary>
public enum PropertyOperateType
{
    POT_Attribute = 0,
    POT_Property,
    POT_Skill,
    POT_Soul,
    POT_Talent,
}
