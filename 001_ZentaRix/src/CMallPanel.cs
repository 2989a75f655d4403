/*
 * Drives a mall window with two halves: shelf-based shops whose goods come from SuperTradeManager,
 * and a player consignment market whose pages are requested through MsgTrade and read back from
 * ConsignManager. OnShow sends a mall info request, starts the mall music and the avatar preview,
 * and registers event handlers. The GEShopInfoChanged event then runs OpenSelectShopTab, which
 * picks a main tab from the show arguments; each main tab handler then fills the shelf tabs, the
 * currency label and the goods list. mShowArgs, m_CurrGoods and mGoodsSubType carry the requested
 * selection across these steps and are cleared once used. OnClose undoes the show-time setup, and
 * GetRollbackdata saves the current tabs in the same argument layout that the selection code
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using T3GameClient;
using BellaZo;
using INVENTORY;
using Common;
using LorvoNor;

class CMallPanel : GameUIPanelBase
{
    /// <summary>
    /// Static, so the value outlives any one panel instance. Each main tab handler sets it, and
    /// OnUpdateMoney reads it to choose which currency to show.
    /// </summary>
    public static Common.TSHOPTYPE mShopType = Common.TSHOPTYPE.Unknown;
    /// <summary>
    /// Shop key passed to SuperTradeManager by InitItemTab and BetterFillShopInfo. Every main tab
    /// handler overwrites it before those calls run.
    /// </summary>
    public static String mShopNmae = string.Empty;
    /// <summary>
    /// Goods of the current shop and shelf, in the order the list rows were created. A row index in
    /// m_UIListView therefore matches an index here, and FillShopChange relies on that to refresh a
    /// single row.
    /// </summary>
    public static List<CSuperGoods> m_SuperGoodList = null;
    /// <summary>
    /// Passed to PlayMusic in OnShow in place of a map id. OnClose switches back to the music of
    /// the client's current map.
    /// </summary>
    const ushort mShopMapId = 8889; // 商城专用场景ID
    public GameObject m_MallWindow;
    public UIListView m_UIListView;
    public ExUIRichLabel m_MoneyValue;
    public UISprite m_MoneyIcon;
    public GameObject m_AvatarObj;

    /// <summary>
    /// Main tabs, indexed by the integer value of MallTabType. Length and null checks come before
    /// most indexing, because any slot may be empty.
    /// </summary>
    public ExUITab[] m_ShopTabs;
    /// <summary>
    /// Shelf sub-tabs. Index i shows shelf i of the current shop, and the same index is used as the
    /// integer value of the GoodsSubTab being shown.
    /// </summary>
    public ExUITab[] m_ShopItemTabs;

    /// <summary>
    /// Last main tab chosen. GetRollbackdata saves it as the first show argument.
    /// </summary>
    public MallTabType m_MallTabType = MallTabType.MTT_LimitShop;

    /// <summary>
    /// Current shelf. The shelf tab handlers keep it in step with SuperBuyPanel.mGoodsSubType.
    /// </summary>
    private Common.GoodsSubTab mGoodsSubType;
    /// <summary>
    /// Goods to jump to. GetOpenShopStateBySheetName fills it when the panel is opened for a
    /// specific item sheet, and BetterFillShopInfo clears it only once it has found and selected
    /// that goods.
    /// </summary>
    private CSuperGoods m_CurrGoods;

    /// <summary>
    /// Show arguments. Index 0 is the main tab number; index 1 is the shelf number, or the buy/sell
    /// state on the trade tab; index 2 is an item sheet name. The numbers are parsed with
    /// int.TryParse, so a bad number reads as 0.
    /// </summary>
    private List<String> mShowArgs;

    private UISlicedSprite m_AvatarSprite;

    /// <summary>
    /// Runs once at setup. It hides both the shelf window and the consignment window so that only a
    /// tab handler opens one, registers the avatar sprite, and hooks the open check on main tab 4.
    /// When DiffManagerKorea.MallTab is false it leaves only main tab 1 active.
    /// </summary>
    public override void OnReflectionInit()
    {
        base.OnStart();

        if (m_AvatarObj != null)
        {
            m_AvatarSprite = m_AvatarObj.GetComponent<UISlicedSprite>();
        }

        if(m_Consignment != null)
        {
            m_Consignment.gameObject.SetActive(false);
        }

        if (m_MallWindow != null)
        {
            m_MallWindow.gameObject.SetActive(false);
        }

        Singleton<AvatarManager>.GetInstance().AddUserAvatarSprite(m_AvatarSprite, "playerAvatar", true);

        if (m_ShopTabs != null)
        {
            if (m_ShopTabs.Length > 4  && m_ShopTabs[4] != null)
            {
                // Tab 4 uses OnClickJiaoyiOpen as its open check. That method returns false, and
                // shows a message, when IsWindowOpened reports the consignment window as not open.
                m_ShopTabs[4].OnGetFuncOpenHandler = OnClickJiaoyiOpen;
            }

            // With the flag false, only index 1 stays active. To match, the selection code falls
            // back to index 1 in that case and to index 3 when the flag is true.
            if (!Singleton<DiffManagerKorea>.GetInstance().MallTab)
            {
                for (int i = 0; i < m_ShopTabs.Length; i++)
                {
                    if(m_ShopTabs[i] == null)
                    {
                        continue;
                    }
                    m_ShopTabs[i].gameObject.SetActive(i == 1);
                }
            }
        }
    }

    public override void OnShow(object showParam = null)
    {
        // A null showParam keeps the current mShowArgs. A non-null value that is not a
        // List<String> becomes null through the 'as' cast, which sends OpenSelectShopTab to the
        // default tab.
        if (showParam != null)
        {
            mShowArgs = showParam as List<String>;
        }

        Singleton<AudioManager>.Instance.PlayMusic(mShopMapId, AssetPRI.DownloadPRI_Common);

        // No tab is selected here. Selection waits for the GEShopInfoChanged event, which
        // OnShopInfoChanged handles once SetEventListen below has registered it.
        LorvoNor.MsgTrade.SendMallInfoRequest(8);

        if(m_AvatarObj != null)
        {
            Singleton<AvatarManager>.GetInstance().InitAvatar(CameraRender.ERenderTargetType.EFullRenderTarget);
            Singleton<AvatarManager>.GetInstance().CreateUserAvatarPreview(m_AvatarSprite);
        }

        // Guarded by mEveListen, so showing the panel twice does not register the handlers twice.
        SetEventListen(true);
    }

    /// <summary>
    /// Clears the pending selection, so a later show without arguments starts from the default
    /// tabs. It also drops the avatar model, restores the map's music and unregisters the event
    /// handlers.
    /// </summary>
    public override void OnClose()
    {
        mShowArgs = null;
        m_CurrGoods = null;
        Singleton<CAvatarManager>.GetInstance().RemoveModelAvatar();
        Singleton<AudioManager>.Instance.PlayMusic(Singleton<GameClient>.GetInstance().MapID, AssetPRI.DownloadPRI_Common);

        SetEventListen(false);
	}

    /// <summary>
    /// Releases references to scene objects. The two tab arrays keep their length, but every slot
    /// becomes null.
    /// </summary>
    public override void OnRemove()
    {
        m_MallWindow = null;
        m_UIListView = null;
        m_MoneyValue = null;
        m_MoneyIcon = null;
        m_AvatarObj = null;
        m_CurrGoods = null;

        Array.Clear(m_ShopItemTabs, 0, m_ShopItemTabs.Length);
        Array.Clear(m_ShopTabs, 0, m_ShopTabs.Length);
        m_AvatarSprite = null;
        m_Consignment = null;
        m_BuyTab = null;
        m_SellTab = null;
        m_BuyWindow = null;
        m_SearchInput = null;
        m_BuyListView = null;
        mTabEquip = null;
        mTabMaterial = null;
        mTabPet = null;
        mTabOther = null;
        m_PrePageBtn = null;
        m_NextPageBtn = null;
        m_PageValue = null;
        m_SellWindow = null;
        m_SellListView = null;
        m_SellNum = null;
    }

    /// <summary>
    /// Writes the main tab and the shelf as strings into mShowArgs, reusing the list, so a reopened
    /// panel can restore them. For example, main tab 2 on a shelf whose value is 1 gives ["2","1"].
    /// When the trade tab is restored, the parameterless DefaultTabSelected reads that same second
    /// slot as a TabState.
    /// </summary>
    public override void GetRollbackdata(ref object data)
    {
        if (mShowArgs == null)
        {
            mShowArgs = new List<string>();
        }
        mShowArgs.Clear();
        mShowArgs.Add(((int)m_MallTabType).ToString());
        mShowArgs.Add(((int)mGoodsSubType).ToString());
        data = mShowArgs;
    }
    /// <summary>
    /// True while the handlers below are registered. SetEventListen compares against it, so adding
    /// and removing each happen once per change of state.
    /// </summary>
    bool mEveListen;
    /// <summary>
    /// Item add and remove events reuse OnMoneyChange, so the currency label also refreshes when
    /// bag contents change. Each Add call has a Remove call with the same event and handler in the
    /// else branch, and the two lists must stay paired.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEMoneyChanged, OnMoneyChange);          
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEShopInfoChanged, OnShopInfoChanged);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEShopItemChanged, OnShopItemChanged);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.enGEItemAdd, OnMoneyChange);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.enGEItemRemove, OnMoneyChange);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEMallTryChanged, OnMallTryChanged);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEConsignListFlush, OnConsignListChanged);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEMyConsignFlus, OnMyConsignListFlush);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEAddMyConsign, OnAddMyConsign);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEUpdateMyConsign, OnUpdateMyConsign);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GERemoveMyConsign, OnRemoveMyConsign);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GERemoveConsign, OnRemoveConsign);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GESelectConsign, OnSelectMyConsign);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GENBConsgin, OnNBConsign);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEConsignBuySuccess, OnConsignBuySuccess);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEOpenAvatar, OnOpenAvatar);
            mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEMoneyChanged, OnMoneyChange);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEShopInfoChanged, OnShopInfoChanged);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEShopItemChanged, OnShopItemChanged);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.enGEItemAdd, OnMoneyChange);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.enGEItemRemove, OnMoneyChange);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEMallTryChanged, OnMallTryChanged);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEConsignListFlush, OnConsignListChanged);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEMyConsignFlus, OnMyConsignListFlush);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEAddMyConsign, OnAddMyConsign);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEUpdateMyConsign, OnUpdateMyConsign);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GERemoveMyConsign, OnRemoveMyConsign);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GERemoveConsign, OnRemoveConsign);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GESelectConsign, OnSelectMyConsign);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GENBConsgin, OnNBConsign);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEConsignBuySuccess, OnConsignBuySuccess);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEOpenAvatar, OnOpenAvatar);
            mEveListen = false;
        }
    }

    /// <summary>
    /// Chooses the main tab once shop info arrives. A sheet name in the third argument wins when
    /// SuperTradeManager finds an open shop for it. Otherwise the first argument is taken as a tab
    /// index, with a fallback to tab 1 or tab 3 (by DiffManagerKorea.MallTab) when it is missing or
    /// out of range, or when it names the near shop and that shop has no goods.
    /// </summary>
    private void OpenSelectShopTab()
    {
        // Goods on shelf Tab1 of this shop, used twice: to hide main tab 5 and to refuse the
        // near-shop index when the list is null or empty.
        List<CSuperGoods> tShopList = Singleton<SuperTradeManager>.GetInstance().GetShop("shopzhoubian", GoodsSubTab.Tab1);
        if (tShopList == null || tShopList.Count == 0)
        {
            if (m_ShopTabs.Length >= 6
                && m_ShopTabs[5] != null)
            {
                m_ShopTabs[5].gameObject.SetActive(false);
            }
        }

        if (mShowArgs == null || mShowArgs.Count < 1)
        {
            if (!Singleton<DiffManagerKorea>.GetInstance().MallTab)
            {
                DefaultTabSelected(1);
            }
            else
            {
                DefaultTabSelected(3);
            }
            return;
        }
        if (mShowArgs.Count >= 3)
        { 
             string tSheetName = mShowArgs[2];
             string tShopName = string.Empty;
             // Besides the shop name, this lookup fills mGoodsSubType and m_CurrGoods.
             // OpenSelectItemTab and BetterFillShopInfo later use them to open the right shelf and
             // scroll to the goods.
             bool OpenShopState = Singleton<SuperTradeManager>.GetInstance().GetOpenShopStateBySheetName(tSheetName, ref tShopName, ref mGoodsSubType, ref m_CurrGoods);
             // Only four shop names are mapped to tabs; any other name found for the sheet returns
             // with no tab selected. If the lookup fails, control falls through to the index
             // handling below.
             if (OpenShopState)
             {
                 if (tShopName == "shopblue")
                 {
                     if(m_ShopTabs.Length > (int)MallTabType.MTT_YuanBaoShop && m_ShopTabs[(int)MallTabType.MTT_YuanBaoShop] != null)
                     {
                         // An already pressed tab gets its handler called directly; otherwise only
                         // pressed is set. Every tab selection in this class follows this pattern
                         // except DefaultSecondTab.
                         if (m_ShopTabs[(int)MallTabType.MTT_YuanBaoShop].pressed)
                         {
                             OnClicYuanBaoShopTab(m_ShopTabs[(int)MallTabType.MTT_YuanBaoShop]);
                         }
                         else
                         {
                             m_ShopTabs[(int)MallTabType.MTT_YuanBaoShop].pressed = true;
                         }
                     }
                 }
                 else if (tShopName == "shopred")
                 {
                     if (m_ShopTabs.Length > (int)MallTabType.MTT_BangDingShop && m_ShopTabs[(int)MallTabType.MTT_BangDingShop] != null)
                     {
                         if (m_ShopTabs[(int)MallTabType.MTT_BangDingShop].pressed)
                         {
                             OnClicBangDingShopTab(m_ShopTabs[(int)MallTabType.MTT_BangDingShop]);
                         }
                         else
                         {
                             m_ShopTabs[(int)MallTabType.MTT_BangDingShop].pressed = true;
                         }
                     }
                 }
                 else if (tShopName == "shopvip")
                 {
                     if (m_ShopTabs.Length > (int)MallTabType.MTT_VIPShop && m_ShopTabs[(int)MallTabType.MTT_VIPShop] != null)
                     {
                         if (m_ShopTabs[(int)MallTabType.MTT_VIPShop].pressed)
                         {
                             OnClicVIPShopItemTab(m_ShopTabs[(int)MallTabType.MTT_VIPShop]);
                         }
                         else
                         {
                             m_ShopTabs[(int)MallTabType.MTT_VIPShop].pressed = true;
                         }
                     }
                 }
                 else if (tShopName == "shoptime")
                 {
                     if (m_ShopTabs.Length > (int)MallTabType.MTT_LimitShop && m_ShopTabs[(int)MallTabType.MTT_LimitShop] != null)
                     {
                         if (m_ShopTabs[(int)MallTabType.MTT_LimitShop].pressed)
                         {
                             OnClicLimitShopItemTab(m_ShopTabs[(int)MallTabType.MTT_LimitShop]);
                         }
                         else
                         {
                             m_ShopTabs[(int)MallTabType.MTT_LimitShop].pressed = true;
                         }
                     }
                 }

                 return;
             }
        }

        if(mShowArgs.Count >= 1 && mShowArgs[0] != null)
        {
            int tTabIndex = 0;
            // A non-numeric first argument parses to 0 and is then treated as tab index 0.
            int.TryParse(mShowArgs[0], out tTabIndex);
            if (tTabIndex < 0 || tTabIndex >= m_ShopTabs.Length)
            {
                if (!Singleton<DiffManagerKorea>.GetInstance().MallTab)
                {
                    DefaultTabSelected(1);
                }
                else
                {
                    DefaultTabSelected(3);
                }
                return;
            }
            // The near-shop index falls back to the default tab when the Tab1 list fetched at the
            // top of this method is null or empty.
            if (tTabIndex == (int)MallTabType.MTT_NearShop)
            {
                if (tShopList == null || tShopList.Count == 0)
                {
                    if (!Singleton<DiffManagerKorea>.GetInstance().MallTab)
                    {
                        DefaultTabSelected(1);
                    }
                    else
                    {
                        DefaultTabSelected(3);
                    }
                    return;
                }
            }

            DefaultTabSelected(tTabIndex);
        }
    }

    /// <summary>
    /// Selects a main tab by index. It does nothing for a null array, an index past the end or a
    /// null slot. If the tab is already pressed and its index has no case of its own, it gets the
    /// limited-time shop handler.
    /// </summary>
    private void DefaultTabSelected(int lastTabIndex)
    {
        if (m_ShopTabs == null || lastTabIndex >= m_ShopTabs.Length || m_ShopTabs[lastTabIndex] == null)return;
        if (m_ShopTabs[lastTabIndex].pressed)
        {
            switch (lastTabIndex)
            {
                case (int)MallTabType.MTT_YuanBaoShop:
                    OnClicYuanBaoShopTab(m_ShopTabs[lastTabIndex]);
                    break;
                case (int)MallTabType.MTT_BangDingShop:
                    OnClicBangDingShopTab(m_ShopTabs[lastTabIndex]);
                    break;
                case (int)MallTabType.MTT_VIPShop:
                    OnClicVIPShopItemTab(m_ShopTabs[lastTabIndex]);
                    break;
                case (int)MallTabType.MTT_LimitShop:
                    OnClicLimitShopItemTab(m_ShopTabs[lastTabIndex]);
                    break;
                case (int)MallTabType.MTT_JiaoYiShop:
                    OnClicJiaoYiShopItemTab(m_ShopTabs[lastTabIndex]);
                    break;
                case (int)MallTabType.MTT_NearShop:
                    OnClickNearTab(m_ShopTabs[lastTabIndex]);
                    break;
                default:
                    OnClicLimitShopItemTab(m_ShopTabs[lastTabIndex]);
                    break;
            }
        }
        else
        {
            m_ShopTabs[lastTabIndex].pressed = true;
        }
    }

    /// <summary>
    /// Shows one shelf tab per shelf name of the current shop, labelled through the string table,
    /// and hides and blanks the rest. For example, with 8 tab slots and 3 shelves, tabs 0 to 2 are
    /// shown with names and tabs 3 to 7 are hidden. A null shelf name leaves its tab as it was.
    /// </summary>
    private void InitItemTab()
    {
        CSuperShop shop = Singleton<SuperTradeManager>.Instance.GetShop(mShopNmae);
        if (shop == null || shop.Shelf_NameList == null || m_ShopItemTabs == null) return;
        int shelfCount = shop.Shelf_NameList.Count;
        int i = 0;
        // Both loops share the index i, so the second loop starts right after the last shelf that
        // had a tab.
        for (; i < m_ShopItemTabs.Length && i < shelfCount; i++)
        {
            if (m_ShopItemTabs[i] == null || shop.Shelf_NameList[i] == null) continue;
            string shelfName = shop.Shelf_NameList[i];
            if (m_ShopItemTabs[i].label != null)
            {
                m_ShopItemTabs[i].label.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(shelfName);
            }
            m_ShopItemTabs[i].gameObject.SetActive(true);
        }

        for(; i < m_ShopItemTabs.Length; i++)
        {
            if (m_ShopItemTabs[i] == null) continue;
            m_ShopItemTabs[i].gameObject.SetActive(false);
            if (m_ShopItemTabs[i].label != null)            
                m_ShopItemTabs[i].label.text = string.Empty;
        }
    }

    /// <summary>
    /// Picks the shelf tab after a main tab opens. A pending m_CurrGoods uses mGoodsSubType, and no
    /// show arguments means tab 0. Otherwise the second argument is the tab index, and a negative
    /// value or one above the tab count falls back to tab 0.
    /// </summary>
    private void OpenSelectItemTab()
    {
        if (m_ShopItemTabs == null || m_ShopItemTabs.Length <= 0) return;
        if (m_CurrGoods != null)
        {
            int currTabIndex = (int)mGoodsSubType;
            if (m_ShopItemTabs.Length > currTabIndex && m_ShopItemTabs[currTabIndex] != null)
            {
                if(m_ShopItemTabs[currTabIndex].pressed)
                {
                    switch (currTabIndex)
                    {
                        case (int)GoodsSubTab.Tab1:
                            OnClicShopItemTab0(m_ShopItemTabs[currTabIndex]);
                            break;
                        case (int)GoodsSubTab.Tab2:
                            OnClicShopItemTab1(m_ShopItemTabs[currTabIndex]);
                            break;
                        case (int)GoodsSubTab.Tab3:
                            OnClicShopItemTab2(m_ShopItemTabs[currTabIndex]);
                            break;
                        case (int)GoodsSubTab.Tab4:
                            OnClicShopItemTab3(m_ShopItemTabs[currTabIndex]);
                            break;
                        case (int)GoodsSubTab.Tab5:
                            OnClicShopItemTab4(m_ShopItemTabs[currTabIndex]);
                            break;
                        case (int)GoodsSubTab.Tab6:
                            OnClicShopItemTab5(m_ShopItemTabs[currTabIndex]);
                            break;
                        case (int)GoodsSubTab.Tab7:
                            OnClicShopItemTab6(m_ShopItemTabs[currTabIndex]);
                            break;
                        case (int)GoodsSubTab.Tab8:
                            OnClicShopItemTab7(m_ShopItemTabs[currTabIndex]);
                            break;
                        default:
                            OnClicShopItemTab0(m_ShopItemTabs[currTabIndex]);
                            break;
                    }
                }
                else
                {
                    m_ShopItemTabs[currTabIndex].pressed = true;
                }
            }
            // Returns before mShowArgs is cleared, so the show arguments are still present after
            // this path.
            return;
        }

        if(mShowArgs == null)
        {
            if (m_ShopItemTabs.Length > 0 && m_ShopItemTabs[0] != null)
            {
                if (m_ShopItemTabs[0].pressed)
                {
                    OnClicShopItemTab0(m_ShopItemTabs[0]);
                }
                else
                {
                    m_ShopItemTabs[0].pressed = true;
                }
            }
            return;
        }

        if (mShowArgs.Count >= 2 && mShowArgs[1] != null)
        {
            int tTabIndex = 0;
            int.TryParse(mShowArgs[1], out tTabIndex);
            if (tTabIndex >= 0 && tTabIndex <= m_ShopItemTabs.Length)
            {
                if (m_ShopItemTabs.Length > tTabIndex && m_ShopItemTabs[tTabIndex] != null)
                {
                    if (m_ShopItemTabs[tTabIndex].pressed)
                    {
                        switch (tTabIndex)
                        {
                            case (int)GoodsSubTab.Tab1:
                                OnClicShopItemTab0(m_ShopItemTabs[tTabIndex]);
                                break;
                            case (int)GoodsSubTab.Tab2:
                                OnClicShopItemTab1(m_ShopItemTabs[tTabIndex]);
                                break;
                            case (int)GoodsSubTab.Tab3:
                                OnClicShopItemTab2(m_ShopItemTabs[tTabIndex]);
                                break;
                            case (int)GoodsSubTab.Tab4:
                                OnClicShopItemTab3(m_ShopItemTabs[tTabIndex]);
                                break;
                            case (int)GoodsSubTab.Tab5:
                                OnClicShopItemTab4(m_ShopItemTabs[tTabIndex]);
                                break;
                            case (int)GoodsSubTab.Tab6:
                                OnClicShopItemTab5(m_ShopItemTabs[tTabIndex]);
                                break;
                            case (int)GoodsSubTab.Tab7:
                                OnClicShopItemTab6(m_ShopItemTabs[tTabIndex]);
                                break;
                            case (int)GoodsSubTab.Tab8:
                                OnClicShopItemTab7(m_ShopItemTabs[tTabIndex]);
                                break;
                            default:
                                OnClicShopItemTab0(m_ShopItemTabs[tTabIndex]);
                                break;
                        }
                    }
                    else
                    {
                        m_ShopItemTabs[tTabIndex].pressed = true;
                    }
                }
            }
            else
            {
                if (m_ShopItemTabs.Length > 0 && m_ShopItemTabs[0] != null)
                {
                    if (m_ShopItemTabs[0].pressed)
                    {
                        OnClicShopItemTab0(m_ShopItemTabs[0]);
                    }
                    else
                    {
                        m_ShopItemTabs[0].pressed = true;
                    }
                }
            }
        }
        // Once cleared, a later main tab click takes the null path above and opens shelf tab 0
        // instead of the requested one.
        mShowArgs = null;
    }

    /// <summary>
    /// Rebuilds the goods list for the current shop and shelf. Rows are created from the count
    /// alone. If m_CurrGoods matches an entry on both _ID and _GoodsSheet, the list scrolls to that
    /// entry and selects it, and m_CurrGoods is cleared so the next refill does not jump again.
    /// With no pending goods, the selection is reset to -1. A null goods list leaves the list empty
    /// and keeps any pending goods.
    /// </summary>
    private void BetterFillShopInfo()
	{
        if (m_UIListView == null) return;
        m_UIListView.Clear();
        m_SuperGoodList = Singleton<SuperTradeManager>.GetInstance().GetShop(mShopNmae, mGoodsSubType);
        if (m_SuperGoodList == null) return;
        
        m_UIListView.AddItem<MallItem>(m_SuperGoodList.Count, false);
        if (m_CurrGoods != null)
        {
            for (int i = 0; i < m_SuperGoodList.Count; i++)
            {
                if (m_SuperGoodList[i] == null) continue;
                if (m_SuperGoodList[i]._ID == m_CurrGoods._ID && m_SuperGoodList[i]._GoodsSheet == m_CurrGoods._GoodsSheet)
                {
                    m_UIListView.MoveTo(i, true);
                    m_UIListView.SetSelectByIndex(i);
                    m_CurrGoods = null;
                    break;
                }
            }
        }
        else
        {
            m_UIListView.SetSelectByIndex(-1);
        }
	}

    /// <summary>
    /// Refreshes only the first row whose goods _ID equals goodsId. Nothing happens when no entry
    /// matches or when the list was never filled.
    /// </summary>
    private void FillShopChange(int goodsId)
    {
        if (m_SuperGoodList == null) return;
        for (int i = 0; i < m_SuperGoodList.Count; i++)
        {
            if (m_SuperGoodList[i] == null) continue;
            if (m_SuperGoodList[i]._ID == goodsId)
            {
                m_UIListView.ChangeItem(i);
                break;
            }
        }
    }

    /// <summary>
    /// Every shop type shows the unbound currency except RedDiamond, which shows the bound one; the
    /// icon sprite changes along with it. Unknown, set by the trade and near-shop tabs, falls to
    /// the default case.
    /// </summary>
    void OnUpdateMoney()
    {
        if (m_MoneyIcon != null && m_MoneyValue != null)
        {
            switch(mShopType)
            {
                case TSHOPTYPE.ShopBegin:
                    m_MoneyIcon.spriteName = "xianyu";
                    m_MoneyValue.text = Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_YUANBAO).ToString();
                    break;
                case TSHOPTYPE.RedDiamond:
                    m_MoneyIcon.spriteName = "jinyuanbao";
                    m_MoneyValue.text = Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.BOUND_YUANBAO).ToString();
                    break;
                case TSHOPTYPE.Vip:
                    m_MoneyIcon.spriteName = "xianyu";
                    m_MoneyValue.text = Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_YUANBAO).ToString();
                    break;
                case TSHOPTYPE.TimeLimited:
                    m_MoneyIcon.spriteName = "xianyu";
                    m_MoneyValue.text = Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_YUANBAO).ToString();
                    break;
                default:
                    m_MoneyIcon.spriteName = "xianyu";
                    m_MoneyValue.text = Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_YUANBAO).ToString();
                    break;
            }
        }
    }

    #region Popular_Consi
    public GameObject m_Consignment;
    public ExUITab m_BuyTab;
    public ExUITab m_SellTab;

    public GameObject m_BuyWindow;
    public UIInput m_SearchInput;
    public UIListView m_BuyListView;

    public ExUITab mTabEquip;
    public ExUITab mTabMaterial;
    public ExUITab mTabPet;
    public ExUITab mTabOther;

    public UIButton m_PrePageBtn;
    public UIButton m_NextPageBtn;
    public UILabel m_PageValue;

    public GameObject m_SellWindow;
    public UIListView m_SellListView;
    public UILabel m_SellNum;

    /// <summary>
    /// Which consignment pane is open. The list events below check it, so buy-list events are
    /// ignored while selling and sell-list events while buying.
    /// </summary>
    enum TabState
    {
        Buy,
        Sell,
    }

    TabState mTabState = TabState.Buy;

    /// <summary>
    /// Zero-based page of the buy list. Each request's offset is mCurPage times ConsignRequestNb.
    /// </summary>
    uint mCurPage = 0;
    /// <summary>
    /// Category sent in every consignment list request. AnalyzingSheetName can preset it from a
    /// sheet name.
    /// </summary>
    Common.TConsignType mConsignType = Common.TConsignType.Equipment;

    /// <summary>
    /// Rebuilds the buy list with one ConsignItem row per entry in ConsignManager.mConsignList. A
    /// null list leaves the view empty after the clear.
    /// </summary>
    void PlushBuyList()
    {
        if (m_BuyListView == null)
        {
            return;
        }
        m_BuyListView.Clear();

        List<ConsignGoods> cg = Singleton<ConsignManager>.GetInstance().mConsignList;
        if (cg == null)
        {
            return;
        }

        int nCount = cg.Count;
        m_BuyListView.AddItem<ConsignItem>(nCount, false);
    }

    /// <summary>
    /// Fills the MyConsginNum string with the size of mMyConsignList (0 when null) and
    /// m_MyConsginNum. It then creates m_MyConsginNum rows, so the row count follows that field
    /// rather than the list size.
    /// </summary>
    void PlushSellList()
    {
        if (m_SellListView == null)
        {
            return;
        }

        if (m_SellNum != null)
        {
            if (Singleton<ConsignManager>.GetInstance().mMyConsignList == null)
            {
                m_SellNum.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("MyConsginNum"), 0, Singleton<ConsignManager>.GetInstance().m_MyConsginNum);
            }
            else
            {
                m_SellNum.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("MyConsginNum"), Singleton<ConsignManager>.GetInstance().mMyConsignList.Count, Singleton<ConsignManager>.GetInstance().m_MyConsginNum);
            }
        }

        m_SellListView.Clear();

        int nCount = Singleton<ConsignManager>.GetInstance().m_MyConsginNum;
        m_SellListView.AddItem<MyConsignItem>(nCount, false);
    }

    /// <summary>
    /// The page count is a ceiling division of the total by the page size. For example, 25 entries
    /// at 10 per page gives (25-1)/10+1 = 3, so page 0 shows 1/3 between the two localized strings.
    /// Zero entries gives a maximum of 0, while the current page still shows as 1.
    /// </summary>
    void SetPage()
    {
        if (m_PageValue != null)
        {
            uint tCount = Singleton<ConsignManager>.GetInstance().mConsignCount;
            uint tPage = xyjClient.Setting.ConsignRequestNb;
            uint tMaxPage = 0;
            if (tCount != 0)
            {
                tMaxPage = (tCount - 1) / tPage + 1;
            }
            m_PageValue.text = string.Format("{0}{1}/{2}{3}", GalsaTix.StringManagerParser.instance().GetStaticStringVal("achieve_page_pre"), mCurPage + 1, tMaxPage,
                GalsaTix.StringManagerParser.instance().GetStaticStringVal("achieve_page_page"));
        }
    }

    /// <summary>
    /// Blanks the page label and sets mEndFlag to 1 before each new list request.
    /// OnButtonNextPageClicked refuses to advance while the flag stays 1.
    /// </summary>
    void ClearPage()
    {
        if (m_PageValue != null)
        {
            m_PageValue.text = string.Empty;
        }
        Singleton<ConsignManager>.GetInstance().mEndFlag = 1;
    }
    #endregion

    #region 点击逻辑
    /// <summary>
    /// The eight shelf handlers differ only in the shelf they set. Each one also sets
    /// SuperBuyPanel's static copy and then refills the goods list.
    /// </summary>
    void OnClicShopItemTab0(ExUIWidget sender)
    {
        mGoodsSubType = GoodsSubTab.Tab1;
        SuperBuyPanel.mGoodsSubType = GoodsSubTab.Tab1;
        BetterFillShopInfo();
    }

    void OnClicShopItemTab1(ExUIWidget sender)
    {
        mGoodsSubType = GoodsSubTab.Tab2;
        SuperBuyPanel.mGoodsSubType = GoodsSubTab.Tab2;
        BetterFillShopInfo();
    }

    void OnClicShopItemTab2(ExUIWidget sender)
    {
        mGoodsSubType = GoodsSubTab.Tab3;
        SuperBuyPanel.mGoodsSubType = GoodsSubTab.Tab3;
        BetterFillShopInfo();
    }

    void OnClicShopItemTab3(ExUIWidget sender)
    {
        mGoodsSubType = GoodsSubTab.Tab4;
        SuperBuyPanel.mGoodsSubType = GoodsSubTab.Tab4;
        BetterFillShopInfo();
    }

    void OnClicShopItemTab4(ExUIWidget sender)
    {
        mGoodsSubType = GoodsSubTab.Tab5;
        SuperBuyPanel.mGoodsSubType = GoodsSubTab.Tab5;
        BetterFillShopInfo();
    }

    void OnClicShopItemTab5(ExUIWidget sender)
    {
        mGoodsSubType = GoodsSubTab.Tab6;
        SuperBuyPanel.mGoodsSubType = GoodsSubTab.Tab6;
        BetterFillShopInfo();
    }

    void OnClicShopItemTab6(ExUIWidget sender)
    {
        mGoodsSubType = GoodsSubTab.Tab7;
        SuperBuyPanel.mGoodsSubType = GoodsSubTab.Tab7;
        BetterFillShopInfo();
    }

    void OnClicShopItemTab7(ExUIWidget sender)
    {
        mGoodsSubType = GoodsSubTab.Tab8;
        SuperBuyPanel.mGoodsSubType = GoodsSubTab.Tab8;
        BetterFillShopInfo();
    }

    /// <summary>
    /// The four shelf-shop main tabs share one shape: set the tab kind, shop type and shop name,
    /// show the shelf window and hide consignment, and pass the type to SuperTradeManager. They
    /// then rebuild the shelf tabs, the currency label and the shelf selection, in that order, so
    /// the shelf tabs are labelled and active before one is picked.
    /// </summary>
    void OnClicYuanBaoShopTab(ExUIWidget sender)
    {
        m_MallTabType = MallTabType.MTT_YuanBaoShop;
        mShopType = TSHOPTYPE.ShopBegin;
        mShopNmae = "shopblue";
        if (m_Consignment != null)
        {
            m_Consignment.gameObject.SetActive(false);
        }

        if (m_MallWindow != null)
        {
            m_MallWindow.gameObject.SetActive(true);
        }


        Singleton<SuperTradeManager>.GetInstance().SetShopType(mShopType);
        InitItemTab();
        OnUpdateMoney();
        OpenSelectItemTab();
    }

    void OnClicBangDingShopTab(ExUIWidget sender)
    {
        m_MallTabType = MallTabType.MTT_BangDingShop;
        mShopType = TSHOPTYPE.RedDiamond;
        mShopNmae = "shopred";
        if (m_Consignment != null)
        {
            m_Consignment.gameObject.SetActive(false);
        }
        if (m_MallWindow != null)
        {
            m_MallWindow.gameObject.SetActive(true);
        }

        Singleton<SuperTradeManager>.GetInstance().SetShopType(mShopType);
        InitItemTab();
        OnUpdateMoney();
        OpenSelectItemTab();
    }

    void OnClicVIPShopItemTab(ExUIWidget sender)
    {
        m_MallTabType = MallTabType.MTT_VIPShop;
        mShopType = TSHOPTYPE.Vip;
        mShopNmae = "shopvip";
        if (m_Consignment != null)
        {
            m_Consignment.gameObject.SetActive(false);
        }
        if (m_MallWindow != null)
        {
            m_MallWindow.gameObject.SetActive(true);
        }

        Singleton<SuperTradeManager>.GetInstance().SetShopType(mShopType);
        InitItemTab();
        OnUpdateMoney();
        OpenSelectItemTab();
    }

    void OnClicLimitShopItemTab(ExUIWidget sender)
    {
        m_MallTabType = MallTabType.MTT_LimitShop;
        mShopType = TSHOPTYPE.TimeLimited;
        mShopNmae = "shoptime";
        if (m_Consignment != null)
        {
            m_Consignment.gameObject.SetActive(false);
        }
        if (m_MallWindow != null)
        {
            m_MallWindow.gameObject.SetActive(true);
        }

        Singleton<SuperTradeManager>.GetInstance().SetShopType(mShopType);
        InitItemTab();
        OnUpdateMoney();
        OpenSelectItemTab();
    }

    /// <summary>
    /// Trade tab. It sets the near-shop name but shows the consignment window instead of the shelf
    /// window, and it does not call SetShopType. Buy/sell selection is handed to the parameterless
    /// DefaultTabSelected.
    /// </summary>
    void OnClicJiaoYiShopItemTab(ExUIWidget sender)
    {
        m_MallTabType = MallTabType.MTT_JiaoYiShop;
        mShopType = TSHOPTYPE.Unknown;
        mShopNmae = "shopzhoubian";

        if (m_Consignment != null)
        {
            m_Consignment.gameObject.SetActive(true);
        }

        if (m_MallWindow != null)
        {
            m_MallWindow.gameObject.SetActive(false);
        }

        OnUpdateMoney();
        DefaultTabSelected();
    }

    /// <summary>
    /// Open check for main tab 4, hooked in OnReflectionInit. It returns IsWindowOpened for the
    /// consignment window and shows message 6 when that is false.
    /// </summary>
    bool OnClickJiaoyiOpen()
    {
        bool isOpen = Singleton<UIController>.GetInstance().IsWindowOpened(Common.Window.Consign);
        if (!isOpen)
        {
            Singleton<UIController>.GetInstance().ShowMesage(6); // 未开放
        }
        return isOpen;
    }

    /// <summary>
    /// Near-shop tab. It follows the shelf shops except for using the Unknown type, so the currency
    /// label takes the default case.
    /// </summary>
    void OnClickNearTab(ExUIWidget sender)
    {
        m_MallTabType = MallTabType.MTT_NearShop;
        mShopType = TSHOPTYPE.Unknown;
        mShopNmae = "shopzhoubian";
        if (m_Consignment != null)
        {
            m_Consignment.gameObject.SetActive(false);
        }

        if (m_MallWindow != null)
        {
            m_MallWindow.gameObject.SetActive(true);
        }

        Singleton<SuperTradeManager>.GetInstance().SetShopType(mShopType);
        InitItemTab();
        OnUpdateMoney();
        OpenSelectItemTab();
    }

    /// <summary>
    /// Restores the trade tab from the show arguments. The second argument is read as a TabState
    /// number: 0 is buy, 1 is sell, and any other value goes to buy through the default case. The
    /// third is an item sheet name that presets the search text and the category. Buy or sell is
    /// then selected with the already-pressed pattern, and mShowArgs is cleared.
    /// </summary>
    void DefaultTabSelected()
    {
        string sheetName = string.Empty;
        if (mShowArgs != null)
        {
            if(mShowArgs.Count >= 2 && mShowArgs[1] != null)
            {
                int tTable = 0;
                int.TryParse(mShowArgs[1], out tTable);
                mTabState = (TabState)tTable;
            }
            if(mShowArgs.Count >= 3 && mShowArgs[2] != null)
            {
                sheetName = mShowArgs[2];
                string tName = string.Empty;
                AnalyzingSheetName(sheetName, ref tName, ref mConsignType);
                setSearchInput(tName);
            }
        }

        switch (mTabState)
        {
            case TabState.Buy:
                if (m_BuyTab != null)
                {
                    if (m_BuyTab.pressed)
                    {
                        OnTabBuyClicked(m_BuyTab);
                    }
                    else
                    {
                        m_BuyTab.pressed = true;
                    }
                }
                break;
            case TabState.Sell:
                if (m_SellTab != null)
                {
                    if (m_SellTab.pressed)
                    {
                        OnTabSellClicked(m_SellTab);
                    }
                    else
                    {
                        m_SellTab.pressed = true;
                    }
                }
                break;
            default:
                if (m_BuyTab != null)
                {
                    if (m_BuyTab.pressed)
                    {
                        OnTabBuyClicked(m_BuyTab);
                    }
                    else
                    {
                        m_BuyTab.pressed = true;
                    }
                }
                break;
        }
        mShowArgs = null;
    }

    /// <summary>
    /// Maps a sheet name to a display name and a consignment category. Item sheets are tested
    /// first, and the range tests depend on TItemType's declared order: Weapon through Ring, Mount
    /// through Shouhuan, and Honor count as Equipment. A pet sheet gives its show name and Pet. An
    /// empty name or an unknown sheet leaves both ref values unchanged.
    /// </summary>
    void AnalyzingSheetName(string sheetName, ref string name, ref Common.TConsignType type)
    {
        if (string.IsNullOrEmpty(sheetName))
        {
            return;
        }
        ItemSheet tSheet = Singleton<SheetManager>.GetInstance().GetSheetByName(sheetName) as ItemSheet;
        if (tSheet != null)
        {
            name = tSheet.m_Name;
            if(tSheet.m_ItemType >= Common.TItemType.Weapon && tSheet.m_ItemType <= Common.TItemType.Ring
                || tSheet.m_ItemType >= Common.TItemType.Mount && tSheet.m_ItemType <= Common.TItemType.Shouhuan
                || tSheet.m_ItemType == Common.TItemType.Honor)
            {
                type = Common.TConsignType.Equipment;
            }
            else if(tSheet.m_ItemType == Common.TItemType.Designer || tSheet.m_ItemType == Common.TItemType.Material || tSheet.m_ItemType == Common.TItemType.ItemDesigner)
            {
                type = Common.TConsignType.Material;
            }
            else
            {
                type = Common.TConsignType.Other;
            }

            return;
        }

        PetSheet petSheet = Singleton<SheetManager>.GetInstance().GetSheetByName(sheetName) as PetSheet;
        if (petSheet != null)
        {
            // 宠物
            name = petSheet.mShowName;
            type = TConsignType.Pet;
            return;
        }
        
    }

    void OnClickAddActiveBtn()
    {
        GameUIManager.instance.ShowWindow("top_up_panel", true, null, null);
    }

    void OnClickAddBtn()
    {
        Singleton<ChargeManager>.GetInstance().Go2Charge();
    }

    void OnClickClosedBtn()
    {
        // Closes through the rollback path under the same name that the event handlers check with
        // IsPanelVisible.
        GameUIManager.instance.CloseWindowToRollback("mall_panel");
    }

    /// <summary>
    /// Shows the buy pane, then reloads page 0 of the current category through DefaultSecondTab.
    /// </summary>
    void OnTabBuyClicked(ExUIWidget sender)
    {

        mTabState = TabState.Buy;
        if (m_BuyWindow != null)
        {
            m_BuyWindow.SetActive(true);
        }

        if (m_SellWindow != null)
        {
            m_SellWindow.SetActive(false);
        }

        DefaultSecondTab(mConsignType);
    }

    /// <summary>
    /// Shows the sell pane and asks the server for the player's own listings. The pane's rows are
    /// rebuilt when GEMyConsignFlus arrives.
    /// </summary>
    void OnTabSellClicked(ExUIWidget sender)
    {
        mTabState = TabState.Sell;

        if (m_BuyWindow != null)
        {
            m_BuyWindow.SetActive(false);
        }

        if (m_SellWindow != null)
        {
            m_SellWindow.SetActive(true);
        }

        MsgTrade.SendConsignMyListRequest();

    }

    /// <summary>
    /// Unlike the main tabs, this always sets pressed and then calls the handler itself. A category
    /// with no case of its own falls back to Equipment.
    /// </summary>
    void DefaultSecondTab(TConsignType lastSecondTab)
    {
        switch (lastSecondTab)
        {
            case TConsignType.Equipment:
                if (mTabEquip != null)
                {
                    mTabEquip.pressed = true;
                    OnTabEquipClicked(mTabEquip);
                }
                break;
            case TConsignType.Material:
                if (mTabMaterial != null)
                {
                    mTabMaterial.pressed = true;
                    OnTabMaterialClicked(mTabMaterial);
                }
                break;
            case TConsignType.Pet:
                if (mTabPet != null)
                {
                    mTabPet.pressed = true;
                    OnTabPetClicked(mTabPet);
                }
                break;
            case TConsignType.Other:
                if (mTabOther != null)
                {
                    mTabOther.pressed = true;
                    OnTabOtherClicked(mTabOther);
                }
                break;
            default:
                if (mTabEquip != null)
                {
                    mTabEquip.pressed = true;
                    OnTabEquipClicked(mTabEquip);
                }
                break;
        }
    }

    /// <summary>
    /// Each category handler resets to page 0 and requests the first ConsignRequestNb entries,
    /// filtered by the search text. For example, with 10 per page the offset is 0 and the count is
    /// 10.
    /// </summary>
    void OnTabEquipClicked(ExUIWidget sender)
    {
        mConsignType = Common.TConsignType.Equipment;
        mCurPage = 0;
        ClearPage();
        MsgTrade.SendRequestConsignList((int)mConsignType, m_SearchInput.value, mCurPage * xyjClient.Setting.ConsignRequestNb, xyjClient.Setting.ConsignRequestNb);
    }

    void OnTabMaterialClicked(ExUIWidget sender)
    {
        mConsignType = Common.TConsignType.Material;
        mCurPage = 0;
        ClearPage();
        MsgTrade.SendRequestConsignList((int)mConsignType, m_SearchInput.value, mCurPage * xyjClient.Setting.ConsignRequestNb, xyjClient.Setting.ConsignRequestNb);
    }

    void OnTabOtherClicked(ExUIWidget sender)
    {
        mConsignType = Common.TConsignType.Other;
        mCurPage = 0;
        ClearPage();
        MsgTrade.SendRequestConsignList((int)mConsignType, m_SearchInput.value, mCurPage * xyjClient.Setting.ConsignRequestNb, xyjClient.Setting.ConsignRequestNb);
    }

    void OnTabPetClicked(ExUIWidget sender)
    {
        mConsignType = Common.TConsignType.Pet;
        mCurPage = 0;
        ClearPage();
        MsgTrade.SendRequestConsignList((int)mConsignType, m_SearchInput.value, mCurPage * xyjClient.Setting.ConsignRequestNb, xyjClient.Setting.ConsignRequestNb);
    }

    /// <summary>
    /// Returns the search text, or the category's enum name when the box is missing or empty.
    /// </summary>
    string GetKeyWord()
    {
        if (m_SearchInput != null && m_SearchInput.value != String.Empty)
        {
            return m_SearchInput.value;
        }
        else
        {
            return mConsignType.ToString();
        }
    }

    public void setSearchInput(string tex)
    {
        m_SearchInput.value = tex;
    }

    void OnButtonSearchClicked()
    {
        mCurPage = 0;
        ClearPage();
        // A new search always restarts at page 0 of the current category.
        MsgTrade.SendRequestConsignList((int)mConsignType, m_SearchInput.value, mCurPage * xyjClient.Setting.ConsignRequestNb, xyjClient.Setting.ConsignRequestNb);
    }

    public void OnButtonPrePageClicked()
    {
        // Page 0 is the first page, so going back shows CONSIGN_PAGE_HEAD instead. Because
        // mCurPage is a uint, this check also keeps it from wrapping.
        if (mCurPage == 0)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("CONSIGN_PAGE_HEAD");
            return;
        }
        mCurPage--;
        ClearPage();
        MsgTrade.SendRequestConsignList((int)mConsignType, m_SearchInput.value, mCurPage * xyjClient.Setting.ConsignRequestNb, xyjClient.Setting.ConsignRequestNb);
    }

    public void OnButtonNextPageClicked()
    {
        // Advancing is refused while mEndFlag is 1, which ClearPage sets before each request. With
        // a page size of 10, moving to page 2 requests offset 20.
        if (Singleton<ConsignManager>.GetInstance().mEndFlag == 1)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("CONSIGN_PAGE_TAIL");
            return;
        }
        mCurPage++;
        ClearPage();
        MsgTrade.SendRequestConsignList((int)mConsignType, m_SearchInput.value, mCurPage * xyjClient.Setting.ConsignRequestNb, xyjClient.Setting.ConsignRequestNb);
    }
    #endregion
    #region 事件处理
    void OnMallTryChanged(ClientEvent eve)
    {
        if(eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }
        CSuperGoods tPickGoods = null;
        eve.GetParameter<CSuperGoods>(ref tPickGoods,0);
    }
    void OnMoneyChange(ClientEvent eve)
    {
        OnUpdateMoney();
    }

    void OnShopInfoChanged(ClientEvent eve)
    {
        // Only acts while mall_panel is visible. Otherwise a shop info update would reselect tabs
        // on a hidden panel.
        if (!GameUIManager.instance.IsPanelVisible("mall_panel"))
        {
            return;
        }
        OpenSelectShopTab();
    }

    void OnShopItemChanged(ClientEvent eve)
    {
        if (!GameUIManager.instance.IsPanelVisible("mall_panel"))
        {
            return;
        }
        int goodsID = 0;
        // The first event parameter is the goods id of the changed entry, and only that row is
        // refreshed.
        eve.GetParameterInt32(ref goodsID, 0);
        FillShopChange(goodsID);
    }

    void OnConsignListChanged(ClientEvent eve)
    {
        // Skipped while the sell pane is open. The page label is updated before the rows are
        // rebuilt.
        if (mTabState != TabState.Buy)
        {
            return;
        }
        
        SetPage();
        PlushBuyList();
        
    }

    void OnMyConsignListFlush(ClientEvent eve)
    {
        // The sell-list events each rebuild the whole list and are skipped while buying. Adding a
        // listing also shows CONSIGN_SUCCESS.
        if (mTabState != TabState.Sell)
        {
            return;
        }
        PlushSellList();
    }
    void OnAddMyConsign(ClientEvent eve)
    {
        if (mTabState != TabState.Sell)
        {
            return;
        }
        PlushSellList();
        Singleton<MessageCodeMgr>.GetInstance().ShowMessage("CONSIGN_SUCCESS");
    }

    void OnUpdateMyConsign(ClientEvent eve)
    {
        if (mTabState != TabState.Sell)
        {
            return;
        }
        PlushSellList();
    }

    void OnRemoveMyConsign(ClientEvent eve)
    {
        if (mTabState != TabState.Sell)
        {
            return;
        }
        PlushSellList();
    }

    void OnRemoveConsign(ClientEvent eve)
    {
        if (mTabState != TabState.Buy)
        {
            return;
        }
        SetPage();
        PlushBuyList();
    }

    void OnSelectMyConsign(ClientEvent eve)
    {
        int index = 0;
        eve.GetParameterInt32(ref index, 0);
        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(TInventory.enBag, index);
        if (item == null)
        {
            return;
        }
        ItemSheet sheet = item.GetSheet();
        if (sheet == null)
        {
            return;
        }
    }

    void OnNBConsign(ClientEvent eve)
    {
    }

    void OnConsignBuySuccess(ClientEvent eve)
    {
        // Requests the same category and page again, so the current page reloads after a purchase.
        MsgTrade.SendRequestConsignList((int)mConsignType, m_SearchInput.value, mCurPage * xyjClient.Setting.ConsignRequestNb, xyjClient.Setting.ConsignRequestNb);
    }
    #endregion

    #region Avatar相关
    /// <summary>
    /// Shows the avatar sprite and rebuilds the preview with the same two calls OnShow uses.
    /// </summary>
    void OnOpenAvatar(ClientEvent eve)
    {
        if (m_AvatarSprite != null)
        {
            m_AvatarSprite.gameObject.SetActive(true);
            Singleton<AvatarManager>.GetInstance().InitAvatar(CameraRender.ERenderTargetType.EFullRenderTarget);
            Singleton<AvatarManager>.GetInstance().CreateUserAvatarPreview(m_AvatarSprite);
        }
    }

    void OnCloseAvatar(ClientEvent eve)
    {
        if (m_AvatarSprite != null)
        {
            m_AvatarSprite.gameObject.SetActive(false);
        }
    }
    
    #endregion
}
