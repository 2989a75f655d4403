/*
 * A Unity panel where the player picks a quantity for one inventory item, from 1 up to a maximum
 * given when shown, and then posts a caller-chosen event carrying that quantity and the item's
 * location. Awake finds child widgets by path and hooks up the button and input callbacks. OnShow
 * takes an ItemNBInputParam, resets the quantity to 1 and fills in name, description and icon. The
 * plus, minus and Max buttons and typed input keep mCurQuantity within range and write it back
 * into the input box. OnRemove unhooks the callbacks, and the panel closes itself as
 * "input_num_panel".
 */
using UnityEngine;
using System;
using T3GameClient;
using INVENTORY;
using Common;

class ConsignNBInputPanel : GameUIPanelBase
{
    /// <summary>
    /// The only show parameter OnShow accepts; any other type closes the panel at once.
    /// </summary>
    public class ItemNBInputParam
    {
        public INVENTORY.TInvLocation mInvLoc;/*道具存放栏位*/
        public int mMaxCount;/*道具可以被使用的最大次数*/
        public GameEventID mEventId;/*当道具次数确定时，需要触发的事件ID*/
    }
    private const int mMinQuantiy = 1;
    private const int mLimitQuantity = 99;
    private UIInput mInput;
    /// <summary>
    /// Upper bound for mCurQuantity, taken from mMaxCount on each OnShow.
    /// </summary>
    private int mMaxQuantity = 1;
    private int mCurQuantity = 1;
    private int mCostMoney = 0;
    private UIButton mButtonOK;
    private UIButton mButtonQuit;
    private UIButton mButtonMax;
    private UIButton mButtonAdd;
    private UIButton mButtonReduse;
    ItemNBInputParam mShowParam = null;
    ExUIRichLabel mLabelCost = null;
    private UILabel mLabelName;
    private ExUIRichLabel mLabelDesc;
    private UIGameItemEx2 mGameItem;

    public ConsignNBInputPanel()
    {
    }

    /// <summary>
    /// If "Anchor/Window" is missing, nothing is looked up or wired and every widget field stays
    /// null.
    /// </summary>
    void Awake()
    {
        GameObject kRoot = ObjectCommon.GetChild(this.gameObject, "Anchor/Window");
        if (kRoot == null)
            return;

        GameObject child = ObjectCommon.GetChild(kRoot, "lv1/item");
        if(child != null)
        {
            if(child.GetComponent<UIGameItemEx2>() == null)
            {
                // Adds the item component when the prefab lacks it, so mGameItem is set whenever
                // the "lv1/item" child exists.
                child.AddComponent<UIGameItemEx2>();
            }
            mGameItem = child.GetComponent<UIGameItemEx2>();
        }

        //name
        mLabelName = ObjectCommon.GetChildUILabel(kRoot, "lv1/l_name");
        if(mLabelName != null)
        {
            mLabelName.text = string.Empty;
        }

        //desc
        mLabelDesc = ObjectCommon.GetChildExUIRichLabel(kRoot, "lv1/rl_note");
        if(mLabelDesc != null)
        {
            mLabelDesc.text = string.Empty;
        }

        //btn
        mButtonOK = ObjectCommon.GetChildUIButton(kRoot, "lv1/b_ok");
        if (mButtonOK != null)
        {
            EventDelegate.Add(mButtonOK.onClick, OnButtonOKClicked);
        }
        mButtonQuit = ObjectCommon.GetChildUIButton(kRoot, "lv1/b_close");
        if (mButtonQuit != null)
        {
            EventDelegate.Add(mButtonQuit.onClick, OnButtonQuitClicked);
        }
        mButtonMax = ObjectCommon.GetChildUIButton(kRoot, "lv2/b_max");
        if (mButtonMax != null)
        {
            EventDelegate.Add(mButtonMax.onClick, OnButtonMaxClicked);
        }
        mButtonAdd = ObjectCommon.GetChildUIButton(kRoot, "lv2/b+");
        if (mButtonAdd != null)
        {
            EventDelegate.Add(mButtonAdd.onClick, OnButtonAddClicked);
        }
        mButtonReduse = ObjectCommon.GetChildUIButton(kRoot, "lv2/b-");
        if (mButtonReduse != null)
        {
            EventDelegate.Add(mButtonReduse.onClick, OnButtonReduceClicked);
        }
        mInput = ObjectCommon.GetChildComponent<UIInput>(kRoot, "lv2/Input/ss1");
        // Returning here skips the cost label and the onChange hook, so mLabelCost stays null and
        // RefreshCost does nothing.
        if (mInput == null)
            return;

         mLabelCost = ObjectCommon.GetChildRichLabel(kRoot, "lv1/rl2");
         if (mLabelCost != null)
             mLabelCost.text = string.Empty;
        EventDelegate.Add(mInput.onChange, OnInputChanged);
    }

    /// <summary>
    /// Clears the show parameter and drops every click handler wired in Awake, along with the
    /// input's change handlers.
    /// </summary>
    public override void OnRemove()
    {
        mShowParam = null;
        if (mButtonOK != null)
        {
            mButtonOK.onClick = null;
        }
        if (mButtonQuit != null)
        {
            mButtonQuit.onClick = null;
        }
        if (mButtonMax != null)
        {
            mButtonMax.onClick = null;
        }
        if (mButtonAdd != null)
        {
            mButtonAdd.onClick = null;
        }
        if (mButtonReduse != null)
        {
            mButtonReduse.onClick = null;
        }
        mInput.onChange.Clear();
    }

    public override void OnClose()
    {
        mShowParam = null;
    }

    public override void OnShow(System.Object showParam = null)
    {
        ItemNBInputParam inputParam = showParam as ItemNBInputParam;
        // A missing or wrong parameter closes the panel instead of showing stale data.
        if (inputParam == null)
        {
            GameUIManager.instance.CloseWindowToRollback("input_num_panel");
            return;
        }
        mShowParam = inputParam;
        mMaxQuantity = inputParam.mMaxCount;
        // Each showing restarts at quantity 1 rather than the last value chosen.
        mCurQuantity = 1;
        if (mInput != null)
        {
            mInput.value = mCurQuantity.ToString();
        }
        GameItemSlot item = PlayerInvManager.GetInstance().GetItem(inputParam.mInvLoc);
        // Name, description and icon are only refreshed when the item is found; otherwise the
        // labels keep their previous text.
        if(item != null)
        {
            if(mLabelName != null)
            {
                mLabelName.text = item.GetSheet().m_Name;
            }
            if(mLabelDesc != null)
            {
                mLabelDesc.text = item.GetSheet().itemDescription;
            }
            if(mGameItem != null)
            {
                mGameItem.SetInfo(inputParam.mInvLoc);
            }
        }
        RefreshCost();
    }
    /*点击界面中确定按钮,触发事件*/
    void OnButtonOKClicked()
    {
        if (mShowParam == null)
        {
            return;
        }
        // A false result means nothing should be sent, for instance when a flower was handed off
        // to FlowerManager.
        bool bUse = UseItem();
        if(!bUse)
        {
            return;
        }
        // Listeners receive the quantity first and the inventory location second.
        ClientEvent cevent = T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(mShowParam.mEventId);
        if (cevent != null)
        {
            cevent.SetID(mShowParam.mEventId);
            cevent.AddParameter(mCurQuantity);
            cevent.AddParameter(mShowParam.mInvLoc);
        }
        //hide window
        GameUIManager.instance.CloseWindowToRollback("input_num_panel");
    }

    /// <summary>
    /// Returns false when the item or its sheet is missing. For a Flower item while
    /// FlowerManager.IsGiveFriend is set, it stores the location and quantity on FlowerManager,
    /// closes the panel and returns false, so the OK handler posts no event. Every other case
    /// returns true.
    /// </summary>
    private bool UseItem()
    {
        GameItemSlot _item = PlayerInvManager.Instance.GetItem(this.mShowParam.mInvLoc);
        if (_item == null)
        {
            return false;
        }
        BellaZo.ItemSheet itemSheet = _item.GetSheet();
        if (itemSheet == null)
        {
            return false;
        }
        if (itemSheet.m_ItemType == TItemType.Flower)
        {
            bool isGiveFriend = T3GameClient.Singleton<FlowerManager>.GetInstance().IsGiveFriend;
            if (isGiveFriend)
            {
                T3GameClient.Singleton<FlowerManager>.Instance.FlowerInvLoc = mShowParam.mInvLoc;
                T3GameClient.Singleton<FlowerManager>.Instance.FlowerNumber = this.mCurQuantity;
                GameUIManager.instance.CloseWindowToRollback("input_num_panel");
                return false;
            }
            return true;
        }
        return true;
    }

    void OnButtonQuitClicked()
    {
        GameUIManager.instance.CloseWindowToRollback("input_num_panel");
    }

    void OnButtonMaxClicked()
    {
        mCurQuantity = mMaxQuantity;
        if (mInput != null)
        {
            mInput.value = mCurQuantity.ToString();
        }
        RefreshCost();
    }

    void OnButtonAddClicked()
    {
        // Stops at the maximum; with a maximum of 5, pressing plus at 5 keeps 5.
        if (mCurQuantity < mMaxQuantity)
        {
            mCurQuantity++;
            if (mInput != null)
            {
                mInput.value = mCurQuantity.ToString();
            }
        }
        RefreshCost();
    }

    void OnButtonReduceClicked()
    {
        // Stops at 1, so the quantity never goes below the minimum.
        if (mCurQuantity > 1)
        {
            mCurQuantity--;
            if (mInput != null)
            {
                mInput.value = mCurQuantity.ToString();
            }
        }
        RefreshCost();
    }

    void OnInputChanged()
    {
        // Non-numeric or out-of-range text makes Convert.ToInt32 throw and falls back to 1 without
        // rewriting the box, so "abc" stays visible while the quantity is 1.
        try
        {
            mCurQuantity = Convert.ToInt32(UIInput.current.value);
        }
        catch
        {
            mCurQuantity = 1;
        }
        // Clamps and writes back, e.g. with a maximum of 5, typing "12" becomes 5 in both the
        // field and the box.
        if (mCurQuantity > mMaxQuantity)
        {
            mCurQuantity = mMaxQuantity;
            if (mInput != null)
            {
                mInput.value = mCurQuantity.ToString();
            }
        }
        else if (mCurQuantity < 1)
        {
            mCurQuantity = 1;
            if (mInput != null)
            {
                mInput.value = 1.ToString();
            }
        }
        RefreshCost();
    }

    /// <summary>
    /// Shows mCostMoney times the quantity in the "UseItemCost" format string with the coin icon
    /// markup, e.g. 50 and 3 give 150; when mCostMoney is 0 or less, the label is cleared.
    /// </summary>
    void RefreshCost()
    {
        if (this.mLabelCost == null)
        {
            return;
        }
        if (mCostMoney > 0)
        {
            string str = GalsaTix.StringManagerParser.instance().GetStaticStringVal("UseItemCost");
            mLabelCost.text = string.Format(str, mCostMoney * mCurQuantity,"<I=1,34,34>#ui_icon_1:tongqian</I>");
        }
        else
        {
            mLabelCost.text = string.Empty;
        }
    }
}
