/*
 * Runs a store panel whose shops refresh. On show, a list of string arguments picks a store type
 * and a starting tab. One tab is shown for each shop in that type, and pressing a tab stores its
 * shop id and sends a shop info request. When GEStoreInfo is raised, RefreshStoreInfo rebuilds the
 * goods list, loads the price and VIP limit tables, and redraws the balances, the refresh
 * countdown, the refresh cost and the refresh button. A refresh click either sends the refresh
 * request at once, when the bag holds enough of the refresh item, or goes through a consume
 * confirmation whose callback sends it.
 */
using System.Collections.Generic;
using BellaZo;
using T3GameClient;
using Common;
using LorvoNor;
using System;

internal class CStorePanel : GameUIPanelBase
{
    public UIListView m_UIListView;

    public ExUIRichLabel m_YuanbaoValue;

    public ExUIRichLabel m_MoneyValue;

    public UISprite m_MoneyIcon;

    public UnityEngine.GameObject m_AvatarObj;

    public ExUITab[] m_ShopTabs;

    public UILabel m_Time0;

    public ExUIRichLabel m_Time;

    public UILabel m_RefreshTimesTitle;

    public ExUIRichLabel m_RefreshTimes;

    public ExUIRichLabel m_RefreshExpend;

    public UnityEngine.GameObject m_RefreshItem;
    public UIGameItemEx2 m_RefreshUIItem;
    
    public UIButton m_RefreshBtn;

    /// <summary>
    /// True while the four event handlers are registered; SetEventListen compares against it, so
    /// repeated calls with the same value do nothing.
    /// </summary>
    bool mEveListen = false;

    private UISlicedSprite m_AvatarSprite;

    /// <summary>
    /// Taken from SuperTradeManager in PlushStore and null until then, so every reader first checks
    /// it and its m_ShopTmpl.
    /// </summary>
    private RefreshStore m_RefreshStore;

    /// <summary>
    /// Entry 0 is the store type to match against m_Type, entry 1 the tab index, and the optional
    /// entry 2 is parsed into SuperTradeManager.m_StoreNpcID.
    /// </summary>
    private List<string> mShowArgs;

    /// <summary>
    /// Only assigned when an entry matches, so a show whose argument matches nothing keeps the type
    /// found by an earlier show.
    /// </summary>
    private StoreType m_StoreType;

    /// <summary>
    /// Stays -1 until a tab is clicked; afterwards it is sent with every info and refresh request
    /// and picks the case in RefreshBalanceInfo.
    /// </summary>
    private int m_ShopId = -1;

    /// <summary>
    /// Refresh cap read from the VIP limit table in SetExpend; OnClickRefreshBtn compares
    /// m_DyRefreshTime against it and PlushExpend shows it as the denominator.
    /// </summary>
    private uint m_MaxRefresh = 0;

    /// <summary>
    /// Price grade row whose shop type equals the current shop id; GetPrice holds money costs and
    /// GetPriceItem holds item costs, both indexed by how many refreshes were used.
    /// </summary>
    private DfnShopPriceGrade m_PriceGrade;

    private PriceGradeTableSheet m_PriceSheet;

    private VipLimitTableSheet m_VipLimitTable;

    private VItemTableSheet m_VItemTableSheet;

    /// <summary>
    /// Makes sure m_RefreshUIItem is set whenever m_RefreshItem exists, adding the component if the
    /// object lacks it. It then registers the avatar sprite with AvatarManager under
    /// "playerAvatar"; if m_AvatarObj is unset, m_AvatarSprite stays null and is passed as it is.
    /// </summary>
    public override void OnReflectionInit()
    {
        base.OnStart();
        if (m_RefreshItem != null)
        {
            m_RefreshUIItem = m_RefreshItem.GetComponent<UIGameItemEx2>();
            if (m_RefreshUIItem == null)
            {
                m_RefreshUIItem = m_RefreshItem.AddComponent<UIGameItemEx2>();
            }
        }

        if (m_AvatarObj != null)
        {
            m_AvatarSprite = m_AvatarObj.GetComponent<UISlicedSprite>();
            
        }
        
        T3GameClient.Singleton<AvatarManager>.GetInstance().AddUserAvatarSprite(m_AvatarSprite, "playerAvatar", true);
    }

    /// <summary>
    /// A null showParam keeps the arguments from the previous show. A non-null value that is not a
    /// List&lt;string&gt; sets mShowArgs to null through the as cast, and PlushTab then returns at
    /// once.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        if (showParam != null)
        {
  
            mShowArgs = showParam as List<string>;
        }
        PlushTab();

        if (m_AvatarObj != null)
        {
            T3GameClient.Singleton<AvatarManager>.GetInstance().InitAvatar(CameraRender.ERenderTargetType.EFullRenderTarget);
            T3GameClient.Singleton<AvatarManager>.GetInstance().CreateUserAvatarPreview(m_AvatarSprite);
        }
        // Registration comes last, after PlushTab may already have sent a shop info request for
        // the preselected tab.
        SetEventListen(true);     
    }

    /// <summary>
    /// Unregistering here means store and money events raised while the panel is closed don't run
    /// its handlers.
    /// </summary>
    public override void OnClose()
    {
        SetEventListen(false);
    }

    /// <summary>
    /// Resets every field to its declared starting value. mShowArgs is cleared in place rather than
    /// set to null, so the list object passed to OnShow is emptied as well.
    /// </summary>
    public override void OnRemove()
    {
        m_UIListView = null;
        m_YuanbaoValue = null;
        m_MoneyValue = null;
        m_MoneyIcon = null;
        m_AvatarObj = null;
        Array.Clear(m_ShopTabs, 0, m_ShopTabs.Length);
        m_Time0 = null;
        m_Time = null;
        m_RefreshTimesTitle = null;
        m_RefreshTimes = null;
        m_RefreshExpend = null;
        m_RefreshItem = null;
        if (m_RefreshUIItem != null)
        {
            m_RefreshUIItem = null;
        }
        m_RefreshBtn = null;
        m_AvatarSprite = null;
        mEveListen = false;
        m_RefreshStore = null;
        if (mShowArgs != null) mShowArgs.Clear();
        m_StoreType = null;
        m_ShopId = -1;
        m_MaxRefresh = 0;
        m_PriceGrade = null;
        m_PriceSheet = null;
        m_VipLimitTable = null;
        m_VItemTableSheet = null;
    }

    /// <summary>
    /// Searches the manager's store types for the tab whose shop id equals m_ShopId and writes the
    /// list positions as strings. For example, a match at types[1].m_TabList[2] sets data to
    /// {"1","2"}. If nothing matches, or the list is null, data is left untouched.
    /// </summary>
    public override void GetRollbackdata(ref object data)
    {
        List<StoreType> types = T3GameClient.Singleton<SuperTradeManager>.GetInstance().m_RefreshShopType;
        if (types == null) return;
        for (int i = 0; i < types.Count; i++)
        {
            if (types[i] == null || types[i].m_TabList == null || types[i].m_TabList.Count <= 0) continue;
            for (int t = 0; t < types[i].m_TabList.Count; t++)
            {
                if (types[i].m_TabList[t] == null) continue;
                if (types[i].m_TabList[t].m_ShopID == m_ShopId)
                {
                    List<string> idxs = new List<string>();
                    idxs.Add(i.ToString());
                    idxs.Add(t.ToString());
                    data = idxs;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Both GEUserCreated and GEMoneyChanged go to RefreshMoneyInfo. Removal passes the same method
    /// groups that were added.
    /// </summary>
    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen) return;
        if (bListen)
        {
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEStoreInfo, RefreshStoreInfo);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEOpenAvatar, OnOpenAvatar);
            mEveListen = true;
        }
        else
        {
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEStoreInfo, RefreshStoreInfo);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEOpenAvatar, OnOpenAvatar);
            mEveListen = false;
        }
    }

    /// <summary>
    /// Hides the refresh button, the count title and the item widget, and empties the time, count
    /// and cost texts. It is used when a shop has no refresh or its data is missing.
    /// </summary>
    void Clear()
    {
        if (m_Time0 != null)
        {
            m_Time0.text = string.Empty;
        }

        if (m_Time != null)
        {
            m_Time.text = string.Empty;
        }

        if (m_RefreshBtn != null)
        {
            m_RefreshBtn.gameObject.SetActive(false);
        }
        if (m_RefreshTimesTitle != null)
        {
            m_RefreshTimesTitle.gameObject.SetActive(false);
        }
        if (m_RefreshTimes != null)
        {
            m_RefreshTimes.text = string.Empty;
        }
        if (m_RefreshExpend != null)
        {
            m_RefreshExpend.text = string.Empty;
        }
        if (m_RefreshItem != null)
        {
            m_RefreshItem.SetActive(false);
        }
    }

   

    /// <summary>
    /// Selects the store type and lays out its tabs. int.TryParse sets its out value to 0 when
    /// parsing fails, so a bad head or tail argument becomes 0. A bad third argument writes 0
    /// straight into the manager's NPC id.
    /// </summary>
    void PlushTab()
    {
        if (mShowArgs == null || mShowArgs.Count <= 0 || m_ShopTabs == null) return;
        int head = 0;
        int.TryParse(mShowArgs[0], out head);
        int tail = 0;
        if (mShowArgs.Count >= 2)
        {
            int.TryParse(mShowArgs[1], out tail);
        }
        if (mShowArgs.Count >= 3)
        {
            int.TryParse(mShowArgs[2], out T3GameClient.Singleton<SuperTradeManager>.GetInstance().m_StoreNpcID);
        }
        List<StoreType> types = T3GameClient.Singleton<SuperTradeManager>.GetInstance().m_RefreshShopType;
        if (types == null) return;
        for (int i = 0; i < types.Count; i++)
        {
            if (types[i] == null) continue;
   
            if (types[i].m_Type == head)
            {
                m_StoreType = types[i];
                break;
            }
        }
        if (m_StoreType == null || m_StoreType.m_TabList == null) return;

        // Every tab widget is hidden first, so widgets beyond the current store's tab count stay
        // hidden.
        for (int j = 0; j < m_ShopTabs.Length; j++)
        {
            if (m_ShopTabs[j] == null) continue;
            m_ShopTabs[j].gameObject.SetActive(false);
        }
        // A tail outside either the shop list or the widget array falls back to the first tab. For
        // example, 5 shops with 4 widgets and tail 4 gives tail 0.
        if (tail >= m_StoreType.m_TabList.Count || tail >= m_ShopTabs.Length) tail = 0;
        // Each shown tab carries its shop id in data, which OnClickTabHandler reads back.
        for (int i = 0; i < m_StoreType.m_TabList.Count; i++)
        {
            if (i >= m_ShopTabs.Length) break;
            if (m_StoreType.m_TabList[i] == null || m_ShopTabs[i] == null || m_ShopTabs[i].label == null) continue;
            m_ShopTabs[i].gameObject.SetActive(true);
            m_ShopTabs[i].label.text = m_StoreType.m_TabList[i].m_Name;
            m_ShopTabs[i].data = m_StoreType.m_TabList[i].m_ShopID;
            m_ShopTabs[i].OnClickHandler = OnClickTabHandler;
            // If the chosen tab is already pressed, the handler is called directly so the shop
            // info request is still sent; otherwise the tab is only marked pressed.
            if (tail == i)
            {
                if (m_ShopTabs[i].pressed)
                {
                    OnClickTabHandler(m_ShopTabs[i]);
                }
                else
                {
                    m_ShopTabs[i].pressed = true;
                }
            }
        }
    }

    /// <summary>
    /// Loads and caches the price grade, VIP limit and virtual item sheets. Each missing sheet, a
    /// missing user or a negative VIP level returns early and leaves m_MaxRefresh and m_PriceGrade
    /// at their earlier values.
    /// </summary>
    void SetExpend()
    {
        if (m_RefreshStore == null || m_RefreshStore.m_ShopTmpl == null) return;
        m_PriceSheet = (T3GameClient.Singleton<SheetManager>.GetInstance().GetPriceGradeTableSheet("price_grade.price_grade_table"));
        if (m_PriceSheet == null || m_PriceSheet.GetDfnPriceGrade() == null || m_PriceSheet.GetDfnPriceGrade().GetShopPriceGrade() == null) return;
        m_VipLimitTable = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName("vip_limit.vip_limit_table") as VipLimitTableSheet;
        if (m_VipLimitTable == null || m_VipLimitTable.Table == null) return;
        m_VItemTableSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(xyjClient.Setting.VitemTableSheet) as BellaZo.VItemTableSheet;
        if (m_VItemTableSheet == null) return;

        UserEntity user = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (user == null) return;
        int vipLv = user.GetVipLevelValue();
        if (vipLv < 0) return;
        // VIP levels past the table end use the last row. For example, a table of 10 rows and
        // level 12 reads row 9.
        if (vipLv >= m_VipLimitTable.Table.Length)
        {
            m_MaxRefresh = m_VipLimitTable.Table[m_VipLimitTable.Table.Length - 1].ShopRefreshTimes;
        }
        else
        {
            m_MaxRefresh = m_VipLimitTable.Table[vipLv].ShopRefreshTimes;
        }
        // The first row whose shop type equals the store's shop id wins; with no match,
        // m_PriceGrade keeps whatever it held before.
        for (int i = 0; i < m_PriceSheet.GetDfnPriceGrade().GetShopPriceGrade().Length; i++)
        {
            if (m_PriceSheet.GetDfnPriceGrade().GetShopPriceGrade()[i].GetShopType() == m_RefreshStore.m_ShopId)
            {
                m_PriceGrade = m_PriceSheet.GetDfnPriceGrade().GetShopPriceGrade()[i];
                break;
            }
        }  
    }

    /// <summary>
    /// Clears the list even when no store data follows, so missing data shows an empty list. Only
    /// the goods count is passed to the list view here.
    /// </summary>
    public void PlushStore()
    {
        if (m_UIListView == null) return;
        m_UIListView.Clear();
        m_RefreshStore = T3GameClient.Singleton<SuperTradeManager>.GetInstance().m_RefreshStore;
        if (m_RefreshStore == null || m_RefreshStore.m_ShopTmpl == null) return;
        List<CShopGoods> goods = m_RefreshStore.m_RefreshStoreGoodList;
        if (goods == null) return;
        m_UIListView.AddItem<CStoreItem>(goods.Count, false);      
    }

    /// <summary>
    /// The first value always shows unbound yuanbao. The second value and its icon depend on
    /// m_ShopId.
    /// </summary>
    public void RefreshBalanceInfo()
    {
        if (m_YuanbaoValue != null)
        {
            m_YuanbaoValue.text = T3GameClient.Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_YUANBAO).ToString();
        }
        if (m_MoneyIcon !=null)
        {
            m_MoneyIcon.gameObject.SetActive(true);
        }

        UserEntity user = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (user == null) return;
        // The icon was activated above; only the default case hides it again. Shop ids with no
        // case, including -1 before any tab is clicked, show an empty value.
        switch (m_ShopId)
        {
            case 10:                
                {                 
                    if (m_MoneyValue != null)
                    {
                        m_MoneyValue.text = ClientCommon.GetMoneyValueToMyriad(T3GameClient.Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.BOUND_YUANBAO));
                    }
                    if (m_MoneyIcon != null)
                    {
                        m_MoneyIcon.spriteName = "jinyuanbao";
                    }
                }
                break;
            case 11:
                {
                    //荣誉  
                    if (m_MoneyValue != null)
                    {
                        m_MoneyValue.text = ClientCommon.GetMoneyValueToMyriad((int)user.mPvPHonor);
                    }
                    if (m_MoneyIcon != null)
                    {
                        m_MoneyIcon.spriteName = "rongyu";
                    }
                }               
                break;
            case 12:
                {
                    //功勋      
                    if (m_MoneyValue != null)
                    {
                        m_MoneyValue.text = ClientCommon.GetMoneyValueToMyriad((int)user.mExploit);
                    }
                    if (m_MoneyIcon != null)
                    {
                        m_MoneyIcon.spriteName = "gongxun";
                    }
                }
                break;
            case 14:
                {
                    //声望     
                    if (m_MoneyValue != null)
                    {
                        m_MoneyValue.text = ClientCommon.GetMoneyValueToMyriad((int)user.mRenown);
                    }
                    if (m_MoneyIcon != null)
                    {
                        m_MoneyIcon.spriteName = "shengwang";
                    }
                }
                break;
            case 18:
                {
                    //铜钱        
                    if (m_MoneyValue != null)
                    {
                        m_MoneyValue.text = ClientCommon.GetMoneyValueToMyriad(T3GameClient.Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_MONEY));
                    }
                    if (m_MoneyIcon != null)
                    {
                        m_MoneyIcon.spriteName = "tongqian";
                    }
                }
                break;
            default:                          
                if (m_MoneyValue != null)
                {
                    m_MoneyValue.text = string.Empty;
                }
                if (m_MoneyIcon != null)
                {
                    m_MoneyIcon.gameObject.SetActive(false);
                }
                break;
        }       
    }


    /// <summary>
    /// The do/while(false) lets each branch break to the end. The first stage handles every nonzero
    /// refresh_type: when m_SysRefreshTime has run out, it stops the countdown and asks for fresh
    /// shop info, whose reply runs this method again; otherwise it restarts the one-second
    /// countdown. The second stage draws the display for the type.
    /// </summary>
    void PlushRefreshInfo()
    {
        do 
        {
            if (m_RefreshStore == null || m_RefreshStore.m_ShopTmpl == null ||m_RefreshStore.m_ShopTmpl.refresh_moment == null)
            {
                Clear();
                break;
            }
            if (m_RefreshStore.m_ShopTmpl.refresh_type !=0)
            {
                if (m_RefreshStore.m_SysRefreshTime <=0)
                {
                    CancelInvoke("UpdateRefreshTime");
                    LorvoNor.MsgTrade.SendShopInfoRequest(m_ShopId);
                }
                else
                {
                    CancelInvoke("UpdateRefreshTime");
                    InvokeRepeating("UpdateRefreshTime", 0f, 1f);
                }
            }
            // Type 0 has no refresh, so the whole refresh area is cleared.
            if (m_RefreshStore.m_ShopTmpl.refresh_type == 0)
            {
                Clear();
                break;
            }
            else if (m_RefreshStore.m_ShopTmpl.refresh_type == 1)
            {
                if (m_Time0 != null)
                {
                    m_Time0.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("RefreshTimeTitle");
                }
                PlushExpend();
                if (m_RefreshBtn != null)
                {
                    m_RefreshBtn.gameObject.SetActive(true);
                }
                break;
            }
            else if (m_RefreshStore.m_ShopTmpl.refresh_type == 2)
            {
                // The first refresh moment is split with /100 and %100, and the minutes are padded
                // to two digits. For example, 830 gives "8:30", 905 gives "9:05" and 1200 gives
                // "12:00".
                uint time = m_RefreshStore.m_ShopTmpl.refresh_moment[0];
                string str = string.Empty;
                if ((time % 100) == 0)
                {
                    str = string.Format("{0}:{1}0", time / 100, time % 100);
                }
                else if ((time % 100) > 0 && (time % 100) < 10)
                {
                    str = string.Format("{0}:0{1}", time / 100, time % 100);
                }
                else if ((time % 100) >= 10)
                {
                    str = string.Format("{0}:{1}", time / 100, time % 100);
                }
                if (m_Time0 != null)
                {
                    m_Time0.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ShopRefresh_Moment"), str);
                }

                PlushExpend();
                if (m_RefreshBtn != null)
                {
                    m_RefreshBtn.gameObject.SetActive(true);
                }
                break;
            }
            else if (m_RefreshStore.m_ShopTmpl.refresh_type == 3)
            {
                // Clear runs first, so type 3 shows only the moment text: the button, count and
                // cost stay hidden, and m_Time0's object is switched on explicitly.
                Clear();
                uint time = m_RefreshStore.m_ShopTmpl.refresh_moment[0];
                string str = string.Empty;
                if ((time % 100) == 0)
                {
                    str = string.Format("{0}:{1}0", time / 100, time % 100);
                }
                else if ((time % 100) > 0 && (time % 100) < 10)
                {
                    str = string.Format("{0}:0{1}", time / 100, time % 100);
                }
                else if ((time % 100) >= 10)
                {
                    str = string.Format("{0}:{1}", time / 100, time % 100);
                }
                if (m_Time0 != null)
                {
                    m_Time0.gameObject.SetActive(true);
                    m_Time0.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ShopRefresh_Moment"), str);
                }

            }
        } while (false);
    }

    /// <summary>
    /// Shows used/max refreshes, for example "2/5" for m_DyRefreshTime 2 and m_MaxRefresh 5. The
    /// cost shown is the refresh item when the shop names an item sheet and the bag holds enough of
    /// it, and the money cost otherwise.
    /// </summary>
    void PlushExpend()
    {
        if (m_RefreshStore == null || m_RefreshStore.m_ShopTmpl == null) return;
        if (m_RefreshTimes != null)
        {
            m_RefreshTimes.text = string.Format("{0}/{1}", m_RefreshStore.m_DyRefreshTime, m_MaxRefresh);
        }
        if (m_RefreshStore.m_ShopTmpl.refresh_item == 0)
        {
            if (m_RefreshItem != null)
            {
                m_RefreshItem.gameObject.SetActive(false);
            }
            SetExpendInfo();
        }
        else
        {
            ItemSheet item = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByID(m_RefreshStore.m_ShopTmpl.refresh_item) as ItemSheet;
            if (item == null)
            {
                if (m_RefreshItem != null)
                {
                    m_RefreshItem.gameObject.SetActive(false);
                }
                SetExpendInfo();
            }
            else
            {
                // With no item price list, the method returns and leaves the cost display as it
                // was.
                if (m_PriceGrade == null || m_PriceGrade.GetPriceItem() == null || m_PriceGrade.GetPriceItem().Length == 0) return;
                int own = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemCount(item, TItemAssemble.enBag, false);
                int need = 0;
                // Counts past the price list use its last entry. For example, prices {1,2,4} and 5
                // used refreshes need 4 items.
                if (m_RefreshStore.m_DyRefreshTime >= m_PriceGrade.GetPriceItem().Length)
                {
                    need = m_PriceGrade.GetPriceItem()[m_PriceGrade.GetPriceItem().Length - 1];
                }
                else
                {
                    need = m_PriceGrade.GetPriceItem()[m_RefreshStore.m_DyRefreshTime];
                }              
                if (own < need)
                {
                    if (m_RefreshItem != null)
                    {
                        m_RefreshItem.gameObject.SetActive(false);
                    }
                    SetExpendInfo();
                }
                else
                {
                    if (m_RefreshItem != null)
                    {
                        m_RefreshItem.gameObject.SetActive(true);
                    }
              
                    if (m_RefreshUIItem != null)
                    {
                        // The widget shows the item with the owned count.
                        m_RefreshUIItem.SetSheet(item, own, 1, true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the money cost text. The price is indexed by m_MoneyRefreshTime, a counter separate
    /// from the item path's m_DyRefreshTime, and is clamped to the last entry the same way.
    /// </summary>
    private void SetExpendInfo()
    {
         if (m_RefreshStore == null || m_RefreshStore.m_ShopTmpl == null) return;
         if (m_PriceGrade == null || m_PriceGrade.GetPrice() == null) return;
         int need = 0;
         if (m_RefreshStore.m_MoneyRefreshTime >= m_PriceGrade.GetPrice().Length)
         {
             need = m_PriceGrade.GetPrice()[m_PriceGrade.GetPrice().Length - 1];
         }
         else
         {
             need = m_PriceGrade.GetPrice()[m_RefreshStore.m_MoneyRefreshTime];
         }   
        if (m_VItemTableSheet == null) return;     
        // The virtual item record is looked up by the shop's refresh_fun. If it or its main
        // consume entry is missing, the whole refresh area is cleared.
        DfnVItemRecord vitem = m_VItemTableSheet.GetVItemRecordBy(m_RefreshStore.m_ShopTmpl.refresh_fun);
        if (vitem == null || vitem.Vitem == null || vitem.Vitem.MainConsume == null)
        {
            Clear();
            return;
        }
        if (m_RefreshExpend != null)
        {
            // Each case puts an icon tag naming a different sprite before the amount. Consume
            // types not listed leave the cost text unchanged.
            switch (vitem.Vitem.MainConsume.ConsumeType)
            {
                case 8:
                case 14:
                    m_RefreshExpend.text = "<I=1,34,34>#ui_icon_1:tongqian</I>" + need.ToString();
                    break;
                case 5:
                    m_RefreshExpend.text = "<I=1,34,34>#ui_icon_1:xianyu</I>" + need.ToString();
                    break;
                case 6:
                    m_RefreshExpend.text = "<I=1,34,34>#ui_icon_1:jinyuanbao</I>" + need.ToString();
                    break;
                case 9:
                    m_RefreshExpend.text = "<I=1,34,34>#ui_icon_1:lingqi</I>" + need.ToString();
                    break;
                case 10:
                    m_RefreshExpend.text = "<I=1,34,34>#ui_icon_1:zhenqi</I>" + need.ToString();
                    break;
                case 17:
                    m_RefreshExpend.text = "<I=1,34,34>#ui_icon_1:banggong</I>" + need.ToString();
                    break;
                case 7:
                    m_RefreshExpend.text = "<I=1,34,34>#ui_icon_1:rongyu</I>" + need.ToString();
                    break;
                case 19:
                    m_RefreshExpend.text = "<I=1,34,34>#ui_icon_1:shengwang</I>" + need.ToString();
                    break;
                case 20:
                    m_RefreshExpend.text = "<I=1,34,34>#ui_icon_1:gongxun</I>" + need.ToString();
                    break;
            }
        }
    }

    /// <summary>
    /// Called every second through InvokeRepeating. It reads the manager's current store rather
    /// than the cached m_RefreshStore, and it lowers m_SysRefreshTime on every tick whatever the
    /// refresh type. The repeat is only cancelled or restarted when PlushRefreshInfo runs again.
    /// </summary>
    public void UpdateRefreshTime()
    {
        if (T3GameClient.Singleton<SuperTradeManager>.GetInstance().m_RefreshStore.m_ShopTmpl.refresh_type == 1)
        {
            if (m_Time != null)
            {
                m_Time.text = ClientRTextSupport.GetCountDownRTextEx((float)T3GameClient.Singleton<SuperTradeManager>.GetInstance().m_RefreshStore.m_SysRefreshTime);
            }
        }
        else
        {
            if (m_Time != null)
            {
                m_Time.text = string.Empty;
            }
        }

        T3GameClient.Singleton<SuperTradeManager>.GetInstance().m_RefreshStore.m_SysRefreshTime--;
    }
    #region //事件处理


    /// <summary>
    /// The tab's data is the shop id set in PlushTab. The panel is redrawn by RefreshStoreInfo once
    /// GEStoreInfo is raised.
    /// </summary>
    void OnClickTabHandler(ExUIWidget sender)
    {
        if (sender == null) return;
        m_ShopId = sender.data;
        LorvoNor.MsgTrade.SendShopInfoRequest(m_ShopId);
    }

    /// <summary>
    /// At or over the cap, a warning is shown through affirm_panel and nothing is sent. Otherwise
    /// it follows the same choice as PlushExpend: with enough refresh items in the bag it sends the
    /// request at once, and in every other case the money path asks for confirmation first.
    /// </summary>
    void OnClickRefreshBtn()
    {
        if (m_RefreshStore == null || m_RefreshStore.m_ShopTmpl == null) return;
        if (m_RefreshStore.m_DyRefreshTime >= m_MaxRefresh)
        {
            T3GameClient.Singleton<AffrimManager>.GetInstance().WarningWords = GalsaTix.StringManagerParser.instance().GetStaticStringVal("ShopRefreshToplimit");
            GameUIManager.instance.ShowWindow("affirm_panel", true);
            return;
        }
        if (m_RefreshStore.m_ShopTmpl.refresh_item == 0)
        {
            SetOnClickRefresh();
        }
        else
        {
            ItemSheet item = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByID(m_RefreshStore.m_ShopTmpl.refresh_item) as ItemSheet;
            if (item == null)
            {
                SetOnClickRefresh();
            }
            else
            {
                 // With no item price list, the click does nothing.
                 if (m_PriceGrade == null || m_PriceGrade.GetPriceItem()== null || m_PriceGrade.GetPriceItem().Length==0) return;
                int own = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemCount(item, TItemAssemble.enBag, false);
                int need = 0;
                if (m_RefreshStore.m_DyRefreshTime >= m_PriceGrade.GetPriceItem().Length)
                {
                    need = m_PriceGrade.GetPriceItem()[m_PriceGrade.GetPriceItem().Length -1];
                }
                else
                {
                    need = m_PriceGrade.GetPriceItem()[m_RefreshStore.m_DyRefreshTime];
                }
                if (own < need)
                {
                    SetOnClickRefresh();
                }
                else
                {
                    LorvoNor.MsgTrade.SendShopRefreshRequest(m_ShopId);
                }
            }
        }    
    }

    /// <summary>
    /// Works out the same clamped money price as SetExpendInfo and hands it to
    /// VItemManager.WantConsume. It passes the refresh function, OnConfirmRefresh as the callback
    /// that sends the request, and HandleShopRefreshTips to word the prompt.
    /// </summary>
    private void SetOnClickRefresh()
    {
        if (m_RefreshStore == null || m_RefreshStore.m_ShopTmpl == null) return;
        if (m_PriceGrade == null || m_PriceGrade.GetPrice() == null || m_PriceGrade.GetPrice().Length == 0) return;
        int need = 0;
        if (m_RefreshStore.m_MoneyRefreshTime >= m_PriceGrade.GetPrice().Length)
        {
            need = m_PriceGrade.GetPrice()[m_PriceGrade.GetPrice().Length - 1];
        }
        else
        {
            need = m_PriceGrade.GetPrice()[m_RefreshStore.m_MoneyRefreshTime];
        }
        T3GameClient.Singleton<VItemManager>.GetInstance().WantConsume((Common.TConsumeFunction)m_RefreshStore.m_ShopTmpl.refresh_fun, need, new VoidDelegate(OnConfirmRefresh), null, null, false, new VItemManager.HandleGetConsumeTip(this.HandleShopRefreshTips), 0);
    }

    /// <summary>
    /// Places the consume text into the {0} slot of the "ShopRefreshTips" string.
    /// </summary>
    String HandleShopRefreshTips(String content)
    {
        string txt = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ShopRefreshTips"), content);
        return txt;
    }

    /// <summary>
    /// Uses m_ShopId as it is when the callback runs, so switching tabs before confirming refreshes
    /// the newly chosen shop.
    /// </summary>
    void OnConfirmRefresh()
    {
       LorvoNor.MsgTrade.SendShopRefreshRequest(m_ShopId);    
    }

    void OnClickAddActiveBtn()
    {
        GameUIManager.instance.ShowWindow("top_up_panel", true);
    }

    void OnClickAddBtn()
    {
        T3GameClient.Singleton<ChargeManager>.GetInstance().Go2Charge();
    }

    void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("store_panel");
    }
    #endregion

    #region //网络命令
    /// <summary>
    /// SetExpend must run after PlushStore and before PlushRefreshInfo. It fills m_MaxRefresh and m_PriceGrade, which PlushRefreshInfo
    /// reads through PlushExpend.
    /// </summary>
    void RefreshStoreInfo(ClientEvent eve)
    {
        // PlushStore has to come first because it replaces m_RefreshStore, which SetExpend uses to
        // choose the price grade. RefreshBalanceInfo depends only on m_ShopId.
        PlushStore();
        SetExpend();
        RefreshBalanceInfo();
        PlushRefreshInfo();
    }

    /// <summary>
    /// User creation and money changes redraw only the balances, not the goods or the refresh area.
    /// </summary>
    void RefreshMoneyInfo(ClientEvent eve)
    {
        RefreshBalanceInfo();
    }

    /// <summary>
    /// Reactivates the sprite and repeats the avatar setup from OnShow.
    /// </summary>
    void OnOpenAvatar(ClientEvent eve)
    {
        if (m_AvatarSprite != null)
        {
            m_AvatarSprite.gameObject.SetActive(true);
            T3GameClient.Singleton<AvatarManager>.GetInstance().InitAvatar(CameraRender.ERenderTargetType.EFullRenderTarget);
            T3GameClient.Singleton<AvatarManager>.GetInstance().CreateUserAvatarPreview(m_AvatarSprite);
        }
    }

    /// <summary>
    /// Hides only the preview sprite's GameObject.
    /// </summary>
    void OnCloseAvatar(ClientEvent eve)
    {
        if (m_AvatarSprite != null)
        {
            m_AvatarSprite.gameObject.SetActive(false);
        }
    }
    #endregion
}
