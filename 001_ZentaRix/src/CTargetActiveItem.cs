/*
 * When the list initializes a cell, it fetches the multi-player activity at the cell's index from
 * ActivityManager and shows its name; a click hands that stored sheet to
 * CTargetActivePanel.SelectTarget.
 */
using BellaZo;
using UnityEngine;

/// <summary>
/// One activity of the team target picker (CTargetActivePanel): its name; a click picks it.
/// </summary>
class CTargetActiveItem : UIListItem
{
    private UILabel mNameLabel;
    private ActivityEntrySheet mEntrySheet;

    void Awake()
    {
        mNameLabel = ObjectCommon.GetChildUILabel(gameObject, "name");
        UIButton btn = gameObject.GetComponent<UIButton>();
        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, OnClickItem);
        }
    }

    public override void OnInitItem()
    {
        mEntrySheet = ActivityManager.GetInstance().GetMultiActivitySheet(mIndex);
        if (mNameLabel != null)
        {
            // A null sheet shows an empty name, and SelectTarget ignores a click on it.
            mNameLabel.text = mEntrySheet == null ? string.Empty : mEntrySheet.GetName();
        }
    }

    void OnClickItem()
    {
        CTargetActivePanel.SelectTarget(mEntrySheet);
    }
}
