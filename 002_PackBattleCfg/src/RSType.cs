/// <summary>
/// 富文本内容类型: what an ExUIRSBase piece shows.
/// </summary>
public enum RSType
{
    RSType_Text,
    RSType_Image,
}
