/*
 * Shows one consignment listing, taken from ConsignManager's list at this row's mIndex. Awake
 * finds the item slot, price label and buy button and wires their clicks. OnInitItem fills them
 * and stores the listing id. Both the item click and a confirmed buy send requests keyed by that
 * stored id, and buying passes through the shared affirm panel first.
 */
using UnityEngine;
using T3GameClient;

/// <summary>
/// Consigned Item
/// </summary>
public class ConsignItem : UIListItem
{
    private GameObject         m_Item;
    private UIGameItemEx2      m_UIItem;

    private UILabel            m_Price;

    private ConsignGoods consginGoods;
    /// <summary>
    /// Id sent by the tooltip and buy requests; it stays 0 until OnInitItem finds a listing.
    /// </summary>
    private ulong mConsignId;
    #region mono
    void Awake()
    {
        #region collect controls
        m_Item   = ObjectCommon.GetChild (gameObject, "it") ;
        if ( null != m_Item )
        {
            m_UIItem = m_Item.GetComponent<UIGameItemEx2>() ;
            if ( null == m_UIItem )
            {
               // The widget is added on demand, so the slot works whether or not the prefab
               // already carries it.
               m_UIItem =  m_Item.AddComponent<UIGameItemEx2>() as UIGameItemEx2 ;
            }

            if ( null != m_UIItem )
            {
                m_UIItem.SetOnClicked( OnButtonItemClicked ) ;
            }
        }

        m_Price  = ObjectCommon.GetChildUILabel (gameObject, "price" );
        #endregion

        #region Buy btn
        UIButton buyBtn = ObjectCommon.GetChildUIButton(gameObject, "b_buy_M");
        if (buyBtn != null)
        {
            EventDelegate.Set(buyBtn.onClick, new EventDelegate.Callback(OnClickBuyBtn));
        }
        #endregion
    }
    #endregion

    
    #region inherit methods
    public override void OnInitItem()
    {
        var goodsList = T3GameClient.Singleton<ConsignManager>.GetInstance().mConsignList;
        if (goodsList == null) return;

        // A null list, or an index outside 0..Count-1, leaves the row's earlier contents
        // untouched.
        if (mIndex > -1 && mIndex < goodsList.Count)
        {
            consginGoods = goodsList[mIndex];
            if (consginGoods == null)
                return;

            mConsignId = consginGoods._ConsignId;

            var item = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(consginGoods._SheetId);
            if (item == null)
                return;

            if (m_UIItem != null)
            {
                m_UIItem.SetSheet(item, (int)consginGoods._Quantity, true);
            }

            int money = T3GameClient.Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_YUANBAO);

            m_Price.text = consginGoods._Price.ToString();

            // A negative money value counts as enough: money 50 against price 80 gives red, while
            // money -1 gives the normal colour.
            if (money >= 0 && money < consginGoods._Price)
            {
                m_Price.color = PkgSetting.LackRed;
            }
            else
            {
                m_Price.color = PkgSetting.MainText;
            }

        }
    }

    /// <summary>
    /// On Button clicked
    /// </summary>
    private void OnClickBuyBtn()
    {
        // confirm panel
        T3GameClient.Singleton<AffrimManager>.GetInstance().OnAffirmed = new Common.VoidDelegate(this.OnRealBuyClicked);
        // The confirm callback and warning text are stored on the manager before the panel is
        // shown, so the buy is handed over as the confirmation callback rather than sent directly.
        T3GameClient.Singleton<AffrimManager>.GetInstance().WarningWords  = GalsaTix.StringManagerParser.instance().GetStaticStringVal("warning_consign_buy");
        GameUIManager.instance.ShowWindow("affirm_panel", true, null, null);
    }
    private void OnRealBuyClicked()
    {
        LorvoNor.MsgTrade.SendConsignBuyRequest(mConsignId);
    }
    #endregion

    #region Item events
    private void OnButtonItemClicked(UIGameItemEx2 currentSelect)
    {
        LorvoNor.MsgTrade.SendConsignToolTipRequest(mConsignId);
    }
    #endregion

    void OnDestroy()
    {
        m_Item                   = null;

        if (m_UIItem != null)
            m_UIItem.Clear();
        m_UIItem                 = null;

        m_Price                  = null;
        consginGoods              = null;
    }
}
