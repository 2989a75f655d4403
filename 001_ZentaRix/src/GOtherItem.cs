/*
 * Fills one row of a guild list from GuildManager.m_AllGuildList, using the row's mIndex to pick
 * the guild. It swaps the row's background sprite to mark selection. Awake looks up the labels and
 * the head icon once. OnInitItem writes the guild's name, id, icon, member count, level and power,
 * then matches the selected look to the list view's mSelectIndex. Clicking the row asks the list
 * view to select this index.
 */
using System.Collections.Generic;
using ZentaRix;
using T3GameClient;

public class GOtherItem : UIListItem
{
    /// <summary>
    /// Sprite names that SetSelect assigns to bg1, for the unselected and the selected state.
    /// </summary>
    private const string WEIXUAN = "weixuanzhong";
    private const string XUAN = "xuanzhong";
    private UISprite mSelectBg = null;

    private UILabel m_Name = null;                 //工会名称
    private HeadIconBase mHeadIcon = new HeadIconBase();                //头像
    private UILabel m_level = null;                //帮会等级
    private UILabel m_Power = null;                //战斗力
    private UILabel m_ID = null;                   //资本ID
    private UILabel m_Num = null;                  //人数
    /// <summary>
    /// Guild shown by this row; it is set only when the index resolves to a non-null entry.
    /// </summary>
    private PBGuildSummary data;

    private void Awake()
    {
        mSelectBg = ObjectCommon.GetChildUISprite(gameObject, "bg1");
        m_Name = ObjectCommon.GetChildUILabel(gameObject, "l_name");              //名称

        UISprite headBox = ObjectCommon.GetChildUISlicedSprite(gameObject, "it/ss_icon");                              //添加头像
        UITexture headIconTexture = ObjectCommon.GetChildUITexture(gameObject, "it/head_tex");
        // mHeadIcon is created by its field initializer, so this check only fails after OnDestroy
        // has cleared it.
        if (mHeadIcon != null)
        {
            mHeadIcon.SetIcon(headBox, headIconTexture);
        }

        m_level = ObjectCommon.GetChildUILabel(gameObject, "l_lv");             //等级
        m_Power = ObjectCommon.GetChildUILabel(gameObject, "l_pwr");              //战斗力              
        m_Num = ObjectCommon.GetChildUILabel(gameObject, "l_count");            //人数
        m_ID = ObjectCommon.GetChildUILabel(gameObject, "l_id");                  //资本ID
        UIButton button = gameObject.GetComponent<UIButton>();
        if (null != button)
        {
            EventDelegate.Set(button.onClick, OnClickTab);
        }
    }

    void OnDestroy()
    {
        mSelectBg = null;
        m_Name = null;
        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
            mHeadIcon = null;
        }       
        m_level = null;
        m_Power = null;
        m_Num = null;
        m_ID = null;
    }


    public override void OnInitItem()
    {
        List<PBGuildSummary> allGuildList = Singleton<GuildManager>.GetInstance().m_AllGuildList;
        if (null == allGuildList)
        {
            return;
        }
        // An index outside the list, or a null entry, returns without touching the labels, so the
        // row keeps what it showed before.
        if (mIndex > -1 && mIndex < allGuildList.Count)
        {
            if (null == allGuildList[mIndex])
            {
                return;
            }
            data = allGuildList[mIndex];

            if (m_Name != null)                  //名字
            {
                m_Name.text = allGuildList[mIndex].guild_name;
            }
            if (m_ID != null)
            {
                m_ID.text = allGuildList[mIndex].guild_id.ToString();
            }
            if (mHeadIcon != null)
            {
                // The icon is built from the leader's sex, icon_id and guild_icon, not from any
                // label on the row.
                mHeadIcon.SetIconData(data.leader_sex, data.icon_id, data.guild_icon);
            }
            if (m_Num != null)
            {
                // Shows occupancy as current over maximum; for example, 12 members of 30 gives
                // "12/30".
                m_Num.text = string.Format("{0}/{1}", allGuildList[mIndex].member_num, allGuildList[mIndex].max_member);
            }
            if (m_level != null)
            {
                m_level.text = allGuildList[mIndex].guild_level.ToString();
            }
            if (m_Power != null)
            {
                m_Power.text = allGuildList[mIndex].guild_power.ToString();
            }

            // The selected row also re-runs its click handler, which passes the same index back to
            // the list view's SetSelectByIndex.
            if (mIndex == mSelectIndex)
            {
                SetSelect(true);
                OnClickTab();
            }
            else
            {
                SetSelect(false);
            }
        }
    }

    //点击列表某项的回调函数  
    private void OnClickTab()
    {
        listView.SetSelectByIndex(mIndex);
    }

    public override void SetSelect(bool state)
    {
        if (mSelectBg != null)
        {
            // Only the sprite name changes; bg1 stays active in both states.
            if (state)
            {
                mSelectBg.spriteName = XUAN;
            }
            else
            {
                mSelectBg.spriteName = WEIXUAN;
            }
        }
    }

}
