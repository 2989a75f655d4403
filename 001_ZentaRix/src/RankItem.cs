/*
 * One row in the guild ranking list. Init finds the labels and binds the icon sprite once.
 * SetRankItem then writes the guild's name, id and manifesto, and sets the icon from
 * GuildManager.GetGuildIconByID. It also writes either battle power or score, depending on the
 * rank type passed in by the ranking panel.
 */
using UnityEngine;
using ZentaRix;
using GuildRankType = GuildManager.GuildRankType;

public class RankItem : EXUIListItemTest
{
    private UILabel m_Name = null;
    private UILabel m_ID = null;
    private UILabel m_Score = null;
    private UILabel m_Des = null;
    private UISlicedSprite m_Icon = null;
    /// <summary>
    /// Icon helper; Init binds it to the sprite, and Release clears it and sets it to null.
    /// </summary>
    private UIIconBaseEx m_IconBase = new UIIconBaseEx();


    /// <summary>
    /// 初始化排行榜项
    /// </summary>
    /// <param name="obj"></param>
    public override void Init(GameObject obj)
    {
        base.Init(obj);
        mObj = obj;
        m_Name = ObjectCommon.GetChildUILabel(obj, "Label1");
        m_Des = ObjectCommon.GetChildUILabel(obj, "Label2");
        m_ID = ObjectCommon.GetChildUILabel(obj, "Label3");
        m_Score = ObjectCommon.GetChildUILabel(obj, "Label4");
        m_Icon = ObjectCommon.GetChildUISlicedSprite(obj, "it/ss_icon");

        if (m_Icon != null)
        {
            // The sprite is bound only once here, so SetRankItem just changes the icon.
            m_IconBase.SetSprite(m_Icon);
        }
    }
    /// <summary>
    /// 重置排行榜项
    /// </summary>
    /// <param name="parent"></param>
    public override void Reset(GameObject parent)
    {
        base.Reset(parent);
    }
    /// <summary>
    /// 释放排行榜项
    /// </summary>
    public override void Release()
    {
        base.Release();
        m_Name = null;
        m_ID = null;
        m_Score = null;
        m_Des = null;
        m_Icon = null;

        if (m_IconBase != null)
        {
            m_IconBase.Clear();
        }
        // After this, SetRankItem skips the icon because the helper is null.
        m_IconBase = null;
    }
    /// <summary>
    /// 设置排行榜项信息
    /// </summary>
    /// <param name="info"></param>
    public void SetRankItem(PBGuildSummary info, GuildRankType type)
    {
        // A null summary leaves every label as it was.
        if(info == null)
        {
            return ;
        }

        if(m_Name != null)
        {
            m_Name.text = info.guild_name;
        }
        if(m_ID != null)
        {
            m_ID.text = info.guild_id.ToString();
        }
        if(m_Des != null)
        {
            
            m_Des.text = info.manifesto;
        }

        if (m_IconBase != null )
        {
            // The icon is looked up from the listed guild's icon_id.
            GuildIcon iconInfo = T3GameClient.Singleton<GuildManager>.GetInstance().GetGuildIconByID(
                info.icon_id);
            // An unknown icon_id leaves the icon as it was, which for a reused row may be the
            // previous guild's icon.
            if(iconInfo != null)
            {
                m_IconBase.SetIcon(iconInfo.m_AtlasName, iconInfo.m_SpriteName, DefaultIconType.DIT_Item);
            }
        }
        if(m_Score != null)
        {
            // Battle shows the localized power label with guild_power, for example "label:12000".
            // Score shows the score label with detail.guild_score. Any other type leaves the text
            // unchanged.
            if(type == GuildRankType.GRT_Battle )
            {
                m_Score.text = string.Format("{0}:{1}", GalsaTix.StringManagerParser.instance().GetStaticStringVal("GuildPower"), info.guild_power);
            }
            else if(type == GuildRankType.GRT_Score )
            {
                // This branch reads info.detail, so it expects detail to be filled in on score
                // rankings.
                m_Score.text = string.Format("{0}:{1}", GalsaTix.StringManagerParser.instance().GetStaticStringVal("GuildScore"), info.detail.guild_score);
            }
        }
    }

}
