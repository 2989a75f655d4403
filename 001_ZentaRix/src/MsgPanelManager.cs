/*
 * Holds the messages waiting to be shown on the bulletin board panel, as one pair of parallel type
 * and text queues for system messages and one pair for player messages. The show methods append to
 * a queue and then either open the panel or, if it is already visible, raise the matching event.
 * Either way the panel then calls AddMsgToList or AddPLYMsgToList, which moves the queued items
 * into its MsgInfoList and empties the queue. The static MsgIndex counter supplies the stamp every
 * MsgInfo takes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Common;
using T3GameClient;

/// <summary>
/// 界面管理类 保存界面状态和初始化数据
/// </summary>
public class MsgPanelManager : Singleton<MsgPanelManager>
{
    private List<TMsgType> mMsgTypeList = new List<TMsgType>();
    private List<string> mMsgTextList = new List<string>();

    private List<TMsgType> mPLYMsgTypeList = new List<TMsgType>();
    private List<string> mPLYMsgTextList = new List<string>();

    /// <summary>
    /// Starts at 1 so that 0 stays free for empty display slots; post-incremented by each MsgInfo
    /// construction or refresh.
    /// </summary>
    public static int MsgIndex = 1;

    /// <summary>
    /// Write-only: each assignment appends, so type and text must be set in pairs and in the same
    /// order to keep the two queues aligned.
    /// </summary>
    public TMsgType msgType
    {
        set
        {
            if (mMsgTypeList == null)
            {
                mMsgTypeList = new List<TMsgType>();
            }
            mMsgTypeList.Add(value);
        }
    }

    public string msgText
    {
        set
        {
            if (mMsgTextList == null)
            {
                mMsgTextList = new List<string>();
            }
            mMsgTextList.Add(value);
        }
    }

    public TMsgType plyMsgType
    {
        set
        {
            if (mPLYMsgTypeList == null)
            {
                mPLYMsgTypeList = new List<TMsgType>();
            }
            mPLYMsgTypeList.Add(value);
        }
    }

    public string plyMsgText
    {
        set
        {
            if (mPLYMsgTextList == null)
            {
                mPLYMsgTextList = new List<string>();
            }
            mPLYMsgTextList.Add(value);
        }
    }

    public void ShowMsgPanel(TMsgType type, string text)
    {
        msgType = type;
        msgText = text;
        if (!GameUIManager.instance.IsPanelVisible("bulletin_board_panel")) //如果公告面板隐藏（或没加载出来）则直接显示，否则发出显示消息事件
        {
            GameUIManager.instance.ShowWindow("bulletin_board_panel",true);
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUIShowMsgText);
        }
    }

    public bool AddMsgToList(ref MsgPanel.MsgInfoList infoList)
    {
        if (infoList == null)
        {
            return false;
        }
        if (mMsgTypeList == null || mMsgTextList == null)
        {
            return false;
        }
        // Walks only as far as the shorter queue, so an unmatched trailing entry is discarded by
        // the clears below.
        for (int i = 0; i < mMsgTextList.Count && i < mMsgTypeList.Count; i++)
        {
            if (mMsgTypeList[i] == TMsgType.MsgString)
            {
                infoList.AddMsgInfo(mMsgTextList[i]);
            }
            else if (mMsgTypeList[i] == TMsgType.MsgID)
            {
                // Id messages carry the id as decimal text, e.g. "1234" becomes id 1234; text that
                // does not parse is skipped.
                uint id = 0;
                if (UInt32.TryParse(mMsgTextList[i], out id)){
                    infoList.AddMsgInfo(id);
                }

                
            }
        }
        mMsgTextList.Clear();
        mMsgTypeList.Clear();


        // Returns true even when nothing was added, so the panel redraws after every transfer.
        return true;
    }

    public void ShowPLYMsgPanel(TMsgType type, string text)
    {
        plyMsgType = type;
        plyMsgText = text;
        if (!GameUIManager.instance.IsPanelVisible("bulletin_board_panel")) //如果公告面板隐藏（或没加载出来）则直接显示，否则发出显示消息事件
        {
            GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUIShowPLYMsgText);
        }
    }

    /// <summary>
    /// Player-channel counterpart of AddMsgToList, feeding AddPLYMsgInfo.
    /// </summary>
    public bool AddPLYMsgToList(ref MsgPanel.MsgInfoList infoList)
    {
        if (infoList == null)
        {
            return false;
        }
        if (mPLYMsgTextList == null || mPLYMsgTypeList == null)
        {
            return false;
        }
        for (int i = 0; i < mPLYMsgTextList.Count && i < mPLYMsgTypeList.Count; i++)
        {
            if (mPLYMsgTypeList[i] == TMsgType.MsgString)
            {
                infoList.AddPLYMsgInfo(mPLYMsgTextList[i]);
            }
            else if (mPLYMsgTypeList[i] == TMsgType.MsgID)
            {
                uint id = 0;
                if (UInt32.TryParse(mPLYMsgTextList[i], out id))
                {
                    infoList.AddPLYMsgInfo(id);
                }


            }
        }
        mPLYMsgTextList.Clear();
        mPLYMsgTypeList.Clear();

        return true;
    }
}
