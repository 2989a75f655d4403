/*
 * Renders one row of the guild activity list from ActivityManager's guild list at the row's index,
 * and reports a click on it as an activity-changed client event. Awake caches the row's child
 * widgets and wires the click. OnInitItem looks up the activity entry sheet for the row and fills
 * in the name, open level, award text, a done/total counter and an icon. The icon's atlas is
 * loaded later through a callback when it is not ready. The row whose index is the list's selected
 * index re-raises its click, so the listening panel shows that activity's details after every
 * rebuild.
 */
using System;
using System.Collections.Generic;
using BellaZo;
using T3GameClient;
using ToolTable;
using UnityEngine;

public class BActiveItem : UIListItem
{
    UILabel m_Name;
    UILabel m_level;
    UILabel m_AwardDes;
    UILabel m_Num;
    UISprite m_Icon;
    GameObject m_Select;
    string m_BgAtlasName = string.Empty;
    string m_BgSpriteName = string.Empty;
    /// <summary>
    /// Original color of the level label, captured in Awake and passed to
    /// ActivityManager.SetLevelLabel on each init.
    /// </summary>
    Color m_LevelColor;
    /// <summary>
    /// Shared reference to ActivityManager's guild list, set in OnInitItem; the click handler reads
    /// it, so OnInitItem must have run first.
    /// </summary>
    private List<ActiveItemConf> guildList = null;

    void Awake()
    {
        m_level = ObjectCommon.GetChildUILabel(gameObject, "Label2");

        if(null != this.m_level)
        {
            // The color is captured before the label is hidden; whether it is shown again is left
            // to SetLevelLabel.
            this.m_LevelColor = this.m_level.color;
            this.m_level.gameObject.SetActive(false);
        }

        m_Icon = ObjectCommon.GetChildUISprite(gameObject, "bg1");
        m_Name = ObjectCommon.GetChildUILabel(gameObject, "Label1");
        m_AwardDes = ObjectCommon.GetChildUILabel(gameObject, "Label4");
        m_Num = ObjectCommon.GetChildUILabel(gameObject, "Label3");
        m_Select = ObjectCommon.GetChild(gameObject, "select");
        if (null != m_Select)
        {
            m_Select.SetActive(false);
        }
        UIButton btn = gameObject.GetComponent<UIButton>();
        if (null != btn)
        {
            // Set replaces any existing onClick handlers, so a click only selects the row and
            // raises the event.
            EventDelegate.Set(btn.onClick, OnClickEntryBtn);
        }

    }

    void OnDestroy()
    {
        m_Name = null;
        m_level = null;
        m_AwardDes = null;
        m_Num = null;
        m_Icon = null;
        m_Select = null;
    }
    public override void SetSelect(bool state)
    {
        if (null != m_Select)
        {
            m_Select.SetActive(state);
        }
    }

    public override void OnInitItem()
    {
        guildList = ActivityManager.Instance.m_GuildList;
        if (null == guildList)
        {
            return;
        }
        // A row whose index falls outside the current guild list keeps its previous contents.
        if (mIndex > -1 && mIndex < guildList.Count)
        {
            if (null == guildList[mIndex])
            {
                return;
            }
            ActivityEntrySheet entrySheet = SheetManager.Instance.GetActivityEntrySheet(guildList[mIndex].m_AcItem.m_ActSheetName);
            if (null == entrySheet)
            {
                return;
            }

            if (null != m_Name)
            {
                m_Name.text = string.Format("[b]{0}[/b]",entrySheet.GetName());
            }

            uint dungeonID = entrySheet.sheetID.ID;

            int openLevel = ActivityManager.Instance.GetActiveOpenLevel(dungeonID);

            ActivityManager.Instance.SetLevelLabel(m_level, openLevel, m_LevelColor);

            if (null != m_AwardDes)
            {
                m_AwardDes.text = entrySheet.GetAwardName();
            }

            // Done and total counts are keyed by the resolved dungeon sheet and the entry's
            // counter type.
            uint dungeonSheet = ActivityManager.Instance.GetDungeonSheetId(entrySheet, -1);
            int doneTime = TimeManager.Instance.GetDoneTime(dungeonSheet, entrySheet.GetCounterType());
            int totalTime = TimeManager.Instance.GetTotalTime(dungeonSheet, entrySheet.GetCounterType());


            if (null != m_Num)
            {
                // Guild boss entries use server boss data instead of TimeManager counts. The done
                // part is open_count from the first boss record whose dungeon_sheet equals the
                // entry's counter parameter. The total is the count from the boss config row
                // matching the player's guild level. For example, guild level 3, a config row
                // {guild_level 3, count 2} and one opening shows 1/2. Missing data on either side
                // yields 0.
                if (entrySheet.GetCounterType() == CounterType.CTDuildBoss)
                {
                    int cBossTime = 0;
                    ZentaRix.PBGuildBoss cPBGuildBoss = GuildManager.Instance.m_PBGuildBoss;
                    if (cPBGuildBoss == null || cPBGuildBoss.info == null || cPBGuildBoss.info.Count <= 0)
                    {
                        cBossTime = 0;
                    }
                    else
                    {
                        for (int i = 0; i < cPBGuildBoss.info.Count; ++i)
                        {
                            if (cPBGuildBoss.info[i] == null)
                            {
                                continue;
                            }
                            if (cPBGuildBoss.info[i].dungeon_sheet == entrySheet.GetCounterParam())
                            {
                                cBossTime = cPBGuildBoss.info[i].open_count;
                                break;
                            }
                        }
                    }

                    int totalCount = 0;
                    ZentaRix.PBGuildBossCfg cPBGuildBossCfg = GuildManager.Instance.m_PBGuildBossCfg;
                    ZentaRix.PBGuildSummary cPBGuildSummary = GuildManager.Instance.m_MyGuildSummary;
                    if (cPBGuildSummary == null || cPBGuildBossCfg == null || cPBGuildBossCfg.open_count == null || cPBGuildBossCfg.open_count.Count <= 0)
                    {
                        totalCount = 0;
                    }
                    else
                    {
                        for (int i = 0; i < cPBGuildBossCfg.open_count.Count; ++i)
                        {
                            if (cPBGuildBossCfg.open_count[i] == null)
                            {
                                continue;
                            }
                            if (cPBGuildBossCfg.open_count[i].guild_level == cPBGuildSummary.guild_level)
                            {
                                totalCount = cPBGuildBossCfg.open_count[i].count;
                                break;
                            }
                        }
                    }
                    m_Num.text = string.Format("{0}/{1}", cBossTime, totalCount);
                }
                else
                {
                    // A negative total means no limit and shows the static unlimited text instead
                    // of a fraction.
                    if (totalTime < 0)
                    {
                        m_Num.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("ActivityTimesNoLimmit");
                    }
                    else
                    {
                        m_Num.text = string.Format("{0}/{1}", doneTime, totalTime);
                    }
                }
            }

            if (null != m_Select)
            {
                m_Select.SetActive(doneTime >= totalTime && totalTime > 0);
            }

            // Stored so OnAtlasLoaded can apply the sprite when the atlas finishes loading after
            // this call returns.
            m_BgAtlasName = entrySheet.GetPicAtlas();
            m_BgSpriteName = entrySheet.GetPicIconName();

            if (null != m_Icon)
            {
                // When no atlas is returned right away, the sprite is set later by OnAtlasLoaded,
                // which is handed to the loader as the callback.
                UIAtlas atlas = UIResourceManager.instance.GetAtlasResource(entrySheet.GetPicAtlas(), m_Icon, OnAtlasLoaded);

                if (null != atlas)
                {
                    m_Icon.atlas = atlas;
                    m_Icon.spriteName = entrySheet.GetPicIconName();
                }
            }

            // Re-running the click for the selected row raises the activity-changed event, so the
            // panel's detail area follows the selection after the list is rebuilt.
            if (mIndex == mSelectIndex)
            {
                SetSelect(true);
                OnClickEntryBtn();
            }
            else
            {
                SetSelect(false);
            }
        }
    }

    void OnAtlasLoaded(WWWLoaderBatch loader)
    {
        // Re-requests the atlas by the stored name, this time without a callback, and applies the
        // stored sprite name.
        UIAtlas atlas = UIResourceManager.instance.GetAtlasResource(m_BgAtlasName, m_Icon);

        if (null != atlas)
        {
            m_Icon.atlas = atlas;
            m_Icon.spriteName = m_BgSpriteName;
        }
    }

    void OnClickEntryBtn()
    {
        // Selecting through the list view first moves the highlight to this row. The event then
        // carries the entry sheet to CGuildActivityPanel.ActiveItemChange, which reads it as
        // parameter 0.
        base.listView.SetSelectByIndex(mIndex);
        if (base.index < guildList.Count && guildList[base.index] != null)
        {
            ActivityEntrySheet entrySheet = SheetManager.Instance.GetActivityEntrySheet(guildList[mIndex].m_AcItem.m_ActSheetName);
            if (null == entrySheet)
            {
                return;
            }
            ClientEvent eve = ClientEventManager.Instance.AddEvent(Common.GameEventID.GEGActiveItemChanged);

            if (null != eve)
            {
                eve.AddParameter(entrySheet);
            }
        }
    }
}
