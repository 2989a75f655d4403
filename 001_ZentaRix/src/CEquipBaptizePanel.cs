/*
 * Drives an equipment enchant panel: the player filters bag equipment by quality and picks one
 * item, and the panel asks the server for that item's enchant info. It then shows the item's
 * score, its current and rerolled property rows, the costs and an optional add-on material.
 * Control starts in OnShow, which restores the last location and filter and turns on event
 * listening, and runs through the popup's OnChangeEquipType into PushEquipListByType and
 * PushEquipList. A GEEquipBaptizeItemChanged event then reaches OnItemClick, which stores
 * m_CurrLoc and sends the info request. Each server reply replaces m_PBEchInfo and calls
 * FlushAllEnchantInfo, which funnels into PlushInfo to repaint. m_IsHighCheck,
 * m_EchOnePropItemCost and m_TEchOneType are the shared add-on state read by the cost display, the
 * row visibility and the effect playback.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Common;
using T3GameClient;
using LorvoNor;
using GalsaTix;
using BellaZo;

/// <summary>
/// Lifetime of the panel: OnReflectionInit wires components and popup data, OnShow and OnClose
/// bracket each visible period by switching event listening, and OnRemove drops references. Between
/// show and close, every refresh is driven by popup changes, clicks or client events.
/// </summary>
class CEquipBaptizePanel:GameUIPanelBase
{
    #region 装备选择
    public UIPopupList m_EquipPopupList;
    /// <summary>
    /// Quality filter applied to the list. UnKnown means no quality filter and maps to the Enchant
    /// filter in PushEquipListByType. It is saved and restored through EquipBaptizeData.
    /// </summary>
    private Common.TItemClass m_PopListSelect = Common.TItemClass.UnKnown;
    /// <summary>
    /// Keyed by the localized popup label, so OnChangeEquipType can turn the popup's selected text
    /// back into a class. The five labels must differ, because Dictionary.Add throws on a duplicate
    /// key.
    /// </summary>
    private Dictionary<string, TItemClass> mEquipPopupDataList = new Dictionary<string, TItemClass>();//装备品质和表现Mapping
    public UIListView m_EquipList;//装备列表
    /// <summary>
    /// Toggled as a pair with m_Window by PushEquipList: this shows and the main window hides when
    /// the filtered list is empty.
    /// </summary>
    public GameObject m_TipWindow;
    public GameObject m_Window;
    #endregion
    #region 洗练装备展示
    public GameObject m_CurrItem;//当前的可装备物品
    /// <summary>
    /// Found or added on m_CurrItem in OnReflectionInit. FlushItem draws m_CurrLoc into it.
    /// </summary>
    private UIGameItemEx2 m_CurrUIItem = null;//当前的UI物品
    public UILabel m_CurrItemScore;//当前的评分
    public UILabel m_CurrItemEffectTitle;//当前的总评分效果
    public ExUIRichLabel m_CurrItemEffect;//当前的总评分效果
    #endregion
    #region 属性栏
    public UILabel m_CurProNum;
    public UILabel m_NextProNum;
    public GameObject m_P1;
    public ExUIRichLabel[] m_CurPropertys;
    public GameObject[] m_CurEffectObj;
    
    /// <summary>
    /// Parallel to m_CurEffectObj: index i holds the UIDynamicEffect on object i, or null where the
    /// object is missing. SetCurEffect lines row i of the current properties up with effect i.
    /// </summary>
    private UIDynamicEffect[] m_CurEffect = null;

    /// <summary>
    /// Container of the next-result column. PlushInfo hides it whenever the next rows should not
    /// appear.
    /// </summary>
    public GameObject m_P2;
    public ExUIRichLabel[] m_NextPropertys;
    public GameObject[] m_NextEffectObj;

    /// <summary>
    /// Parallel to m_NextEffectObj in the same way. SetNextEffect plays at most one of these at a
    /// time.
    /// </summary>
    private UIDynamicEffect[] m_NextEffect=null;

    #endregion
    #region 消耗栏

    public ExUIRichLabel m_LingqiValue;//洗练消耗的灵气的域名
    public ExUIRichLabel m_MoneyValue;//洗炼消耗的金钱值

    #endregion
    #region 数据
    /// <summary>
    /// Latest enchant info from the server, replaced only by the three response handlers. PlushInfo
    /// and FlushAllEnchantInfo do nothing while it is null, so the lower panel keeps old or empty
    /// values until the first reply.
    /// </summary>
    ZentaRix.PBMsgEchInfo m_PBEchInfo = null;//洗练信息
    /// <summary>
    /// Location of the selected equipment. OnItemClick sets it, or OnShow restores it from
    /// EquipBaptizeData. PushEquipList uses it to reselect the same slot after the list is rebuilt.
    /// </summary>
    INVENTORY.TInvLocation m_CurrLoc = null;//当前的装备
    /// <summary>
    /// Static, so it is shared by all instances of the panel. PushEquipListByType replaces the
    /// reference with each newly filtered list, which may be null.
    /// </summary>
    static public List<INVENTORY.TInvLocation> mCurrentInvList = new List<INVENTORY.TInvLocation>();//当前的装备列表
    #endregion

    #region 附加
    public ExUICheckbox m_HighBox = null;//附加洗练按键
    /// <summary>
    /// Mirror of the add-on checkbox kept by this class. OnClickHighBox flips it instead of reading
    /// the checkbox, while SetDefaultHighExpendItem and FlushAllEnchantInfo set the checkbox and
    /// this flag together so they stay in step.
    /// </summary>
    private bool m_IsHighCheck = false;//附加是否选中

    public GameObject m_HighExpendItem = null;//附加物品
    private UIGameItemEx2 mHighExpendUIItem = null;//附加物品UI
    /// <summary>
    /// Set only by OnSelectItemHandle. Its PropTypeId is sent with SendSingleEnchant, is cast into
    /// m_TEchOneType and is used to reselect the same entry after each server reply. Its CostUBM is
    /// the money cost shown while the add-on is checked.
    /// </summary>
    BellaZo.DfnEnchantOneCost m_EchOnePropItemCost = null;//附加物品类型
    /// <summary>
    /// Picks which current rows get effects in SetCurEffect and which last_type values allow the
    /// next column in PlushInfo. ET_None suppresses all effects.
    /// </summary>
    TEchOneType m_TEchOneType = TEchOneType.ET_EchValue;//四种附加类型
    #endregion


    //传递过来的数据
    EquipBaptizeData m_EquipBaptizeData = null;

    /// <summary>
    /// Guard for SetEventListen, so the handlers are registered once per show and removed once per
    /// close.
    /// </summary>
    bool mEveListen = false;


    //------------------------------------------------------------------

    public override void OnReflectionInit()
    {
        // Calls the base OnStart. Every inspector field below is checked for null before use.
        base.OnStart();

        if (m_CurrItem != null)
        {
            // Adds UIGameItemEx2 when the object lacks it, so m_CurrUIItem is non-null whenever
            // m_CurrItem is set.
            if (m_CurrItem.GetComponent<UIGameItemEx2>() == null)
            {
                m_CurrItem.AddComponent<UIGameItemEx2>();
            }

            m_CurrUIItem = m_CurrItem.GetComponent<UIGameItemEx2>();
        }


        // Cleared first so that running init again does not hit duplicate keys in Add.
        mEquipPopupDataList.Clear();
        mEquipPopupDataList.Add(GalsaTix.StringManagerParser.instance().GetStaticStringVal("AllEquip"), Common.TItemClass.UnKnown);
        mEquipPopupDataList.Add(GalsaTix.StringManagerParser.instance().GetStaticStringVal("GreenEquip"), Common.TItemClass.Green);
        mEquipPopupDataList.Add(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BlueEquip"), Common.TItemClass.Blue);
        mEquipPopupDataList.Add(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PurpleEquip"), Common.TItemClass.Purple);
        mEquipPopupDataList.Add(GalsaTix.StringManagerParser.instance().GetStaticStringVal("OrangeEquip"), Common.TItemClass.Orange);
        if (m_EquipPopupList != null)
        {
            // The popup items are filled from the dictionary keys, so every popup entry has a
            // matching key for the lookup in OnChangeEquipType.
            InitPopupListData(m_EquipPopupList, mEquipPopupDataList);
            EventDelegate.Add(m_EquipPopupList.onChange, OnChangeEquipType);
        }


        if (m_HighExpendItem != null)
        {
            if (m_HighExpendItem.GetComponent<UIGameItemEx2>() == null)
            {
                m_HighExpendItem.AddComponent<UIGameItemEx2>();
            }

            mHighExpendUIItem = m_HighExpendItem.GetComponent<UIGameItemEx2>();
            // Clicking the material slot opens the material chooser through OnClickHighExpendItem.
            mHighExpendUIItem.SetOnClicked(OnClickHighExpendItem);
        }

        if (m_HighBox != null)
        {
            // The box starts unchecked and m_IsHighCheck copies it, so the two agree before any
            // click.
            m_HighBox.isChecked = false;
            m_HighBox.onClickEvent = OnClickHighBox;
            m_IsHighCheck = m_HighBox.isChecked;
        }

        if (m_CurEffectObj != null)
        {
            // Resolves each effect object's component once. A null slot in the object array leaves
            // a null entry, and every effect loop skips null entries.
            m_CurEffect = new UIDynamicEffect[m_CurEffectObj.Length];
            for (int i = 0; i < m_CurEffectObj.Length; i++)
            {
                if (m_CurEffectObj[i] == null)
                {
                    continue;
                }
                m_CurEffect[i] = m_CurEffectObj[i].GetComponent<UIDynamicEffect>();
            }
        }

        if (m_NextEffectObj != null)
        {
            m_NextEffect = new UIDynamicEffect[m_NextEffectObj.Length];
            for (int i = 0; i < m_NextEffectObj.Length; i++)
            {
                if (m_NextEffectObj[i] == null)
                {
                    continue;
                }
                m_NextEffect[i] = m_NextEffectObj[i].GetComponent<UIDynamicEffect>();
            }
        } 
      
    }

    #region 数据和显示
    //初始化装备列表
    void InitPopupListData(UIPopupList popList, Dictionary<string, TItemClass> dict)
    {
        // Existing items are removed first, so the popup holds exactly the dictionary's labels.
        popList.items.Clear();
        foreach (string key in dict.Keys)
        {
            popList.items.Add(key);
        }
    }

    public override void OnShow(object showParam = null)//开启窗口
    {
        if (showParam != null)
        {
            // A parameter of another type becomes null through the as cast. A null parameter
            // instead keeps the data from the previous show.
            m_EquipBaptizeData = showParam as EquipBaptizeData;
        }

        if(m_EquipBaptizeData!=null)
        {
            m_CurrLoc= m_EquipBaptizeData.m_CurrLoc;
            m_PopListSelect = m_EquipBaptizeData.m_PopListSelect;
        }
        // The popup value comes from the current item's own class, not from the saved filter. The
        // saved filter only decides whether a class-specific label is used at all. Example: a
        // saved filter of Blue with an item whose sheet says Purple selects the PurpleEquip label.
        if (m_CurrLoc == null)
        {
            m_EquipPopupList.value = GalsaTix.StringManagerParser.instance().GetStaticStringVal("AllEquip");
        }
        else if(m_PopListSelect== Common.TItemClass.UnKnown)
        {
            m_EquipPopupList.value = GalsaTix.StringManagerParser.instance().GetStaticStringVal("AllEquip");
        }
        else
        {
            BellaZo.ItemSheet itemsheet = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemSheet(m_CurrLoc);
         
            // A missing sheet counts as UnKnown. White items have no popup entry and get AllEquip.
            // Classes with no case here leave the popup value as it was.
            switch (itemsheet != null ? itemsheet.ItemClass : Common.TItemClass.UnKnown)
            {
                case Common.TItemClass.UnKnown:
                case Common.TItemClass.White:
                    m_EquipPopupList.value = GalsaTix.StringManagerParser.instance().GetStaticStringVal("AllEquip");
                    break;
                case Common.TItemClass.Green:
                  m_EquipPopupList.value = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GreenEquip");   
                 break;
                case Common.TItemClass.Blue:
                    m_EquipPopupList.value = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BlueEquip");
                    break;
                case Common.TItemClass.Purple:
                    m_EquipPopupList.value = GalsaTix.StringManagerParser.instance().GetStaticStringVal("PurpleEquip");
                    break;
                case Common.TItemClass.Orange:
                    m_EquipPopupList.value = GalsaTix.StringManagerParser.instance().GetStaticStringVal("OrangeEquip");
                    break;
            }
        }
        // The list itself is rebuilt through OnChangeEquipType, which is registered on the popup's
        // onChange. OnShow does not call PushEquipListByType directly.
        SetEventListen(true);
    }

    #endregion

    public override void OnClose()//关闭窗口
    {
        // Unregisters the handlers so that item and enchant events arriving while the panel is
        // closed do not refresh it.
        SetEventListen(false);
    }

    /// <summary>
    /// Drops the inspector references and clears both item widgets. Array.Clear nulls the entries
    /// but keeps each array and its length.
    /// </summary>
    public override void OnRemove()
    {
        m_EquipPopupList = null;

        m_EquipList = null;

        m_TipWindow = null;
        m_Window = null;

        //当前的装备
        m_CurrItem = null;
        if (m_CurrUIItem != null)
        {
            m_CurrUIItem.Clear();
        }
        m_CurrUIItem = null;
        m_CurrItemScore = null;
        m_CurrItemEffectTitle = null;
        m_CurrItemEffect = null;

        //属性栏
        m_CurProNum = null;
        m_NextProNum = null;

        m_P1 = null;
        Array.Clear(m_CurPropertys, 0, m_CurPropertys.Length);
        Array.Clear(m_CurEffectObj, 0, m_CurEffectObj.Length);
        Array.Clear(m_CurEffect, 0, m_CurEffect.Length);

        m_P2 = null;
        Array.Clear(m_NextPropertys, 0, m_NextPropertys.Length);
        Array.Clear(m_NextEffectObj, 0, m_NextEffectObj.Length);
        Array.Clear(m_NextEffect, 0, m_NextEffect.Length);

        m_LingqiValue = null;
        m_MoneyValue = null;

        m_PBEchInfo = null;

        //附加属性
        m_HighBox = null;

        m_HighExpendItem = null;
        if (mHighExpendUIItem != null)
        {
            mHighExpendUIItem.Clear();
        }
        mHighExpendUIItem = null;

     }


    #region override Func
    /// <summary>
    /// Creates the holder on first use, copies the current location and filter into it and hands
    /// back that same object. OnShow accepts it later as showParam.
    /// </summary>
    public override void GetRollbackdata(ref object data)
    {
        if(m_EquipBaptizeData==null)
        {
            m_EquipBaptizeData = new EquipBaptizeData();
        }
        m_EquipBaptizeData.m_CurrLoc = m_CurrLoc;
        m_EquipBaptizeData.m_PopListSelect = m_PopListSelect;

        data = m_EquipBaptizeData;
    }


    #endregion

    /// <summary>
    /// Keeps adding and removing symmetric: each of the eight handlers is registered on true and
    /// removed on false with the same delegate. Calling twice with the same flag does nothing,
    /// because of mEveListen.
    /// </summary>
    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            //监听物品的响应
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.enGEItemAdd, UpdateEquipList);
            // Any bag add or remove and any equip or unequip rebuilds the list with the current
            // filter.
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.enGEItemRemove, UpdateEquipList);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.enGEItemEquip, UpdateEquipList);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.enGEItemUnEquip, UpdateEquipList);

            //洗练响应
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.enGEItemEchInfoRet, OnReceiveEcchantOneInfoResponse);
            // The replies to the info request, the replace request and the single add-on request
            // each land in their own handler. All three store ech_info and call
            // FlushAllEnchantInfo.
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.enGEItemEchRet, OnReceiveReplaceEchOneResponse);

            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.enGEItemEchOneRet, OnReceiveEchOneResponse);

            //点击
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEEquipBaptizeItemChanged, OnItemClick);

            // Set only after every registration, so the guard above reflects the real state.
            mEveListen = true;
        }
        else
        {
            // Removes exactly the delegates added above, so the method names here must match those
            // in the true branch.
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.enGEItemAdd, UpdateEquipList);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.enGEItemRemove, UpdateEquipList);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.enGEItemEquip, UpdateEquipList);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.enGEItemUnEquip, UpdateEquipList);

            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.enGEItemEchInfoRet, OnReceiveEcchantOneInfoResponse);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.enGEItemEchRet, OnReceiveReplaceEchOneResponse);

            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.enGEItemEchOneRet, OnReceiveEchOneResponse);

            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEEquipBaptizeItemChanged, OnItemClick);

            mEveListen = false;

        }
    }


    #region RefreshUI
    /// <summary>
    /// Maps the quality filter to a TItemSelectType and asks the inventory manager for sorted bag
    /// equipment. Example: Blue uses DisBlue. UnKnown, and any class with no case here such as
    /// White, fall back to the Enchant filter.
    /// </summary>
    void PushEquipListByType(Common.TItemClass type)
    {
        List<INVENTORY.TInvLocation> lstInv = null;
        PlayerInvManager.CItemFilterParam FormulaFilter = null;

        switch (type)
        {
            case Common.TItemClass.Green:
                FormulaFilter = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DisGreen);
                lstInv = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(FormulaFilter, TItemAssemble.enBagEquip);
                break;
            case Common.TItemClass.Blue:
                FormulaFilter = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DisBlue);
                lstInv = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(FormulaFilter, TItemAssemble.enBagEquip);
                break;
            case Common.TItemClass.Purple:
                FormulaFilter = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DisPurple);
                lstInv = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(FormulaFilter, TItemAssemble.enBagEquip);
                break;
            case Common.TItemClass.Orange:
                FormulaFilter = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DisOrange);
                lstInv = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(FormulaFilter, TItemAssemble.enBagEquip);
                break;
            case Common.TItemClass.UnKnown:
                FormulaFilter = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.Enchant);
                lstInv = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(FormulaFilter, TItemAssemble.enBagEquip);
                break;
            default:
                FormulaFilter = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.Enchant);
                lstInv = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(FormulaFilter, TItemAssemble.enBagEquip);
                break;
        }
        // Stored before pushing, so the static list matches what PushEquipList is about to show.
        mCurrentInvList = lstInv;

        PushEquipList(lstInv);
    }

    /// <summary>
    /// Rebuilds the list view: it clears the view, adds one CEquipBaptizeItem row per location by
    /// count and then selects a row. It returns without touching anything when no list view is
    /// assigned.
    /// </summary>
    void PushEquipList(List<INVENTORY.TInvLocation> list)
    {
        if (m_EquipList == null) return;

        m_EquipList.Clear();

        // A null or empty result shows the tip and hides the main window. The view has already
        // been cleared, so no rows remain.
        if (list == null || list.Count <= 0)
        {
            if (m_TipWindow != null) m_TipWindow.SetActive(true);
            if (m_Window != null) m_Window.SetActive(false);
            return;
        }
        if (m_TipWindow != null) m_TipWindow.SetActive(false);
        if (m_Window != null) m_Window.SetActive(true);


        int nCount = list.Count;
        // Rows are created by count only. What each row displays is not set in this class.
        m_EquipList.AddItem<CEquipBaptizeItem>(nCount);


        //上级界面是否选择了物品
        if (m_CurrLoc == null)
        {
            // With no earlier choice, the first row is selected.
            m_EquipList.SetSelectByIndex(0);
        }
        else
        {
            bool bFind = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == null)
                {
                    continue;
                }

                // Matches on InvType and Slot rather than on reference, so an equal location from
                // a newly built list still matches. Example: m_CurrLoc in slot 7 and list[3] with
                // the same InvType in slot 7 scrolls to row 3 and selects it.
                if (list[i].InvType == m_CurrLoc.InvType && list[i].Slot == m_CurrLoc.Slot)
                {
                    bFind = true;
                    m_EquipList.MoveTo(i, true);
                    m_EquipList.SetSelectByIndex(i);
                    break;
                }
            }
            // If the remembered item is no longer in the filtered list, the selection falls back
            // to row 0.
            if (!bFind)
            {
                m_EquipList.SetSelectByIndex(0);
            }
        }
        
    }

    /// <summary>
    /// Repaints the lower panel from m_PBEchInfo for m_CurrLoc, in this order: item icon, current
    /// score, costs, current rows, score delta and next rows, then effects. It stops before drawing
    /// anything when the location, the info, the inventory item or its sheet is missing, so earlier
    /// values stay on screen in that case.
    /// </summary>
    void PlushInfo()
    {
        if (m_CurrLoc == null)
        {
            return;
        }

        if (m_PBEchInfo == null)
        {
            return;
        }

        
        GameItemSlot item = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(m_CurrLoc);
        if(item==null)
        {
            return;
        }

        BellaZo.ItemSheet itemSheet = item.GetSheet();
        if (itemSheet == null)
        {
            return;
        }

        // The icon and the score use the current values only. The reroll score appears only as the
        // delta further down.
        FlushItem(m_CurrLoc);
        FlushScore(m_PBEchInfo.score_cur);


        // Without the add-on, both costs come from the server info. With it, the money cost comes
        // from the chosen material's CostUBM and lingqi shows 0. With no material chosen, both
        // show 0.
        if (!m_IsHighCheck)
        {
            //洗练的消耗金额
            FlushPrice(m_PBEchInfo.cost_my);
            //洗练的消耗灵气比
            FlushLingqi(m_PBEchInfo.cost_lq);
        }
        else
        {
            if (m_EchOnePropItemCost!=null)
            {
                FlushPrice(m_EchOnePropItemCost.CostUBM);
                FlushLingqi(0);
            }
            else
            {
                FlushPrice(0);
                FlushLingqi(0);
            }
        }

        // The current rows are always drawn. Whether the next rows appear depends on the reply and
        // on the add-on state.
        PlushCurrPro(m_PBEchInfo, itemSheet.ItemClass);

        // No reroll result: hides the delta and the next column, clears the next count and resets
        // the delta text to +0 in white.
        if (m_PBEchInfo.pro_cur == null || m_PBEchInfo.pro_ech == null || m_PBEchInfo.pro_ech.properties == null || m_PBEchInfo.pro_ech.properties.Count <= 0)
        {
            if (m_CurrItemEffectTitle != null)
            {
                m_CurrItemEffectTitle.gameObject.SetActive(false);
            }
            if (m_CurrItemEffect!=null)
            {
                m_CurrItemEffect.gameObject.SetActive(false);
            }

            if (m_P2 != null)
            {
                m_P2.SetActive(false);
            }
            if (m_NextProNum != null)
            {
                m_NextProNum.text = string.Empty;
            }

            //控制评分的显示
            if (m_CurrItemEffect!=null)
            {
                m_CurrItemEffect.text = string.Format("+{0}", 0);
                m_CurrItemEffect.color=Color.white;
            }
        }
        else
        {
            if (m_CurrItemEffectTitle != null)
            {
                m_CurrItemEffectTitle.gameObject.SetActive(true);
            }
            if (m_CurrItemEffect!=null)
            {
                m_CurrItemEffect.gameObject.SetActive(true);
                // The delta is score_ech minus score_cur. Example: cur 100 and ech 120 give +20↑
                // in UpGreen, cur 120 and ech 100 give -20↓ in DownRed, and equal scores give +0
                // in white.
                if (m_PBEchInfo.score_ech > m_PBEchInfo.score_cur)
                {
                    m_CurrItemEffect.text = string.Format("+{0}↑", m_PBEchInfo.score_ech - m_PBEchInfo.score_cur);
                    m_CurrItemEffect.color = PkgSetting.UpGreen;
                }
                else if (m_PBEchInfo.score_ech == m_PBEchInfo.score_cur)
                {
                    m_CurrItemEffect.text = string.Format("+{0}", 0);
                    m_CurrItemEffect.color = Color.white;
                }
                else
                {
                    m_CurrItemEffect.text = string.Format("-{0}↓", m_PBEchInfo.score_cur - m_PBEchInfo.score_ech);
                    m_CurrItemEffect.color=PkgSetting.DownRed;
                }
            }

            //如果上一次是附加洗练了，那么此时无论有没有附加，都应该展示出来
            if (m_PBEchInfo.last_type == ZentaRix.ELastEnchantType.Enchant_None || (m_PBEchInfo.last_type==ZentaRix.ELastEnchantType.Enchant_XiLian&&!m_IsHighCheck ||
                (m_PBEchInfo.last_type==ZentaRix.ELastEnchantType.Enchant_ChongZhu&&m_TEchOneType==TEchOneType.ET_EchLock&&m_IsHighCheck||
                (m_PBEchInfo.last_type==ZentaRix.ELastEnchantType.Enchant_JingLian&&m_TEchOneType==TEchOneType.ET_EchUnLock&&m_IsHighCheck||
                (m_PBEchInfo.last_type==ZentaRix.ELastEnchantType.Enchant_XiLing&&m_TEchOneType==TEchOneType.ET_EchValue&&m_IsHighCheck)))))//根据类型卡状态，非附加才可用
            {
                // The next column appears only when the pending result fits the current mode. That
                // means last_type None, or XiLian with the add-on off, or ChongZhu, JingLian or
                // XiLing with the add-on on and m_TEchOneType equal to ET_EchLock, ET_EchUnLock or
                // ET_EchValue respectively. Example: last_type XiLing with the add-on on but
                // ET_EchLock chosen hides the column.
                if (m_P2 != null)
                {
                    m_P2.SetActive(true);
                }

                //有下一组属性
                PlushNextPro(m_PBEchInfo, itemSheet.ItemClass);

            }
            else
            {
                if (m_P2 != null)
                {
                    m_P2.SetActive(false);
                }
            }

        }
        

        // Effects run last, so they reflect the rows and the add-on state just drawn.
        SetCurEffect();
        SetNextEffect();
    }

    /// <summary>
    /// Called after each successful server reply. It restores the add-on state from last_type and
    /// then repaints. For ChongZhu, JingLian and XiLing it calls SetDefaultHighExpendItem, and
    /// repainting then happens only through OnSelectItemHandle when a matching material is found.
    /// Otherwise it unchecks the add-on after XiLian, reselects the earlier material against the
    /// current item's cost list and calls PlushInfo.
    /// </summary>
    void FlushAllEnchantInfo(Common.EchType enType)
    {
        

        if (m_CurrLoc == null)
        {
            return;
        }

        if (m_PBEchInfo == null)
        {
            return;
        }

         //如果没有开启附加锻造则默认显示之前的附加洗练，如果上一次没有附加洗练，则显示第一个
        if (m_PBEchInfo.last_type !=ZentaRix.ELastEnchantType.Enchant_None&&m_PBEchInfo.last_type!=ZentaRix.ELastEnchantType.Enchant_XiLian)
        {
            SetDefaultHighExpendItem(m_PBEchInfo.last_type);
        }
        else
        {
            if (m_PBEchInfo.last_type == ZentaRix.ELastEnchantType.Enchant_XiLian)
            {
                if (m_HighBox != null)
                {
                    m_HighBox.isChecked = false;
                }
                m_IsHighCheck = false;
            }



            // Looking the entry up again by PropTypeId in the current item's list refreshes the
            // material widget's sheet and bag count. A match repaints once inside
            // OnSelectItemHandle and once more below. Any early return in this block skips the
            // final PlushInfo.
            if (m_EchOnePropItemCost != null)
            {
                BellaZo.ItemSheet tmpItemSheet = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemSheet(m_CurrLoc);
                if (tmpItemSheet == null)
                {
                    return;
                }

                BellaZo.DfnItemEnchantOneCost m2Sitem = tmpItemSheet.GetItemEnchantOneCost();
                if (m2Sitem == null || m2Sitem.CostList == null)
                {
                    return;
                }

                List<BellaZo.DfnEnchantOneCost> m2sNameList = GetEnchantOneCostList(m2Sitem);
                if (m2sNameList == null || m2sNameList.Count <= 0)
                {
                    return;
                }

                for (int i = 0; i < m2sNameList.Count; i++)
                {
                    if (m2sNameList[i] == null)
                    {
                        continue;
                    }

                    // Matches by PropTypeId rather than by reference, so an entry from a different
                    // item's cost table with the same type is still picked.
                    if (m_EchOnePropItemCost.PropTypeId == m2sNameList[i].PropTypeId)
                    {
                        OnSelectItemHandle(m2sNameList[i]);
                        break;
                    }
                }
            }

            //显示下面的信息
            PlushInfo();
        }
       
    }

    /// <summary>
    /// Clears the mask and the lock before SetInfo, so the icon is drawn without either overlay
    /// whatever state an earlier use left.
    /// </summary>
    void FlushItem(INVENTORY.TInvLocation tInv)
    {
        //设置物品
        if (tInv == null || null == m_CurrUIItem)
        {
            return;
        }
        m_CurrUIItem.SetMask(false);
        m_CurrUIItem.SetLock(false);
        m_CurrUIItem.SetInfo(tInv);
    }

    void FlushScore(int score)
    {
        if (m_CurrItemScore == null)
        {
            return;
        }

        // Shows the raw server score with no formatting.
        m_CurrItemScore.text = score.ToString();
    }

    /// <summary>
    /// Shows the price in red when the bound-money balance is known to be short. Example: a balance
    /// of 50 with a price of 80 gives red, and a balance of 100 gives plain text. A negative
    /// balance fails the &gt;= 0 test and is shown as not short.
    /// </summary>
    void FlushPrice(int price)
    {
        if (m_MoneyValue == null)
            return;
        int nValue = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.BOUND_MONEY);
        if (nValue >= 0 && nValue < price)
        {
            m_MoneyValue.text = string.Format("{0}<S=TextRed>{1}</S>", "<I=1,34,34>#ui_icon_1:tongqian</I>", price);
        }
        else
        {
            m_MoneyValue.text = "<I=1,34,34>#ui_icon_1:tongqian</I>" + price;
        }
    }

    /// <summary>
    /// When the Enchant function has a no-notice key and that state is on, VItemManager may supply
    /// a replacement text through strName. In every other case the lingqi balance is compared with
    /// the price in the same way FlushPrice does. Example: lingqi 30 with a price of 40 shows the
    /// price in red.
    /// </summary>
    void FlushLingqi(int price)
    {
        if (m_LingqiValue == null)
            return;
        Common.TConsumeFunction eFunc = Common.TConsumeFunction.Enchant;
        if (T3GameClient.Singleton<AffrimManager>.GetInstance().IsHaveNoNoticeKey(eFunc))
        {
            bool bNoNotice = T3GameClient.Singleton<AffrimManager>.GetInstance().GetNoNoticeState(eFunc);
            if (bNoNotice)
            {
                string strName = "";
                // A true return means strName already holds the full text to show, including any
                // formatting.
                if (T3GameClient.Singleton<VItemManager>.GetInstance().GetWantConsumePrice(eFunc, price, ref strName))
                {
                    m_LingqiValue.text = strName;
                }
                else
                {
                    int lingqi = 0;
                    // A missing user entity counts as 0 lingqi, so any positive price shows red.
                    UserEntity userEntity = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
                    if (userEntity != null)
                    {
                        lingqi = userEntity.GetLingQiValue();
                    }
                    if (lingqi >= 0 && lingqi < price)
                    {
                        m_LingqiValue.text = string.Format("{0}<S=TextRed>{1}</S>", "<I=1,34,34>#ui_icon_1:lingqi</I>", price);
                    }
                    else
                    {
                        m_LingqiValue.text = "<I=1,34,34>#ui_icon_1:lingqi</I>" + price;
                    }
                }
            }
            else
            {
                int lingqi = 0;
                UserEntity userEntity = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
                if (userEntity != null)
                {
                    lingqi = userEntity.GetLingQiValue();
                }
                if (lingqi >= 0 && lingqi < price)
                {
                    m_LingqiValue.text = string.Format("{0}<S=TextRed>{1}</S>", "<I=1,34,34>#ui_icon_1:lingqi</I>", price);
                }
                else
                {
                    m_LingqiValue.text = "<I=1,34,34>#ui_icon_1:lingqi</I>" + price;
                }
            }
        }
        else
        {
            int lingqi = 0;
            UserEntity userEntity = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (userEntity != null)
            {
                lingqi = userEntity.GetLingQiValue();
            }
            if (lingqi >= 0 && lingqi < price)
            {
                m_LingqiValue.text = string.Format("{0}<S=TextRed>{1}</S>", "<I=1,34,34>#ui_icon_1:lingqi</I>", price);
            }
            else
            {
                m_LingqiValue.text = "<I=1,34,34>#ui_icon_1:lingqi</I>" + price;
            }
        }
    }

    /// <summary>
    /// Writes the count label as the number of properties present against the per-class maximum
    /// from AdditionalPropertySheetManager, using the EquipAddProNum format. It then fills the
    /// rows. A missing list clears the count label, and SetProList returns early on it, so the row
    /// labels keep their previous text.
    /// </summary>
    void PlushCurrPro(ZentaRix.PBMsgEchInfo m_PBEvaluateInfo,  TItemClass mclass)
    {
        if (m_PBEvaluateInfo == null || m_PBEvaluateInfo.pro_cur==null || m_PBEvaluateInfo.pro_cur.properties == null || m_PBEvaluateInfo.pro_cur.properties.Count == 0)
        {
            if (m_CurProNum != null)
            {
                m_CurProNum.text = string.Empty;
            }
        }
        else
        {
            if (m_CurProNum != null)
            {
                m_CurProNum.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("EquipAddProNum"),
                    m_PBEvaluateInfo.pro_cur.properties.Count, T3GameClient.Singleton<BellaZo.AdditionalPropertySheetManager>.GetInstance().GetCountMaxByItemClass(mclass));
            }
        }

        SetProList(m_CurPropertys, (m_PBEvaluateInfo == null || m_PBEvaluateInfo.pro_cur == null) ? null : m_PBEvaluateInfo.pro_cur.properties, mclass,
            T3GameClient.Singleton<BellaZo.AdditionalPropertySheetManager>.GetInstance().GetCountMaxByItemClass(mclass));
    }

    /// <summary>
    /// Same layout for the reroll result. PlushInfo calls it only after checking that pro_ech and
    /// its properties are present and non-empty.
    /// </summary>
    void PlushNextPro(ZentaRix.PBMsgEchInfo m_PBEvaluateInfo, TItemClass mclass)
    {
        if (m_PBEvaluateInfo == null || m_PBEvaluateInfo.pro_ech == null || m_PBEvaluateInfo.pro_ech.properties == null || m_PBEvaluateInfo.pro_ech.properties.Count == 0)
        {
            if (m_NextProNum != null)
            {
                m_NextProNum.text = string.Empty;
            }
        }
        else
        {
            if (m_NextProNum != null)
            {
                m_NextProNum.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("EquipAddProNum"),
                    m_PBEvaluateInfo.pro_ech.properties.Count, T3GameClient.Singleton<BellaZo.AdditionalPropertySheetManager>.GetInstance().GetCountMaxByItemClass(mclass));
            }
        }

        SetProList(m_NextPropertys, m_PBEvaluateInfo.pro_ech.properties, mclass,
            T3GameClient.Singleton<BellaZo.AdditionalPropertySheetManager>.GetInstance().GetCountMaxByItemClass(mclass));
    }

    /// <summary>
    /// Makes three passes over the labels. The first clears every label and tints it by item class,
    /// the second writes one row per property, and the third marks rows from the property count up
    /// to maxNum as locked. Example: 6 labels, 3 properties and maxNum 5 fill rows 0-2, show
    /// equip_baptize_lock in rows 3-4 and leave row 5 blank.
    /// </summary>
    void SetProList(ExUIRichLabel[] label, List<ZentaRix.PBProperty> curProList, TItemClass mclass, int maxNum)
    {
        if (label == null || curProList == null)
        {
            return;
        }

       
        int count = label.Length;
        for (int i = 0; i < count; i++)
        {
            if (label[i] != null)
            {
                label[i].text = string.Empty;
                // Classes without a case here keep the label's previous color.
                switch (mclass)
                {
                    case Common.TItemClass.White:
                        label[i].color = Color.white;
                        break;
                    case Common.TItemClass.Green:
                        label[i].color =PkgSetting.ClassGreen;
                        break;
                    case Common.TItemClass.Blue:
                        label[i].color = PkgSetting.ClassBlue;
                        break;
                    case Common.TItemClass.Purple:
                        label[i].color = PkgSetting.ClassPurple;
                        break;
                    case Common.TItemClass.Orange:
                    case Common.TItemClass.Sheng:
                    case Common.TItemClass.Shen:
                        label[i].color = PkgSetting.ClassOrange;
                        break;
                }
            }
        }


        for (int i = 0; i < count; i++)
        {
            if (i >= curProList.Count || curProList[i] == null)
            {
                continue;
            }

            // funcMode 1 or 2 shows the raw value, and 3 or 4 shows value/100 with a percent sign.
            // Any other mode leaves the row blank from the first pass. Example: funcMode 3 with
            // value 250 shows +2.5%.
            if (curProList[i].funcMode == 1 || curProList[i].funcMode == 2)
            {
                // Rows below GetAddPrpLockCount for the class get the FixedPropSign prefix, and
                // the rest get UnfixedPropSign. Example: a lock count of 2 marks rows 0 and 1
                // fixed and every row from 2 on unfixed.
                if (i >= Common.ItemCommonConf.GetAddPrpLockCount(mclass))
                {
                    //不固定
                    label[i].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("UnfixedPropSign") + 
                        string.Format("{0} +{1}({2}{3})", 
                        T3GameClient.Singleton<PropertyManager>.GetInstance().GetPropertyName((CharPropertyType)curProList[i].funcType),
                        curProList[i].value, curProList[i].quality, GalsaTix.StringManagerParser.instance().GetStaticStringVal("Star"));
                }
                else
                {
                    //固定
                    label[i].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + 
                        string.Format("{0} +{1}({2}{3})", 
                        T3GameClient.Singleton<PropertyManager>.GetInstance().GetPropertyName((CharPropertyType)curProList[i].funcType),
                        curProList[i].value, curProList[i].quality, GalsaTix.StringManagerParser.instance().GetStaticStringVal("Star"));
                }
            }else if(curProList[i].funcMode ==3|| curProList[i].funcMode == 4)
            {
                if (i >= Common.ItemCommonConf.GetAddPrpLockCount(mclass))
                {
                    //不固定
                    label[i].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("UnfixedPropSign") +
                        string.Format("{0} +{1}%({2}{3})",
                        T3GameClient.Singleton<PropertyManager>.GetInstance().GetPropertyName((CharPropertyType)curProList[i].funcType),
                        curProList[i].value/100f, curProList[i].quality, GalsaTix.StringManagerParser.instance().GetStaticStringVal("Star"));
                }
                else
                {
                    //固定
                    label[i].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FixedPropSign") +
                        string.Format("{0} +{1}%({2}{3})",
                        T3GameClient.Singleton<PropertyManager>.GetInstance().GetPropertyName((CharPropertyType)curProList[i].funcType),
                        curProList[i].value / 100f, curProList[i].quality, GalsaTix.StringManagerParser.instance().GetStaticStringVal("Star"));
                }
            }
        }


        // maxNum may exceed the label count. Those indexes are skipped, as are null labels.
        if (maxNum>curProList.Count)
        {
            for (int i = curProList.Count; i < maxNum; i++)
            {
                if (i >= label.Length)
                {
                    continue;
                }
                if (label[i] == null)
                {
                    continue;
                }

                //未解锁
                label[i].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("equip_baptize_lock");
            }
        }
    }

    #endregion

    #region ClickFunc
    /// <summary>
    /// Looks the popup's current text up in mEquipPopupDataList. The indexer throws
    /// KeyNotFoundException if the text is not one of the keys. The result becomes the saved filter
    /// and rebuilds the list.
    /// </summary>
    void OnChangeEquipType()
    {
        Common.TItemClass selectType = mEquipPopupDataList[m_EquipPopupList.value];
        m_PopListSelect = selectType;
        PushEquipListByType(m_PopListSelect);
    }

    /// <summary>
    /// With the add-on checked, it sends a single enchant with the chosen material's PropTypeId,
    /// and sends nothing if no material is chosen. Otherwise it reads cost_lq from the current
    /// info. When the Enchant no-notice state is on it sends at once; otherwise it passes the cost
    /// to VItemManager.WantConsume with SendEnchant as the callback.
    /// </summary>
    void OnEnchantClicked()
    {
        if (m_IsHighCheck)
        {
            if (m_EchOnePropItemCost != null)
            {
                LorvoNor.MsgItem.SendSingleEnchant(m_CurrLoc, m_EchOnePropItemCost.PropTypeId);
            }
        }
        else
        {
            int lingqi = m_PBEchInfo.cost_lq;
            Common.TConsumeFunction func = Common.TConsumeFunction.Enchant;
            bool bNoNotice = T3GameClient.Singleton<AffrimManager>.GetInstance().GetNoNoticeState(func);
            if (bNoNotice)
            {
                if (m_CurrLoc == null)
                {
                    return;
                }
                LorvoNor.MsgItem.SendEnchantItem(m_CurrLoc, 1);
            }
            else
            {
                T3GameClient.Singleton<VItemManager>.GetInstance().WantConsume(func, lingqi, SendEnchant);
            }
        }
    }

    /// <summary>
    /// Sends the same request as the no-notice branch above, with a second argument of 1.
    /// OnReplaceEnchantClicked sends the same message with 2.
    /// </summary>
    void SendEnchant()
    {
        if (m_CurrLoc == null)
        {
            return;
        }
        LorvoNor.MsgItem.SendEnchantItem(m_CurrLoc, 1);
    }

    void OnReplaceEnchantClicked()
    {
        if (m_CurrLoc != null)
            LorvoNor.MsgItem.SendEnchantItem(m_CurrLoc, 2);
    }
    #endregion

    #region 附加洗练
    /// <summary>
    /// Flips the stored flag on each click. Turning it off just repaints. Turning it on repaints if
    /// the material slot already holds a sheet. Otherwise it picks the first entry in the current
    /// item's cost list whose material is in the bag, and OnSelectItemHandle repaints. If no listed
    /// material is owned, nothing is selected and nothing is repainted.
    /// </summary>
    void OnClickHighBox()
    {
        m_IsHighCheck = !m_IsHighCheck;

        if (!m_IsHighCheck)
        {
            PlushInfo();
        }
        else
        {
            if (mHighExpendUIItem == null)
            {
                return;
            }

            //默认被选中后，默认找到包裹的里的无副本限制的洗练材料
            BellaZo.ItemSheet itemSheet = mHighExpendUIItem.GetSheet();
            if (itemSheet != null)
            {
                PlushInfo();
            }
            else
            {
                if (m_CurrLoc == null)
                {
                    return;
                }

                BellaZo.ItemSheet tmpItemSheet = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemSheet(m_CurrLoc);
                if (tmpItemSheet == null)
                {
                    return;
                }

                BellaZo.DfnItemEnchantOneCost m2Sitem = tmpItemSheet.GetItemEnchantOneCost();
                if (m2Sitem == null || m2Sitem.CostList == null)
                {
                    return;
                }
             
                //去除带副本的洗练限制
                List<BellaZo.DfnEnchantOneCost> m2sNameList = GetEnchantOneCostList(m2Sitem);
                if (m2sNameList == null || m2sNameList.Count <= 0)
                {
                    return;
                }

                int nCount = 0;
                for (int i = 0; i < m2sNameList.Count; i++)
                {
                    if (m2sNameList[i] == null)
                    {
                        continue;
                    }

                    //设置默认类型
                    //洗练不可以设置
                    nCount = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemCount(m2sNameList[i].CostItem, TItemAssemble.enBagEquip);
                    // Example: entries A, B and C with bag counts 0, 2 and 5 select B and stop.
                    if (nCount > 0)
                    {
                        OnSelectItemHandle(m2sNameList[i]);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    ///BUG0019823: 更换角色时，锻造界面的附加的锻造类型，显示还是上一个角色的道具
    ///上次保存的信息，如果没有选择附加，界面必须显示上次选择的物品。
    ///判断上次装备信息，选择附加信息
    /// </summary>
    void SetDefaultHighExpendItem(ZentaRix.ELastEnchantType type)
    {
        // Checks the add-on box and picks the cost entry matching last_type: ChongZhu selects
        // PropTypeId 1, JingLian selects 2 and XiLing selects 3. The box stays checked even when
        // the sheet, the cost list or a matching entry is missing; in that case no material is
        // selected and nothing is repainted.
        if (m_CurrLoc == null)
        {
            return;
        }

        if (type == ZentaRix.ELastEnchantType.Enchant_None|| type == ZentaRix.ELastEnchantType.Enchant_XiLian)
        {
            return;
        }

        // The box and the flag are set together, so the next toggle in OnClickHighBox starts from
        // the same state.
        if (m_HighBox != null)
        {
            m_HighBox.isChecked = true;
        }
        m_IsHighCheck = true;

        BellaZo.ItemSheet tmpItemSheet = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemSheet(m_CurrLoc);
        if (tmpItemSheet == null)
        {
            return;
        }

        BellaZo.DfnItemEnchantOneCost m2Sitem = tmpItemSheet.GetItemEnchantOneCost();
        if (m2Sitem == null || m2Sitem.CostList == null)
        {
            return;
        }


        List<BellaZo.DfnEnchantOneCost> m2sNameList = GetEnchantOneCostList(m2Sitem);
        if (m2sNameList == null || m2sNameList.Count <= 0)
        {
            return;
        }


        //包裹中是否有材料
        if (type == ZentaRix.ELastEnchantType.Enchant_ChongZhu)
        {
            for (int i = 0; i < m2sNameList.Count; i++)
            {
                if (m2sNameList[i] == null)
                {
                    continue;
                }

                if (m2sNameList[i].PropTypeId == 1)
                {
                    OnSelectItemHandle(m2sNameList[i]);
                    break;
                }
            }

        }
        else if(type == ZentaRix.ELastEnchantType.Enchant_JingLian)
        {
            for (int i = 0; i < m2sNameList.Count; i++)
            {
                if (m2sNameList[i] == null)
                {
                    continue;
                }

                if (m2sNameList[i].PropTypeId == 2)
                {
                   
                    OnSelectItemHandle(m2sNameList[i]);
                    break;
                }
            }
           
        }
        else if (type == ZentaRix.ELastEnchantType.Enchant_XiLing)
        {
            for (int i = 0; i < m2sNameList.Count; i++)
            {
                if (m2sNameList[i] == null)
                {
                    continue;
                }

                if (m2sNameList[i].PropTypeId == 3)
                {
                    OnSelectItemHandle(m2sNameList[i]);
                    break;
                }
            }
            
        }
    }

    /// <summary>
    /// Builds the materials the chooser may offer. It takes every CostList entry whose CostItem
    /// equals one of the three names in xyjClient.Setting. It then adds LockDfnEnchantOneCost and
    /// UnLockDfnEnchantOneCost when their CostItem also matches and no entry with the same
    /// PropTypeId is already listed. It returns null when the input, its CostList or
    /// xyjClient.Setting is null, and the list may come back empty.
    /// </summary>
    List<BellaZo.DfnEnchantOneCost> GetEnchantOneCostList(BellaZo.DfnItemEnchantOneCost m2Sitem)
    {
        if(m2Sitem==null||m2Sitem.CostList==null|| xyjClient.Setting ==null)
        {
            return null;
        }

        List<BellaZo.DfnEnchantOneCost> m2sNameList = new List<BellaZo.DfnEnchantOneCost>();
        for (int i = 0; i < m2Sitem.CostList.Length; i++)
        {
            if (m2Sitem.CostList[i] == null)
            {
                continue;
            }

            if (m2Sitem.CostList[i].CostItem == xyjClient.Setting.LockDfnEnchantOneName
                || m2Sitem.CostList[i].CostItem == xyjClient.Setting.UnLockDfnEnchantOneName
                || m2Sitem.CostList[i].CostItem == xyjClient.Setting.ValueDfnEnchantOneName)
            {
                // Duplicates already inside CostList are all kept. Only the two extra entries
                // below are checked for duplicates.
                m2sNameList.Add(m2Sitem.CostList[i]);
            }
        }

        if (m2Sitem.LockDfnEnchantOneCost != null)
        {
            // Example: CostList yields PropTypeIds 1 and 3, and LockDfnEnchantOneCost has
            // PropTypeId 1, so it is not added again.
            bool bFind = false;
            for (int i = 0; i < m2sNameList.Count; i++)
            {
                if (m2sNameList[i] == null)
                {
                    continue;
                }

                if (m2sNameList[i].PropTypeId == m2Sitem.LockDfnEnchantOneCost.PropTypeId)
                {
                    bFind = true;
                    break;
                }
            }

            if (!bFind)
            {
                if (m2Sitem.LockDfnEnchantOneCost.CostItem == xyjClient.Setting.LockDfnEnchantOneName
                || m2Sitem.LockDfnEnchantOneCost.CostItem == xyjClient.Setting.UnLockDfnEnchantOneName
                || m2Sitem.LockDfnEnchantOneCost.CostItem == xyjClient.Setting.ValueDfnEnchantOneName)
                {
                    m2sNameList.Add(m2Sitem.LockDfnEnchantOneCost);
                }
            }
        }

        if (m2Sitem.UnLockDfnEnchantOneCost != null)
        {
            bool bFind = false;
            for (int i = 0; i < m2sNameList.Count; i++)
            {
                if (m2sNameList[i] == null)
                {
                    continue;
                }

                if (m2sNameList[i].PropTypeId == m2Sitem.UnLockDfnEnchantOneCost.PropTypeId)
                {
                    bFind = true;
                    break;
                }
            }

            if (!bFind)
            {
                if (m2Sitem.UnLockDfnEnchantOneCost.CostItem == xyjClient.Setting.LockDfnEnchantOneName
                || m2Sitem.UnLockDfnEnchantOneCost.CostItem == xyjClient.Setting.UnLockDfnEnchantOneName
                || m2Sitem.UnLockDfnEnchantOneCost.CostItem == xyjClient.Setting.ValueDfnEnchantOneName)
                {
                    m2sNameList.Add(m2Sitem.UnLockDfnEnchantOneCost);
                }
            }
        }

        return m2sNameList;
    }

    /// <summary>
    /// Opens the shared selection window for the current item's materials and does nothing when no
    /// item or no list is available. The candidate list and the current choice are put on
    /// CommonSelectManager before InitSelectInfo and ShowWindow. The player's pick comes back
    /// through OnSelectItemHandle.
    /// </summary>
    void OnClickHighExpendItem(UIGameItemEx2 currentSelect)
    {
        if (m_CurrLoc == null)
        {
            return;
        }

        BellaZo.ItemSheet tmpItemSheet = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemSheet(m_CurrLoc);
        if (tmpItemSheet == null)
        {
            return;
        }

        BellaZo.DfnItemEnchantOneCost m2Sitem = tmpItemSheet.GetItemEnchantOneCost();
        if (m2Sitem == null || m2Sitem.CostList == null)
        {
            return;
        }

        List<BellaZo.DfnEnchantOneCost> m2sNameList = GetEnchantOneCostList(m2Sitem);
        if (m2sNameList == null || m2sNameList.Count <= 0)
        {
            return;
        }

        //插件化面板接口调整
        T3GameClient.Singleton<CommonSelectManager>.GetInstance().mDfnEnchantOneCostList = m2sNameList;
        T3GameClient.Singleton<CommonSelectManager>.GetInstance().mCurrDfnEnchantOneCost = m_EchOnePropItemCost;
        T3GameClient.Singleton<CommonSelectManager>.GetInstance().InitSelectInfo(CommonSelectType.CSTEnchantOneCostItem,OnSelectItemHandle);
        GameUIManager.instance.ShowWindow("skill_select_panel", true);
    }

    /// <summary>
    /// 附加洗练选择材料
    /// </summary>
    /// <param name="param"></param>
    void OnSelectItemHandle(object param = null)
    {
        // Called by the chooser, OnClickHighBox, SetDefaultHighExpendItem and FlushAllEnchantInfo.
        // The selection is stored before the sheet lookup, so a material with no sheet still
        // becomes the choice but is neither drawn nor repainted.
        if (param == null)
        {
            return;
        }

        m_EchOnePropItemCost = param as BellaZo.DfnEnchantOneCost;
        if (m_EchOnePropItemCost == null)
        {
            return;
        }

        BellaZo.ItemSheet tmpItemSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(m_EchOnePropItemCost.CostItem);
        if (tmpItemSheet == null)
        {
            return;
        }

        int nCount = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemCount(m_EchOnePropItemCost.CostItem, TItemAssemble.enBagEquip);
        if (mHighExpendUIItem != null)
        {
            // Draws the material with the count held in the bag and the count one enchant
            // requires.
            mHighExpendUIItem.SetSheet(tmpItemSheet, nCount, m_EchOnePropItemCost.CostCount);
        }


        // PropTypeId is cast straight to TEchOneType, so the cost table's ids and the enum values
        // must line up.
        m_TEchOneType = (TEchOneType)m_EchOnePropItemCost.PropTypeId;

        PlushInfo();
    }

    /// <summary>
    /// Closes every current-row effect. Then, only with the add-on on, it plays effects on the rows
    /// the chosen type affects. Example with a lock count of 2, three current properties and five
    /// effects: ET_EchLock plays effects 0-1, ET_EchUnLock plays effect 2, ET_EchValue plays 0-2,
    /// and the rest stay closed.
    /// </summary>
    void SetCurEffect()
    {
        if (m_CurEffect == null)
        {
            return;
        }

        for (int i = 0; i < m_CurEffect.Length; i++)
        {
            if (m_CurEffect[i] == null)
            {
                continue;
            }
            m_CurEffect[i].OnClose();
        }

        if (!m_IsHighCheck)
        {
            return;
        }
    
        if (m_CurEffect == null || m_CurrLoc == null || m_PBEchInfo == null || m_PBEchInfo.pro_cur == null || m_PBEchInfo.pro_cur.properties == null || m_TEchOneType == TEchOneType.ET_None)
        {
            return;
        }

        BellaZo.ItemSheet itemSheet = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemSheet(m_CurrLoc);
        if (itemSheet == null)
        {
            return;
        }
        int lockCount = Common.ItemCommonConf.GetAddPrpLockCount(itemSheet.ItemClass); //三种跳转类型洗练的锁定属性的条数

        switch (m_TEchOneType)
        {
            case TEchOneType.ET_EchLock://重铸
                
                for (int i = 0; i < lockCount; i++)
                {
                    // Rows below the lock count are played only where a current property exists.
                    // Example: a lock count of 2 with one property plays effect 0 only.
                    if (i >= m_PBEchInfo.pro_cur.properties.Count || i >= m_CurEffect.Length || m_CurEffect[i] == null)
                    {
                        continue;
                    }

                    m_CurEffect[i].OnPlay(-1);
                }
                // Closes the rows past the lock count again. They were already closed by the first
                // loop.
                if (m_CurEffect.Length > lockCount)
                {
                    for (int i = lockCount; i < m_CurEffect.Length; i++)
                    {
                        if (m_CurEffect[i] == null)
                        {
                            continue;
                        }
                        m_CurEffect[i].OnClose();
                    }
                }


                break;
            case TEchOneType.ET_EchUnLock://精炼
                for (int i = 0; i < lockCount; i++)
                {
                    if (i >= m_PBEchInfo.pro_cur.properties.Count || i >= m_CurEffect.Length || m_CurEffect[i] == null)
                    {
                        continue;
                    }

                    m_CurEffect[i].OnClose();
                }

                // Only rows between the lock count and the property count play. Example: a lock
                // count of 2 with four properties plays effects 2 and 3.
                if (m_PBEchInfo.pro_cur.properties.Count>lockCount)
                {
                    for (int i = lockCount; i < m_PBEchInfo.pro_cur.properties.Count; i++)
                    {
                        if (i >= m_CurEffect.Length || m_CurEffect[i] == null)
                        {
                            continue;
                        }

                        m_CurEffect[i].OnPlay(-1);
                    }
                }
                if (m_CurEffect.Length > m_PBEchInfo.pro_cur.properties.Count)
                {
                    for (int i = m_PBEchInfo.pro_cur.properties.Count; i < m_CurEffect.Length; i++)
                    {
                        if (m_CurEffect[i] == null)
                        {
                            continue;
                        }
                        m_CurEffect[i].OnClose();
                    }
                }
                break;
            case TEchOneType.ET_EchValue://洗炼效果提升
                for (int i = 0; i < m_PBEchInfo.pro_cur.properties.Count; i++)
                {
                    if (i >= m_CurEffect.Length || m_CurEffect[i] == null)
                    {
                        continue;
                    }

                    m_CurEffect[i].OnPlay(-1);
                }
                break;
        }
    }

    /// <summary>
    /// Closes all next-row effects. With the add-on on, it compares current and next rows index by
    /// index on funcMode, funcType, value and quality. Only the first row that differs plays an
    /// effect, because the loop returns after it. Example: rows 0 and 1 equal and row 2 with a
    /// changed value plays effect 2 only.
    /// </summary>
    void SetNextEffect()
    {
        if (m_NextEffect == null)
        {
            return;
        }

        for (int i = 0; i < m_NextEffect.Length; i++)
        {
            if (m_NextEffect[i] == null)
            {
                continue;
            }
            m_NextEffect[i].OnClose();
        }

        if (!m_IsHighCheck)
        {
            return;
        }

        if (m_NextEffect == null || m_CurrLoc == null || m_PBEchInfo == null || m_PBEchInfo.pro_cur == null || m_PBEchInfo.pro_cur.properties == null || m_PBEchInfo.pro_ech == null || m_PBEchInfo.pro_ech.properties == null || m_TEchOneType == TEchOneType.ET_None)
        {
            return;
        }

        // The loop is bounded by the current list. Rows beyond the next list, and null rows on
        // either side, are skipped.
        int count = m_PBEchInfo.pro_cur.properties.Count;
        for (int i = 0; i < count; i++)
        {

            if (i >= m_PBEchInfo.pro_cur.properties.Count || i >= m_PBEchInfo.pro_ech.properties.Count)
            {
                continue;
            }
            if (m_PBEchInfo.pro_cur.properties[i] == null || m_PBEchInfo.pro_ech.properties[i] == null)
            {
                continue;
            }



            if (m_PBEchInfo.pro_cur.properties[i].funcMode != m_PBEchInfo.pro_ech.properties[i].funcMode
                || m_PBEchInfo.pro_cur.properties[i].funcType != m_PBEchInfo.pro_ech.properties[i].funcType
                || m_PBEchInfo.pro_cur.properties[i].value != m_PBEchInfo.pro_ech.properties[i].value
                || m_PBEchInfo.pro_cur.properties[i].quality != m_PBEchInfo.pro_ech.properties[i].quality)
            {
                if (i < m_NextEffect.Length && m_NextEffect[i] != null)
                {
                    m_NextEffect[i].OnPlay(-1);
                }
                return;
            }
        }
    }

    #endregion

    #region 事件处理
    /// <summary>
    /// Reads the clicked location from parameter 0, makes it current and requests its enchant info.
    /// The panel repaints when the reply arrives in OnReceiveEcchantOneInfoResponse, not here.
    /// </summary>
    void OnItemClick(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }

        INVENTORY.TInvLocation inv = null;
        eve.GetParameter<INVENTORY.TInvLocation>(ref inv,0);
        if (inv == null)
        {
            return;
        }

        if (inv!=null)
        {
            m_CurrLoc = inv;
            LorvoNor.MsgItem.SendEnchantInfoItem(m_CurrLoc);
        }
    }

    void UpdateEquipList(ClientEvent eve)
    {
        // The event payload is ignored. The list is rebuilt with the saved filter, and
        // PushEquipList then tries to keep the current item selected.
        PushEquipListByType(m_PopListSelect);
    }


    void OnReceiveEcchantOneInfoResponse(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        ZentaRix.PBMsgEchInfoResponse response = eve.GetParameter<ZentaRix.PBMsgEchInfoResponse>(0);
        if (response == null || response.ech_info == null)
        {
            return;
        }

        // ret_code 1 is treated as success. Any other code is shown through MessageCodeMgr as its
        // string, and the stored info stays unchanged.
        if (response.ret_code == 1)
        {
            m_PBEchInfo = response.ech_info;
            FlushAllEnchantInfo(Common.EchType.enEchInfo);
        }
        else
        {
            T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
        }
    }

    void OnReceiveReplaceEchOneResponse(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        // ech_info is not checked before it is stored. A null ech_info stops at
        // FlushAllEnchantInfo's null check, so nothing repaints.
        ZentaRix.PBMsgEchResponse response = eve.GetParameter<ZentaRix.PBMsgEchResponse>(0);
        if (response == null)
        {
            return;
        }

        if (response.ret_code == 1)
        {
            m_PBEchInfo = response.ech_info;
            FlushAllEnchantInfo(Common.EchType.enReplace);
        }
        else
        {
            T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
        }
    }

    void OnReceiveEchOneResponse(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        ZentaRix.PBMsgEchOneResponse response = eve.GetParameter<ZentaRix.PBMsgEchOneResponse>(0);
        if (response == null || response.ech_info == null)
        {
            return;
        }

        // On success it shows the BAPTIZE_SUCCESS message before repainting with the new info. On
        // failure the stored info and the screen stay as they were.
        if (response.ret_code == 1)
        {
            m_PBEchInfo = response.ech_info;
            T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage("BAPTIZE_SUCCESS");

            FlushAllEnchantInfo(Common.EchType.enEnchant);
        }
        else
        {
            T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
            return;
        }
    }

    #endregion
}
