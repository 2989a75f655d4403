/*
 * Shows the guild building publish panel. On show it fills a list of building entries from the
 * guild config, marking the entry whose type matches the requested type. It then shows either the
 * publish button or a progress bar for a task already running. Clicking an entry updates the name,
 * description, level and a publish cost, scaled by a percentage chosen from how many times the
 * guild has published. The publish button opens the shared confirm window, whose callback sends
 * the level-up request for the current building. The level-up event then switches the panel into
 * progress mode.
 */
using ZentaRix;
using T3GameClient;
using Common;
using UnityEngine;
using System.Collections.Generic;

internal class CGuildBuildingLevelupPanel : GameUIPanelBase
{
    private UILabel m_Name;
    private UILabel m_Details;
    private UILabel m_Level;
    private UILabel m_Money;
    private UILabel m_UpMoney;
    private ExUIListViewTest m_BuildingList;
    private UIButton m_PublishBtn;
    private UISlider m_BuildBar;
    private UILabel m_BuildValue;
    /// <summary>
    /// Building task that a confirmed publish sends. PlushBuildingList sets it to the entry
    /// matching the type, and each entry click replaces it; if no entry matches, it keeps its
    /// earlier value.
    /// </summary>
    private PBBuildingTask m_CurBuilding;
    /// <summary>
    /// Last cost computed in OnClickBuilding and shown in the confirm text. It stays 0 until an
    /// entry is clicked, and it is only updated when the m_UpMoney label exists.
    /// </summary>
    private int m_CurBuildCost;
    /// <summary>
    /// True while the level-up handler is registered, so SetEventListen adds or removes it at most
    /// once per change of state.
    /// </summary>
    private bool mEveListen = false;
    private List<GuildBuilding> m_GuildBuildingList = new List<GuildBuilding>();
    /// <summary>
    /// Type used when OnShow gets no parameter. A parameter overwrites it, and the new value
    /// persists into later shows.
    /// </summary>
    private PBEGuildingBuildingType m_CurBuildingType = PBEGuildingBuildingType.eGuildBuilding_SkillTower;

    void Awake()
    {
        // All widgets live under Anchor/Window. If it is missing, every field stays null and the
        // null checks elsewhere leave the panel inert.
        GameObject trans = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (null == trans)
        {
            return;
        }
        m_Name = ObjectCommon.GetChildUILabel(trans, "title2");
        m_Details = ObjectCommon.GetChildUILabel(trans, "details");
        m_Level = ObjectCommon.GetChildUILabel(trans, "level");
        m_Money = ObjectCommon.GetChildUILabel(trans, "l0value");
        m_UpMoney = ObjectCommon.GetChildUILabel(trans, "l1value");
        m_BuildingList = ObjectCommon.GetChildExUIListViewTest(trans, "list/sv/ExUIGrid/ExUIDragPanelContents/lv1");
        m_PublishBtn = ObjectCommon.GetChildUIButton(trans, "btn4");
        if (null != m_PublishBtn)
        {
            EventDelegate.Set(m_PublishBtn.onClick, OnClickPublishBtn);
        }
        m_BuildBar = ObjectCommon.GetChildUISlider(trans, "Bar");
        if (null != m_BuildBar)
        {
            // The bar starts hidden; PlushInfo or ShowBuildProgress decides whether it appears.
            m_BuildBar.gameObject.SetActive(false);
        }
        m_BuildValue = ObjectCommon.GetChildUILabel(trans, "Bar/Label");
        UIButton closeBtn = ObjectCommon.GetChildUIButton(trans, "btn0");
        if (null != closeBtn)
        {
            EventDelegate.Set(closeBtn.onClick, OnClickClosetn);
        }
    }

    public override void OnShow(object showParam = null)
    {
        if (null != showParam)
        {
            // showParam is unboxed as int before the cast, so a boxed value of another type, such
            // as long, throws InvalidCastException.
            m_CurBuildingType = (PBEGuildingBuildingType)(int)showParam;
        }
        PlushBuildingList(m_CurBuildingType);
        PlushInfo();
        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    /// <summary>
    /// Drops only the labels and the list; the button, bar and bar label references are kept.
    /// </summary>
    public override void OnRemove()
    {
        m_Name = null;
        m_Details = null;
        m_Level = null;
        m_Money = null;
        m_UpMoney = null;
        m_BuildingList = null;
    }

    public override void GetRollbackdata(ref object data)
    {
    }

    /// <summary>
    /// Registers or unregisters OnGuildBuildingLvUp. Calling it with the state it already has
    /// returns at once, so OnShow and OnClose can repeat safely without double registration.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)//开启监听
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildBuildingLvUp, OnGuildBuildingLvUp);
            mEveListen = true;
        }
        else//关闭监听
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildBuildingLvUp, OnGuildBuildingLvUp);
            mEveListen = false;
        }
    }

    /// <summary>
    /// Chooses between publish mode and progress mode from the guild's building data. A task type
    /// of 0 or a due_time at or below zero means no task is running, so the button shows and the
    /// bar hides; otherwise progress is drawn. Nothing changes when the building data, its task or
    /// the cost multiplier list is missing.
    /// </summary>
    public void PlushInfo()
    {
        PBGuildBuilding myBuilding = Singleton<GuildManager>.GetInstance().m_MyGuildBuilding;
        if (null == myBuilding || null == myBuilding.building_task)
        {
            return;
        }
        PBConfigGuild config = Singleton<GuildManager>.GetInstance().m_GuildConfig;
        if (null == config || null == config.guild_building || null == config.guild_building.publish_cost_multiple)
        {
            return;
        }
        if (myBuilding.building_task.type == 0 || myBuilding.due_time <= 0)
        {
            if (null != m_PublishBtn)
            {
                m_PublishBtn.gameObject.SetActive(true);
            }
            if (null != m_BuildBar)
            {
                m_BuildBar.gameObject.SetActive(false);
            }
        }
        else
        {
            ShowBuildProgress(myBuilding.finish_task_count, config.guild_building.finish_times);
        }
    }

    /// <summary>
    /// Switches to progress mode. The bar fill is finishCount divided by finishTimes as floats, so
    /// 3 of 10 gives 0.3 and the text "3/10". The publish button is hidden while progress shows.
    /// </summary>
    private void ShowBuildProgress(int finishCount, int finishTimes)
    {
        if (null != m_BuildBar)
        {
            m_BuildBar.gameObject.SetActive(true);
            m_BuildBar.value = (float)finishCount / (float)finishTimes;
        }
        if (null != m_BuildValue)
        {
            m_BuildValue.text = string.Format("{0}/{1}", finishCount, finishTimes);
        }
        if (null != m_PublishBtn)
        {
            m_PublishBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds the list widget and m_GuildBuildingList in config order, skipping null tasks and
    /// failed item creations. Every entry whose type equals the given type is created selected, and
    /// the last such entry becomes m_CurBuilding.
    /// </summary>
    public void PlushBuildingList(PBEGuildingBuildingType type)
    {
        if (null == m_BuildingList)
        {
            return;
        }
        PBConfigGuild config = Singleton<GuildManager>.GetInstance().m_GuildConfig;
        if (null == config || null == config.guild_building || null == config.guild_building.building)
        {
            return;
        }
        // Both lists are cleared together, so OnClickBuilding only deselects items that are on
        // screen now.
        m_GuildBuildingList.Clear();
        m_BuildingList.Clear();
        List<PBBuildingTask> buildings = config.guild_building.building;
        for (int i = 0; i < buildings.Count; i++)
        {
            PBBuildingTask task = buildings[i];
            if (null == task)
            {
                continue;
            }
            GuildBuilding item = m_BuildingList.AddElmToList<GuildBuilding>();
            if (null == item)
            {
                continue;
            }
            bool selected = task.type == (int)type;
            if (selected)
            {
                m_CurBuilding = task;
            }
            // OnClickBuilding is handed to each item as its click callback.
            item.SetInfo(task, selected, OnClickBuilding);
            m_GuildBuildingList.Add(item);
        }
        m_BuildingList.Move2Top();
    }

    /// <summary>
    /// Handles an entry click. It hides the selection on every entry of another type, then fills
    /// the name, description, guild money, level and scaled publish cost. It returns early, after
    /// the text fields are set, if the guild building data or the multiplier list is missing.
    /// </summary>
    private void OnClickBuilding(PBBuildingTask buildingTask)
    {
        if (null == buildingTask)
        {
            return;
        }
        for (int i = 0; i < m_GuildBuildingList.Count; i++)
        {
            GuildBuilding item = m_GuildBuildingList[i];
            if (null == item || null == item.m_BuildingTask)
            {
                continue;
            }
            if (item.m_BuildingTask.type != buildingTask.type)
            {
                item.HideSelect();
            }
        }
        m_CurBuilding = buildingTask;
        if (null != m_Details)
        {
            m_Details.text = buildingTask.desc;
        }
        if (null != m_Name)
        {
            m_Name.text = buildingTask.name;
        }
        GuildManager guildMgr = Singleton<GuildManager>.GetInstance();
        if (null != m_Money)
        {
            m_Money.text = guildMgr.m_MyGuildDetail.guild_money.ToString();
        }
        PBGuildBuilding myBuilding = guildMgr.m_MyGuildBuilding;
        if (null == myBuilding)
        {
            return;
        }
        PBConfigGuild config = guildMgr.m_GuildConfig;
        if (null == config || null == config.guild_building || null == config.guild_building.publish_cost_multiple)
        {
            return;
        }
        // 发布次数对应的花费倍率(百分比)
        int multiple = 100;
        // The first range containing publish_count wins, and both ends are inclusive. For example,
        // publish_count 3 with ranges 0–2 at 100 and 3–5 at 150 gives 150; a count in no range
        // keeps 100.
        for (int i = 0; i < config.guild_building.publish_cost_multiple.Count; i++)
        {
            var costMultiple = config.guild_building.publish_cost_multiple[i];
            if (null == costMultiple)
            {
                continue;
            }
            if (myBuilding.publish_count >= costMultiple.start_times && myBuilding.publish_count <= costMultiple.end_times)
            {
                multiple = costMultiple.multiple;
                break;
            }
        }
        PBBuilding building = GetBuilding(buildingTask.type);
        // A building the guild does not have counts as level 0, so the level-0 cost row is used.
        int level = (null == building) ? 0 : building.level;
        if (null != m_Level)
        {
            m_Level.text = "Lv." + level;
        }
        int cost = 0;
        // The cost stays 0 when no level_info row has this level.
        for (int i = 0; i < buildingTask.level_info.Count; i++)
        {
            if (null == buildingTask.level_info[i])
            {
                continue;
            }
            if (buildingTask.level_info[i].level == level)
            {
                cost = buildingTask.level_info[i].cost_guild_contri;
                break;
            }
        }
        if (null != m_UpMoney)
        {
            // Scales the cost by multiple percent and rounds up: 105 contribution at 150 gives
            // 157.5, shown as 158.
            cost = Mathf.CeilToInt(cost * multiple * 0.01f);
            // m_CurBuildCost is refreshed only inside this block, so without the m_UpMoney label
            // the confirm text keeps the older cost.
            m_CurBuildCost = cost;
            m_UpMoney.text = cost.ToString();
            if (cost > guildMgr.m_MyGuildDetail.guild_money)
            {
                m_UpMoney.color = PkgSetting.LackRed;
            }
            else
            {
                m_UpMoney.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Returns the first of the guild's own building records with this type, or null when there is
    /// none or the data is missing.
    /// </summary>
    private PBBuilding GetBuilding(int type)
    {
        PBGuildBuilding myBuilding = Singleton<GuildManager>.GetInstance().m_MyGuildBuilding;
        if (null == myBuilding || null == myBuilding.buildings)
        {
            return null;
        }
        for (int i = 0; i < myBuilding.buildings.Count; i++)
        {
            if (null == myBuilding.buildings[i])
            {
                continue;
            }
            if ((int)myBuilding.buildings[i].type == type)
            {
                return myBuilding.buildings[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Fills the shared confirm manager's text with m_CurBuildCost, sets OnConfirmPublish as its
    /// callback and then shows affirm_panel. The request is only sent from that callback.
    /// </summary>
    private void OnClickPublishBtn()
    {
        AffrimManager affrimMgr = Singleton<AffrimManager>.GetInstance();
        affrimMgr.WarningWords = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ConfirmPublishGuildBuildTask"), m_CurBuildCost);
        affrimMgr.OnAffirmed = OnConfirmPublish;
        GameUIManager.instance.ShowWindow("affirm_panel", true);
    }

    private void OnConfirmPublish()
    {
        if (null == m_CurBuilding)
        {
            return;
        }
        // The panel itself does not change here; it switches to progress mode only when a
        // GEGuildBuildingLvUp event arrives.
        LorvoNor.MsgGuild.SendGuildBuildingLvUpRequest((PBEGuildingBuildingType)m_CurBuilding.type);
    }

    private void OnClickClosetn()
    {
        GameUIManager.instance.CloseWindowToRollback("guild_building_levelup_panel");
    }

    /// <summary>
    /// Reads event parameter 0 as the level-up response and shows its finish_task_count against the
    /// configured finish_times. It ignores events with no response or no building.
    /// </summary>
    private void OnGuildBuildingLvUp(ClientEvent eve)
    {
        if (null == eve)
        {
            return;
        }
        PBBuildingLvUpResponse response = eve.GetParameter<PBBuildingLvUpResponse>(0);
        if (null == response || null == response.building)
        {
            return;
        }
        PBConfigGuild config = Singleton<GuildManager>.GetInstance().m_GuildConfig;
        if (null == config || null == config.guild_building || null == config.guild_building.building)
        {
            return;
        }
        ShowBuildProgress(response.finish_task_count, config.guild_building.finish_times);
    }
}
