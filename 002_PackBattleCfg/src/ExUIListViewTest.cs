/*
 * Lays out list items in a grid under an NGUI draggable panel, cloning each item from a hidden
 * template child and reusing removed items from a pool. Awake hides the template and records the
 * enclosing UIPanel's position and clip values; Reset puts them back on disable or Clear.
 * AddElmToList reuses a pooled entry of type T or clones the template, appends it to mChildren and
 * positions it through OnAddItem and SetPos. RemoveElmBySlot and Clear move items to the free list
 * instead of destroying them. Cloned items forward press and drag input to the parent
 * ExUIDragPanelContents, and the scroll helpers call the draggable panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("NGUIEx/UI/ExUIListViewTest")]
[ExecuteInEditMode]
public class ExUIListViewTest : MonoBehaviour
{

    /// <summary>
    /// Hidden prototype that new items are cloned from; when unassigned, Awake uses the first child
    /// of this object.
    /// </summary>
    public GameObject mTemplateObj;

    /// <summary>
    /// Reused buffer for SetPos, so positioning an item does not allocate a new vector.
    /// </summary>
    private Vector3               mTempVector3;

    /// <summary>
    /// Items currently shown, in slot order; the list index is the slot that SetPos, Select and the
    /// slot accessors use.
    /// </summary>
    private List<EXUIListItemTest> mChildren = new List<EXUIListItemTest>();

    /// <summary>
    /// Hidden, data-cleared items kept for reuse by AddElmToList; OnDestroy releases them along
    /// with the shown ones.
    /// </summary>
    private List<EXUIListItemTest> mFreeChildern = new List<EXUIListItemTest>();

    /// <summary>
    /// Sets the fill order in SetPos: a positive x fills each column top to bottom first, otherwise
    /// a positive y fills each row left to right first, and if neither is positive every item stays
    /// at the origin.
    /// </summary>
    public Vector2 Scale = new Vector2(0, 1.0f);

    /// <summary>
    /// Vertical spacing; each row is placed at row * -Size, so rows go downward.
    /// </summary>
    public float Size;

    /// <summary>
    /// Horizontal spacing; each column is placed at col * RowSize.
    /// </summary>
    public float RowSize;

    /// <summary>
    /// Items per row or per column, depending on Scale; MoveToIndex and SetPos divide the index by
    /// it.
    /// </summary>
    public byte RowCount = 1;

    /// <summary>
    /// Number of plain items that UpdateItem rebuilds from the template.
    /// </summary>
    public byte Tota = 1;

    public bool repositionNow;

    private ExUIDragPanelContents mDraggablePanelContents;

    private UIPanel mUIPanel;
    /// <summary>
    /// Panel position and clip values are recorded in Awake so Reset can scroll the view back to
    /// where it started.
    /// </summary>
    private Vector3 mSVPos;
    private Vector4 mClipRange;
    private Vector2 mClipOffSet;
    /// <summary>
    /// Parent draggable panel that MoveToIndex scrolls.
    /// </summary>
    private ExUIDraggablePanel mDraggablePanel;

    private void Update()
    {

    }

    /// <summary>
    /// Releases every shown and pooled item and sets both lists to null; the other methods check
    /// for null lists before using them.
    /// </summary>
    private void OnDestroy()
    {
        if(mChildren != null)
        {
            for (int i = 0; i < mChildren.Count;++i )
            {
                mChildren[i].Release();
            }

            mChildren.Clear();
            mChildren = null;
        }

        if(mFreeChildern != null)
        {
            for (int i = 0; i < mFreeChildern.Count;++i )
            {
                mFreeChildern[i].Release();
            }

            mFreeChildern.Clear();
            mFreeChildern = null;
        }

        mTemplateObj = null;
        mDraggablePanelContents = null;
        mUIPanel = null;
        mDraggablePanel = null;
    }

    private void Awake()
    {
        if (mTemplateObj == null)
        {
            // The first child becomes the template and is deactivated below, so only its clones
            // are visible.
            mTemplateObj = transform.gameObject.transform.GetChild(0).gameObject;
        }

        if (mTemplateObj != null)
        {
            mTemplateObj.SetActive(false);
            mTemplateObj.name = "template";
        }

        if (mDraggablePanelContents == null)
        {
            mDraggablePanelContents = NGUITools.FindInParents<ExUIDragPanelContents>(gameObject);
        }

        // Recording the scroll state here, before any item moves the panel, is what lets Reset
        // undo scrolling later.
        mUIPanel = NGUITools.FindInParents<UIPanel>(gameObject);

        if (mUIPanel != null)
        {
            mSVPos = mUIPanel.gameObject.transform.localPosition;
            mClipRange = mUIPanel.baseClipRegion;
            mClipOffSet = mUIPanel.clipOffset;
        }


        mDraggablePanel = NGUITools.FindInParents<ExUIDraggablePanel>(gameObject);
    }

    private void OnDisable()
    {
        // Disabling the list scrolls it back to the recorded start position.
        Reset();
    }

    //=============================
    //[重置]//
    //=============================
    private void Reset()
    {
        // Restores all three values recorded in Awake, so the content returns to its starting
        // scroll offset.
        if (mUIPanel != null)
        {
            mUIPanel.gameObject.transform.localPosition = mSVPos;
            mUIPanel.baseClipRegion = mClipRange;
            mUIPanel.clipOffset = mClipOffSet;
        }
    }

    //=============================
    //[跳转到元素]//
    //=============================
    public bool MoveToIndex(int index)
    {
        if(mDraggablePanel == null)
        {
            return false;
        }

        // Rejects indexes past the shown items and a zero RowCount, which would otherwise be a
        // divisor below.
        if (index < 0 || index >= GetCount() || RowCount <= 0)
        {
            return false;
        }

        // Converts the item index to its row or column index; with RowCount 3, index 7 maps to 2.
        int i = index / RowCount;

        mDraggablePanel.MoveToIndex(i);

        return true;
    }

    //=============================
    //[添加元素到尾部]//
    //=============================
    public T AddElmToList<T>() where T : EXUIListItemTest,new()
    {
        // Returns null while the list object is inactive, so callers must handle a missing item.
        if (gameObject == null || !gameObject.activeSelf)
        {
            return null;
        }

        // Both lists are null only after OnDestroy.
        if (mFreeChildern == null || mChildren == null)
        {
            return null;
        }

        T elm = null;

        // Takes the first pooled entry whose runtime type is T or derives from T.
        int freeIndex = mFreeChildern.FindIndex(c => c is T);
        if (freeIndex >= 0)
        {
            // Only a pooled entry created as item type T is reused; otherwise a new one is cloned.
            elm = mFreeChildern[freeIndex] as T;
            elm.SetActive(true);
            mFreeChildern.RemoveAt(freeIndex);
        }
        else
        {
            if (mTemplateObj == null)
            {
                // With no template, an empty GameObject is created and cloned, so every item still
                // gets a host object.
                mTemplateObj = new GameObject();
            }
            GameObject newItemObj = UnityEngine.Object.Instantiate(mTemplateObj) as GameObject;
            // Names count from one past the shown count, so with three items shown the new one is
            // it4; after removals, two items can share a name.
            newItemObj.name = String.Format("it{0}", mChildren.Count + 1);
            elm = new T();
            elm.Init(newItemObj);
            elm.Reset(gameObject);
            elm.SetActive(true);
            // Only fresh clones get listeners; pooled entries kept theirs from when they were
            // created, and adding the handlers again would make each event fire twice.
            SetDragEvent(newItemObj);
        }

        // The item must be appended before OnAddItem, because OnAddItem positions the last slot.
        mChildren.Add(elm);

        OnAddItem();

        return elm;
    }

    //设置拖动事件
    private void SetDragEvent(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }

        // Includes inactive children, so colliders on hidden parts of the item also forward input.
        BoxCollider[] collider = obj.GetComponentsInChildren<BoxCollider>(true);

        if (collider == null)
        {
            return;
        }

        for (int i = 0; i < collider.Length; ++i)
        {
            BoxCollider box = collider[i];

            if (box == null)
            {
                continue;
            }

            // Reuses an existing listener, so handlers set elsewhere on it are kept and these are
            // added alongside.
            UIEventListener listener = box.gameObject.GetComponent<UIEventListener>();
            if (listener == null)
            {
                listener = box.gameObject.AddComponent<UIEventListener>();
            }
            // Each press and drag on an item goes to the parent drag contents, so dragging an item
            // scrolls the panel.
            listener.onPress += On_Press;
            listener.onDrag += On_Drag;
        }
    }

    //=============================
    //[移动到最顶层]//
    //=============================
    public void Move2Top(int index)
    {
        // Index 0 is already on top; indexes outside the list are ignored.
        if (mChildren == null || index <= 0 || index > mChildren.Count - 1)
        {
            return;
        }

        EXUIListItemTest elm = mChildren[index];

        // Shifts slots 0 to index-1 down by one; for index 2 in [A,B,C,D], the list becomes
        // [C,A,B,D].
        for (int i = index; i >= 1; --i)
        {
            mChildren[i] = mChildren[i - 1];
        }

        mChildren[0] = elm;

        // Only slots up to index moved, so only those are repositioned.
        for (int i = 0; i <= index; ++i)
        {
            SetPos(i);
        }
    }

    //=============================
    //[上]//
    //=============================
    public void Move2Top()
    {
        if (mDraggablePanelContents == null)
        {
            return;
        }
        ExUIDraggablePanel draggablePanel = mDraggablePanelContents.draggablePanel;
        if (draggablePanel == null)
        {
            return;
        }

        draggablePanel.MoveToTop();
    }

    //=============================
    //[下]//
    //=============================
    public void Move2End()
    {
        if (mDraggablePanelContents == null)
        {
            return;
        }

        ExUIDraggablePanel draggablePanel = mDraggablePanelContents.draggablePanel;
        if (draggablePanel == null)
        {
            return;
        }

        draggablePanel.MoveToBottom();
    }

    public void ResetPosition(Vector2 relativePositionOnReset)
    {
        if (mDraggablePanelContents == null)
        {
            return;
        }

        ExUIDraggablePanel draggablePanel = mDraggablePanelContents.draggablePanel;
        if (draggablePanel == null)
        {
            return;
        }

        // The relative position is stored on the panel before ResetPosition, so the reset uses it.
        draggablePanel.relativePositionOnReset = relativePositionOnReset;
        draggablePanel.ResetPosition();
    }
	
    //=============================
    //[高度约束]//
    //=============================
    protected Vector2 ConstrainHeight()
    {
        // Compares the content bounds with the panel's visible rectangle and returns what
        // ExNGUIMath computes for them; it returns zero when the contents, panel or UIPanel is
        // missing.
        if(mDraggablePanelContents == null)
        {
            return Vector2.zero;
        }

        ExUIDraggablePanel draggablePanel = mDraggablePanelContents.draggablePanel;
        if (draggablePanel == null)
        {
            return Vector2.zero;
        }

        UIPanel mPanel = draggablePanel.panel;
        if (mPanel == null)
        {
            return Vector2.zero;
        }
        

        Bounds b = draggablePanel.bounds;

        Vector4 baseRegion = mPanel.baseClipRegion;
        // baseClipRegion holds the centre in x,y and the size in z,w, so halving the size gives
        // the edges; a 400x300 region centred at (0,0) spans -200..200 by -150..150.
        float offsetX = baseRegion.z * 0.5f;
        float offsetY = baseRegion.w * 0.5f;

        Vector2 xy0 = new Vector2(b.min.x, b.min.y);
        Vector2 xy1 = new Vector2(b.max.x, b.max.y);

        Vector4 baseClipRegion = mPanel.baseClipRegion;
        Vector2 panelXY0 = new Vector2(baseClipRegion.x - offsetX, mPanel.baseClipRegion.y - offsetY);
        Vector2 panelXY1 = new Vector2(baseClipRegion.x + offsetX, mPanel.baseClipRegion.y + offsetY);

        // With soft clipping, the faded border is excluded, shrinking the visible rectangle by the
        // softness on each side.
        if (mPanel.clipping == UIDrawCall.Clipping.SoftClip)
        {
            panelXY0.x += mPanel.clipSoftness.x;
            panelXY0.y += mPanel.clipSoftness.y;
            panelXY1.x -= mPanel.clipSoftness.x;
            panelXY1.y -= mPanel.clipSoftness.y;
        }

        return ExNGUIMath.ConstrainHeight(xy0, xy1, panelXY0, panelXY1);
    }

    //=============================
    //[当拖动时]//
    //=============================
    void On_Drag(GameObject go, Vector2 delta)
    {
        if(mDraggablePanelContents != null)
        {
            // Forwarding the item's drag lets the panel scroll while the pointer is over an item.
            mDraggablePanelContents.On_Drag(go, delta);
        }
    }

    void On_Press(GameObject go, bool pressed)
    {
        if (mDraggablePanelContents != null)
        {
            mDraggablePanelContents.On_Press(go,pressed );
        }
    }
    //=============================
    //[获取槽位元素]//
    //=============================
    public EXUIListItemTest GetElmBySlot(int index)
    {
        if (mChildren == null || index >= mChildren.Count || index < 0)
        {
            return null;
        }
        return mChildren[index];
    }

    //=============================
    //[获取元素数量]//
    //=============================
    public int GetCount()
    {
        if (mChildren == null)
        {
            return 0;
        }

        return mChildren.Count;
    }

    //=============================
    //[清除元素]//
    //=============================
    public void RemoveElmBySlot(int index)
    {
        if (mChildren == null || index >= mChildren.Count || index < 0)
        {
            return;
        }

        if (mChildren[index] == null)
        {
            return;
        }

        // The item is hidden and its data cleared before pooling, so a later AddElmToList gets a
        // blank entry.
        mChildren[index].SetActive(false);
        mChildren[index].DataClear();

        mFreeChildern.Add(mChildren[index]);
        mChildren.RemoveAt(index);

        // Later items have moved down one slot, so they are repositioned from the removed index
        // on.
        OnRemoveItem(index);
    }

    //=============================
    //[清除所有元素]//
    //=============================
    public void Clear()
    {
        if (mChildren != null)
        {
            for (int i = 0; i < mChildren.Count; i++)
            {
                // Null slots are skipped and not pooled; after the loop, Reset scrolls back to the
                // start.
                if (mChildren[i] == null)
                {
                    continue;
                }

                mChildren[i].DataClear();
                mChildren[i].SetActive(false);

                mFreeChildern.Add(mChildren[i]);
            }

            mChildren.Clear();
            Reset();
        }
    }

    private void OnAddItem()
    {
        if (mChildren == null)
        {
            return;
        }

        // The new item is always in the last slot, so only that slot needs placing.
        SetPos(mChildren.Count - 1);
    }

    //=============================
    //[移除元素时]//
    //=============================
    private void OnRemoveItem(int i)
    {
        if (mChildren == null)
        {
            return;
        }

        for (int j = i; j < mChildren.Count; j++)
        {
            SetPos(j);
        }
    }

    //=============================
    //[设置坐标]//
    //=============================
    private void SetPos(int index)
    {
        // With Scale.y > 0, RowCount 3, RowSize 100 and Size 50, index 4 gets row 1 and column 1,
        // so its position is (100, -50, -1).
        if (mChildren == null || index >= mChildren.Count)
        {
            return;
        }

        int row = 0;
        int col = 0;

        if (Scale.x > 0)
        {
            row = index % (RowCount);
            col = index / (RowCount);
        }
        else if (Scale.y > 0)
        {
            row = index / (RowCount);
            col = index % (RowCount);
        }

        // Every item gets z = -1.
        mTempVector3.Set(col * RowSize, row * -Size, -1);

        if(mChildren[index] != null)
        {
            mChildren[index].SetPosition(mTempVector3);
        }
    }

    //=============================
    //[选择]//
    //=============================
    public void Select(int index)
    {
        if (index < 0 || mChildren == null || index >= mChildren.Count)
        {
            return;
        }

        EXUIListItemTest elm = mChildren[index];
        if (elm == null)
        {
            return;
        }

        elm.Select();
    }

    //=============================
    //[排序]//
    //=============================
    public void Sort()
    {
        if (mChildren == null)
        {
            return;
        }

        // Sorts with the items' default comparison, so the item type must provide one; every slot
        // is then laid out again.
        mChildren.Sort();

        for (int i = 0; i < mChildren.Count; ++i)
        {
            SetPos(i);
        }
    }

    /// <summary>
    /// Destroys the object of every shown item and rebuilds Tota fresh EXUIListItemTest items from
    /// the template; pooled entries in mFreeChildern are left untouched.
    /// </summary>
    public void UpdateItem()
    {
        if (mChildren == null)
        {
            return;
        }

        for (int i = 0; i < mChildren.Count;++i)
        {
            EXUIListItemTest item = mChildren[i];
            GameObject obj = null;
            if(item != null)
            {
                obj = item.GetMObj();
                item.Release();
            }
            if(obj != null)
            {
                // DestroyImmediate also works in edit mode, where this component runs because of
                // ExecuteInEditMode.
                NGUITools.DestroyImmediate(obj);
            }
        }

        mChildren.Clear();

        for(int i = 0; i < Tota;++i)
        {
            // With no template, nothing is created, so the list stays empty.
            if(mTemplateObj != null)
            {
                EXUIListItemTest item = new EXUIListItemTest();
                GameObject newItemObj = UnityEngine.Object.Instantiate(mTemplateObj) as GameObject;
                newItemObj.name = String.Format("it{0}", mChildren.Count + 1);
                item.Init(newItemObj);
                item.Reset(gameObject);
                item.SetActive(true);
                SetDragEvent(newItemObj);
                mChildren.Add(item);
            }

        }

        UpdateItemPos();
    }

    public void UpdateItemPos()
    {
        if(mChildren == null)
        {
            return;
        }

        for(int i = 0; i < mChildren.Count;++i)
        {
            if(mChildren[i] == null)
            {
                continue;
            }

            // Inactive items are skipped but keep their slot, so the grid leaves gaps for them
            // rather than closing up.
            if(!mChildren[i].isActive())
            {
                continue;
            }

            SetPos(i);
        }
    }

}
