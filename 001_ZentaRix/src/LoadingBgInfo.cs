using System.Collections.Generic;

/// <summary>
/// The loading background textures of one map; null when the config names none.
/// </summary>
public class LoadingBgInfo
{
    public List<string> m_BgTexNameList;
}
