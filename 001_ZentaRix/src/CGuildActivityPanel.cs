/*
 * Drives the guild activity window: a list of BActiveItem rows built from ActivityManager's guild
 * list, a detail area for the selected activity, up to three reward slots and an enter button.
 * OnShow restores the last selected activity by its sheet name, subscribes to client events and
 * rebuilds the list. Selecting a row raises an activity-changed event whose handler fills the
 * details and records the selection in GuildManager. For a guild boss that appears in
 * GuildManager's closed list, the enter button asks to open it after a cost confirmation;
 * otherwise it applies normally. Boss open and end events recompute that state and rebuild the
 * list.
 */
using System;
using Common;
using BellaZo;
using T3GameClient;
using ZentaRix;
using UnityEngine;
using System.Collections.Generic;

class CGuildActivityPanel : GameUIPanelBase
{
    private UILabel m_ActiveDes;
    private UIButton m_EnterBtn;
    private UILabel m_Label;
    /// <summary>
    /// Number of reward slots; Awake looks for children named it0 to it2, and FlushAward fills at
    /// most this many.
    /// </summary>
    private const int MAXNUM = 3;
    private UIGameItemEx2[] m_AwardList = new UIGameItemEx2[MAXNUM];
    private UIListView m_ActivityList;
    /// <summary>
    /// Tracks whether the three event handlers are registered, so SetEventListen can be called
    /// repeatedly without registering or removing twice.
    /// </summary>
    private bool mEveListen = false;
    /// <summary>
    /// Activity shown in the detail area; set on show from GuildManager's stored sheet name and
    /// replaced by each activity-changed event.
    /// </summary>
    private ActivityEntrySheet m_CurrentActivitySheet = null;
    /// <summary>
    /// True when the current boss activity is not in GuildManager's closed boss list; false makes
    /// the enter button open the boss instead of applying.
    /// </summary>
    private bool m_BossState = true;
    private UILabel mActiveName;
    /// <summary>
    /// Set when the current activity's counter type is the guild boss type; enter takes the boss
    /// path only when this is true and m_BossState is false.
    /// </summary>
    private bool m_IsBoss = false;
    private UILabel m_ActiveTime;


    void Awake()
    {
        GameObject win = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if (win != null)
        {
            m_ActivityList = ObjectCommon.GetChildComponent<UIListView>(win, "list/ListView");
            this.mActiveName = ObjectCommon.GetChildUILabel(win, "Label3");
            m_ActiveDes = ObjectCommon.GetChildUILabel(win, "Label4");
            m_ActiveTime = ObjectCommon.GetChildUILabel(win, "Lable2");
            GameObject item = null;
            for (int i = 0; i < MAXNUM; ++i)
            {
                item = ObjectCommon.GetChild(win, "it" + i);
                if (null != item)
                {
                    // The slot component is added at runtime to each found child; a missing child
                    // leaves a null slot that the other methods skip.
                    m_AwardList[i] = item.AddComponent<UIGameItemEx2>();
                }
            }

            m_EnterBtn = ObjectCommon.GetChildUIButton(win, "Btn0");
            if (null != m_EnterBtn)
            {
                EventDelegate.Set(m_EnterBtn.onClick, OnClickEnter);
                m_Label = ObjectCommon.GetChildUILabel(m_EnterBtn.gameObject, "l1");
            }
        }
    }

    public override void OnShow(object showParam = null)
    {
        // Restores the previously selected activity; when the name matches no sheet this is null
        // and the list selects its first row.
        m_CurrentActivitySheet = SheetManager.Instance.GetActivityEntrySheet(GuildManager.Instance.m_SelectActivityGuildSheetName);
        SetEventListen(true);
        PlushUIListView();
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        this.m_ActivityList = null;
        m_EnterBtn = null;
        this.m_Label = null;
        this.m_ActiveDes = null;
        this.m_CurrentActivitySheet = null;
        this.m_ActiveTime = null;
        // Slots are cleared before the array entries are nulled, since Array.Clear only drops the
        // references.
        for (int i = 0; i < MAXNUM; ++i)
        {
            if (this.m_AwardList[i] == null)
                continue;
            this.m_AwardList[i].Clear();
        }
        Array.Clear(this.m_AwardList, 0, MAXNUM);
        this.mActiveName = null;
    }

    public override void GetRollbackdata(ref object data)
    {

    }

    void SetEventListen(bool bListen)
    {
        // Repeating the current state is ignored.
        if(bListen == this.mEveListen)
        {
            return;
        }
        if(bListen)
        {
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEGActiveItemChanged, ActiveItemChange);
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEGuildBossOpen, GuildBossOpenEvent);
            // Boss open and boss end share one handler, since both only need the closed-boss state
            // recomputed and the list refreshed.
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEGuildBossEnd, GuildBossOpenEvent);
            mEveListen = true;
        }
        else
        {
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEGActiveItemChanged, ActiveItemChange);
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEGuildBossOpen, GuildBossOpenEvent);
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEGuildBossEnd, GuildBossOpenEvent);
            mEveListen = false;
        }
    }
    //刷新公会活动ListView
    void PlushUIListView()
    {
        if (null == this.m_ActivityList)
        {
            return;
        }
        // The list is cleared and rebuilt from scratch, one BActiveItem per guild list entry, so
        // row counters are refreshed on every call.
        m_ActivityList.Clear();

        List<ActiveItemConf> dailyList = ActivityManager.Instance.m_GuildList;

        if (null == dailyList || 0 == dailyList.Count)
        {
            return;
        }

        this.m_ActivityList.AddItem<BActiveItem>(dailyList.Count, false);

        // A row whose index equals the list's selected index raises the activity-changed event
        // from its OnInitItem, which fills the detail area through ActiveItemChange.
        if (null == m_CurrentActivitySheet)
        {
            m_ActivityList.SetSelectByIndex(0);
        }
        else
        {
            for (int i = 0; i < dailyList.Count; ++i)
            {
                // Rows are matched by the entry's sheet name; if none matches, no row is scrolled
                // to or selected.
                if (null != dailyList[i] &&
                    dailyList[i].m_AcItem.m_ActSheetName == this.m_CurrentActivitySheet.sheetID.Name)
                {
                    this.m_ActivityList.MoveTo(i, true);
                    m_ActivityList.SetSelectByIndex(i);
                    break;
                }
            }
        }
    }

    void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("guild_rank_panel");
    }

    void OnClickEnter()
    {
        // The boss path applies only to a boss activity that is currently closed; open bosses and
        // other activities fall through to a normal apply.
        if (m_IsBoss && !m_BossState)
        {
            if (null == GuildManager.Instance.m_MyGuildMember)
            {
                return;
            }
            // Members with the normal post may not open a guild boss and get a message instead.
            if (GuildManager.Instance.m_MyGuildMember.post == PBEGuildMemberPost.eGMP_Normal)
            {
                MessageCodeMgr.Instance.ShowMessage("donthaveextentofpower");
                return;
            }
            OnClickBoss();
            return;
        }

        if (null == this.m_CurrentActivitySheet)
        {
            return;
        }

        ActivityManager.Instance.BeginApply(m_CurrentActivitySheet, 0);
    }

    void OnClickBoss()
    {
        int openCost = 0;
        int useOpenTime = 0;

        PBGuildBossCfg pBGuildBossCfg = GuildManager.Instance.m_PBGuildBossCfg;
        if (pBGuildBossCfg == null || pBGuildBossCfg.guild_boss == null || pBGuildBossCfg.guild_boss.Count <= 0)
        {
            return;
        }
        PBGBossCfg cPBGBossCfg = null;
        // The boss config is found by a dungeon_id equal to the activity's counter parameter;
        // without a match or without cost entries, no confirmation is shown.
        for(int i = 0; i < pBGuildBossCfg.guild_boss.Count;++i)
        {
            if (pBGuildBossCfg.guild_boss[i] == null)
            {
                continue;
            }
            if (pBGuildBossCfg.guild_boss[i].dungeon_id == m_CurrentActivitySheet.GetCounterParam())
            {
                cPBGBossCfg = pBGuildBossCfg.guild_boss[i];
                break;
            }
        }
        if (cPBGBossCfg == null || cPBGBossCfg.open_cost == null || cPBGBossCfg.open_cost.Count <= 0)
        {
            return;
        }

        // The cost is open_cost indexed by how many times this boss has been opened, clamped to
        // the last entry. With three cost entries, open_count 1 uses entry 1 and open_count 5 uses
        // entry 2. With no record for this boss, the first entry is used.
        PBGuildBoss mPBGuildBoss =  GuildManager.Instance.m_PBGuildBoss;
        if (mPBGuildBoss == null || mPBGuildBoss.info == null || mPBGuildBoss.info.Count <= 0)
        {
            // 没有挑战记录按第一次计算
            useOpenTime = 0;
            openCost = cPBGBossCfg.open_cost[useOpenTime].guild_money;
        }
        else
        {
            openCost = cPBGBossCfg.open_cost[0].guild_money;
            for(int i = 0; i < mPBGuildBoss.info.Count; ++i)
            {
                if (mPBGuildBoss.info[i] == null)
                {
                    continue;
                }
                if (mPBGuildBoss.info[i].dungeon_sheet == m_CurrentActivitySheet.GetCounterParam())
                {
                    if (mPBGuildBoss.info[i].open_count >= cPBGBossCfg.open_cost.Count)
                    {
                        openCost = cPBGBossCfg.open_cost[cPBGBossCfg.open_cost.Count - 1].guild_money;
                    }
                    else
                    {
                        openCost = cPBGBossCfg.open_cost[mPBGuildBoss.info[i].open_count].guild_money;
                    }
                    break;
                }
            }
        }

        // The confirmation text gets the cost as its format argument, and confirming calls
        // OnClickOpenBoss.
        AffrimManager.Instance.WarningWords = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("OpenGuildBoss"), openCost);
        AffrimManager.Instance.OnAffirmed = OnClickOpenBoss;
        GameUIManager.instance.ShowWindow("affirm_panel");
    }

    void OnClickOpenBoss()
    {
        // The open request is keyed by the activity's counter parameter, the same value used to
        // find the boss config.
        LorvoNor.MsgGuild.SendOpenGuildBossRequest(m_CurrentActivitySheet.GetCounterParam());
    }

    void GuildBossOpenEvent(ClientEvent eve)
    {
        // Recomputes the boss state the same way as ActiveItemChange; it needs
        // m_CurrentActivitySheet to be set, which OnShow or a selection provides.
        this.m_IsBoss = false;
        if (m_CurrentActivitySheet.GetCounterType() == ToolTable.CounterType.CTDuildBoss)
        {
            m_IsBoss = true;
            List<uint> cCloseBossList = GuildManager.Instance.m_CloseBossList;
            // With no closed list, the method returns before rebuilding the list.
            if (cCloseBossList == null)
            {
                return;
            }
            string sheetBossName = m_CurrentActivitySheet.GetCounterParam();
            // The counter parameter is a sheet name, converted to an ID so it can be compared with
            // the closed list's IDs.
            uint sheetBossID = SheetManager.Instance.GetSheetIDByName(sheetBossName);
            m_BossState = true;
            for (int i = 0; i < cCloseBossList.Count; ++i)
            {
                if (cCloseBossList[i] == sheetBossID)
                {
                    m_BossState = false;
                    break;
                }
            }
            if (m_BossState)
            {
                if (null != m_Label)
                    m_Label.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("SummonBoss_Enter");
            }
            else
            {
                if (null != m_Label)
                    m_Label.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("MEET_OPEN");
            }
        }
        // Rebuilding the list refreshes each row's boss counts and reselects the current activity.
        PlushUIListView();
    }

    void ActiveItemChange(ClientEvent eve)
    {
        // The event must carry the entry sheet as parameter 0, as BActiveItem.OnClickEntryBtn adds
        // it.
        if (null == eve || eve.GetParametersCout() < 1)
        {
            return;
        }
        ActivityEntrySheet entrySheet = null;

        eve.GetParameter<ActivityEntrySheet>(ref entrySheet, 0);

        if (null == entrySheet)
        {
            return;
        }

        if (null != entrySheet.sheetID)
        {
            // Storing the name lets the next OnShow reselect this activity.
            GuildManager.Instance.m_SelectActivityGuildSheetName = entrySheet.sheetID.Name;
        }

        this.m_CurrentActivitySheet = entrySheet;

        if (null != m_ActiveDes)
        {
            m_ActiveDes.text = entrySheet.GetDescription();
        }

        if (null != this.mActiveName)
        {
            this.mActiveName.text = entrySheet.GetName();
        }

        if (null != this.m_ActiveTime)
        {
            this.m_ActiveTime.text = ActivityManager.Instance.GetActivityOpenTime(entrySheet);
        }

        FlushAward(this.m_AwardList, entrySheet);

        // The boss state is derived per selection; the early return on a missing closed list
        // leaves m_BossState at its previous value.
        m_IsBoss = false;
        if(entrySheet.GetCounterType() == ToolTable.CounterType.CTDuildBoss)
        {
            m_IsBoss = true;
            List<uint> cCloseBossList = GuildManager.Instance.m_CloseBossList;
            if(cCloseBossList == null)
            {
                return;
            }
            string sheetBossName = m_CurrentActivitySheet.GetCounterParam();
            uint sheetBossID = SheetManager.Instance.GetSheetIDByName(sheetBossName);
            m_BossState = true;
            for(int i = 0; i < cCloseBossList.Count; ++i)
            {
                if(cCloseBossList[i] == sheetBossID)
                {
                    m_BossState = false;
                    break;
                }
            }
            if(m_BossState)
            {
                if(null != m_Label)
                    m_Label.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("SummonBoss_Enter");
            }
            else
            {
                if (null != m_Label)
                    m_Label.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("MEET_OPEN");
            }
        }
    }

    void FlushAward(UIGameItemEx2[] items, ActivityEntrySheet entrySheet)
    {
        if (null == items || null == entrySheet)
        {
            return;
        }

        string[] awardItemNames = entrySheet.GetAwardSheetNames();

        if (null == awardItemNames)
        {
            return;
        }

        int i = 0;

        // Only min(award names, slots) slots are filled: two names fill slots 0 and 1 and hide
        // slot 2, while five names fill all three and ignore the rest.
        int max = Mathf.Min(awardItemNames.Length, items.Length);

        for (; i < max; ++i)
        {
            // A slot with an empty name keeps whatever it showed before, since only slots past max
            // are hidden.
            if (string.IsNullOrEmpty(awardItemNames[i]))
            {
                continue;
            }

            ItemSheet itemSheet = SheetManager.Instance.GetItemSheet(awardItemNames[i]);

            if (null != items[i])
            {
                items[i].gameObject.SetActive(true);
                items[i].SetSheet(itemSheet);
            }
        }

        // Continues from where the fill loop stopped and hides every remaining slot.
        for (; i < items.Length; ++i)
        {
            if (null == items[i])
            {
                continue;
            }
            items[i].gameObject.SetActive(false);
        }
    }
}
