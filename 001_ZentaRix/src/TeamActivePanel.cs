/*
 * Drives the team-activity panel: a list of matchable activities on one side and, on the other,
 * details of the activity currently being matched, with invite-friend and begin-match buttons.
 * Awake caches child widgets and registers OnMatchActFlush for match-refresh events; OnDestroy
 * unregisters it. The event writes the static Select_DungeonId and, if the panel is active, calls
 * FlushMatchAct. Flush rebuilds the list and then restores the match state from Select_DungeonId
 * through SetCurMatchAct. m_CurEntrySheet and m_DiffIndex are the shared state: both refresh paths
 * set them, then call ShowMatchInfo, which hides the detail panel when the sheet is null.
 */
using System.Collections.Generic;

using Common;
using T3GameClient;
using BellaZo;
using LorvoNor;

using UnityEngine;

public class TeamActivePanel : MonoBehaviour
{
    /// <summary>
    /// Cost-item container (p0/costitem), hidden by ShowMatchInfo when the activity has no cost
    /// item.
    /// </summary>
    private GameObject mItGo = null;
    private UILabel mCostDesLabel = null;
    private UILabel mCostLabel = null;
    private UILabel mMatchingTimeLabel = null;
    private UILabel mLevelLabel = null;
    private UILabel mMatchingNameLabel = null;
    private UILabel mNoActivityLabel = null;
    /// <summary>
    /// Detail panel p0; HideMatchInfo always shows it in the opposite state to mNoActivityLabel.
    /// </summary>
    private GameObject mHaveActivityGo = null;
    private UIListView mListViewActivities = null;
    private UIIconBaseEx mActivityBase = null;
    private UIGameItemEx2 mCostItem = null;

    /// <summary>
    /// Difficulty passed to BeginBattle, the friend invite and the cost lookup; SetCurMatchAct sets
    /// it to -1 when the stored dungeon is not matching.
    /// </summary>
    private int m_DiffIndex = 0;
    /// <summary>
    /// Entry sheet of the activity being matched; null means none, so ShowMatchInfo hides the
    /// details and the invite handler does nothing.
    /// </summary>
    private ActivityEntrySheet m_CurEntrySheet = null;

    /// <summary>
    /// Text colour passed to SetLevelLabel when the level is shown.
    /// </summary>
    Color m_NormalColor = new Color(0.21568628f, 0.12941177f, 0.039215688f);

    /// <summary>
    /// Static, so every instance shares it; OnMatchActFlush updates it even while this panel is
    /// hidden, and a later Flush reads it back.
    /// </summary>
    public static uint Select_DungeonId = 0;      // 角色选择的活动id （0表示取消选择）

    void Awake()
    {
        // Created here only if missing, so the sprite below always has an icon wrapper to attach
        // to.
        if (mActivityBase == null)
        {
            mActivityBase = new UIIconBaseEx();
        }
        mActivityBase.SetSprite(ObjectCommon.GetChildUISprite(this.gameObject, "icon"));

        // Each lookup may return null, and later code checks every widget before using it.
        mCostItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(this.gameObject, "p0/costitem/it");
        mHaveActivityGo = ObjectCommon.GetChild(this.gameObject, "p0", false);
        mItGo = ObjectCommon.GetChild(this.gameObject, "p0/costitem", false);
        mLevelLabel = ObjectCommon.GetChildUILabel(this.gameObject, "p0/lv");
        mNoActivityLabel = ObjectCommon.GetChildUILabel(this.gameObject, "l4");
        mMatchingNameLabel = ObjectCommon.GetChildUILabel(this.gameObject, "p0/l1");
        mMatchingTimeLabel = ObjectCommon.GetChildUILabel(this.gameObject, "p0/l3");
        mCostLabel = ObjectCommon.GetChildUILabel(this.gameObject, "p0/costitem/it/l_num");
        mCostDesLabel = ObjectCommon.GetChildUILabel(this.gameObject, "p0/costitem/it/l4");
        if (mCostLabel != null)
        {
            // Cost text starts empty; ShowMatchInfo fills it only when the activity has a cost
            // item.
            mCostLabel.text = string.Empty;
        }

        mListViewActivities = ObjectCommon.GetChildUIListView(this.gameObject, "list/ListView");

        UIButton callFriendBtn = ObjectCommon.GetChildUIButton(this.gameObject, "p0/btn0");
        if (callFriendBtn != null)
        {
            // EventDelegate.Set replaces any handlers already on the button instead of adding
            // another.
            EventDelegate.Set(callFriendBtn.onClick, OnClickCallFriendBtn);
        }

        UIButton beginGbnt = ObjectCommon.GetChildUIButton(this.gameObject, "p0/btn1");
        if (beginGbnt != null)
        {
            EventDelegate.Set(beginGbnt.onClick, OnClickBeginBattleBtn);
        }

        // 匹配活动刷新回调
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GERefreshMatchAct, OnMatchActFlush);
    }

    void OnDestroy()
    {
        // Removes the handler added in Awake, so the event manager stops calling this component
        // after it is destroyed.
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GERefreshMatchAct, OnMatchActFlush);
    }

    /// <summary>
    /// 开始匹配按钮
    /// </summary>
    void OnClickBeginBattleBtn()
    {
        // 开始匹配
        ActivityManager.GetInstance().BeginBattle(m_CurEntrySheet, m_DiffIndex);
    }

    /// <summary>
    /// 邀请好友
    /// </summary>
    private void OnClickCallFriendBtn()
    {
        // With no activity being matched there is no dungeon to invite a friend to.
        if (m_CurEntrySheet == null)
        {
            return;
        }

        uint dungeonId = ActivityManager.GetInstance().GetDungeonSheetId(m_CurEntrySheet, m_DiffIndex);
        // The dungeon id comes from the sheet plus the current difficulty; the counter type is
        // sent as a uint together with the display name.
        TeamManager.GetInstance().SendFriend(dungeonId, (uint)(m_CurEntrySheet.GetCounterType()), m_CurEntrySheet.GetName());
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    public void Flush()
    {
        // 刷新左侧活动列表
        ShowDailyActivity();
        // 活动匹配刷新
        SetCurMatchAct();
    }

    /// <summary>
    /// 设置正在
    /// </summary>
    void SetCurMatchAct()
    {

        // 是否已经再匹配
        int nIndex = 0;
        // Finds the entry sheet that contains the stored dungeon; if none does, the method returns
        // and leaves state and display unchanged.
        ActivityEntrySheet curEntrySheet = ActivityManager.GetInstance().GetActivitySheetContainDungeon(Select_DungeonId, out nIndex);
        int nDiffValue = ActivityManager.GetInstance().GetDiffValueContainDungeon(Select_DungeonId);

        if (curEntrySheet == null)
        {
            return;
        }

        // 是匹配中的
        if (TeamManager.GetInstance().IsMatching(Select_DungeonId, (ECounterType)(curEntrySheet.GetCounterType())) == true)
        {
            // 刷新数据
            m_CurEntrySheet = curEntrySheet;
            // Only a dungeon that TeamManager reports as still matching keeps its sheet and
            // difficulty.
            m_DiffIndex = nDiffValue;
        }
        else
        {
            // 刷新数据
            m_CurEntrySheet = null;
            // Not matching: the sheet is cleared and the difficulty set to -1, so ShowMatchInfo
            // below hides the details.
            m_DiffIndex = -1;
        }

        // nDiffValue is passed through for the level lookup even when the sheet was just cleared.
        ShowMatchInfo(nDiffValue);
    }

    /// <summary>
    /// 根据策划表，活动时间，设置 Listview 里面 的item
    /// </summary>
    private void ShowDailyActivity()
    {
        if (mListViewActivities == null)
        {
            return;
        }

        List<string> tempNameList = ActivityManager.GetInstance().m_MultiSheetNameList;
        if (tempNameList == null)
        {
            return;
        }

        // Rebuilds the list with one TeamActiveItem per sheet name and selects the first; for
        // example, 5 names give 5 items with index 0 selected.
        mListViewActivities.Clear();
        mListViewActivities.AddItem<TeamActiveItem>(tempNameList.Count, false);
        mListViewActivities.SetSelectByIndex(0);
    }


    void OnMatchActFlush(ClientEvent eve)
    {
        uint dungeonId = 0;
        bool isMatch = false;
        if (eve != null)
        {
            // Parameter 0 is the dungeon id and parameter 1 the match flag; a null event leaves 0
            // and false, which clears the selection.
            eve.GetParameterUInt32(ref dungeonId, 0);
            eve.GetParameterBool(ref isMatch, 1);
        }

        if (isMatch == true)
        {
            Select_DungeonId = dungeonId;
        }
        else
        {
            Select_DungeonId = 0;
        }

        // 角色可见的时候才处理 （被动侧处理）
        if (this.gameObject.activeSelf == true)
        {
            // A hidden panel skips the redraw; Select_DungeonId above already holds the state that
            // Flush will restore.
            this.FlushMatchAct(dungeonId, isMatch);
        }
    }

    /// <summary>
    /// 刷新是否处于匹配
    /// </summary>
    public void FlushMatchAct(uint func_id, bool isMatch)
    {
        int nIndex = 0;
        // Same sheet and difficulty lookup as SetCurMatchAct, but for the dungeon named by the
        // event.
        ActivityEntrySheet curEntrySheet = ActivityManager.GetInstance().GetActivitySheetContainDungeon(func_id, out nIndex);
        int nDiffValue = ActivityManager.GetInstance().GetDiffValueContainDungeon(func_id);

        if (curEntrySheet == null)
        {
            return;
        }

        // 开始匹配
        if (isMatch == true)
        {
            // 刷新数据
            m_CurEntrySheet = curEntrySheet;
            m_DiffIndex = nDiffValue;
        }
        else
        {
            // 刷新数据
            m_CurEntrySheet = null;
            // Unlike SetCurMatchAct, stopping keeps the difficulty value here, not -1; only the
            // sheet is cleared.
            m_DiffIndex = nDiffValue;
        }
        ShowMatchInfo(nDiffValue);

        
        if (mListViewActivities == null)
        {
            return;
        }

        List<string> tempNameList = ActivityManager.GetInstance().m_MultiSheetNameList;
        if(tempNameList == null)
        {
            return;
        }

        // Falls back to index 0 when no list name resolves to the same sheet object; the match
        // uses reference equality.
        int nSelect = 0;
        ActivityEntrySheet curSheet = null;
        for (int i = 0, iMax = tempNameList.Count; i < iMax; i++)
        {
            if (string.IsNullOrEmpty(tempNameList[i]))
            {
                continue;
            }

            curSheet = SheetManager.GetInstance().GetActivityEntrySheet(tempNameList[i]);
            if (curSheet == null)
            {
                continue;
            }

            if (curEntrySheet == curSheet)
            {
                nSelect = i;
                break;
            }
        }

        // Moves the list selection to the row of the matched activity.
        mListViewActivities.ChangeItem(nSelect);
    }

    /// <summary>
    /// 显示匹配信息
    /// </summary>
    public void ShowMatchInfo(int diffVal = -1)
    {
        if(m_CurEntrySheet == null)
        {
            HideMatchInfo(true);
            return;
        }

        HideMatchInfo(false);

        if(mActivityBase != null)
        {
            SetActivityIcon(mActivityBase, m_CurEntrySheet);
        }

        if (mMatchingNameLabel != null)
        {
            mMatchingNameLabel.text = string.Format("[b]{0}[/b]", m_CurEntrySheet.GetName());
        }

        int nDiff = diffVal;
        // The default -1 means no difficulty was given, so the nearest one for this sheet is used.
        if(diffVal == -1)
        {
            nDiff = ActivityManager.GetInstance().GetNearDif(m_CurEntrySheet);
        }

        // 设置等级
        if (mLevelLabel != null && m_CurEntrySheet.sheetID != null)
        {
            // 读取副本模板的等级
            int level = ActivityManager.GetInstance().GetDungeonSheetLevel(m_CurEntrySheet, nDiff);

            ActivityManager.GetInstance().SetLevelLabel(mLevelLabel, level, m_NormalColor);
        }

        // 计时
        if (mMatchingTimeLabel != null)
        {
            // The timer uses the dungeon id resolved with difficulty -1, not the difficulty shown
            // in the level label.
            uint nSheetId = ActivityManager.GetInstance().GetDungeonSheetId(m_CurEntrySheet, -1);
            mMatchingTimeLabel.text = TimeManager.GetInstance().GetDoTimeStr(nSheetId, m_CurEntrySheet.GetCounterType());
        }

        // 显示消耗
        ItemSheet itemSheet = null;
        int requireNum = 0;
        int haveNum = 0;
        // The cost uses m_DiffIndex, while the level above uses nDiff; the two can differ when
        // diffVal was -1.
        ActivityManager.GetInstance().GetActivityCostItem(m_CurEntrySheet, m_DiffIndex, ref itemSheet, ref requireNum, ref haveNum);

        if (mItGo != null)
        {
            if (itemSheet == null)
            {
                // No cost item for this activity and difficulty: the whole cost block is hidden.
                mItGo.SetActive(false);
            }
            else
            {
                mItGo.SetActive(true);

                if (mCostLabel != null)
                {
                    // The label gets the fixed "EveryCost" text; owned and required amounts are
                    // shown through SetSheet below.
                    mCostLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("EveryCost");
                }

                if(mCostItem != null)
                {
                    mCostItem.SetSheet(itemSheet, haveNum, requireNum, true);
                }
            }
        }
    }

    private void SetActivityIcon(UIIconBaseEx icon, ActivityEntrySheet entrySheet)
    {
        if (icon == null || entrySheet == null)
        {
            return;
        }

        string iconName = string.Empty;
        string atlasName = string.Empty;
        // GetTipIcon fills the icon and atlas names, which are shown with the item default icon
        // type.
        entrySheet.GetTipIcon(ref iconName, ref atlasName);
        icon.SetIcon(iconName, atlasName, DefaultIconType.DIT_Item);
    }

    void HideMatchInfo(bool isHide)
    {
        // 显示无活动文字
        if (mNoActivityLabel != null)
        {
            // isHide true shows the no-activity text and hides p0; false does the reverse.
            mNoActivityLabel.enabled = isHide;
        }

        // 显示匹配界面
        if (mHaveActivityGo != null)
        {
            mHaveActivityGo.SetActive(!isHide);
        }
    }
}
