/*
 * Drives a panel with three tabs (exchange, resolve and collection book) for magic weapons; Awake
 * finds the tabs, lists, slots and buttons under "Anchor/Collect", hides the collection tab and
 * registers six client event handlers that OnRemove unregisters. Resolving runs through the static
 * m_FoodIds array. A selection arrives in PetSwallowManager.mSelSwallowList, OnResolveSelected
 * copies those ids into free slots and fills the slot widgets, and FlushResolveReward rebuilds the
 * preview of cost and rewards. OnClickResolveBtn sends the ids to the server, asking for
 * confirmation first for high-level or valuable weapons. OnResolvePetResult then empties the slots
 * and rebuilds the candidate list, which the popup can filter by item class.
 */
using UnityEngine;
using Common;
using BellaZo;
using System.Collections.Generic;
using T3GameClient;
using GalsaTix;
using ZentaRix;
using System;

public class CFabaoCollect : GameUIPanelBase {
    /// <summary>
    /// Sizes both m_FoodIds and m_MagicItem, so slot index i in one array always matches slot
    /// widget i in the other.
    /// </summary>
    private const int MAGIC_NUM = 8;       //每页显示的数量

    /// <summary>
    /// The values double as tab indices: Awake stores each index in the tab's data,
    /// OnClickDetailTab casts it back, and ECount sizes m_Tabs.
    /// </summary>
    enum EColloctType
    {
        EExChange = 0,
        EReslove = 1,
        EColloct = 2,

        ECount = 3,
    }

    private UIPopupList m_List;
    private ExUIListViewTest m_Listview;                    //左面板，图鉴列表
    private ExUIListViewTest m_ExListview;                  //兑换列表，暂时调用左面板的普通列表算了
    private GameObject  mTips1      =   null;
    private GameObject  mTips2      =   null;
    private GameObject  mLabel1     =   null;
    private GameObject  mLabel2     =   null;
    private GameObject  mImg2       =   null;
    private GameObject  mImg3       =   null;
    private UILabel     mLabel3     =   null;
    private UILabel     mLabel4     =   null;
    private ExUIListViewTest m_ReListview;                  //右侧面板，分解列表

    #region 炼器
    /// <summary>
    /// Static, so it is shared by every instance of this panel; zero marks an empty slot and any
    /// other value is a magic weapon id that OnRealResolve sends as is.
    /// </summary>
    static public ulong[] m_FoodIds = new ulong[MAGIC_NUM];                               //灵宠祭祀列表
    /// <summary>
    /// OnChangeEquipType indexes this dictionary with the popup's current text, so that text must
    /// equal one of the keys or the indexer throws KeyNotFoundException.
    /// </summary>
    private Dictionary<string, TItemClass> m_PopupDataList = new Dictionary<string, TItemClass>();      //附灵类型popup
    /// <summary>
    /// Stays UnKnown until the popup changes; FlushMagicWeaponPanel treats UnKnown and
    /// default(TItemClass) as showing every weapon instead of m_CurList.
    /// </summary>
    private TItemClass m_PopListSelect = TItemClass.UnKnown;                                          //当前popup选项
    #endregion

    private ExUITab[] m_Tabs = new ExUITab[(int)EColloctType.ECount];       //标签
    private ResolveMagic[] m_MagicItem = new ResolveMagic[MAGIC_NUM];

    private List<SelectUnit> m_SelectUnitList = new List<SelectUnit>();
    private List<PBMsgItemQuantity> m_ShowRewardItemList = new List<PBMsgItemQuantity>();
    /// <summary>
    /// The filtered subset built by PushEquipListByType, shown by FlushMagicWeaponPanel only while
    /// a filter class is selected.
    /// </summary>
    private List<SelectUnit> m_CurList = new List<SelectUnit>();

    /// <summary>
    /// Finds child objects by fixed paths under "Anchor/Collect"; if that root is missing, nothing
    /// is wired and no event handlers are registered.
    /// </summary>
    private void Awake()
    {
        GameObject goItemRoot = ObjectCommon.GetChild(gameObject, "Anchor/Collect");
        if (null == goItemRoot)
        {
            Debug.LogError("can't find win obj in Collect");
            return;
        }

        // Tab i is paired with panel object "p" + i as its relateObject and carries i as its data
        // for OnClickDetailTab.
        for (int idx = 0; idx < (int)EColloctType.ECount; ++idx)
        {
            m_Tabs[idx] = ObjectCommon.GetChildExUITab(goItemRoot, "Tab" + idx);
            if (null != m_Tabs[idx])
            {
                m_Tabs[idx].OnClickHandler = OnClickDetailTab;

                GameObject goTemp = ObjectCommon.GetChild(goItemRoot, "p" + idx);
                if (null != goTemp)
                {
                    m_Tabs[idx].relateObject = goTemp;
                }
                m_Tabs[idx].data = idx;

                // Index 2 is EColloct, so the collection tab is hidden although its handler and
                // panel are still wired.
                if (idx == 2)
                {
                    m_Tabs[idx].gameObject.SetActive(false);
                }
            }
        }

        m_ExListview    = ObjectCommon.GetChildComponent<ExUIListViewTest>(goItemRoot, "p0/List/sv/ExUIGrid/ExUIDragPanelContents/lv1");     //灵宠兑换
        m_Listview      = ObjectCommon.GetChildComponent<ExUIListViewTest>(goItemRoot, "p2/List/sv/ExUIGrid/ExUIDragPanelContents/lv1");     //灵宠图鉴
        mTips1          = ObjectCommon.GetChild(goItemRoot, "p1/Tip1");
        mTips2          = ObjectCommon.GetChild(goItemRoot, "p1/Tip2");
        mLabel1         = ObjectCommon.GetChild(goItemRoot, "p1/Label1");
        mLabel2         = ObjectCommon.GetChild(goItemRoot, "p1/Label2");
        mImg2           = ObjectCommon.GetChild(goItemRoot, "p1/Img2");
        mImg3           = ObjectCommon.GetChild(goItemRoot, "p1/Img3");
        mLabel3         = ObjectCommon.GetChildUILabel(goItemRoot, "p1/Label3");
        mLabel4         = ObjectCommon.GetChildUILabel(goItemRoot, "p1/Label4");

        UIButton uiBtn = ObjectCommon.GetChildUIButton(goItemRoot, "p1/Btn0");
        if (null != uiBtn)               //炼化
        {
            EventDelegate.Set(uiBtn.onClick, OnClickResolveBtn);
        }

        uiBtn = ObjectCommon.GetChildUIButton(goItemRoot, "p1/Btn2");
        if (null != uiBtn)               //点击绿化，选择绿色
        {
            EventDelegate.Set(uiBtn.onClick, OnClickGreenBtn);
        }

        uiBtn = ObjectCommon.GetChildUIButton(goItemRoot, "p1/Btn3");
        if (null != uiBtn)               //选择蓝色
        {
            EventDelegate.Set(uiBtn.onClick, OnClickBlueBtn);
        }

        m_List = ObjectCommon.GetChildComponent<UIPopupList>(goItemRoot, "p1/Popup List/Popup List");
        if (null != m_List)
        {
            if (null != m_List.itemData)
            {
                m_List.itemData.Clear();
            }
            // Sets the text shown before any choice; it is the same string used as the "all" key
            // below.
            m_List.value = StringManagerParser.instance().GetStaticStringVal("AllMagic");

            // Dictionary.Add throws on a duplicate key, so the five localized names must all
            // differ.
            m_PopupDataList.Clear();
            m_PopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("AllMagic"), TItemClass.White);
            m_PopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("GreenMagic"), TItemClass.Green);
            m_PopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("BlueMagic"), TItemClass.Blue);
            m_PopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("PurpleMagic"), TItemClass.Purple);
            m_PopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("OrangeMagic"), TItemClass.Orange);

            InitPopupListData(m_List, m_PopupDataList);

            // Add rather than Set, so this handler is appended to whatever onChange already holds.
            EventDelegate.Add(m_List.onChange, OnChangeEquipType);
        }

        m_ReListview = ObjectCommon.GetChildComponent<ExUIListViewTest>(goItemRoot, "p1/List/sv/ExUIGrid/ExUIDragPanelContents/lv1");

        // Binds slot widget i to child "it" + i, and zeroes the static ids so no selection carries
        // over from an earlier instance of the panel.
        for (int i = 0; i < MAGIC_NUM; ++i)
        {
            m_MagicItem[i] = new ResolveMagic();
            m_MagicItem[i].Init(ObjectCommon.GetChild(goItemRoot, "p1/P0/it" + i), i);
            m_FoodIds[i] = 0;
        }

        // Each registration here is matched by a RemoveProcessFunction call in OnRemove with the
        // same event id and handler.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEPetBookChange, OnPetBookChange);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEPetGroupTitleTips, OnPetGroupTitleTips);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEFlushDebrisInfo, OnDebrisChange);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GESelectResolvePet, OnResolveSelected);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEClearResolvePet, OnFlushReward);     //分解界面初始化
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEResolvePetResult, OnResolvePetResult);   //分解界面初始化
    }

    /// <summary>
    /// Replaces the popup items with the dictionary keys, each passed once more through
    /// GetStaticStringVal before it is added.
    /// </summary>
    private void InitPopupListData(UIPopupList popList, Dictionary<string, TItemClass> dict)
    {
        popList.items.Clear();
        foreach (string key in dict.Keys)
        {
            popList.items.Add(StringManagerParser.instance().GetStaticStringVal(key));
        }
    }

    //按灵宠附灵类型筛选
    private void OnChangeEquipType()
    {
        if (null != m_List)
        {
            // Throws if the popup text is not a key of m_PopupDataList.
            TItemClass magicType = m_PopupDataList[m_List.value];
            m_PopListSelect = magicType;
            // The filter is remembered in m_PopListSelect so that later calls to
            // FlushMagicWeaponPanel keep using it.
            PushEquipListByType(m_PopListSelect);
        }
    }

    //按灵宠类型重新Push
    private void PushEquipListByType(TItemClass type)
    {
        // Cleared before the early return, so an empty source leaves m_CurList empty; that early
        // return also skips FlushMagicWeaponPanel, so the displayed list is not rebuilt in that
        // case.
        m_CurList.Clear();

        List<SelectUnit> listSelectPetUnit = Singleton<MagicWeaponManager>.GetInstance().GetSelectMagicWeaponList();
        if (null == listSelectPetUnit || listSelectPetUnit.Count == 0)
            return;

        for (int idx = 0; idx < listSelectPetUnit.Count; idx++)
        {
            if (null == listSelectPetUnit[idx])
                continue;

            MagicWeapon temp = Singleton<MagicWeaponManager>.GetInstance().GetMagicWeapnById(listSelectPetUnit[idx].mPetId);
            if (temp == null)
                continue;

            MagicWeaponSheet pmagicWeaponSheet = temp.GetSheet();
            if (null == pmagicWeaponSheet)
                continue;

            // Keeps only weapons whose sheet class equals the chosen one; for example, Blue keeps
            // blue weapons only, and nothing passes while type is default(TItemClass).
            if (type != default(TItemClass) && type == pmagicWeaponSheet.GetClass())
            {
                m_CurList.Add(listSelectPetUnit[idx]);
            }
        }

        FlushMagicWeaponPanel();
    }

    /// <summary>
    /// Empties the exchange list, drops widget references, clears the lists and arrays, and
    /// unregisters the six handlers added in Awake.
    /// </summary>
    public override void OnRemove()
    {
        if (m_ExListview != null)
        {
            m_ExListview.Clear();
        }
        m_ExListview = null;

        mTips1      = null;
        mTips2      = null;
        mLabel1     = null;
        mLabel2     = null;
        mImg2       = null;
        mImg3       = null;
        mLabel3     = null;
        mLabel4     = null;

        m_ReListview = null;

        m_CurList.Clear();
        m_ShowRewardItemList.Clear();
        m_SelectUnitList.Clear();
        System.Array.Clear(m_MagicItem, 0, MAGIC_NUM);
        System.Array.Clear(m_Tabs, 0, (int)EColloctType.ECount);

        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GESelectResolvePet, OnResolveSelected);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEPetBookChange, OnPetBookChange);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEPetGroupTitleTips, OnPetGroupTitleTips);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEFlushDebrisInfo, OnDebrisChange);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEClearResolvePet, OnFlushReward);     //分解界面初始化
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEResolvePetResult, OnResolvePetResult);   //分解界面初始化
    }
    /// <summary>
    /// Marks the resolve tab as pressed, so the panel opens on the resolve page.
    /// </summary>
    public override void OnShow(System.Object showParam = null)
    {
        if (null != m_Tabs[(int)EColloctType.EReslove])
            m_Tabs[(int)EColloctType.EReslove].pressed = true;
    }

    public override void OnClose()
    {

    }

    void OnClickDetailTab(ExUIWidget sender)
    {
        if (null == sender)
        {
            return;
        }

        // sender.data holds the index stored in Awake, so the tabs map to EExChange, EReslove and
        // EColloct in order.
        switch ((EColloctType)sender.data)
        {
            case EColloctType.EExChange:
                {
                    // FlushPanel builds the list right away from the local exchange sheet, and
                    // OnDebrisChange, bound to GEFlushDebrisInfo, rebuilds it again whenever that
                    // event fires.
                    LorvoNor.MsgMagicWeapon.SendMagicWeaponDebrisInfo();     //灵瞳兑换

                    FlushPanel();
                }
                break;
            case EColloctType.EReslove:
                {
                    //进入分解界面
                    FlushMagicWeaponPanel();
                }
                break;
            case EColloctType.EColloct:
                {
                    //图鉴现在分为“灵宠套装”、“武魂图鉴”两部分
                    //灵宠处理如下
                    //灵宠套装图鉴刷新
                    Singleton<PetBookManager>.GetInstance().SendPetBookRequest();
                    // Builds the group rows from the current config at once; OnPetBookChange
                    // refreshes those rows in place when GEPetBookChange fires.
                    FlushGroupPet();
                }
                break;
            default:
                break;
        }
    }

    void OnPetBookChange(ClientEvent eve)
    {
        FlushBookPanel();
        OnFlushGroupPet();
    }

    /// <summary>
    /// Reads the first event parameter as a sheet name and shows the title's property text as a
    /// tooltip; it does nothing without a parameter or when the sheet is not a TitleSheet with
    /// title info.
    /// </summary>
    void OnPetGroupTitleTips(ClientEvent evt)
    {
        if (null == evt || evt.GetParametersCout() < 1)
        {
            return;
        }

        string key = String.Empty;
        evt.GetParameter<string>(ref key, 0);

        TitleSheet currentTitle = Singleton<SheetManager>.GetInstance().GetSheetByName(key) as TitleSheet;
        if (null == currentTitle || null == currentTitle.GetTitleInfo())
        {
            return;
        }

        GameUITooltip.ShowELabelTooltip(currentTitle.GetTitleInfo().TitlePropertyDes);
    }

    void FlushBookPanel()
    {
    }

    /// <summary>
    /// Shows the item sheet tooltip for an item widget, doing nothing when the widget or its sheet
    /// is null.
    /// </summary>
    private void OnButtonTipClicked(UIGameItemEx2 current)
    {
        if(current == null)
            return;

        ItemSheet Sheet = current.GetSheet();
        if (Sheet == null)
            return;

        Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(Sheet, ShowTipsType.STT_ItemSheet);
    }

    /// <summary>
    /// Rebuilds the book list with one UIMagicWeaponGroup row per non-null config entry; it returns
    /// before clearing when the config or the list view is null, which leaves the old rows on
    /// screen.
    /// </summary>
    void FlushGroupPet()
    {
        //重新按类型区分灵宠书
        List<PetBookGroup> vBookConfig =  Singleton<PetBookManager>.GetInstance().PetBookConfig;
        if (null == vBookConfig)
        {
            return;
        }

        if (null == m_Listview)
        {
            return;
        }
        m_Listview.Clear();

        for (int idx = 0; idx < vBookConfig.Count; ++idx)
        {
            if (null == vBookConfig[idx])
            {
                continue;
            }

            UIMagicWeaponGroup pPetGroup = m_Listview.AddElmToList<UIMagicWeaponGroup>();

            if (null == pPetGroup)
            {
                continue;
            }

            pPetGroup.SetPetGroupInfo(vBookConfig[idx]);       
        }
    }

    /// <summary>
    /// 但集群刷新时
    /// </summary>
    void OnFlushGroupPet()
    {
        if (null == m_Listview)
        {
            return;
        }

        // Updates existing rows by slot index without creating or removing any, so it only
        // reflects changes after FlushGroupPet has built the rows.
        for (int idx = 0; idx < m_Listview.GetCount(); ++idx)
        {
            UIMagicWeaponGroup pMagicWeaponGroup = m_Listview.GetElmBySlot(idx) as UIMagicWeaponGroup;
            if (null == pMagicWeaponGroup)
            {
                continue;
            }
            
            pMagicWeaponGroup.Flush(); 
        }
    }

    /// <summary>
    /// Rebuilds the exchange list with one UIExchangeWeapon per entry, in sheet index order; a null
    /// sheet leaves the current rows untouched.
    /// </summary>
    void FlushPanel()
    {
        ExchangeSheetList pExchangeSheet = Singleton<PetBagManager>.GetInstance().GetMagicExchangeSheet();

        if (pExchangeSheet == null)
            return;

        if (null == m_ExListview)
        {
            return;
        }
        m_ExListview.Clear();

        int iCount = pExchangeSheet.GetExchangePetCount();

        for (int idx = 0; idx < iCount; ++idx)
        {
            UIExchangeWeapon pExchangeWeapon = m_ExListview.AddElmToList<UIExchangeWeapon>();
            if (null != pExchangeWeapon)
            {
                pExchangeWeapon.FlushItem(pExchangeSheet.GetItemSheet(idx));
            }
        }
    }

    void OnDebrisChange(ClientEvent eve)
    {
        //左下角Btn
        FlushPanel();
    }

    #region 法宝分解功能
    /// <summary>
    /// A nonzero slot counts as selected even when its weapon lookup fails, so such a slot still
    /// leads to a send.
    /// </summary>
    void OnClickResolveBtn()
    {
        bool hasSelect = false;
        for (int i = 0; i < m_FoodIds.Length; ++i)
        {
            ulong selectId = m_FoodIds[i];
            if (selectId == 0)
                continue;

            hasSelect = true;

            MagicWeapon magicWeapon = Singleton<MagicWeaponManager>.GetInstance().GetMagicWeapnById(selectId);
            if (magicWeapon == null)
                continue;

            // The first slot at or above HighLevel, or with quality at or above ValuableItem,
            // opens the affirm panel with OnRealResolve as its callback and returns without
            // sending; with no such slot the ids are sent at once, and with all slots zero nothing
            // happens.
            if (magicWeapon.GetLevel() >= xyjClient.Setting.HighLevel || (int)magicWeapon.GetQuality() >= xyjClient.Setting.ValuableItem)
            {
                Singleton<AffrimManager>.GetInstance().OnAffirmed = OnRealResolve;
                Singleton<AffrimManager>.GetInstance().WarningWords = StringManagerParser.instance().GetStaticStringVal("warning_pet_resolve");
                GameUIManager.instance.ShowWindow("affirm_panel");
                return;
            }
        }

        if (hasSelect)
        {
            OnRealResolve();
        }
    }

    void OnRealResolve()
    {
        // Sends the whole MAGIC_NUM-element array, empty zero slots included.
        LorvoNor.MsgMagicWeapon.SendResolvePet(m_FoodIds);
    }

    /// <summary>
    /// Replaces the shared selection in PetSwallowManager with the green weapons from the active
    /// list, then calls OnResolveSelected directly, which does not read its event argument.
    /// </summary>
    void OnClickGreenBtn()
    {
        m_SelectUnitList = Singleton<MagicWeaponManager>.GetInstance().GetSelectActiveMagicWeaponList();

        if (m_SelectUnitList == null || m_SelectUnitList.Count < 1)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("NO_FOUND_MAGICGREEN");
            return;
        }

        // A new list is assigned before filtering, so any earlier pending selection is dropped.
        Singleton<PetSwallowManager>.GetInstance().mSelSwallowList = new List<SelectUnit>();

        for (int idx = 0; idx < m_SelectUnitList.Count; idx++)
        {
            if (null == m_SelectUnitList[idx])
                continue;

            MagicWeapon temp = Singleton<MagicWeaponManager>.GetInstance().GetMagicWeapnById(m_SelectUnitList[idx].mPetId);

            if (null == temp)
                continue;

            MagicWeaponSheet pmagicWeaponSheet = temp.GetSheet();
            if (null == pmagicWeaponSheet)
                continue;

            if (pmagicWeaponSheet.GetClass() == TItemClass.Green)
            {
                Singleton<PetSwallowManager>.GetInstance().mSelSwallowList.Add(m_SelectUnitList[idx]);
            }
        }
        OnResolveSelected(null);
    }

    /// <summary>
    /// Same flow as OnClickGreenBtn, but it keeps blue weapons and shows a different message when
    /// the active list is empty.
    /// </summary>
    void OnClickBlueBtn()
    {
        m_SelectUnitList = Singleton<MagicWeaponManager>.GetInstance().GetSelectActiveMagicWeaponList();

        if (m_SelectUnitList == null || m_SelectUnitList.Count < 1)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("NO_FOUND_MAGICBLUE");
            return;
        }

        Singleton<PetSwallowManager>.GetInstance().mSelSwallowList = new List<SelectUnit>();

        for (int idx = 0; idx < m_SelectUnitList.Count; idx++)
        {
            if (null == m_SelectUnitList[idx])
                continue;

            MagicWeapon temp = Singleton<MagicWeaponManager>.GetInstance().GetMagicWeapnById(m_SelectUnitList[idx].mPetId);

            if (null == temp)
                continue;

            MagicWeaponSheet pmagicWeaponSheet = temp.GetSheet();
            if (null == pmagicWeaponSheet)
                continue;

            if (pmagicWeaponSheet.GetClass() == TItemClass.Blue)
            {
                Singleton<PetSwallowManager>.GetInstance().mSelSwallowList.Add(m_SelectUnitList[idx]);
            }
        }
        OnResolveSelected(null);
    }

    /// <summary>
    /// 选择了分解的对象
    /// </summary>
    /// <param name="eve"></param>
    void OnResolveSelected(ClientEvent eve)
    {
        // Also handles GESelectResolvePet, so the manager's shared list is the single input for
        // both the event path and the colour buttons.
        if (m_MagicItem == null) 
            return;

        List<SelectUnit> seletSelect = Singleton<PetSwallowManager>.GetInstance().mSelSwallowList;

        if (seletSelect == null)
            return;

        foreach (SelectUnit unit in seletSelect)
        {
            if (unit == null)
                continue;

            // Each selected id goes into the first zero slot; for example, with slots 0 and 2
            // filled, three new ids land in slots 1, 3 and 4, and ids beyond the free slots are
            // dropped.
            for (int idx = 0; idx < m_FoodIds.Length; ++idx)
            {
                if (m_FoodIds[idx] == 0)
                {
                    m_FoodIds[idx] = unit.mPetId;
                    break;
                }
            }
        }

        // Syncs each widget with its id; a slot whose widget is null is forced back to zero so it
        // cannot be sent.
        for (int i = 0; i < MAGIC_NUM; ++i)
        {
            if (m_MagicItem[i] == null)
            {
                m_FoodIds[i] = 0;
                continue;
            }

            if (m_FoodIds[i] == 0)
            {
                m_MagicItem[i].Clear();
            }
            else
            {
                m_MagicItem[i].FillData(m_FoodIds[i]);
            }
        }

        FlushResolveReward();
        // Emptied after use so the same units are not placed again on the next call.
        Singleton<PetSwallowManager>.GetInstance().mSelSwallowList.Clear();
    }

    /// <summary>
    /// 移除分解对象时刷新界面
    /// </summary>
    /// <param name="eve"></param>
    void OnFlushReward(ClientEvent eve)
    {
        FlushResolveReward();
    }

    /// <summary>
    /// Runs on GEResolvePetResult: empties every slot, recomputes the preview for the empty slots,
    /// then rebuilds the candidate list.
    /// </summary>
    void OnResolvePetResult(ClientEvent eve)
    {
        Clear();
        FlushResolveReward();
        FlushMagicWeaponPanel();    //分解成功后重新刷新界面
    }

    /// <summary>
    /// 刷新灵宠分解列表
    /// </summary>
    void FlushMagicWeaponPanel()        
    {
        // With no filter it shows every weapon from the manager and, when there are none, clears
        // the slots and returns; with a filter it shows m_CurList, which PushEquipListByType
        // rebuilt last.
        if (m_PopListSelect == TItemClass.UnKnown || m_PopListSelect == default(TItemClass))
        {
            List<SelectUnit> list = Singleton<MagicWeaponManager>.GetInstance().GetSelectMagicWeaponList();
            if (list == null || list.Count == 0)
            {
                Clear();
                return;
            }

            if (m_ReListview == null)
                return;

            m_ReListview.Clear();

            int iCount = list.Count;
            for (int idx = 0; idx < iCount; ++idx)
            {
                ResolvedMagic pResolvedMagic = m_ReListview.AddElmToList<ResolvedMagic>();
                if (null != pResolvedMagic)
                {
                    pResolvedMagic.SetValue(list[idx]);
                }
            }
        }
        else
        {
            //重新筛选
            if (null == m_ReListview)
                return;

            m_ReListview.Clear();

            if (m_CurList == null || m_CurList.Count == 0)
                return;

            int iCount = m_CurList.Count;
            for (int idx = 0; idx < iCount; ++idx)
            {
                ResolvedMagic pResolvedMagic = m_ReListview.AddElmToList<ResolvedMagic>();
                if (null != pResolvedMagic)
                {
                    pResolvedMagic.SetValue(m_CurList[idx]);
                }
            }
        }

        //假设有数据，刷新界面
        RefreshResolve(true);
    }

    /// <summary>
    /// True shows the two tip objects and hides the labels, images, reward count and cost; false
    /// does the reverse, which is how FlushResolveReward reveals the preview.
    /// </summary>
    void RefreshResolve(bool state)
    {
        if (null != mTips1)
        {
            mTips1.SetActive(state);
        }
        if (null != mTips2)
        {
            mTips2.SetActive(state);
        }
        if (null != mLabel1)
        {
            mLabel1.SetActive(!state);
        }
        if (null != mLabel2)
        {
            mLabel2.SetActive(!state);
        }
        if (null != mImg2)
        {
            mImg2.SetActive(!state);
        }
        if (null != mImg3)
        {
            mImg3.SetActive(!state);
        }
        if (null != mLabel3)
        {
            mLabel3.gameObject.SetActive(!state);
        }
        if (null != mLabel4)
        {
            mLabel4.gameObject.SetActive(!state);
        }
    }

    /// <summary>
    /// Expects every m_MagicItem entry to be non-null; it resets every widget and id and switches
    /// back to the tip view.
    /// </summary>
    void Clear()
    {
        for (int i = 0; i < m_MagicItem.Length; ++i)
        {
            m_MagicItem[i].Clear();
            m_FoodIds[i] = 0;
        }

        RefreshResolve(true);
    }

    /// <summary>
    /// Rebuilds the preview from the nonzero slots: it builds the merged reward list, sums each
    /// weapon's resolve cost and totals the reward counts.
    /// </summary>
    void FlushResolveReward()
    {
        if (m_ShowRewardItemList == null)
            m_ShowRewardItemList = new List<PBMsgItemQuantity>();
        m_ShowRewardItemList.Clear();

        //刷新显示
        RefreshResolve(false);

        for (int idx = 0; idx < m_FoodIds.Length; ++idx)
        {
            if (m_FoodIds[idx] == 0)
                continue;

            AddItemToRewardList(m_FoodIds[idx]);
        }

        //刷新分解物品列表
        //刷新分解价格
        int costs = 0;

        // Example: two weapons with resolve costs 100 and 250 give 350; with 300 unbound money the
        // label turns red.
        for (int i = 0; i < m_FoodIds.Length; ++i)
        {
            if (m_FoodIds[i] == 0)
                continue;
            MagicWeapon magicWeapon = Singleton<MagicWeaponManager>.GetInstance().GetMagicWeapnById(m_FoodIds[i]);
            if (magicWeapon == null)
                continue;
            MagicWeaponSheet magicWeaponSheet = magicWeapon.GetSheet();
            if (magicWeaponSheet == null)
                continue;
            costs += magicWeaponSheet.GetResolveCost();
        }

        int CurrMoney = Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_MONEY);            //当前拥有的银两
        if (costs <= CurrMoney)
        {
            if (null != mLabel4)
            {
                mLabel4.text = costs.ToString();
            }
        }
        else
        {
            if (null != mLabel4)
            {
                mLabel4.text = costs.ToString();
                mLabel4.color = Color.red;
            }
        }

        //刷新分解出来的经验道具个数
        int getNum = 0;
        // The total counts every reward kind, experience items included; for example, 3 of one
        // item plus 2 experience items shows 5.
        for (int i = 0; i < m_ShowRewardItemList.Count; ++i)
        {
            if (m_ShowRewardItemList[i] == null)
                continue;
            getNum += m_ShowRewardItemList[i].count;
        }

        if (null != mLabel3)
        {
            mLabel3.text = getNum.ToString();
        }
    }

    /// <summary>
    /// Adds one weapon's rewards to m_ShowRewardItemList, merging entries with the same sheet_id.
    /// It returns false when a lookup fails or when experience or the item's swallow value is not
    /// positive, and true otherwise.
    /// </summary>
    bool AddItemToRewardList(UInt64 petId)
    {
        if (petId == 0 || m_ShowRewardItemList == null)
            return false;

        MagicWeapon magicWeapon = Singleton<MagicWeaponManager>.GetInstance().GetMagicWeapnById(petId);
        if (magicWeapon == null)
            return false;

        MagicWeaponSheet magicWeaponSheet = magicWeapon.GetSheet();
        if (magicWeaponSheet == null)
            return false;

        //奖励物品
        string rewardItem = magicWeaponSheet.GetResolveItemTable();
        ItemListSheet rewardItemList = Singleton<SheetManager>.GetInstance().GetItemListSheet(rewardItem);
        if (rewardItemList == null)
            return false;

        DfnRewardItem[] dfnItem = rewardItemList.GetItemList();
        if (dfnItem == null)
            return false;

        for (int i = 0; i < dfnItem.Length; ++i)
        {
            ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(dfnItem[i].Item);
            if (itemSheet == null)
                continue;
            PBMsgItemQuantity quantity = new PBMsgItemQuantity();
            quantity.count = dfnItem[i].Count;
            quantity.sheet_id = itemSheet.sheetID.ID;
			
			// Set when an entry with the same sheet_id already exists and its count was increased;
			// a new entry is added only when no match was found.
			var isNew = false;
			
			for(int j = 0; j < m_ShowRewardItemList.Count; ++j)
			{
				if (quantity.sheet_id == m_ShowRewardItemList[j].sheet_id)
				{
					m_ShowRewardItemList[j].count += dfnItem[i].Count;
					isNew = true;
					break;
				}
			}
			if (!isNew)
			m_ShowRewardItemList.Add(quantity);
        }

        //经验道具奖励
        long exp = magicWeapon.GetToTalExp();

        // Experience is shown as a count of the item set by PetExpItemSheet, each worth
        // mSwallowExp.
        ItemSheet magicExp = Singleton<SheetManager>.GetInstance().GetItemSheet(xyjClient.Setting.PetExpItemSheet);
        if (magicExp == null)
            return false;
			
		if(magicExp.mSwallowExp <= 0 || exp <= 0)
		{
			return false;
		}
		
        // Integer division truncates: 2500 experience at 1000 per item gives 2 items and drops the
        // remainder of 500, and 800 gives 0, which returns true without adding an entry.
        int count = (int)(exp / magicExp.mSwallowExp);
        if (count <= 0)
            return true;

        PBMsgItemQuantity pExp = new PBMsgItemQuantity();
        pExp.sheet_id = magicExp.sheetID.ID;
        pExp.count = count;
		
		for(int j = 0; j < m_ShowRewardItemList.Count; ++j)
		{
			if (pExp.sheet_id == m_ShowRewardItemList[j].sheet_id)
			{
				m_ShowRewardItemList[j].count += pExp.count;
				return true;
			}
		}
		m_ShowRewardItemList.Add(pExp);
        return true;
    }
    #endregion
}
