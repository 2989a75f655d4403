/*
 * Tracks which UI windows are open from server notices, which story and guide ids were played, and
 * the open level of each function from XML config. Init clears all state and registers
 * LoadFuncOpenCtl for the func_open_ctl config. OnUIOpenInfoNotice replaces four 64-bit window
 * segments and compares them with the previous values. It then raises GEWindowStateChange for each
 * flipped bit, and also GEGuideExBegin once a first changing notice has passed. IsWindowOpened
 * reads those bits.
 */
using System;
using System.IO;
using System.Collections.Generic;

using UnityEngine;
using ZentaRix;
using T3GameClient;

public class FuncOpenCtl
{
    public int m_func_id;
    public int m_open_level;
}

class UIController : Singleton<UIController>
{
    /// <summary>
    /// Four segments of 64 bits cover window ids 0 to 255; higher ids read as closed.
    /// </summary>
    private const byte c_WindowCount = 4;

    private long[] m_WindowStates = new long[c_WindowCount];

    private List<uint> m_StoryStateList = new List<uint>();
    private List<uint> m_GuideStateList = new List<uint>();

    public void Init()
    {
        Clear();
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.eCFuncOpenCtl, "func_open_ctl", LoadFuncOpenCtl);
    }

    private List<FuncOpenCtl> m_FuncOpenCtlList = new List<FuncOpenCtl>();

    /// <summary>
    /// The list is cleared only after the null and empty checks pass, so an empty config keeps the
    /// previous entries.
    /// </summary>
    private void LoadFuncOpenCtl(string config)
    {
        if (m_FuncOpenCtlList == null)
        {
            Common.DebugLog.LogError("m_FuncOpenCtlList is null!");
            return;
        }

        if (string.IsNullOrEmpty(config))
        {
            Common.DebugLog.LogError("config is null or  \"\"! ");
            return;
        }

        m_FuncOpenCtlList.Clear();

        System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(new System.IO.StringReader(config));
        if (xmlReader == null)
        {
            Debug.LogError("xmlReader null");
            return;
        }

        FuncOpenCtl funcOpenCtl = null;

        while (xmlReader.Read())
        {
            if (xmlReader.MoveToContent() == System.Xml.XmlNodeType.Element)
            {
                if (xmlReader.Name == "func")
                {
                    funcOpenCtl = new FuncOpenCtl();

                    // A func element without attributes is skipped; a missing attribute reaches
                    // ParseXMLToInt32 as null.
                    if (xmlReader.HasAttributes)
                    {
                        funcOpenCtl.m_func_id = ScriptsLoader.ParseXMLToInt32(xmlReader.GetAttribute("func_id"));
                        funcOpenCtl.m_open_level = ScriptsLoader.ParseXMLToInt32(xmlReader.GetAttribute("open_level"));

                        m_FuncOpenCtlList.Add(funcOpenCtl);
                    }
                }

            }

        }

        xmlReader.Close();
    }

    /// <summary>
    /// Linear scan returning the first match, so later duplicates of an id are never found.
    /// </summary>
    public FuncOpenCtl GetFuncOpenCtl(int id)
    {
        if (m_FuncOpenCtlList == null)
        {
            return null;
        }

        for (int i = 0; i < m_FuncOpenCtlList.Count;i++ )
        {
            if (m_FuncOpenCtlList[i] == null)
            {
                continue;
            }

            if (m_FuncOpenCtlList[i].m_func_id == id)
            {
                return m_FuncOpenCtlList[i];
            }
        }

        return null;
    }


    /// <summary>
    /// Shows the FuncOpenCtlByLevel clause with the open level as its only parameter; unknown ids
    /// show nothing.
    /// </summary>
    public void ShowMesage(int id)
    {
        if (m_FuncOpenCtlList == null)
        {
            return;
        }

        FuncOpenCtl funcOpenCtl = Singleton<UIController>.GetInstance().GetFuncOpenCtl(id);
        if (funcOpenCtl != null)
        {
            string[] param = {funcOpenCtl.m_open_level.ToString()};
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowClauseText("FuncOpenCtlByLevel",param);
        }
    }

    /// <summary>
    /// Stays true until a notice changes some window bit; while true, it is sent with each event
    /// and GEGuideExBegin is suppressed.
    /// </summary>
    private bool mIsFirstUpdate = true;
    public void Reset()
    {
        mIsFirstUpdate = true;
    }
    public void Clear()
    {
        Array.Clear(m_WindowStates, 0, c_WindowCount);
        if (m_StoryStateList != null)
            m_StoryStateList.Clear();
        if (m_GuideStateList != null)
            m_GuideStateList.Clear();
        Reset();
    }

    public void OnUIOpenInfoNotice(PBMsgUIOpenInfoNotice pbMsgUIOpenInfo)
    {
        if (null == pbMsgUIOpenInfo)
        {
            return;
        }

        // Old values are copied before clearing so each segment can be compared once the new ones
        // are written.
        long[] oldStates = new long[c_WindowCount];
        for (int i = 0; i < c_WindowCount; i++ )
        {
            oldStates[i] = m_WindowStates[i];
        }
        Array.Clear(m_WindowStates, 0, c_WindowCount);
        int nCount = pbMsgUIOpenInfo.ui_state.Count;
        for (int i = 0; i < nCount; ++i)
        {
            // Only the first four entries are used; segments the notice omits stay zero.
            if (i >= c_WindowCount)
            {
                break;
            }
            m_WindowStates[i] = pbMsgUIOpenInfo.ui_state[i];
        }

        bool bChanged = false;
        for (int i = 0; i < c_WindowCount; i++)
        {
            if (oldStates[i] != m_WindowStates[i])
            {
                OnUIChanged(i, oldStates[i], m_WindowStates[i]);
                bChanged = true;
            }
        }

        // Cleared once every changed segment has been announced, so later notifications raise
        // GEGuideExBegin as well.
        if (mIsFirstUpdate && bChanged)
            mIsFirstUpdate = false;

        // Story and guide lists are replaced by the notice, dropping ids added locally since the
        // last one.
        m_StoryStateList.Clear();
        nCount = pbMsgUIOpenInfo.ui_story.Count;
        for (int i = 0; i < nCount; ++i)
        {
            m_StoryStateList.Add(pbMsgUIOpenInfo.ui_story[i]);
        }

        m_GuideStateList.Clear();
        nCount = pbMsgUIOpenInfo.ui_guide.Count;
        for (int i = 0; i < nCount; ++i)
        {
            m_GuideStateList.Add(pbMsgUIOpenInfo.ui_guide[i]);
        }
    }

    public bool IsWindowOpened(Common.Window window)
    {
        // Example: window 130 gives segment 2, bit 2, tested with mask 4.
        int iSegment = (int)window / 64;
        int iBit = (int)window % 64;

        if (iSegment < 0 || iSegment >= c_WindowCount)
        {
            return false;
        }

        // 第0位为公共功能位 群按钮
        if (iSegment == 0 && m_WindowStates[iSegment] == 0)
        {
            // While segment 0 is all zero, every window in it reads as open.
            return true;
        }

        // A long mask lets bits 32 to 63 be tested; bit 63 is the sign bit.
        long iMask = 1;
        iMask <<= iBit;

        if ((m_WindowStates[iSegment] & iMask) == 0)
        {
            return false;
        }
        return true;
    }

    void OnUIChanged(int segment, long oldState, long newState)
    {
        // XOR keeps only differing bits: old 0101 and new 0110 give 0011, so windows segment*64+0
        // and segment*64+1 are notified.
        long changedState = oldState ^ newState;
        for (int i = 0; i < 64; ++i)
        {
            long mask = 1;
            mask <<= i;
            if ((changedState & mask) != 0)
            {
                NotifyChange((Common.Window)(segment * 64 + i));
            }
        }
    }

    void NotifyChange(Common.Window window)
    {
        //创建消息
        ClientEvent _clientEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEWindowStateChange);
        if (null != _clientEvent)
        {
            _clientEvent.SetID(Common.GameEventID.GEWindowStateChange);
            _clientEvent.AddParameter(window);
            _clientEvent.AddParameter(mIsFirstUpdate);            
        }

        // During the first changing notice every window still gets true here, so GEGuideExBegin
        // starts only with later notices.
        if (!mIsFirstUpdate)
        {
            _clientEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEGuideExBegin);
            if (null !=_clientEvent)
            {
                _clientEvent.SetID(Common.GameEventID.GEGuideExBegin);
                _clientEvent.AddParameter(window);
                _clientEvent.AddParameter(mIsFirstUpdate);
            } 
        }
    }

    /// <summary>
    /// Searches ids from the last notice plus any added by SetStoryPlayed.
    /// </summary>
    public bool StoryHavePlayed(uint id)
    {
        if (m_StoryStateList == null)
        {
            return false;
        }

        for (int i = 0; i < m_StoryStateList.Count;i++ )
        {
            if (m_StoryStateList[i] == id)
            {
                return true;
            }
        }

        return false;
    }

    // 设置本次游戏播放过的剧情
    public void SetStoryPlayed(int id, bool saveFlag)
    {
        // Both branches report the story with flag 1 or 0, but only a saved story is recorded
        // locally, so StoryHavePlayed stays false for the unsaved one.
        if (saveFlag)
        {
            LorvoNor.MsgUIOpen.OnMessageUIStoryReport(id, 1);

            if (m_StoryStateList != null)
            {
                m_StoryStateList.Add((uint)id);
            }
        }
        else
        {
            LorvoNor.MsgUIOpen.OnMessageUIStoryReport(id, 0);
        }
    }

    public bool GuideHavePlayed(uint id)
    {
        if (m_GuideStateList == null)
        {
            return false;
        }

        for (int i = 0; i < m_GuideStateList.Count; i++)
        {
            if (m_GuideStateList[i] == id)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Recorded locally so GuideHavePlayed returns true until the next notice replaces the list.
    /// </summary>
    public void SetGuidePlayed(int guideType)
    {
        LorvoNor.MsgUIOpen.OnMessageUIGuideReport(guideType);

        if (m_GuideStateList != null)
        {
            m_GuideStateList.Add((uint)guideType);
        }
    }
}
