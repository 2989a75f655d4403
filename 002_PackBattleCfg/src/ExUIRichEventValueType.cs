/// <summary>
/// How an ExUIRichEventParam's value is shown; 0 is a plain value.
/// </summary>
public enum ExUIRichEventValueType
{
    ExUIRichEventValueIsUrlFormat = 1,
}
