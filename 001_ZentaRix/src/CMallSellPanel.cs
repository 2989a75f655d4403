/*
 * Lets the player pick an unbound bag item and list it for consignment, choosing a quantity and a
 * price and paying a fixed fee. CMallSellPanel fills a list view from the sorted bag list it
 * stores in the static m_ItemList. Each MallSellItem row reads its entry from that list by index
 * and, when clicked or initialised as the selected row, raises GEMallSellChanged carrying its
 * inventory location. The panel listens while shown, takes that location as the current selection
 * and rebuilds the icon, fee, count and rich-text detail. The sell button checks quantity, fee,
 * price and listing room before sending the consign request, and a new consignment or an item
 * removal drops the selection and rebuilds the list.
 */
using ZentaRix;
using System;
using System.Collections.Generic;
using System.Text;
using T3GameClient;
using BellaZo;
using GalsaTix;
using UnityEngine;

/// <summary>
/// Panel state lives in invLoc (the current selection), mSlot, mQuantity and mMaxQuantity. Most
/// methods look the item up again from PlayerInvManager through invLoc rather than keeping it.
/// </summary>
class CMallSellPanel : GameUIPanelBase
{
    /// <summary>
    /// Marks that no slot is chosen; OnButtonSellClicked returns early when mSlot equals it.
    /// </summary>
    private const int IllegelSlot = -1;
    /// <summary>
    /// MinPrice and MaxPrice bound the price accepted by OnButtonSellClicked, both inclusive: 2 and
    /// 999999999 pass, while 1 and 1000000000 are rejected, each with its own message.
    /// </summary>
    private const int MinPrice = 2;
    private const int MaxPrice = 999999999;
    /// <summary>
    /// Consignment fee in unbound money. SetPrice shows it and colours it by affordability, and the
    /// sell handler refuses to send when it cannot be paid.
    /// </summary>
    private const int Fee = 3000;

    /// <summary>
    /// funcType codes that SetEquipBasePro pulls out of the main property list so each min/max pair
    /// can be printed as one range line.
    /// </summary>
    private const int CPT_PAPhyAttackMin = 14;
    private const int CPT_PAPhyAttackMax = 13;
    private const int CPT_PAMagAttackMin = 16;
    private const int CPT_PAMagAttackMax = 15;

    public UIListView m_UIListView;
    public UIScrollView m_ScrollView;
    public GameObject m_CurrItem;
    private UIGameItemEx2 m_CurrUIItem;
    public ExUIRichLabel m_CurrDetial;

    public UIInput m_SellPrice;
    public UIInput m_NumInput;
    public UILabel m_Price;
    public UILabel m_MallTitle;

    /// <summary>
    /// Static so MallSellItem rows can read their entry by index. PlushMallSellList must assign it
    /// before adding rows, since rows read it when they initialise.
    /// </summary>
    public static List<INVENTORY.TInvLocation> m_ItemList = null;
    /// <summary>
    /// The selected bag location. Null means no selection, which makes PlushMallSellList select the
    /// first row and PlushSellItemInfo clear the panel.
    /// </summary>
    private INVENTORY.TInvLocation invLoc;
    private int mSlot;
    /// <summary>
    /// Chosen count, kept within 0..mMaxQuantity by the count box handler and the step buttons.
    /// mMaxQuantity is the selected stack's quantity.
    /// </summary>
    private int mQuantity;
    private int mMaxQuantity;

    /// <summary>
    /// Tracks whether the three event handlers are registered, so SetEventListen never adds or
    /// removes them twice.
    /// </summary>
    private bool mEveListen;

    /// <summary>
    /// Runs once at setup. It hides the current-item view until a selection exists, makes sure that
    /// view has a UIGameItemEx2 component, empties the detail text and hooks both input boxes'
    /// change events. EventDelegate.Set replaces any earlier handlers on those events rather than
    /// adding another.
    /// </summary>
    public override void OnReflectionInit()
    {
        base.OnStart();

        if (m_CurrItem != null)
        {
            m_CurrItem.gameObject.SetActive(false);
            m_CurrUIItem = m_CurrItem.GetComponent<UIGameItemEx2>();
            if (m_CurrUIItem == null)
            {
                m_CurrUIItem = m_CurrItem.AddComponent<UIGameItemEx2>();
            }
        }

        if (m_CurrDetial != null)
        {
            m_CurrDetial.text = string.Empty;
        }

        if (m_SellPrice != null)
        {
            EventDelegate.Set(m_SellPrice.onChange, OnInputPricerChanged);
        }

        if (m_NumInput != null)
        {
            EventDelegate.Set(m_NumInput.onChange, OnInputNumChanged);
        }
    }

    public override void OnShow(object showParam = null)
    {
        // Rebuilds the list, which also picks a row to select, then sets the title and starts
        // listening for selection, consignment and item-removal events.
        PlushMallSellList();

        if (m_MallTitle != null)
        {
            m_MallTitle.text = StringManagerParser.instance().GetStaticStringVal("mallselltitle");
        }

        SetEventListen(true);
    }

    public override void OnClose()
    {
        // Clears the display and zeroes the count before unregistering the handlers.
        Clear();

        SetEventListen(false);
    }

    public override void OnRemove()
    {
        // Releases the scene references; the current-item view is cleared before its reference is
        // dropped.
        m_UIListView = null;
        m_ScrollView = null;
        m_CurrItem = null;
        m_CurrUIItem.Clear();
        m_CurrUIItem = null;
        m_CurrDetial = null;
        m_SellPrice = null;
        m_Price = null;
        m_NumInput = null;
    }

    public override void GetRollbackdata(ref object data)
    {

    }

    /// <summary>
    /// Adds or removes the three handlers together. Returning early when the state already matches
    /// keeps OnShow and OnClose balanced: a second OnShow registers no duplicates, and an OnClose
    /// without a prior show removes nothing.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
            return;

        if (bListen)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEMallSellChanged, OnItemClick);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEAddMyConsign, OnAddMyConsign);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.enGEItemRemove, OnEVEItemRemove);

            mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEMallSellChanged, OnItemClick);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEAddMyConsign, OnAddMyConsign);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.enGEItemRemove, OnEVEItemRemove);

            mEveListen = false;
        }
    }

    /// <summary>
    /// Fetches the sorted unbound items in the bag, stores them in m_ItemList and creates one
    /// MallSellItem row for each. With no list view or no item list, it only hides the current-item
    /// view. It then selects row 0 when nothing is selected, or scrolls to and selects the row
    /// whose InvType and Slot match invLoc. If no row matches, no row is selected here.
    /// </summary>
    private void PlushMallSellList()
    {
        if (m_UIListView == null)
        {
            if (m_CurrItem != null)
            {
                m_CurrItem.gameObject.SetActive(false);
            }

            return;
        }

        PlayerInvManager.CItemFilterParam param = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.UnBindedItems);
        m_ItemList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBag, null);
        if (m_ItemList == null)
        {
            if (m_CurrItem != null)
            {
                m_CurrItem.gameObject.SetActive(false);
            }

            return;
        }
        // Old rows are cleared before the new count is added, so the row count matches m_ItemList.
        m_UIListView.Clear();

        int nCount = m_ItemList.Count;
        m_UIListView.AddItem<MallSellItem>(nCount, false);

        if (invLoc == null)
        {
            m_UIListView.SetSelectByIndex(0);
        }
        else
        {
            for (int n = 0; n < m_ItemList.Count; ++n)
            {
                if (m_ItemList[n] == null)
                    continue;

                if (m_ItemList[n].InvType == invLoc.InvType && m_ItemList[n].Slot == invLoc.Slot)
                {
                    m_UIListView.MoveTo(n, true);
                    m_UIListView.SetSelectByIndex(n);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Refreshes the info side for invLoc: icon, fee, count and detail text. With no selection it
    /// clears instead. Each new selection resets the count to 1 but leaves whatever price text was
    /// already entered.
    /// </summary>
    private void PlushSellItemInfo()
    {
        if (invLoc == null)
        {
            Clear();
            return;
        }

        if (m_ScrollView != null)
        {
            // Scrolls the detail area back to the top for the new text.
            m_ScrollView.ResetPosition();
        }

        if (m_CurrUIItem != null)
        {
            m_CurrUIItem.gameObject.SetActive(true);
            m_CurrUIItem.SetInfo(invLoc);
        }

        GameItemSlot selItem = Singleton<PlayerInvManager>.GetInstance().GetItem(invLoc);
        if (selItem != null)
        {
            mMaxQuantity = selItem.GetQuantity();
        }

        // A new selection always starts at quantity 1 whatever the stack size. mSlot is synced
        // again here for callers other than OnItemClick.
        mQuantity = 1;
        mSlot = invLoc.Slot;

        // SetPrice shows the fixed fee, not the item's value.
        SetPrice();

        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(invLoc);
        if (item == null)
        {
            return;
        }

        // mMaxQuantity is only updated when the item is found; if the lookup fails it keeps the
        // previous item's value. It is set before the count is shown, since the count box's change
        // handler caps the count at it.
        mMaxQuantity = item.GetQuantity();
        SetNumValue();

        ItemSheet sheet = item.GetSheet();
        if (sheet == null)
        {
            return;
        }

        // Picks the layout by item type range. Types from EquipWeapon to EquipShoes and from
        // EquipRing1 to EquipBarbarian, by enum order, use the equipment layout with score, roles,
        // stars and properties. Every other type uses the plain layout, so reordering the enum
        // changes which types fall inside.
        if ((sheet.m_ItemType >= ItemSheet.TItemType.EquipWeapon && sheet.m_ItemType <= ItemSheet.TItemType.EquipShoes)
            || (sheet.m_ItemType >= ItemSheet.TItemType.EquipRing1 && sheet.m_ItemType <= ItemSheet.TItemType.EquipBarbarian))
        {
            SetEquipDetial();
        }
        else
        {
            SetItemDetial();
        }
    }

    /// <summary>
    /// Plain layout: item type, level requirement, description and the sheet's selling price, one
    /// per line. Labels come from StringManagerParser static keys.
    /// </summary>
    private void SetItemDetial()
    {
        if (m_CurrDetial == null || invLoc == null)
        {
            return;
        }

        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(invLoc);
        if (item == null)
        {
            return;
        }

        ItemSheet sheet = item.GetSheet();
        if (sheet == null)
        {
            return;
        }

        StringBuilder builder = new StringBuilder();
        builder.Append(StringManagerParser.instance().GetStaticStringVal("ObjectType"));
        builder.Append(StringManagerParser.instance().GetStaticStringVal(sheet.m_ItemType.ToString()));
        builder.Append("\n");
        builder.Append(StringManagerParser.instance().GetStaticStringVal("EquipLevel"));
        builder.Append(sheet.userMinLevel.ToString());
        builder.Append("\n");
        builder.Append(sheet.itemDescription);
        builder.Append("\n");
        // The <I=...> segment is icon markup drawn by the rich label, and the sheet price follows
        // it directly.
        builder.Append(StringManagerParser.instance().GetStaticStringVal("SellPrice") + ":<I=1,34,34>#ui_icon_1:tongqian</I>" + sheet.m_SellingPrice);

        m_CurrDetial.text = builder.ToString();
    }

    /// <summary>
    /// Equipment layout: battle score, role requirement, slot, level and a row of five star icons.
    /// These are followed by the main properties, then a header comparing the count of added
    /// properties with the maximum for the item class, then the added properties themselves.
    /// </summary>
    private void SetEquipDetial()
    {
        if (m_CurrDetial == null || invLoc == null)
        {
            return;
        }

        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(invLoc);
        if (item == null)
        {
            return;
        }

        ItemSheet sheet = item.GetSheet();
        if (sheet == null)
        {
            return;
        }

        StringBuilder builder = new StringBuilder();
        builder.Append(StringManagerParser.instance().GetStaticStringVal("EquipScore"));
        builder.Append(item.GetBattleScore().ToString());
        builder.Append("\n");
        builder.Append(StringManagerParser.instance().GetStaticStringVal("EquipSuit"));

        // Starts true because AppendRoleRequireToolTip lowers it only when the sheet has a role
        // list. With no roles, the text is shown unstyled.
        bool equipLevelChecked = true;
        string strText = AppendRoleRequireToolTip(sheet, ref equipLevelChecked);
        if (equipLevelChecked)
        {
            builder.Append(strText);
        }
        else
        {
            // The SLackRed style marks the role text when the player's role is not in the list.
            builder.Append("<S=SLackRed>");
            builder.Append(strText);
            builder.Append("</S>");
        }

        builder.Append("\n");
        builder.Append(StringManagerParser.instance().GetStaticStringVal("EquipSite"));
        builder.Append(StringManagerParser.instance().GetStaticStringVal(sheet.m_ItemType.ToString()));
        builder.Append("\n");
        builder.Append(StringManagerParser.instance().GetStaticStringVal("EquipLevel"));
        builder.Append(sheet.userMinLevel.ToString());
        builder.Append("\n");
        builder.Append(StringManagerParser.instance().GetStaticStringVal("StaticProp"));
        builder.Append("        ");

        // Writes GetProStar copies of the first star icon, then the second icon up to five in
        // total. For example, 3 gives three of the first and two of the second. A value above 5
        // prints that many of the first icon and none of the second.
        for (int i = 0; i < item.GetProStar(); ++i)
        {
            builder.Append("<I=1,24,24>#ui_icon_1:xing1</I>");
        }

        for (int i = item.GetProStar(); i < 5; ++i)
        {
            builder.Append("<I=1,24,24>#ui_icon_1:xing2</I>");
        }

        builder.Append("\n");
        // SetEquipBasePro and SetEquipAddPro each return text wrapped in the item class's colour
        // style.
        builder.Append(SetEquipBasePro(item.GetEquipMainProList(), sheet.ItemClass));
        builder.Append(StringManagerParser.instance().GetStaticStringVal("AddiProp"));
        builder.Append("        ");
        builder.Append("(");
        builder.Append(StringManagerParser.instance().GetStaticStringVal("MaxItem"));
        // The added-property list is fetched once for the count here and again for the body below.
        builder.Append(item.GetEquipAddProList().Count);
        builder.Append("/");
        builder.Append(Singleton<AdditionalPropertySheetManager>.GetInstance().GetCountMaxByItemClass(sheet.ItemClass));
        builder.Append(")");
        builder.Append("\n");
        builder.Append(SetEquipAddPro(item.GetEquipAddProList(), sheet.ItemClass));

        m_CurrDetial.text = builder.ToString();
    }

    #region SetEquipAttribute
    /// <summary>
    /// Formats the main properties in the class colour style. Non-null entries are copied, and the
    /// four attack min/max entries are taken out. Complete pairs are printed first as range lines,
    /// then every remaining property on its own line.
    /// </summary>
    private string SetEquipBasePro(List<PBProperty> list, Common.TItemClass mClass)
    {
        StringBuilder builder = new StringBuilder();
        string strText = string.Empty;

        if (list == null)
        {
            return builder.ToString();
        }

        // Shen and Sheng share the Orange style. The closing </S> is appended at the end whichever
        // case matched.
        switch (mClass)
        {
            case Common.TItemClass.White:
                builder.Append("<S=SClassWhite>");
                break;
            case Common.TItemClass.Green:
                builder.Append("<S=SClassGreen>");
                break;
            case Common.TItemClass.Blue:
                builder.Append("<S=SClassBlue>");
                break;
            case Common.TItemClass.Purple:
                builder.Append("<S=SClassPurple>");
                break;
            case Common.TItemClass.Orange:
                builder.Append("<S=SClassOrange>");
                break;
            case Common.TItemClass.Shen:
                builder.Append("<S=SClassOrange>");
                break;
            case Common.TItemClass.Sheng:
                builder.Append("<S=SClassOrange>");
                break;
        }

        // Working on a copy leaves the caller's list untouched when entries are removed below.
        List<PBProperty> tmpList = new List<PBProperty>();
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i] == null)
                continue;

            tmpList.Add(list[i]);
        }

        PBProperty phyMin = null;
        PBProperty phyMax = null;
        PBProperty magMin = null;
        PBProperty magMax = null;

        // Walks backwards so RemoveAt does not shift entries not yet visited. If a code appears
        // more than once, the earliest entry wins because it is visited last.
        for (int i = tmpList.Count - 1; i >= 0; --i)
        {
            if (tmpList[i] == null)
            {
                continue;
            }

            if (tmpList[i].funcType == CPT_PAPhyAttackMin)
            {
                phyMin = tmpList[i];
                tmpList.RemoveAt(i);
            }
            else if (tmpList[i].funcType == CPT_PAPhyAttackMax)
            {
                phyMax = tmpList[i];
                tmpList.RemoveAt(i);
            }
            else if (tmpList[i].funcType == CPT_PAMagAttackMin)
            {
                magMin = tmpList[i];
                tmpList.RemoveAt(i);
            }
            else if (tmpList[i].funcType == CPT_PAMagAttackMax)
            {
                magMax = tmpList[i];
                tmpList.RemoveAt(i);
            }
            else
            {

            }
        }

        // n counts complete pairs: 0, 1 or 2. A min without its max, or the reverse, has already
        // been removed from tmpList, so it is printed neither as a range nor as a single line.
        int n = 0;
        if (phyMin != null && phyMax != null)
        {
            ++n;
        }
        if (magMin != null && magMax != null)
        {
            ++n;
        }

        // With one pair, only the line for the pair that exists is built. Ratio modes divide by
        // 100, so max 1500 and min 1000 print as "15% - 10%".
        if (n == 1)
        {
            if (phyMin != null && phyMax != null)
            {
                if (phyMin.funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_BASE || phyMin.funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_BASE)
                {
                    // The range prints the max value first, then the min value. The min entry's
                    // funcMode alone picks flat or percent format for both.
                    strText = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack) + "+" + string.Format("{0} - {1}", phyMax.value, phyMin.value);
                }
                else if (phyMin.funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_RATIO || phyMin.funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_RATIO)
                {
                    strText = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack) + "+" + string.Format("{0}% - {1}%", phyMax.value / 100f, phyMin.value / 100f);
                }
            }
            else if (magMin != null && magMax != null)
            {
                if (magMin.funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_BASE || magMin.funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_BASE)
                {
                    strText = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack) + "+" + string.Format("{0} - {1}", magMax.value, magMin.value);
                }
                else if (magMin.funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_RATIO || magMin.funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_RATIO)
                {
                    strText = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack) + "+" + string.Format("{0}% - {1}%", magMax.value / 100f, magMin.value / 100f);
                }
            }

            builder.Append(strText);
            builder.Append("\n");
        }
        else if (n == 2)
        {
            // With two pairs, physical attack is printed before magic attack.
            if (phyMin != null && phyMax != null)
            {
                if (phyMin.funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_BASE || phyMin.funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_BASE)
                {
                    strText = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack) + "+" + string.Format("{0} - {1}", phyMax.value, phyMin.value);
                }
                else if (phyMin.funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_RATIO || phyMin.funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_RATIO)
                {
                    strText = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack) + "+" + string.Format("{0}% - {1}%", phyMax.value / 100f, phyMin.value / 100f);
                }

                builder.Append(strText);
                builder.Append("\n");
            }

            if (magMin != null && magMax != null)
            {
                if (magMin.funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_BASE || magMin.funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_BASE)
                {
                    strText = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack) + "+" + string.Format("{0} - {1}", magMax.value, magMin.value);
                }
                else if (magMin.funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_RATIO || magMin.funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_RATIO)
                {
                    strText = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack) + "+" + string.Format("{0}% - {1}%", magMax.value / 100f, magMin.value / 100f);
                }

                builder.Append(strText);
                builder.Append("\n");
            }
        }

        // Remaining properties: flat modes print the raw value, and ratio modes print value/100
        // with a percent sign, so 250 becomes "2.5%". The name comes from casting funcType to
        // CharPropertyType.
        for (int i = 0; i < tmpList.Count; ++i)
        {
            if (tmpList[i] == null)
                continue;

            if (tmpList[i].funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_BASE || tmpList[i].funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_BASE)
            {
                strText = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + Singleton<PropertyManager>.GetInstance().GetPropertyName((CharPropertyType)tmpList[i].funcType) + "+" + string.Format("{0}", tmpList[i].value);
            }
            else if (tmpList[i].funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_RATIO || tmpList[i].funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_RATIO)
            {
                strText = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + Singleton<PropertyManager>.GetInstance().GetPropertyName((CharPropertyType)tmpList[i].funcType) + "+" + string.Format("{0}%", tmpList[i].value / 100f);
            }

            builder.Append(strText);
            builder.Append("\n");
        }

        builder.Append("</S>");
        return builder.ToString();
    }

    /// <summary>
    /// Formats the added properties in the class colour style, one per line in list order.
    /// </summary>
    private string SetEquipAddPro(List<PBProperty> list, Common.TItemClass mClass)
    {
        StringBuilder builder = new StringBuilder();
        string strText = string.Empty;

        if (list == null)
        {
            return builder.ToString();
        }

        switch (mClass)
        {
            case Common.TItemClass.White:
                builder.Append("<S=SClassWhite>");
                break;
            case Common.TItemClass.Green:
                builder.Append("<S=SClassGreen>");
                break;
            case Common.TItemClass.Blue:
                builder.Append("<S=SClassBlue>");
                break;
            case Common.TItemClass.Purple:
                builder.Append("<S=SClassPurple>");
                break;
            case Common.TItemClass.Orange:
                builder.Append("<S=SClassOrange>");
                break;
            case Common.TItemClass.Shen:
                builder.Append("<S=SClassOrange>");
                break;
            case Common.TItemClass.Sheng:
                builder.Append("<S=SClassOrange>");
                break;
        }

        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i] == null)
            {
                continue;
            }

            // Entries whose index is below GetAddPrpLockCount for the class use the fixed sign,
            // and later ones use the unfixed sign. With a count of 2, entries 0 and 1 are fixed
            // and entry 2 onwards unfixed. Null entries are skipped but still take up an index.
            if (i >= Common.ItemCommonConf.GetAddPrpLockCount(mClass))
            {
                if (list[i].funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_BASE || list[i].funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_BASE)
                {
                    strText = StringManagerParser.instance().GetStaticStringVal("UnfixedPropSign") + Singleton<PropertyManager>.GetInstance().GetPropertyName((CharPropertyType)list[i].funcType) + "+" + string.Format("{0}", list[i].value);
                }
                else if (list[i].funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_RATIO || list[i].funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_RATIO)
                {
                    strText = StringManagerParser.instance().GetStaticStringVal("UnfixedPropSign") + Singleton<PropertyManager>.GetInstance().GetPropertyName((CharPropertyType)list[i].funcType) + "+" + string.Format("{0}%", list[i].value / 100f);
                }
            }
            else
            {
                if (list[i].funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_BASE || list[i].funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_BASE)
                {
                    strText = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + Singleton<PropertyManager>.GetInstance().GetPropertyName((CharPropertyType)list[i].funcType) + "+" + string.Format("{0}", list[i].value);
                }
                else if (list[i].funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_RATIO || list[i].funcMode == FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_RATIO)
                {
                    strText = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + Singleton<PropertyManager>.GetInstance().GetPropertyName((CharPropertyType)list[i].funcType) + "+" + string.Format("{0}%", list[i].value / 100f);
                }
            }

            builder.Append(strText);
            builder.Append("\n");
        }

        builder.Append("</S>");
        return builder.ToString();
    }
    #endregion

    /// <summary>
    /// Returns the role text for the tooltip and reports through roleChecked whether the player's
    /// role qualifies. With no sheet or an empty role list, it returns the GemNothing string and
    /// leaves roleChecked unchanged.
    /// </summary>
    private string AppendRoleRequireToolTip(ItemSheet sheet, ref bool roleChecked)
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(StringManagerParser.instance().GetStaticStringVal("GemNothing"));

        if (sheet == null)
        {
            return builder.ToString();
        }

        List<Common.ERole> rols = sheet.GetRolReqList();

        if (rols == null || rols.Count == 0)
        {
            return builder.ToString();
        }

        // From here on, roleChecked is true only when a user entity exists and its mPlayerRole is
        // in the list.
        roleChecked = false;
        var userEntity = Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();
        if (userEntity != null && rols.Contains(userEntity.mPlayerRole))
            roleChecked = true;

        // Discards the GemNothing text before the role names are written.
        builder = builder.Remove(0, builder.Length);

        // A list of exactly six roles is shown as the single quanzhiye string. Any other count
        // lists each role's localised name followed by a space.
        if (rols.Count == 6)
        {
            builder.Append(StringManagerParser.instance().GetStaticStringVal("quanzhiye"));
        }
        else
        {
            for (int n = 0; n < rols.Count; ++n)
            {
                builder.Append(StringManagerParser.instance().GetStaticStringVal(rols[n].ToString()));
                builder.Append(" ");
            }
        }

        return builder.ToString();
    }

    /// <summary>
    /// Empties the selection display and zeroes the count box, fee label and mQuantity. invLoc is
    /// left alone, so callers that drop the selection set it to null themselves. The current-item
    /// view stays active after being cleared.
    /// </summary>
    private void Clear()
    {
        if (m_CurrUIItem != null)
        {
            m_CurrUIItem.Clear();
            m_CurrUIItem.gameObject.SetActive(true);
        }
        if (m_CurrDetial != null)
        {
            m_CurrDetial.text = string.Empty;
        }

        if (m_NumInput != null)
        {
            m_NumInput.value = "0";
        }

        if (m_Price != null)
        {
            m_Price.text = "0";
        }

        // Zeroing mQuantity makes OnButtonSellClicked return early until a new selection sets it
        // to 1.
        ClearNumValue();
    }

    private void SetNumValue()
    {
        if (m_NumInput != null)
        {
            m_NumInput.value = mQuantity.ToString();
        }
    }

    private void ClearNumValue()
    {
        mQuantity = 0;

        if (m_NumInput != null)
        {
            m_NumInput.value = mQuantity.ToString();
        }
    }

    /// <summary>
    /// Shows the fixed Fee in MainText when unbound money covers it and in LackRed otherwise. It
    /// needs a selection that still resolves to an item with a sheet; otherwise the label keeps its
    /// previous text.
    /// </summary>
    private void SetPrice()
    {
        if (m_Price == null || invLoc == null)
        {
            return;
        }

        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(invLoc);
        if (item == null)
        {
            return;
        }

        ItemSheet sheet = item.GetSheet();
        if (sheet == null)
        {
            return;
        }

        bool enough = Singleton<MoneyManger>.GetInstance().CanAfford(T3MoneyType.UNBOUND_MONEY, Fee);
        m_Price.text = Fee.ToString();
        if (enough)
        {
            m_Price.color = PkgSetting.MainText;
        }
        else
        {
            m_Price.color = PkgSetting.LackRed;
        }
    }

    /// <summary>
    /// Runs on every change of the price box. Text that does not parse as an int, or that parses to
    /// 0, empties the box. Other values, negative ones included, are kept and range-checked only
    /// when selling.
    /// </summary>
    private void OnInputPricerChanged()
    {
        if (m_SellPrice == null || UIInput.current == null)
        {
            return;
        }

        int price = 0;
        bool convertSucceded = false;

        try
        {
            // TryParse reports failure through its return value, so the catch block only logs.
            convertSucceded = int.TryParse(UIInput.current.value, out price);
        }
        catch (System.Exception ex)
        {
            Common.DebugLog.LogError(UIInput.current.value + "convert to int32 faild! " + ex.Message);
        }

        if (!convertSucceded || price == 0)
        {
            UIInput.current.value = string.Empty;
            return;
        }

        m_SellPrice.value = UIInput.current.value;
    }

    /// <summary>
    /// Runs on every change of the count box. Unparsable text or 0 empties the box without changing
    /// mQuantity, and a value above mMaxQuantity is replaced by it. For example, with a stack of 5,
    /// typing 9 sets mQuantity to 5 and the box to "5".
    /// </summary>
    private void OnInputNumChanged()
    {
        if (m_NumInput == null || UIInput.current == null)
        {
            return;
        }

        int quantity = 0;
        bool convertSucceded = false;

        try
        {
            convertSucceded = int.TryParse(UIInput.current.value, out quantity);
        }
        catch (System.Exception ex)
        {
            Common.DebugLog.LogError(UIInput.current.value + "convert to int32 faild! " + ex.Message);
        }

        // The box is emptied but mQuantity keeps its last value, so a sell still uses that count.
        if (!convertSucceded || quantity == 0)
        {
            UIInput.current.value = string.Empty;
            return;
        }

        if (quantity > mMaxQuantity)
        {
            mQuantity = mMaxQuantity;
            m_NumInput.value = mQuantity.ToString();
        }
        else
        {
            mQuantity = quantity;
            m_NumInput.value = UIInput.current.value;
        }
    }

    /// <summary>
    /// The step buttons move mQuantity by one within 0..mMaxQuantity and rewrite the box. At 0 the
    /// sell handler does nothing.
    /// </summary>
    private void OnButtonPreClicked()
    {
        if (mQuantity == 0)
            return;

        --mQuantity;
        SetNumValue();
    }

    private void OnButtonNextClicked()
    {
        if (mQuantity >= mMaxQuantity)
            return;

        ++mQuantity;
        SetNumValue();
    }

    /// <summary>
    /// Checks run in this order: slot and quantity chosen, fee affordable, price entered, price parses, price in
    /// range, free listing slot. The first one that fails shows its message and stops the send.
    /// </summary>
    private void OnButtonSellClicked()
    {
        if (mSlot == IllegelSlot || mQuantity <= 0)
        {
            return;
        }

        if (!Singleton<MoneyManger>.GetInstance().CanAfford(T3MoneyType.UNBOUND_MONEY, Fee))
        {
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("CONSIGN_FEE_NOTENOUGH");
            return;
        }

        // Empty price text gets its own message before any parsing.
        if (m_SellPrice.value == string.Empty)
        {
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("CONSIGN_PRICE_INPUT");
            return;
        }

        int price = 0;

        try
        {
            // Convert.ToInt32 throws on non-numeric text and on values outside the int range, such
            // as "3000000000". Both cases show the illegal-price message and empty the box.
            price = Convert.ToInt32(m_SellPrice.value);
        }
        catch
        {
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("CONSIGN_PRICE_ILLEGAL");
            m_SellPrice.value = string.Empty;
            return;
        }

        if (price < MinPrice)
        {
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("CONSIGN_PRICE_TOOMIN");
            return;
        }

        if (price > MaxPrice)
        {
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("CONSIGN_PRICE_TOOMAX");
            return;
        }

        // ConsignManager decides whether another listing fits.
        if (!Singleton<ConsignManager>.GetInstance().CanConsignMore())
        {
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("CONSIGN_NB_FULL");
            return;
        }

        // mQuantity is sent as it stands; the first check above ensures it is at least 1.
        LorvoNor.MsgTrade.SendConsignUpRequest((uint)mSlot, mQuantity, price);
    }

    /// <summary>
    /// Closes through rollback using the window name "mallsell_panel".
    /// </summary>
    private void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("mallsell_panel");
    }

    /// <summary>
    /// Handles GEMallSellChanged. It takes the first parameter as an inventory location, makes it
    /// the selection and refreshes the info side. Events with no parameters or a null location are
    /// ignored.
    /// </summary>
    private void OnItemClick(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        if (eve.GetParametersCout() < 1)
        {
            return;
        }

        INVENTORY.TInvLocation param1 = null;
        eve.GetParameter<INVENTORY.TInvLocation>(ref param1, 0);

        if (param1 == null)
        {
            return;
        }

        if (param1 != null)
        {
            invLoc = param1;
            mSlot = invLoc.Slot;
            PlushSellItemInfo();
        }
    }

    /// <summary>
    /// After a listing is added or an item leaves the bag, the selection is dropped and the list
    /// rebuilt. With invLoc null, the rebuild selects row 0.
    /// </summary>
    private void OnAddMyConsign(ClientEvent eve)
    {
        invLoc = null;
        Clear();
        PlushMallSellList();
    }

    private void OnEVEItemRemove(ClientEvent eve)
    {
        invLoc = null;
        Clear();
        PlushMallSellList();
    }
}

/// <summary>
/// A list row showing one bag item, found in CMallSellPanel.m_ItemList by its mIndex from
/// UIListItem.
/// </summary>
public class MallSellItem : UIListItem
{
    private const string objName_Item = "it";
    private const string objName_Select = "s_select";

    private GameObject m_Item;
    private UIGameItemEx2 m_UIItem;
    private UISprite m_Select;

    private INVENTORY.TInvLocation invLoc;

    /// <summary>
    /// Finds the child named "it", makes sure it has a UIGameItemEx2 and routes its clicks to
    /// OnButtonItemClicked. It also finds the "s_select" highlight sprite.
    /// </summary>
    private void Awake()
    {
        m_Item = ObjectCommon.GetChild(gameObject, objName_Item, false);
        if (m_Item != null)
        {
            m_UIItem = m_Item.GetComponent<UIGameItemEx2>();
            if (m_UIItem == null)
            {
                m_UIItem = m_Item.AddComponent<UIGameItemEx2>();
            }

            if (m_UIItem != null)
            {
                m_UIItem.SetOnClicked(OnButtonItemClicked);
            }
        }

        m_Select = ObjectCommon.GetChildUISprite(gameObject, objName_Select);
    }

    /// <summary>
    /// Binds the row to m_ItemList[mIndex] and shows it. If this row is the list's selected index,
    /// it also runs the click path, which raises GEMallSellChanged so the panel shows it as the
    /// selection. An out-of-range index keeps the previous invLoc, and a null entry returns before
    /// the highlight is updated.
    /// </summary>
    public override void OnInitItem()
    {
        List<INVENTORY.TInvLocation> itemList = CMallSellPanel.m_ItemList;
        if (itemList == null)
            return;

        if (mIndex > -1 && mIndex < itemList.Count)
        {
            invLoc = itemList[mIndex];
            if (invLoc == null)
            {
                return;
            }

            if (m_UIItem != null)
            {
                m_UIItem.SetInfo(invLoc);
            }
        }

        if (mSelectIndex == mIndex)
        {
            OnButtonItemClicked(m_UIItem);
            SetSelect(true);
        }
        else
        {
            SetSelect(false);
        }
    }

    public override void SetSelect(bool state)
    {
        if (m_Select != null)
        {
            m_Select.gameObject.SetActive(state);
        }
    }

    /// <summary>
    /// Marks this row selected and raises GEMallSellChanged with this row's location as its only
    /// parameter, which CMallSellPanel.OnItemClick reads at index 0. The currentSelect argument is
    /// not used.
    /// </summary>
    private void OnButtonItemClicked(UIGameItemEx2 currentSelect)
    {
        listView.SetSelectByIndex(mIndex);

        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEMallSellChanged);
        if (eve != null)
        {
            eve.AddParameter(invLoc);
        }
    }

    /// <summary>
    /// Clears the icon view and drops references when the row is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        m_Item = null;

        if (m_UIItem != null)
        {
            m_UIItem.Clear();
        }

        m_Select = null;
        invLoc = null;
    }
}
