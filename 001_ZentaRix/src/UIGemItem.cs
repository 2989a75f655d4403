using UnityEngine;
using BellaZo;
using Common;
using INVENTORY;
using T3GameClient;

/// <summary>
/// One row of the quick gem compose list: a stack of gems in the bag (its item cell "it0" and name
/// "l0") that the player ticks to spend. Ticking a row raises emEvent_GemQuick_Checked so the window
/// reprices the selection.
/// </summary>
public class UIGemItem : EXUIListItemTest
{
    private UIGameItemEx2 mItem;
    private UILabel mName;
    private TInvLocation mLocation;
    private bool mSelect;

    public override void Init(GameObject obj)
    {
        base.Init(obj);
        mItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(obj, "it0");
        mName = ObjectCommon.GetChildUILabel(obj, "l0");
        if (mItem != null)
        {
            mItem.SetOnChecked(OnItemChecked);
        }
    }

    public override void Release()
    {
        mItem = null;
        mName = null;
        mLocation = null;
        mSelect = false;
        base.Release();
    }

    /// <summary>
    /// Shows the gem stack at a bag location.
    /// </summary>
    public void FillGem(TInvLocation location)
    {
        mLocation = location;
        if (mItem != null)
        {
            mItem.SetInfo(location);
        }
        if (mName != null)
        {
            ItemSheet sheet = mItem != null ? mItem.GetSheet() : null;
            mName.text = sheet != null ? sheet.m_Name : string.Empty;
        }
    }

    public void SetChecked(bool isChecked)
    {
        mSelect = isChecked;
        if (mItem != null)
        {
            mItem.SetCheck(isChecked);
        }
    }

    public bool IsSelect()
    {
        return mSelect;
    }

    /// <summary>
    /// The bag slot of the stack; -1 before FillGem.
    /// </summary>
    public int GetSlot()
    {
        return mLocation != null ? mLocation.Slot : -1;
    }

    /// <summary>
    /// The gems' level and how many the stack holds; false when the slot holds no gem.
    /// </summary>
    public bool GetGemData(out int level, out int num)
    {
        level = 0;
        num = 0;
        if (mLocation == null)
        {
            return false;
        }
        GameItemSlot slot = Singleton<PlayerInvManager>.GetInstance().GetItem(mLocation);
        if (slot == null || slot.GetSheet() == null)
        {
            return false;
        }
        level = slot.GetSheet().gemLevel;
        num = Singleton<PlayerInvManager>.GetInstance().GetItemCount(mLocation);
        return true;
    }

    private void OnItemChecked(UIGameItemEx2 item, bool isChecked)
    {
        mSelect = isChecked;
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.emEvent_GemQuick_Checked);
    }
}
