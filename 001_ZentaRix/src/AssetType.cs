/// <summary>
/// Kind of asset a loader fetches. The values start at 0 and follow declaration order.
/// </summary>
public enum AssetType
{
    AssetType_AssetBundle,
    /// <summary>
    /// 文本资源
    /// </summary>
    AssetType_Text,
    /// <summary>
    /// 贴图资源
    /// </summary>
    AssetType_Texture,
    /// <summary>
    /// 流动文件
    /// </summary>
    AssetType_StreamAudio,
    /// <summary>
    /// 视频文件
    /// </summary>
    AssetType_Movie
}
