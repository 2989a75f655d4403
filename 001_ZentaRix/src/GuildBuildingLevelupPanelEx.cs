/*
 * Shows a tabbed guild building level-up window, with one GuildBuildTab per configured building
 * and GuildManager.mCurBuildIndex as the tab selected at start. Clicking a tab raises
 * GERefreshBuildTask with that tab's index. The panel's handler stores the index in mTabIndex and
 * redraws the building's name, icon, current and next level, description and cost. The level
 * button sends a level-up request for the building at mTabIndex, and a GEGuildBuildingLvUp event
 * redraws the panel. Being kicked from the guild or losing it closes the window. Handlers are
 * added on show and removed on close behind the mEveListen flag.
 */
using ZentaRix;
using T3GameClient;
using Common;
using UnityEngine;
using System.Collections.Generic;

public class CGuildBuildingLevelupPanelEx : GameUIPanelBase
{
    private const int MAXTAB = 3;
    UILabel mLengTime;
    UILabel mCost;
    UISlicedSprite mIcon;
    UILabel mBuildName;
    private UILabel mCurLevel;
    private UILabel mNextLevel;
    /// <summary>
    /// The config's building list, indexed by mTabIndex. mTabIndex starts from mCurBuildIndex,
    /// changes with tab events, and is range-checked against this list before each use.
    /// </summary>
    private List<ZentaRix.PBBuildingTask> mBuildList;
    UILabel mCurDes;

    // 当前的tab标签位置
    private int mTabIndex = 0;
    UIListView mBuildingList;
    /// <summary>
    /// OnRemove clears and nulls this helper, so FlushData skips setting the icon afterwards.
    /// </summary>
    private UIIconBaseEx mIconBase = new UIIconBaseEx();

    void Awake()
    {
        GameObject trans = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (null == trans)
        {
            return;
        }
        UIButton levelBtn = ObjectCommon.GetChildUIButton(trans, "btn4");
        if (null != levelBtn)
        {
            EventDelegate.Set(levelBtn.onClick, OnClickLevelBtn);
        }
        UILabel uiLabel = ObjectCommon.GetChildUILabel(trans, "l1");
        if (null != uiLabel)
        {
            uiLabel.gameObject.SetActive(false);
        }
        // The time label is hidden here, but FlushData still writes the formatted time into it.
        mLengTime = ObjectCommon.GetChildUILabel(trans, "l0value");
        if (null != mLengTime)
        {
            mLengTime.gameObject.SetActive(false);
        }
        mCost = ObjectCommon.GetChildUILabel(trans, "l1value");
        UIButton closeBtn = ObjectCommon.GetChildUIButton(trans, "btn0");
        if (null != closeBtn)
        {
            EventDelegate.Set(closeBtn.onClick, OnClickCloseBtn);
        }
        mBuildingList = ObjectCommon.GetChildComponent<UIListView>(trans, "listview/ListView");
        mIcon = ObjectCommon.GetChildUISlicedSprite(trans, "icon");
        if (null != mIcon)
        {
            mIconBase.SetSprite(mIcon);
        }
        mBuildName = ObjectCommon.GetChildUILabel(trans, "Label0");
        mCurLevel = ObjectCommon.GetChildUILabel(trans, "l1_1");
        mNextLevel = ObjectCommon.GetChildUILabel(trans, "l2_1");
        mCurDes = ObjectCommon.GetChildUILabel(trans, "details");
    }

    public override void OnShow(object showParam = null)
    {
        InitUI();
        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        mLengTime = null;
        mCost = null;
        if (mIconBase != null)
            mIconBase.Clear();
        mIconBase = null;
        mIcon = null;
        mBuildName = null;
        mCurLevel = null;
        mNextLevel = null;
        mBuildingList = null;
        mCurDes = null;
    }

    private void InitUI()
    {
        var config = Singleton<GuildManager>.GetInstance().m_GuildConfig;
        if (null == config || null == config.guild_building || null == config.guild_building.building)
        {
            mBuildingList.Clear();
            return;
        }
        mBuildList = config.guild_building.building;
        mBuildingList.Clear();
        // Adds one tab per configured building; each tab reads the same config in OnInitItem.
        mBuildingList.AddItem<GuildBuildTab>(mBuildList.Count, false);
        // The list selection and mTabIndex both start from mCurBuildIndex, so the first draw
        // matches the highlighted tab.
        mBuildingList.SetSelectByIndex(Singleton<GuildManager>.GetInstance().mCurBuildIndex);
        mTabIndex = Singleton<GuildManager>.GetInstance().mCurBuildIndex;
        FlushData();
    }

    private bool mEveListen = false;

    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)//开启监听
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildBuildingLvUp, OnGuildBuildingLvUp);
            // Being kicked out and the guild being destroyed both close the window through the
            // same handler.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEBeKickoutGuild, BeKickoutGuild);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildDestroy, BeKickoutGuild);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GERefreshBuildTask, OnFlushLevelUpPanel);
            mEveListen = true;
        }
        else//关闭监听
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildBuildingLvUp, OnGuildBuildingLvUp);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEBeKickoutGuild, BeKickoutGuild);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildDestroy, BeKickoutGuild);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GERefreshBuildTask, OnFlushLevelUpPanel);

            mEveListen = false;
        }
    }
    private void OnClickLevelBtn()
    {
        if (null == mBuildList)
        {
            return;
        }
        if (mTabIndex < 0 || mTabIndex >= mBuildList.Count)
        {
            return;
        }
        // Sends the type of the building on the current tab, cast to the enum.
        LorvoNor.MsgGuild.SendGuildBuildingLvUpRequest((PBEGuildingBuildingType)mBuildList[mTabIndex].type);
    }
    private void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("guild_building_levelup_panel");
    }
    // 功能未实现,弹出提示框
    private bool OpenFunHandler()
    {
        Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
        return false;
    }
    private void OnSkillTab(ExUIWidget sender)
    {
        if (null == sender || null == mBuildList)
        {
            return;
        }
        mTabIndex = sender.data;
    }

    void OnGuildBuildingLvUp(ClientEvent eve)
    {
        FlushData();
    }
    void BeKickoutGuild(ClientEvent eve)
    {
        GameUIManager.instance.CloseWindowToRollback("guild_building_levelup_panel");
    }

    /// <summary>
    /// Reads parameter 0, the tab index attached by GuildBuildTab.OnSkillTab, into mTabIndex and
    /// redraws. Events with no parameters are ignored.
    /// </summary>
    void OnFlushLevelUpPanel(ClientEvent eve)
    {
        if (null == eve || eve.GetParametersCout() < 1)
        {
            return;
        }
        eve.GetParameterInt32(ref mTabIndex, 0);
        FlushData();
    }
    /// <summary>
    /// Finds the guild's level for the building at mTabIndex, using 0 when absent, then fills the
    /// labels. If a row exists for the next level, the cost and description come from the current
    /// level's row, and the next level shows level+1. Otherwise the next level repeats the current
    /// one, the description shows the top-level string and the cost shows 0. For example, with 5
    /// rows, level 2 shows row 2's cost and next level 3; level 4 shows next level 4 and cost 0.
    /// </summary>
    void FlushData()
    {
        var gBuilding = Singleton<GuildManager>.GetInstance().m_MyGuildBuilding;
        if (null == gBuilding || null == gBuilding.buildings || null == mBuildList)
        {
            return;
        }
        int level = 0;
        for (int i = 0; i < gBuilding.buildings.Count; i++)
        {
            if (null == gBuilding.buildings[i])
            {
                continue;
            }
            if (mTabIndex < mBuildList.Count && (int)gBuilding.buildings[i].type == mBuildList[mTabIndex].type)
            {
                level = gBuilding.buildings[i].level;
                break;
            }
        }
        if (null != mCurLevel)
        {
            mCurLevel.text = level.ToString();
        }
        if (null != mLengTime)
        {
            string timeStr = string.Empty;
            // Formats banquet_end_time, cast to uint, as a local time in hours, minutes and
            // seconds.
            ClientRTextSupport.GetLocalTimeRTextEx((uint)gBuilding.banquet_end_time, ClientRTextSupport.TDateTimeType.enTimeHHmmss, ref timeStr);
            mLengTime.text = timeStr;
        }
        if (mTabIndex < mBuildList.Count && null != mBuildList[mTabIndex])
        {
            if (null != mBuildName)
            {
                mBuildName.text = mBuildList[mTabIndex].name;
            }
            if (null != mIconBase)
            {
                mIconBase.SetIcon(mBuildList[mTabIndex].icon_atlas, mBuildList[mTabIndex].icon, DefaultIconType.DIT_Item);
            }
            if (null != mCost && null != mBuildList[mTabIndex].level_info)
            {
                if (level < mBuildList[mTabIndex].level_info.Count && null != mBuildList[mTabIndex].level_info[level])
                {
                    mCost.text = mBuildList[mTabIndex].level_info[level].cost_guild_contri.ToString();
                    if ((level + 1) < mBuildList[mTabIndex].level_info.Count)
                    {
                        if (null != mNextLevel)
                        {
                            mNextLevel.text = (level + 1).ToString();
                        }

                        if (null != mCurDes)
                        {
                            mCurDes.text = mBuildList[mTabIndex].level_info[level].desc;
                        }
                    }
                    else
                    {
                        if (null != mNextLevel)
                        {
                            mNextLevel.text = level.ToString();
                        }

                        if (null != mCurDes)
                        {
                            mCurDes.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("guild_building_level_top");
                        }

                        mCost.text = "0";
                    }

                }
                else
                {
                    if (null != mNextLevel)
                    {
                        mNextLevel.text = level.ToString();
                    }

                    if (null != mCurDes)
                    {
                        mCurDes.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("guild_building_level_top");
                    }
                    mCost.text = "0";
                }
            }
        }
    }
}

/// <summary>
/// List item for one building tab. It shows the building's name from the config and starts pressed
/// when its index equals mCurBuildIndex. On click it raises GERefreshBuildTask carrying its index
/// for the panel.
/// </summary>
public class GuildBuildTab : UIListItem
{
    private UILabel mTabLabel;
    private ExUITab mTabBtn;
    private List<ZentaRix.PBBuildingTask> mBuildList;
    void Awake()
    {
        mTabBtn = gameObject.GetComponent<ExUITab>();
        if (null != mTabBtn)
        {
            mTabBtn.OnClickHandler = OnSkillTab;
            mTabLabel = ObjectCommon.GetChildUILabel(gameObject, "Label");
        }
    }
    void OnDestroy()
    {
        mTabLabel = null;
        mTabBtn = null;
        mBuildList = null;
    }
    private void OnSkillTab(ExUIWidget sender)
    {
        // The index is attached as parameter 0, which is where OnFlushLevelUpPanel reads it.
        ClientEvent clientEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshBuildTask);
        if (null != clientEvent)
        {
            clientEvent.AddParameter(index);
        }
    }
    /// <summary>
    /// Selects this tab in its list view. It then returns false and shows message 105333 when
    /// GetBuildLevel reports 0 or less; otherwise it returns true. An index outside the list passes
    /// null to GetBuildLevel.
    /// </summary>
    private bool OpenFunHandler()
    {
        listView.SetSelectByIndex(index);
        if (null == mBuildList)
        {
            return false;
        }
        PBBuildingTask pBTask = null;
        if (index < mBuildList.Count && null != mBuildList[index])
        {
            pBTask = mBuildList[index];
        }
        int level = Singleton<GuildManager>.GetInstance().GetBuildLevel(pBTask);
        if (level <= 0)
        {
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("105333");
            return false;
        }
        return true;
    }

    /// <summary>
    /// Keeps the config list for OpenFunHandler, sets the tab label and presses the tab whose index
    /// equals mCurBuildIndex. An item with an index out of range or a null entry keeps its existing
    /// label.
    /// </summary>
    public override void OnInitItem()
    {
        var config = Singleton<GuildManager>.GetInstance().m_GuildConfig;
        if (null == config || null == config.guild_building || null == config.guild_building.building)
        {
            return;
        }
        mBuildList = config.guild_building.building;
        //设置标签文字
        if (mIndex > -1 && mIndex < mBuildList.Count)
        {
            if (null == mBuildList[mIndex])
            {
                return;
            }
            if (null != mTabLabel)
            {
                mTabLabel.text = mBuildList[mIndex].name;
            }
            if (Singleton<GuildManager>.GetInstance().mCurBuildIndex == mIndex && null != mTabBtn)
            {
                mTabBtn.pressed = true;
            }
        }
    }
}
