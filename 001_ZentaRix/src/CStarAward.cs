/*
 * Shows the reward list for one chest and lets the player claim it. The chest is either a
 * chapter's main chest or a road chest inside the current chapter. OnShow parses a list of strings
 * into the chest type, the chapter, road and display indices, and the required region name, then
 * calls FullAwardList. FullAwardList builds CRegionMapManager.rewardList, which is state shared
 * with the manager, and sets the claim button and the title. It then adds one UIChestBox per
 * reward to the list view. Pressing the claim button passes the same indices back to
 * CRegionMapManager.
 */
using UnityEngine;
using T3GameClient;
using System.Collections.Generic;
using Common;
using BellaZo;
using GalsaTix;

public class CStarAward : GameUIPanelBase
{
    private UIButton m_GetBtn;
    private ExUIListViewTest m_AwardList;
    private UILabel m_TitleLabel;
    /// <summary>
    /// Chooses the main-chest or road-chest branch in OnShow, FullAwardList and OnClickGetBtn.
    /// </summary>
    private EChestType m_Type;
    private int m_ChapterIndex;
    private int m_RoadIndex;
    private string m_NeedRegionMap = string.Empty;
    /// <summary>
    /// Requirement flag; the claim button is enabled only when this is true and the chest is not
    /// already reported as claimed.
    /// </summary>
    private bool m_Condition;
    private UILabel m_BtnLabel;
    /// <summary>
    /// One-based number put into the road-chest title; it is set from a zero-based parameter.
    /// </summary>
    private int m_Index;

    void Awake()
    {
         // If the window root is missing, Awake returns and leaves every cached widget null.
         GameObject win = ObjectCommon.GetChild(this.gameObject, "Anchor/Bgwindow", false);
         if (null == win)
         {
             Debug.LogError("can't find win obj in Window");
             return;
         }

         UIButton backBtn = ObjectCommon.GetChildUIButton(win, "Btn0");
         if (null != backBtn)
         {
             EventDelegate.Set(backBtn.onClick, OnClickCloseBtn);
         }

         m_GetBtn = ObjectCommon.GetChildUIButton(win, "Btn1");
         if (null != m_GetBtn)
         {
             EventDelegate.Set(m_GetBtn.onClick, OnClickGetBtn);
             m_BtnLabel = ObjectCommon.GetChildUILabel(m_GetBtn.gameObject, "Label");
         }

         m_AwardList = ObjectCommon.GetChildExUIListViewTest(win, "List/sv/ExUIGrid/ExUIDragPanelContents/lv1");
         m_TitleLabel = ObjectCommon.GetChildUILabel(win, "Title");
    }

    public override void OnRemove()
    {
        m_GetBtn = null;
        m_TitleLabel = null;
        m_Condition = false;
        m_ChapterIndex = 0;
        m_RoadIndex = 0;
        m_BtnLabel = null;
        m_NeedRegionMap = string.Empty;
        m_AwardList.Clear();
    }

    public override void OnShow(object showParam = null)
    {
        // If showParam is not a List<string>, or the list is empty, parsing is skipped and
        // FullAwardList runs with the field values left by the previous show.
        List<string> para = showParam as List<string>;

        if (para != null && para.Count > 0)
        {
            int type = 0;
            if (!int.TryParse(para[0], out type))
            {
                // If the chest type cannot be parsed, the panel is not refilled.
                return;
            }

            m_Type = (EChestType)type;
            if (m_Type == EChestType.EChestType_Main)
            {
                if (para.Count > 1)
                {
                    // int.TryParse writes 0 to the field on failure, so an unparsable chapter
                    // becomes chapter 0.
                    int.TryParse(para[1], out m_ChapterIndex);
                }

                if (para.Count > 2)
                {
                    int.TryParse(para[2], out type);
                    // Only the value 1 clears the flag. For example "0", or a string that does not
                    // parse (type becomes 0), makes m_Condition true.
                    m_Condition = type == 1 ? false : true;
                }

            }
            else
            {
                if (para.Count > 1)
                {
                    // The road layout is [type, road index, chapter index, required region name,
                    // zero-based display index].
                    int.TryParse(para[1], out m_RoadIndex);
                }

                if (para.Count > 2)
                {
                    int.TryParse(para[2], out m_ChapterIndex);
                }

                if (para.Count > 3)
                {
                    m_NeedRegionMap = para[3];
                }

                if (para.Count > 4)
                {
                    int.TryParse(para[4], out type);
                    // For example, "2" gives m_Index 3 for the title.
                    m_Index = type + 1;
                }
            }
        }
        para = null;
        FullAwardList();
    }

    public override void OnClose()
    {

    }

    private void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("star_award_panel");
    }

    /// <summary>
    /// Only sends the claim; the panel's button state and labels change only when FullAwardList
    /// runs again.
    /// </summary>
    void OnClickGetBtn()
    {
        if (m_Type == EChestType.EChestType_Main)
        {
            CRegionMapManager.GetInstance().GetRegionChest((uint)m_ChapterIndex);
        }
        else
        {
            CRegionMapManager.GetInstance().GetRoadChest((uint)m_ChapterIndex, m_RoadIndex);
        }
    }

    void FullAwardList()
    {
        // The current chapter must exist even for the main-chest branch; otherwise nothing is
        // rebuilt and the shared reward list is left untouched.
        CRegionChapterDetail info = CRegionMapManager.GetInstance().GetCurChapter();
        if (info == null)
        {
            return;
        }

        // The shared list is replaced before either branch. If the main branch returns early, the
        // manager holds an empty list and the list view still shows its old rows.
        CRegionMapManager.GetInstance().rewardList = new List<RewarBoxItem>();

        if (m_Type == EChestType.EChestType_Main)
        {
            RegionMapSheet pageSheet1 = SheetManager.GetInstance().GetRegionMapSheet((uint)m_ChapterIndex);
            if (pageSheet1 == null || pageSheet1.RegionChest == null || pageSheet1.RegionChest.RewardList == null)
            {
                return;
            }

            // Null entries in the sheet's reward array are skipped, so rewardList can be shorter
            // than RewardList.Length.
            for (int i = 0; i < pageSheet1.RegionChest.RewardList.Length; i++)
            {
                if (pageSheet1.RegionChest.RewardList[i] == null)
                {
                    continue;
                }

                RewarBoxItem item = new RewarBoxItem();

                item.m_sheetId = SheetManager.GetInstance().GetSheetIDByName(pageSheet1.RegionChest.RewardList[i].Item);
                item.m_ItemStr = pageSheet1.RegionChest.RewardList[i].Item;
                item.m_Count = pageSheet1.RegionChest.RewardList[i].Count;
                CRegionMapManager.GetInstance().rewardList.Add(item);
            }

            bool getFlags  = CRegionMapManager.GetInstance().IsRegionChest((uint)m_ChapterIndex);
            

            if (null != m_GetBtn)
            {
                // For example, not yet claimed and m_Condition true enables the button; a claimed
                // chest disables it whatever the condition is.
                m_GetBtn.isEnabled = (!getFlags && m_Condition);
            }

            if (getFlags)
            {
                if (null != m_BtnLabel)
                {
                    m_BtnLabel.text = StringManagerParser.instance().GetStaticStringVal("GetSure");
                }
            }
            else
            {
                if (null != m_BtnLabel)
                {
                    m_BtnLabel.text = StringManagerParser.instance().GetStaticStringVal("SureBtn");
                }
            }

            m_TitleLabel.text = StringManagerParser.instance().GetStaticStringVal("AllStar");
        }
        else
        {
            // The road index must address an entry in the chapter's chest list; otherwise the
            // method returns before touching the buttons or the list view.
            if (info.ChestList == null || m_RoadIndex >= info.ChestList.Count)
            {
                return;
            }

            // The manager now refers to the same list instance as the chest entry, not to a copy.
            CRegionMapManager.GetInstance().rewardList = info.ChestList[m_RoadIndex].m_RewardList;

            bool getFlags = CRegionMapManager.GetInstance().IsRoadChest((uint)m_ChapterIndex, m_RoadIndex);
            
            if (getFlags)
            {
                if (null != m_BtnLabel)
                {
                    m_BtnLabel.text = StringManagerParser.instance().GetStaticStringVal("GetSure");
                }
            }
            else
            {
                if (null != m_BtnLabel)
                {
                    m_BtnLabel.text = StringManagerParser.instance().GetStaticStringVal("SureBtn");
                }
            }

            uint needSheet = SheetManager.GetInstance().GetSheetIDByName(m_NeedRegionMap);
            // A zero id skips the clearance check, so m_Condition keeps whatever value it already
            // had.
            if (needSheet != 0)
            {
                DungeonDetail difficultyInfo = DungeonManager.GetInstance().GetRegionDetail(needSheet);
                if (difficultyInfo != null) 
                { 
                    // At least one clearance of the required region meets the condition.
                    if (difficultyInfo.ClearanceTimes > 0) 
                    { 
                        m_Condition = true; 
                    }
                    else 
                    { 
                        m_Condition = false; 
                    } 

                    if (difficultyInfo.StaticSheet != null) 
                    { 
                        // The title is only rewritten when the region's static sheet exists. For
                        // example, with m_Index 3 the format string receives 3.
                        m_TitleLabel.text = string.Format(StringManagerParser.instance().GetStaticStringVal("PassRegion"), m_Index);
                    }
                }
            }
           
            if (null != m_GetBtn)
            {
                m_GetBtn.isEnabled = (!getFlags && m_Condition);
            }
        }

        // The road chest's reward list may be null, in which case the list view is not rebuilt.
        if (CRegionMapManager.GetInstance().rewardList == null)
        {
            return;
        }

        if (m_AwardList == null)
        {
            return;
        }

        // The view is cleared first so that repeated shows do not append duplicate rows.
        m_AwardList.Clear();
        for (int j = 0, count = CRegionMapManager.GetInstance().rewardList.Count; j < count; j++)
        {
            UIChestBox itemBox = m_AwardList.AddElmToList<UIChestBox>();
            if (itemBox != null)
            {
                itemBox.SetInfo(CRegionMapManager.GetInstance().rewardList[j]);
            }
        }
    }
	
}
