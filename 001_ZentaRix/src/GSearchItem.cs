/*
 * Shows one row of guild search results: name, id, flag icon, level, power, member count and
 * whether the player has already applied. OnInitItem reads the row's guild from
 * GuildManager.m_SearchGuildList at mIndex and stores it in data. Clicking the row, or
 * initialising the row that is already selected, selects it in the list view and posts
 * GEGSearchItemChanged with that guild. SetSelect swaps the background sprite between the two
 * named states.
 */
using System.Collections.Generic;
using UnityEngine;


public class GSearchItem : UIListItem
{
    /// <summary>
    /// Background sprite name used for an unselected row.
    /// </summary>
    private const string WEIXUAN = "weixuanzhong";
    /// <summary>
    /// Background sprite name used for the selected row.
    /// </summary>
    private const string XUAN = "xuanzhong";

    private UISprite mSelectBg = null;

    //名字
    private UILabel m_Name = null;
    //图片
    private UISlicedSprite m_Icon = null;
    UIIconBaseEx m_IconBase = new UIIconBaseEx();
    //等级
    private UILabel m_level = null;
    //战力
    private UILabel m_Power = null;
    //人数 
    private UILabel m_Num = null;
    //ID号
    private UILabel m_ID = null;

    //是否申请
    private UILabel m_Shenqing = null;
    private UISprite m_ShenQingBg = null;
    /// <summary>
    /// Guild this row shows; set only in OnInitItem, and sent by OnClickTab, so it is null if the
    /// row was never filled.
    /// </summary>
    private ZentaRix.PBGuildSummary data;
    void Awake()
    {
        mSelectBg = ObjectCommon.GetChildUISprite(gameObject, "bg1");

        m_Name = ObjectCommon.GetChildUILabel(gameObject, "l_name");

        m_Icon = ObjectCommon.GetChildUISlicedSprite(gameObject, "it/ss_icon");
        if (m_Icon != null)
        {
            m_IconBase.SetSprite(m_Icon);
        }

        m_level = ObjectCommon.GetChildUILabel(gameObject, "l_lv");

        m_Power = ObjectCommon.GetChildUILabel(gameObject, "l_pwr");

        m_Num = ObjectCommon.GetChildUILabel(gameObject, "l_count");

        m_ID = ObjectCommon.GetChildUILabel(gameObject, "l_id");

        // The applied marker and its background start hidden and are only shown when OnInitItem
        // finds an application.
        m_Shenqing = ObjectCommon.GetChildUILabel(gameObject, "l_shenqing");
        if (m_Shenqing != null)
        {
            m_Shenqing.gameObject.SetActive(false);
        }

        m_ShenQingBg = ObjectCommon.GetChildUISprite(gameObject, "bg2");
        if (m_ShenQingBg != null)
        {
            m_ShenQingBg.gameObject.SetActive(false);
        }

        // The click handler is bound only if the row object itself has a UIButton.
        var tempBtn = gameObject.GetComponent<UIButton>();
        if (null != tempBtn)
            EventDelegate.Set(tempBtn.onClick, OnClickTab);
    }

    void OnDestroy()
    {
        mSelectBg = null;
        m_Name = null;
        m_Icon = null;

        if (m_IconBase != null)
        {
            m_IconBase.Clear();
        }
        m_IconBase = null;

        m_level = null;   
        m_Power = null;
        m_Num = null;
        m_ID = null;
        m_Shenqing = null;
        m_ShenQingBg = null;
    }

    /// <summary>
    /// Fills the row only when the search list exists, mIndex is inside it and the entry is not
    /// null; otherwise the widgets keep their previous contents. Every field is read from the same
    /// entry that is stored in data.
    /// </summary>
    public override void OnInitItem()
    {
        List<ZentaRix.PBGuildSummary> searchGuildList = T3GameClient.Singleton<GuildManager>.GetInstance().m_SearchGuildList;

        if (searchGuildList == null)
        {
            return;
        }

        if (mIndex > -1 && mIndex < searchGuildList.Count)
        {
            if (null == searchGuildList[mIndex])
            {
                return;
            }

            data = searchGuildList[mIndex];

            if (m_Name != null)
            {
                m_Name.text = searchGuildList[mIndex].guild_name;
            }
            if (m_ID != null)
            {
                m_ID.text = searchGuildList[mIndex].guild_id.ToString();
            }

            if (m_IconBase != null)
            {
                string atlasName = string.Empty;
                string iconName = string.Empty;
                // Converts the guild icon_id into a role head icon: ids 1, 4 and 5 pass 0 as the
                // first argument, and ids 2, 3 and 6 pass 1. Any other id skips the lookup, and
                // SetIcon is called with the names still unset.
                switch (data.icon_id)
                {
                    case 1:
                        T3GameClient.Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(0, data.icon_id, ref atlasName, ref iconName);
                        break;
                    case 2:
                        T3GameClient.Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(1, data.icon_id, ref atlasName, ref iconName);
                        break;
                    case 3:
                        T3GameClient.Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(1, data.icon_id, ref atlasName, ref iconName);
                        break;
                    case 4:
                        T3GameClient.Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(0, data.icon_id, ref atlasName, ref iconName);
                        break;
                    case 5:
                        T3GameClient.Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(0, data.icon_id, ref atlasName, ref iconName);
                        break;
                    case 6:
                        T3GameClient.Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(1, data.icon_id, ref atlasName, ref iconName);
                        break;
                    default:
                    break;
                }
                m_IconBase.SetIcon(atlasName, iconName, DefaultIconType.DIT_Item);
            }
            if (m_Num != null)
            {
                // Shows members against capacity; for example, 12 members of 30 shows "12/30".
                m_Num.text = string.Format("{0}/{1}", searchGuildList[mIndex].member_num, searchGuildList[mIndex].max_member);
            }

            if (m_level != null)
            {
                m_level.text = searchGuildList[mIndex].guild_level.ToString();
            }

            if (m_Power != null)
            {
                m_Power.text = searchGuildList[mIndex].guild_power.ToString();
            }

            // Both branches set the marker and its background, so the row matches the current
            // apply state each time it is filled.
            bool shenqing = T3GameClient.Singleton<GuildManager>.GetInstance().CheckGuildApplyState(data);
            if (shenqing)
            {
                if (m_Shenqing != null)
                {
                    m_Shenqing.gameObject.SetActive(true);
                }
                if (m_ShenQingBg != null)
                {
                    m_ShenQingBg.gameObject.SetActive(true);
                }
            }
            else
            {
                if (m_Shenqing != null)
                {
                    m_Shenqing.gameObject.SetActive(false);
                }
                if (m_ShenQingBg != null)
                {
                    m_ShenQingBg.gameObject.SetActive(false);
                }
            }

            // The selected row also runs OnClickTab, so listeners receive GEGSearchItemChanged for
            // the current selection when the list is filled, not only on a click.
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

    /// <summary>
    /// Updates the list view's selection first, then queues GEGSearchItemChanged with this row's
    /// guild as its only parameter; if AddEvent returns null, no parameter is attached.
    /// </summary>
    void OnClickTab()
    {
        // 当前的Item被点击，设置Item列表中的索引
        listView.SetSelectByIndex(mIndex);

        ClientEvent eve = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEGSearchItemChanged);
        if (eve != null)
        {
            eve.AddParameter( data);
        }
    }

    //设置选高亮框 选中状态真的背景图   非选中状态设置假背景
    public override void SetSelect(bool state)
    {
        // Only the background sprite name changes; the row's other widgets look the same whether
        // it is selected or not.
        if (mSelectBg != null)
        {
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
