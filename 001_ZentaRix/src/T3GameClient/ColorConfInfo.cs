using UnityEngine;
using T3GameClient;

/// <summary>
/// Dye colours of one outfit style: the three channel colour ids and their colours. A style id
/// packs the ids as r in bits 0-11, g in bits 12-23 and b in bits 24-31
/// (CreatePlayerManager.GetStyleIdByColors); FromStyleId unpacks it again.
/// </summary>
public class ColorConfInfo
{
    public uint mStyleId;

    public int m_RChannelColorID;
    public int m_GChannelColorID;
    public int m_BChannelColorID;

    public Color m_RChannelColor;
    public Color m_GChannelColor;
    public Color m_BChannelColor;

    public void FromStyleId(uint styleId)
    {
        mStyleId = styleId;
        m_RChannelColorID = (int)(styleId & 0x00000fff);
        m_GChannelColorID = (int)((styleId & 0x00fff000) >> 12);
        m_BChannelColorID = (int)((styleId & 0xff000000) >> 24);

        CreatePlayerManager createPlayerManager = Singleton<CreatePlayerManager>.GetInstance();
        m_RChannelColor = createPlayerManager.GetColorByColorID(m_RChannelColorID);
        m_GChannelColor = createPlayerManager.GetColorByColorID(m_GChannelColorID);
        m_BChannelColor = createPlayerManager.GetColorByColorID(m_BChannelColorID);
    }
}
