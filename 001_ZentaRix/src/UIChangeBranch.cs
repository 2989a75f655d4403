/*
 * Line-switch panel: OnShow starts listening and fills the list view with one UILineItem per
 * server line. Clicking a row raises an event carrying its 1-based line number. OnStateChanged
 * then records that number in m_ToLine and highlights only that row, while a parameterless
 * branch-change event rebuilds the list. Confirm closes the panel, throttles repeated presses, and
 * requests m_ToLine unless it is zero, is the current line, or the player declines to leave a wild
 * PvP dungeon. OnRemove stops listening.
 */
using UnityEngine;
using LorvoNor;
using T3GameClient;
using Common;

public class UIChangeBranch : GameUIPanelBase
{
    public UIChangeBranch()
    {

    }

    /// <summary>
    /// Minimum seconds between confirm presses; e.g. a press at 10.0 blocks one at 11.2 but allows
    /// one at 11.5.
    /// </summary>
    const float RequestInternelProtect = 1.5f;
    private GameObject mWindow = null;
    private UIButton m_CloseBtn = null;
    private UIButton m_ConfirmBtn = null;

    private UIListView m_ItemListView = null;

    private float mLastRequireTimeStamp = 0;

    /// <summary>
    /// Guards against adding or removing the two handlers twice, so SetEventListen can be called
    /// repeatedly.
    /// </summary>
    private bool mEveListen = false;

    private byte m_LastLine = 0;
    /// <summary>
    /// 0 means no row has been picked yet, which ChangeLine treats as nothing to do.
    /// </summary>
    private byte m_ToLine = 0;

    void Awake()
    {
        m_LastLine = ServerBranchManager.GetInstance().GetCurLine();
        mWindow = ObjectCommon.GetChild(gameObject, "Anchor/window", false);

        m_CloseBtn = ObjectCommon.GetChildUIButton(mWindow, "btn0");
        if (m_CloseBtn != null)
        {
            EventDelegate.Set(m_CloseBtn.onClick, OnCloseButton);
        }

        m_ConfirmBtn = ObjectCommon.GetChildUIButton(mWindow, "Btn1");
        if (m_ConfirmBtn != null)
        {
            EventDelegate.Set(m_ConfirmBtn.onClick, OnConfirmeClick);
        }

        m_ItemListView = ObjectCommon.GetChildUIListView(mWindow, "listview/ListView");
    }

    void FlushAllUI()
    {
        int cnt = (int)ServerBranchManager.GetInstance().mLines;

        if (m_ItemListView != null)
        {
            m_ItemListView.Clear();
            m_ItemListView.AddItem<UILineItem>(cnt);
        }
    }

    public override void OnShow(object showParam = null)
    {
        SetEventListen(true);
        FlushAllUI();
    }

    void OnCloseButton()
    {
        GameUIManager.instance.CloseWindowToRollback("chanel_panel");
    }

    void OnStateChanged(ClientEvent eve)
    {
        // A picked row carries one byte parameter, the 1-based line number; the server's line count
        // or new line (no parameter) lists the lines again.
        if (eve.GetParametersCout() != 1)
        {
            FlushAllUI();
            return;
        }

        // The starting value 1 is what gets passed on if the read leaves it unchanged.
        System.Byte changeLine = 1;
        eve.GetParameterByte(ref changeLine, 0);

        ChangeLine(changeLine);
    }
    void ChangeLine(byte toLine)
    {
        if (m_ItemListView != null)
        {            
            m_ToLine = toLine;
            for (int i = 0; i < m_ItemListView.dataCount; i++)
            {                
                UILineItem item = m_ItemListView.GetInstance<UILineItem>(i);
                if (item == null)
                {
                    continue;
                }

                if (i == toLine - 1)
                    item.ChangeState(true);
                else
                    item.ChangeState(false);
            }
        }
    }

    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
            return;

        if (bListen)
        {
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEChangeLineItemChanged, OnStateChanged);
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEServiceBranchChange, OnStateChanged);
            mEveListen = true;
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEChangeLineItemChanged, OnStateChanged);
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEServiceBranchChange, OnStateChanged);
            mEveListen = false;
        }
    }

    void OnConfirmeClick()
    {
        float nowTime = Time.time;
        // mLastRequireTimeStamp starts at 0, so the first press passes unless it comes within 1.5
        // seconds of game start.
        if (nowTime - mLastRequireTimeStamp < RequestInternelProtect)
        {
            MessageCodeMgr.GetInstance().ShowMessage("CLIENT_REQUIRE_TOO_FREQUENCLY");
            return;
        }

        // The panel closes and the timestamp is set before the checks below, so a press that sends
        // nothing still starts the throttle window.
        GameUIManager.instance.CloseWindowToRollback("chanel_panel");

        mLastRequireTimeStamp = nowTime;

        if (xyjClient.Setting.IsExecuteLeaveDungeon == 1)
        {
            if (DungeonManager.GetInstance().GetDunType() == Common.TDungeonType.WildPvP)
            {
                //如果是野外限制的内容 处于PK则离开PK副本后再切换分线
                UserEntity ue =  EntityManager.GetInstance().GetUserEntity();
                bool leaveDungeon = true;
                // With no user entity the exit is taken as allowed; otherwise
                // IsAbandonLeaveDungeon decides whether the switch goes ahead.
                if (ue != null) { leaveDungeon = ue.IsAbandonLeaveDungeon(); }
                if (leaveDungeon)
                {
                    ChangeLine();
                }
            }
            else
                ChangeLine();
        }
        else
            ChangeLine();
    }

    void ChangeLine()
    {
        byte toLine = m_ToLine;

        if (toLine == 0)
            return;

        if (toLine == ServerBranchManager.GetInstance().GetCurLine())
            return;

        MsgBranchCast.RequireChangeLine(toLine);
    }

    //指定在Close
    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
        mLastRequireTimeStamp = 0;
        m_CloseBtn = null;
        m_ConfirmBtn = null;
        m_ItemListView = null;
        SetEventListen(false);
    }
}
