/*
 * One row of the chest reward list. Init adds a UIGameItemEx2 to the "it1" child and caches the
 * name and count labels. SetInfo looks up the item sheet by the reward's m_ItemStr and fills the
 * icon and the texts.
 */
using T3GameClient;
using UnityEngine;
using Common;
using BellaZo;

class UIChestBox : EXUIListItemTest
{
    UIGameItemEx2 c_GameItemUnit;
    ExUIRichLabel c_MagicName;
    ExUIRichLabel c_MagicCount;

    public override void Init(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }

        base.Init(obj);
        GameObject widget = ObjectCommon.GetChild(obj, "it1", false);
        if (null != widget)
        {
            c_GameItemUnit = widget.AddComponent<UIGameItemEx2>();
        }

        if (c_GameItemUnit != null)
        {
            // The click handler unchecks the item at once, so the icon never stays selected.
            c_GameItemUnit.SetOnChecked(OnSelectClick);
        }
        c_MagicName = ObjectCommon.GetChildRichLabel(obj, "name");
        c_MagicCount = ObjectCommon.GetChildRichLabel(obj, "Exp");
    }

    public override void Release()
    {
        c_MagicName = null;
        c_MagicCount = null;

        if (c_GameItemUnit != null)
        {
            c_GameItemUnit.Clear();
        }
        c_GameItemUnit = null;
        base.Release();
    }

    private void Clear()
    {
        if (null != c_MagicName)
        {
            c_MagicName.text = string.Empty;
        }

        if (null != c_MagicCount)
        {
            c_MagicCount.text = string.Empty;
        }

        if (c_GameItemUnit != null)
        {
            c_GameItemUnit.Clear();
        }
    }

    private void OnSelectClick(UIGameItemEx2 obj, bool bChecked)
    {
        if (c_GameItemUnit != null)
            c_GameItemUnit.SetCheck(false);
    }



    public void SetInfo(RewarBoxItem item)
    {
        ItemSheet itemSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(item.m_ItemStr);
        if (itemSheet == null)
        {
            // If the item sheet is unknown, the row keeps whatever it showed before.
            return;
        }

        if (null != c_MagicName)
        {
            // The count is prefixed to the name with no separator. For example, count 5 gives "5"
            // followed by the item name.
            c_MagicName.text = item.m_Count.ToString() + itemSheet.m_Name;
        }

        if (null != c_MagicCount)
        {
            c_MagicCount.text = item.m_Count.ToString();
        }

        c_GameItemUnit.SetSheet(itemSheet, false);
    }
}
