using UnityEngine;
using T3GameClient;

/// <summary>
/// One bowl of the treasure bowl join view (children "part1".."part3"): shows the event's bowl at
/// its index, its name, icon, price and former price, and buys it with its button.
/// </summary>
class UIBowlItem : MonoBehaviour
{
    int mIndex = -1;

    ExUIRichLabel mLabelName;       //聚宝盆名称
    ExUIRichLabel mLabelPrice;      //价格
    ExUIRichLabel mLabelOldPrice;   //原价
    SimpleIcon mIcon;
    ExUIButton mBtnBuy;

    void Awake()
    {
        mLabelName = ObjectCommon.GetChildRichLabel(gameObject, "rl1");
        mLabelPrice = ObjectCommon.GetChildRichLabel(gameObject, "rl2");
        mLabelOldPrice = ObjectCommon.GetChildRichLabel(gameObject, "rl3");
        mIcon = ObjectCommon.AddChildSimpleIcon(gameObject, "ss");
        if (mIcon != null)
        {
            mIcon.mSprite = ObjectCommon.GetChildUISlicedSprite(gameObject, "ss");
        }
        mBtnBuy = ObjectCommon.GetChildExUIButton(gameObject, "b1");
        if (mBtnBuy != null)
            mBtnBuy.OnButtonClick = OnBuyClick;
    }

    public void SetActive(bool show)
    {
        gameObject.SetActive(show);
    }

    /// <summary>
    /// The index is the bowl's place in the event's bowl list, counted from zero.
    /// </summary>
    public void SetIndex(int index)
    {
        mIndex = index;
        Flush();
    }

    void Flush()
    {
        // With no bowl at this index the labels are emptied so an earlier event's bowl does not stay.
        CTreasureBowlContent content = Singleton<TreasureBowlManager>.GetInstance().GetbBowlContentByIndex(mIndex);
        if (mLabelName != null)
            mLabelName.text = content != null ? content.mBowlName : string.Empty;
        if (mLabelPrice != null)
            mLabelPrice.text = content != null ? content.mItemPrice.ToString() : string.Empty;
        if (mLabelOldPrice != null)
            mLabelOldPrice.text = content != null ? content.mItemOldPrice.ToString() : string.Empty;
        if (mIcon != null && content != null)
            mIcon.SetIcon(content.Atlas, content.Icon, false);
    }

    void OnBuyClick()
    {
        CTreasureBowlContent content = Singleton<TreasureBowlManager>.GetInstance().GetbBowlContentByIndex(mIndex);
        if (content == null)
            return;
        // The bowl is bought by its token; the panels repaint when the manager raises
        // GETreasureBowlChange.
        Singleton<TreasureBowlManager>.GetInstance().SendPurchaseRequest(content.mTokenId);
    }
}
