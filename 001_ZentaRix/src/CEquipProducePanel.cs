/*
 * Runs the forging panel: a rouleau tab, an equipment tab and an atlas tab each fill a left-hand
 * list, and OnEquipProduceItemChanged routes the chosen inventory location to one of three
 * Set…ProduceInfo methods by item type. Those methods look up a combine recipe and fill the
 * target, designer, legacy and material slots. Two of them also ask the server for legacy costs.
 * Server replies reach the handlers registered in SetEventListen, which update costs or clear
 * state and rebuild the current tab. Clear resets the per-selection fields together, while the
 * static mIsUnBind filters bound items everywhere.
 */
using System.Collections.Generic;
using System;
using ZentaRix;
using UnityEngine;
using Common;

using T3GameClient;
using LorvoNor;
using BellaZo;
using GalsaTix;

class CEquipProducePanel : GameUIPanelBase
{
    /// <summary>
    /// The three tabs drive m_CurEquipProduceType, which picks which list OnShow, OnBindClicked and
    /// the reply handlers rebuild.
    /// </summary>
    public ExUITab m_RouleauTab;        //卷轴锻造标签
    public ExUITab m_EquipTab;          //装备锻造标签
    public ExUITab m_AtlasTab;          //图鉴锻造

    public ExUICheckbox m_BindCheckbox;     //拆绑

    public UIButton m_HelpBtn;          //帮助按钮

    /// <summary>
    /// Besides filtering the lists, this flag is passed to every GetItemCount call here and to
    /// SendComponse, and its negation is the last argument of SendComposePropRequest.
    /// </summary>
    public static bool mIsUnBind = false;   //拆绑状态  false:未拆绑   true:拆绑

    //-----------roulette and equip------------------
    public GameObject m_Window;         //装备或卷轴锻造  左侧装备列表窗口
    public UIListView m_EquipList;      //装备   或  装备设计图  列表
    public GameObject m_Tips;           //提示
    /// <summary>
    /// Slot i shows material i of the current recipe; slots at or beyond the recipe's material
    /// count are hidden by FlushMaterials.
    /// </summary>
    public GameObject[] m_MaterialObj;  //材料

    public GameObject           m_DesignerObj;      //将产生什么装备
    public GameObject           m_LegacyObj;       //将消耗的装备
    public GameObject           m_TargetObj;

    /// <summary>
    /// Parallel to m_MaterialObj: an entry stays null where the matching object is null, so every
    /// loop over it skips nulls.
    /// </summary>
    private UIGameItemEx2[] mUIMaterialItem;
    public UIButton m_ComposeBtn;       //锻造按钮
    public UIButton m_QuickComposeBtn;  //装备设计图专用 快速锻造 按钮

    public UILabel m_ComposeTips;        //你的装备已强化至顶级 提示
    public GameObject m_ComposeExpend;          //一键锻造 右下方 花费区域
    public GameObject m_ComposeExpendYuanbao;   //一键锻造 花费元宝  整区域

    /// <summary>
    /// The designer, legacy and target widgets are created in OnReflectionInit only when their
    /// GameObjects are assigned, so each use checks for null first.
    /// </summary>
    private UIGameItemEx2 mUIDesignerItem;
    private UIGameItemEx2 mUILegacyItem;
    private UIGameItemEx2 mUITargetItem;
    public ExUICheckbox m_Checkbox;
    public UILabel m_MoneyValue;
    public UILabel m_YuanbaoValue; 

    //----------------------Atlas-----------------------
    public GameObject m_Window2;        //图鉴锻造  左侧装备图鉴列表窗口
    public UIListView m_AtlasList;      //装备图鉴  列表

    public UIPopupList m_AtlasLevelPop; //级数筛选
    public UIPopupList m_AtlasClassPop; //品阶筛选
    /// <summary>
    /// Index into EquipAtlasManager's sift list; it is used for indexing only after a check that it
    /// lies in [0, Count).
    /// </summary>
    private int m_AtlasLevelPopSelect;  //当前选中的筛选信息 级数
    private Common.TItemClass m_AtlasClassPopSelect = TItemClass.Purple;        //当前选中的筛选信息 品阶
    /// <summary>
    /// Keys are localized display strings that become the popup items; the change handler maps the
    /// selected text back through this table, so every popup item must be a key.
    /// </summary>
    private Dictionary<string, Common.TItemClass> mAtlasClassPopDataList = new Dictionary<string, Common.TItemClass>();
    /// <summary>
    /// Maps each sift item's name to its position in the sift list; Dictionary.Add throws if two
    /// sift items share a name.
    /// </summary>
    private Dictionary<string, int> mAtlasLevelPopDataList = new Dictionary<string, int>();
    /// <summary>
    /// Row to select when the atlas list is rebuilt; OnEquipProduceAtlasChanged updates it and
    /// GetRollbackdata saves it.
    /// </summary>
    private int m_AtlasDefautSelect;    //默认锻造装备

    public UIPopupList m_AtlasOccupationPop;    //职业  筛选
    private EquipOccupationType m_AtlasOccupationSelect = EquipOccupationType.EOT_MyOccupation;     //当前选中的筛选信息 职业
    private Dictionary<string, EquipOccupationType> mAtlasOccupationPopDataList = new Dictionary<string, EquipOccupationType>();
    //-------------------------------------------------

    private bool mIsLegacy = false;
    /// <summary>
    /// Yuanbao cost of the current compose; when it is above zero OnClickComposeBtn routes through
    /// WantConsume instead of sending directly.
    /// </summary>
    private int mCostDiamond = 0;

    /// <summary>
    /// Recipe for the current selection; null means no recipe was found, in which case the compose
    /// button is hidden.
    /// </summary>
    private T3GameClient.CombineInfo mCurCombineInfo = null;
    private INVENTORY.TInvLocation mLegacyLoc = null;
    private INVENTORY.TInvLocation mDesignerLoc = null;
    /// <summary>
    /// Last compose-info reply with ret_code 1; it stays null until one arrives and again after
    /// each Clear.
    /// </summary>
    private ZentaRix.PBMsgCombineInfoResponse mCombineInfoResponse = null;

    /// <summary>
    /// Static and rebuilt by both list builders, so row i of m_EquipList corresponds to
    /// m_LocationList[i]; the selection code depends on that match.
    /// </summary>
    public static List<INVENTORY.TInvLocation> m_LocationList;
    /// <summary>
    /// Last location chosen in the list; Clear leaves it intact so a rebuild can reselect the same
    /// inventory slot.
    /// </summary>
    private INVENTORY.TInvLocation m_CurrLoc;

    /// <summary>
    /// Holder reused between GetRollbackdata and OnShow to carry the tab and filter choices across
    /// reopenings.
    /// </summary>
    private EquipProduceData m_EquipProduceData;

    private EquipProduceType m_CurEquipProduceType = EquipProduceType.ETP_Equip;     //装备制作筛选

    /// <summary>
    /// Binds the item widgets and click handlers, then fills the popups. If the atlas manager has
    /// no sift list, the method returns after the class popup, which skips the level and occupation
    /// popups, the bind checkbox, the help button and hiding the quick compose button.
    /// </summary>
    public override void OnReflectionInit()
    {
        base.OnStart();
        if (m_Tips != null) m_Tips.SetActive(false);
        if (m_DesignerObj != null)
        {
            // Reuses an existing UIGameItemEx2 or adds one, so each slot ends up with a single
            // widget to drive.
            if (m_DesignerObj.GetComponent<UIGameItemEx2>() == null) m_DesignerObj.AddComponent<UIGameItemEx2>();
            mUIDesignerItem = m_DesignerObj.GetComponent<UIGameItemEx2>();
            mUIDesignerItem.SetOnClicked(OnDesignerClicked);
        }
        if (m_LegacyObj != null)
        {
            if (m_LegacyObj.GetComponent<UIGameItemEx2>() == null) m_LegacyObj.AddComponent<UIGameItemEx2>();
            mUILegacyItem = m_LegacyObj.GetComponent<UIGameItemEx2>();
            mUILegacyItem.SetOnClicked(OnLegacyClicked);
        }
        if (m_TargetObj != null)
        {
            if (m_TargetObj.GetComponent<UIGameItemEx2>() == null) m_TargetObj.AddComponent<UIGameItemEx2>();
            mUITargetItem = m_TargetObj.GetComponent<UIGameItemEx2>();
        }
        if (m_MaterialObj != null)
        {
            mUIMaterialItem = new UIGameItemEx2[m_MaterialObj.Length];
            for (int i = 0; i < m_MaterialObj.Length; i++)
            {
                if (m_MaterialObj[i] == null) continue;
                if (m_MaterialObj[i].GetComponent<UIGameItemEx2>() == null) m_MaterialObj[i].AddComponent<UIGameItemEx2>();
                mUIMaterialItem[i] = m_MaterialObj[i].GetComponent<UIGameItemEx2>();
                mUIMaterialItem[i].SetOnClicked(OnMaterialClicked);
            }
        }
        if (m_Checkbox != null)
        {
            // The legacy checkbox starts unchecked to match mIsLegacy's initial false.
            m_Checkbox.isChecked = false;
            m_Checkbox.onClickEvent = OnSelectLegacyClicked;
        }
        if (m_ComposeExpendYuanbao != null)
        {
            m_ComposeExpendYuanbao.SetActive(false);
        }

        // Cleared before Add because Dictionary.Add throws on a duplicate key if initialization
        // runs again.
        mAtlasClassPopDataList.Clear();
        mAtlasClassPopDataList.Add(StringManagerParser.instance().GetStaticStringVal("PurpleEquip"), TItemClass.Purple);
        mAtlasClassPopDataList.Add(StringManagerParser.instance().GetStaticStringVal("OrangeEquip"), TItemClass.Orange);
        mAtlasClassPopDataList.Add(StringManagerParser.instance().GetStaticStringVal("ShengEquip"), TItemClass.Sheng);
        mAtlasClassPopDataList.Add(StringManagerParser.instance().GetStaticStringVal("ShenEquip"), TItemClass.Shen);
        if (m_AtlasClassPop != null)
        {
            IniAtlasClassPopListData(m_AtlasClassPop, this.mAtlasClassPopDataList);

            // The handler is registered before the value is assigned on the next line.
            EventDelegate.Add(m_AtlasClassPop.onChange, OnChangeAtlasClassType);
            m_AtlasClassPop.value = StringManagerParser.instance().GetStaticStringVal("PurpleEquip");
        }

        //Atlas
        if (T3GameClient.Singleton<EquipAtlasManager>.GetInstance().m_EquipAtlasSiftItemList == null) return;
        mAtlasLevelPopDataList.Clear();
        for (int i = 0; i < T3GameClient.Singleton<EquipAtlasManager>.GetInstance().m_EquipAtlasSiftItemList.Count; i++)
        {
            if (T3GameClient.Singleton<EquipAtlasManager>.GetInstance().m_EquipAtlasSiftItemList[i] == null) continue;
            // Null entries are skipped but positions are kept, so a sift list [A, null, C] yields
            // {A:0, C:2} and each value still indexes the original list.
            mAtlasLevelPopDataList.Add(T3GameClient.Singleton<EquipAtlasManager>.GetInstance().m_EquipAtlasSiftItemList[i].m_Name, i);
        }
        if (m_AtlasClassPop != null)
        {
            IniAtlasLevelPopListData(m_AtlasLevelPop, this.mAtlasLevelPopDataList);
            EventDelegate.Add(m_AtlasLevelPop.onChange, OnChangeAtlasLevelType);
        }
        mAtlasOccupationPopDataList.Clear();
        mAtlasOccupationPopDataList.Add(StringManagerParser.instance().GetStaticStringVal("AllOccupation"), EquipOccupationType.EOT_AllOccupation);
        mAtlasOccupationPopDataList.Add(StringManagerParser.instance().GetStaticStringVal("MyOccupation"), EquipOccupationType.EOT_MyOccupation);
        mAtlasOccupationPopDataList.Add(StringManagerParser.instance().GetStaticStringVal("TianMen"), EquipOccupationType.EOT_TianMen);
        mAtlasOccupationPopDataList.Add(StringManagerParser.instance().GetStaticStringVal("BaiCao"), EquipOccupationType.EOT_BaiCao);
        mAtlasOccupationPopDataList.Add(StringManagerParser.instance().GetStaticStringVal("MiaoYin"), EquipOccupationType.EOT_MiaoYin);
        mAtlasOccupationPopDataList.Add(StringManagerParser.instance().GetStaticStringVal("LingYun"), EquipOccupationType.EOT_LingYun);
        if (m_AtlasClassPop != null)
        {
            IniAtlasOccupationPopListData(m_AtlasOccupationPop, this.mAtlasOccupationPopDataList);
            EventDelegate.Add(m_AtlasOccupationPop.onChange, OnChangeAtlasOccupationType);
            m_AtlasOccupationPop.value = StringManagerParser.instance().GetStaticStringVal("MyOccupation");
        }
        // The manager picks its default level first; this panel copies that index and applies it
        // to the popup only when it is within range.
        T3GameClient.Singleton<EquipAtlasManager>.GetInstance().SetDefautLevelSelect();
        m_AtlasLevelPopSelect = T3GameClient.Singleton<EquipAtlasManager>.GetInstance().m_AtlasLevelPopSelect;
        if (m_AtlasLevelPopSelect < T3GameClient.Singleton<EquipAtlasManager>.GetInstance().m_EquipAtlasSiftItemList.Count && m_AtlasLevelPopSelect >= 0)
        {
            m_AtlasLevelPop.value = T3GameClient.Singleton<EquipAtlasManager>.GetInstance().m_EquipAtlasSiftItemList[m_AtlasLevelPopSelect].m_Name;
        }

        if (m_BindCheckbox != null)
        {
            // Restored from the static flag, so a choice made in an earlier session carries over.
            m_BindCheckbox.isChecked = mIsUnBind;
            m_BindCheckbox.onClickEvent = OnBindClicked;
        }

        if (m_HelpBtn != null)
        {
            EventDelegate.Set(m_HelpBtn.onClick, OnClickHelpBtn);
        }

        if (m_QuickComposeBtn != null)
        {
            // Stays hidden until SetItemProduceInfo shows it for an item-designer selection.
            m_QuickComposeBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Replaces the popup's items with the dictionary keys. The items are display strings, and the
    /// change handler turns them back into enum values through the same dictionary. The two methods
    /// below do the same for the level and occupation tables.
    /// </summary>
    void IniAtlasClassPopListData(UIPopupList popList, Dictionary<string, Common.TItemClass> dict)
    {
        popList.items.Clear();
        foreach (string key in dict.Keys)
        {
            popList.items.Add(key);
        }
    }

    void IniAtlasLevelPopListData(UIPopupList popList, Dictionary<string, int> dict)
    {
        popList.items.Clear();
        foreach (string key in dict.Keys)
        {
            popList.items.Add(key);
        }
    }

    void IniAtlasOccupationPopListData(UIPopupList popList, Dictionary<string, EquipOccupationType> dict)
    {
        popList.items.Clear();
        foreach (string key in dict.Keys)
        {
            popList.items.Add(key);
        }
    }

    /// <summary>
    /// A non-null showParam replaces the stored data; with null, the holder saved by
    /// GetRollbackdata is reused if there is one. The saved fields are copied back, then the
    /// matching tab is pressed and its list is built or its popups are set.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        if (showParam != null)
        {
            m_EquipProduceData = showParam as EquipProduceData;
        }
        if (m_EquipProduceData != null)
        {
            m_CurEquipProduceType = m_EquipProduceData.m_CurEquipProduceType;
            m_CurrLoc = m_EquipProduceData.m_CurrLoc;
            m_AtlasLevelPopSelect = m_EquipProduceData.m_AtlasLevelPopSelect;
            m_AtlasClassPopSelect = m_EquipProduceData.m_AtlasClassPopSelect;
            m_AtlasDefautSelect = m_EquipProduceData.m_AtlasDefautSelect;
            m_AtlasOccupationSelect = m_EquipProduceData.m_AtlasOccupationPopSelect;
        }

        switch (m_CurEquipProduceType)
        {
            case EquipProduceType.ETP_Rouleau:
                if (m_RouleauTab != null)
                {
                    m_RouleauTab.pressed = true;
                }
                PlushRouleauList();
                break;
            case EquipProduceType.ETP_Equip:
                if (m_EquipTab != null)
                {
                    m_EquipTab.pressed = true;
                }
                PlushEquipList();
                break;
            case EquipProduceType.ETP__Atlas:
                if (m_AtlasTab != null) m_AtlasTab.pressed = true;
                // Only the four listed classes reset the popup text; any other saved class leaves
                // the popup showing its current value.
                switch (m_AtlasClassPopSelect)
                {
                    case TItemClass.Green:
                        m_AtlasClassPop.value = StringManagerParser.instance().GetStaticStringVal("GreenEquip");
                        break;
                    case TItemClass.Blue:
                        m_AtlasClassPop.value = StringManagerParser.instance().GetStaticStringVal("BlueEquip");
                        break;
                    case TItemClass.Purple:
                        m_AtlasClassPop.value = StringManagerParser.instance().GetStaticStringVal("PurpleEquip");
                        break;
                    case TItemClass.Orange:
                        m_AtlasClassPop.value = StringManagerParser.instance().GetStaticStringVal("OrangeEquip");
                        break;
                    default:
                        break;
                }
                switch (m_AtlasOccupationSelect)
                {
                    case EquipOccupationType.EOT_AllOccupation:
                        m_AtlasOccupationPop.value = StringManagerParser.instance().GetStaticStringVal("AllOccupation");
                        break;
                    case EquipOccupationType.EOT_MyOccupation:
                        m_AtlasOccupationPop.value = StringManagerParser.instance().GetStaticStringVal("MyOccupation");
                        break;
                    case EquipOccupationType.EOT_TianMen:
                        m_AtlasOccupationPop.value = StringManagerParser.instance().GetStaticStringVal("TianMen");
                        break;
                    case EquipOccupationType.EOT_BaiCao:
                        m_AtlasOccupationPop.value = StringManagerParser.instance().GetStaticStringVal("BaiCao");
                        break;
                    case EquipOccupationType.EOT_MiaoYin:
                        m_AtlasOccupationPop.value = StringManagerParser.instance().GetStaticStringVal("MiaoYin");
                        break;
                    case EquipOccupationType.EOT_LingYun:
                        m_AtlasOccupationPop.value = StringManagerParser.instance().GetStaticStringVal("LingYun");
                        break;
                    case EquipOccupationType.EOT_DianCang:
                        m_AtlasOccupationPop.value = StringManagerParser.instance().GetStaticStringVal("DianCang");
                        break;
                    case EquipOccupationType.EOT_QiXia:
                        m_AtlasOccupationPop.value = StringManagerParser.instance().GetStaticStringVal("XiXia");
                        break;
                    default:
                        break;
                }
                // The same range check as in initialization guards the index into the sift list.
                if ((m_AtlasLevelPopSelect < T3GameClient.Singleton<EquipAtlasManager>.GetInstance().m_EquipAtlasSiftItemList.Count) && m_AtlasLevelPopSelect >= 0)
                {
                    m_AtlasLevelPop.value = T3GameClient.Singleton<EquipAtlasManager>.GetInstance().m_EquipAtlasSiftItemList[m_AtlasLevelPopSelect].m_Name;
                }
                break;
            default:
                break;
        }
        // Subscribing after the list is built means events raised during the build are not handled
        // here.
        SetEventListen(true);
    }

    /// <summary>
    /// Unsubscribes; because SetEventListen tracks its state, closing twice or closing before
    /// showing does nothing extra.
    /// </summary>
    public override void OnClose()
    {
        SetEventListen(false);
    }

    /// <summary>
    /// Drops references to scene objects and clears each widget. Array.Clear zeroes the material
    /// entries but keeps the array length.
    /// </summary>
    public override void OnRemove()
    {
        m_RouleauTab = null;
        m_EquipTab = null;
        m_AtlasTab = null;
        m_Window = null;
        m_EquipList = null;
        m_Tips = null;
        m_MaterialObj = null;
        m_DesignerObj = null;
        m_LegacyObj = null;
        m_TargetObj = null;
        for (int i = 0; i < mUIMaterialItem.Length; i++)
        {
            if (mUIMaterialItem[i] == null) continue;
            mUIMaterialItem[i].Clear();
        }
        Array.Clear(mUIMaterialItem, 0, mUIMaterialItem.Length);
        m_ComposeBtn = null;
        m_QuickComposeBtn = null;
        m_ComposeTips = null;
        m_ComposeExpend = null;
        if (mUIDesignerItem != null) mUIDesignerItem.Clear();
        mUIDesignerItem = null;
        if (mUILegacyItem != null) mUILegacyItem.Clear();
        mUILegacyItem = null;
        if (mUITargetItem != null) mUITargetItem.Clear();
        mUITargetItem = null;
        m_Checkbox = null;
        m_MoneyValue = null;

        m_Window2 = null;
        m_AtlasList = null;
        m_AtlasLevelPop = null;
        m_AtlasClassPop = null;
    }

    /// <summary>
    /// Writes the current tab, location and filter choices into the reused holder and returns it;
    /// OnShow reads the same fields back.
    /// </summary>
    public override void GetRollbackdata(ref object data)
    {
        if (m_EquipProduceData == null)
        {
            m_EquipProduceData = new EquipProduceData();
        }
        m_EquipProduceData.m_CurEquipProduceType = m_CurEquipProduceType;
        m_EquipProduceData.m_CurrLoc = m_CurrLoc;
        m_EquipProduceData.m_AtlasLevelPopSelect = m_AtlasLevelPopSelect;
        m_EquipProduceData.m_AtlasClassPopSelect = m_AtlasClassPopSelect;
        m_EquipProduceData.m_AtlasOccupationPopSelect = m_AtlasOccupationSelect;
        m_EquipProduceData.m_AtlasDefautSelect = m_AtlasDefautSelect;
        data = m_EquipProduceData;
    }

    /// <summary>
    /// True while the six handlers are registered with ClientEventManager.
    /// </summary>
    bool mEveListen = false;
    /// <summary>
    /// Returns early when the requested state matches, so handlers are never added twice or removed
    /// when absent.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen) return;

        if (bListen)
        {
            // The six events cover item removal, compose success, compose-info replies, atlas and
            // item selection changes, and the item-designer compose result.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemRemove, OnEVEItemRemove);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEComposeSuccess, OnCombineResponse);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEComposeInfo, OnComposeInfoResponse);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEEquipProduceAtlasChanged, OnEquipProduceAtlasChanged);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEEquipProduceItemChanged, OnEquipProduceItemChanged);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemPropComRet, OnItemPropComRet);
            mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEItemRemove, OnEVEItemRemove);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEComposeSuccess, OnCombineResponse);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEComposeInfo, OnComposeInfoResponse);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEEquipProduceAtlasChanged, OnEquipProduceAtlasChanged);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEEquipProduceItemChanged, OnEquipProduceItemChanged);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEItemPropComRet, OnItemPropComRet);
            mEveListen = false;
        }
    }

    /// <summary>
    ///  ---------------------------------------------------------- 卷轴锻造 和 装备锻造 EquipList  -------------------------------
    /// </summary>
    private void PlushRouleauList()
    {
        // Shows the equipment window, hides the atlas window, clears the selection state, queries
        // bag items with the DesignerList filter, copies them into m_LocationList, sizes the list
        // and selects a row.
        if (m_Window != null)
        {
            m_Window.SetActive(true);
        }
        if (m_Window2 != null)
        {
            m_Window2.SetActive(false);
        }
        if (m_EquipList == null) return;

        Clear();

        PlayerInvManager.CItemFilterParam param = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DesignerList);
        List<INVENTORY.TInvLocation> list = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBag, null);
        // With no query result the empty-list tip is shown and nothing else changes.
        if (list == null)
        {
            if (m_Tips != null) m_Tips.SetActive(true);
            return;
        }

        if (m_LocationList == null) m_LocationList = new List<INVENTORY.TInvLocation>();
        m_LocationList.Clear();
        // In unbind mode, entries whose slot cannot be read or whose item is bound are dropped;
        // otherwise only null entries are dropped.
        if (mIsUnBind)
        {
            GameItemSlot slot = null;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == null) continue;
                slot = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(list[i]);
                if (slot == null) continue;
                if (slot.IsBind()) continue;
                m_LocationList.Add(list[i]);
            }
        }
        else
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == null) continue;
                m_LocationList.Add(list[i]);
            }
        }

        // The tip is visible exactly when no rows remain.
        if (m_LocationList.Count <= 0)
        {
            if (m_Tips != null)
            {
                m_Tips.SetActive(true);
            }
        }
        else
        {
            if (m_Tips != null)
            {
                m_Tips.SetActive(false);
            }
        }

        m_EquipList.Clear();
        int newCount = m_LocationList.Count;
        // Adds one row per location, so row indices line up with m_LocationList.
        m_EquipList.AddItem<CEquipProduceItem>(newCount);
        // The previous choice is matched by InvType and Slot rather than by reference, because the
        // locations come from a fresh query. A match scrolls to it and selects it; otherwise the
        // default rule applies.
        if (m_CurrLoc == null)
        {
            SetDefaultSeletIndex();
        }
        else
        {
            bool isExist = false;
            for (int i = 0; i < m_LocationList.Count; i++)
            {
                if (m_LocationList[i] == null) continue;
                if (m_LocationList[i].InvType == m_CurrLoc.InvType
                    && m_LocationList[i].Slot == m_CurrLoc.Slot)
                {
                    isExist = true;
                    m_EquipList.MoveTo(i, true);
                    m_EquipList.SetSelectByIndex(i);
                    break;
                }
            }

            if (!isExist)
            {
                SetDefaultSeletIndex();
            }
        }
    }

    /// <summary>
    /// Same flow as PlushRouleauList, but it uses the Vitalize filter over enBagEquip and always
    /// hides the tip, even for an empty list.
    /// </summary>
    private void PlushEquipList()
    {
        if (m_Window != null)
        {
            m_Window.SetActive(true);
        }
        if (m_Window2 != null)
        {
            m_Window2.SetActive(false);
        }
        if (m_Tips != null) m_Tips.SetActive(false);
        if (m_EquipList == null) return;

        Clear();

        PlayerInvManager.CItemFilterParam param = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.Vitalize);
        List<INVENTORY.TInvLocation> list = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBagEquip, null);
        if (list == null) return;

        if (m_LocationList == null) m_LocationList = new List<INVENTORY.TInvLocation>();
        m_LocationList.Clear();
        if (mIsUnBind)
        {
            GameItemSlot slot = null;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == null) continue;
                slot = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(list[i]);
                if (slot == null) continue;
                if (slot.IsBind()) continue;
                m_LocationList.Add(list[i]);
            }
        }
        else
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == null) continue;
                m_LocationList.Add(list[i]);
            }
        }

        m_EquipList.Clear();
        int newCount = m_LocationList.Count;
        m_EquipList.AddItem<CEquipProduceItem>(newCount);
        if (m_CurrLoc == null)
        {
            SetDefaultSeletIndex();
        }
        else
        {
            bool isExist = false;
            for (int i = 0; i < m_LocationList.Count; i++)
            {
                if (m_LocationList[i] == null) continue;
                if (m_LocationList[i].InvType == m_CurrLoc.InvType
                    && m_LocationList[i].Slot == m_CurrLoc.Slot)
                {
                    isExist = true;
                    m_EquipList.MoveTo(i, true);
                    m_EquipList.SetSelectByIndex(i);
                    break;
                }
            }

            if (!isExist)
            {
                SetDefaultSeletIndex();
            }
        }
    }

    //装备锻造界面  左侧装备列表  自动选择第一个的针对
    private void SetDefaultSeletIndex()
    {
        bool canProduce = false;
        int defaultSelectIndex = 0;
        for (int i = 0; i < m_LocationList.Count; i++)
        {
            if (m_LocationList[i] == null) continue;
            canProduce = T3GameClient.Singleton<EquipAtlasManager>.GetInstance().IsCanProduceByInvLocation(m_LocationList[i]);
            if (canProduce)
            {
                defaultSelectIndex = i;
                break;
            }
        }

        // canProduce is true after the loop only when the break fired, so defaultSelectIndex is
        // then the matching row.
        if (canProduce)
        {
            m_EquipList.MoveTo(defaultSelectIndex, true);
            m_EquipList.SetSelectByIndex(defaultSelectIndex);
        }
        else
        {
            bool isUpProduct = false;
            for (int i = 0; i < m_LocationList.Count; i++)
            {
                if (m_LocationList[i] == null) continue;
                isUpProduct = T3GameClient.Singleton<EquipAtlasManager>.GetInstance().IsCanUpProduceByInvLocation(m_LocationList[i]);
                if (isUpProduct)
                {
                    defaultSelectIndex = i;
                    break;
                }
            }

            if (isUpProduct)
            {
                m_EquipList.MoveTo(defaultSelectIndex, true);
                m_EquipList.SetSelectByIndex(defaultSelectIndex);
            }
            else
            {
                m_EquipList.MoveTo(0, true);
                m_EquipList.SetSelectByIndex(0);
            }
        }
    }

    // 设置装备制作信息
    private void SetEquipProduceInfo(INVENTORY.TInvLocation invLoc)
    {
        if (invLoc == null) return;
        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(invLoc);
        if (item == null || item.GetSheet() == null) return;
        BellaZo.ItemSheet itemSheet = item.GetSheet();
        // Set before the recipe lookup, so the legacy location stays set even when no recipe is
        // found.
        mLegacyLoc = invLoc;

        if (m_QuickComposeBtn != null)
        {
            m_QuickComposeBtn.gameObject.SetActive(false);
        }
        // Widgets are emptied before the lookup so a failed lookup leaves no icons from the
        // previous selection.
        if (mUITargetItem != null) mUITargetItem.Clear();
        if (mUILegacyItem != null) mUILegacyItem.Clear();
        if (mUIDesignerItem != null) mUIDesignerItem.Clear();
        if (mUIMaterialItem != null)
        {
            for (int i = 0; i < mUIMaterialItem.Length; i++)
            {
                if (mUIMaterialItem[i] == null) continue;
                mUIMaterialItem[i].Clear();
            }
        }

        //普通
        mCurCombineInfo = Singleton<ItemCombineListSheet2Manager>.GetInstance().GetCombineInfoByLegacy(itemSheet.sheetID.Name);
        // No recipe hides the compose button, cost area and target, shows the top-level tip and
        // message, and skips the server request.
        if (mCurCombineInfo == null)
        {
            if (m_ComposeBtn != null)
            {
                m_ComposeBtn.gameObject.SetActive(false);
            }

            if (m_ComposeTips != null) m_ComposeTips.gameObject.SetActive(true);
            if (m_ComposeExpend != null) m_ComposeExpend.gameObject.SetActive(false);
            if (m_TargetObj != null) m_TargetObj.gameObject.SetActive(false);
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("EquipIsUpTop");
            return;
        }
        if (m_ComposeBtn != null)
        {
            m_ComposeBtn.gameObject.SetActive(true);
        }
        if (m_ComposeTips != null) m_ComposeTips.gameObject.SetActive(false);
        if (m_ComposeExpend != null) m_ComposeExpend.gameObject.SetActive(true);
        if (m_TargetObj != null) m_TargetObj.gameObject.SetActive(true);
        INVENTORY.TInvLocation designerLoc = GetFitItem(mCurCombineInfo.Designer);
        // Called only for its side effect: mDesignerLoc becomes the first owned designer, or null
        // when none is owned.
        IsSameDesigner(designerLoc);
        Flush();
        // Runs after Flush, so the slots show first and the costs arrive later through
        // OnComposeInfoResponse.
        SendComposeInfoRequest();
    }

    /// <summary>
    /// For an item-designer selection, the recipe is found by the designer's own sheet name. The
    /// quick compose button is shown, and the slots and price are filled locally through PlushItem
    /// without a server request.
    /// </summary>
    private void SetItemProduceInfo(INVENTORY.TInvLocation invLoc)
    {
        if (invLoc == null) return;
        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(invLoc);
        if (item == null || item.GetSheet() == null) return;
        BellaZo.ItemSheet itemSheet = item.GetSheet();
        mDesignerLoc = invLoc;

        if (m_QuickComposeBtn != null)
        {
            m_QuickComposeBtn.gameObject.SetActive(true);
        }
        if (mUITargetItem != null) mUITargetItem.Clear();
        if (mUILegacyItem != null) mUILegacyItem.Clear();
        if (mUIDesignerItem != null) mUIDesignerItem.Clear();
        if (mUIMaterialItem != null)
        {
            for (int i = 0; i < mUIMaterialItem.Length; i++)
            {
                if (mUIMaterialItem[i] == null) continue;
                mUIMaterialItem[i].Clear();
            }
        }

        //普通
        mCurCombineInfo = Singleton<ItemCombineListSheet2Manager>.GetInstance().GetCombineInfo(itemSheet.sheetID.Name);
        if (mCurCombineInfo == null)
        {
            if (m_ComposeBtn != null)
            {
                m_ComposeBtn.gameObject.SetActive(false);
            }
            if (m_ComposeTips != null) m_ComposeTips.gameObject.SetActive(true);
            if (m_ComposeExpend != null) m_ComposeExpend.gameObject.SetActive(false);
            if (m_TargetObj != null) m_TargetObj.gameObject.SetActive(false);
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("EquipIsUpTop");
            return;
        }
        if (m_ComposeBtn != null)
        {
            m_ComposeBtn.gameObject.SetActive(true);
        }
        if (m_ComposeTips != null) m_ComposeTips.gameObject.SetActive(false);
        if (m_ComposeExpend != null) m_ComposeExpend.gameObject.SetActive(true);
        if (m_TargetObj != null) m_TargetObj.gameObject.SetActive(true);
        PlushItem();
    }

    // 设置装备制作信息
    private void SetDesignerProduceInfo(INVENTORY.TInvLocation invLoc)
    {
        if (invLoc == null) return;
        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(invLoc);
        if (item == null || item.GetSheet() == null) return;
        BellaZo.ItemSheet itemSheet = item.GetSheet();
        mDesignerLoc = invLoc;

        if (m_QuickComposeBtn != null)
        {
            m_QuickComposeBtn.gameObject.SetActive(false);
        }
        if (mUITargetItem != null) mUITargetItem.Clear();
        if (mUILegacyItem != null) mUILegacyItem.Clear();
        if (mUIDesignerItem != null) mUIDesignerItem.Clear();
        if (mUIMaterialItem != null)
        {
            for (int i = 0; i < mUIMaterialItem.Length; i++)
            {
                if (mUIMaterialItem[i] == null) continue;
                mUIMaterialItem[i].Clear();
            }
        }

        //普通
        mCurCombineInfo = Singleton<ItemCombineListSheet2Manager>.GetInstance().GetCombineInfo(itemSheet.sheetID.Name);
        if (mCurCombineInfo == null)
        {
            if (m_ComposeBtn != null)
            {
                m_ComposeBtn.gameObject.SetActive(false);
            }
            if (m_ComposeTips != null) m_ComposeTips.gameObject.SetActive(true);
            if (m_ComposeExpend != null) m_ComposeExpend.gameObject.SetActive(false);
            if (m_TargetObj != null) m_TargetObj.gameObject.SetActive(false);
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("EquipIsUpTop");
            return;
        }
        if (m_ComposeBtn != null)
        {
            m_ComposeBtn.gameObject.SetActive(true);
        }
        if (m_ComposeTips != null) m_ComposeTips.gameObject.SetActive(false);
        if (m_ComposeExpend != null) m_ComposeExpend.gameObject.SetActive(true);
        if (m_TargetObj != null) m_TargetObj.gameObject.SetActive(true);
        INVENTORY.TInvLocation legacyLoc = GetFitItem(mCurCombineInfo.Legacyitem);
        IsSameLegacy(legacyLoc);
        Flush();
        SendComposeInfoRequest();
    }

    /// <summary>
    /// Returns the first location that GetItemCount puts in the list for this sheet in enBagEquip
    /// under the unbind flag. An empty name or no owned copy gives null.
    /// </summary>
    private INVENTORY.TInvLocation GetFitItem(string sheetName)
    {
        if (string.IsNullOrEmpty(sheetName)) return null;
        List<INVENTORY.TInvLocation> list = null;
        Singleton<PlayerInvManager>.GetInstance().GetItemCount(sheetName, ref list, TItemAssemble.enBagEquip, mIsUnBind);
        if (list == null || list.Count <= 0) return null;
        return list[0];
    }

    /// <summary>
    /// Returns true when the argument == the current designer. Otherwise it stores the argument and
    /// returns false, so in both cases mDesignerLoc ends up matching the argument. IsSameLegacy
    /// does the same for mLegacyLoc.
    /// </summary>
    private bool IsSameDesigner(INVENTORY.TInvLocation tInvLoc)
    {
        if (mDesignerLoc == tInvLoc)
        {
            return true;
        }
        mDesignerLoc = tInvLoc;
        return false;
    }

    private bool IsSameLegacy(INVENTORY.TInvLocation tInvLoc)
    {
        if (mLegacyLoc == tInvLoc)
        {
            return true;
        }
        mLegacyLoc = tInvLoc;
        return false;
    }

    /// <summary>
    /// A missing designer is sent as an empty TInvLocation. A missing legacy sends nothing: the
    /// legacy checkbox is hidden, the recipe's base cost is shown and the yuanbao area is hidden.
    /// Callers reach this only after mCurCombineInfo is non-null.
    /// </summary>
    private void SendComposeInfoRequest()
    {
        INVENTORY.TInvLocation designerLoc = mDesignerLoc;
        INVENTORY.TInvLocation legacyLoc = mLegacyLoc;
        if (designerLoc == null) designerLoc = new INVENTORY.TInvLocation();
        if (legacyLoc == null)
        {
            if (m_Checkbox != null) m_Checkbox.gameObject.SetActive(false);
            FlushPrice(mCurCombineInfo.Cost);
            FlushLegacyCost(0);
            return;
        }
        MsgItem.SendComposeInfoRequest(designerLoc, legacyLoc);
    }

    // 清除锻造信息
    private void Clear()
    {
        if (m_Checkbox != null)
        {
            m_Checkbox.gameObject.SetActive(false);
            m_Checkbox.isChecked = false;
        }
        if (m_MoneyValue != null)
        {
            m_MoneyValue.text = "0";
        }
        mIsLegacy = false;
        mCostDiamond = 0;
        mCurCombineInfo = null;
        mLegacyLoc = null;
        mDesignerLoc = null;

        mCombineInfoResponse = null;
        if (mUIDesignerItem != null) mUIDesignerItem.Clear();
        if (mUILegacyItem != null) mUILegacyItem.Clear();
        if (mUITargetItem != null) mUITargetItem.Clear();
        if (mUIMaterialItem != null)
        {
            for (int i = 0; i < mUIMaterialItem.Length; i++)
            {
                if (mUIMaterialItem[i] == null) continue;
                mUIMaterialItem[i].Clear();
            }
        }
        if (m_ComposeTips != null) m_ComposeTips.gameObject.SetActive(false);
    }

    /// <summary>
    /// 判断是否有传承装备
    /// </summary>
    /// <returns></returns>
    private bool JudgeLegacy()
    {
        if (mLegacyLoc == null)
        {
            return false;
        }
        return true;
    }

    private bool JudgeDesigner()
    {
        if (mDesignerLoc == null)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// All or nothing: a missing recipe, a missing list, a null entry, an unknown sheet, or any
    /// material owned below its required count returns false.
    /// </summary>
    private bool JudgeMaterials()
    {
        if (mCurCombineInfo == null)
        {
            return false;
        }

        List<MaterialInfo> list = mCurCombineInfo.MaterialInfoList;
        if (list == null)
        {
            return false;
        }
        for (int i = 0; i < list.Count; i++)
        {
            MaterialInfo info = list[i];
            if (info == null)
            {
                return false;
            }
            BellaZo.ItemSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(info.Material);
            if (sheet == null)
            {
                return false;
            }
            long count = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemCount(info.Material, TItemAssemble.enBagEquip, mIsUnBind);
            if (count < info.Count)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Quantity of the single stack at mDesignerLoc, not the total across stacks; 0 when no
    /// location or item exists.
    /// </summary>
    private int GetJudgeDesignerNum()
    {
        if (mDesignerLoc == null)
        {
            return 0;
        }
        GameItemSlot item = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(mDesignerLoc);
        if (item == null)
        {
            return 0;
        }
        return item.GetQuantity();
    }

    /// <summary>
    /// Caps count at the smallest owned/required ratio across materials, skipping null entries and
    /// unknown sheets. Example: count 5, material A needs 2 and 7 are owned (ratio 3), and B needs
    /// 1 and 10 are owned, so the result is 3. Any shortage returns 0.
    /// </summary>
    private int JudgeMaterials(int count)
    {
        if (mCurCombineInfo == null)
        {
            return 0;
        }

        List<MaterialInfo> list = mCurCombineInfo.MaterialInfoList;
        if (list == null)
        {
            return 0;
        }
        for (int i = 0; i < list.Count; i++)
        {
            MaterialInfo info = list[i];
            if (info == null)
            {
                continue;
            }
            BellaZo.ItemSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(info.Material);
            if (sheet == null)
            {
                continue;
            }
            long ownedCount = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemCount(info.Material, TItemAssemble.enBagEquip, mIsUnBind);
            if (ownedCount < info.Count)
            {
                return 0;
            }
            // Integer division floors the ratio; the result is cast back to int.
            if (count > ownedCount / info.Count)
            {
                count = (int)(ownedCount / info.Count);
            }
        }
        return count;
    }

    // 刷新装备制作信息
    private void PlushItem()
    {
        FlushTarget();
        FlushDesigner();
        FlushMaterials();
        if (mUILegacyItem != null) mUILegacyItem.gameObject.SetActive(false);

        FlushItemPrice();
    }

    /// <summary>
    /// Shows the recipe cost against bound money. It turns red only when the balance is
    /// non-negative and below the cost. Example: balance 500 and cost 800 gives red; a negative
    /// balance keeps the normal color.
    /// </summary>
    private void FlushItemPrice()
    {
        if (m_MoneyValue == null || mCurCombineInfo == null)
        {
            return;
        }
        long value = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.BOUND_MONEY);
        m_MoneyValue.text = mCurCombineInfo.Cost.ToString();
        if (value >= 0 && value < mCurCombineInfo.Cost)
        {
            m_MoneyValue.color = PkgSetting.LackRed;
        }
        else
        {
            m_MoneyValue.color = PkgSetting.MainText;
        }
    }

    // 刷新装备制作信息
    private void Flush()
    {
        FlushTarget();
        FlushDesigner();
        FlushLegacy();
        FlushMaterials();
    }

    // 刷新提示状态
    private void PlushTipState()
    {
        if (mCombineInfoResponse == null)
        {
            if (m_Checkbox != null) m_Checkbox.gameObject.SetActive(false);
            return;
        }
        if (mCombineInfoResponse.canLegacy)
        {
            if (m_Checkbox != null) m_Checkbox.gameObject.SetActive(true);
        }
        else
        {
            if (m_Checkbox != null) m_Checkbox.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Shows the recipe's target sheet, or empties the slot when there is no recipe.
    /// </summary>
    private void FlushTarget()
    {
        if (mUITargetItem == null)
        {
            return;
        }
        if (mCurCombineInfo == null)
        {
            mUITargetItem.SetSheet(null);
            return;
        }
        BellaZo.ItemSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(mCurCombineInfo.Target);
        mUITargetItem.SetSheet(sheet);
    }

    private void FlushLegacyName(string name)
    {
    }

    /// <summary>
    /// An item at mLegacyLoc shows that instance in full color. Otherwise the recipe's legacy sheet
    /// is shown greyed. Both use the total owned count under the unbind flag.
    /// </summary>
    private void FlushLegacy()
    {
        if (mUILegacyItem == null)
        {
            return;
        }
        mUILegacyItem.gameObject.SetActive(true);
        if (mCurCombineInfo == null)
        {
            FlushLegacyName(null);
            mUILegacyItem.SetInfo(null);
            return;
        }
        GameItemSlot item = null;
        BellaZo.ItemSheet sheet = null;
        int count = 0;
        item = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(mLegacyLoc);
        sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(mCurCombineInfo.Legacyitem);
        count = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemCount(mCurCombineInfo.Legacyitem, TItemAssemble.enBagEquip, mIsUnBind);

        FlushLegacyName(sheet == null ? null : sheet.m_Name);
        if (item == null)
        {
            mUILegacyItem.SetSheet(sheet, count);
            mUILegacyItem.SetGrey(true);
        }
        else
        {
            mUILegacyItem.SetInfo(mLegacyLoc, count);
            mUILegacyItem.SetGrey(false);
        }
    }

    /// <summary>
    /// Same as FlushLegacy for the designer slot: the instance at mDesignerLoc when present,
    /// otherwise the recipe's designer sheet greyed.
    /// </summary>
    private void FlushDesigner()
    {
        if (mUIDesignerItem == null)
        {
            return;
        }
        if (mCurCombineInfo == null)
        {
            mUIDesignerItem.SetInfo(null);
            return;
        }

        GameItemSlot item = null;
        BellaZo.ItemSheet sheet = null;
        int count = 0;
        item = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(mDesignerLoc);
        sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(mCurCombineInfo.Designer);
        count = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemCount(mCurCombineInfo.Designer, TItemAssemble.enBagEquip, mIsUnBind);
        if (item == null)
        {
            mUIDesignerItem.SetSheet(sheet, count);
            mUIDesignerItem.SetGrey(true);
        }
        else
        {
            mUIDesignerItem.SetInfo(mDesignerLoc, count);
            mUIDesignerItem.SetGrey(false);
        }
    }

    /// <summary>
    /// First hides every material slot, then shows one per recipe material. Each slot gets the
    /// owned count and required count and is greyed when none is owned. Example: four slots and a
    /// two-material recipe show slots 0 and 1.
    /// </summary>
    private void FlushMaterials()
    {
        if (mUIMaterialItem == null)
        {
            return;
        }
        List<MaterialInfo> list = null;
        if (mCurCombineInfo != null)
        {
            list = mCurCombineInfo.MaterialInfoList;
        }
        int maxNum = mUIMaterialItem.Length;
        int curNum = (list == null ? 0 : list.Count);
        List<INVENTORY.TInvLocation> countList = null;
        for (int i = 0; i < maxNum; i++)
        {
            UIGameItemEx2 item = mUIMaterialItem[i];
            if (item == null)
            {
                continue;
            }
            item.gameObject.SetActive(false);
        }

        for (int i = 0; i < maxNum; i++)
        {
            UIGameItemEx2 item = mUIMaterialItem[i];
            if (item == null)
            {
                continue;
            }
            if (i < curNum)
            {
                item.gameObject.SetActive(true);
            }
            if (i >= curNum)
            {
                continue;
            }
            MaterialInfo info = list[i];
            if (info == null)
            {
                item.SetInfo(null);
                continue;
            }
            BellaZo.ItemSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(info.Material);
            // An unknown sheet leaves the slot visible with whatever the caller's earlier Clear
            // left in it.
            if (sheet == null)
            {
                continue;
            }
            countList = null;
            int count = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemCount(info.Material, ref countList, TItemAssemble.enBagEquip, mIsUnBind);
            if (count <= 0)
            {
                item.SetGrey(true);
            }
            else
            {
                item.SetGrey(false);
            }

            // When an owned copy exists, its first location is shown, which displays that
            // instance; otherwise only the sheet is shown.
            if (countList.Count >= 1)
            {
                if (countList[0] == null)
                {
                    item.SetSheet(sheet, count, info.Count);
                }
                else
                {
                    item.SetInfo(countList[0], count, info.Count);
                }
            }
            else
            {
                item.SetSheet(sheet, count, info.Count);
            }
        }
    }

    //刷新花费 
    private void FlushCost()
    {
        if (mCombineInfoResponse == null)
        {
            mCostDiamond = 0;
            FlushPrice(0);
            FlushLegacyCost(0);
            return;
        }
        if (mCombineInfoResponse.canLegacy && mIsLegacy)
        {
            mCostDiamond = mCombineInfoResponse.legacyYuanbao;
            FlushLegacyCost(mCombineInfoResponse.legacyYuanbao);
            FlushPrice(mCombineInfoResponse.legacyMoney);
        }
        else
        {
            mCostDiamond = 0;
            FlushPrice(mCombineInfoResponse.noLegacyMoney);
            FlushLegacyCost(mCombineInfoResponse.noLegacyYuanbao);
        }
    }

    /// <summary>
    /// Same colouring rule as FlushItemPrice, applied to any given amount in bound money.
    /// </summary>
    private void FlushPrice(int price)
    {
        if (m_MoneyValue == null)
        {
            return;
        }
        long value = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.BOUND_MONEY);
        m_MoneyValue.text = price.ToString();
        if (value >= 0 && value < price)
        {
            m_MoneyValue.color = PkgSetting.LackRed;
        }
        else
        {
            m_MoneyValue.color = PkgSetting.MainText;
        }
    }

    /// <summary>
    /// The yuanbao area is visible only for a positive price. The label compares against unbound
    /// yuanbao, with the same non-negative-balance rule for red.
    /// </summary>
    private void FlushLegacyCost(int price)
    {
        if (price > 0)
        {
            if (m_ComposeExpendYuanbao != null) m_ComposeExpendYuanbao.SetActive(true);
        }
        else
        {
            if (m_ComposeExpendYuanbao != null) m_ComposeExpendYuanbao.SetActive(false);
        }
        

        if (m_YuanbaoValue == null)
        {
            return;
        }
        long value = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_YUANBAO);
        m_YuanbaoValue.text = price.ToString();
        if (value >= 0 && value < price)
        {
            m_YuanbaoValue.color = PkgSetting.LackRed;
        }
        else
        {
            m_YuanbaoValue.color = PkgSetting.MainText;
        }
    }

    /// <summary>
    ///  ---------------------------------------------------------- Atlas -------------------------------
    /// </summary>
    public void PlushAtlasList()
    {
        if (m_Window != null)
        {
            m_Window.SetActive(false);
        }
        if (m_Window2 != null)
        {
            m_Window2.SetActive(true);
        }
        if (m_Tips != null) m_Tips.SetActive(false);
        if (m_AtlasList == null) return;

        m_AtlasList.Clear();

        int newCount = T3GameClient.Singleton<EquipAtlasManager>.GetInstance().GetEquipAtlasSift().Count;

        m_AtlasList.AddItem<EquipAtlasItem>(newCount);
        m_AtlasList.MoveTo(m_AtlasDefautSelect, true);
        m_AtlasList.SetSelectByIndex(m_AtlasDefautSelect);
    }

    //品阶 筛选
    private void OnChangeAtlasClassType()
    {
        Common.TItemClass classType = mAtlasClassPopDataList[m_AtlasClassPop.value];

        m_AtlasClassPopSelect = classType;
        T3GameClient.Singleton<EquipAtlasManager>.GetInstance().m_AtlasClassPopSelect = classType;

        PlushAtlasList();
    }

    //难度 筛选
    private void OnChangeAtlasLevelType()
    {
        int level = mAtlasLevelPopDataList[m_AtlasLevelPop.value];

        m_AtlasLevelPopSelect = level;
        T3GameClient.Singleton<EquipAtlasManager>.GetInstance().m_AtlasLevelPopSelect = level;

        PlushAtlasList();
    }

    //职业 筛选
    private void OnChangeAtlasOccupationType()
    {
        EquipOccupationType occupationType = mAtlasOccupationPopDataList[m_AtlasOccupationPop.value];

        m_AtlasOccupationSelect = occupationType;
        T3GameClient.Singleton<EquipAtlasManager>.GetInstance().m_AtlasOccupationSelect = occupationType;

        PlushAtlasList();
    }
        
    /// <summary>
    /// ---------------------------------------------回调 开始
    /// </summary>
    private void OnClickRouleauTab(ExUIWidget sender)
    {
        m_CurEquipProduceType = EquipProduceType.ETP_Rouleau;
        PlushRouleauList();
    }

    private void OnClickEquipTab(ExUIWidget sender)
    {
        m_CurEquipProduceType = EquipProduceType.ETP_Equip;
        PlushEquipList();
    }

    private void OnClickAtlasTab(ExUIWidget sender)
    {
        m_CurEquipProduceType = EquipProduceType.ETP__Atlas;
        PlushAtlasList();
    }

    /// <summary>
    /// Checks run in order: a designer must be present, then every material must be owned. An item
    /// designer composes one unit with SendComposePropRequest and stops there, skipping the legacy
    /// check. Otherwise a legacy piece is required, and a positive yuanbao cost routes through
    /// WantConsume.
    /// </summary>
    private void OnClickComposeBtn()
    {
        bool judegeRet = JudgeDesigner();
        if (!judegeRet)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("21160");
            return;
        }
        judegeRet = JudgeMaterials();
        if (!judegeRet)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("21163");
            return;
        }

        if (mDesignerLoc != null)
        {
            GameItemSlot designerItem = Singleton<PlayerInvManager>.GetInstance().GetItem(mDesignerLoc);
            if (designerItem == null || designerItem.GetSheet() == null) return;
            BellaZo.ItemSheet designerSheet = designerItem.GetSheet();
            if (designerSheet.m_ItemType == TItemType.ItemDesigner)
            {
                // Sends a count of 1 and the negated unbind flag.
                MsgItem.SendComposePropRequest(mDesignerLoc, 1, !mIsUnBind);
                return;
            }
        }

        judegeRet = JudgeLegacy();
        if (!judegeRet)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("21161");
            return;
        }

        if (mCostDiamond <= 0)
        {
            SendComposeRequest();
        }
        else
        {
            // WantConsume is given SendComposeRequest as the continuation and
            // HandleComposeConsumeTip to format the prompt text.
            T3GameClient.Singleton<VItemManager>.GetInstance().WantConsume(Common.TConsumeFunction.CombineLegacy,mCostDiamond,SendComposeRequest,null,null,false,HandleComposeConsumeTip);
        }   
    }

    //装备图鉴锻造使用
    private void OnClickQuickComposeBtn()
    {
        if (mCurCombineInfo == null)
        {
            mUITargetItem.SetSheet(null);
            return;
        }
        ItemSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(mCurCombineInfo.Target);
        if (sheet == null)
        {
            return;
        }
        int designerNum = GetJudgeDesignerNum();
        if (designerNum == 0)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("21160");
            return;
        }
        designerNum = JudgeMaterials(designerNum);
        if (designerNum == 0)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("21163");
            return;
        }

        if (mDesignerLoc != null)
        {
            T3GameClient.Singleton<AffrimManager>.GetInstance().WarningWords = string.Format(StringManagerParser.instance().GetStaticStringVal("QuickComposeItemTips"), designerNum * mCurCombineInfo.Cost, designerNum + sheet.m_Name);
            T3GameClient.Singleton<AffrimManager>.GetInstance().OnAffirmed = OnConfirmQuickCompose;
            GameUIManager.instance.ShowWindow("affirm_panel", true);
        }
    }

    /// <summary>
    /// Recomputes the count after confirmation, since the inventory may have changed while the
    /// dialog was open. It then sends that count only when the designer is an item designer.
    /// </summary>
    private void OnConfirmQuickCompose()
    {
        int designerNum = GetJudgeDesignerNum();
        if (designerNum == 0)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("21160");
            return;
        }
        designerNum = JudgeMaterials(designerNum);
        if (designerNum == 0)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("21163");
            return;
        }

        if (mDesignerLoc != null)
        {
            GameItemSlot designerItem = Singleton<PlayerInvManager>.GetInstance().GetItem(mDesignerLoc);
            if (designerItem == null || designerItem.GetSheet() == null) return;
            BellaZo.ItemSheet designerSheet = designerItem.GetSheet();
            if (designerSheet.m_ItemType == TItemType.ItemDesigner)
            {
                MsgItem.SendComposePropRequest(mDesignerLoc, designerNum, !mIsUnBind);
                return;
            }
        }
    }

    /// <summary>
    /// Gets the localized template key for legacy-combine consumption and inserts the content
    /// supplied by the consume prompt.
    /// </summary>
    string HandleComposeConsumeTip(string content)
    {
        string ret = null;
        string strKey = T3GameClient.Singleton<VItemManager>.GetInstance().GetVitemConsumeTip(Common.TConsumeFunction.CombineLegacy);
        ret = string.Format(StringManagerParser.instance().GetStaticStringVal(strKey), content);
        return ret;
    }

    /// <summary>
    /// Missing locations are sent as empty TInvLocation objects, together with the legacy and
    /// unbind flags.
    /// </summary>
    private void SendComposeRequest()
    {
        INVENTORY.TInvLocation designerLoc = mDesignerLoc;
        INVENTORY.TInvLocation legacyLoc = mLegacyLoc;
        if (designerLoc == null) designerLoc = new INVENTORY.TInvLocation();
        if (legacyLoc == null) legacyLoc = new INVENTORY.TInvLocation();
        MsgItem.SendComponse(designerLoc, legacyLoc, mIsLegacy, mIsUnBind);
    }

    /// <summary>
    /// Reading the checkbox and then recomputing keeps mIsLegacy, mCostDiamond and the cost labels
    /// in step.
    /// </summary>
    private void OnSelectLegacyClicked()
    {
        if (m_Checkbox != null)
        {
            mIsLegacy = m_Checkbox.isChecked;
        }
        FlushCost();
    }

    /// <summary>
    /// A slot showing an inventory instance opens the location tooltip; a slot showing only a sheet
    /// opens the sheet tooltip. The designer and legacy handlers below do the same.
    /// </summary>
    private void OnMaterialClicked(UIGameItemEx2 currentSelect)
    {
        if (currentSelect == null)
        {
            return;
        }
        INVENTORY.TInvLocation info = currentSelect.GetInfo();
        if (info != null)
        {
            Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(info, ShowTipsType.STT_LocationObtain);
        }
        else
        {
            BellaZo.ItemSheet sheet = currentSelect.GetSheet();
            if (sheet != null)
            {
                Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(sheet, ShowTipsType.STT_Obtain);
            }
        }
    }

    private void OnDesignerClicked(UIGameItemEx2 currentSelect)
    {
        INVENTORY.TInvLocation info = currentSelect.GetInfo();
        if (info != null)
        {
            Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(info, ShowTipsType.STT_LocationObtain);
        }
        else
        {
            BellaZo.ItemSheet sheet = currentSelect.GetSheet();
            if (sheet != null)
            {
                Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(sheet, ShowTipsType.STT_Obtain);
            }
        }
    }

    private void OnLegacyClicked(UIGameItemEx2 currentSelect)
    {
        INVENTORY.TInvLocation info = currentSelect.GetInfo();
        if (info != null)
        {
            Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(info, ShowTipsType.STT_LocationObtain);
        }
        else
        {
            BellaZo.ItemSheet sheet = currentSelect.GetSheet();
            if (sheet != null)
            {
                Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(sheet, ShowTipsType.STT_Obtain);
            }
        }
    }

    //拆绑按钮
    private void OnBindClicked()
    {
        // Changing the bind mode rebuilds the current tab so bound items appear or disappear.
        if (m_BindCheckbox != null)
        {
            // mIsUnBind is static, so the unbind choice is shared by every instance of this panel
            // and survives while the class stays loaded; OnReflectionInit sets the checkbox from
            // it.
            mIsUnBind = m_BindCheckbox.isChecked;
        }
        switch (m_CurEquipProduceType)
        {
            case EquipProduceType.ETP_Rouleau:
                PlushRouleauList();
                break;
            case EquipProduceType.ETP_Equip:
                PlushEquipList();
                break;
            case EquipProduceType.ETP__Atlas:
                PlushAtlasList();
                break;
            default:
                break;
        }
    }
    
    //help btn
    private void OnClickHelpBtn()
    {
        T3GameClient.Singleton<HelpPanelManager>.GetInstance().ShowHelpWindow("equip_produce_panel");
    }
    
    /// <summary>
    /// Any item removal clears the selection and rebuilds the current tab, whichever item was
    /// removed.
    /// </summary>
    private void OnEVEItemRemove(ClientEvent eve)
    {
        if (eve == null) return;

        Clear();
        switch (m_CurEquipProduceType)
        {
            case EquipProduceType.ETP_Rouleau:
                PlushRouleauList();
                break;
            case EquipProduceType.ETP_Equip:
                PlushEquipList();
                break;
            case EquipProduceType.ETP__Atlas:
                PlushAtlasList();
                break;
            default:
                break;
        }
    }

    private void OnCombineResponse(ClientEvent eve)
    {
        if (eve == null) return;

        PBMsgCombineResponse pBMsgCombineResponse = null;
        eve.GetParameter<ZentaRix.PBMsgCombineResponse>(ref pBMsgCombineResponse, 0);
        if (pBMsgCombineResponse == null)
        {
            return;
        }
        // ret_code 1 is success; any other code is shown as a message using its decimal text, so
        // code 5 shows message "5".
        if (pBMsgCombineResponse.ret_code != 1)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pBMsgCombineResponse.ret_code.ToString());
            return;
        }
        Clear();
        switch (m_CurEquipProduceType)
        {
            case EquipProduceType.ETP_Rouleau:
                PlushRouleauList();
                break;
            case EquipProduceType.ETP_Equip:
                PlushEquipList();
                break;
            case EquipProduceType.ETP__Atlas:
                PlushAtlasList();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Rebuilds on every item-designer compose result without checking a return code.
    /// </summary>
    private void OnItemPropComRet(ClientEvent eve)
    {
        if (eve == null) return;

        Clear();
        switch (m_CurEquipProduceType)
        {
            case EquipProduceType.ETP_Rouleau:
                PlushRouleauList();
                break;
            case EquipProduceType.ETP_Equip:
                PlushEquipList();
                break;
            case EquipProduceType.ETP__Atlas:
                PlushAtlasList();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only a reply with ret_code 1 is stored; the costs and legacy checkbox are then refreshed
    /// from it.
    /// </summary>
    private void OnComposeInfoResponse(ClientEvent eve)
    {
        if (eve == null) return;

        PBMsgCombineInfoResponse pBMsgCombineInfo = null;
        eve.GetParameter<ZentaRix.PBMsgCombineInfoResponse>(ref pBMsgCombineInfo, 0);
        if (pBMsgCombineInfo == null) return;
        if (pBMsgCombineInfo.ret_code != 1)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pBMsgCombineInfo.ret_code.ToString());
            return;
        }
        mCombineInfoResponse = pBMsgCombineInfo;
        FlushCost();
        PlushTipState();
    }

    /// <summary>
    /// Records the chosen atlas row only; the list is not rebuilt here.
    /// </summary>
    private void OnEquipProduceAtlasChanged(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1) return;
        int itemIndex = 0;
        eve.GetParameterInt32(ref itemIndex, 0);
        m_AtlasDefautSelect = itemIndex;
    }

    /// <summary>
    /// Remembers the location for later reselection, then routes by item type: Designer goes to the
    /// designer path, ItemDesigner to the item path, and anything else to the equipment path, where
    /// the item is the legacy piece.
    /// </summary>
    private void OnEquipProduceItemChanged(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1) return;
        INVENTORY.TInvLocation invLoc = null;
        eve.GetParameter<INVENTORY.TInvLocation>(ref invLoc, 0);
        if (invLoc == null) return;
        m_CurrLoc = invLoc;

        ItemSheet sheet = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemSheet(invLoc);
        if (sheet.m_ItemType == TItemType.Designer)
        {
            SetDesignerProduceInfo(invLoc);
        }
        else if (sheet.m_ItemType == TItemType.ItemDesigner)
        {
            SetItemProduceInfo(invLoc);
        }
        else
        {
            SetEquipProduceInfo(invLoc);
        }
    }
}
