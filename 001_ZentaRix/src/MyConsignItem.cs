/*
 * Shows one slot of the player's own consignment list and turns clicks on it into trade requests.
 * Awake finds the child widgets by name and puts the slot into its empty look. OnInitItem then
 * reads the entry at mIndex from ConsignManager's list, copies its id and status into fields, and
 * fills the icon, price and status sprite. Update rewrites the expiry text every frame while an
 * entry is bound. Both the buy button and the item click use mIsGrounding to choose between
 * opening the sell panel and sending a request for the stored consignment id.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using BellaZo;
using T3GameClient;
using GalsaTix;
using LorvoNor;

public class MyConsignItem : UIListItem
{
    //it
    private GameObject m_Item;
    private UIGameItemEx2 m_UIItem;
    //price
    private UILabel m_Price;
    //tips
    private UILabel m_Tips;
    //rl1
    private ExUIRichLabel mRLabelExpiration;
    //add
    public UISprite m_Add;
    //state
    private UISprite m_State;
    //icon
    public UISprite m_Icon;

    //寄售物品的状态(0:正常 1:交易成功 2:已过期）
    private int mStatus = 0;
    //寄售 Id
    private ulong mConsginId = 0;
    //展示的 MyConsign;
    private MyConsign myCosign;
    /// <summary>
    /// True only after OnInitItem has bound an entry; ClearData sets it back to false, so both
    /// click handlers treat the slot as empty.
    /// </summary>
    private bool mIsGrounding = false;

    void Awake()
    {
        m_Item = ObjectCommon.GetChild(gameObject, "it");
        if (m_Item != null)
        {
            m_UIItem = m_Item.GetComponent<UIGameItemEx2>();
            if (m_UIItem == null)
                m_UIItem = m_Item.AddComponent<UIGameItemEx2>();
            if (m_UIItem != null)
                m_UIItem.SetOnClicked(OnButtonItemClicked);
        }
        m_Price = ObjectCommon.GetChildUILabel(gameObject, "price");
        UIButton button = ObjectCommon.GetChildUIButton(gameObject, "b_buy_M");
        if (button != null)
            EventDelegate.Set(button.onClick, OnButtonBuyClicked);
        mRLabelExpiration = ObjectCommon.GetChildRichLabel(gameObject, "rl1");
        m_Add = ObjectCommon.GetChildUISprite(gameObject, "add");
        m_Icon = ObjectCommon.GetChildUISprite(gameObject, "icon");
        m_Tips = ObjectCommon.GetChildUILabel(gameObject, "tip");
        m_State = ObjectCommon.GetChildUISprite(gameObject, "state");
        if (m_State != null)
            m_State.gameObject.SetActive(false);
        // Runs after every widget lookup so that the null checks inside ClearData see the found
        // widgets; the slot stays empty until OnInitItem binds an entry.
        ClearData();
    }

    void OnDestroy()
    {
        m_Item = null;
        if (m_UIItem != null)
            m_UIItem.Clear();
        m_UIItem = null;
        m_Price = null;
        m_Tips = null;
        mRLabelExpiration = null;
        m_Add = null;
        m_Icon = null;
        m_State = null;
        mStatus = 0;
        mConsginId = 0;
        myCosign = null;
    }

    /// <summary>
    /// Gives the slot its empty look: the add sprite and tips are shown, the icon and state sprite
    /// are hidden, and the texts are blanked. mConsginId and mStatus keep their last values; only
    /// mIsGrounding being false keeps the buttons from using them.
    /// </summary>
    private void ClearData()
    {
        myCosign = null;
        mIsGrounding = false;
        if (mRLabelExpiration != null)
            mRLabelExpiration.text = string.Empty;
        if (m_Add != null)
            m_Add.gameObject.SetActive(true);
        if (m_Tips != null)
            m_Tips.gameObject.SetActive(true);
        if (m_Icon != null)
            m_Icon.gameObject.SetActive(false);
        if (m_Price != null)
            m_Price.text = string.Empty;
        if (m_UIItem != null)
            m_UIItem.Clear();
        if (m_State != null)
            m_State.gameObject.SetActive(false);
    }

    public override void OnInitItem()
    {
        List<MyConsign> mConsignList = ConsignManager.GetInstance().mMyConsignList;
        // The list is read from the shared ConsignManager on every call, so a null or empty list
        // resets this slot whatever its index.
        if (mConsignList == null || mConsignList.Count == 0)
        {
            ClearData();
            return;
        }
        // With three entries, indexes 0 to 2 show entries. Index 3 or more, but below
        // m_MyConsginNum, shows an empty slot. Any other index leaves the slot as it was.
        if (mIndex > -1 && mIndex < mConsignList.Count)
        {
            myCosign = mConsignList[mIndex];
            if (myCosign == null)
            {
                ClearData();
                return;
            }

            if (m_Tips != null)
                m_Tips.gameObject.SetActive(false);
            if (m_Add != null)
                m_Add.gameObject.SetActive(false);
            if (m_Icon != null)
                m_Icon.gameObject.SetActive(true);
            // This is set before the sheet lookup, so the buttons act on this consignment even if
            // that lookup fails below.
            mIsGrounding = true;
            mConsginId = myCosign._ConsignId;
            mStatus = myCosign._Status;
            if (m_State != null)
            {
                // Status 1 shows the "maichu" sprite and status 2 the "guoqi" sprite. Any other
                // value leaves the sprite as it was.
                switch (mStatus)
                {
                    case 0:
                        {
                            m_State.gameObject.SetActive(false);
                            break;
                        }
                    case 1:
                        {
                            m_State.gameObject.SetActive(true);
                            m_State.spriteName = "maichu";
                            break;
                        }
                    case 2:
                        {
                            m_State.gameObject.SetActive(true);
                            m_State.spriteName = "guoqi";
                            break;
                        }
                    default:
                        break;
                }
            }
            ItemSheet tItemSheet = SheetManager.GetInstance().GetItemSheet(myCosign._SheetId);
            // With no sheet found, the item widget and price keep whatever they showed before.
            if (tItemSheet == null)
                return;
            if (m_UIItem != null)
                m_UIItem.SetSheet(tItemSheet, (int)myCosign._Quantity, true);
            if (m_Price != null)
                m_Price.text = myCosign._Price.ToString();
        }
        else if (mIndex >= mConsignList.Count && mIndex < ConsignManager.GetInstance().m_MyConsginNum)
        {
            ClearData();
        }
    }

    protected override void Update()
    {
        base.Update();
        // Unbound slots skip the timer text.
        if (myCosign == null)
            return;

        if (mRLabelExpiration != null)
        {
            // The expiry text is recomputed on every frame, so the countdown stays current without
            // any extra timer.
            if (myCosign.Expired())
            {
                mRLabelExpiration.text = StringManagerParser.instance().GetStaticStringVal("Consign_Expired");
            }
            else
            {
                mRLabelExpiration.text = myCosign.GetRemainingTimeStr();
            }
        }
    }

    void OnButtonBuyClicked()
    {
        if (!mIsGrounding)
        {
            GameUIManager.instance.ShowWindow("mallsell_panel");
            return;
        }

        if (myCosign == null)
            return;

        // A consignment with _Expiration at or below zero is taken down at once, without a
        // confirmation and before the status is checked.
        if (myCosign._Expiration <= 0)
        {
            MsgTrade.SendConsignDownRequest(mConsginId);
            return;
        }

        // Statuses 0 and 2 ask for confirmation through the affirm panel, with OnRealConsignDown
        // as the callback. Status 1 requests the reward directly and hides the state sprite
        // without waiting for a reply.
        switch (mStatus)
        {
            case 0:
                AffrimManager.GetInstance().OnAffirmed = OnRealConsignDown;
                AffrimManager.GetInstance().WarningWords = StringManagerParser.instance().GetStaticStringVal("warning_consign_down");
                GameUIManager.instance.ShowWindow("affirm_panel");
                break;
            case 1:
                MsgTrade.SendConsignGetRewardRequest(mConsginId);
                if (m_State != null)
                    m_State.gameObject.SetActive(false);
                break;
            case 2:
                AffrimManager.GetInstance().OnAffirmed = OnRealConsignDown;
                AffrimManager.GetInstance().WarningWords = StringManagerParser.instance().GetStaticStringVal("warning_consign_down");
                GameUIManager.instance.ShowWindow("affirm_panel");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Runs from the affirm panel's confirmation and sends the id that OnInitItem stored. It hides
    /// the state sprite right away rather than waiting for the server.
    /// </summary>
    private void OnRealConsignDown()
    {
        MsgTrade.SendConsignDownRequest(mConsginId);
        if (m_State != null)
            m_State.gameObject.SetActive(false);
    }

    private void OnRealGetReward()
    {
    }

    //查看下架操作
    void OnButtonItemClicked(UIGameItemEx2 currentSelect)
    {
        // Uses the same empty-slot check as the buy button, so clicking an unbound slot also opens
        // the sell panel.
        if (!mIsGrounding)
        {
            GameUIManager.instance.ShowWindow("mallsell_panel");
            return;
        }

        // Requests the tooltip for the consignment bound to this slot by its id.
        MsgTrade.SendConsignToolTipRequest(mConsginId);
    }
}
