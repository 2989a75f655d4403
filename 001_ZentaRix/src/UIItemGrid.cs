/*
 * Shows one item slot: an item sheet's icon, its quality sprite and a quantity. The slot is
 * redrawn when it becomes enabled or when SetItem gives it an item, and blanked when it is
 * disabled or cleared. The stored sheet and quantity survive a disable, so OnEnable repaints
 * whatever SetItem last set. Clicking the child button opens a tooltip for the current sheet.
 */
using UnityEngine;

class UIItemGrid : MonoBehaviour
{
    private BellaZo.ItemSheet mItemSheet;
    private int mQuantity;
    private ExUIRichLabel mRLabelQuantity;
    private SimpleIcon mSimpleIcon;
    private SimpleIcon mClassIcon;

    /// <summary>
    /// Every later use of these fields checks for null first, so a slot lacking one of these
    /// children still shows its other parts.
    /// </summary>
    private void Awake()
    {
        ExUIButton btn = ObjectCommon.GetChildComponent<ExUIButton>(gameObject, "b1");
        if (btn != null)
        {
            btn.OnButtonClick = OnBtnClicked;
        }

        mRLabelQuantity = ObjectCommon.GetChildComponent<ExUIRichLabel>(gameObject, "l2");
        mSimpleIcon = ObjectCommon.AddChildComponent<SimpleIcon>(gameObject, "ss3");
        mClassIcon = ObjectCommon.AddChildSimpleIcon(gameObject, "ss4");
    }

    private void OnDestroy()
    {
        mItemSheet = null;
        mRLabelQuantity = null;
        mSimpleIcon = null;
        mClassIcon = null;
    }

    private void OnEnable()
    {
        Flush();
    }

    private void OnDisable()
    {
        Clear();
    }

    /// <summary>
    /// With no sheet set, this falls back to Clear so that stale icons and text are not left
    /// showing.
    /// </summary>
    private void Flush()
    {
        if (mItemSheet == null)
        {
            Clear();
            return;
        }

        if (mSimpleIcon != null)
        {
            mSimpleIcon.SetIcon(mItemSheet.m_Atlas, mItemSheet.m_Icon, false);
        }

        if (mRLabelQuantity != null)
        {
            mRLabelQuantity.text = mQuantity.ToString();
        }

        if (mClassIcon != null)
        {
            mClassIcon.SetIcon("icon_ui", mItemSheet.GetItemQualitySprite(), false);
        }
    }

    private void Clear()
    {
        if (mSimpleIcon != null)
        {
            mSimpleIcon.ClearIcon();
        }

        if (mClassIcon != null)
        {
            mClassIcon.ClearIcon();
        }

        if (mRLabelQuantity != null)
        {
            mRLabelQuantity.text = string.Empty;
        }
    }

    private void OnBtnClicked()
    {
        if (mItemSheet != null)
        {
            T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(mItemSheet, ShowTipsType.STT_ItemSheet);
        }
    }

    public void SetItem(BellaZo.ItemSheet sheet, int quantity)
    {
        mItemSheet = sheet;
        mQuantity = quantity;
        Flush();
    }

    /// <summary>
    /// Unlike OnDisable, this also resets the stored sheet and quantity, so a later OnEnable leaves
    /// the slot blank.
    /// </summary>
    public void ClearItem()
    {
        mItemSheet = null;
        mQuantity = 0;
        Clear();
    }
}
