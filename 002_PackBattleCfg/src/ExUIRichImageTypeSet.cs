/// <summary>
/// 图片样式 of a rich text image node; "[I=...]" gives it as a number, 0 by default.
/// </summary>
public enum ExUIRichImageTypeSet
{
    ImageTypeSet_Default = 0,
}
