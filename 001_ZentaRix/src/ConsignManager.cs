using System;
using System.Collections.Generic;
using T3GameClient;
using Common;
using ZentaRix;

class ConsignManager : T3GameClient.Singleton<ConsignManager>
{
    /// <summary>
    /// CanConsignMore compares against this constant, not against m_MyConsginNum; it is also the
    /// starting value of m_MyConsginNum until a my-list response replaces it.
    /// </summary>
    private const int MaxConsginNB = 10;  //自己最多能够展示的寄售个数。
    public List<ConsignGoods> mConsignList = new List<ConsignGoods>();
    public List<MyConsign> mMyConsignList = new List<MyConsign>();

    /// <summary>
    /// Total number of goods reported by the server, set from the optional trailing read of
    /// OnRecieveConsingGoods or from total_count in DisposeConsignListResponse.
    /// </summary>
    public UInt32 mConsignCount;
    /// <summary>
    /// Overwritten with response.max_count by DisposeConsignMyListResponse; 10 until then.
    /// </summary>
    public Int32 m_MyConsginNum = MaxConsginNB;
    /// <summary>
    /// 1 means the last page has been received and 0 means more pages exist; it starts at 1, so
    /// nothing is treated as pending before the first response.
    /// </summary>
    public UInt32 mEndFlag = 1u;

    //收到发送过来的寄售列表
    public void OnRecieveConsingGoods(ref ZenraLix.BitMemStream impulse)
    {
        // The list is replaced, not appended to, so it only ever holds the latest page.
        mConsignList.Clear();
        //获得是否集合结束标志
        impulse.Serial(ref mEndFlag);
        //读出count
        UInt32 count = 0;
        impulse.Serial(ref count);

        // count is unsigned and counts down to zero, so a count of 0 leaves the list empty.
        while (count != 0)
        {
            ConsignGoods goods = new ConsignGoods();
            goods.Serial(ref impulse);
            mConsignList.Add(goods);
            count--;
        }
        // The trailing total is optional: if reading it throws, mConsignCount keeps its previous
        // value and the flush event is still posted.
        try
        {
            impulse.Serial(ref mConsignCount);
        }
        catch
        {
            ClientCommon.Log("the sever has not send consign count");
        }
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEConsignListFlush);
    }
    //收到服务器发送过来的我的寄售列表
    public void OnRecievedMyConsign(ref ZenraLix.BitMemStream impulse)
    {
        // Full replacement of the own list from the stream; the stream carries no end flag here.
        mMyConsignList.Clear();
        UInt32 count = 0;
        impulse.Serial(ref count);
        while (count != 0)
        {
            MyConsign myconsign = new MyConsign();
            myconsign.Serial(ref impulse);
            mMyConsignList.Add(myconsign);
            count--;
        }
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMyConsignFlus);
    }
    //添加我的寄售物品
    public void AddMyConsign(ref ZenraLix.BitMemStream impulse)
    {
        // Appends without checking for a duplicate _ConsignId or for the MaxConsginNB cap.
        MyConsign myconsign = new MyConsign();
        myconsign.Serial(ref impulse);
        mMyConsignList.Add(myconsign);
        ClientEvent gevent = T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEAddMyConsign);
        if (gevent != null)
        {
            gevent.SetID(GameEventID.GEAddMyConsign);
            gevent.AddParameter(myconsign);
        }
    }
    /// <summary>
    /// Reads a whole record and replaces the first entry with the same _ConsignId; if no entry
    /// matches, the record is dropped and no event is posted.
    /// </summary>
    public void OnUpdateMyConsign(ref ZenraLix.BitMemStream impulse)
    {
        MyConsign myconsign = new MyConsign();
        myconsign.Serial(ref impulse);
        for (int i = 0; i < mMyConsignList.Count; i++)
        {
            if (mMyConsignList[i]._ConsignId == myconsign._ConsignId)
            {
                mMyConsignList[i] = myconsign;
                ClientEvent gevent = T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUpdateMyConsign);
                if (gevent != null)
                {
                    gevent.SetID(GameEventID.GEUpdateMyConsign);
                    gevent.AddParameter(myconsign);
                }
                break;
            }
        }
    }
    /// <summary>
    /// Reads a 64-bit id and removes only the first matching own listing; with no match nothing
    /// changes and no event is posted.
    /// </summary>
    public void OnRemoveMyConsign(ref ZenraLix.BitMemStream impulse)
    {
        UInt64 consigId = 0;
        impulse.SerialUInt64(ref consigId);
        for (int i = 0; i < mMyConsignList.Count; i++)
        {
            if (mMyConsignList[i]._ConsignId == consigId)
            {
                mMyConsignList.RemoveAt(i);
                ClientEvent gevent = T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERemoveMyConsign);
                if (gevent != null)
                {
                    gevent.SetID(GameEventID.GERemoveMyConsign);
                    gevent.AddParameter(consigId);
                }
                break;
            }
        }
    }
    /// <summary>
    /// Same as OnRemoveMyConsign but for the browse list; the event carries only the removed id.
    /// </summary>
    public void OnRemoveConsign(ref ZenraLix.BitMemStream impulse)
    {
        UInt64 consigId = 0;
        impulse.SerialUInt64(ref consigId);
        for (int i = 0; i < mConsignList.Count; i++)
        {
            if (mConsignList[i]._ConsignId == consigId)
            {
                mConsignList.RemoveAt(i);
                ClientEvent gevent = T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERemoveConsign);
                if (gevent != null)
                {
                    gevent.SetID(GameEventID.GERemoveConsign);
                    gevent.AddParameter(consigId);
                }
                break;
            }
        }
    }
    //是否可以继续上传物品
    public bool CanConsignMore()
    {
        // True while fewer than 10 own listings are held, e.g. 9 gives true and 10 gives false.
        return MaxConsginNB > mMyConsignList.Count;
    }

    #region NewConsign
    /// <summary>
    /// A null response or null consign_list leaves all state untouched and posts nothing.
    /// </summary>
    public void DisposeConsignListResponse(PBMsgConsignListResponse response)
    {
        if (response == null || response.consign_list == null)
            return;
        mConsignList.Clear();
        mConsignCount = (UInt32)(response.total_count);

        // The page is the last one when the request window reaches the total; e.g. with
        // ConsignRequestNb 20 and total 55, start_index 40 gives 60 >= 55 and flag 1, while
        // start_index 20 gives 40 < 55 and flag 0.
        if(xyjClient.Setting.ConsignRequestNb + response.start_index >= response.total_count)
        {
            mEndFlag = 1u;
        }
        else
        {
            mEndFlag = 0u;
        }

        ConsignGoods goods = null;
        for (int i = 0; i < response.consign_list.Count; i++)
        {
            // Null entries are skipped, so mConsignList can end up shorter than consign_list.
            if(response.consign_list[i] == null)
                continue;
            goods = new ConsignGoods();
            goods._ConsignId = response.consign_list[i].id;
            goods._Price = response.consign_list[i].price;
            goods._Quantity = (UInt32)(response.consign_list[i].quantity);
            goods._SheetId = response.consign_list[i].sheet_id;
            mConsignList.Add(goods);
        }
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEConsignListFlush);
    }

    /// <summary>
    /// Also replaces m_MyConsginNum with the server's max_count before rebuilding the own list.
    /// </summary>
    public void DisposeConsignMyListResponse(PBMsgConsignMyListResponse response)
    {
        if (response == null || response.my_list == null)
            return;
        m_MyConsginNum = response.max_count;
        mMyConsignList.Clear();
        MyConsign myconsign = null;
        for (int i = 0; i < response.my_list.Count; i++)
        {
            if (response.my_list[i] == null)
                continue;
            myconsign = new MyConsign();
            myconsign._ConsignId = response.my_list[i].info.id;
            myconsign._Price = response.my_list[i].info.price;
            myconsign._Quantity = (UInt32)(response.my_list[i].info.quantity);
            myconsign._SheetId = response.my_list[i].info.sheet_id;
            myconsign._Status = response.my_list[i].sale_status;
            myconsign._Expiration = response.my_list[i].expiration;
            mMyConsignList.Add(myconsign);
        }
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMyConsignFlus);
    }

    /// <summary>
    /// The up, down and reward responses each rebuild the whole own list from the server's snapshot
    /// and differ only in the event posted, which carries no parameter, unlike the stream-based add
    /// and remove events.
    /// </summary>
    public void DisposeConsignUpResponse(PBMsgConsignUpResponse response)
    {
        if (response == null || response.my_list == null)
            return;
        mMyConsignList.Clear();
        MyConsign myconsign = null;
        for (int i = 0; i < response.my_list.Count; i++)
        {
            if (response.my_list[i] == null)
                continue;
            myconsign = new MyConsign();
            myconsign._ConsignId = response.my_list[i].info.id;
            myconsign._Price = response.my_list[i].info.price;
            myconsign._Quantity = (UInt32)(response.my_list[i].info.quantity);
            myconsign._SheetId = response.my_list[i].info.sheet_id;
            myconsign._Status = response.my_list[i].sale_status;
            myconsign._Expiration = response.my_list[i].expiration;
            mMyConsignList.Add(myconsign);
        }
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEAddMyConsign);
    }

    /// <summary>
    /// Posts GERemoveMyConsign after the rebuild, the same event as the reward response.
    /// </summary>
    public void DisposeConsignDownResponse(PBMsgConsignDownResponse response)
    {
        if (response == null || response.my_list == null)
            return;
        mMyConsignList.Clear();
        MyConsign myconsign = null;
        for (int i = 0; i < response.my_list.Count; i++)
        {
            if (response.my_list[i] == null)
                continue;
            myconsign = new MyConsign();
            myconsign._ConsignId = response.my_list[i].info.id;
            myconsign._Price = response.my_list[i].info.price;
            myconsign._Quantity = (UInt32)(response.my_list[i].info.quantity);
            myconsign._SheetId = response.my_list[i].info.sheet_id;
            myconsign._Status = response.my_list[i].sale_status;
            myconsign._Expiration = response.my_list[i].expiration;
            mMyConsignList.Add(myconsign);
        }
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERemoveMyConsign);
    }

    /// <summary>
    /// Also posts GERemoveMyConsign, so listeners cannot tell a collected reward from a withdrawn
    /// listing by event id alone.
    /// </summary>
    public void DisposeConsignGetRewardResponse(PBMsgConsignGetRewardResponse response)
    {
        if (response == null || response.my_list == null)
            return;
        mMyConsignList.Clear();
        MyConsign myconsign = null;
        for (int i = 0; i < response.my_list.Count; i++)
        {
            if (response.my_list[i] == null)
                continue;
            myconsign = new MyConsign();
            myconsign._ConsignId = response.my_list[i].info.id;
            myconsign._Price = response.my_list[i].info.price;
            myconsign._Quantity = (UInt32)(response.my_list[i].info.quantity);
            myconsign._SheetId = response.my_list[i].info.sheet_id;
            myconsign._Status = response.my_list[i].sale_status;
            myconsign._Expiration = response.my_list[i].expiration;
            mMyConsignList.Add(myconsign);
        }
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERemoveMyConsign);
    }

    /// <summary>
    /// Changes neither list; only any non-null response posts the buy-success event.
    /// </summary>
    public void DisposeConsignBuyResponse(PBMsgConsignBuyResponse response)
    {
        if (response == null)
            return;
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEConsignBuySuccess);
    }
    #endregion
}
