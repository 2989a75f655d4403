/*
 * Holds the client-side shop state as a singleton: the shop list sent by the server, the mystery
 * shop, lucky values and two XML-loaded configs. ImpulseShopInfo and DisposeMallInfoResponse
 * rebuild mShopList and mOtherShopList from a server message. The sold and mystery handlers update
 * entries in place and raise client events. Lookups find a shop by TSHOPTYPE index, by mTypeName,
 * or by its position in mShopTextInfoList, which is read as parallel to mShopList. Init registers
 * the config loaders and the tooltip listener, and Free removes the listener; the other methods
 * send trade requests through MsgTrade or change the player avatar's wing, hair and body.
 */
using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// One shared instance through T3GameClient.Singleton; other code reaches it with
/// Singleton&lt;SuperTradeManager&gt;.GetInstance(), and QuickBuy reads its own shop type the same
/// way.
/// </summary>
class SuperTradeManager : T3GameClient.Singleton<SuperTradeManager>
{
    public const int InvalidId = -1;
    public int m_StoreBuyIndex = 0;
    public int m_StoreNpcID;
    /// <summary>
    /// Receives the whole PBShopInfoResponse in DisposeShopInfoResponse;
    /// DisposeShopGoodsBuyResponse reads its m_ShopTmpl.
    /// </summary>
    public RefreshStore m_RefreshStore = new RefreshStore();
    /// <summary>
    /// Filled only by LoadShopTypeConfig, one StoreType per typelist element that has attributes;
    /// cleared at the start of each load.
    /// </summary>
    public List<StoreType> m_RefreshShopType = new List<StoreType>();
    /// <summary>
    /// Values match the leading int that OnMysteryInfoChanged reads from the stream; any value
    /// other than 0 or 1 falls to the default branch and nothing more is read.
    /// </summary>
    private enum EMysteryMsgType
    {
        Lucky = 0,
        OnSold = 1,
        Unknow = 2
    }

    /// <summary>
    /// Rebuilt on every full shop message. Some methods index it by TSHOPTYPE and others search it
    /// by mTypeName; GetGroupShop and GetGroupShopCount treat its last entry as the group shop.
    /// </summary>
    public List<CSuperShop> mShopList = new List<CSuperShop>();
    /// <summary>
    /// Null until the first full shop message; after that it holds the shops whose type name
    /// FiltrateShop matched, and only GetOtherShop reads it.
    /// </summary>
    public List<CSuperShop> mOtherShopList;
    public CMysteryShop mMysteryShop;
    /// <summary>
    /// One uint per entry of the last Lucky mystery message, in stream order.
    /// </summary>
    public List<uint> mLuckyInfos = new List<uint>();
    /// <summary>
    /// Set to UnityEngine.Time.time when RequireLuckInfo sends its request, so it counts seconds
    /// since game start, not wall-clock time.
    /// </summary>
    public float mLuckyDate = 0f;

    private Common.TSHOPTYPE mShopType;

    /// <summary>
    /// Stays null until LoadShopMoneyConfig runs; GetShopMoneySheet treats null as no config and
    /// returns an empty string.
    /// </summary>
    private List<ShopMeney> mShopMeney;

    /// <summary>
    /// Cleared by each full shop message and refilled only through AddShopTextInfo; GetShop(string)
    /// and CheckTimeLimitedShop take the index of a TabText match here as the index into mShopList.
    /// </summary>
    private List<ShopTextInfo> mShopTextInfoList = new List<ShopTextInfo>();

    public RefreshType m_RefreshType;

    public void AddShopTextInfo(ShopTextInfo shopTextInfo)
    {
        mShopTextInfoList.Add(shopTextInfo);
    }

    /// <summary>
    /// Linear search of the shop_money_type_config entries, returning the money_sheet of the first
    /// entry whose shop attribute equals the argument; for example "shopred" maps to that entry's
    /// sheet, and a null or empty name, an unloaded config or no match all give string.Empty.
    /// </summary>
    public string GetShopMoneySheet(string shop)
    {
        if (string.IsNullOrEmpty(shop)||null == mShopMeney)
            return string.Empty;

        for (int i = 0;i<mShopMeney.Count;i++)
        {
            if (null != mShopMeney[i] && shop == mShopMeney[i].mShop)
                return mShopMeney[i].mMoneySheet;
        }

        return string.Empty;
    }

    public List<ShopTextInfo> GetShopTextInfo()
    {
        return mShopTextInfoList;
    }

    public ShopTextInfo GetShopTextInfo(int index)
    {
        // A negative index is not checked here, while GetShopTypeInfo returns null for it.
        if (index < mShopTextInfoList.Count)
        {
            return mShopTextInfoList[index];
        }
        return null;
    }

    /// <summary>
    /// Same lookup as GetShopTextInfo(int), but it also returns null for a negative index or a null
    /// entry.
    /// </summary>
    public ShopTextInfo  GetShopTypeInfo(int index)
    {
        if (null == mShopTextInfoList || index < 0)
            return null;

        if (index < mShopTextInfoList.Count && null != mShopTextInfoList[index])
        {
            return mShopTextInfoList[index];
        }

        return null;
    }

    /// <summary>
    /// Reads the bulletin from the last text info, the same position GetGroupShop uses in
    /// mShopList; an empty list gives string.Empty.
    /// </summary>
    public string GetGroupShopBulletin()
    {
        if (null == mShopTextInfoList || 0 == mShopTextInfoList.Count)
            return string.Empty;

        int index = mShopTextInfoList.Count - 1;

        if ( null != mShopTextInfoList[index])
        {
            return mShopTextInfoList[index].Bulletin;
        }

        return string.Empty;
    }
		
    public void Init()
    {
        // Clear runs first so a repeated Init starts with nulled shop slots and no mystery shop.
        Clear();
        //新增监听 神秘商店传闻
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEMysteryToolTip, OnMysteryToolTip);

        // Each loader is registered with a config id and a file name; the ConfigLoaderManager
        // later passes the file's XML text to the matching Load method.
        T3GameClient.Singleton<T3GameClient.ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.eCShopMoney, "shop_money_type_config", LoadShopMoneyConfig, null);

        T3GameClient.Singleton<T3GameClient.ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.eCShopType , "shop_tpye" , LoadShopTypeConfig, null);
    }

    public void Free()
    {
        // Only the tooltip listener is removed; the two config loaders stay registered.
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEMysteryToolTip, OnMysteryToolTip); 
    }

    /// <summary>
    /// Each slot is set to null but the list keeps its length, so a later GetShop(type) for that
    /// index returns null instead of going out of range; the list is emptied only when a new full
    /// shop message arrives.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < mShopList.Count; i++)
        {
            mShopList[i] = null;
        }
        mMysteryShop = null;
    }

    private void LoadShopMoneyConfig(string xmlText)
    {
        // Loading again reuses the list, so entries from an earlier load never mix with the new
        // ones.
        if (null != mShopMeney)
            mShopMeney.Clear();
        else
            mShopMeney = new List<ShopMeney>();
        XmlReader texttablerom = XmlReader.Create(new System.IO.StringReader(xmlText));
        if (null == texttablerom) { return; }
        while (texttablerom.Read())
        {
            // MoveToContent skips whitespace and comments. Elements with another name are skipped,
            // so only ShopMoneyType elements and non-element nodes reach the attribute check, and
            // end tags and text nodes have no attributes.
            if (texttablerom.MoveToContent() == XmlNodeType.Element && (texttablerom.Name != "ShopMoneyType")) { continue; }
            ShopMeney data = null;
            if (texttablerom.HasAttributes)
            {
                data = new ShopMeney();
                // A missing attribute leaves that field at its default, so an entry without shop
                // is kept but can never match in GetShopMoneySheet.
                if (texttablerom.GetAttribute("shop") != null)
                {
                    data.mShop = texttablerom.GetAttribute("shop");
                }
                if(texttablerom.GetAttribute("money_sheet") != null)
                {
                    data.mMoneySheet = texttablerom.GetAttribute("money_sheet");
                }
                if (null != data)
                    mShopMeney.Add(data);
            }
        }
        texttablerom.Close();
    }

    private void LoadShopTypeConfig(string xmlText)
    {
        m_RefreshShopType.Clear();
        XmlReader texttablerom = XmlReader.Create(new System.IO.StringReader(xmlText));
        if (null == texttablerom) { return; }
        while (texttablerom.Read())
        {
            // As in LoadShopMoneyConfig, only typelist elements that have attributes produce an
            // entry; a StoreType built for any other node is dropped.
            if (texttablerom.MoveToContent() == XmlNodeType.Element && (texttablerom.Name != "typelist")) { continue; }
            StoreType data = new StoreType();
            if (texttablerom.HasAttributes)
            {
                data.m_Type = ScriptsLoader.ParseXMLToInt32(texttablerom.GetAttribute("type"), 0);

                // ReadSubtree gives a reader limited to this typelist element and its children, so
                // StoreType.LoadShopTab sees only the tab entries nested under the current type.
                XmlReader reader = texttablerom.ReadSubtree();
                if (null == reader) { return; }
                data.LoadShopTab(reader);
                
                m_RefreshShopType.Add(data);
            }
        }
        texttablerom.Close();
    }
    
    private void OnMysteryToolTip(ClientEvent eve)
    {        
        try
        {
            string temp = string.Empty;
            // Parameter 0 carries the item sheet id as a string. If it is empty or not numeric, or
            // too large for a uint, Convert.ToUInt32 throws; the catch logs the message and no
            // tooltip is shown.
            eve.GetParameterString(ref temp, 0);
            uint id = Convert.ToUInt32(temp);
            // The id may point to a sheet of another kind; the as cast then gives null and the
            // method returns quietly.
            BellaZo.ItemSheet itemSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByID(id) as BellaZo.ItemSheet;
            if (itemSheet == null)
            {
                return;
            }
            T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(itemSheet, ShowTipsType.STT_ItemSheet);
        }
        catch (Exception e)
        {
            Common.DebugLog.LogException(e.Message);
        }
    }
    public void SetShopType(Common.TSHOPTYPE shopType)
    {
        mShopType = shopType;
    }

    public Common.TSHOPTYPE GetShopType()
    {
        return mShopType;
    }

    public CSuperGoods GetGoods(Common.TSHOPTYPE type, int id)
    {
        // Types below ShopBegin are never valid indexes; GetShop(type) then bounds-checks the
        // upper end against mShopList.
        if (type < Common.TSHOPTYPE.ShopBegin)
        {
            return null;
        }

        CSuperShop shop = GetShop(type);
        if (null == shop)
        {
            return null;
        }

        return shop.GetGoods(id);
    }

    public CSuperGoods GetMysteryGoods(int id)
    {
        if (mMysteryShop == null)
        {
            return null;
        }

        return mMysteryShop.GetGoods(id);
    }

    public CSuperGoods GetGoods(Common.TSHOPTYPE type, Common.GoodsSubTab goodsSubTab, int id)
    {
        if (type < Common.TSHOPTYPE.ShopBegin)
        {
            return null;
        }

        CSuperShop shop = GetShop(type);
        if (null == shop)
        {
            return null;
        }

        // The sub-tab enum value is used directly as the tab index; a tab beyond the shop's tab
        // count gives null rather than an exception.
        if((int)goodsSubTab >= shop._TabSuperGoodList.Count)
        {
            return null;
        }

        List<CSuperGoods> goodsList = shop._TabSuperGoodList[(int)goodsSubTab];
        if (null == goodsList)
        {
            return null;
        }

        // Returns the first goods with this _ID in that one tab; hidden or expired goods are not
        // filtered here.
        for(int i = 0; i < goodsList.Count; ++i)
        {
            if (goodsList[i]._ID == id)
            {
                return goodsList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Searches every tab of every shop in mShopList and returns the first _ID match; shops in
    /// mOtherShopList and the mystery shop are not searched, so their ids return null.
    /// </summary>
    public CSuperGoods GetGoods(int id)
    {
        if (null == mShopList)
            return null;
        for(int i = 0; i < mShopList.Count; ++i)
        {
            if (null == mShopList[i])
                continue;
            CSuperShop shop = mShopList[i];
            if (null == shop._TabSuperGoodList)
                continue;
            for(int j = 0; j < shop._TabSuperGoodList.Count; ++j)
            {
                if (null == shop._TabSuperGoodList[j])
                    continue;
                List<CSuperGoods> goodsList = shop._TabSuperGoodList[j];
                for(int k = 0; k < goodsList.Count; ++k)
                {
                    if (null == goodsList[k])
                        continue;
                    if(goodsList[k]._ID == id)
                    {
                        return goodsList[k];
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Always returns a list, never null; any failed check returns it empty. Only goods that are
    /// visible, not expired and backed by an item sheet are added.
    /// </summary>
    public List<CSuperGoods> GetShop(Common.TSHOPTYPE shopType, Common.GoodsSubTab goodsSubType)
    {
        List<CSuperGoods> goodsList = new List<CSuperGoods>();

        if (goodsSubType == Common.GoodsSubTab.UnKnown)
        {
            return goodsList;
        }

        CSuperShop shop = new CSuperShop();

        if (shopType < Common.TSHOPTYPE.ShopBegin)
        {
            return goodsList;
        }

        // The TSHOPTYPE value is the position in mShopList, so shop type 2 reads mShopList[2]
        // whatever that shop's mTypeName is.
        if ((int)shopType >= mShopList.Count)
        {
            return goodsList;
        }

        shop = mShopList[(int)shopType];
        if (null == shop || null == shop._TabSuperGoodList)
        {
            return goodsList;
        }

        if ((int)goodsSubType >= shop._TabSuperGoodList.Count)
        {
            return goodsList;
        }

        List<CSuperGoods> goodsListTemp = shop._TabSuperGoodList[(int)goodsSubType];
        if (null == goodsListTemp)
        {
            return goodsList;
        }

        for (int i = 0; i < goodsListTemp.Count; ++i)
        {
            if (null == goodsListTemp[i])
            {
                continue;
            }

            CSuperGoods goods = goodsListTemp[i];

            if (null == goods || !goods.IsVisable())
            {
                continue;
            }

            // _EndTime is compared with seconds since 1970: with _EndTime 1000 the goods are
            // dropped once the clock reads 1001, and kept while it reads 1000.
            if(goods._TimeLimited
                                && goods._EndTime < Common.ClientTime.GetSecondsSince1970())
            {
                continue;
            }

            BellaZo.ItemSheet item = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(goods._GoodsSheet);
            if (item == null)
            {
                continue;
            }

            goodsList.Add(goods);
        }

        return goodsList;
    }

    /// <summary>
    /// Looks for the sheet in a fixed order: shopred, then shopvip, shoptime and shopblue. Within
    /// each pass the first shop with that type name is checked and the loop then breaks, so a
    /// second shop with the same name is never searched. The ref outputs change only when the
    /// result is true.
    /// </summary>
    public bool GetOpenShopStateBySheetName(string sheetName, ref string key, ref Common.GoodsSubTab goodsSubType, ref CSuperGoods goods)
    {
        if (null == mShopList)
            return false;
        List<CSuperGoods> goodsList = new List<CSuperGoods>();
        CSuperShop curSuperShop = new CSuperShop();

        for (int i = 0; i < mShopList.Count; i++)
        {
            if (null == mShopList[i])
                continue;

            // For example, a sheet sold in both shopred and shopblue is reported from shopred,
            // because this pass returns first.
            if (mShopList[i].mTypeName == "shopred")
            {
                curSuperShop = mShopList[i];
                if (null != curSuperShop)
                {
                    bool isInSheetName = GetOpenShopStateBySheetName(curSuperShop, sheetName, ref key, ref goodsSubType, ref goods);
                    if (isInSheetName == true)
                    {
                        return true;
                    }
                }
                break;
            }
        }
        for (int i = 0;i < mShopList.Count;i++)
        {
            if (null == mShopList[i])
                continue;

            if (mShopList[i].mTypeName == "shopvip")
            {
                curSuperShop = mShopList[i];
                if (null != curSuperShop)
                {
                    bool isInSheetName = GetOpenShopStateBySheetName(mShopList[i], sheetName, ref key, ref goodsSubType, ref goods);
                    if (isInSheetName == true)
                    {
                        return true;
                    }
                }
                break;
            }
        }
        for (int i = 0; i < mShopList.Count; i++)
        {
            if (null == mShopList[i])
                continue;

            if (mShopList[i].mTypeName == "shoptime")
            {
                curSuperShop = mShopList[i];
                if (null != curSuperShop)
                {
                    bool isInSheetName = GetOpenShopStateBySheetName(mShopList[i], sheetName, ref key, ref goodsSubType, ref goods);
                    if (isInSheetName == true)
                    {
                        return true;
                    }
                }
                break;

            }
        }

        for (int i = 0; i < mShopList.Count; i++)
        {
            if (null == mShopList[i])
                continue;

            if (mShopList[i].mTypeName == "shopblue")
            {
                curSuperShop = mShopList[i];
                if (null != curSuperShop)
                {
                    bool isInSheetName = GetOpenShopStateBySheetName(mShopList[i], sheetName, ref key, ref goodsSubType, ref goods);
                    if (isInSheetName == true)
                    {
                        return true;
                    }
                }
                break;

            }
        }

        return false;
    }


    /// <summary>
    /// Scans tabs in order and stops at the first visible, unexpired goods whose sheet name equals
    /// sheetName. It then writes the shop's mTypeName, the tab index cast to GoodsSubTab and the
    /// goods into the ref arguments. Unlike the GetShop overloads, it does not check that an item
    /// sheet exists.
    /// </summary>
    private bool GetOpenShopStateBySheetName(CSuperShop superShop, string sheetName, ref string key, ref Common.GoodsSubTab goodsSubType, ref CSuperGoods goods)
    {
        if (superShop == null || superShop._TabSuperGoodList == null || superShop._TabSuperGoodList.Count <= 0)
        {
            return false;
        }
        List<CSuperGoods> goodsList = new List<CSuperGoods>();
        for (int i = 0; i < superShop._TabSuperGoodList.Count; i++)
        {

            if (null == superShop._TabSuperGoodList[i] || superShop._TabSuperGoodList[i].Count <= 0)
            {
                continue;
            }
            goodsList = superShop._TabSuperGoodList[i];
            for (int j = 0; j < goodsList.Count; j++)
            {
                if (null == goodsList[j])
                {
                    continue;
                }
                CSuperGoods goodsC = goodsList[j];
                if (null == goodsC || !goodsC.IsVisable())
                {
                    continue;
                }
                if (goodsC._TimeLimited && goodsC._EndTime < Common.ClientTime.GetSecondsSince1970())
                {
                    continue;
                }

                string sheetNameTemp = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetNameByID(goodsC._GoodsSheet);
                if (sheetNameTemp != sheetName)
                {
                    continue;
                }

                key = superShop.mTypeName;
                // The tab position becomes the sub-tab value, so a match in tab 2 reports
                // (GoodsSubTab)2; QuickBuy passes this on to SuperBuyPanel.
                goodsSubType = (Common.GoodsSubTab)i;
                goods = goodsC;
                return true;
            }
        }



        return false;
    }



    /// <summary>
    /// Same filtering as GetShop(TSHOPTYPE, GoodsSubTab), but the shop is the first in mShopList
    /// whose mTypeName equals key.
    /// </summary>
    public List<CSuperGoods> GetShop(string key, Common.GoodsSubTab goodsSubType)
    {
        List<CSuperGoods> goodsList = new List<CSuperGoods>();

        if (goodsSubType == Common.GoodsSubTab.UnKnown)
        {
            return goodsList;
        }

        // When no shop matches key, this fresh CSuperShop is the one checked below.
        CSuperShop shop = new CSuperShop();

        for(int k=0;k<mShopList.Count;k++)
        {
            if (null == mShopList[k])
                continue;

            if(mShopList[k].mTypeName == key)
            {
                shop = mShopList[k];
                break;
            }
        }

        if (null == shop || null == shop._TabSuperGoodList)
        {
            return goodsList;
        }

        if ((int)goodsSubType >= shop._TabSuperGoodList.Count)
        {
            return goodsList;
        }

        List<CSuperGoods> goodsListTemp = shop._TabSuperGoodList[(int)goodsSubType];
        if (null == goodsListTemp)
        {
            return goodsList;
        }

        for (int i = 0; i < goodsListTemp.Count; ++i)
        {
            if (null == goodsListTemp[i])
            {
                continue;
            }

            CSuperGoods goods = goodsListTemp[i];

            if (null == goods || !goods.IsVisable())
            {
                continue;
            }

            if (goods._TimeLimited
                                && goods._EndTime < Common.ClientTime.GetSecondsSince1970())
            {
                continue;
            }

            BellaZo.ItemSheet item = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(goods._GoodsSheet);
            if (item == null)
            {
                continue;
            }
            goodsList.Add(goods);
        }

        return goodsList;
    }

    /// <summary>
    /// The last shop is counted apart as the group shop: five shops give 4, and an empty list gives
    /// 0.
    /// </summary>
    public int GetGroupShopCount()
    {
        if (null != mShopList && mShopList.Count > 0)
        {
            return mShopList.Count - 1;
        }
        return 0;
    }

    /// <summary>
    /// Returns null when there are no shops or the last slot is null, but an empty list when that
    /// shop has no tab list. Only tab 0 of the last shop is read, with the same visibility, expiry
    /// and item-sheet filters as GetShop.
    /// </summary>
    public List<CSuperGoods> GetGroupShop()
    {
        List<CSuperGoods> goodsList = new List<CSuperGoods>();

        CSuperShop shop = new CSuperShop();
        if (null == mShopList || 0 == mShopList.Count)
        {
            return null;
        }

        int index = mShopList.Count - 1;

        if (null == mShopList[index])
        {
            return null;
        }



        shop = mShopList[index];

        if (null == shop || null == shop._TabSuperGoodList)
        {
            return goodsList;
        }

        List<CSuperGoods> goodsListTemp = shop._TabSuperGoodList[0];
        if (null == goodsListTemp)
        {
            return goodsList;
        }

        for (int i = 0; i < goodsListTemp.Count; ++i)
        {
            if (null == goodsListTemp[i])
            {
                continue;
            }

            CSuperGoods goods = goodsListTemp[i];

            if (null == goods || !goods.IsVisable())
            {
                continue;
            }

            if (goods._TimeLimited
                                && goods._EndTime < Common.ClientTime.GetSecondsSince1970())
            {
                continue;
            }

            BellaZo.ItemSheet item = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(goods._GoodsSheet);
            if (item == null)
            {
                continue;
            }
            goodsList.Add(goods);
        }

        return goodsList;
    }

    public CSuperShop GetShop(Common.TSHOPTYPE type)
    {
        // Valid indexes run from ShopBegin up to mShopList.Count - 1; a slot nulled by Clear comes
        // back as null.
        if (type < Common.TSHOPTYPE.ShopBegin || (int)type >= mShopList.Count)
        {
            return null;
        }

        return mShopList[(int)type];
    }

    /// <summary>
    /// Finds the first text info whose TabText equals key and returns the shop at the same index,
    /// so the result is right only while both lists were filled in the same order.
    /// </summary>
    public CSuperShop GetShop(string key)
    {
        if (null == mShopList)
            return null;

        int index = -1;
        for(int i = 0;i < mShopTextInfoList.Count;i++)
        {
            if(mShopTextInfoList[i].TabText == key)
            {
                index = i;
                break;
            }
        }

        if (index == -1)
            return null;

        if(index < mShopList.Count && null != mShopList[index])
        {
            return mShopList[index];
        }

        return null;

    }

    /// <summary>
    /// Searches only the filtered shops by mTypeName and returns the first match, or null before
    /// any full shop message has arrived.
    /// </summary>
    public CSuperShop GetOtherShop(string key)
    {
        if (null == mOtherShopList)
            return null;

        for (int i = 0; i < mOtherShopList.Count; ++i)
        {
            if (null == mOtherShopList[i])
                continue;

            if (mOtherShopList[i].mTypeName == key)
            {
                return mOtherShopList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// True only when a text info with this TabText exists and the shop at its index has at least
    /// one tab list; the goods inside the tabs are not checked.
    /// </summary>
    public bool CheckTimeLimitedShop(string shopTimeKey)
    {

        if (null == mShopList)
            return false;

        int   index = -1;
        for (int i = 0; i < mShopTextInfoList.Count; i++)
        {
            if (mShopTextInfoList[i].TabText == shopTimeKey)
            {
                index = i;
                break;
            }
        }

        if (index == -1)
            return false;

        if (index < mShopList.Count && null != mShopList[index] && null != mShopList[index]._TabSuperGoodList && mShopList[index]._TabSuperGoodList.Count > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The leading int is checked to lie between 0 and ShopEnd inclusive and is not used otherwise.
    /// When it is out of range the method returns before the mystery shop data is read.
    /// </summary>
    public void ReceiveShopInfo( ref ZenraLix.BitMemStream impulse )
    {
        int temp = 0;
        impulse.Serial(ref temp);
        if (temp < 0 || temp > (int)Common.TSHOPTYPE.ShopEnd)
        {
            return;
        }

        // The mystery shop is created on first use and reused after that, so CMysteryShop.Serial
        // fills the same object each time.
        if (null == mMysteryShop)
        {
            mMysteryShop = new CMysteryShop();
        }

        mMysteryShop.Serial(ref impulse);

        ClientEvent clientEvent = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEMysteryShopInfoChanged);
        if (null != clientEvent)
        {
            clientEvent.SetID(Common.GameEventID.GEMysteryShopInfoChanged);
        }
    }

    /// <summary>
    /// 是否过滤该类兑换商店
    /// </summary>
    /// <param name="typeName"></param>
    /// <returns></returns>
    private bool FiltrateShop(string typeName) 
    {
        // FiltrateShop in xyjClient.Setting is a comma-separated list of type names compared
        // exactly, with no trimming: with "shopa,shopb" the name "shopb" is filtered, but with
        // "shopa, shopb" the entry is " shopb" and "shopb" is not.
        if (xyjClient.Setting.FiltrateShop == null || string.IsNullOrEmpty(xyjClient.Setting.FiltrateShop))
        {
            return false;
        }

        string[] strShell = xyjClient.Setting.FiltrateShop.Split(',');
        if (strShell == null || strShell.Length == 0)
        {
            return false;
        }

        for (int i = 0; i < strShell.Length; i++)
        {
            if (strShell[i] == typeName)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Rebuilds the shop lists from one PBGoodsShopAll message read from the stream: mShopList,
    /// mOtherShopList and mShopTextInfoList are all cleared first and then refilled.
    /// </summary>
    public void ImpulseShopInfo(ref ZenraLix.BitMemStream impulse)
    {
        if (null == impulse)
        {
            return;
        }

        ZentaRix.PBGoodsShopAll shopInfo = impulse.ReadPB<ZentaRix.PBGoodsShopAll>();

        if (null == shopInfo)
            return;

        if (null != mShopList)
            mShopList.Clear();
        if (null != mOtherShopList)
            mOtherShopList.Clear();
        else
            mOtherShopList = new List<CSuperShop>();

        if (null != mShopTextInfoList)
            mShopTextInfoList.Clear();
        for (int i = 0; i < shopInfo.shop_list.Count ; i ++ )
        {
            // SetShopTypeInfo gets the filter flag together with the protobuf shop entry, before
            // the shop is sorted into one of the two lists.
            CSuperShop superShop = new CSuperShop();
           if (null == shopInfo.shop_list[i] || shopInfo.shop_list.Count == 0)
            {
                continue;
            }

            ZentaRix.PBGoodsShopType shopType = shopInfo.shop_list[i];
            if (null == shopType)
            {
                continue;
            }

            bool isFiltrate = FiltrateShop(shopType.type_name);

            superShop.SetShopTypeInfo(shopType , isFiltrate);

            // A shop with no tab list or no tabs goes into neither list. The rest go to mShopList
            // or, when filtered, to mOtherShopList, so positions in mShopList follow the message
            // order with those shops removed.
            if (null != superShop._TabSuperGoodList && superShop._TabSuperGoodList.Count > 0 && !isFiltrate)
            {
                mShopList.Add(superShop);
            }
            else if(null != superShop._TabSuperGoodList && superShop._TabSuperGoodList.Count > 0)
            {
                mOtherShopList .Add (superShop);
            }
        }


        ClientEvent clientEvent = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEShopInfoChanged);
        if (null != clientEvent)
        {
            clientEvent.SetID(Common.GameEventID.GEShopInfoChanged);
            // ShopEnd is sent as the event parameter here, while the mystery-sold path sends
            // Immortal.
            clientEvent.AddParameter((int)Common.TSHOPTYPE.ShopEnd);
        }
    }

    public int GetShopListCount()
    {
        if(null != mShopList)
        {
            return mShopList.Count;
        }

        return 0;
    }

    public void RequireShopInfo(Common.TSHOPTYPE shopType)
    {
        LorvoNor.MsgTrade.SendRequireShop(Common.TSHOPTYPE.NewShop);
    }

    public void RequireMysteryShopInfo()
    {
        LorvoNor.MsgTrade.SendRequireShop(Common.TSHOPTYPE.Immortal);
    }

    public void BuyGoods(Common.TSHOPTYPE shopType, int goodsId, UInt32 quantity)
    {
        LorvoNor.MsgTrade.SendMallGoodsBuyRequest((int)shopType, goodsId, (Int32)quantity);
    }

    public void RequireLuckInfo()
    {
        LorvoNor.MsgTrade.RequireLuckyInfo();
        // The timestamp is taken when the request is sent, not when the reply arrives.
        mLuckyDate = UnityEngine.Time.time;
    }

    public void RefreshMystery()
    {
        LorvoNor.MsgTrade.RefreshMystery();
    }

    /// <summary>
    /// Reads shop type, goods id and then remaining quantity in that order. The quantity is read
    /// only when the goods is found among mShopList, so for an unknown id that last field stays
    /// unread in the stream.
    /// </summary>
    public void OnGoodsSold(ref ZenraLix.BitMemStream bms)
    {
        int shopType = 0;
        bms.Serial(ref shopType);

        int goodId = 0;
        bms.Serial(ref goodId);

        CSuperGoods goods = GetGoods(goodId);
        if(null != goods)
        {
            int leftQuantity = 0;
            bms.Serial(ref leftQuantity);
            // Only the cached CSuperGoods is changed; listeners of GEShopItemChanged receive the
            // goods id as a uint parameter.
            goods._LeftQuantity = leftQuantity;

            ClientEvent clientEvent = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEShopItemChanged);

            if (null != clientEvent)
            {
                clientEvent.AddParameter((UInt32)goodId);
            }
        }
    }

    public void OnMysteryInfoChanged(ref ZenraLix.BitMemStream bms)
    {
        EMysteryMsgType msgType = EMysteryMsgType.Unknow;
        int temp = (int)msgType;
        // The message type is read as an int and cast; for example 0 takes the Lucky branch and 1
        // the OnSold branch.
        bms.Serial(ref temp);
        msgType = (EMysteryMsgType)temp;

        switch (msgType)
        {
            case EMysteryMsgType.Lucky:
                int leftCount = 0;
                // The old values are dropped before reading, so the list always holds exactly the
                // last message's entries; a count of 0 or less leaves it empty.
                mLuckyInfos.Clear();
                bms.Serial(ref leftCount);
                for (int i = 0; i < leftCount; ++i)
                {
                    uint quality = 0u;
                    bms.Serial(ref quality);
                    mLuckyInfos.Add(quality);
                }

                T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEMysteryLuckyChanged);

                break;
            case EMysteryMsgType.OnSold:
                // With no mystery shop yet, the rest of the sold message is left unread and no
                // event is raised.
                if (null == mMysteryShop)
                    return;
                mMysteryShop.OnGoodsSold(ref bms);

                ClientEvent clientEvent = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEShopInfoChanged);
                if (null != clientEvent)
                {
                    int type = (int)Common.TSHOPTYPE.Immortal;
                    clientEvent.SetID(Common.GameEventID.GEShopInfoChanged);
                    clientEvent.AddParameter(type);
                }

                break;
            default:
                break;
        }
    }
    public void ChangeWingInfo(BellaZo.ItemSheet item)
    {
        if (item == null)
        {
            return;
        }
        // AvatarManager's player entity is the displayed character; item.GetFX(0) supplies the
        // effect that goes with the wing sheet.
        T3GameClient.CharacterEntity player = T3GameClient.Singleton<T3GameClient.AvatarManager>.GetInstance().GetPlayerEntity();
        if (player == null)
        {
            UnityEngine.Debug.LogError("entity is null");
            return;
        }
        player.ChangeWingInfo(item , item.GetFX(0));
    }
    public void PlayWingAnim()
    {
        T3GameClient.CharacterEntity player = T3GameClient.Singleton<T3GameClient.AvatarManager>.GetInstance().GetPlayerEntity();
        if (player == null)
        {
            return;
        }
        // Puts the player's child animation into the Stand state with 0.0f as the time argument.
        player.UpdateChildAnimation(MBEHAV.EMode.UNKNOWN_MODE, Common.TAnimStateStateId.Stand, 0.0f);
    }

    public void ChangeEquipmentInfo(string partName, string modelName, string[] colorName)
    {
        T3GameClient.CharacterEntity player = T3GameClient.Singleton<T3GameClient.AvatarManager>.GetInstance().GetPlayerEntity();
        if (player == null)
        {
            UnityEngine.Debug.LogError("entity is null");
            return;
        }
        player.ChangeEquipmentInfo(partName, modelName, colorName);
    }

    /// <summary>
    /// Takes the hair model and colours from the user entity's visual properties and applies them
    /// to the displayed player through ChangeEquipmentInfo.
    /// </summary>
    public void RefreshHairInfo()
    {
        T3GameClient.UserEntity userEntity = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();

        if (null == userEntity)
            return;

        T3GameClient.VisualPropertyInfo vp = userEntity.GetVpInfo();
        if (null != vp)
        {
            ChangeEquipmentInfo("hair", vp.Hair, vp.HairColor);
        }
    }

    /// <summary>
    /// Same as RefreshHairInfo, for the body part with the clothe model and colours.
    /// </summary>
    public void RefreshBodyInfo()
    {
        T3GameClient.UserEntity userEntity = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();

        if (null == userEntity)
            return;

        T3GameClient.VisualPropertyInfo vp = userEntity.GetVpInfo();
        if (null != vp)
        {
            ChangeEquipmentInfo("body", vp.Clothe, vp.ClotheColor);
        }
    }

    /// <summary>
    /// Rebuilds the wing from the user entity's visual properties; when the properties, the wing
    /// sheet or its effect are missing, both are cleared with null.
    /// </summary>
    public void RefreshWingInfo()
    {
        T3GameClient.UserEntity userEntity = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();

        if (null == userEntity)
            return;

        T3GameClient.CharacterEntity player = T3GameClient.Singleton<T3GameClient.AvatarManager>.GetInstance().GetPlayerEntity();
        if (player == null)
        {
            UnityEngine.Debug.LogError("entity is null");
            return;
        }
        T3GameClient.VisualPropertyInfo vp = userEntity.GetVpInfo();

        if (null == vp || null == vp.AttachWingSheet || null == vp.WingFX)
        {
            player.ChangeWingInfo(null , null);
            return;
        }

        player.ChangeWingInfo(vp.AttachWingSheet , vp.WingFX);
    }
    #region new 

    /// <summary>
    /// Does the same rebuild as ImpulseShopInfo, but takes the shop data from a PBMallInfoResponse
    /// instead of reading it from a stream, and raises the same GEShopInfoChanged event with
    /// ShopEnd.
    /// </summary>
    public void DisposeMallInfoResponse(ZentaRix.PBMallInfoResponse response)
    {
        if (null == response)
            return;

        ZentaRix.PBGoodsShopAll shopInfo = response.shop;

        if (null == shopInfo)
            return;

        if (null != mShopList)
            mShopList.Clear();
        if (null != mOtherShopList)
            mOtherShopList.Clear();
        else
            mOtherShopList = new List<CSuperShop>();

        if (null != mShopTextInfoList)
            mShopTextInfoList.Clear();
        for (int i = 0; i < shopInfo.shop_list.Count; i++)
        {
            CSuperShop superShop = new CSuperShop();
            if (null == shopInfo.shop_list[i] || shopInfo.shop_list.Count == 0)
            {
                continue;
            }

            ZentaRix.PBGoodsShopType shopType = shopInfo.shop_list[i];
            if (null == shopType)
            {
                continue;
            }

            bool isFiltrate = FiltrateShop(shopType.type_name);

            superShop.SetShopTypeInfo(shopType, isFiltrate);

            // Shops with no tabs are dropped here too; the filter flag decides between mShopList
            // and mOtherShopList.
            if (null != superShop._TabSuperGoodList && superShop._TabSuperGoodList.Count > 0 && !isFiltrate)
            {
                mShopList.Add(superShop);
            }
            else if (null != superShop._TabSuperGoodList && superShop._TabSuperGoodList.Count > 0)
            {
                mOtherShopList.Add(superShop);
            }
        }


        ClientEvent clientEvent = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEShopInfoChanged);
        if (null != clientEvent)
        {
            clientEvent.SetID(Common.GameEventID.GEShopInfoChanged);
            clientEvent.AddParameter((int)Common.TSHOPTYPE.ShopEnd);
        }
    }

    public void DisposeShopGoodsSoldNotice(ZentaRix.PBShopGoodsSoldNotice response)
    {
        if (null == response)
            return;

        // Like OnGoodsSold, it searches only mShopList; the remaining count from the notice
        // replaces _LeftQuantity and GEShopItemChanged gets the goods id.
        CSuperGoods goods = GetGoods(response.goods_id);
        if(null != goods)
        {
            goods._LeftQuantity = response.remian_count;
            ClientEvent clientEvent = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEShopItemChanged);
            if(null != clientEvent)
            {
                clientEvent.AddParameter(response.goods_id);
            }
        }
    }

    public void DisposeShopInfoResponse(ZentaRix.PBShopInfoResponse response)
    {
        if( null == response || null == response.shop)
        {
            return;
        }
        // All store data in this response is handed to RefreshStore; this class keeps no copy of
        // it.
        m_RefreshStore.SetStoreInfo(response);
    }

    public void DisposeShopGoodsBuyResponse(ZentaRix.PBShopGoodsBuyResponse response)
    {
        if(null == response)
        {
            return;
        }

        if (null == m_RefreshStore || null == m_RefreshStore.m_ShopTmpl)
        {
            return;
        }

        if (m_RefreshStore.m_ShopTmpl.refresh_type != 0)
        {
          
        }
    }
    #endregion

    /// <summary>
    /// Returns true when the current role may use the item. An unknown sheet gives false, while no
    /// user entity or an empty requirement list gives true. For example, a list holding only one
    /// role is true for that role, and a list that includes NB_ROLES is true for every role.
    /// </summary>
    public bool RoleLimit(uint goodsSheet)
    {
        BellaZo.ItemSheet item = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(goodsSheet);
        if (null == item)
        {
            return false;
        }

        T3GameClient.UserEntity user = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();
        if (null == user)
        {
            return true;
        }

        List<Common.ERole> reqList = item.GetRolReqList();
        if (null == reqList || reqList.Count == 0)
        {
            return true;
        }

        if (reqList.Contains(user.mPlayerRole) || reqList.Contains(Common.ERole.NB_ROLES))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Finds the sheet in the shops in the order shopred, shopvip, shoptime, shopblue, then opens
    /// the buy panel on the goods found; a sheet not found in any of them does nothing.
    /// </summary>
    public void QuickBuy(string sheetName)
    {
        if(string.IsNullOrEmpty(sheetName))
        {
            return;
        }

        string key = string.Empty;
        Common.GoodsSubTab goodsSubType = Common.GoodsSubTab.Tab1;
        CSuperGoods goods = null;

        bool pr = GetOpenShopStateBySheetName(sheetName, ref key, ref goodsSubType, ref goods);

        if (pr == true)
        {
            if (null == goods)
                return;
            // The key is one of the four names searched above, so one branch always sets
            // mShopType; shopblue maps to ShopBegin.
            if (key == "shopblue")
            {
                mShopType = Common.TSHOPTYPE.ShopBegin;
            }
            else if (key == "shopred")
            {
                mShopType = Common.TSHOPTYPE.RedDiamond;
           }
            else if (key == "shopvip")
            {
                mShopType = Common.TSHOPTYPE.Vip;
           }
            else if (key == "shoptime")
            {
                mShopType = Common.TSHOPTYPE.TimeLimited;
            }

                               

            // The static SuperBuyPanel fields are set before ShowWindow, so they already hold this
            // goods, its tab and the mShopType chosen above when mallbuy_panel opens.
            SuperBuyPanel.mGoodsSubType = goodsSubType;
            SuperBuyPanel.mShopType = T3GameClient.Singleton<SuperTradeManager>.GetInstance().GetShopType();
            SuperBuyPanel.mGoodsId = goods._ID;
            GameUIManager.instance.ShowWindow("mallbuy_panel", true, null, null);
        }

    }

    public CSuperGoods mTempSuperGoods;
}
