/*
 * Inventory icon that tracks its slot and hands drag-and-drop state between icons through two
 * static fields shared by all instances. A drag on a selected, unlocked icon claims draggedIcon if
 * no other icon holds it, and a scroll panel is frozen while the drag lasts. Releasing the press
 * moves the dragged icon into draggedIconCopy and clears draggedIcon. OnItemDrop then passes that
 * copy's slot to OnReplace and clears it, so it acts only after a release has filled the copy.
 * Slot changes keep the previous slot, and moving to the default slot empties the icon.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Common;

public class UIDragableIcon : UIIconBase
{
    /// <summary>
    /// Filled by Drop from draggedIcon and cleared by OnItemDrop, so each release yields at most
    /// one replace.
    /// </summary>
    public static UIDragableIcon draggedIconCopy;
    /// <summary>
    /// At most one icon holds this, since OnItemDrag claims it only while it is null.
    /// </summary>
    public static UIDragableIcon draggedIcon = null;

    protected bool mDragLock = false;

    public bool mSelected = false;
    public UIInventoryIndex mIndex = UIInventoryIndex.DefaultValue;
    protected UIInventoryIndex mOldIndex = UIInventoryIndex.DefaultValue;

    public ExUIDraggablePanel mDragPanel = null;


    /// <summary>
    /// Copies the current slot into mOldIndex before overwriting it, so OnSetIndex overrides can
    /// see both slots; the default slot also clears the item and resource.
    /// </summary>
    public void ChangeIndex(INVENTORY.TInventory invType, int index)
    {
        mOldIndex.gridtype = mIndex.gridtype;
        mOldIndex.index = mIndex.index;
        mIndex.gridtype = invType;
        mIndex.index = index;
        OnSetIndex();
        if (invType == UIInventoryIndex.DefaultValue.gridtype && index == UIInventoryIndex.DefaultValue.index)
        {
            ClearItem();
            ClearResource();
        }
    }

    public UIInventoryIndex GetInvInfo()
    {
        return mIndex;
    }
    protected virtual void OnSetIndex()
    {
    }

    void Awake()
    {
    }

    override protected void OnIconDestroy()
    {
        // Resetting to the default slot through ChangeIndex also clears the item and resource
        // before the base cleanup runs.
        ChangeIndex(UIInventoryIndex.DefaultValue.gridtype, UIInventoryIndex.DefaultValue.index);
        mDragLock = false;
        mSelected = false;

        mDragPanel = null;
        base.OnIconDestroy();
    }

    public void OnClickIcon(SendEventBase.Trigger triger)
    {
        OnSpring();
    }

    protected override void OnMouseClick(List<object> parameters)
    {
        // parameters[1] carries the trigger as an int; left and right clicks both end in OnSpring,
        // and other triggers are ignored.
        if (parameters.Count < 2)
        {
            return;
        }
        SendEventBase.Trigger triggerType = (SendEventBase.Trigger)((int)(parameters[1]));
        if (triggerType == SendEventBase.Trigger.OnLeftClick)
        {
            OnClickIcon(SendEventBase.Trigger.OnLeftClick);
            return;
        }
        else if (triggerType == SendEventBase.Trigger.OnRightClick)
        {
            OnClickIcon(SendEventBase.Trigger.OnRightClick);
            return;
        }
    }

    public virtual void OnDiscardItem()
    {
    }

    public virtual void OnDiscardIcon()
    {
        // Clears the shared drag slot whichever icon holds it, then refreshes this icon's collider
        // state.
        if (draggedIcon != null)
        {
            draggedIcon = null;
            UpdateCursor();
        }
    }

    protected virtual void OnReplace(UIInventoryIndex targetIconInverntoryInfo)
    {
    }

    void GameUICurrsorLoadComplete(Loader assetDep)
    {
        UpdateCursor();
    }

    void UpdateCursor()
    {
        // Passes whether any drag is active to SetIconDisableCol on this instance only.
        if (draggedIcon != null)
        {
            SetIconDisableCol(true);
        }
        else
        {
            SetIconDisableCol(false);
        }
    }

    public void SetDragLock(bool b)
    {
        mDragLock = b;
    }

    protected virtual void OnItemDrag(Vector2 delta)
    {
        // Unselected icons never drag; the scroll panel is frozen even when the drag below is not
        // claimed.
        if (!mSelected)
        {
            return;
        }

        if (mDragPanel != null)
        {
            mDragPanel.mEnableDrag = false;
        }

        // NGUI reports the left mouse button as touch ID -1, so only a left-button drag is
        // claimed, and only when the collider is enabled, the icon is unlocked and no other drag
        // is active.
        if (UICamera.currentTouchID == -1 && !IconColIsDisable() && !mDragLock && draggedIcon == null)
        {
            draggedIcon = this;
            UpdateCursor();
        }
    }

    protected virtual void OnItemDrop(GameObject go)
    {
        if (mDragPanel != null)
        {
            mDragPanel.mEnableDrag = true;
        }
        // Passes the dragged icon's slot to OnReplace, then clears the copy so the same drop is
        // not used twice.
        if (null != draggedIconCopy)
        {
            OnReplace(draggedIconCopy.mIndex);
            draggedIconCopy = null;
        }
    }

    void Drop()
    {
        if (mDragPanel != null)
        {
            mDragPanel.mEnableDrag = true;
        }
        // The copy is reset first, so a release without an active drag leaves nothing for
        // OnItemDrop.
        draggedIconCopy = null;
        if (draggedIcon != null)
        {
            draggedIconCopy = draggedIcon;
            draggedIcon = null;
            UpdateCursor();
        }
    }

    protected virtual void OnItemPress(bool isPressed)
    {
        if (!isPressed)
        {
            Drop();
        }
    }

    void Update()
    {
    }

}
