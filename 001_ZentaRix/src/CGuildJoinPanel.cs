/*
 * Lists every guild in GuildManager.m_AllGuildList as GApplyItem rows and lets the player apply to
 * the selected guild, cancel an application, or request quick join. Selection arrives as the
 * GEGApplyItemChanged event carrying a PBGuildSummary. Its handler stores that summary in m_Info,
 * records its guild_id in GuildManager.m_OperateApplyGuildID, and fills the button text, power
 * limit and manifesto. Apply and cancel results redraw only the row whose guild_id matches
 * m_OperateApplyGuildID. A full list event, quick-join success and quick-join failure rebuild the
 * whole list. Handlers are registered on show and removed on close.
 */
using UnityEngine;
using Common;
using LorvoNor;
using ZentaRix;
using T3GameClient;
using System.Collections.Generic;

class CGuildJoinPanel : GameUIPanelBase
{
    protected UIListView m_ApplyList = null;

    protected UIButton m_JionBtn = null;
    protected UILabel m_JionValue = null;

    protected UILabel m_Score = null;       //限制战力

    /// <summary>
    /// The guild last reported by GEGApplyItemChanged. It stays null until the first selection, and
    /// while it is null the apply button sends nothing.
    /// </summary>
    protected PBGuildSummary m_Info = null;


    protected GameObject m_Tips = null;     //提示文字

    /// <summary>
    /// True while the six handlers are registered, so SetEventListen registers or removes each one
    /// only once per change.
    /// </summary>
    bool mEveListen = false;

    UIButton mOneKeyApply = null;           //一键申请
    UIButton mLinkMonster = null;           //任务关卡
    UILabel mDesLabel = null;               //工会宣言
    GameObject mNull = null;                //无数据

    public CGuildJoinPanel()
    { }

    void Awake()
    {
        GameObject pRoot = ObjectCommon.GetChild(base.gameObject, "Anchor/Window", false);
        if (pRoot != null)
        {
            // Each row of this list view is a GApplyItem that reads its own entry from
            // m_AllGuildList by index.
            m_ApplyList = ObjectCommon.GetChildComponent<UIListView>(pRoot, "listview/ListView");

            m_Score = ObjectCommon.GetChildUILabel(pRoot, "Label5");
            if (m_Score != null)
            {
                m_Score.text = string.Empty;
            }

            mDesLabel = ObjectCommon.GetChildUILabel(pRoot, "Label4");
            if (mDesLabel != null)
            {
                mDesLabel.text = string.Empty;
            }

            m_JionBtn = ObjectCommon.GetChildUIButton(pRoot, "Btn2");
            if (m_JionBtn != null)
            {
                m_JionValue = ObjectCommon.GetChildUILabel(m_JionBtn.gameObject, "Label");
                EventDelegate.Set(m_JionBtn.onClick, OnClickJionBtn);
            }

            mOneKeyApply = ObjectCommon.GetChildUIButton(pRoot, "Btn3");
            if (null != mOneKeyApply)
            {
                EventDelegate.Set(mOneKeyApply.onClick, OnClickOneKeyApply);
            }

            mLinkMonster = ObjectCommon.GetChildUIButton(pRoot, "Btn4");
            if (null != mLinkMonster)
            {
                // The stage-link button starts hidden, and nothing in this class shows it again.
                mLinkMonster.gameObject.SetActive(false);
                EventDelegate.Set(mLinkMonster.onClick, OnClickLinkMonster);
            }

            // Both empty-list markers start hidden; PlushApplyList shows them only when there are
            // no guilds.
            mNull = ObjectCommon.GetChild(pRoot, "Label6");
            if (mNull != null)
            {
                mNull.SetActive(false);
            }

            m_Tips = ObjectCommon.GetChild(pRoot, "none");
            if (m_Tips != null)
            {
                m_Tips.SetActive(false);
            }
        }

    }

    //加入公会
    public override void OnShow(System.Object showParam = null)
    {
        // Builds the list before subscribing, so the rows reflect the guild data as it is when the
        // window opens.
        PlushApplyList();
        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

	public override void  OnRemove()
	{
        m_ApplyList = null;

        m_JionBtn = null;
        m_JionValue = null;

        m_Score = null;

        m_Info = null;

        mOneKeyApply = null;
        mLinkMonster = null;
        mDesLabel = null;
        mNull = null;
	}

	public override void  GetRollbackdata(ref System.Object data)
	{
	}

    /// <summary>
    /// Returns early when already in the requested state, so no handler is ever registered twice.
    /// </summary>
    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEAllGuildList, AllGuildListEvent);
            // Apply and cancel share one handler because each changes the state of only the guild
            // in m_OperateApplyGuildID.
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEGuildApplyJoin, UpdateGuildItem);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEGuildCancelApply, UpdateGuildItem);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEGuildQuickJoinFail, GuildQuickJoinFail);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEGuildQuickJoinSuccess, GuildQuickJoinSuccess);
            // GApplyItem.OnClickTab raises this event with the row's PBGuildSummary as parameter
            // 0.
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEGApplyItemChanged, OnClickApplyItem);
            mEveListen = true;
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEAllGuildList, AllGuildListEvent);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEGuildApplyJoin, UpdateGuildItem);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEGuildCancelApply, UpdateGuildItem);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEGuildQuickJoinFail, GuildQuickJoinFail);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEGuildQuickJoinSuccess, GuildQuickJoinSuccess);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEGApplyItemChanged, OnClickApplyItem);
            mEveListen = false;
        }
    }

    //刷新工会列表
    private void PlushApplyList()
    {
        if (m_ApplyList == null)
        {
            return;
        }

        // Clears old rows first so a rebuild never stacks new rows on top of previous ones.
        m_ApplyList.Clear();

        List<PBGuildSummary> pList = GuildManager.GetInstance().m_AllGuildList;
        // A null or empty list shows both placeholders and leaves the list view empty.
        if (pList == null || pList.Count == 0)
        {
            if (null != mNull)
            {
                mNull.SetActive(true);
            }

            if (m_Tips != null)
            {
                m_Tips.SetActive(true);
            }
            return;
        }

        if (mNull != null)
        {
            mNull.SetActive(false);
        }
        if (m_Tips != null)
        {
            m_Tips.SetActive(false);
        }


        // Adds one row per guild; each row fills itself from m_AllGuildList[mIndex] in
        // GApplyItem.OnInitItem.
        m_ApplyList.AddItem<GApplyItem>(pList.Count, false);
        // Makes the first guild the selected row; the row whose mIndex equals mSelectIndex raises
        // the selection event from OnInitItem, which is how the details get filled without a
        // click.
        m_ApplyList.SetSelectByIndex(0);
    }

    //申请|取消按钮回调
    private void OnClickJionBtn()
    {
        if (m_Info == null)
        {
            return;
        }

        // True means the player has already applied to this guild, so the press cancels; otherwise
        // it applies. OnClickApplyItem sets the button text from the same check, so the label
        // matches the request sent.
        bool isApply = GuildManager.GetInstance().CheckGuildApplyState(m_Info);
        if (isApply == true)
        {
            MsgGuild.SendGuildCancelApplyRequest(m_Info.guild_id);
        }
        else
        {
            MsgGuild.SendGuildApplyJoinRequest(m_Info.guild_id);
        }
    }

    //一键申请
    private void OnClickOneKeyApply()
    {
        MsgGuild.SendGuildQuickJoinRequest();
    }

    //关卡链接
    private void OnClickLinkMonster()
    {
    }

    //底部列表选择改变时
    private void OnClickApplyItem(ClientEvent eve)
    {
        // The event must carry at least one parameter, and the guild summary is read from index 0;
        // a missing or null summary leaves the current selection unchanged.
        if (eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }

        PBGuildSummary pInfo = null;
        eve.GetParameter<PBGuildSummary>(ref pInfo, 0);

        if (pInfo == null)
        {
            return;
        }

        // Remembered in GuildManager so UpdateGuildItem can find this guild's row when the apply
        // or cancel result arrives.
        GuildManager.GetInstance().m_OperateApplyGuildID = pInfo.guild_id;

        m_Info = pInfo; 

        bool isApply = GuildManager.GetInstance().CheckGuildApplyState(pInfo);
        if (isApply == true)
        {
            if (m_JionValue != null)
            {
                m_JionValue.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CancelApply");
            }
        }
        else
        {
            if (m_JionValue != null)
            {
                m_JionValue.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GuildApply");
            }
        }

        if (m_Score != null)
        {
            // Builds the label from a localized prefix followed by the raw number, for example the
            // prefix plus 5000 for a limit of 5000.
            m_Score.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GuildLimitScore") + pInfo.limit_combat_power;
        }

        if (mDesLabel != null)
        {
            mDesLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GuildManifesto") + pInfo.manifesto;
        }

    }

	public void  AllGuildListEvent(ClientEvent eve)
	{
        PlushApplyList();
	}

	public void  GuildQuickJoinFail(ClientEvent eve)
	{
        PlushApplyList();
	}

	public void  GuildQuickJoinSuccess(ClientEvent eve)
	{
        PlushApplyList();
	}

    public void UpdateGuildItem(ClientEvent eve)
    {
        UpdateGuildItem();
    }

    /// <summary>
    /// Scans the guild list in order, skips null entries, and asks the list view to redraw the
    /// first row whose guild_id equals m_OperateApplyGuildID. If no guild matches, nothing is
    /// redrawn.
    /// </summary>
    private void UpdateGuildItem()
    {
        for (int i = 0;i < GuildManager.GetInstance().m_AllGuildList.Count; ++i)
        {
            if (GuildManager.GetInstance().m_AllGuildList[i] == null)
            {
                continue;
            }
            if (GuildManager.GetInstance().m_AllGuildList[i].guild_id == GuildManager.GetInstance().m_OperateApplyGuildID)
            {
                m_ApplyList.ChangeItem(i);
                break;
            }
        }
    }

}


/// <summary>
/// One row of the guild list. It shows name, id, head icon, member count, level, power and an
/// applied marker for m_AllGuildList[mIndex], and it reports clicks through GEGApplyItemChanged.
/// </summary>
public class GApplyItem : UIListItem
{
    /// <summary>
    /// SetSelect uses XUAN as the selected sprite and WEIXUAN as the unselected one.
    /// </summary>
    private const string WEIXUAN = "weixuanzhong";
    private const string XUAN = "xuanzhong";
    private UISprite mSelectBg = null;

    private UILabel m_Name = null;
    private UILabel m_level = null;
    private UILabel m_Power = null;
    private UILabel m_ID = null;
    private UILabel m_Num = null;
    private UILabel m_Shenqing = null;

    private UISprite m_ShenQingBg = null;

    /// <summary>
    /// The summary this row last displayed; it is also the payload of the selection event.
    /// </summary>
    private PBGuildSummary data = null;

	HeadIconBase mHeadIcon = new HeadIconBase();

    void Awake()
    {
        mSelectBg = ObjectCommon.GetChildUISprite(base.gameObject, "bg1");

        m_Name = ObjectCommon.GetChildUILabel(base.gameObject, "l_name");

		UISprite headIcon = ObjectCommon.GetChildUISlicedSprite(base.gameObject, "it/ss_icon");
		UITexture textureIcon = ObjectCommon.GetChildUITexture(base.gameObject, "it/head_tex");
		if (mHeadIcon != null) {
			mHeadIcon.SetIcon(headIcon, textureIcon);
		}
        m_level = ObjectCommon.GetChildUILabel(base.gameObject, "l_lv");

        m_Power = ObjectCommon.GetChildUILabel(base.gameObject, "l_pwr");

        m_Num = ObjectCommon.GetChildUILabel(base.gameObject, "l_count");

        m_ID = ObjectCommon.GetChildUILabel(base.gameObject, "l_id");

        m_Shenqing = ObjectCommon.GetChildUILabel(base.gameObject, "l_shenqing");
        // The applied label and its background start hidden and are shown together only when
        // CheckGuildApplyState is true for this row's guild.
        if (m_Shenqing != null)
        {
            m_Shenqing.gameObject.SetActive(false);
        }

        m_ShenQingBg = ObjectCommon.GetChildUISprite(base.gameObject, "bg2");
        if (m_ShenQingBg != null)
        {
            m_ShenQingBg.gameObject.SetActive(false);
        }

        // The click handler sits on the row's own button, so a press anywhere on the row selects
        // it.
        UIButton pBtn = base.gameObject.GetComponent<UIButton>();
        if (null != pBtn)
        {
            EventDelegate.Set(pBtn.onClick, OnClickTab);
        }
    }

    void OnDestroy()
    {
        mSelectBg = null;

        m_Name = null;
		// Clears the head icon before dropping the reference.
		if (mHeadIcon != null) {
			mHeadIcon.Clear();
			mHeadIcon = null;
		}
        m_level = null;
        m_Power = null;
        m_Num = null;
        m_ID = null;
        m_Shenqing = null;

        m_ShenQingBg = null;
    }

    /// <summary>
    /// Fills the row only when mIndex is inside the list and its entry is not null; otherwise data
    /// and the labels keep their previous values. For example, with 3 guilds an mIndex of 3 changes
    /// nothing.
    /// </summary>
    public override void OnInitItem()
    {
        List<PBGuildSummary> pAllList =  GuildManager.GetInstance().m_AllGuildList;
        if (pAllList == null)
        {
            return;
        }

        if (mIndex > -1 && mIndex < pAllList.Count)
        {
            if (pAllList[mIndex] == null)
            {
                return;

            }

            data = pAllList[mIndex];

            if (m_Name != null)
            {
                m_Name.text = pAllList[mIndex].guild_name;
            }

            if (m_ID != null)
            {
                m_ID.text = pAllList[mIndex].guild_id.ToString();
            }

            if (mHeadIcon != null)
            {
                mHeadIcon.SetIconData(data.leader_sex, data.icon_id, data.guild_icon);
            }


            if (m_Num != null)
            {
                m_Num.text = string.Format("{0}/{1}", pAllList[mIndex].member_num, pAllList[mIndex].max_member);
            }

            if (m_level != null)
            {
                m_level.text = pAllList[mIndex].guild_level.ToString();
            }

            if (m_Power != null)
            {
                m_Power.text = pAllList[mIndex].guild_power.ToString();
            }

            bool isApply = GuildManager.GetInstance().CheckGuildApplyState(data);
            // The applied label and its background are always shown or hidden together.
            if (isApply == true)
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

            // The selected row also raises the selection event, so the panel's button text, power
            // limit and manifesto are refilled from this row's data.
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
    /// Moves the list selection to this row, then raises GEGApplyItemChanged with data. If data was
    /// never assigned, the panel's handler ignores the null payload.
    /// </summary>
    void OnClickTab()
    {
        this.listView.SetSelectByIndex(mIndex);

        ClientEvent pEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEGApplyItemChanged);
        if (pEvent != null)
        {
            pEvent.AddParameter(data);        
        }
    }

    /// <summary>
    /// Only swaps the background sprite; the row's labels are unaffected.
    /// </summary>
    public override void SetSelect(bool state)
    {
        if (mSelectBg != null)
        {
            if (state == true)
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
