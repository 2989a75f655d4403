/*
 * Drives the sweep panel for the current dungeon. OnPlayerGetBaseZhanDouLi works out how many
 * sweeps the multi-sweep button can run and fills the two counter labels. It runs on show and
 * again on every GERefreshPower event, which Awake registers and OnRemove unregisters. The single
 * and multi buttons check the sweep count, energy and, for elite groups, the remaining daily limit
 * in a fixed order. They then clear the list and send a rush request through MsgDungeon.
 * PlushUIListView builds one UIRushInfo row per entry of CRegionMapManager.m_RushList.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;
using BellaZo;
using Common;
using GalsaTix;
using LorvoNor;

public class CWipe : GameUIPanelBase
{
    private UIListView m_Listview;
    private DungeonDetail m_DungeonDetail;
    private const int MAXWIPE = 10; //最大扫荡次数
    /// <summary>
    /// The count that the multi-sweep button sends; it is recomputed by OnPlayerGetBaseZhanDouLi.
    /// </summary>
    private int m_WipeTimes;
    private UILabel mWipti;
    private UILabel mWipTenti;
    private UILabel mWipTenLable;

    void Awake()
    {
        GameObject win = ObjectCommon.GetChild(this.gameObject, "Anchor/Window", false);
        if (null == win)
        {
            Debug.LogError("can't find win obj in Window");
            return;
        }

        //返回
        UIButton backBtn = ObjectCommon.GetChildUIButton(win, "Btn0");
        if (null != backBtn)
        {
            EventDelegate.Set(backBtn.onClick, OnClickCloseBtn);
        }

        m_Listview = ObjectCommon.GetChildComponent<UIListView>(win, "lv1/List/sv/ListView");
        
        UIButton backBtn2 = ObjectCommon.GetChildUIButton(win, "Btn3");
        if (null != backBtn2)
        {
            EventDelegate.Set(backBtn2.onClick, OnClickCloseBtn);
        }

        //一次
        UIButton wipeBtn = ObjectCommon.GetChildUIButton(win, "Btn1");
        if (null != wipeBtn)
        {
            EventDelegate.Set(wipeBtn.onClick, OnClickWipeBtn);
        }

        //十次
        UIButton wipeTenBtn = ObjectCommon.GetChildUIButton(win, "Btn2");
        if (null != wipeTenBtn)
        {
            EventDelegate.Set(wipeTenBtn.onClick, OnClickWipeTenBtn);
            mWipTenLable = ObjectCommon.GetChildUILabel(wipeTenBtn.gameObject, "img");
        }

        mWipti = ObjectCommon.GetChildUILabel(win, "l5");
        mWipTenti = ObjectCommon.GetChildUILabel(win, "l5_1");
       

        // This subscription must stay paired with the RemoveProcessFunction call in OnRemove, or
        // the handler keeps firing for a removed panel.
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GERefreshPower, OnPlayerGetBaseZhanDouLi);
    }

    public override void OnRemove()
    {
        if (null != m_Listview)
        {
            m_Listview.Clear();
        }
        m_Listview = null;
        mWipti = null;
        mWipTenti = null;
        mWipTenLable = null;

        // Resets the manager's shared sheet id used by the single-sweep request.
        CRegionMapManager.GetInstance().m_CurWipeRegionSheetID = 0;

        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GERefreshPower, OnPlayerGetBaseZhanDouLi);
    }

    public override void OnShow(object showParam = null)
    {
        // The counts are computed before the list is built, so m_DungeonDetail is set before any
        // button can use it.
        OnPlayerGetBaseZhanDouLi(null);
        PlushUIListView();
    }

   void OnPlayerGetBaseZhanDouLi(ClientEvent eve)
    {
        UserEntity userInfo = EntityManager.GetInstance().GetUserEntity();
        if (userInfo == null)
        {
            return;
        }

        // The click handlers rely on this cached detail; it is refreshed on every power event.
        m_DungeonDetail = DungeonManager.GetInstance().GetCurrentDungeonDetail();
        int needTili = DungeonManager.GetInstance().GetEnergy(m_DungeonDetail.StaticSheet);
        // Guards the division below; with zero cost, m_WipeTimes keeps its previous value.
        if (needTili != 0)
        {
			// The count is the smaller of energy divided by cost and GetWipNum. For example,
			// energy 65 and cost 6 give 10; with GetWipNum 7 the result is 7.
			m_WipeTimes =userInfo.GetEnergy() / needTili > DungeonManager.GetInstance().GetWipNum() ? DungeonManager.GetInstance().GetWipNum() : userInfo.GetEnergy() / needTili;

			// The count is then capped at MAXWIPE, so 13 becomes 10.
			if(m_WipeTimes>MAXWIPE)
			{
				m_WipeTimes=MAXWIPE;
			}
			// Elite groups are further capped by the remaining ETI_MIXED_HELLTIMES count. For
			// example, 7 becomes 3 when 3 runs are left.
			if(DungeonManager.GetInstance().GetDungeonGroupType()  == TDungeonGroupType.Elite && TimeManager.GetInstance().GetLeftNum(m_DungeonDetail.StaticSheet.sheetID.ID, (int)SPTimeLimit.ETI_MIXED_HELLTIMES) < m_WipeTimes)
			{ 
				m_WipeTimes = TimeManager.GetInstance().GetLeftNum(m_DungeonDetail.StaticSheet.sheetID.ID,(int)SPTimeLimit.ETI_MIXED_HELLTIMES)  ; 
			}

            if (mWipTenLable != null)
            {
                // For elite groups the label is only rewritten when no sweep is possible;
                // otherwise it shows GetWipeNum of the computed count.
                if (DungeonManager.GetInstance().GetDungeonGroupType() == TDungeonGroupType.Elite)
                {
                    if (m_WipeTimes == 0)
                    {
                        mWipTenLable.text = CRegionMapManager.GetInstance().GetWipeNum((int)SPTimeLimit.ETI_MIXED_HELLTIMES);
                    }
                }
                else
                {
                    mWipTenLable.text = CRegionMapManager.GetInstance().GetWipeNum(m_WipeTimes);
                }

            }
            
        }

        // The cost index is the star score minus one. For example, a 3-star clear reads index 2.
        int cost = m_DungeonDetail.StaticSheet.GetAccessRushCost(m_DungeonDetail.GetScoreStar() - 1);
        if (null != mWipti)
        {
            // Shown in the dark colour when at least one sweep is available, and in red otherwise.
            if (DungeonManager.GetInstance().GetWipNum() >= 1)
                mWipti.color = new Color(0.15f, 0.13f, 0.04f);
            else
                mWipti.color = Color.red;
            mWipti.text = string.Format("{0}/{1}", DungeonManager.GetInstance().GetWipNum().ToString(), cost.ToString());
        }

        if (null != mWipTenti)
        {
            // Red when the available sweeps are fewer than the multi count, or when there are none
            // at all.
            if (DungeonManager.GetInstance().GetWipNum() >= m_WipeTimes)
            {
                if (DungeonManager.GetInstance().GetWipNum() == 0) mWipTenti.color = Color.red;
                else
                    mWipTenti.color = new Color(0.15f, 0.13f, 0.04f);
            }
            else
                mWipTenti.color = Color.red;
            if (m_WipeTimes == 0)
                mWipTenti.text = string.Format("{0}/{1}", DungeonManager.GetInstance().GetWipNum().ToString(), "0");
            else
                mWipTenti.text = string.Format("{0}/{1}", DungeonManager.GetInstance().GetWipNum().ToString(), m_WipeTimes.ToString());
        }
    }

    public override void OnClose()
    {
        if (null != m_Listview)
        {
            m_Listview.Clear();
        }
    }

    void OnClickWipeBtn()
    {
        if (m_DungeonDetail == null)
        {
            return;
        }

        // The checks run in a fixed order: sweep count, user, energy, elite limit, list view. Each
        // failure shows its own prompt or returns silently.
        if (DungeonManager.GetInstance().GetWipNum() <= 0)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("RushTikNull");
            return;
        }

        UserEntity userInfo = EntityManager.GetInstance().GetUserEntity();
        if (userInfo == null)
        {
            return;
        }

        int needTili = DungeonManager.GetInstance().GetEnergy(m_DungeonDetail.StaticSheet);
        if (userInfo.GetEnergy() < needTili)
        {
            // Lacking energy hands off to the energy item check instead of sending the request.
            WelfareManager.GetInstance().OnEnergyItemCheck();
            return;
        }

        if (DungeonManager.GetInstance().GetDungeonGroupType() == TDungeonGroupType.Elite && TimeManager.GetInstance().GetLeftNum(m_DungeonDetail.StaticSheet.sheetID.ID, (int)SPTimeLimit.ETI_MIXED_HELLTIMES) <= 0)
        {
            // When the elite limit is used up, the buy panel opens with ResetDungeonNum.
            GameUIManager.instance.ShowWindow("tili_buy_panel", true, TConsumeType.ResetDungeonNum);
            return;
        }

        if (null == m_Listview)
        {
            return;
        }

        // Old results are cleared before the request, so the reply's list replaces them.
        m_Listview.Clear();

        // The single sweep sends the manager's m_CurWipeRegionSheetID, while the multi sweep sends
        // m_DungeonDetail.mSheetId.
        MsgDungeon.SendDungeonRush(CRegionMapManager.GetInstance().m_CurWipeRegionSheetID,
                                    (int)RushType.RT_SINGLE, 1);
    }

    void OnClickWipeTenBtn()
    {
        if (m_DungeonDetail == null)
        {
            return;
        }

        // The multi sweep does nothing unless the RushMultOpen window is reported as opened.
        if (!T3GameClient.Singleton<UIController>.GetInstance().IsWindowOpened(Common.Window.RushMultOpen))
        {
            return;
        }

        if (DungeonManager.GetInstance().GetWipNum() <= 0)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("RushTikNull");
            return;
        }

        UserEntity userInfo = EntityManager.GetInstance().GetUserEntity();
        if (userInfo == null)
        {
            return;
        }

        int needTili = DungeonManager.GetInstance().GetEnergy(m_DungeonDetail.StaticSheet);
        if (userInfo.GetEnergy() < needTili)
        {
                WelfareManager.GetInstance().OnEnergyItemCheck();
            return;
        }

        if (DungeonManager.GetInstance().GetDungeonGroupType() == TDungeonGroupType.Elite && TimeManager.GetInstance().GetLeftNum(m_DungeonDetail.StaticSheet.sheetID.ID, (int)SPTimeLimit.ETI_MIXED_HELLTIMES) <= 0)
        {
            GameUIManager.instance.ShowWindow("tili_buy_panel", true, TConsumeType.ResetDungeonNum);
            return;
        }

        if (null == m_Listview)
        {
            return;
        }

        m_Listview.Clear();
        // The list is still cleared when the count is zero, but no request is sent.
        if (m_WipeTimes != 0)
        {
            MsgDungeon.SendDungeonRush(m_DungeonDetail.mSheetId,
                                       (int)RushType.RT_MORE, m_WipeTimes);
        }
    }

    void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("wipe_panel1");
    }

    void PlushUIListView()
    {
        if (m_Listview == null)
        {
            return;
        }

        m_Listview.Clear();
        // Rows do not receive data here; each UIRushInfo reads its entry from this same shared
        // list by index.
        List<CRegionRush> mlist = CRegionMapManager.GetInstance().m_RushList;

        if (mlist == null || mlist.Count == 0)
        {
            m_Listview.Clear();
            return;
        }

        m_Listview.AddItem<UIRushInfo>(mlist.Count, false);
        // More than three results scroll the view to the last row.
        if (mlist.Count > 3)
            m_Listview.MoveToEnd(true);
    }
}
