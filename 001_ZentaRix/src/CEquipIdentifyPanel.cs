/*
 * Drives an equipment appraisal panel: the player filters bag equipment by quality, picks one
 * item, asks the server for its evaluation info, and sees current versus rerolled properties,
 * stars, score change, money cost and the consumable needed. OnReflectionInit builds the
 * quality-to-label map and hooks the popup's onChange to OnChangeEquipType, which rebuilds the
 * list through PushEquipListByType and PushEquipList. A GEEquipIdentifyItemChanged event lands in
 * OnItemClick, which stores m_CurrLoc and sends an info request. The server replies store
 * m_PBEvaluateInfo and redraw everything through PushCurrEquipInfo. The Appraisal and Save buttons
 * send the same evaluate request, told apart only by the EBtnOperator code, and GetRollbackdata
 * with OnShow carry the selection and filter across reopenings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using T3GameClient;
using ZentaRix;
using INVENTORY;
using BellaZo;
using GalsaTix;
using LorvoNor;

class CEquipIdentifyPanel : GameUIPanelBase
{
    /// <summary>
    /// Name of the consumable sheet last shown by FlushExpendItem; it is only written when that
    /// method gets a valid sheet and a UI slot.
    /// </summary>
    private string m_ExpendItemSheet = string.Empty;

    public UIPopupList m_EquipPopupList;
    public UIListView m_EquipList;
    public GameObject m_TipWindow;
    public GameObject m_Window;
    public GameObject m_CurrItem;
    /// <summary>
    /// Found on m_CurrItem, or added to it, in OnReflectionInit; null if m_CurrItem is not
    /// assigned, in which case FlushItem does nothing.
    /// </summary>
    private UIGameItemEx2 m_CurrUIItem;
    public UILabel m_CurrItemScore;
    public UILabel m_CurrItemEffectTitle;
    public ExUIRichLabel m_CurrItemEffect;
    /// <summary>
    /// Group showing the current attributes; m_P2 below is the rerolled group and is hidden
    /// whenever the evaluation has no rerolled properties.
    /// </summary>
    public GameObject m_P1;
    public UILabel m_CurScore;
    /// <summary>
    /// Label slots filled by SetProList; when damage ranges exist, the first one or two slots hold
    /// them and the other properties shift down.
    /// </summary>
    public ExUIRichLabel[] m_CurPropertys;
    public UISprite[] m_CurrStars;
    public GameObject m_P2;
    public UILabel m_NextScore;
    public ExUIRichLabel[] m_NextPropertys;
    public UISprite[] m_NextStars;
    public GameObject m_ExpendItem;
    private UIGameItemEx2 m_ExpendUIItem;
    /// <summary>
    /// True only when the bag holds at least the consumable count the last evaluation asked for;
    /// OnClickAppraisalBtn refuses to send while it is false.
    /// </summary>
    private bool m_ExpendItemIsFull = false;
    public UILabel m_ExpendItemValue;
    public UILabel m_MoneyValue;
    public UIButton m_BestBtn;

    /// <summary>
    /// UnKnown stands for the "all equipment" entry and selects the Evaluate filter in
    /// PushEquipListByType.
    /// </summary>
    private Common.TItemClass m_PopListSelect = Common.TItemClass.UnKnown;
    /// <summary>
    /// Maps each localized popup label back to a quality; the keys are translated strings, so two
    /// entries that translate to the same text would make Dictionary.Add throw in OnReflectionInit.
    /// </summary>
    private Dictionary<string, Common.TItemClass> mEquipPopupDataList = new Dictionary<string, Common.TItemClass>();
    /// <summary>
    /// The numeric values are sent as the operation code of the evaluate request, so they must
    /// match what the server expects.
    /// </summary>
    private enum EBtnOperator
    {
        Operator_Appraisal = 1,
        Operator_Save = 2,
    }
    /// <summary>
    /// Last operation sent; OnClickSaveBtn uses it to ignore a second save press until an appraisal
    /// sets it back to Operator_Appraisal.
    /// </summary>
    private EBtnOperator mOperator;

    public CEquipIdentifyPanel()
    { }

    /// <summary>
    /// Latest evaluation from the server; null until the first reply, and PushCurrEquipInfo draws
    /// nothing while it is null.
    /// </summary>
    private PBMsgEvaInfo m_PBEvaluateInfo;
    /// <summary>
    /// Selected bag location; set by OnItemClick, restored by OnShow and saved by GetRollbackdata
    /// so reopening can reselect the same item.
    /// </summary>
    private TInvLocation m_CurrLoc;
    /// <summary>
    /// Reused object handed out by GetRollbackdata and handed back to OnShow as its showParam.
    /// </summary>
    private EquipIdentifyData m_EquipIdentifyData;
    /// <summary>
    /// Tracks whether handlers are registered, so SetEventListen never adds or removes the same set
    /// twice.
    /// </summary>
    private bool mEveListen = false;

    public override void OnReflectionInit()
    {
        // Only the best-attribute button is hidden here; its click handler has no body.
        base.OnStart();
        if (m_BestBtn != null)
        {
            m_BestBtn.gameObject.SetActive(false);
        }
        if (m_CurrItem != null)
        {
            if (m_CurrItem.GetComponent<UIGameItemEx2>() == null)
            {
                m_CurrItem.AddComponent<UIGameItemEx2>();
            }
            m_CurrUIItem = m_CurrItem.GetComponent<UIGameItemEx2>();
        }
        if (m_ExpendItem != null)
        {
            if (m_ExpendItem.GetComponent<UIGameItemEx2>() == null)
            {
                m_ExpendItem.AddComponent<UIGameItemEx2>();
            }
            m_ExpendUIItem = m_ExpendItem.GetComponent<UIGameItemEx2>();
        }
        mEquipPopupDataList.Clear();
        // All equipment maps to UnKnown, which the list builder turns into the general Evaluate
        // filter instead of a single quality.
        mEquipPopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("AllEquip"), TItemClass.UnKnown);
        mEquipPopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("GreenEquip"), TItemClass.Green);
        mEquipPopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("BlueEquip"), TItemClass.Blue);
        mEquipPopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("PurpleEquip"), TItemClass.Purple);
        mEquipPopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("OrangeEquip"), TItemClass.Orange);

        if (m_EquipPopupList != null)
        {
            InitPopupListData(m_EquipPopupList, mEquipPopupDataList);
            // From here on, every change to the popup value rebuilds the equipment list for the
            // chosen quality.
            EventDelegate.Add(m_EquipPopupList.onChange, OnChangeEquipType);
        }
       
    }
    /*Popup初始化*/
    private void InitPopupListData(UIPopupList popList, Dictionary<string, Common.TItemClass> dict)
    {
        popList.items.Clear();
        foreach (string key in dict.Keys)
        {
            popList.items.Add(key);
        }
    }
    public override void OnShow(object showParam = null)
    {
        // The cast uses as, so a non-null parameter of another type sets m_EquipIdentifyData to
        // null, while a null parameter keeps the object from a previous show.
        if (showParam!=null)
        {
            m_EquipIdentifyData = showParam as EquipIdentifyData;
        }
        if (m_EquipIdentifyData!=null)
        {
            m_CurrLoc = m_EquipIdentifyData.m_CurrLoc;
            m_PopListSelect = m_EquipIdentifyData.m_PopListSelect;
        }
        // With nothing selected yet, the panel always starts on the all-equipment filter.
        if (m_CurrLoc == null)
        {
            m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("AllEquip");
        }
        else
        {
            // The popup is set from the selected item's own quality, not from the saved filter
            // value: a saved Blue filter with a Purple item selected shows the Purple entry, and a
            // White item falls back to All because there is no White entry.
            if (m_PopListSelect == TItemClass.UnKnown)
            {
                m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("AllEquip");
            }
            else
            {
                BellaZo.ItemSheet item = Singleton<PlayerInvManager>.GetInstance().GetItemSheet(m_CurrLoc);
                switch (item != null ? item.ItemClass : TItemClass.UnKnown)
                {
                    case TItemClass.UnKnown:
                    case TItemClass.White:
                        m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("AllEquip");
                        break;
                    case TItemClass.Green:
                        m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("GreenEquip");
                        break;
                    case TItemClass.Blue:
                        m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("BlueEquip");
                        break;
                    case TItemClass.Purple:
                        m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("PurpleEquip");
                        break;
                    case TItemClass.Orange:
                        m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("OrangeEquip");
                        break;
                    default:
                        break;
                }
            }
            
        }
        // Handlers are registered only after the location and filter are restored, so events
        // arriving from now on redraw against that state.
        SetEventListen(true);
    }

    public override void OnClose()
    {
        // Removing the handlers keeps a closed panel from rebuilding its list or redrawing on
        // inventory and evaluation events.
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        m_EquipPopupList = null;
        m_EquipList = null;
        m_TipWindow = null;
        m_Window = null;
        m_CurrItem = null;
        if (m_CurrUIItem != null) { m_CurrUIItem.Clear(); }
        m_CurrUIItem = null;
        m_CurrItemScore = null;
        m_CurrItemEffectTitle = null;
        m_CurrItemEffect = null;
        m_P1 = null;
        // Array.Clear nulls the entries but keeps the arrays; the four label and star arrays must
        // be non-null here, because Array.Clear throws on a null array.
        Array.Clear(m_CurPropertys, 0, m_CurPropertys.Length);
        Array.Clear(m_CurrStars, 0, m_CurrStars.Length);
        m_CurScore = null;
        m_P2 = null;
        Array.Clear(m_NextPropertys, 0, m_NextPropertys.Length);
        Array.Clear(m_NextStars, 0, m_NextStars.Length);
        m_NextScore = null;
        m_ExpendItem = null;
        if (m_ExpendUIItem != null) { m_ExpendUIItem.Clear(); }
        m_ExpendUIItem = null;
        m_ExpendItemValue = null;
        m_MoneyValue = null;
        m_BestBtn = null;
    }

    public override void GetRollbackdata(ref object data)
    {
        // Creates the rollback object lazily, then copies the live selection and filter into it,
        // so OnShow can restore both.
        if (m_EquipIdentifyData == null)
        {
            m_EquipIdentifyData = new EquipIdentifyData();
        }
        m_EquipIdentifyData.m_CurrLoc = m_CurrLoc;
        m_EquipIdentifyData.m_PopListSelect = m_PopListSelect;
        data = m_EquipIdentifyData;
    }

    void SetEventListen(bool bListen)
    {
        // Calling with the state already in place returns at once, so repeated OnShow or OnClose
        // calls are harmless.
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {
            // All four inventory changes go to the same rebuild, which reapplies the current
            // filter and tries to keep the current selection.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemAdd, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemRemove, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemEquip, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemUnEquip, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enEvent_EquipPropertyUpdate, OnEquipProUpdateEvent);
            // Evaluation results go to OnEvaResponse and evaluation info replies go to
            // OnEvaInfoResponse; both replace m_PBEvaluateInfo and redraw.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEEquipEvaResult, OnEvaResponse);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEEquipEvaInfo, OnEvaInfoResponse);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEEquipIdentifyItemChanged, OnItemClick);
            mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEItemAdd, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEItemRemove, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEItemEquip, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEItemUnEquip, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enEvent_EquipPropertyUpdate, OnEquipProUpdateEvent);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEEquipEvaResult, OnEvaResponse);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEEquipEvaInfo, OnEvaInfoResponse);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEEquipIdentifyItemChanged, OnItemClick);
            mEveListen = false;
        }
    }

    /// <summary>
    /// Maps a quality to its inventory filter and always searches bag equipment; UnKnown and any
    /// quality without its own case, White included, use the Evaluate filter.
    /// </summary>
    private void PushEquipListByType(TItemClass type)
    {
        List<TInvLocation> list = null;
        PlayerInvManager.CItemFilterParam param = null;
        switch (type)
        {
            case TItemClass.Green:
                param = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DisGreen);
                list = Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBagEquip);
                break;
            case TItemClass.Blue:
                param = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DisBlue);
                list = Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBagEquip);
                break;
            case TItemClass.Purple:
                param = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DisPurple);
                list = Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBagEquip);
                break;
            case TItemClass.Orange:
                param = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DisOrange);
                list = Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBagEquip);
                break;
            case TItemClass.UnKnown:
                param = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.Evaluate);
                list = Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBagEquip);
                break;
            default:
                param = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.Evaluate);
                list = Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBagEquip);
                break;
        }

        // The list is published before it is drawn and may be null, in which case PushEquipList
        // shows the empty tip.
        mCurrentInvList = list;
        PushEquipList(list);
    }
    /// <summary>
    /// Static, so every panel instance shares it; it holds whatever list PushEquipListByType
    /// produced last.
    /// </summary>
    public static List<TInvLocation> mCurrentInvList = new List<TInvLocation>();
    private void PushEquipList(List<TInvLocation> list)
    {
        if (m_EquipList == null)
        {
            return;
        }
        m_EquipList.Clear();
        // A null or empty list shows the tip window and hides the main window, leaving the list
        // view cleared.
        if (list == null || list.Count <= 0)
        {
            if (m_TipWindow != null)
            {
                m_TipWindow.SetActive(true);
            }
            if (m_Window != null)
            {
                m_Window.SetActive(false);
            }
            return;
        }
        if (m_TipWindow != null)
        {
            m_TipWindow.SetActive(false);
        }
        if (m_Window != null)
        {
            m_Window.SetActive(true);
        }
        int count = list.Count;
        // Creates one CEquipIdentifyItem row per entry, null entries included, so row indexes line
        // up with list indexes.
        m_EquipList.AddItem<CEquipIdentifyItem>(count);
        if (m_CurrLoc == null)
        {
            m_EquipList.SetSelectByIndex(0);
        }
        else
        {
            bool isFind = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == null)
                {
                    continue;
                }
                // Matches by inventory type and slot rather than by reference, because each
                // rebuild returns fresh location objects; a match at index 3 scrolls to row 3 and
                // selects it.
                if (list[i].InvType == m_CurrLoc.InvType && list[i].Slot == m_CurrLoc.Slot)
                {
                    isFind = true;
                    m_EquipList.MoveTo(i, true);
                    m_EquipList.SetSelectByIndex(i);
                    break;
                }
            }
            // If the earlier item is no longer in the filtered list, the first row is selected
            // instead.
            if (!isFind)
            {
                m_EquipList.SetSelectByIndex(0);
            }
        }
    }

    /// <summary>
    /// Redraws the whole comparison from m_PBEvaluateInfo for the given location; it returns
    /// without changes while no evaluation has arrived or the item or its sheet can no longer be
    /// found.
    /// </summary>
    private void PushCurrEquipInfo(TInvLocation tInv)
    {
        if (m_PBEvaluateInfo == null)
        {
            return;
        }
        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(tInv);
        if (item == null)
        {
            return;
        }
        BellaZo.ItemSheet itemSheet = item.GetSheet();
        if (itemSheet == null)
        {
            return;
        }
        FlushItem(tInv);
        FlushScore(tInv);
        FlushPrice(m_PBEvaluateInfo.cost_my);
        FlushExpendItem(m_PBEvaluateInfo.item_sheet, m_PBEvaluateInfo.item_count);
        PlushCurrPro(m_PBEvaluateInfo, itemSheet.ItemClass);
        // No rerolled properties means no appraisal result is pending, so the effect line and the
        // rerolled group are hidden and the effect text resets to +0 in white.
        if (m_PBEvaluateInfo.sta_pro_ech == null || m_PBEvaluateInfo.sta_pro_ech.properties == null || m_PBEvaluateInfo.sta_pro_ech.properties.Count <= 0)
        {
            if (m_CurrItemEffectTitle != null) { m_CurrItemEffectTitle.gameObject.SetActive(false); }
            if (m_CurrItemEffect != null) { m_CurrItemEffect.gameObject.SetActive(false); }
            if (m_P2 != null) { m_P2.SetActive(false); }
            if (m_CurrItemEffect != null) { m_CurrItemEffect.text = string.Format("+{0}", 0); m_CurrItemEffect.color = Color.white; }
        }
        else
        {
            if (m_CurrItemEffectTitle != null) { m_CurrItemEffectTitle.gameObject.SetActive(true); }
            if (m_CurrItemEffect != null)
            {
                m_CurrItemEffect.gameObject.SetActive(true);
                // Score change from current to rerolled: 120 rerolled against 100 current shows
                // +20↑ in green, 90 against 100 shows -10↓ in red, and equal scores show +0 in
                // white.
                if (m_PBEvaluateInfo.score_ech > m_PBEvaluateInfo.score_cur)
                {
                    m_CurrItemEffect.text = string.Format("+{0}↑", (m_PBEvaluateInfo.score_ech - m_PBEvaluateInfo.score_cur));
                    m_CurrItemEffect.color = PkgSetting.UpGreen;
                }
                else if (m_PBEvaluateInfo.score_ech == m_PBEvaluateInfo.score_cur)
                {
                    m_CurrItemEffect.text = string.Format("+{0}", 0);
                    m_CurrItemEffect.color = Color.white;
                }
                else
                {
                    m_CurrItemEffect.text = string.Format("-{0}↓", (m_PBEvaluateInfo.score_cur - m_PBEvaluateInfo.score_ech));
                    m_CurrItemEffect.color = PkgSetting.DownRed;
                }
            }

            if (m_P2 != null) { m_P2.SetActive(true); }
            // The rerolled group is drawn only on this branch, because PlushNextPro reads
            // sta_pro_ech without a null check.
            PlushNextPro(m_PBEvaluateInfo, itemSheet.ItemClass);
        }
    }

    private void FlushItem(TInvLocation tInv)
    {
        if (tInv == null ||
            null == m_CurrUIItem)
            return;
        // Clears any mask or lock state before showing the item.
        m_CurrUIItem.SetMask(false);
        m_CurrUIItem.SetLock(false);
        m_CurrUIItem.SetInfo(tInv);
    }

    private void FlushScore(TInvLocation tInv)
    {
        if (m_CurrItemScore == null || tInv == null)
        {
            return;
        }
        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(tInv.InvType, tInv.Slot);
        if (item == null)
        {
            return;
        }
        // Shows the item's battle score from the inventory, not score_cur from the evaluation,
        // which PlushCurrPro shows separately.
        m_CurrItemScore.text = item.GetBattleScore().ToString();
    }

    private void FlushPrice(int price)
    {
        if (m_MoneyValue == null)
        {
            return;
        }
        // Affordability is checked against bound money only: a cost of 500 with 300 bound money
        // turns the price red, and a negative balance keeps the normal colour.
        int myMoney = Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.BOUND_MONEY);
        m_MoneyValue.text = price.ToString();
        if (myMoney >= 0 && myMoney < price)
        {
            m_MoneyValue.color = PkgSetting.LackRed;
        }
        else
        {
            m_MoneyValue.color = PkgSetting.MainText;
        }
    }

    /// <summary>
    /// Shows the consumable with owned and required counts and decides m_ExpendItemIsFull; an empty
    /// name, an unknown sheet or a missing slot returns early and leaves the previous flag
    /// unchanged.
    /// </summary>
    private void FlushExpendItem(string sheetNmae, int count)
    {
        if (string.IsNullOrEmpty(sheetNmae))
        {
            return;
        }
        BellaZo.ItemSheet sheet = Singleton<SheetManager>.GetInstance().GetSheetByName(sheetNmae) as BellaZo.ItemSheet;
        if (sheet == null)
        {
            return;
        }
        if (m_ExpendUIItem == null)
        {
            return;
        }
        int itemCount = Singleton<PlayerInvManager>.GetInstance().GetItemCount(sheetNmae, TItemAssemble.enBagEquip);
        m_ExpendUIItem.SetSheet(sheet, itemCount, count, true);
        m_ExpendItemSheet = sheetNmae;
        // Owning 2 when 3 are needed clears the flag, so OnClickAppraisalBtn shows a message and
        // sends nothing.
        if (itemCount >= count)
        {
            m_ExpendItemIsFull = true;
        }
        else
        {
            m_ExpendItemIsFull = false;
        }
    }
    
    /// <summary>
    /// sta_pro_cur is dereferenced without a check, so every evaluation passed in must carry it.
    /// </summary>
    private void PlushCurrPro(PBMsgEvaInfo m_PBEvaluateInfo, TItemClass mclass)
    {
        if (m_CurScore != null)
        {
            m_CurScore.text = m_PBEvaluateInfo.score_cur.ToString();
        }
        // The star count is cast from the message field to int; SetEquipStar ignores negative
        // counts and caps counts above the number of sprites.
        SetEquipStar(m_CurrStars, (int)m_PBEvaluateInfo.pro_cur_star);

        SetProList(m_CurPropertys, m_PBEvaluateInfo.sta_pro_cur.properties, mclass);
    }
    private void PlushNextPro(PBMsgEvaInfo m_PBEvaluateInfo, TItemClass mclass)
    {
        if (m_NextScore != null)
        {
            m_NextScore.text = m_PBEvaluateInfo.score_ech.ToString();
        }
        SetEquipStar(m_NextStars, (int)m_PBEvaluateInfo.pro_ech_star);
        SetProList(m_NextPropertys, m_PBEvaluateInfo.sta_pro_ech.properties, mclass);
    }

    /// <summary>
    /// Writes properties into label slots: matching damage-range endpoints are merged into one line
    /// per range, and the other properties fill the slots after them, all coloured by item quality.
    /// </summary>
    private void SetProList(ExUIRichLabel[] label, List<PBProperty> curProList, TItemClass mclass)
    {
        if (label == null || curProList == null)
        {
            return;
        }
        // Null entries are dropped first, so the indexes below refer only to real properties.
        List<PBProperty> tempList = new List<PBProperty>();
        for(int i = 0; i < curProList.Count; i++)
        {
            if(curProList[i] == null)
            {
                continue;
            }
            tempList.Add(curProList[i]);
        }
        PBProperty minPhyPro = null;
        PBProperty maxPhyPro = null;
        PBProperty minMagPro = null;
        PBProperty maxMagPro = null;
        // Walks backwards so RemoveAt never shifts an entry that has not been visited yet; if an
        // endpoint type appears twice, the earlier one is kept and both are removed.
        for (int i = tempList.Count - 1; i >= 0; --i)
        {
            if (tempList[i] == null)
            {
                continue;
            }
            if (tempList[i].funcType == 14)
            {
                minPhyPro = tempList[i];
                tempList.RemoveAt(i);
            }
            else if (tempList[i].funcType == 13)
            {
                maxPhyPro = tempList[i];
                tempList.RemoveAt(i);
            }
            else if (tempList[i].funcType == 16)
            {
                minMagPro = tempList[i];
                tempList.RemoveAt(i);
            }
            else if (tempList[i].funcType == 15)
            {
                maxMagPro = tempList[i];
                tempList.RemoveAt(i);
            }
        }

        // Counts complete ranges only; an endpoint without its partner has already been removed
        // from tempList and is never shown.
        int paDmgCount = 0;
        if (minPhyPro != null && maxPhyPro != null)
        {
            paDmgCount++;
        }
        if (minMagPro != null && maxMagPro != null)
        {
            paDmgCount++;
        }
        int labelCount = label.Length;
        int proCount = tempList.Count + paDmgCount;
        for (int i = 0; i < labelCount; ++i)
        {
            if (label[i] != null)
            {
                label[i].text = string.Empty;
                // Orange, Shen and Sheng share the orange colour, and any other quality keeps the
                // label's previous colour.
                switch (mclass)
                {
                    case TItemClass.White:
                        label[i].color = Color.white;
                        break;
                    case TItemClass.Green:
                        label[i].color = PkgSetting.ClassGreen;
                        break;
                    case TItemClass.Blue:
                        label[i].color = PkgSetting.ClassBlue;
                        break;
                    case TItemClass.Purple:
                        label[i].color = PkgSetting.ClassPurple;
                        break;
                    case TItemClass.Orange:
                    case TItemClass.Shen:
                    case TItemClass.Sheng:
                        label[i].color = PkgSetting.ClassOrange;
                        break;
                    default:
                        break;
                }
            }
        }

        // With one range it goes to slot 0, whichever it is; with two, physical takes slot 0 and
        // magic slot 1. These slots are indexed without a length check, so the label array needs
        // at least paDmgCount entries.
        if (paDmgCount == 1)
        {
            if (minPhyPro != null && maxPhyPro != null)
            {
                if (minPhyPro.funcMode == 1 || minPhyPro.funcMode == 2)
                {
                    // Prints the type-13 value first and the type-14 value second; modes 1 and 2
                    // print plain numbers, modes 3 and 4 add a percent sign, and any other mode
                    // leaves the slot empty.
                    label[0].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1} - {2}", Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack), maxPhyPro.value, minPhyPro.value);
                }
                else if (minPhyPro.funcMode == 3 || minPhyPro.funcMode == 4)
                {
                    label[0].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1}% - {2}%", Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack), maxPhyPro.value, minPhyPro.value);
                }
            }
            else if (minMagPro != null && maxMagPro != null)
            {
                if (minMagPro.funcMode == 1 || minMagPro.funcMode == 2)
                {
                    label[0].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1} - {2}", Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack), maxMagPro.value, minMagPro.value);
                }
                else if (minMagPro.funcMode == 3 || minMagPro.funcMode == 4)
                {
                    label[0].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1}% - {2}%", Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack), maxMagPro.value, minMagPro.value);
                }
            }
        }
        else if (paDmgCount == 2)
        {
            if (minPhyPro != null && maxPhyPro != null)
            {
                if (minPhyPro.funcMode == 1 || minPhyPro.funcMode == 2)
                {
                    label[0].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1} - {2}", Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack), maxPhyPro.value, minPhyPro.value);
                }
                else if (minPhyPro.funcMode == 3 || minPhyPro.funcMode == 4)
                {
                    label[0].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1}% - {2}%", Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack), maxPhyPro.value, minPhyPro.value);
                }
            }
            if (minMagPro != null && maxMagPro != null)
            {
                if (minMagPro.funcMode == 1 || minMagPro.funcMode == 2)
                {
                    label[1].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1} - {2}", Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack), maxMagPro.value, minMagPro.value);
                }
                else if (minMagPro.funcMode == 3 || minMagPro.funcMode == 4)
                {
                    label[1].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1}% - {2}%", Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack), maxMagPro.value, minMagPro.value);
                }
            }
        }
        for (int i = 0; i < labelCount; ++i)
        {
            // Other properties start after the range slots and stop at the array end: with 5
            // labels, both ranges and 4 remaining properties, properties 0 to 2 land in slots 2 to
            // 4 and property 3 is not shown.
            if (i >= proCount || i >= tempList.Count || paDmgCount + i >= labelCount || tempList[i] == null)
            {
                continue;
            }
            if (tempList[i].funcMode == 1 || tempList[i].funcMode == 2)
            {
                // funcType is cast directly to CharPropertyType to look up the display name.
                label[paDmgCount + i].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1}", Singleton<PropertyManager>.GetInstance().GetPropertyName((CharPropertyType)(tempList[i].funcType)), tempList[i].value);
            }
            else if (tempList[i].funcMode == 3 || tempList[i].funcMode == 4)
            {
                label[paDmgCount + i].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1}%", Singleton<PropertyManager>.GetInstance().GetPropertyName((CharPropertyType)(tempList[i].funcType)), tempList[i].value);
            }
        }
        
    }

    /// <summary>
    /// Resets every sprite to xing2 and then sets the first value sprites to xing1; with 5 sprites
    /// and value 3, sprites 0 to 2 get xing1 and 3 to 4 get xing2.
    /// </summary>
    private void SetEquipStar(UISprite[] stars, int value)
    {
        // A negative value returns before the reset, so the sprites keep what they showed before.
        if (stars == null || value < 0)
        {
            return;
        }
        for (int i = 0; i < stars.Length; ++i)
        {
            if (stars[i] == null)
            {
                continue;
            }
            stars[i].spriteName = "xing2";
        }
        //星星索引从小到大排列
        for (int i = 0; i < value; ++i)
        {
            if (i >= stars.Length)
            {
                continue;
            }
            if (stars[i] == null)
            {
                continue;
            }
            stars[i].spriteName = "xing1";
        }
    }

    void OnChangeEquipType()
    {
        // The dictionary indexer throws KeyNotFoundException if the popup shows a value that is
        // not one of the mapped labels.
        TItemClass curMclass = mEquipPopupDataList[m_EquipPopupList.value];
        m_PopListSelect = curMclass;
        PushEquipListByType(m_PopListSelect);
    }

    void OnClickBestProBtn()
    {
    }

    void OnClickAppraisalBtn()
    {
        // Blocks the request with message code 21115 when the bag holds fewer consumables than the
        // evaluation requires.
        if (!m_ExpendItemIsFull)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("21115");
            return;
        }
        mOperator = EBtnOperator.Operator_Appraisal;
        // The target slot comes from the evaluation info rather than from m_CurrLoc, so the
        // request goes to the item the server last described.
        TInvLocation tInv = new TInvLocation(m_PBEvaluateInfo.item_slot);
        MsgItem.SendEvaluateRequest(tInv, (int)mOperator);
    }

    void SendEvaluate()
    {
        // Repeats the request with whatever operation mOperator holds at the moment.
        TInvLocation tInv = new TInvLocation(m_PBEvaluateInfo.item_slot);
        MsgItem.SendEvaluateRequest(tInv, (int)mOperator);
    }

    void OnClickSaveBtn()
    {
        if (mOperator == EBtnOperator.Operator_Save)
        {
            return;
        }
        // mOperator becomes Save before the property check, so even when that check returns,
        // another press is ignored until an appraisal resets it.
        mOperator = EBtnOperator.Operator_Save;
        // A save is sent only when rerolled properties exist.
        if (m_PBEvaluateInfo == null || m_PBEvaluateInfo.sta_pro_ech == null || m_PBEvaluateInfo.sta_pro_ech.properties == null ||
            m_PBEvaluateInfo.sta_pro_ech.properties.Count == 0)
        {
            return;
        }
        TInvLocation tInv = new TInvLocation(m_PBEvaluateInfo.item_slot);
        MsgItem.SendEvaluateRequest(tInv, (int)mOperator);
    }

    void OnItemClick(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }
        TInvLocation tInv = null;
        // Parameter 0 must be the selected TInvLocation; the panel redraws only later, when the
        // info reply arrives in OnEvaInfoResponse.
        eve.GetParameter(ref tInv, 0);
        if (tInv == null)
        {
            return;
        }
        if (tInv != null)
        {
            m_CurrLoc = tInv;
            MsgItem.SendEvaInfoRequest(m_CurrLoc);
        }
    }

    void UpdateEquipList(ClientEvent eve)
    {
        // Any inventory change rebuilds the list with the current filter, and PushEquipList
        // reselects m_CurrLoc if it is still in the list.
        PushEquipListByType(m_PopListSelect);
    }

    public void OnEquipProUpdateEvent(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        // Takes the new evaluation from parameter 0 and redraws it against the current location.
        eve.GetParameter(ref m_PBEvaluateInfo, 0);
        PushCurrEquipInfo(m_CurrLoc);
    }

    public void OnEvaResponse(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        PBMsgEvaResponse pbMsgEvaResponse = null;
        eve.GetParameter(ref pbMsgEvaResponse, 0);
        if (pbMsgEvaResponse == null || pbMsgEvaResponse.eva_info == null)
        {
            return;
        }
        // Only return code 1 updates the panel and shows the success message; any other code is
        // ignored without feedback.
        if (pbMsgEvaResponse.ret_code == 1)//成功
        {
            m_PBEvaluateInfo = pbMsgEvaResponse.eva_info;
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("Eva_SUCCESS");
            PushCurrEquipInfo(m_CurrLoc);
        }
    }

    public void OnEvaInfoResponse(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        PBMsgEvaInfoResponse pbMsgEvaInfoResponse = null;
        eve.GetParameter(ref pbMsgEvaInfoResponse, 0);
        if (pbMsgEvaInfoResponse == null || pbMsgEvaInfoResponse.eva_info == null)
        {
            return;
        }
        // Stores the reply before drawing, because PushCurrEquipInfo reads m_PBEvaluateInfo rather
        // than its argument.
        m_PBEvaluateInfo = pbMsgEvaInfoResponse.eva_info;
        PushCurrEquipInfo(m_CurrLoc);
        // PushCurrEquipInfo already refreshes price and consumable, but it returns early when the
        // item or its sheet is gone; these calls keep the cost and the appraisal gate current in
        // that case as well.
        FlushPrice(pbMsgEvaInfoResponse.eva_info.cost_my);
        FlushExpendItem(pbMsgEvaInfoResponse.eva_info.item_sheet, pbMsgEvaInfoResponse.eva_info.item_count);
    }
}
