/*
 * Treats an item slot GameObject as an item icon plus a quality frame, both SimpleIcon components
 * on that object, and opens the item tooltip when its "b1" button is clicked. SetItem loads both
 * sprites from an ItemSheet and Clear releases them.
 */
using Common;
using BellaZo;
using UnityEngine;

class SimpleIconWithToolTip
{
    ItemSheet mItemSheet;
    SimpleIcon mIcon;
    SimpleIcon mQuality;

    public SimpleIconWithToolTip(GameObject obj)
    {
        if (null == obj)
            return;
        ExUIButton btn = ObjectCommon.GetChildExUIButton(obj, "b1");
        if (null != btn)
        {
            btn.OnButtonClick = OnToolTipClicked;
        }

        // Both components sit on obj itself; the child sprite assigned next replaces whatever
        // UISprite Init found.
        mIcon = obj.AddComponent<SimpleIcon>();
        if (null != mIcon)
        {
            mIcon.mSprite = ObjectCommon.GetChildUISlicedSprite(obj, "ss3");
        }

        mQuality = obj.AddComponent<SimpleIcon>();
        if (null != mQuality)
        {
            mQuality.mSprite = ObjectCommon.GetChildUISlicedSprite(obj, "ss1");
            // mQuality.gameObject is obj itself, so this sets obj's local z to -7 while keeping
            // its x and y.
            mQuality.gameObject.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, -7);
        }
    }

    public void SetItem(ItemSheet sheet)
    {
        if (null == sheet)
        {
            Clear();
            return;
        }
        mItemSheet = sheet;
        if (mIcon != null && mItemSheet != null)
        {
            mIcon.SetIcon(mItemSheet.m_Atlas, mItemSheet.m_Icon);
            if (null != mQuality)
            {
                // The quality frame always comes from the "icon_ui" atlas, with the sprite name
                // supplied by the sheet.
                mQuality.SetIcon("icon_ui", mItemSheet.GetItemQualitySprite());
            }
        }
    }

    public void Clear()
    {
        mItemSheet = null;
        if (null != mIcon)
        {
            mIcon.ClearIcon();
        }

        if (null != mQuality)
        {
            mQuality.ClearIcon();
        }
    }

    void OnToolTipClicked()
    {
        // Clicks before SetItem or after Clear do nothing because the sheet is null.
        if (mItemSheet != null)
        {
            T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(mItemSheet, ShowTipsType.STT_ItemSheet);
        }
    }
}
