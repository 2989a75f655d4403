/// <summary>
/// Load result. It starts at 1, so a zero value matches neither member.
/// </summary>
public enum AssetResult
{
    /// <summary>
    /// 资源加载成功
    /// </summary>
    Result_Succeed = 0x1,
    /// <summary>
    /// 资源加载失败
    /// </summary>
    Result_Error = 0x2,
}
