/*
 * Client-side shop state. CMysteryShop reads a refresh countdown, its goods and a purchase count
 * from a bit stream. It turns the relative countdown into an absolute deadline on the
 * CountDownManager clock, and sold messages mark a matching item. RefreshStore copies a protobuf
 * shop response into its own goods list and raises GEStoreInfo so listeners can redraw; marking an
 * item sold raises the same event. StoreType builds its tab list from "type" elements in XML.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using ZentaRix;
using Common;
using System;
using T3GameClient;

//功能函数（神器商店以及其他商店），两边基本上是共用的

//普通神器商店
public class CMysteryShop : CSuperShop
{
    /// <summary>
    /// Absolute time on the CountDownManager clock, set in Serial as now plus the server's offset.
    /// </summary>
    public uint _FlushTime;                        //刷新时间，也就是什么时候要刷新
    public uint _CurBuyTime;

    public CMysteryShop()
    {
    }

    //判断是否到了要刷新的时间
    public bool TimeToFlush()
    {
        return CountDownManager.GetInstance().GetTimeNow() >= _FlushTime;
    }

    //反序列字段
    public override void Serial(ref ZenraLix.BitMemStream stream)
    {
        // Cleared first so that each Serial replaces the goods rather than appending to them.
        _SuperGoodList.Clear();

        uint freshTime = 0;
        stream.Serial(ref freshTime);

        // Example: now 1000 and freshTime 60 give 1060, so TimeToFlush is true from 1060 onward.
        _FlushTime = CountDownManager.GetInstance().GetTimeNow() + freshTime;

        uint goodCount = 0;
        stream.Serial(ref goodCount);
        for (uint a = 0; a < goodCount; a++)
        {
            // Fields are read in stream order: countdown, count, goods, then _CurBuyTime; the
            // writer must use the same order.
            CMysteryGoods goods = new CMysteryGoods();
            goods.Serial(ref stream);
            _SuperGoodList.Add(goods);
        }

        stream.Serial(ref _CurBuyTime);
    }

    //当物品被购买时的消息，会有一个参数是商品ID，找到它并做一个标记
    public void OnGoodsSold(ref ZenraLix.BitMemStream bms)
    {

        int id = 0;
        bms.Serial(ref id);
        // The id and the new buy count come before the search, in message order.
        bms.Serial(ref _CurBuyTime);

        CMysteryGoods findedGoods = null;

        for (int a = 0; a < _SuperGoodList.Count; a++)
        {

            findedGoods = _SuperGoodList[a] as CMysteryGoods;

            if (findedGoods == null)
            {
                continue;
            }

            // Only the first unsold entry with this id is marked, so duplicate ids sell one per
            // message; entries that are not CMysteryGoods are skipped.
            if (findedGoods._ID == id && !findedGoods._SoldOut)
            {
                findedGoods._SoldOut = true;
                break;
            }
        }
    }
}

public class Goods
{
    public GoodsSubTab tab = 0;
    public int id = 0;
};

public class ShopTextInfo
{
    public string Bulletin;
    public string TabText;
};
public class ShopMeney
{
    public string mShop;
    public string mMoneySheet;
};
/*神秘商店商品*/
public class CShopGoods
{
    public uint sold_out;//是否售罄
    public CSuperGoods m_SuperGoods = new CSuperGoods();
};
/*刷新神秘商店信息*/
public class RefreshStore
{
    public int m_ShopId;//商店Id
    public UInt32 m_SysRefreshTime;//系统1小时一次刷新时间
    public UInt32 m_DyRefreshTime;//动态0点和12点的刷新时间
    public UInt32 m_MoneyRefreshTime;//元宝刷新次数
    public PBShopTmpl m_ShopTmpl;//商店模板
    public List<CShopGoods> m_RefreshStoreGoodList = new List<CShopGoods>();
    /*通过商品列表GleobShopInfoResponse设置商店信息*/
    public void SetStoreInfo(PBShopInfoResponse response)
    {
        // If any part is missing it returns without changing state or raising the event.
        if (response == null || response.shop == null || response.shop.goods_list == null || response.shop.shop_tmpl == null)
        {
            return;
        }
        m_ShopId = response.shop.shop_id;
        m_SysRefreshTime = response.shop.sys_refreshtime;
        m_DyRefreshTime = response.shop.dy_refreshtime;
        m_MoneyRefreshTime = response.shop.dy_moneyrefreshtime;
        m_ShopTmpl = response.shop.shop_tmpl;

        m_RefreshStoreGoodList.Clear();
        for (int i = 0; i < response.shop.goods_list.Count; i++)
        {
            // Null entries are skipped, so indices here may not match goods_list indices, and
            // ChangeShopGoodsState indexes this list.
            if (response.shop.goods_list[i] == null)
            {
                continue;
            }
            CShopGoods shopGood = new CShopGoods();
            shopGood.sold_out = response.shop.goods_list[i].sold_out;
            shopGood.m_SuperGoods.SetGoodsInfo(response.shop.goods_list[i].goods_tmpl);
            m_RefreshStoreGoodList.Add(shopGood);
        }
        ClientEventManager.GetInstance().AddEvent(GameEventID.GEStoreInfo);
    }

    public void ChangeShopGoodsState(int index)
    {
        // An out-of-range index changes nothing, but the event below is still raised.
        if (index >= 0 && index < m_RefreshStoreGoodList.Count && m_RefreshStoreGoodList[index] != null)
        {
            m_RefreshStoreGoodList[index].sold_out = 1;
        }
        ClientEventManager.GetInstance().AddEvent(GameEventID.GEStoreInfo);
    }
};

/*商店类型*/
public class StoreType
{
    public int m_Type;/*商店类型ID参照商店配置表*/
    public List<ShopTab> m_TabList = new List<ShopTab>();

    public void LoadShopTab(XmlReader xmlReader)
    {
        if (xmlReader == null)
        {
            return;
        }
        m_TabList.Clear();
        // Reads to the end of the reader, so every "type" element with attributes at any depth
        // becomes a tab.
        while (xmlReader.Read())
        {
            if (xmlReader.MoveToContent() == XmlNodeType.Element && xmlReader.Name.Equals("type") && xmlReader.HasAttributes)
            {
                ShopTab shopTab = new ShopTab();
                shopTab.m_ShopID = ScriptsLoader.ParseXMLToInt32(xmlReader.GetAttribute("id"));
                // GetAttribute returns null when the attribute is absent.
                shopTab.m_Name = xmlReader.GetAttribute("name");
                m_TabList.Add(shopTab);
            }
        }
    }
};

/*商店小页签*/
public class ShopTab
{
    public int m_ShopID;
    public string m_Name;
};
