/// <summary>
/// Download priority. Higher values outrank lower ones, from Low = 1 up to Superlative = 4.
/// </summary>
public enum AssetPRI
{
    DownloadPRI_Low = 0x1,
    DownloadPRI_Common = 0x2,
    /// <summary>  
    /// UI资源走这个资源加载优先级  
    /// </summary>
    DownloadPRI_High = 0x3,
    /// <summary>
    /// 必须要先走的资源请求这个接口
    /// </summary>
    DownloadPRI_Superlative = 0x4,
    DownloadPRI_Immediately = DownloadPRI_Superlative,
}
