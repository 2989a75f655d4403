/*
 * Battlefield recommendation panel: OnShow resolves an ActivityEntrySheet from the first show
 * parameter, fills the award slot from a fixed item sheet and labels the match button. Both the
 * label and the click action depend on whether TeamManager's match list holds an entry whose type
 * equals the sheet's counter type. If it does, the button reads as cancel and a click sends a
 * cancel-book. If not, a click books, first asking for confirmation when some other match is
 * listed. A GEActivityMatchChange event relabels the button, and OnRemove clears the award item
 * and unsubscribes.
 */
using UnityEngine;
using System.Collections.Generic;

using BellaZo;
using GalsaTix;
using T3GameClient;

/// <summary>
/// 描述:     战场推荐面板
/// </summary>
class UIBattlePushPanel : GameUIPanelBase
{
    //报名Button
    private ExUIButton mBtnBattle = null;
    /// <summary>
    /// Found and wired in Awake but hidden at once; its handler only cancels a match when
    /// MatchStatus is enMatchingSpanStatus.
    /// </summary>
    private ExUIButton mBtnSpanBattle = null;
    //奖励
    private UIGameItemEx2 mAwardItem = null;
    
    uint mActSheetId = 0;
    /// <summary>
    /// Null until OnShow finds a matching sheet; while null, FlushMatchState, OnMatchClick and
    /// BookActivity all return early.
    /// </summary>
    ActivityEntrySheet actSheet = null;
    
    public UIBattlePushPanel()
        : base()
    {
    }

    //通过unity方法挂上来的
    void Awake()
    {
        GameObject winObj = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (null == winObj)
        {
            Debug.LogError("can't find win obj in UIBattlePushPanel");
            return;
        }

        mAwardItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(winObj, "lv1/it0");
                
        ExUIButton exBtn = ObjectCommon.GetChildExUIButton(winObj, "bquit");
        if(exBtn != null)
        {
            exBtn.OnButtonClick = OnQuitClick;
        }

        mBtnBattle = ObjectCommon.GetChildExUIButton(winObj, "lv0/b1");
        if (mBtnBattle != null)
        {
            mBtnBattle.OnButtonClick = OnMatchClick;
        }
          

        mBtnSpanBattle = ObjectCommon.GetChildExUIButton(winObj, "lv0/b2");
        if (mBtnSpanBattle != null)
        {
            mBtnSpanBattle.OnButtonClick = OnSpanMatchClick;
            mBtnSpanBattle.gameObject.SetActive(false);  //配置表控制
        }

        ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEActivityMatchChange, OnChangePushInfo);
    }

    public override void OnShow(object showParam = null)
    {
        List<string> pams = showParam as List<string>;
        if (pams != null && pams.Count > 0)
        {
            // With no parameters actSheet keeps its earlier value; a name that does not resolve to
            // an ActivityEntrySheet sets it to null.
            actSheet = SheetManager.GetInstance().GetSheetByName(pams[0]) as ActivityEntrySheet;
            if (actSheet != null)
            {
                mActSheetId = actSheet.sheetID.ID;
            }
        }


        //奖励道具
        ItemSheet itemSheet = SheetManager.GetInstance().GetItemSheet("700001012.sitem");
        if (mAwardItem != null && itemSheet != null)
        {
            mAwardItem.SetSheet(itemSheet);
        }

        FlushMatchState();
    }

    void FlushMatchState()
    {
        if (mBtnSpanBattle == null || mBtnBattle == null || actSheet == null)
            return;

        bool bMatch = false;
        // Scans for an existing registration whose type equals the sheet's counter type;
        // OnMatchClick repeats the same test.
        for (int i = 0; i < TeamManager.GetInstance().m_MacthList.Count; ++i)
        {
            if ((int)TeamManager.GetInstance().m_MacthList[i].m_type == actSheet.GetCounterType())
            {
                bMatch = true;
                break;
            }
        }

        if (!bMatch)
        {
            mBtnBattle.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("pvp_battle");
        }
        else
        {
            mBtnBattle.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("pvp_cancel_battle");
        }
    }

    public override void OnRemove()
    {
        if (mAwardItem != null)
        {
            mAwardItem.Clear();
            mAwardItem = null;
        }

        actSheet = null;

        ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEActivityMatchChange, OnChangePushInfo);
    }

    //指定在Close

    public override void OnClose()
    {}

    void OnQuitClick()
    {
       GameUIManager.instance.CloseWindowToRollback("battle_push_panel");
    }

    void OnCancelMatchClick()
    {
        BattlefieldManager.GetInstance().OnCancelMatch();
    }

    void OnChangePushInfo(ClientEvent eve)
    {
        FlushMatchState();
    }

    void OnMatchClick()
    {
        if (actSheet == null) return;

        DungeonSheet dungeonSheet = SheetManager.GetInstance().GetDungeonSheet(actSheet.GetCounterParam());
        if (dungeonSheet == null) return;

        bool bRegister = false;
        int bookType = 0;
        for (int i = 0; i < TeamManager.GetInstance().m_MacthList.Count; ++i)
        {
            if ((int)TeamManager.GetInstance().m_MacthList[i].m_type == actSheet.GetCounterType())
            {
                bRegister = true;
                break;
            }
        }
        if (bRegister)
        {
            // Already registered for this activity: the click withdraws it by dungeon ID and
            // counter type.
            TeamManager.GetInstance().SendCancleBook(dungeonSheet.sheetID.ID, (uint)actSheet.GetCounterType());
        }
        else if (TeamManager.GetInstance().m_MacthList != null && TeamManager.GetInstance().m_MacthList.Count > 0)
        {
            //弹出确认对话框， 并且已确认后发送报名协议
            AffrimManager.GetInstance().OnAffirmed = BookActivity;
            AffrimManager.GetInstance().WarningWords = StringManagerParser.instance().GetStaticStringVal("IsEntryOtherActivity");
            GameUIManager.instance.ShowWindow("affirm_panel");
        }
        else
        {
            //报名
            BookActivity();
        }
    }
    //报名公用方法
    void BookActivity()
    {
        if (actSheet == null) return;

        // actSheet is checked again because this may run later as the dialog callback, e.g. after
        // OnRemove set it to null.
        DungeonSheet dungeonSheet = SheetManager.GetInstance().GetDungeonSheet(actSheet.GetCounterParam());
        if (dungeonSheet == null) return;

        TeamManager.GetInstance().SendBook(dungeonSheet.sheetID.ID, (uint)actSheet.GetCounterType());
    }
    void OnSpanMatchClick()
    {
        if (BattlefieldManager.GetInstance().MatchStatus == Common.TMatchStatus.enMatchingSpanStatus)
        {
            BattlefieldManager.GetInstance().OnCancelMatch();
        }
    }
}
