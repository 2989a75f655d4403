/// <summary>
/// Declares a callback delegate that takes no arguments, plus enums for bubble kinds, camera
/// distance levels and asset load modes, each numbered from zero.
/// </summary>
public delegate void CallBackObjPool();

public enum BubbleType
{
    MRBubble = 0,
    MLBubble = 1,
    PRBubble = 2,
    PLBubble = 3,
    None = 4
}
public enum CameraDistance
{
    None = 0,
    Near = 1,
    Remote = 2,
    EndRemote = 3
}
public enum AssetLoadType
{
    /// <summary>
    /// 根据目录判断自己压缩或者使用www加载
    /// </summary>
    Default = 0,
    /// <summary>
    /// 从Resources用Loaded读 
    /// </summary>
    ResLoad = 1,
    /// <summary>
    /// 用www读
    /// </summary>
    WWWLoad = 2,

}
