/*
 * Renders one row of the seven-day task list. On initialization it reads its task from the shared
 * Activity7DaysTaskDataManager list at mIndex, fills the award slots, enables the claim button
 * only for an achieved task, and writes the description plus progress into the condition label.
 * Awake must run first, since it resolves the child widgets that every later method checks for
 * null. Clicking claim stores this row's index back into the shared manager before sending a claim
 * request, so the panel can reselect the same row when it redraws.
 */
using System;
using UnityEngine;
using T3GameClient;
using ZentaRix;
using BellaZo;
using LorvoNor;
using Common;
using System.Text;

class Activity7DaysTaskItem : UIListItem
{
    /// <summary>
    /// Number of award slots; Awake looks up children named it0 through it3.
    /// </summary>
    private const int mAwardNum = 4;
    private ExUIRichLabel mConditionLabel;
    private UIButton mGetBtn;
    private UILabel mGetLabel;
    private UIButton mGoBtn;
    private UIButton mCacheBtn;
    private Activity7DaysData mData;
    private UIGameItemEx2[] mAwardItemList = new UIGameItemEx2[mAwardNum];
    private StringBuilderEx mStrBuilder = new StringBuilderEx();

    void Awake()
    {
        // The claim button starts disabled; OnInitItem enables it only when the task status is
        // Achieved.
        mGetBtn = ObjectCommon.GetChildUIButton(gameObject, "btn1");
        if (mGetBtn != null)
        {
            mGetBtn.isEnabled = false;
            EventDelegate.Add(mGetBtn.onClick, OnGetClicked);
            mGetLabel = ObjectCommon.GetChildUILabel(mGetBtn.gameObject, "Label");
        }

        mGoBtn = ObjectCommon.GetChildUIButton(gameObject, "btn0");
        if (mGoBtn != null)
        {
            mGoBtn.gameObject.SetActive(false);
        }

        mCacheBtn = ObjectCommon.GetChildUIButton(gameObject, "btn2");
        if (mCacheBtn != null)
        {
            mCacheBtn.gameObject.SetActive(false);
        }

        mConditionLabel = ObjectCommon.GetChildExUIRichLabel(gameObject, "name");
        if (mConditionLabel != null)
        {
            mConditionLabel.text = string.Empty;
        }
        
        // Builds the child names it0..it3; a slot whose child is missing stays null, and every
        // later use checks for that.
        for (int i = 0; i < mAwardNum; ++i)
        {
            mStrBuilder.Length = 0;
            mStrBuilder.AppendFormat("it{0}", i.ToString());
            UIGameItemEx2 item = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject, mStrBuilder.ToString());
            if (item != null)
            {
                mAwardItemList[i] = item;
                item.gameObject.SetActive(false);
            }
        }

    }

    public override void OnInitItem()
    {
        // Hides every slot first, so only the awards of the current task are shown again below.
        EnabledAllAward();

        var dataList = Singleton<Activity7DaysTaskDataManager>.GetInstance().m_ListViewDataList;
        if (dataList == null)
        {
            return;
        }

        // mIndex is the row position in the list view; a value outside 0..Count-1 or a null entry
        // returns early, leaving the row's label and buttons as they were.
        if (mIndex > -1 && mIndex < dataList.Count)
        {
            mData = dataList[mIndex];
            if (mData == null)
            {
                return;
            }
        }
        else
        {
            return;
        }


       SetBtnStatus();
        if (mData.mAward != null && mData.mAward.item_list != null)
        {
            // Award i is shown in slot i; a null award leaves its slot hidden.
            for (int i = 0; i < mData.mAward.item_list.Count; i++)
            {
                PBMsgNewserverItem item = mData.mAward.item_list[i];
                if (item == null)
                {
                    continue;
                }

                string item_id = item.sheetid;
                int item_num = item.num;
                ItemSheet cfgItem = Singleton<SheetManager>.GetInstance().GetItemSheet(item_id);

                if (mAwardItemList[i] != null)
                {
                    mAwardItemList[i].gameObject.SetActive(true);
                    mAwardItemList[i].SetSheet(cfgItem, item_num);
                }
            }
        }

        if (mGetBtn != null)
        {
            mGetBtn.isEnabled = (mData.GetServerStatus() == (int)EServerStatus.Achieved);
        }

        string taskDesc = mData.GetDesc();
        string taskProgress = string.Empty;
        // Progress is appended only when the task has a positive maximum. The format from
        // Activity7DaysManager receives mCur as {0} and mMax as {1}; with a format "{0}/{1}", mCur
        // 3 and mMax 10 give "3/10" directly after the description. A format error is logged and
        // the progress is dropped, so the row still shows its description.
        if (mData.mMax > 0)
        {
            try
            {
                taskProgress = string.Format(Singleton<Activity7DaysManager>.GetInstance().GetTaskProgressFormat(), mData.mCur.ToString(), mData.mMax.ToString());
            }
            catch (Exception e)
            {
                taskProgress = string.Empty;
                DebugLog.LogError(e.ToString());
            }
        }
        SetLabelContent(mConditionLabel, taskDesc + taskProgress);
    }

    private void SetBtnName()
    {
        // Maps the server status to the button caption: Achieved, AchievedReward and any unknown
        // value show the reward text, Rewarded shows the done text, and UnAchieved shows the
        // in-progress text.
        switch (mData.GetServerStatus())
        {
            case (int)EServerStatus.Achieved:
                {
                    SetLabelContent(mGetLabel, GalsaTix.StringManagerParser.instance().GetStaticStringVal("reward"));
                    break;
                }
            case (int)EServerStatus.Rewarded:
                {
                    SetLabelContent(mGetLabel, GalsaTix.StringManagerParser.instance().GetStaticStringVal("achieve_state_done"));
                    break;
                }
            case (int)EServerStatus.UnAchieved:
                {
                    SetLabelContent(mGetLabel, GalsaTix.StringManagerParser.instance().GetStaticStringVal("achieve_state_processing"));
                    break;
                }
            case (int)EServerStatus.AchievedReward:
                {
                    SetLabelContent(mGetLabel, GalsaTix.StringManagerParser.instance().GetStaticStringVal("reward"));
                    break;
                }
            default:
                {
                    SetLabelContent(mGetLabel, GalsaTix.StringManagerParser.instance().GetStaticStringVal("reward"));
                    break;
                }
        }
    }

    private void EnabledAllAward()
    {
        for (int i = 0; i < mAwardNum; ++i)
        {
            if (mAwardItemList[i] != null)
            {
                mAwardItemList[i].gameObject.SetActive(false);
            }
        }
    }

    private void SetBtnStatus()
    {
    }

    void OnGetClicked()
    {
        // The index is stored even when mData is null, so the panel's next redraw selects this
        // row.
        Singleton<Activity7DaysTaskDataManager>.GetInstance().m_CurrentIndex = mIndex;
        if (mData == null)
        {
            return;
        }
        // Arena tasks use the rank-award request; every other type uses the general award request,
        // both keyed by day and task id.
        if (mData.mType == Activity7DaysManager.Activity7DaysDataType.Arena)
        {
            MsgActivity7days.ArenaRankAwardGetRequest(mData.mDay, mData.mId);
        }
        else
        {
            MsgActivity7days.ActivityAwardGetRequest(mData.mDay, mData.mId);
        }
    }

    /// <summary>
    /// Both overloads ignore a null label, so callers need not check whether Awake found the
    /// widget.
    /// </summary>
    private void SetLabelContent(ExUIRichLabel ul, string content)
    {
        if (ul != null)
        {
            ul.text = content;
        }
    }

    private void SetLabelContent(UILabel ul, string content)
    {
        if (ul != null)
        {
            ul.text = content;
        }
    }
}
