/// <summary>
/// 富文本节点类型 of RichTextNode and its subclasses.
/// </summary>
public enum UiRichType
{
    UiRichTypeNull,
    UiRichTypeText,
    UiRichTypeFont,
    UiRichTypeEvent,
    UiRichTypeImage,
}
