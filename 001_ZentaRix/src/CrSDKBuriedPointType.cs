/// <summary>
/// Event ids and groups the client reports to the platform SDK (PlatformManger.EventNodeCollectionFunc).
/// </summary>
public enum CrSDKBuriedPointType
{
    TGA,
    TGA_DVT_ENTERGAMESCENE,
}
