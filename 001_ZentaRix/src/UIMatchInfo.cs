/*
 * Drives one list row for a dungeon match entry. Init finds the row's two buttons and two labels
 * under the given object, and SetInfo fills them from a match record. SetInfo shows one of two
 * states: a cancel button with a rising elapsed-time counter when TeamManager reports the dungeon
 * as matching, or a match button with a remaining-time string when it does not. SetInfo and
 * Release share the counter handle, and each cancels it before dropping it. Button clicks send
 * book or cancel requests with the sheet ID and type stored by SetInfo.
 */
using System;
using UnityEngine;
using BellaZo;
using T3GameClient;
using Common;

class UIMatchInfo : EXUIListItemTest
{
    public UIMatchInfo():base()
    {

    }
    UIButton m_MatchBtn;
    UIButton m_CancleBtn;
    UILabel m_Name;
    UILabel m_Time;
    int m_type;
    uint m_sheetId;
    /// <summary>
    /// Handle of the running count-up timer; it is set only by the matching branch of SetInfo and
    /// is cancelled before being replaced or cleared.
    /// </summary>
    CountDownManager.CountDonwRegisterInfo mClinetCountDownInfo;
    public override void Init(GameObject obj)
    {
        if (null == obj)
            return;
        base.Init(obj);

        // The root's BoxCollider is turned off, so the row object itself takes no collider hits;
        // only the child buttons get click handlers.
        BoxCollider Collider = obj.GetComponent<BoxCollider>();
        if (Collider != null)
            Collider.enabled = false;

        // Btn1 is the match button and Btn0 the cancel button; a missing child leaves its field
        // null, and SetInfo checks for that before each use.
        m_MatchBtn = ObjectCommon.GetChildComponent<UIButton>(obj, "Btn1");
        if (null != m_MatchBtn)
            EventDelegate.Add(m_MatchBtn.onClick, OnClickMatchBtn);
        m_CancleBtn = ObjectCommon.GetChildComponent<UIButton>(obj, "Btn0");
        if (null != m_CancleBtn)
            EventDelegate.Add(m_CancleBtn.onClick, OnClickCancleBtn);

        m_Name = ObjectCommon.GetChildUILabel(obj, "l0");
        m_Time = ObjectCommon.GetChildUILabel(obj, "l1");

    }
    public override void Release()
    {
        mObj = null;
        m_MatchBtn = null;
        m_CancleBtn = null;
        m_Name = null;
        m_Time = null;

        // Cancelling stops CountDownManager from calling FlushCountDown on this released row.
        if (mClinetCountDownInfo != null)
        {
            Singleton<CountDownManager>.GetInstance().CancleCountDown(ref mClinetCountDownInfo);
            mClinetCountDownInfo = null;
        }
    }
    public void SetInfo(TeamManager.MacthInfo node)
    {
        if (node == null)
            return;

        // The old timer is cancelled first, so refreshing a row leaves at most one timer writing
        // to m_Time.
        if (mClinetCountDownInfo != null)
        {
            Singleton<CountDownManager>.GetInstance().CancleCountDown(ref mClinetCountDownInfo);
            mClinetCountDownInfo = null;
        }

        UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (userEntity == null)
            return;

        // If the sheet is missing or is not a DungeonSheet, the row keeps its earlier type, sheet
        // ID and texts.
        BellaZo.DungeonSheet row = Singleton<SheetManager>.GetInstance().GetSheetByName(node.macthsheetID) as BellaZo.DungeonSheet;
        if(row == null)
            return;
        m_type = node.macthtype;
        m_sheetId = row.sheetID.ID;
        if (null != m_Name)
        {
            m_Name.text = row.Name;
            // A player at level 10 against macthlevel 12 gets a red name and a disabled match
            // button; a player at level 12 or above gets a white name and an enabled button.
            if (userEntity.GetLevelValue() >= node.macthlevel)
            {
                m_Name.color = Color.white;
                if (null != m_MatchBtn)
                    m_MatchBtn.enabled = true;
            }
            else
            {
                m_Name.color = Color.red;
                if (null != m_MatchBtn)
                    m_MatchBtn.enabled = false;
            }
        }
        if (Singleton<TeamManager>.GetInstance().IsMatching(m_sheetId, ECounterType.counter_dungeon))
        {
            if (null != m_CancleBtn)
                m_CancleBtn.gameObject.SetActive(true);
            if (null != m_MatchBtn)
                m_MatchBtn.gameObject.SetActive(false);
            if (null != m_Time)
            {
                // Elapsed time is the full difference between now and the match start.
                DateTime start = ClientTime.GetDataTime((uint)Singleton<TeamManager>.GetInstance().GetMatchTime(m_sheetId));
                DateTime now = ClientTime.GetCurDataTime();
                int Secnod = (int)(now - start).TotalSeconds;
                // A start 90 s ago gives 90, and a start 30 s ahead gives -30, which becomes 30.
                if (Secnod <= 0)
                    Secnod = System.Math.Abs(Secnod);
                // Counts upward from Secnod in one-second steps, passing the current value to
                // FlushCountDown.
                mClinetCountDownInfo = Singleton<CountDownManager>.GetInstance().RegisterCountDown(Secnod, FlushCountDown, null, CountDownManager.TimeChangeType.Second, 0, CountDownManager.TimeType.GameClientTime, CountDownManager.TimeTrendType.Up);
            }

        }
        else
        {
            if (null != m_CancleBtn)
                m_CancleBtn.gameObject.SetActive(false);
            if (null != m_MatchBtn)
                m_MatchBtn.gameObject.SetActive(true);
            if (null != m_Time)
            {
                // The label shows the static "leftTime" text followed by TimeManager's
                // remaining-time string for the sheet named by macthTimes.
                uint sheetid = Singleton<SheetManager>.GetInstance().GetSheetIDByName(node.macthTimes);
                m_Time.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("leftTime") + Singleton<TimeManager>.GetInstance().GetLeftTimeStr(sheetid, 4);
            }
                
            if (mClinetCountDownInfo != null)
            {
                Singleton<CountDownManager>.GetInstance().CancleCountDown(ref mClinetCountDownInfo);
                mClinetCountDownInfo = null;
            }
        }
    }
    private void FlushCountDown(float remainTime)
    {
        if (null != m_Time)
            m_Time.text = Singleton<CountDownManager>.GetInstance().GetSecondMinuteHourStr(remainTime);
    }
    private void OnClickMatchBtn()
    {
        // Until SetInfo has succeeded, both the sheet ID and the type are still zero.
        Singleton<TeamManager>.GetInstance().SendBook(m_sheetId, (uint)m_type);
    }
    private void OnClickCancleBtn()
    {
        Singleton<TeamManager>.GetInstance().SendCancleBook(m_sheetId, (uint)m_type);
    }
}
