/*
 * Keeps the client's list of activities and keeps it in step with server messages.
 * OnImpulseOpendEvents rebuilds the whole list from a batch, and OnImpulseEventInfo opens,
 * refreshes or closes one activity. Each message parses an EventInfoHead, builds the object
 * through CClientEventFactory, then calls SetID and Serial on it. UI code registers delegates that
 * are called after a batch flush or after a single change, and reads activities back by id or by
 * type. Date-formatting and icon-preload helpers are also here.
 */
using System;
using System.Collections.Generic;
//////////////////////////////////////////////////////////////////////////
//////充值类活动操作消息代码
//////可扩充内容
//////总共包含五部分内容
//////ClientEventExManager类，继承于Simleton<T>接口;
//////定义了OpenEvent需要的Handle
//////定义了管理类型ID
//////客户端消息事件类
//////数据信息

namespace T3GameClient
{
public class ClientEventExManager : T3GameClient.Singleton<ClientEventExManager>
{
    /// <summary>
    /// operaCode carries the ACTINFO_* value that caused the change.
    /// </summary>
    public delegate void OnActOperatedHandle(IEventBase changedEvent, int operaCode);

    /// <summary>
    /// These codes are compared against the first int that OnImpulseEventInfo reads.
    /// </summary>
    public const int ACTINFO_OPEN = 1;//打开活动界面时从服务器传来的指令代码
    public const int ACTINFO_CLOSE = 2;
    public const int ACTINFO_REIMPULSE = 3;
    /// <summary>
    /// GetData(start, end) shows the static "forever" string instead of dates when either timestamp
    /// is above this threshold.
    /// </summary>
    private const uint ForeverDataTime = 2145888000;
    /// <summary>
    /// Each activity record in a message starts with this header: a length, a type index and an
    /// event id.
    /// </summary>
    public class EventInfoHead
    {
        //消息数据包内容：包长度(int型，统不计起始两个字节的内容，故为下列内容)+类型ID(int型)+ID(uint型)
        public int mLength;         //除去此4字节以及最开始表示消息总长度的四字节以外，后续消息的长度
        public int mTypeIndex;      //消息类型ID
        public uint mEventId;        //消息ID
        public EventInfoHead()
        {
        }
        #region 属性
        private int mStartPosition;
        private int mNextPosition;
        public int StartPos
        {
            get { return mStartPosition; }
        }
        public int NextPos
        {
            get { return mNextPosition; }
        }
        #endregion

        /// <summary>
        /// Reads the length, records the position right after it and derives NextPos as that
        /// position plus the length. Example: with the stream at 100 after the length and a length
        /// of 20, NextPos is 120. Positions are in whatever units GetPos returns.
        /// </summary>
        public bool Serial(ref ZenraLix.BitMemStream impulse)
        {
            if (impulse == null)
            {
                return false;
            }
            impulse.Serial(ref mLength);
            mStartPosition = impulse.GetPos();
            mNextPosition = mStartPosition + mLength;
            impulse.Serial(ref mTypeIndex);
            impulse.Serial(ref mEventId);
            // The type and id are read before this check, so on failure the stream has already
            // moved past the header. A type index is valid only in [0, enNbActType).
            if (mLength < 0 || mTypeIndex < 0 || mTypeIndex >= (int)Common.TActivityTypeEx.enNbActType)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Resets the type index to the invalid sentinel so a stale value cannot pass for a parsed
        /// header.
        /// </summary>
        public void Clear()
        {
            mLength = 0;
            mTypeIndex = (int)Common.TActivityTypeEx.enNbActType;
            mEventId = 0;
            mStartPosition = 0;
            mNextPosition = 0;
        }
    }
    /// <summary>
    /// Can hold null entries, because the batch loader adds the factory result even when it is
    /// null. Every lookup therefore skips nulls.
    /// </summary>
    private List<IEventBase> mEvents;   //客戶端维护的活动信息列表

    //because clientevent system now is not a public service but only for UI, it seems not fit well with data construction
    //that is because it delays running lead in each client event do not hold refence of the data it is expecting
    //become a invalid pointer
    //so we try a classic way of observer pattern
    private EventInfoHead mTmpHeadParser;
    private Common.VoidDelegate mHandleEventsFlush;
    private OnActOperatedHandle mHandleEventChanged;
    public ClientEventExManager()
    {
        mEvents = new List<IEventBase>();
        mTmpHeadParser = new EventInfoHead();
    }

    //provide api for Ui to register certain handle to eventtable flush msg
    public void RegisterEventsFlushHandle(Common.VoidDelegate handle)
    {
        if (handle == null)
        {
            return;
        }
        // Delegate combination, so registering the same handler twice makes it run twice. Adding
        // to a null field just yields the handler.
        mHandleEventsFlush = mHandleEventsFlush + handle;
    }
    public void RegisterEventChangeHandle(OnActOperatedHandle handle)
    {
        if (handle == null)
        {
            return;
        }
        mHandleEventChanged = mHandleEventChanged + handle;
    }
    public void UnRegisterEventsFlushHandle(Common.VoidDelegate handle)
    {
        if (handle == null)
        {
            return;
        }
        // Removing drops one occurrence of the handler. Once the last one is gone the field
        // becomes null, which is why callers check for null before invoking.
        mHandleEventsFlush = mHandleEventsFlush - handle;
    }
    public void UnRegisterEventChangeHandle(OnActOperatedHandle handle)
    {
        if (handle == null)
        {
            return;
        }
        mHandleEventChanged = mHandleEventChanged - handle;
    }
    /// <summary>
    /// Returns the first non-null entry with this id, or null.
    /// </summary>
    public IEventBase GetEvent(uint eventId)
    {
        if (mEvents == null)
        {
            return null;
        }
        for (int i = 0; i < mEvents.Count; ++i)
        {
            if (mEvents[i] == null)
            {
                continue;
            }
            if (mEvents[i].GetID() == eventId)
            {
                return mEvents[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Always returns a new list, which is empty for an out-of-range type. The caller may change
    /// that list without affecting mEvents.
    /// </summary>
    public List<IEventBase> GetEventByType(Common.TActivityTypeEx type)
    {
        List<IEventBase> eventList = new List<IEventBase>();

        if (type >= Common.TActivityTypeEx.enNbActType)
        {
            return eventList;
        }
        if (mEvents == null)
        {
            return null;
        }
        for (int i = 0; i < mEvents.Count; ++i)
        {
            if (mEvents[i] == null)
            {
                continue;
            }
            if (mEvents[i].GetActivityType() == type)
            {
                eventList.Add(mEvents[i]);
            }
        }
        return eventList;
    }
    /// <returns>如果没有找到，那么i返回null</returns>
    public IEventBase GetEvent(Common.TActivityTypeEx type)
    {
        if (type >= Common.TActivityTypeEx.enNbActType)
        {
            return null;
        }
        if (mEvents == null)
        {
            return null;
        }
        for (int i = 0; i < mEvents.Count; ++i)
        {
            if (mEvents[i] == null)
            {
                continue;
            }
            if (mEvents[i].GetActivityType() == type)
            {
                return mEvents[i];
            }
        }
        return null;
    }

    /// <returns>如果找到，返回true,否则，返回false</returns>
    public bool CheckEvent(Common.TActivityTypeEx type)
    {
        if (type >= Common.TActivityTypeEx.enNbActType)
        {
            return false;
        }
        if (mEvents == null)
        {
            return false;
        }
        for (int i = 0; i < mEvents.Count; ++i)
        {
            if (mEvents[i] == null)
            {
                continue;
            }
            if (mEvents[i].GetActivityType() == type)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Reads an operation code, then a header and body for open or re-send, or a bare event id for
    /// close. Any other code reads nothing more and notifies no one.
    /// </summary>
    public void OnImpulseEventInfo(ref ZenraLix.BitMemStream impulse)
    {
        if (impulse == null)
        {
            return;
        }
        int operaCode = 0;
        impulse.Serial(ref operaCode);
        uint eventId = 0;
        IEventBase refEvent = null;
        switch (operaCode)
        {
            case ACTINFO_OPEN:
            case ACTINFO_REIMPULSE:
                // The header is cleared and parsed first. A bad header or an unknown type returns
                // before any change or notification.
                mTmpHeadParser.Clear();
                if (mTmpHeadParser.Serial(ref impulse) == false)
                {
                    return;
                }
                // The stream is left wherever this event's Serial stops; this path does not move
                // it to NextPos.
                IEventBase loadedEvent = Singleton<CClientEventFactory>.GetInstance().CreateEventEx((Common.TActivityTypeEx)mTmpHeadParser.mTypeIndex);
                if (loadedEvent == null)
                {
                    return;
                }
                loadedEvent.SetID(mTmpHeadParser.mEventId);
                loadedEvent.Serial(ref impulse);
                eventId = mTmpHeadParser.mEventId;
                bool bIsExit = false;
                // An event with the same id is replaced in place, keeping its position in the
                // list; otherwise the new event is appended. Only the first entry with that id is
                // replaced.
                for (int i = 0; i < mEvents.Count; ++i)
                {
                    if (mEvents[i] == null)
                        continue;
                    if (mEvents[i].GetID() != eventId)
                        continue;
                    mEvents[i] = loadedEvent;
                    bIsExit = true;
                    break;
                }
                if (!bIsExit)
                {
                    mEvents.Add(loadedEvent);
                }
                refEvent = loadedEvent;
                break;
            case ACTINFO_CLOSE:
                // Removes the first entry with this id. If none exists, the list is unchanged and
                // refEvent stays null.
                impulse.Serial(ref eventId);
                for (int i = 0; i < mEvents.Count; ++i)
                {
                    if (mEvents[i] == null)
                        continue;
                    if (mEvents[i].GetID() != eventId)
                        continue;
                    refEvent = mEvents[i];
                    mEvents.RemoveAt(i);
                    break;
                }
                break;
            default:
                break;
        }
        // Handlers are called only when eventId is non-zero, so unknown opcodes and id 0 are
        // silent. A close for an id not in the list still calls them, with a null event.
        if (eventId != 0 && mHandleEventChanged != null)
        {
            mHandleEventChanged(refEvent, operaCode);
        }
    }

    /// <summary>
    /// 收到服务器发送的批信息，也就是已有的所有活动的信息
    /// </summary>
    public void OnImpulseOpendEvents(ref ZenraLix.BitMemStream impulse)
    {
        // The old list is cleared before parsing, so a failed batch leaves only the events read
        // before the failure.
        if (impulse == null)
        {
            return;
        }
        mEvents.Clear();
        int nEventNum = 0;
        impulse.Serial(ref nEventNum);
        for (int i = 0; i < nEventNum; ++i)
        {
            mTmpHeadParser.Clear();
            if (mTmpHeadParser.Serial(ref impulse) == false)
            {
                // Returning here abandons the remaining records and skips the flush notification.
                return;
            }
            // NextPos is saved before the body is read, so the loop can realign even if the body
            // is unknown or read partly.
            int currPos = mTmpHeadParser.NextPos;
            IEventBase loadedEvent = Singleton<CClientEventFactory>.GetInstance().CreateEventEx((Common.TActivityTypeEx)mTmpHeadParser.mTypeIndex);
            if (loadedEvent != null)
            {
                loadedEvent.SetID(mTmpHeadParser.mEventId);
                loadedEvent.Serial(ref impulse);
            }
            // Example: NextPos 120 with the stream at 112 after Serial gives a Move of 8; a stream
            // at 125 passes -5. When the factory returns null, the whole body is skipped this way.
            int skipSize = currPos - impulse.GetPos();
            if (skipSize != 0)
            {
                impulse.Move(skipSize);
            }
            // The factory result is added even when it is null, keeping one list slot per record
            // in the batch.
            mEvents.Add(loadedEvent);
        }
        if (mHandleEventsFlush != null)
        {
            mHandleEventsFlush();
        }
    }
    /// <summary>
    /// Returns the manager's own list, so changes a caller makes to it change the manager's state.
    /// </summary>
    public List<IEventBase> GetEvents()
    {
        return mEvents;
    }

    /// <summary>
    /// Converts through Common.ClientTime and formats the date only.
    /// </summary>
    public string GetData(uint expiration)
    {
        DateTime date = Common.ClientTime.GetDataTime(expiration);
        string datetime = string.Empty;
        datetime = string.Format("{0}", date.ToString("yyyy-MM-dd"));
        return datetime;
    }

    public string GetDataTime(uint expiration)
    {
        DateTime date = Common.ClientTime.GetDataTime(expiration);
        string datetime = string.Empty;
        datetime = string.Format("{0}", date.ToString("yyyy-MM-dd HH:mm:ss"));
        return datetime;
    }

    /// <summary>
    /// Returns empty when start is after end, and the "forever" string when either value is above
    /// ForeverDataTime. Otherwise it returns both times in timeForm, joined as "&lt;start&gt;
    /// &lt;divideSign&gt; &lt;end&gt;".
    /// </summary>
    public string GetData(uint startTime, uint endTime, string divideSign = "-", string timeForm = "yyyy-M-d HH:mm:ss")
    {
        if (startTime < 0 || endTime < 0 || startTime > endTime) return string.Empty;

        if (startTime > ForeverDataTime || endTime > ForeverDataTime) return GalsaTix.StringManagerParser.instance().GetStaticStringVal("forever");

        string startDatetime = string.Empty;
        string endDatetime = string.Empty;
        DateTime date = Common.ClientTime.GetDataTime(startTime);
        startDatetime = string.Format("{0}", date.ToString(timeForm));

        date = Common.ClientTime.GetDataTime(endTime);
        endDatetime = string.Format("{0}", date.ToString(timeForm));
        if (startDatetime != string.Empty && endDatetime != string.Empty)
        {
            return string.Format("{0} {1} {2}", startDatetime, divideSign, endDatetime);
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Runs only when a user entity exists with a VIP exp value of 0 and a character is selected.
    /// It then loads one weapon atlas chosen by role: 1 sword, 2 staff, 3 pestle, 4 bow; any other
    /// role loads nothing.
    /// </summary>
    public void PreLoadWeaponIcon()
    {
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if(user == null)
        {
            return;
        }
        if (user.GetVipExpValue() != 0)
        {
            return;
        }
        var userRole = Singleton<GameClient>.GetInstance().GetSelectChar();
        if(userRole == null)
        {
            return;
        }
        if (userRole.VisualPropB.Role == 1)
        {
            UIResourceManager.instance.GetResource<UIAtlas>(
           xyjClient.Setting.NameSpriteSword, null);
        }
        else if (userRole.VisualPropB.Role == 3)
        {
            UIResourceManager.instance.GetResource<UIAtlas>(
           xyjClient.Setting.NameSpritePestle, null);
        }
        else if (userRole.VisualPropB.Role == 2)
        {
            UIResourceManager.instance.GetResource<UIAtlas>(
           xyjClient.Setting.NameSpriteStaff, null);
        }
        else if (userRole.VisualPropB.Role == 4)
        {
            UIResourceManager.instance.GetResource<UIAtlas>(
           xyjClient.Setting.NameSpriteBow, null);
        }
    }
}
}
