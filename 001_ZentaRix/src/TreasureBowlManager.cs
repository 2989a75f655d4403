/*
 * Handles the client side of the treasure-bowl activity: it sends requests through MsgActivity and
 * caches the latest PBJuBaoPenState_Response. Each request uses the id of the treasure-bowl event
 * found in ClientEventExManager. Each of the three response handlers stores the reply and queues
 * GETreasureBowlChange so views can refresh. The read methods combine that cached server state,
 * meaning bowls with their purchase state and per-day reward status, with the event's static bowl
 * contents looked up by token id or index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using ZentaRix;

using LorvoNor;
using GalsaTix;
using T3GameClient;
using Common;

class TreasureBowlManager : Singleton<TreasureBowlManager>
{
    /// <summary>
    /// Latest server snapshot, null until the first non-null response arrives; while it is null,
    /// the methods that read it return null, zero, an empty string or Unknown.
    /// </summary>
    private PBJuBaoPenState_Response mPBTreasureBowlInfo = null;

    #region get function
    /// <summary>
    /// 聚宝盆活动
    /// </summary>
    public CTreasureBowl TreasureEvent
    {
        // Returns null when no treasure-bowl event exists or the registered event is not a
        // CTreasureBowl.
        get
        {
            IEventBase e = Singleton<ClientEventExManager>.GetInstance().GetEvent(TActivityTypeEx.enTreasureBowl);
            if (null == e)
            {
                return null;
            }
            CTreasureBowl treasureEvent = e as CTreasureBowl;
            if (null == treasureEvent)
            {
                return null;
            }
            return treasureEvent;
        }
    }

    private uint EventId
    {
        // Gives 0 when there is no treasure-bowl event, so requests are still sent, carrying id 0.
        get
        {
            CTreasureBowl treasureEvent = this.TreasureEvent;
            if (null == this.TreasureEvent)
            {
                return 0;
            }
            uint id = treasureEvent.GetID();
            return id;
        }
    }
    #endregion

    #region interface
    public void SendTreasureBowlInfoRequest()
    {
        uint id = this.EventId;
        MsgActivity.SendTreausreBowlStatus(id);
    }

    /// <summary>
    /// Null responses are dropped, leaving the previous snapshot and listeners untouched.
    /// </summary>
    public void OnTreasureBowlInfoResponse(PBJuBaoPenState_Response response)
    {
        if (null == response)
        {
            return;
        }
        this.mPBTreasureBowlInfo = response;
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GETreasureBowlChange);
    }



    public void SendPurchaseRequest(int tokenId)
    {
        uint id = this.EventId;
        MsgActivity.SendTreausreBowlPurchase(id, tokenId);
    }

    /// <summary>
    /// Handled the same way as the info response: the purchase reply replaces the whole snapshot.
    /// </summary>
    public void OnPurchaseResponse(PBJuBaoPenState_Response response)
    {
        if (null == response)
        {
            return;
        }
        this.mPBTreasureBowlInfo = response;
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GETreasureBowlChange);
    }



    public void SendGetRewardRequest(int tokenId, uint dayId)
    {
        uint id = this.EventId;
        MsgActivity.SendTreausreBowlGift(id, tokenId, dayId);
    }

    public void OnGetRewardResponse(PBJuBaoPenState_Response response)
    {
        if (null == response)
        {
            return;
        }
        this.mPBTreasureBowlInfo = response;
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GETreasureBowlChange);
    }
    #endregion

    #region other

    #region 数据相关
    /// <summary>
    /// Returns the first bowl in list order whose jbp_state equals the given state, skipping null
    /// entries; returns null when none matches.
    /// </summary>
    public PBJuBaoPenMsgData GetPurchasedBowlByState(TTBowlPurchaseState state)
    {
        if (null == this.mPBTreasureBowlInfo)
        {
            return null;
        }
        List<PBJuBaoPenMsgData> list = this.mPBTreasureBowlInfo.jbp_data;
        if (null == list)
        {
            return null;
        }
        for (int i = 0; i < list.Count; ++i)
        {
            PBJuBaoPenMsgData curData = list[i];
            if (null == curData)
            {
                continue;
            }
            if (curData.jbp_state == (int)state)
            {
                return curData;
            }
        }
        return null;
    }


    /// <summary>
    /// Finds a bowl by comparing its jbp_token with the given id, skipping null entries.
    /// </summary>
    public PBJuBaoPenMsgData GetTreasureBowlInfoById(int id)
    {
        if (null == this.mPBTreasureBowlInfo)
        {
            return null;
        }
        List<PBJuBaoPenMsgData> list = this.mPBTreasureBowlInfo.jbp_data;
        if (null == list)
        {
            return null;
        }
        for (int i = 0; i < list.Count; ++i)
        {
            PBJuBaoPenMsgData curData = list[i];
            if (null == curData)
            {
                continue;
            }
            if (curData.jbp_token == id)
            {
                return curData;
            }
        }
        return null;
    }

    #endregion 数据相关

    #region 静态数据相关
    /// <summary>
    /// Looks up the purchased bowl's token in the server data, then resolves it to the event's
    /// static content; returns null if either step finds nothing.
    /// </summary>
    public CTreasureBowlContent GetPurchaseBowlContent()
    {
        PBJuBaoPenMsgData msgData = GetPurchasedBowlByState(TTBowlPurchaseState.TTBowl_HasPurchased);
        if (null == msgData)
        {
            return null;
        }
        CTreasureBowl treasureBowl = this.TreasureEvent;
        if (null == treasureBowl)
        {
            return null;
        }
        return treasureBowl.GetTreasureBowlById(msgData.jbp_token);
    }

    public CTreasureBowlContent GetbBowlContentByIndex(int index)
    {
        CTreasureBowl treasureEvent = this.TreasureEvent;
        if (null == treasureEvent)
        {
            return null;
        }
        return treasureEvent.GetTreasureBowlByIndex(index);
    }

    public CTreasureBowlContent GetbBowlContentById(int id)
    {
        CTreasureBowl treasureEvent = this.TreasureEvent;
        if (null == treasureEvent)
        {
            return null;
        }
        return treasureEvent.GetTreasureBowlById(id);
    }

    #endregion 静态数据相关

    #region c#和NGUI数据转化相关
    public string GetLoginDayNumber()
    {
        if (null == this.mPBTreasureBowlInfo)
        {
            return String.Empty;
        }
        // Fills the localized BowlLoginDayNumber template with the days value from the snapshot.
        return String.Format(StringManagerParser.instance().GetStaticStringVal("BowlLoginDayNumber"), this.mPBTreasureBowlInfo.days);
    }

    public int GetMaxChargeInEvent()
    {
        if (null == this.mPBTreasureBowlInfo)
        {
            return 0;
        }
        return this.mPBTreasureBowlInfo.max_charge;
    }

    /// <summary>
    /// 当前礼品的状态。可领，已领，不可领
    /// </summary>
    /// <param name="dayIndex"></param>
    public TTBowlRewardState GetCurBowlRewardState(uint dayIndex)
    {
        // The reward state comes only from the purchased bowl: the first reward whose day_th
        // equals dayIndex, with its reward_status cast to TTBowlRewardState. It is Unknown when
        // nothing is purchased or no reward matches that day.
        PBJuBaoPenMsgData msgData = GetPurchasedBowlByState(TTBowlPurchaseState.TTBowl_HasPurchased);
        if (null == msgData)
        {
            return TTBowlRewardState.Unknown;
        }
        List<PBJBPReward> rewards = msgData.jbp_rewards;
        if (null == rewards)
        {
            return TTBowlRewardState.Unknown;
        }
        for (int i = 0; i < rewards.Count; ++i)
        {
            PBJBPReward curReward = rewards[i];
            if (null == curReward)
            {
                continue;
            }
            if (curReward.day_th == dayIndex)
            {
                return (TTBowlRewardState)curReward.reward_status;
            }
        }
        return TTBowlRewardState.Unknown;
    }

    public bool IsInChargeTime()
    {
        if ((null == TreasureEvent))
        {
            return false;
        }
        // Converts the event's charge start and end times to DateTime and compares them with local
        // now; the bounds are inclusive, so a now equal to either end counts as inside the charge
        // time.
        DateTime startTime = ClientTime.GetDataTime((uint)TreasureEvent.mChargeStartTime);
        DateTime endTime = ClientTime.GetDataTime((uint)TreasureEvent.mChargeEndTime);
        DateTime now = DateTime.Now;
        if ((now < startTime) || (now > endTime))
        {
            return false;
        }
        return true;
    }
    #endregion 数据转化
    #endregion other

}
