/*
 * Turns server exchange-shop protobuf messages into client objects. CExchangeEvent holds the
 * shop's time window, id and a list of CExchangeContent entries. Each entry keeps its counters, a
 * list of required source items and a list of reward items, both as SExchangeItem. Each SerialInfo
 * method fills its object from the matching message and builds the level below it, passing the
 * shop in as each entry's parent. The BitMemStream Serial overrides have empty bodies, so only the
 * protobuf path fills data.
 */
using System;
using System.Collections.Generic;
using Common;
using ZentaRix;

public class CExchangeEvent : CExchangeEx
{
    public CExchangeEvent()
        : base()
    {
    }

    public override TActivityTypeEx GetActivityType()
    {
        return TActivityTypeEx.enWisdomQuest;
    }

    /// <summary>
    /// Empty override; data for this type arrives only through SerialInfo.
    /// </summary>
    public override void Serial(ref ZenraLix.BitMemStream f)
    {
       
    }
 
    public void SerialInfo(ZentaRix.PBMsgExchangeShop exchangeShop)
    {
        if (exchangeShop == null)
        {
            return;
        }
        // Times and shop id update before the item check. An empty item list therefore changes
        // these fields but keeps the previous entries.
        mStartTime = exchangeShop.start_time;
        mEndTime = exchangeShop.end_time;
        mShopID = exchangeShop.shop_id;
        if (exchangeShop.exchange_items == null || exchangeShop.exchange_items.Count <= 0)
        {
            return;
        }
        if (mContent == null)
        {
            mContent = new List<CExchangeContent>();
        }
        // The content is cleared and rebuilt, so entries built by an earlier call are dropped
        // rather than merged.
        mContent.Clear();
        for (int i = 0; i < exchangeShop.exchange_items.Count; i++)
        {
            if (exchangeShop.exchange_items[i] == null)
            {
                continue;
            }
            // Each entry gets this shop as its parent, which GetParentEvent returns.
            CExchangeContent item = new CExchangeContent(this);
            item.SerialInfo(exchangeShop.exchange_items[i]);
            mContent.Add(item);
        }
    }
}

//包括兑换物品各个信息；
public class CExchangeContent
{
    //兑换物品ID；
    public int m_GoodId;

    //整个阵营能兑换的最大次数；
    public int m_MaxCampExchangeNum;

    //每个角色能兑换的最大次数；
    public int m_MaxSelfExchangeNum;

    //整个服务器能兑换的最大次数；
    public int m_MaxServerExchangeNum;

    //已经兑换次数；
    public int m_HadExchangeNum;

    //总剩余已经兑换次数；
    public int m_LeftExchangeNum;

    //兑换整体的数据；type  number

    public List<SExchangeItem> m_ItemList = new List<SExchangeItem>();

    //兑换物品的数据；

    public List<SExchangeItem> m_ExchangeGoodsList = new List<SExchangeItem>();   

    private CExchangeEx mParent;
    /// <summary>
    /// All counters start at zero until SerialInfo reads a message.
    /// </summary>
    public CExchangeContent(CExchangeEx parent)
    {
        this.m_GoodId = 0;
        this.m_MaxCampExchangeNum = 0;
        this.m_MaxSelfExchangeNum = 0;
        this.m_MaxServerExchangeNum = 0;
        this.m_ItemList = new List<SExchangeItem>();
        this.m_ExchangeGoodsList = new List<SExchangeItem>();
        this.m_HadExchangeNum = 0;
        this.m_LeftExchangeNum = 0;
        this.mParent = parent;
    }
    public CExchangeEx GetParentEvent()
    {
        return this.mParent;
    }

    public virtual void Serial(ref ZenraLix.BitMemStream f)
    {
    }
    
    public void SerialInfo(ZentaRix.PBMsgExchangeItem exchangeItem)
    {
        // Without a template nothing is copied, so the entry keeps its previous values.
        if (exchangeItem == null || exchangeItem.tmpl_item == null)
        {
            return;
        }
        this.m_GoodId = exchangeItem.tmpl_item.goods_id;
        this.m_HadExchangeNum = exchangeItem.ex_count;
        this.m_MaxCampExchangeNum = exchangeItem.tmpl_item.camp_count;
        this.m_MaxSelfExchangeNum = exchangeItem.tmpl_item.person_count;
        this.m_MaxServerExchangeNum = exchangeItem.tmpl_item.server_count;
        // The remaining count comes from total_count, which the re-sort logic compares against
        // m_HadExchangeNum.
        this.m_LeftExchangeNum = exchangeItem.total_count;
        // Returning here also skips the reward list below. An item with no source items therefore
        // keeps its previous reward list.
        if (exchangeItem.tmpl_item.src_items == null || exchangeItem.tmpl_item.src_items.Count <= 0)
        {
            return;
        }
        if (this.m_ItemList == null)
        {
            this.m_ItemList = new List<SExchangeItem>();
        }
        // Cleared before refilling so repeated updates do not duplicate requirements.
        this.m_ItemList.Clear();
        for (int i = 0; i < exchangeItem.tmpl_item.src_items.Count; i++)
        {
            if (exchangeItem.tmpl_item.src_items[i] == null)
            {
                continue;
            }
            SExchangeItem sourceItem = new SExchangeItem();
            sourceItem.SerialInfo(exchangeItem.tmpl_item.src_items[i]);
            this.m_ItemList.Add(sourceItem);
        }

        if (exchangeItem.tmpl_item.dest_items == null || exchangeItem.tmpl_item.dest_items.Count <= 0)
        {
            return;
        }
        if (this.m_ExchangeGoodsList == null)
        {
            this.m_ExchangeGoodsList = new List<SExchangeItem>();
        }
        this.m_ExchangeGoodsList.Clear();
        for (int i = 0; i < exchangeItem.tmpl_item.dest_items.Count; i++)
        {
            if (exchangeItem.tmpl_item.dest_items[i] == null)
            {
                continue;
            }
            SExchangeItem sourceItem = new SExchangeItem();
            sourceItem.SerialInfo(exchangeItem.tmpl_item.dest_items[i]);
            this.m_ExchangeGoodsList.Add(sourceItem);
        }
    }
}

//兑换中物品的兑换信息；
public class SExchangeItem
{
    //物品种类；
    public string m_SheetName;

    //需要兑换物品种类的数量；
    public int count;

    /// <summary>
    /// Defaults to an empty sheet name and zero count.
    /// </summary>
    public SExchangeItem()
    {
        this.m_SheetName = string.Empty;
        this.count = 0;
    }

    public void Serial(ref ZenraLix.BitMemStream f)
    {

    }
    public void SerialInfo(ZentaRix.PBTemplateItemQuantity item)
    {
        // A null message leaves the defaults in place.
        if (item == null)
        {
            return;
        }
        this.m_SheetName = item.sheet_name;
        this.count = item.count;
    }
}
