using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using BellaZo;
using Common;

/// <summary>
/// The "other offers" page of the pay award window: one PayAwardItem row per reward tier of the
/// selected recharge activity, or a single row for the client's time-limited shop.
/// </summary>
internal class OthersActivityPanel : TempPanelBase
{
    private ExUIListViewTest mActivityList;

    private void Awake()
    {
        mActivityList = ObjectCommon.GetChildExUIListViewTest(gameObject, "lv1/sv/ExUIGrid/ExUIDragPanelContents/mission");
    }

    public override void OnShow(object showParam = null)
    {
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
        if (mActivityList != null)
        {
            mActivityList.Clear();
            mActivityList = null;
        }
    }

    /// <summary>
    /// Lists the tiers of a recharge activity, each with the player's progress towards it.
    /// </summary>
    public void ShowActivityItem(IEventBase iEventBase)
    {
        if (mActivityList == null)
        {
            return;
        }
        mActivityList.Clear();
        IChargeActEx icharge = iEventBase as IChargeActEx;
        if (icharge == null || icharge.mContent == null)
        {
            return;
        }
        for (int i = 0; i < icharge.mContent.Count; ++i)
        {
            if (icharge.mContent[i] == null)
            {
                continue;
            }
            PayAwardItem item = mActivityList.AddElmToList<PayAwardItem>();
            if (item != null)
            {
                item.SetIEventBase(icharge.mContent[i], iEventBase.GetActivityType(), icharge.mChargeSum);
            }
        }
    }

    /// <summary>
    /// One row showing the goods of the time-limited shop; its button opens the shop.
    /// </summary>
    public void ShowClientTimeLimitedShop()
    {
        if (mActivityList == null)
        {
            return;
        }
        mActivityList.Clear();
        List<ItemSheet> sheets = new List<ItemSheet>();
        List<CSuperGoods> goods = Singleton<SuperTradeManager>.GetInstance().GetShop(TSHOPTYPE.TimeLimited, GoodsSubTab.Tab1);
        for (int i = 0; goods != null && i < goods.Count; i++)
        {
            ItemSheet sheet = Singleton<SheetManager>.GetInstance().GetItemSheet(goods[i]._GoodsSheet);
            if (sheet != null)
            {
                sheets.Add(sheet);
            }
        }
        PayAwardItem item = mActivityList.AddElmToList<PayAwardItem>();
        if (item != null)
        {
            item.SetItemSheet(sheets, TActivityTypeEx.enClientTimeLimitedShop);
        }
    }
}
