/*
 * Shows the welfare list and keeps a new-server red badge on its items. Each time the panel is
 * shown, the Init coroutine clears the list and adds one UIWelfareItem per Welfare entry from
 * ActivityManager, filling each row with its icon and name. On Init, each item registers four
 * client-event listeners. Three of them recount committable quests of the open-server, battle-rank
 * and PVP-rank types to update the badge, and Release must remove all four.
 */
using System.Collections;
using System.Collections.Generic;
using Common;
using T3GameClient;
using GalsaTix;
using UnityEngine;

public class WelfarePanel : TempPanelBase
{
    private ExUIListViewTest mWelfareList = null;
    public override void OnRemove()
    {
        OnClose();
        mWelfareList = null;
    }
    public override void OnClose()
    {
        // StopCoroutine by name stops a coroutine started by name, which is how OnShow starts
        // Init.
        StopCoroutine("Init");
    }

    public override void OnShow(object showParam = null)
    {
        // Stopping first keeps two Init runs from adding items to the same list.
        StopCoroutine("Init");
        StartCoroutine("Init");
    }

    void Awake()
    {
        // Looked up once here; OnRemove drops the reference.
        mWelfareList = ObjectCommon.GetChildExUIListViewTest(gameObject, "sv/ExUIGrid/ExUIDragPanelContents/list_acc");
    }

    IEnumerator Init()
    {
        if (mWelfareList != null)
        {
            // The list is cleared before rebuilding, so showing the panel again does not duplicate
            // entries.
            mWelfareList.Clear();
        }
        List<Welfare> mWelfare = ActivityManager.GetInstance().getWelfareList();
        if (mWelfare == null)
        {
            // With no welfare list the panel stays empty, since it was already cleared above.
            yield break;
        }

        for (int i = 0; i < mWelfare.Count; i++)
        {
            // Each item is added and then filled with its welfare entry.
            UIWelfareItem welfarItem = mWelfareList.AddElmToList<UIWelfareItem>();
            welfarItem.Fill(mWelfare[i]);
        }
    }
}
/// <summary>
/// One list row: an icon, an activity name coloured by whether the player meets the opening level,
/// a hidden completion flag, and a count badge for new-server quests.
/// </summary>
class UIWelfareItem : EXUIListItemTest
{
    private Welfare mDailyActivities = null;
    private SimpleIcon mIcon = null;
    private ExUIRichLabel mActivitiesName = null;
    private UISlicedSprite mCompleteFlag = null;
    private UILabel mNewServerLabel = null;
    private UISprite mNewServerSprite = null;

    public override void Init(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }
        base.Init(obj);
        mObj = obj;

        // 图标
        mIcon = ObjectCommon.AddChildSimpleIcon(mObj, "o_ic_1/i_icon");
        mActivitiesName = ObjectCommon.GetChildRichLabel(mObj, "rl1");
        UIEventListener _mIcon_UIEL = ObjectCommon.GetChildComponent<UIEventListener>(mObj, "o_ic_1/i_ic_b1");

        // 完成标志
        mCompleteFlag = ObjectCommon.GetChildUISlicedSprite(mObj, "ss1");

        //id=10 福利红点，加载时隐藏数字红点(不知道为什么在预设上调了提示还是显示)
        mNewServerLabel = ObjectCommon.GetChildUILabel(mObj, "prompt/l1");
        // The label text and badge sprite are reset at load, so no badge shows until a count is
        // set.
        if(mNewServerLabel != null)
            mNewServerLabel.text = string.Empty;
        mNewServerSprite = ObjectCommon.GetChildUISprite(mObj, "prompt/s1");
        if (mNewServerSprite != null)
            mNewServerSprite.gameObject.SetActive(false);

        // 默认隐藏完成标志
        if (mCompleteFlag != null)
            mCompleteFlag.gameObject.SetActive(false);

        if (_mIcon_UIEL != null)
        {
            _mIcon_UIEL.onClick = OnClick;
        }
        //监听新服战数量改变事件
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GENewServerChange, OnNewServerChanged);
        //监听战力冲榜开启和结束
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GENewServeFightStateChange, OnNewServerFightChanged);
        //监听PVP冲榜开启和结束
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GENewServePvpStateChange, OnNewServerPvpChanged);
        //开启节日活动
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEFestivalChange, OnFestivalChange);
    }
    void OnNewServerChanged(ClientEvent eve)
    {
        AwardStateChanged();
    }

    void OnNewServerFightChanged(ClientEvent eve)
    {
        AwardStateChanged();
    }
    void OnNewServerPvpChanged(ClientEvent eve)
    {
        AwardStateChanged();
    }
    void AwardStateChanged()
    {
        if (mNewServerSprite == null)
        {
            return;
        }
        if(mNewServerLabel == null)
        {
            return;
        }

        // Counts come from QuestMgrEx for the three quest types. When all are zero the badge is
        // cleared and hidden; otherwise SetRedIcon recounts and shows it.
        uint serverOpenNumbers = (uint)QuestMgrEx.GetInstance().GetOtherQuestCanCommitNB(enQuestType.MISSION_TYPE_SERVER_OPEN);
        uint fightNumbers = (uint)QuestMgrEx.GetInstance().GetOtherQuestCanCommitNB(enQuestType.MISSION_TYPE_BATTLE_RANK);
        uint pvpNumbers = (uint)QuestMgrEx.GetInstance().GetOtherQuestCanCommitNB(enQuestType.MISSION_TYPE_PVP_RANK);
        if (serverOpenNumbers == 0 && fightNumbers == 0 && pvpNumbers == 0)
        {
            mNewServerLabel.text = string.Empty;
            mNewServerSprite.gameObject.SetActive(false);
        }
        else
        {
            SetRedIcon();
        }
    }
    private void SetRedIcon()
    {
        uint numbers = 0;
        numbers += (uint)QuestMgrEx.GetInstance().GetOtherQuestCanCommitNB(enQuestType.MISSION_TYPE_SERVER_OPEN);
        numbers += (uint)QuestMgrEx.GetInstance().GetOtherQuestCanCommitNB(enQuestType.MISSION_TYPE_BATTLE_RANK);
        numbers += (uint)QuestMgrEx.GetInstance().GetOtherQuestCanCommitNB(enQuestType.MISSION_TYPE_PVP_RANK);

        // The total is summed as a uint. Below 100 it is shown with the sprite turned on, while
        // 100 or more writes 99 into the label and leaves the sprite's active state as it was.
        if (numbers < 100)
        {
            ShowRedIcon(numbers, ref mNewServerLabel, ref mNewServerSprite);
        }
        else
        {
            numbers = 99;
            mNewServerLabel.text = numbers.ToString();
        }
    }
    private void ShowRedIcon(uint numbersOfAcievement, ref UILabel uiLabel, ref UISprite uiSprite)
    {
        if (uiLabel == null)
        {
            return;
        }
        if (uiSprite == null)
        {
            return;
        }

        // Zero empties the label and hides the sprite; any other count is written as text and
        // shows the sprite, so 7 shows "7".
        if (numbersOfAcievement == 0)
        {
            uiLabel.text = string.Empty;
            uiSprite.gameObject.SetActive(false);
        }
        else
        {
            uiLabel.text = numbersOfAcievement.ToString();
            uiSprite.gameObject.SetActive(true);
        }
    }

    void OnClick(GameObject obj)
    {
        if (mDailyActivities == null || mDailyActivities.mJumpPanel == null)
        {
            return;
        }
    }
    void OnFestivalChange(ClientEvent eve)
    {
        uint parameter = 0;
        // Reads the first uint parameter of the event; a value of zero shows the FUNCTION_NOT_OPEN
        // message.
        eve.GetParameterUInt32(ref parameter, 0);
        if (parameter == 0)
        {
            MessageCodeMgr.GetInstance().ShowMessage("FUNCTION_NOT_OPEN");
        }
    }
    public void Fill(Welfare dailyActivities, bool value = false)
    {
        if (dailyActivities == null)
        {
            return;
        }
        // A value of true recomputes the badge from current quest counts; false hides the badge
        // sprite without changing its label.
        if (value)
        {
            SetRedIcon();   //if id=10 显示福利红点
        }
        else if (mNewServerSprite != null)
        {
            mNewServerSprite.gameObject.SetActive(false);
        }

        // The entry is stored so OnClick can read its jump panel.
        mDailyActivities = dailyActivities;

        if (mObj != null)
        {
            mObj.SetActive(dailyActivities != null);
        }

        if (dailyActivities != null)
        {
            // 显示图标
            if (mIcon != null)
            {
                mIcon.SetIcon(dailyActivities.mAtlas, dailyActivities.mIcon, false);
            }
            // 显示活动名
            if (mActivitiesName != null)
            {
                UserEntity mainPlayer = EntityManager.GetInstance().GetUserEntity();
                // Meeting the opening level colours the name yellow, otherwise it is red. The
                // localized text is used as a format string with mOpenLevel as its argument,
                // except when mOpenLevel is 1 and the player meets it, where the text is shown as
                // is. For example, mOpenLevel 30 with a level 25 player gives the formatted text
                // in red.
                if (mainPlayer != null && mainPlayer.GetLevelValue() >= dailyActivities.mOpenLevel)
                {
                    if (dailyActivities.mOpenLevel == 1)
                    {
                        mActivitiesName.text = StringManagerParser.instance().GetStaticStringVal(string.Format("{0}", dailyActivities.mActivitiesName));
                        mActivitiesName.color = Color.yellow;
                    }
                    else
                    {
                        mActivitiesName.text = string.Format(StringManagerParser.instance().GetStaticStringVal(string.Format("{0}", dailyActivities.mActivitiesName)), dailyActivities.mOpenLevel);
                        mActivitiesName.color = Color.yellow;
                    }
                }
                else
                {
                    mActivitiesName.text = string.Format(StringManagerParser.instance().GetStaticStringVal(string.Format("{0}", dailyActivities.mActivitiesName)), dailyActivities.mOpenLevel);
                    mActivitiesName.color = Color.red;
                }
            }
        }
    }

    /// <summary>
    /// Clears the icon before handing the row back to the base Reset.
    /// </summary>
    public override void Reset(GameObject parent)
    {
        if (mIcon != null)
        {
            mIcon.ClearIcon();
        }
        base.Reset(parent);
    }

    public override void Release()
    {
        if (mIcon != null)
        {
            mIcon.ClearIcon();
        }
        mIcon = null;
        mDailyActivities = null;
        mObj = null;
        mActivitiesName = null;
        mCompleteFlag = null;
        //移除事件监听
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GENewServerChange, OnNewServerChanged);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GENewServeFightStateChange, OnNewServerFightChanged);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GENewServePvpStateChange, OnNewServerPvpChanged);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEFestivalChange, OnFestivalChange);
        base.Release();
    }
}
