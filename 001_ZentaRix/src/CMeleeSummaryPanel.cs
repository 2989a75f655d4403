/*
 * Shows a melee battle summary with one list row per reward-rank entry from CangQiongPKManager,
 * and a leave button that only works after a delay. OnShow records the show time and fills the
 * list view with LDPlayerItem rows. Each row then fetches the same rank list itself and renders
 * the entry at its own index. The leave click compares the current time against the recorded show
 * time before it leaves the dungeon.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;

public class CMeleeSummaryPanel : GameUIPanelBase
{
    UIRichLabel mGhostLabel;
    
    UIListView mListView;

    /// <summary>
    /// Holds Time.time from the moment the panel was shown. OnClickLeaveDg measures the leave delay
    /// from this value.
    /// </summary>
    float LeaveTime;
    bool isLeave;

    UIButton mEnterBtn;

    void Awake()
    {
        // If "Anchor/window" is missing, every widget field stays null, and the later methods
        // check for that.
        GameObject window = ObjectCommon.GetChild(gameObject, "Anchor/window", false);
        if (null == window)
        {
            return;
        }

        mGhostLabel = ObjectCommon.GetChildComponent<UIRichLabel>(window, "rl0");
        mEnterBtn = ObjectCommon.GetChildUIButton(window, "b1");
        if (mEnterBtn != null)
            EventDelegate.Set(mEnterBtn.onClick, OnClickLeaveDg);

        mListView = ObjectCommon.GetChildComponent<UIListView>(window, "listview/ListView");
    }

    public override void OnShow(object showParam = null)
    {
        LeaveTime = Time.time;
        isLeave = true;
        ShowBattleSummary();        
    }

    public override void OnClose()
    {
        LeaveTime = 0f;
    }

    public override void OnRemove()
    {
        mGhostLabel = null;
        mEnterBtn = null;
        if(mListView !=  null)
            mListView.Clear();
        mListView = null;
    }

    void ShowBattleSummary()
    {
        // When the manager has no rank list, this returns before clearing, so any rows from an
        // earlier showing stay in place.
        List<KillRankInfo> Rewardranks = CangQiongPKManager.GetInstance().GetRewardRanks();
        if (Rewardranks == null)
            return;
    
        if (mListView != null)
        {
            mListView.Clear();
        }
        // Creates one row per rank entry. Each LDPlayerItem fills itself in OnInitItem, using its
        // own index into the rank list.
        mListView.AddItem<LDPlayerItem>(Rewardranks.Count,false);

        if (mGhostLabel != null)
        {
            mGhostLabel.text = string.Empty;
        }

    }

    void OnClickLeaveDg()
    {
        // Ignores clicks until MeleeSummaryTime seconds have passed since OnShow. For example,
        // with a setting of 5 and a show at 10.0, a click at 13.0 gives 3 < 5 and is dropped,
        // while a click at 15.5 goes through.
        if (Time.time - LeaveTime < xyjClient.Setting.MeleeSummaryTime)
        {
            return;
        }
        // Leaves the dungeon first, then closes both the summary window and the melee battle
        // window.
        DungeonManager.GetInstance().LeaveDungeon();
        GameUIManager.instance.CloseWindowToRollback("luandou_summary_panel");
        GameUIManager.instance.CloseWindowToRollback("melee_battle_panel");
    }
}

/// <summary>
/// Renders one rank entry: name, kills, deaths, exp and honor.
/// </summary>
class LDPlayerItem : UIListItem
{
    UILabel mName;
    UILabel mDeath;
    UILabel mJiFen;
    UILabel mExp;
    UILabel mKill;
    List<KillRankInfo> mKillRankInfos;

    void Awake()
    {
        mName = ObjectCommon.GetChildUILabel(gameObject, "l0");
        mDeath = ObjectCommon.GetChildUILabel(gameObject, "l1");
        mJiFen = ObjectCommon.GetChildUILabel(gameObject, "l2");
        mExp = ObjectCommon.GetChildUILabel(gameObject, "l3");
        mKill = ObjectCommon.GetChildUILabel(gameObject, "l4");
    }

    void OnDestroy()
    {
        mName = null;
        mDeath = null;
        mJiFen = null;
        mExp = null;
        mKill = null;
        if (mKillRankInfos != null)
            mKillRankInfos.Clear();
    }

    public override void OnInitItem()
    {
        // Re-reads the list for every row. Rows whose index is outside the list, or whose entry is
        // null, keep whatever text they already had.
        mKillRankInfos = CangQiongPKManager.GetInstance().GetRewardRanks();
        if (mKillRankInfos == null)
            return;

        if (mIndex > -1 && mIndex < mKillRankInfos.Count)
        {
            if (mKillRankInfos[mIndex] == null)
                return;

            if (mName != null)
            {
                mName.text = mKillRankInfos[mIndex].mName;
            }
            if (null != mKill)
            {
                mKill.text = mKillRankInfos[mIndex].mKillNumber.ToString();
            }
            if (null != mDeath)
            {
                mDeath.text = mKillRankInfos[mIndex].mDeathNumber.ToString();
            }
            if (null != mExp)
            {
                mExp.text = mKillRankInfos[mIndex].mExp.ToString();
            }
            if (null != mJiFen)
            {
                // The label found as "l2" shows the entry's honor value.
                mJiFen.text = mKillRankInfos[mIndex].mHonor.ToString();
            }
        }
    }
}
