/*
 * Runs an eight-slot panel where the player picks bag equipment to disintegrate and sends that
 * selection to the server. Awake wires the buttons, the slot widgets and a quality popup. OnShow
 * fills the list view for the chosen quality and subscribes to item events. Picks reach the slots
 * three ways: the fill buttons, clicks on list rows (the resolve-item-changed event) and clicks on
 * the slots themselves. Each pick updates the static m_CurrentInvList, the fillCount tally and the
 * cost labels through Flush. The resolve button sends m_CurrentInvList, and a success reply clears
 * every slot and rebuilds the list.
 */
using System.Collections.Generic;
using UnityEngine;
using ZentaRix;
using Common;
using T3GameClient;


internal class CEquipResolvePanel : GameUIPanelBase
{
    /// <summary>
    /// Number of disintegration slots. It sizes mDisintegrateItems and sets the fillCount at which
    /// the fill buttons refuse to add more.
    /// </summary>
    public const int DISINTEGRATE_EQUIP_NUM = 8;
    /// <summary>
    /// Locations currently placed in slots, in placement order. Because the list is static, every
    /// panel instance shares it and it outlives the panel until OnRemove or a successful server
    /// reply clears it.
    /// </summary>
    public static List<INVENTORY.TInvLocation> m_CurrentInvList = new List<INVENTORY.TInvLocation>();
    /// <summary>
    /// Rows shown in the list view, in the order PushEquipListByType built them.
    /// ChangeEquipInvListItem uses a location's index here as its row index.
    /// </summary>
    public static List<INVENTORY.TInvLocation> m_EquipInvList = new List<INVENTORY.TInvLocation>();
    /// <summary>
    /// Slot widgets indexed 0 to 7. An entry stays null when its "P0/it{i}" child is missing, and
    /// every loop over the array skips nulls.
    /// </summary>
    private UIGameItemEx2[] mDisintegrateItems = new UIGameItemEx2[DISINTEGRATE_EQUIP_NUM];
    /// <summary>
    /// Count of slots this panel has filled, raised by FillDisingerateItem and lowered by each
    /// removal. When it reaches zero the hint objects come back.
    /// </summary>
    private int fillCount;
    /// <summary>
    /// Scratch totals written by GetDisintegrateCost through ref. FlushCalculateResult zeroes them
    /// after each display, so they hold values only inside a Flush call.
    /// </summary>
    private int disintegrateCount;
    private int totalDisItCount;
    private int totalProduceZQ;

    private UIListView m_EquipList;

    private ExUIRichLabel m_LqValue;
    private ExUIRichLabel m_MoneyValue;

    /// <summary>
    /// Maps each localized popup label to the quality it filters by. The labels double as the
    /// popup's item strings.
    /// </summary>
    private Dictionary<string, TItemClass> mEquipPopupDataList = new Dictionary<string, TItemClass>();
    private UIPopupList m_EquipPopupList;
    /// <summary>
    /// Quality filter that is remembered between shows and reused whenever the list is rebuilt.
    /// UnKnown means all disintegrable equipment.
    /// </summary>
    private TItemClass m_PopListSelect = TItemClass.UnKnown;

    private GameObject m_Tip1;
    private GameObject m_Tip2;
    private GameObject m_Label1;

    /// <summary>
    /// Tracks whether the six event handlers are registered, so SetEventListen never adds or
    /// removes them twice.
    /// </summary>
    private bool mEveListen = false;

    /// <summary>
    /// Looks up child widgets under "Anchor/Window" and attaches click handlers. It starts with the
    /// value labels and Label1 hidden, because no slot is filled yet. If the root is missing, every
    /// field stays null and the null checks elsewhere skip the UI work.
    /// </summary>
    private void Awake()
    {
        GameObject root = ObjectCommon.GetChild(base.gameObject, "Anchor/Window");
        if (root == null)
        {
            return;
        }

        m_EquipList = ObjectCommon.GetChildUIListView(root, "ListView");

        UIButton btn = ObjectCommon.GetChildUIButton(root, "Btn1");
        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, OnClickOtherBtn);
        }

        btn = ObjectCommon.GetChildUIButton(root, "Btn2");
        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, OnClickDisGreenBtn);
        }

        btn = ObjectCommon.GetChildUIButton(root, "Btn3");
        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, OnClickDisBlueBtn);
        }

        m_LqValue = ObjectCommon.GetChildRichLabel(root, "Label3");
		if (m_LqValue != null)
		{
			m_LqValue.gameObject.SetActive(false);
		}

        m_MoneyValue = ObjectCommon.GetChildRichLabel(root, "Label4");
        if (m_MoneyValue != null)
        {
            m_MoneyValue.gameObject.SetActive(false);
        }

        m_Label1 = ObjectCommon.GetChild(root, "Label1");
        if (m_Label1 != null)
        {
            m_Label1.SetActive(false);
        }

        m_Tip1 = ObjectCommon.GetChild(root, "Tip1");
        m_Tip2 = ObjectCommon.GetChild(root, "Tip2");

        GameObject itemObj = null;
        for (int i = 0; i < DISINTEGRATE_EQUIP_NUM; i++)
        {
            itemObj = ObjectCommon.GetChild(root, string.Format("P0/it{0}", i));
            if (itemObj == null)
            {
                continue;
            }
            // Attaches a fresh UIGameItemEx2 to each slot object. Its click is routed to
            // OnDisintegrateItemClicked so that tapping a filled slot removes that item.
            mDisintegrateItems[i] = itemObj.AddComponent<UIGameItemEx2>();

            if (mDisintegrateItems[i] != null)
            {
                mDisintegrateItems[i].SetOnClicked(OnDisintegrateItemClicked);
            }
        }

        btn = ObjectCommon.GetChildUIButton(root, "Btn0");
        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, OnClickResolveBtn);
        }

        // Dictionary.Add throws on a duplicate key, so the five localized label strings must
        // differ from one another.
        mEquipPopupDataList.Clear();
        mEquipPopupDataList.Add(GalsaTix.StringManagerParser.instance().GetStaticStringVal("AllEquip"), TItemClass.UnKnown);
        mEquipPopupDataList.Add(GalsaTix.StringManagerParser.instance().GetStaticStringVal("GreenEquip"), TItemClass.Green);
        mEquipPopupDataList.Add(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BlueEquip"), TItemClass.Blue);
        mEquipPopupDataList.Add(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PurpleEquip"), TItemClass.Purple);
        mEquipPopupDataList.Add(GalsaTix.StringManagerParser.instance().GetStaticStringVal("OrangeEquip"), TItemClass.Orange);

        // The popup items are filled from the dictionary keys before the change handler is added.
        // Any value the popup reports is therefore a valid key for OnChangeEquipType.
        m_EquipPopupList = ObjectCommon.GetChildUIPopupList(root, "Popup List/Popup List");
        if (m_EquipPopupList != null)
        {
            InitPopupListData(m_EquipPopupList, mEquipPopupDataList);
            EventDelegate.Add(m_EquipPopupList.onChange, OnChangeEquipType);
        }
    }

    /// <summary>
    /// Replaces the popup's item strings with the dictionary keys, in the dictionary's enumeration
    /// order.
    /// </summary>
    private void InitPopupListData(UIPopupList popList, Dictionary<string, TItemClass> dict)
    {
        popList.items.Clear(); 
        foreach (string sKey in dict.Keys)
        {
            popList.items.Add(sKey);
        }
    }

    /// <summary>
    /// Rebuilds the list with the remembered filter before subscribing, so the first display does
    /// not depend on an incoming event.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
		PushEquipListByType(m_PopListSelect);

        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    /// <summary>
    /// Resets the counters, empties every slot widget and drops the widget references. It also
    /// clears the shared m_CurrentInvList so a later panel starts with no selection. m_EquipInvList
    /// is left as it is.
    /// </summary>
    public override void OnRemove()
    {
        fillCount = 0;
        disintegrateCount = 0;
        totalDisItCount = 0;
        totalProduceZQ = 0;
        m_EquipList = null;
        for (int i = 0; i < mDisintegrateItems.Length; i++)
        {
            if (mDisintegrateItems[i] == null)
            {
                continue;
            }
            mDisintegrateItems[i].Clear();
        }

        System.Array.Clear(mDisintegrateItems, 0, DISINTEGRATE_EQUIP_NUM);
        m_LqValue = null;
        m_MoneyValue = null;
        m_EquipPopupList = null;
        mEveListen = false;
        mEquipPopupDataList.Clear();
        m_CurrentInvList.Clear();
        m_PopListSelect = TItemClass.UnKnown;
        m_Tip1 = null;
        m_Tip2 = null;
        m_Label1 = null;
    }

    /// <summary>
    /// Leaves data untouched, so this panel hands no state back for restoring.
    /// </summary>
    public override void GetRollbackdata(ref object data)
    {
        return;
    }

    /// <summary>
    /// Registers or unregisters all six handlers together. The early return keeps repeated OnShow
    /// or OnClose calls from adding duplicates or removing handlers that were never added.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemDisRet, OnReceiveServerEvent);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEEquipResolveItemChanged, OnItemClick);
            // Adding, removing, equipping and unequipping items can change what the bag holds, so
            // each of these rebuilds the list for the current filter.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemAdd, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemRemove, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemEquip, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemUnEquip, UpdateEquipList);
			mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEItemDisRet, OnReceiveServerEvent);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEEquipResolveItemChanged, OnItemClick);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEItemAdd, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEItemRemove, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEItemEquip, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEItemUnEquip, UpdateEquipList);
			mEveListen = false;
        }
    }

    private void OnChangeEquipType()
    {
        string popListSelected = m_EquipPopupList.value;
        // The dictionary indexer throws KeyNotFoundException on an unknown label. This relies on
        // the popup items having come from the same dictionary.
        TItemClass type = mEquipPopupDataList[popListSelected];
        m_PopListSelect = type;
        PushEquipListByType(m_PopListSelect);
    }

    /// <summary>
    /// Maps the quality to a formula filter, fetches the sorted bag items and stores them reversed
    /// in m_EquipInvList. Null entries are dropped. It then resizes the list view to match.
    /// </summary>
    private void PushEquipListByType(TItemClass type)
    {
        List<INVENTORY.TInvLocation> sortList = null;
        PlayerInvManager.CItemFilterParam filterParam = null;
        switch (type)
        {
            case TItemClass.Green:
                filterParam = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DisGreen);
                sortList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(filterParam, TItemAssemble.enBag, null);
                break;
            case TItemClass.Blue:
                filterParam = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DisBlue);
                sortList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(filterParam, TItemAssemble.enBag, null);
                break;
            case TItemClass.Purple:
                filterParam = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DisPurple);
                sortList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(filterParam, TItemAssemble.enBag, null);
                break;
            case TItemClass.Orange:
                filterParam = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DisOrange);
                sortList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(filterParam, TItemAssemble.enBag, null);
                break;
            case TItemClass.UnKnown:
                filterParam = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.Disintegrate);
                sortList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(filterParam, TItemAssemble.enBag, null);
                break;
            // Any value outside the four colours falls back to the unfiltered Disintegrate query,
            // the same as UnKnown.
            default:
                filterParam = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.Disintegrate);
                sortList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(filterParam, TItemAssemble.enBag, null);
                break;
        }

        m_EquipInvList.Clear();
        // Walks backwards, so the last item of the sorted result becomes row 0. For a result [A,
        // null, C] the rows are C, A. sortList is read without a null check, so GetSortedList must
        // return a list here.
        for (int i = sortList.Count - 1; i >= 0; --i)
        {
            if (sortList[i] == null)
            {
                continue;
            }
            m_EquipInvList.Add(sortList[i]);
        }

        PushEquipList(m_EquipInvList);
    }

    /// <summary>
    /// Clears the list view and adds one CEquipResolveItem row per entry. Only the count is passed,
    /// so the rows get no data from this method.
    /// </summary>
    public void PushEquipList(List<INVENTORY.TInvLocation> list)
    {
        if (m_EquipList == null || list == null)
        {
            return;
        }

        m_EquipList.Clear();

        int count = list.Count;
        m_EquipList.AddItem<CEquipResolveItem>(count, false);
    }

    /// <summary>
    /// Puts each non-null location into the first empty slot and records it in m_CurrentInvList. It
    /// redraws that location's list row and counts it in fillCount. It then switches between the
    /// hint objects and the value labels, and recomputes the totals.
    /// </summary>
    private void FillDisingerateItem(List<INVENTORY.TInvLocation> sLocationList)
    {
        if (mDisintegrateItems == null)
        {
            return;
        }

        if (sLocationList == null || sLocationList.Count < 1)
        {
            return;
        }

        for (int i = 0; i < sLocationList.Count; i++)
        {
            INVENTORY.TInvLocation invLoc = sLocationList[i];
            if (invLoc == null)
            {
                continue;
            }

            // A location that finds no empty slot among the eight is skipped without any change to
            // fillCount.
            for (int j = 0; j < DISINTEGRATE_EQUIP_NUM; j++)
            {
                UIGameItemEx2 gameItem = mDisintegrateItems[j];
                if (gameItem == null)
                {
                    continue;
                }

                // A slot counts as empty when it has no info or its info has Slot -1.
                if (gameItem.GetInfo() != null && gameItem.GetInfo().Slot != -1)
                {
                    continue;
                }

                gameItem.SetInfo(invLoc);

                if (m_CurrentInvList != null)
                {
                    m_CurrentInvList.Add(invLoc);
                }

                ChangeEquipInvListItem(invLoc);
                fillCount++;
                // The break stops one location from filling several slots. The outer loop then
                // moves on to the next location.
                break;
            }
        }

        // When no location was placed in this call and none were placed before, the hints stay
        // visible and the value labels stay hidden.
        if (fillCount > 0)
        {
            if (m_Tip1 != null)
			{
				m_Tip1.SetActive(false);
			}
            if (m_Tip2 != null)
            {
                m_Tip2.SetActive(false);
            }
            if (m_LqValue != null)
            {
                m_LqValue.gameObject.SetActive(true);
            }
            if (m_MoneyValue != null)
            {
                m_MoneyValue.gameObject.SetActive(true);
            }
            if (m_Label1 != null)
            {
                m_Label1.SetActive(true);
            }
        }
        else
        {
            if (m_Tip1 != null)
            {
                m_Tip1.SetActive(true);
            }
            if (m_Tip2 != null)
            {
                m_Tip2.SetActive(true);
            }
            if (m_LqValue != null)
            {
                m_LqValue.gameObject.SetActive(false);
            }
            if (m_MoneyValue != null)
            {
                m_MoneyValue.gameObject.SetActive(false);
            }
            if (m_Label1 != null)
            {
                m_Label1.SetActive(false);
            }
        }
        Flush();
    }

    /// <summary>
    /// Asks PolishInvManager for the totals over the current slot widgets, writes the money and
    /// output labels, and then zeroes the totals.
    /// </summary>
    private void Flush()
    {
        Singleton<PolishInvManager>.GetInstance().GetDisintegrateCost(mDisintegrateItems, ref disintegrateCount, ref totalDisItCount, ref totalProduceZQ);
        FlushCostMoney(totalDisItCount);
        FlushProduceLQ(totalProduceZQ);
        // This must run last. Zeroing the ref totals means the next GetDisintegrateCost call
        // starts from 0 instead of the previous result.
        FlushCalculateResult();
    }

    /// <summary>
    /// Sets the three ref totals back to 0. The checks only skip writes that would change nothing.
    /// </summary>
    private void FlushCalculateResult()
    {
        if (disintegrateCount != 0)
        {
            disintegrateCount = 0;
        }
        if (totalDisItCount != 0)
        {
            totalDisItCount = 0;
        }
        if (totalProduceZQ != 0)
        {
            totalProduceZQ = 0;
        }
    }

    /// <summary>
    /// Shows the money cost after the coin icon markup and compares it with the player's bound
    /// money.
    /// </summary>
    private void FlushCostMoney(int costMoney)
    {
        if (m_MoneyValue == null)
        {
            return;
        }

        int bindmoney = Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.BOUND_MONEY);

		// The cost is wrapped in the SLackRed style only when bound money is non-negative and
		// below the cost. For example, 500 bound against a cost of 800 shows red, while 800
		// against 800 shows plain.
		if (bindmoney >= 0 && bindmoney < costMoney)
		{
			m_MoneyValue.text = string.Format("{0}<S=SLackRed>{1}</S>", "<I=1,34,34>#ui_icon_1:tongqian</I>", costMoney);
		}
		else
		{
			m_MoneyValue.text = string.Format("{0}{1}", "<I=1,34,34>#ui_icon_1:tongqian</I>", costMoney);
		}
    }

    /// <summary>
    /// Shows the produced amount after the icon markup. Any value below 1, including negatives, is
    /// shown as 0.
    /// </summary>
    private void FlushProduceLQ(int produceLQ)
    {
        if (m_LqValue == null)
        {
            return;
        }

        if (produceLQ < 1)
        {
            m_LqValue.text = "<I=1,34,34>#ui_icon_1:lingqi</I>0";
        }
        else
        {
			m_LqValue.text = "<I=1,34,34>#ui_icon_1:lingqi</I>" + produceLQ.ToString();
        }
    }

    /// <summary>
    /// Fills the remaining slots from a second query. That query is given a base list made of the
    /// player's role-filtered bag items plus the current selection. It warns instead when all eight
    /// slots are full or nothing is found.
    /// </summary>
    private void OnClickOtherBtn()
    {
        if (fillCount == DISINTEGRATE_EQUIP_NUM)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("EQUIP_FILL_FULL");
            return;
        }

        PlayerEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (user == null)
        {
            return;
        }
        PlayerInvManager.CItemFilterParam filterParam = Singleton<PlayerInvManager>.GetInstance().GetFilterParam(TItemFilterType.enRole);
        if (filterParam == null)
        {
            return;
        }

        // The role filter is set to the player's own role before the first query.
        filterParam.SetParam(TItemFilterType.enRole, user.mPlayerRole);
        List<INVENTORY.TInvLocation> invList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(filterParam, TItemAssemble.enBag, null);
        // When the role query returns null, the shared m_CurrentInvList itself is passed as the
        // base list. Otherwise the selection is appended to the returned list.
        if (invList == null)
        {
            invList = m_CurrentInvList;
        }
        else
        {
            invList.AddRange(m_CurrentInvList);
        }
        filterParam = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.Disintegrate);
        // The Disintegrate query runs over the bag and receives the combined list as its third
        // argument.
        List<INVENTORY.TInvLocation> sortList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(filterParam, TItemAssemble.enBag, invList);

        if (sortList == null || sortList.Count < 1)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("NO_FOUND_OTHER");
            return;
        }

        List<INVENTORY.TInvLocation> sortLocationList = new List<INVENTORY.TInvLocation>();
        // Reverses the result and drops nulls before filling, the same ordering
        // PushEquipListByType uses for rows.
        for (int i = sortList.Count - 1; i >= 0; --i)
        {
            if (sortList[i] == null)
            {
                continue;
            }
            sortLocationList.Add(sortList[i]);
        }


        FillDisingerateItem(sortLocationList);
    }

    /// <summary>
    /// Fills empty slots from the DisGreen query, with m_CurrentInvList as the third argument. It
    /// shows a message when the slots are full or nothing matches.
    /// </summary>
    private void OnClickDisGreenBtn()
    {
        if (fillCount == DISINTEGRATE_EQUIP_NUM)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("EQUIP_FILL_FULL");
            return;
        }

        PlayerInvManager.CItemFilterParam filterParam = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DisGreen);
        List<INVENTORY.TInvLocation> sortList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(filterParam, TItemAssemble.enBag, m_CurrentInvList);

        if (sortList == null || sortList.Count < 1)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("NO_FOUND_GREEN");
            return;
        }

        List<INVENTORY.TInvLocation> sortLocationList = new List<INVENTORY.TInvLocation>();
        for (int i = sortList.Count - 1; i >= 0; --i)
        {
            if (sortList[i] == null)
            {
                continue;
            }
            sortLocationList.Add(sortList[i]);
        }


        FillDisingerateItem(sortLocationList);
    }

    /// <summary>
    /// Same flow as the green button, using the DisBlue query and its own not-found message.
    /// </summary>
    private void OnClickDisBlueBtn()
    {
        if (fillCount == DISINTEGRATE_EQUIP_NUM)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("EQUIP_FILL_FULL");
            return;
        }

        PlayerInvManager.CItemFilterParam filterParam = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DisBlue);
        List<INVENTORY.TInvLocation> sortList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(filterParam, TItemAssemble.enBag, m_CurrentInvList);

        if (sortList == null || sortList.Count < 1)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("NO_FOUND_BLUE");
            return;
        }

        List<INVENTORY.TInvLocation> sortLocationList = new List<INVENTORY.TInvLocation>();
        for (int i = sortList.Count - 1; i >= 0; --i)
        {
            if (sortList[i] == null)
            {
                continue;
            }
            sortLocationList.Add(sortList[i]);
        }


        FillDisingerateItem(sortLocationList);
    }

    /// <summary>
    /// Removes the clicked slot's item from the selection and empties the widget. It redraws the
    /// matching list row, recomputes the totals and lowers fillCount. When the count hits zero, the
    /// hints return.
    /// </summary>
    private void OnDisintegrateItemClicked(UIGameItemEx2 currentSelect)
    {
        if (currentSelect != null && currentSelect.GetInfo() != null)
        {
            // Removal from m_CurrentInvList uses the location object the slot holds. It has to
            // happen before Clear, while GetInfo still returns that object.
            m_CurrentInvList.Remove(currentSelect.GetInfo());
            INVENTORY.TInvLocation curLoc = currentSelect.GetInfo();
            currentSelect.Clear();
            ChangeEquipInvListItem(curLoc);
            // Flush runs after the slot is cleared, so the totals cover only the remaining slots.
            Flush();
            fillCount--;
            if (fillCount == 0)
            {
                if (m_Tip1 != null)
                {
                    m_Tip1.SetActive(true);
                }
                if (m_Tip2 != null)
                {
                    m_Tip2.SetActive(true);
                }
                if (m_LqValue != null)
                {
                    m_LqValue.gameObject.SetActive(false);
                }
                if (m_MoneyValue != null)
                {
                    m_MoneyValue.gameObject.SetActive(false);
                }
                if (m_Label1 != null)
                {
                    m_Label1.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Finds the list row whose location matches by Slot and InvType, and asks the list view to
    /// redraw only that row. Nothing happens when the location is not shown under the current
    /// filter.
    /// </summary>
    private void ChangeEquipInvListItem(INVENTORY.TInvLocation invLoc)
    {
        if (invLoc == null || m_EquipInvList == null)
        {
            return;
        }
        for (int i = 0; i < m_EquipInvList.Count; i++)
        {
            if (m_EquipInvList[i] == null)
            {
                continue;
            }
            // Locations are matched by slot and inventory type, not by reference, so equal
            // locations from separate queries still find their row.
            if (m_EquipInvList[i].Slot == invLoc.Slot && m_EquipInvList[i].InvType == invLoc.InvType)
            {
                m_EquipList.ChangeItem(i);
                break;
            }
        }
    }
    
    /// <summary>
    /// Before sending, checks each selected item's sheet. If any has itemClassValue above 3, it
    /// opens a confirm window that sends on accept. Otherwise it sends at once. Locations whose
    /// item or sheet cannot be found are skipped in this check but are still sent.
    /// </summary>
    private void OnClickResolveBtn()
    {
        if (m_CurrentInvList != null)
        {
            for (int i = 0; i < m_CurrentInvList.Count; i++)
            {
                INVENTORY.TInvLocation invInctLoc = m_CurrentInvList[i];
                if (invInctLoc == null)
                {
                    continue;
                }
                GameItemSlot itme = Singleton<PlayerInvManager>.GetInstance().GetItem(invInctLoc);
                if (itme == null)
                {
                    continue;
                }
                BellaZo.ItemSheet itemSheet = itme.GetSheet();
                if (itemSheet == null)
                {
                    continue;
                }
                if (itemSheet.itemClassValue > 3)
                {
                    string warning = GalsaTix.StringManagerParser.instance().GetStaticStringVal("warning_disintegrate");
                    Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(warning, OnSendDisintegrate, null);
                    return;
                }
            }
        }
        // Sending is reached either directly, or from the confirm callback when that window is
        // accepted.
        SendDisintegrateRequest();
    }

    /// <summary>
    /// Callback for the confirm window. It sends the same request as the direct path.
    /// </summary>
    public void OnSendDisintegrate()
    {
        SendDisintegrateRequest();
    }

    /// <summary>
    /// Returns false and sends nothing when no slot is filled. Otherwise it sends the whole
    /// selection and returns true. A true result says only that the request was sent, while the
    /// server's answer arrives later through OnReceiveServerEvent.
    /// </summary>
    public bool SendDisintegrateRequest()
    {
        if (m_CurrentInvList == null || m_CurrentInvList.Count < 1)
        {
            return false;
        }
        LorvoNor.MsgItem.SendDisintegrateItem(m_CurrentInvList);
        return true; 
    } 

    /// <summary>
    /// Ignores the event data and rebuilds the list with the remembered quality filter.
    /// </summary>
    private void UpdateEquipList(ClientEvent eve)
    {
        PushEquipListByType(m_PopListSelect);
    }

    /// <summary>
    /// Handles a click on a list row, carried as a location in parameter 0. A location already
    /// selected is removed from its slot; an unselected one goes into the first empty slot.
    /// </summary>
    private void OnItemClick(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }
        INVENTORY.TInvLocation invLoc = null;
        eve.GetParameter<INVENTORY.TInvLocation>(ref invLoc, 0);
        if (invLoc == null)
        {
            return;
        }
        
        // Selection is checked by Slot and InvType against m_CurrentInvList, the same key used to
        // find the slot.
        bool isSelected = GetSelectState(invLoc);
        if (isSelected)
        {
            INVENTORY.TInvLocation curLocation = null;
            for (int i = 0; i < mDisintegrateItems.Length; i++)
            {
                if (mDisintegrateItems[i] == null)
                {
                    continue;
                }
                if (mDisintegrateItems[i].GetInfo() != null)
                {
                    curLocation = mDisintegrateItems[i].GetInfo();
                }
                if (curLocation == null)
                {
                    continue;
                }
                if (curLocation.InvType == invLoc.InvType && curLocation.Slot == invLoc.Slot)
                {
                    m_CurrentInvList.Remove(curLocation);                    
                    mDisintegrateItems[i].Clear();
                    ChangeEquipInvListItem(curLocation);
                    Flush();
                    fillCount--;
                    if (fillCount == 0)
                    {
                        if (m_Tip1 != null)
                        {
                            m_Tip1.SetActive(true);
                        }
                        if (m_Tip2 != null)
                        {
                            m_Tip2.SetActive(true);
                        }
                        if (m_LqValue != null)
                        {
                            m_LqValue.gameObject.SetActive(false);
                        }
                        if (m_MoneyValue != null)
                        {
                            m_MoneyValue.gameObject.SetActive(false);
                        }
                        if (m_Label1 != null)
                        {
                            m_Label1.SetActive(false);
                        }
                    }
                    break;
                }
            }
        }
        else
        {
            // Wraps the single location in a list so it goes through the shared fill path. If all
            // eight slots are full, it is not placed and fillCount does not change.
            List<INVENTORY.TInvLocation> sortLoc = new List<INVENTORY.TInvLocation>();
            sortLoc.Add(invLoc);
            FillDisingerateItem(sortLoc);
        }
    }

    /// <summary>
    /// Returns true when m_CurrentInvList holds a non-null entry with the same InvType and Slot as
    /// loc. It returns false for a null loc.
    /// </summary>
    private bool GetSelectState(INVENTORY.TInvLocation loc)
    {
        if (m_CurrentInvList == null)
        {
            return false;
        }
        if (loc == null)
        {
            return false;
        }
        for (int i = 0; i < m_CurrentInvList.Count; i++)
        {
            if (m_CurrentInvList[i] == null)
            {
                continue;
            }
            if (m_CurrentInvList[i].InvType == loc.InvType && m_CurrentInvList[i].Slot == loc.Slot)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Handles the server's disintegration reply, whose message object is in parameter 0.
    /// </summary>
    private void OnReceiveServerEvent(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        PBMsgItemDisResponse respond = eve.GetParameter<PBMsgItemDisResponse>(0);
        if (respond == null)
        {
            return;
        }
        // A return code of 1 empties every slot and the selection. The list is then rebuilt, since
        // the disintegrated items have left the bag.
        if (respond.ret_code == 1)
        {
            Clear();
            PushEquipListByType(m_PopListSelect);//刷新界面
        }
        else
        {
            // Any other return code is shown through the message manager, using the code's text as
            // the message key. The selection stays in place.
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage(respond.ret_code.ToString());
        }
    }

    /// <summary>
    /// Resets the count and the totals, sets both value labels to 0, empties the shared selection
    /// and clears every slot widget.
    /// </summary>
    private void Clear()
    {
        FlushFillCount();
        FlushCalculateResult();
        FlushCostMoney(0);
        FlushProduceLQ(0);
        if (m_CurrentInvList != null)
        {
            m_CurrentInvList.Clear();
        }
        if (mDisintegrateItems != null)
        {
            for (int i = 0; i < DISINTEGRATE_EQUIP_NUM; i++)
            {
                UIGameItemEx2 gameItem = mDisintegrateItems[i];
                if (gameItem != null)
                {
                    gameItem.Clear();
                }
            }
        }
    }

    /// <summary>
    /// Resets fillCount to 0. It is called only when every slot is being cleared at once.
    /// </summary>
    private void FlushFillCount()
    {
        if (fillCount != 0)
        {
            fillCount = 0;
        }
    }
}
