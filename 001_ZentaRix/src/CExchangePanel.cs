/*
 * Fills the exchange page from the shop held by CClientEventFactory and keeps it up to date.
 * OnShow only subscribes to GEExchangeShop. The rows are drawn by ShowActivityItem, which this
 * class calls only from that event's handler and only while the page's object is active in the
 * hierarchy. Each draw clears the list, adds one CExchangeItem per non-null entry of the re-sorted
 * content, and writes the shop's start and end time.
 */
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using Common;
using GalsaTix;

/// <summary>
/// The exchange page of the pay award window: one CExchangeItem row per goods of the exchange
/// shop (CClientEventFactory.m_ExchangeShop), the ones the player can afford first, and the
/// shop's time span. The rows are rebuilt when an exchange reply updates the shop.
/// </summary>
internal class CExchangePanel : TempPanelBase
{
    private ExUIRichLabel mActivityTime;
    private ExUIListViewTest mActivityList;

    private void Awake()
    {
        mActivityTime = ObjectCommon.GetChildRichLabel(gameObject, "lv0/rl1");
        mActivityList = ObjectCommon.GetChildExUIListViewTest(gameObject, "lv1/sv/ExUIGrid/ExUIDragPanelContents/mission");
    }

    public override void OnShow(object showParam = null)
    {
        // Removing before adding keeps a repeated OnShow without a close in between from
        // registering the handler twice.
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEExchangeShop, OnExchangeShopChanged);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEExchangeShop, OnExchangeShopChanged);
    }

    public override void OnClose()
    {
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEExchangeShop, OnExchangeShopChanged);
    }

    public override void OnRemove()
    {
        // Also unsubscribes here, in case the panel is removed without being closed first.
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEExchangeShop, OnExchangeShopChanged);
        if (mActivityList != null)
        {
            mActivityList.Clear();
            mActivityList = null;
        }
        mActivityTime = null;
    }

    void OnExchangeShopChanged(ClientEvent eve)
    {
        // An event that arrives while the page is inactive rebuilds nothing, and it is not
        // replayed when the page becomes active.
        if (gameObject.activeInHierarchy)
        {
            ShowActivityItem();
        }
    }

    /// <summary>
    /// Lists the goods of the exchange shop and shows its time span.
    /// </summary>
    public void ShowActivityItem()
    {
        if (mActivityList == null)
        {
            return;
        }
        // The list is cleared before the shop is checked, so a null shop leaves an empty list
        // rather than the old rows.
        mActivityList.Clear();
        CExchangeEvent shop = Singleton<CClientEventFactory>.GetInstance().m_ExchangeShop;
        if (shop == null)
        {
            return;
        }
        // The re-sorted list sets the row order. If it is null, the loop condition stops at once
        // and no rows are added.
        List<CExchangeContent> contents = Singleton<CClientEventFactory>.GetInstance().GetExchangeReSortList(shop.mContent);
        for (int i = 0; contents != null && i < contents.Count; ++i)
        {
            if (contents[i] == null)
            {
                continue;
            }
            CExchangeItem item = mActivityList.AddElmToList<CExchangeItem>();
            if (item != null)
            {
                // Each row gets its content entry together with the shop's ID.
                item.SetContent(contents[i], shop.mShopID);
            }
        }
        ShowActivityTime(shop);
    }

    private void ShowActivityTime(CExchangeEx shop)
    {
        if (mActivityTime == null)
        {
            return;
        }
        string middle = StringManagerParser.instance().GetStaticStringVal("to");
        string halfString = string.Empty;
        // Start and end are cast to uint and formatted as local date and time with seconds. A
        // failed format leaves the string empty.
        ClientRTextSupport.GetLocalTimeRTextEx((uint)shop.mStartTime, ClientRTextSupport.TDateTimeType.enDateTimeHHmmss, ref halfString);
        string fullString = string.Empty;
        ClientRTextSupport.GetLocalTimeRTextEx((uint)shop.mEndTime, ClientRTextSupport.TDateTimeType.enDateTimeHHmmss, ref fullString);
        // Produces "start middle end", where middle is the localized "to" word, for example
        // "<start> to <end>".
        mActivityTime.text = string.Format("{0} {1} {2}", halfString, middle, fullString);
    }
}
