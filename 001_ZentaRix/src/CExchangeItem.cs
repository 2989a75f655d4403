using UnityEngine;
using T3GameClient;
using BellaZo;
using GalsaTix;

/// <summary>
/// One row of the exchange page: the items it costs (it0 to it3), the goods it gives (goods),
/// how often the player has exchanged it and the exchange button, which is enabled only while
/// the player holds the costs and has exchanges left.
/// </summary>
internal class CExchangeItem : EXUIListItemTest
{
    /// <summary>
    /// The number of cost icon slots, prefab children it0 to it3.
    /// </summary>
    const byte mMaxShowCost = 4;
    UIGameItemEx2[] mCosts = new UIGameItemEx2[mMaxShowCost];
    UIGameItemEx2 mGoods = null;

    UIButton mExchangeButton = null;
    UILabel mCountLabel = null;

    CExchangeContent mContent;
    int mShopID;

    public override void Init(GameObject obj)
    {
        if (obj == null)
            return;

        base.Init(obj);

        mExchangeButton = ObjectCommon.GetChildUIButton(mObj, "b_ok");
        if (mExchangeButton != null)
        {
            EventDelegate.Set(mExchangeButton.onClick, OnExchangeClicked);
        }

        for (int i = 0; i < mMaxShowCost; i++)
        {
            GameObject child = ObjectCommon.GetChild(obj, string.Format("it{0}", i));
            if (child != null)
            {
                mCosts[i] = child.AddComponent<UIGameItemEx2>();
                mCosts[i].SetOnClicked(OnItemClick);
            }
        }

        GameObject goods = ObjectCommon.GetChild(obj, "goods");
        if (goods != null)
        {
            mGoods = goods.AddComponent<UIGameItemEx2>();
            mGoods.SetOnClicked(OnItemClick);
        }

        mCountLabel = ObjectCommon.GetChildUILabel(mObj, "l1");
    }

    public override void Release()
    {
        mExchangeButton = null;
        for (int i = 0; i < mCosts.Length; i++)
        {
            if (mCosts[i] != null)
            {
                mCosts[i].Clear();
                mCosts[i] = null;
            }
        }
        if (mGoods != null)
        {
            mGoods.Clear();
            mGoods = null;
        }
        mCountLabel = null;
        mContent = null;

        base.Release();
    }

    private void OnItemClick(UIGameItemEx2 obj)
    {
        if (obj == null)
            return;

        ItemSheet sheet = obj.GetSheet();
        if (sheet != null)
        {
            CommonTipsManager.GetInstance().ShowItemToolTip(sheet, ShowTipsType.STT_ItemSheet);
        }
    }

    /// <summary>
    /// Fills the row from one goods of the shop shopID.
    /// </summary>
    public void SetContent(CExchangeContent content, int shopID)
    {
        mContent = content;
        mShopID = shopID;
        if (mContent == null)
        {
            return;
        }

        for (int i = 0; i < mCosts.Length; i++)
        {
            if (mCosts[i] == null)
            {
                continue;
            }
            if (mContent.m_ItemList != null && i < mContent.m_ItemList.Count && mContent.m_ItemList[i] != null)
            {
                ItemSheet sheet = Singleton<SheetManager>.GetInstance().GetItemSheet(mContent.m_ItemList[i].m_SheetName);
                mCosts[i].SetSheet(sheet, mContent.m_ItemList[i].count);
            }
            else
            {
                mCosts[i].SetSheet(null);
            }
        }

        if (mGoods != null)
        {
            if (mContent.m_ExchangeGoodsList != null && mContent.m_ExchangeGoodsList.Count > 0 && mContent.m_ExchangeGoodsList[0] != null)
            {
                ItemSheet sheet = Singleton<SheetManager>.GetInstance().GetItemSheet(mContent.m_ExchangeGoodsList[0].m_SheetName);
                mGoods.SetSheet(sheet, mContent.m_ExchangeGoodsList[0].count);
            }
            else
            {
                mGoods.SetSheet(null);
            }
        }

        // A limit of 0 or less means the goods can be exchanged without a count limit.
        bool hasLeft = mContent.m_LeftExchangeNum <= 0 || mContent.m_HadExchangeNum < mContent.m_LeftExchangeNum;
        if (mCountLabel != null)
        {
            mCountLabel.text = mContent.m_LeftExchangeNum > 0
                ? string.Format("{0}/{1}", mContent.m_HadExchangeNum, mContent.m_LeftExchangeNum)
                : string.Empty;
        }

        if (mExchangeButton != null)
        {
            mExchangeButton.isEnabled = hasLeft && Singleton<CClientEventFactory>.GetInstance().IsCanExchang(mContent);
        }
    }

    void OnExchangeClicked()
    {
        if (mContent == null)
        {
            return;
        }
        LorvoNor.MsgActivity.SendExchangeShopRequest(mContent.m_GoodId, mShopID);
    }
}
