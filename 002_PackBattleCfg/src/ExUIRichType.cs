/// <summary>
/// 富文本节点类型: what ExUIRichParser found at a position ("[I=", "[E=", "[F=", "[S=", "[A=", "[L=",
/// a line break or plain text).
/// </summary>
public enum ExUIRichType
{
    ExUIRichTypeNull,
    ExUIRichTypeText,
    ExUIRichTypeNewLine,
    ExUIRichTypeImage,
    ExUIRichTypeEvent,
    ExUIRichTypeFont,
    ExUIRichTypeStyle,
    ExUIRichTypeAlign,
    ExUIRichTypeLocation,
}
