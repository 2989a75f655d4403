/*
 * Shows short-lived notice messages on a panel in two independent channels, system messages and
 * player messages, each kept in a MsgInfoList of at most three entries. MsgPanelManager queues raw
 * text, and this panel's event handlers or OnShow pull that queue into a list through the
 * AddMsgInfo and AddPLYMsgInfo methods. The Flush methods then copy the list into three UIMsgItem
 * slots. Each frame Update drops expired entries, redraws a channel only when something was
 * dropped, and closes the panel once both lists are empty. Every MsgInfo is stamped from the
 * shared static counter MsgPanelManager.MsgIndex, and a slot compares that stamp so it can skip
 * redrawing a message it already shows.
 */
using Common;
using System;
using System.Collections.Generic;
using T3GameClient;
using GalsaTix;
using UnityEngine;

/// <summary>
/// Picks which duration setting a new MsgInfo uses: MT_SCRSYS applies mDurationTime and MT_PLYMSG
/// applies mPLYDurationTime.
/// </summary>
public enum MsgType
{
    MT_SCRSYS,
    MT_PLYMSG,
}

public class MsgPanel : GameUIPanelBase
{
    /// <summary>
    /// One displayed message, either a string-table id or literal text, with the time it expires
    /// and the stamp that identifies this showing of it.
    /// </summary>
    public class MsgInfo
    {
        /// <summary>
        /// Stamp taken from MsgPanelManager.MsgIndex and renewed on each refresh; because that
        /// counter starts at 1, a slot holding 0 matches no message.
        /// </summary>
        private int mMsgIndex;
        /// <summary>
        /// Absolute Time.time at which the message expires; if settings are not loaded when a new
        /// entry is flushed it stays 0, so the entry counts as expired at the next check.
        /// </summary>
        private float mEndTime;
        private string mMessage;
        private UInt32 mMsgId;
        private TMsgType mMsgType;

        /// <summary>
        /// The type only chooses which duration is applied here; mMsgType records id versus text,
        /// not the channel, so the entry does not remember which channel it belongs to.
        /// </summary>
        public MsgInfo(UInt32 uMsgId, MsgType type = MsgType.MT_SCRSYS)
        {
            mMsgId = uMsgId;
            mMsgType = TMsgType.MsgID;
            if ( type == MsgType.MT_SCRSYS )
                FlushTime(MsgPanelManager.MsgIndex++);
            else if( type == MsgType.MT_PLYMSG )
                FlushPLYTime(MsgPanelManager.MsgIndex++);
        }

        /// <summary>
        /// Literal-text counterpart of the id constructor; mMsgId stays 0.
        /// </summary>
        public MsgInfo(string strMsg, MsgType type = MsgType.MT_SCRSYS)
        {
            mMessage = strMsg;
            mMsgType = TMsgType.MsgString;
            if( type == MsgType.MT_SCRSYS )
                FlushTime(MsgPanelManager.MsgIndex++);
            else if( type == MsgType.MT_PLYMSG )
                FlushPLYTime(MsgPanelManager.MsgIndex++);
        }

        public int MsgIndex { get { return mMsgIndex; } }

        public float GetEndTime()
        {
            return mEndTime;
        }

        /// <summary>
        /// Recovers when the entry was last refreshed by subtracting the system duration from the
        /// end time, e.g. refreshed at t=10 with duration 5 gives end 15 and start 10; it only
        /// matches entries flushed with FlushTime.
        /// </summary>
        public float GetStartTime()
        {
            if (xyjClient.Setting == null)
            {
                return 0f;
            }
            return mEndTime - xyjClient.Setting.mDurationTime;
        }

        /// <summary>
        /// Player-channel counterpart of GetStartTime, matching entries flushed with FlushPLYTime.
        /// </summary>
        public float GetPLYStartTime()
        {
            if (xyjClient.Setting == null)
            {
                return 0f;
            }
            return mEndTime - xyjClient.Setting.mPLYDurationTime;
        }

        public TMsgType GetMsgType()
        {
            return mMsgType;
        }

        public UInt32 GetMsgId()
        {
            return mMsgId;
        }

        public string GetMsg()
        {
            return mMessage;
        }

        /// <summary>
        /// Restarts the expiry window and takes a new stamp; the stamp is assigned even when
        /// settings are missing, but the end time is then left unchanged and 0 is returned.
        /// </summary>
        public float FlushTime(int msgIndex)
        {
            mMsgIndex = msgIndex;
            if (xyjClient.Setting == null)
            {
                return 0f;
            }
            mEndTime = Time.time + xyjClient.Setting.mDurationTime;
            return mEndTime;
        }

        /// <summary>
        /// Player-channel version of FlushTime, using mPLYDurationTime.
        /// </summary>
        public float FlushPLYTime(int msgIndex)
        {
            mMsgIndex = msgIndex;
            if (xyjClient.Setting == null)
            {
                return 0f;
            }

            mEndTime = Time.time + xyjClient.Setting.mPLYDurationTime;

            return mEndTime;
        }

        //当前的消息是否已经过期
        public bool IsTimeOut()
        {
            // Expiry is inclusive: at exactly mEndTime the message already counts as expired.
            if (Time.time >= mEndTime)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Literal text is returned as stored; ids are resolved on every call through the string
        /// manager, and a failed lookup yields an empty string, which callers treat as nothing to
        /// show.
        /// </summary>
        public string GetRichText()
        {
            if (mMsgType == TMsgType.MsgString)
            {
                return mMessage;
            }
            else if (mMsgType == TMsgType.MsgID)
            {
                string buf = string.Empty;
                bool result = StringManagerClient.instance().getDynString(mMsgId, ref buf);
                if (!result)
                {
                    buf = string.Empty;
                }
                return buf;
            }

            return string.Empty;
        }

    }


    /// <summary>
    /// Ordered oldest first: new or refreshed entries go to the end and trimming removes from the
    /// front. The backing list is created on the first add, so reads on a fresh instance return
    /// empty results.
    /// </summary>
    public class MsgInfoList
    {
        /// <summary>
        /// Number of display slots as well as the cap on stored entries.
        /// </summary>
        public const int mMaxMsg =  3;
        const bool mMergeSame = true;
        /// <summary>
        /// Seconds after an entry's last refresh during which adding the same message again is
        /// ignored instead of refreshing it.
        /// </summary>
        const float mSameMsgInternal = 0.5f;
        private List<MsgInfo> mMsgList;


        public MsgInfoList()
        {
        }

        /// <summary>
        /// Joins the non-empty texts oldest first with newlines; null entries and failed id lookups
        /// are skipped so no blank lines appear.
        /// </summary>
        public string GetRichText()
        {
            if (mMsgList == null)
            {
                return string.Empty;
            }
            string show = string.Empty;
            for (int i = 0; i < mMsgList.Count; i++)
            {
                var info = mMsgList[i];
                if (info == null)
                {
                    continue;
                }
                var text = info.GetRichText();
                if (string.IsNullOrEmpty(text))
                {
                    continue;
                }
                if (show == string.Empty)
                {
                    show = text;
                }
                else
                {
                    show = string.Format("{0}\n{1}", show, text); 
                }
            }
            return show;
        }

        public string GetRichText(int index)
        {
            if (mMsgList == null)
            {
                return string.Empty;
            }
            if (index < 0 || index >= mMsgList.Count)
            {
                return string.Empty;
            }
            MsgInfo info = mMsgList[index];
            if (info == null)
            {
                return string.Empty;
            }
            return info.GetRichText();
        }

        /// <summary>
        /// Position-based lookup where 0 is the oldest entry; an index out of range gives null.
        /// </summary>
        public MsgInfo GetMsgInfo(int index)
        {
            if (mMsgList == null)
            {
                return null;
            }
            if (index < 0 || index >= mMsgList.Count)
            {
                return null;
            }
            MsgInfo info = mMsgList[index];
            return info;

        }

        /// <summary>
        /// Finds an entry by its stamp, which FlushMsgText uses to tell whether the message a slot
        /// shows is still live.
        /// </summary>
        public MsgInfo GetMsgInfoByMsgIndex(int msgIndex)
        {
            if (mMsgList == null)
            {
                return null;
            }
            for (int i = 0; i < mMsgList.Count;i++ )
            {
                MsgInfo info = mMsgList[i];
                if (info == null)
                {
                    continue;
                }
                if (info.MsgIndex == msgIndex)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// Removes expired entries and reports whether any were removed; the index only advances
        /// when nothing was removed, because RemoveAt shifts the next entry into the current
        /// position. The backing list must exist, which callers ensure by checking IsEmpty first.
        /// </summary>
        public bool Update()
        {
            bool bChange = false;
            for (int i = 0; i < mMsgList.Count;)
            {
                MsgInfo info = mMsgList[i];
                if (info == null)
                {
                    i++;
                    continue;
                }
                if (info.IsTimeOut())
                {
                    mMsgList.RemoveAt(i);
                    bChange = true;
                }
                else
                {
                    i++;
                }
            }

            return bChange;
        }

        /// <summary>
        /// Removes and returns the newest entry, or null when the list is empty.
        /// </summary>
        public MsgInfo PopEnd()
        {
            int nCount = Count();
            if (nCount <= 0)
            {
                return null;
            }
            var info = mMsgList[nCount-1];
            mMsgList.RemoveAt(nCount-1);

            return info;
        }

        public int Count()
        {
            if (mMsgList == null)
            {
                return 0;
            }
            return mMsgList.Count;
        }


        public bool IsEmpty()
        {
            if (mMsgList == null)
            {
                return true;
            }
            if (mMsgList.Count == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds a system message by id or refreshes an existing one. Example: with list [A,B,C], A
        /// added again 0.2 s after its last refresh is ignored; added 2 s after, A gets a new end
        /// time and stamp and moves to the end, giving [B,C,A] with no trim since the count is
        /// unchanged.
        /// </summary>
        public void AddMsgInfo(uint uMsgId)
        {
            if (mMsgList == null)
            {
                mMsgList = new List<MsgInfo>();
            }

            MsgInfo info= null;
            int rOutIndex = -1;
            if(IndexOf(uMsgId, out rOutIndex, out info))
            {
                if (info != null && Time.time - info.GetStartTime() < mSameMsgInternal)
                {
                    return;
                }
            }
            // The branch depends on whether an entry was found in rOutInfo, not on the value
            // IndexOf returned.
            if (info != null)
            {
                info.FlushTime(MsgPanelManager.MsgIndex++);
                mMsgList.Remove(info);
                mMsgList.Add(info);
            }
            else
            {
                // Only a new entry can push the count past mMaxMsg, so trimming is needed only
                // here.
                MsgInfo addInof = new MsgInfo(uMsgId);
                mMsgList.Add(addInof);
                FixLength();
            }
        }


        /// <summary>
        /// Literal-text version; IndexOf compares stored text, and id entries hold null text, so
        /// only earlier text entries can match.
        /// </summary>
        public void AddMsgInfo(string strMsg)
        {
            if (mMsgList == null)
            {
                mMsgList = new List<MsgInfo>();
            }
            MsgInfo info = null;
            int rOutIndex = -1;
            if (IndexOf(strMsg, out rOutIndex, out info))
            {
                if (info != null && Time.time - info.GetStartTime() < mSameMsgInternal)
                {
                    return;
                }
            }
            if (info != null)
            {
                info.FlushTime(MsgPanelManager.MsgIndex++);
                mMsgList.Remove(info);
                mMsgList.Add(info);
            }
            else
            {
                MsgInfo addInof = new MsgInfo(strMsg);
                mMsgList.Add(addInof);
                FixLength();
            }
        }


        /// <summary>
        /// Player-channel id add; the duplicate window is measured with the player duration so it
        /// agrees with how the entry was flushed.
        /// </summary>
        public void AddPLYMsgInfo(uint uMsgId)
        {
            if (mMsgList == null)
            {
                mMsgList = new List<MsgInfo>();
            }

            MsgInfo info = null;
            int rOutIndex = -1;
            if (IndexOf(uMsgId, out rOutIndex, out info))
            {
                if (info != null && Time.time - info.GetPLYStartTime() < mSameMsgInternal)
                {
                    return;
                }
            }
            if (info != null)
            {
                info.FlushPLYTime(MsgPanelManager.MsgIndex++);
                mMsgList.Remove(info);
                mMsgList.Add(info);
            }
            else
            {
                MsgInfo addInof = new MsgInfo(uMsgId,MsgType.MT_PLYMSG);
                mMsgList.Add(addInof);
                FixLength();
            }
        }


        /// <summary>
        /// Player-channel text add, following the same ignore, refresh or append steps.
        /// </summary>
        public void AddPLYMsgInfo(string strMsg)
        {
            if (mMsgList == null)
            {
                mMsgList = new List<MsgInfo>();
            }
            MsgInfo info = null;
            int rOutIndex = -1;
            if (IndexOf(strMsg, out rOutIndex, out info))
            {
                if (info != null && Time.time - info.GetPLYStartTime() < mSameMsgInternal)
                {
                    return;
                }
            }
            if (info != null)
            {
                info.FlushPLYTime(MsgPanelManager.MsgIndex++);
                mMsgList.Remove(info);
                mMsgList.Add(info);
            }
            else
            {
                MsgInfo addInof = new MsgInfo(strMsg,MsgType.MT_PLYMSG);
                mMsgList.Add(addInof);
                FixLength();
            }
        }

        /// <summary>
        /// Searches newest to oldest, so the most recent matching entry is the one that gets
        /// refreshed.
        /// </summary>
        private bool IndexOf(string strMsg, out int rOutIndex, out MsgInfo rOutInfo)
        {
            rOutIndex = -1;
            rOutInfo = null;
            if (mMsgList == null)
            {
                return false;
            }
            for (int i = mMsgList.Count - 1; i >= 0; i--)
            {
                MsgInfo info = mMsgList[i];
                if (info == null)
                {
                    continue;
                }
                if (info.GetMsg() == strMsg)
                {
                    rOutIndex = i;
                    rOutInfo = info;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Id search, newest first; callers decide by rOutInfo, which stays null when nothing
        /// matches.
        /// </summary>
        private bool IndexOf(UInt32 uMsgId, out int rOutIndex, out MsgInfo rOutInfo)
        {
            rOutIndex = -1;
            rOutInfo = null;
            if (mMsgList == null)
            {
                return false;
            }
            for (int i = mMsgList.Count - 1; i >= 0; i--)
            {
                MsgInfo info = mMsgList[i];
                if (info == null)
                {
                    continue;
                }
                if (info.GetMsgId() == uMsgId)
                {
                    rOutIndex = i;
                    rOutInfo = info;
                    return true;
                }
            }
            return true;
        }

        //! 固定大小为3
        private void FixLength()
        {
            // Drops the oldest entries from the front until mMaxMsg remain, e.g. 4 entries lose
            // index 0.
            int nCount = mMsgList.Count;
            if (nCount > mMaxMsg)
            {
                mMsgList.RemoveRange(0, nCount - mMaxMsg);
            }
        }

    }

    /// <summary>
    /// Two independent channels: this list holds system messages and the next holds player
    /// messages, each redrawn into its own slot view.
    /// </summary>
    MsgInfoList mInfoList;
    MsgInfoList mPLYInfoList;
    UISlicedSprite mUISprite;
    ExUIListViewTest mUIMsgList;
    ExUIListViewTest mPLYMsgList;

    public MsgPanel()
    {

    }


	// Use this for initialization
    void Awake()
    {
        // Only the system list is created here; the player list is first created in SetPLYMsgText.
        mInfoList = new MsgInfoList();

        GameObject anchor = ObjectCommon.GetChild(this.gameObject, "Anchor/Window");
        if (anchor != null)
        {
            mUISprite = ObjectCommon.GetChildUISlicedSprite(anchor, "ss1");
            if (mUISprite != null)
            {
                // The backdrop sprite starts hidden.
                mUISprite.gameObject.SetActive(false);
            }

            // The player slot view sits under Anchor/Window, while the system view below is looked
            // up under the cAnchor path.
            mPLYMsgList = ObjectCommon.GetChildExUIListViewTest(anchor, "sv/ExUIGrid/ExUIDragPanelContents/award");          
        }

        mUIMsgList = ObjectCommon.GetChildExUIListViewTest(this.gameObject, "cAnchor/Window/sv/ExUIGrid/ExUIDragPanelContents/award"); 

        // Both handlers stay registered until OnRemove removes them with the same method groups.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUIShowMsgText, SetMsgText);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUIShowPLYMsgText, SetPLYMsgText);
    }

    public override void OnClose()
    {
  
    }

    public override void OnShow(object showParam = null)
    {
        // Opening the window is how MsgPanelManager delivers messages while the panel is hidden,
        // so showing it must drain both queues; the handlers do not read the event argument.
        SetMsgText(null);
        SetPLYMsgText(null);
    }

    public override void OnRemove()
    {
        mInfoList = null;
        mPLYInfoList = null;
        mUISprite = null;
        mUIMsgList = null;
        mPLYMsgList = null;
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUIShowMsgText, SetMsgText);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUIShowPLYMsgText, SetPLYMsgText);
    }
	// Update is called once per frame
    void Update()
    {
        // A null list counts as empty, so before any player message arrives the panel closes as
        // soon as the system list empties.
        if ((mInfoList == null || mInfoList.IsEmpty()) && (mPLYInfoList == null || mPLYInfoList.IsEmpty()))
        {
            // 折叠界面       
            GameUIManager.instance.CloseWindowToRollback("bulletin_board_panel");
            return;
        }
       
		 // IsEmpty is checked first because MsgInfoList.Update needs its backing list; slots are
		 // redrawn only when an entry expired.
		 if (mInfoList != null && !mInfoList.IsEmpty() && mInfoList.Update())
        {
            FlushMsgText();

        }
        if (mPLYInfoList != null && !mPLYInfoList.IsEmpty() && mPLYInfoList.Update()) 
        {
            FlushPLYMsgText();
        }
    }

    /// <summary>
    /// Maps the list onto mMaxMsg slots with slot 0 at the top, skipping any slot whose stamp
    /// already matches so its text is not reset.
    /// </summary>
    void FlushMsgText()
    { 
        if (mUIMsgList  == null || mInfoList == null)
        {
            return;
        }
        int num = 0;
        int temMsgCount = mInfoList.Count();
        UIMsgItem item = null;
        //$$剩余公告数量小于展示数量
        if (MsgPanel.MsgInfoList.mMaxMsg > temMsgCount)
        {
            //$$ 把顶端被覆盖的那几条公告消息置空
            for (int j = 0; j < MsgPanel.MsgInfoList.mMaxMsg; j++)
            {
                item = mUIMsgList.GetElmBySlot(j) as UIMsgItem;
                if (item == null)
                {
                    item = mUIMsgList.AddElmToList<UIMsgItem>();
                }
                // Fewer messages than slots: the top (3 - count) slots are cleared and the
                // messages fill the bottom slots oldest first, e.g. one message clears slots 0 and
                // 1 and appears in slot 2.
                if (j < (MsgPanel.MsgInfoList.mMaxMsg - temMsgCount))
                {
                    item.SetText(string.Empty, 0);
                    continue;
                }
                // num counts the messages consumed, separately from the slot index j.
                MsgInfo info = mInfoList.GetMsgInfo(num);
                if (info == null)
                {
                    num++;
                    continue;
                }
                if (info.MsgIndex == item.mMsgIndex)
                {
                    num++;
                    continue;
                }
                string someText = info.GetRichText();
                item.SetText(someText, info.MsgIndex);
                num++;
            }
        }
        else
        {//$$剩余公告数量大于等于展示数量(至少等于)
            // Full list. Step one removes each slot whose stamp is no longer listed and appends a
            // fresh item at the end, so the surviving items move up; num is not advanced after a
            // removal because the next item has shifted into the same slot. E.g. slots [A,B,C]
            // with list [B,C,D] become [B,C,empty].
            num = 0;
            // 1.清理过时的item
            for (int i = 0; i < MsgPanel.MsgInfoList.mMaxMsg; i++)
            {
                item = mUIMsgList.GetElmBySlot(num) as UIMsgItem;
                if (item == null)
                {
                    item = mUIMsgList.AddElmToList<UIMsgItem>();
                }
                MsgInfo info = mInfoList.GetMsgInfoByMsgIndex(item.mMsgIndex);
                if (info != null)
                {
                    num++;
                    continue;
                }
                mUIMsgList.RemoveElmBySlot(num);
                mUIMsgList.AddElmToList<UIMsgItem>();
            }

            // 2.更新item
            for (int j = 0; j < MsgPanel.MsgInfoList.mMaxMsg; j++)
            {
                // Step two writes message j into slot j; in the example B and C already match and
                // only the empty slot receives D.
                item = mUIMsgList.GetElmBySlot(j) as UIMsgItem;
                if (item == null)
                {
                    item = mUIMsgList.AddElmToList<UIMsgItem>();
                }          
                MsgInfo info = mInfoList.GetMsgInfo(j);
                if (info == null)
                {
                    continue;
                }
                if (info.MsgIndex == item.mMsgIndex)
                {
                    continue;
                }
                string someText = info.GetRichText();
                item.SetText(someText, info.MsgIndex);
            }
        }
    }

    /// <summary>
    /// Event handler and OnShow entry point: moves the messages queued in MsgPanelManager into the
    /// list and redraws, skipping the redraw only when the manager reports that it could not
    /// transfer.
    /// </summary>
    public void SetMsgText(ClientEvent cEvent)
    {
        if (mInfoList == null)
            mInfoList = new MsgInfoList();

        if (!Singleton<MsgPanelManager>.GetInstance().AddMsgToList(ref mInfoList))
        {
            return;
        }
        FlushMsgText();
        return;
    }


    /// <summary>
    /// Player-channel counterpart of SetMsgText; this is where mPLYInfoList is first created.
    /// </summary>
    public void SetPLYMsgText(ClientEvent cEvent)
    {
        if (mPLYInfoList == null)
            mPLYInfoList = new MsgInfoList();

        if (!Singleton<MsgPanelManager>.GetInstance().AddPLYMsgToList(ref mPLYInfoList))
        {
            return;
        }
        FlushPLYMsgText();
        return;
    }

    /// <summary>
    /// Same slot layout as FlushMsgText, applied to the player list and its view; the extra item
    /// null checks skip or stop when no slot item could be obtained.
    /// </summary>
    void FlushPLYMsgText()
    {
        if (mPLYMsgList == null || mPLYInfoList == null)
        {
            return;
        }
        int num = 0;
        int temMsgCount = mPLYInfoList.Count();
        UIMsgItem item = null;
        if (MsgPanel.MsgInfoList.mMaxMsg > temMsgCount)
        {
            for (int j = 0; j < MsgPanel.MsgInfoList.mMaxMsg; j++)
            {
                item = mPLYMsgList.GetElmBySlot(j) as UIMsgItem;
                if (item == null)
                {
                    item = mPLYMsgList.AddElmToList<UIMsgItem>();
                }
                if (j < (MsgPanel.MsgInfoList.mMaxMsg - temMsgCount))
                {
                    item.SetText(string.Empty, 0);
                    continue;
                }
                MsgInfo info = mPLYInfoList.GetMsgInfo(num);
                if (info == null || item == null)
                {
                    num++;
                    continue;
                }
                if (info.MsgIndex == item.mMsgIndex)
                {
                    num++;
                    continue;
                }
                string someText = info.GetRichText();
                item.SetText(someText, info.MsgIndex);
                num++;
            }
        }
        else
        {
            num = 0;
            // 1.清理过时的item
            for (int i = 0; i < MsgPanel.MsgInfoList.mMaxMsg; i++)
            {
                item = mPLYMsgList.GetElmBySlot(num) as UIMsgItem;
                if (item == null)
                {
                    item = mPLYMsgList.AddElmToList<UIMsgItem>();
                }
                if (item == null)
                {
                    break;
                }
                MsgInfo info = mPLYInfoList.GetMsgInfoByMsgIndex(item.mMsgIndex);
                if (info != null)
                {
                    num++;
                    continue;
                }
                mPLYMsgList.RemoveElmBySlot(num);
                mPLYMsgList.AddElmToList<UIMsgItem>();
            }
            // 2.更新item
            for (int j = 0; j < MsgPanel.MsgInfoList.mMaxMsg; j++)
            {
                item = mPLYMsgList.GetElmBySlot(j) as UIMsgItem;
                if (item == null)
                {
                    item = mPLYMsgList.AddElmToList<UIMsgItem>();
                }
                MsgInfo info = mPLYInfoList.GetMsgInfo(j);
                if (info == null)
                {
                    continue;
                }
                if (item == null || info.MsgIndex == item.mMsgIndex)
                {
                    continue;
                }
                string someText = info.GetRichText();
                item.SetText(someText, info.MsgIndex);
            }
        }
    }

}

/// <summary>
/// One display slot: a rich label plus a backdrop sprite sized to fit the text.
/// </summary>
class UIMsgItem : EXUIListItemTest
{
    /// <summary>
    /// Stamp of the MsgInfo this slot shows; 0 after clearing, which no message stamp equals since
    /// the counter starts at 1.
    /// </summary>
    public int mMsgIndex;
    ExUIRichLabel mLabelMsgText;
    UISpriteMirror mUISprite;

    /// <summary>
    /// Looks up the label and sprite on the slot object before base initialization; a null object
    /// leaves both unset, so SetText then acts only on empty text.
    /// </summary>
    public override void Init(GameObject obj)
    {
        if(obj == null)
            return;
        mLabelMsgText = ObjectCommon.GetChildRichLabel(obj,"rl1");
        if(mLabelMsgText != null)
            mLabelMsgText.text = String.Empty;
        mUISprite = ObjectCommon.GetChildComponent<UISpriteMirror>(obj,"ss1");
        base.Init(obj);
        return;
    }

    public override void Release()
    {
        base.Release();
        return;
    }

    void Clear()
    {
        mMsgIndex = 0;
        if (mLabelMsgText != null)
        {
            mLabelMsgText.text = String.Empty;
        }
        if (mUISprite != null)
            mUISprite.gameObject.SetActive(false);
    }

    /// <summary>
    /// Empty text clears the slot; otherwise both components are required, or the call does
    /// nothing. The backdrop width is the label's shown width plus 256, e.g. a 300-wide line gives
    /// 556.
    /// </summary>
    public void SetText(string msgText,int index)
    {
        if (String.IsNullOrEmpty(msgText))
        {
            Clear();
            return;
        }
        if (mLabelMsgText == null || mUISprite == null)
        {
            return;
        }
        mMsgIndex = index;
        mLabelMsgText.text = msgText;
        mUISprite.gameObject.SetActive(true);
        mUISprite.width = mLabelMsgText.GetShowWidth() + 256;
        return;
    }
}
