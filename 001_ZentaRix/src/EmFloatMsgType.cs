/// <summary>
/// What a floating gain message reports.
/// </summary>
public enum EmFloatMsgType
{
    Exp,
    Money,
    LingQi,
    ZhenQi,
}
