/*
 * Recycles a small pool of item objects across a longer list of data entries in an NGUI scroll
 * view, so that only a bounded number of items ever exist. Each item carries a data index, and
 * GetPosition maps that index to a local position, either with a fixed size and grid or by summing
 * per-entry sizes. WrapContent runs at Start and on every panel clip move. It measures each item's
 * distance from the visible center and moves items that fall outside the covered band to the other
 * end of the instanced range. mChildren holds the active items and is re-sorted by index after
 * changes; mCache holds inactive items for reuse, and dataCount bounds every index. Awake must
 * cache the transform, panel and scroll view before the other methods run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UIListView 循环列表
/// 支持动态ItemSize
/// </summary>
[RequireComponent(typeof(UIScrollView))]
[RequireComponent(typeof(UIPanel))]
[ExecuteInEditMode]
public class UIListView : MonoBehaviour 
{
	/// <summary>
	/// 设置item大小函数
	/// </summary>
	public delegate int ItemSizeDelegate(int index);

	/// <summary>
	/// 设置item初始大小
	/// </summary>
	public int itemSize = 100;
	/// <summary>
	/// item宽度(used for multi row)
	/// </summary>
	public int itemWidth = 100;
	/// <summary>
	/// Determines how many rows will be used to display this box's contents. Set to something higher than 1 for multi-row support.
	/// </summary>
	public int mRowCount = 1;
	/// <summary>
	/// 最大实例化个数(目前实现的是有上限的DataScrollView)
	/// </summary>
	public int maxInstanceCount = 10;
	/// <summary>
	/// The item size delegates.
	/// </summary>
	public ItemSizeDelegate onGetItemSize;
	/// <summary>
	/// Dynamics item size.
	/// </summary>
	public bool dynamicItemSize = false;
	/// <summary>
	///use was bottomSpringBar
	/// </summary>
	public bool useExScrollBar = false;

	/// <summary>
	/// 需实例化的item预制
	/// </summary>
	public GameObject mPrefabTem;
	/// <summary>
	/// item缓存池
	/// </summary>
	protected List<UIListItem> mChildren = new List<UIListItem>();
	/// <summary>
	/// item挂接节点(模拟content)
	/// </summary>
	public Transform mItemParent;

	/// <summary>
	/// Whether [reposition now].
	/// </summary>
	public bool repositionNow = false;
	/// <summary>
	/// Filled by CacheComponent in Awake; most methods dereference these directly, so calls made
	/// before Awake have nothing to work with.
	/// </summary>
	protected Transform mTran;
	protected UIScrollView mScrollView;
	protected UIPanel mPanel;

	/// <summary>
	/// listview坐标原点
	/// </summary>
	protected Vector3 mOrcPos;
	/// <summary>
	/// 需实例化的总数(重置GridScrollView数量)
	/// </summary>
	public int dataCount = 0;
	/// <summary>
	/// The test count.
	/// </summary>
	public int testCount = 0;
	/// <summary>
	/// 不实例化的空闲Item缓存
	/// </summary>
	protected List<UIListItem> mCache = new List<UIListItem>();

	/// <summary>
	/// Resets the item positions.
	/// </summary>
	public bool resetParentPos = false;

    /// <summary>
    /// Looks the panel up lazily, so it also works before Awake has run; it shares the mPanel field
    /// that CacheComponent fills.
    /// </summary>
    public UIPanel uiPanel
    {
        get 
        {
            if (mPanel == null)
            {
                mPanel = gameObject.GetComponent<UIPanel>();
            }
            return mPanel;
        }
    }

	/// <summary>
	/// Offset of the item parent inside the list; WrapContent subtracts it so the view center is in
	/// the same space as item localPositions. Without a parent the offset is zero.
	/// </summary>
	protected Vector3 parentPos
	{
		get
		{
			if(mItemParent == null)
				return Vector3.zero;
			
			return mItemParent.localPosition;
		}
	}

	private void Awake()
	{
		CacheComponent();
	}

	private void Update()
	{
	}

	/// <summary>
	/// Runs one wrap pass and then hooks the panel's clip move, so scrolling keeps recycling items.
	/// The template is hidden so it does not show as an extra item; GetInstance activates each copy
	/// explicitly.
	/// </summary>
	private void Start()
	{
		WrapContent();
		if(mScrollView != null)
			mScrollView.GetComponent<UIPanel>().onClipMove = OnMove;

		if (mPrefabTem != null)
		{
			mPrefabTem.SetActive(false);
		}

		// For a vertical list this puts the item parent at the top edge of the clip region.
		// Example: clip center y 0 and height 400 give y 200, so index 0 at local y 0 starts at
		// the top.
		if(resetParentPos && mItemParent != null && mPanel != null && mScrollView != null)
		{
			if(mScrollView.movement == UIScrollView.Movement.Vertical)
			{
				Vector3 pos = mItemParent.localPosition;
				pos.y = mPanel.baseClipRegion.y + mPanel.baseClipRegion.w/2;
				mItemParent.localPosition = pos;
			}
		}
	}

	/// <summary>
	/// Each clip move re-runs WrapContent.
	/// </summary>
	protected void OnMove(UIPanel panel)
	{
		WrapContent();
	}

	/// <summary>
	/// Caches the component.
	/// </summary>
	private void CacheComponent()
	{
		mTran = transform;
		// The starting local position is the scroll origin; MoveToStart springs back to it, and
		// MoveTo and MoveToEnd measure the current scroll against it.
		mOrcPos = mTran.localPosition;

		if(mScrollView == null)
			mScrollView = gameObject.GetComponent<UIScrollView>();
		
		if(mPanel == null)
			mPanel = gameObject.GetComponent<UIPanel>();
	}

	/// <summary>
	/// Wraps the content.
	/// </summary>
	public void WrapContent()
	{
		// Extents is half the span that all instances cover together; an item farther than that
		// from the view center lies outside the band the pool can fill.
		float extents = GetExtents();
			
		//计算可视区域边界
		Vector3[] corners = mPanel.worldCorners;
		// World corners are converted into this transform's space; corners 0 and 2 are opposite,
		// so their midpoint is the view center.
		for (int j = 0; j < 4; j++)
		{
			Vector3 v = corners[j];
			v = mTran.InverseTransformPoint(v);
			corners[j] = v;
		}
		
		Vector3 center = (Vector3.Lerp(corners[0], corners[2], 0.5f) - parentPos);
		bool allWithinRange = true;
		
		UIListItem item = null;
		float distance = 0f;
        for (int i = 0, imax = mChildren.Count; i < imax; i++)
		{
            item = mChildren[i];

            distance = GetDistance(item, center);
			// Horizontal positions grow with index, so an item far to the right belongs before the
			// lowest index. Vertical positions fall with index, so an item far above belongs after
			// the highest index.
			if(distance > extents)
			{
				if(mScrollView.movement == UIScrollView.Movement.Horizontal)
					ChangeToFront(item, ref allWithinRange);
				else if(mScrollView.movement == UIScrollView.Movement.Vertical)
					ChangeToBack(item, ref allWithinRange);
			}
			else if(distance < -extents)
			{
				if(mScrollView.movement == UIScrollView.Movement.Horizontal)
					ChangeToBack(item, ref allWithinRange);
				else if(mScrollView.movement == UIScrollView.Movement.Vertical)
					ChangeToFront(item, ref allWithinRange);
			}
		}

		// The scroll view is restricted only when some relocation found no free index, which means
		// a data boundary has been reached.
		mScrollView.restrictWithinPanel = !allWithinRange;
		// Relocation breaks index order; later steps such as MoveToStart and MoveTo walk mChildren
		// expecting ascending indexes.
		mChildren.Sort(SortByIndex);	
	}

	/// <summary>
	/// Changes to front.
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="allWithinRange">If set to <c>true</c> all within range.</param>
	protected virtual void ChangeToFront(UIListItem item, ref bool allWithinRange)
	{			
		// Takes the index just below the lowest instance. Example: instances 5..14, item 14 leaves
		// the band and becomes 4 at GetPosition(4). At min 0 it looks for a gap below the item
		// instead, and if there is none it clears allWithinRange.
		int min = GetMinInstanceIndex();

		if(min > 0)
		{
			item.index = min - 1;
			item.tran.localPosition = GetPosition(item.index);
			item.OnInitItem();
		}
		else
		{
			int index = GetChildrenFront(item.index);
			if(index < item.index)
			{
				item.index = index;
				item.tran.localPosition = GetPosition(item.index);
				item.OnInitItem();
			}
			else
			{
				allWithinRange = false;
			}
		}
	}

	/// <summary>
	/// Changes to back.
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="allWithinRange">If set to <c>true</c> all within range.</param>
	protected virtual void ChangeToBack(UIListItem item, ref bool allWithinRange)
	{
		// Mirror of ChangeToFront. Example: dataCount 20 and instances 5..14 turn item 5 into 15;
		// when the top is reached it looks for a gap above the item.
		int max = GetMaxInstanceIndex();
		
		if(max + 1 < dataCount)
		{
			item.index = max + 1;
			item.tran.localPosition = GetPosition(item.index);
			item.OnInitItem();
		}
		else
		{
			int index = GetChildrenBack(item.index);
			if(index > item.index)
			{
				item.index = index;
				item.tran.localPosition = GetPosition(item.index);
				item.OnInitItem();
			}
			else
			{
				allWithinRange = false;
			}
		}
	}

	/// <summary>
	/// Gets the children front index.
	/// </summary>
	/// <returns>The children front.</returns>
	/// <param name="index">Index.</param>
	public int GetChildrenFront(int itemIndex)
	{
		// Follows consecutive indexes upward from the lowest instance and returns the first unused
		// one if it lies below itemIndex, otherwise itemIndex. Example: instances 0,1,2,5,6 and
		// itemIndex 6 give 3. A sorted copy is used so that mChildren keeps its order.
		if(mChildren.Count < 1)
			return itemIndex;

		List<UIListItem> mLst = new List<UIListItem>();
		for(int i = 0; i < mChildren.Count; i++)
		{
            UIListItem item = mChildren[i];
            mLst.Add(item);
		}
		
		mLst.Sort(SortByIndex);

		UIListItem back = mChildren[mLst.Count - 1];
		if(back == null)
			return itemIndex;
		
		int back_index = itemIndex;
		for(int i = 0; i < mLst.Count; i ++)
		{
            UIListItem obj = mLst[i];
			if(obj == null)
				continue;
			if(obj.index <= back_index)
				back_index = obj.index + 1;
		}
		
		if(back_index < itemIndex)
			return back_index;
		else
			return itemIndex;
	}

	/// <summary>
	/// Gets the children back index.
	/// </summary>
	/// <returns>The children back.</returns>
	/// <param name="index">Index.</param>
	public int GetChildrenBack(int itemIndex)
	{
		// Follows consecutive indexes downward from the highest instance and returns the first
		// unused one if it lies above itemIndex. Example: instances 0,1,4,5,6 and itemIndex 0 give
		// 3.
		if(mChildren.Count < 1)
			return itemIndex;
		
		List<UIListItem> mLst = new List<UIListItem>();
        for (int i = 0; i < mChildren.Count; i++)
		{
            UIListItem item = mChildren[i];
            mLst.Add(item);
		}
		
		mLst.Sort(SortByIndex);

		UIListItem front = mLst[0];
		if(front == null)
			return itemIndex;
		
		int front_index = itemIndex;
		for(int i = mLst.Count-1; i >= 0; i --)
		{
            UIListItem obj = mLst[i];
			if(obj == null)
				continue;
			
			if(obj.index >= front_index)
				front_index = obj.index - 1;
		}
		
		if(front_index > itemIndex)
			return front_index;
		else
			return itemIndex;
	}
	
	/// <summary>
	/// Clear this instance.
	/// </summary>
	public void Clear()
	{
		// Resets the data count, lets each item clear its content, and then moves every instance
		// into mCache. The objects stay pooled for later AddItem calls.
		dataCount = 0;
		int cnt = mChildren.Count;
		for(int i = 0; i < cnt; i++)
		{
            if (mChildren[i] != null)
            {
                mChildren[i].Clear();
            }
		}

		// The loop goes backwards because Destory removes each item from mChildren.
		for(int i = mChildren.Count; i > 0; i--)
		{
			Destory(mChildren[i-1]);
		}
		
		mChildren.Clear();
		// With no instances left, this only returns the transform and clip offset to the origin.
		MoveToStart();
	}

	/// <summary>
	/// Changes the item.
	/// </summary>
	/// <returns>The item.</returns>
	/// <param name="index">Index.</param>
	public void ChangeItem(int index)
	{
		// Refreshes only the instance that currently shows this data index; if that index has no
		// instance, nothing happens.
		for(int i = 0; i < mChildren.Count; i++)
		{
			UIListItem item = mChildren[i];
			if(item.index == index)
			{
				item.OnInitItem();
				return;
			}
		}
	}
	
	/// <summary>
	/// Adds the item.
	/// </summary>
	/// <param name="count">Count.</param>
	/// <param name="moveEnd">If set to <c>true</c> move end.</param>
	public void AddItem<T>(int count = 1, bool moveEnd = false) where T : UIListItem
	{
		// Appends count entries after the current last entry. dataCount must grow before
		// positioning, because GetPosition returns zero for any index at or beyond it. Example:
		// dataCount 3 and count 2 position the instances holding 3 and 4.
		if(count < 1)
			return;
		
		AddInstance<T>(count, dataCount);
		dataCount += count;

		mChildren.Sort(SortByIndex);
		for(int i = 0; i<mChildren.Count; i++)
		{
			UIListItem item = mChildren[i];
			if(item == null)
				continue;

			if(item.index < dataCount - count)
				continue;
			
            item.tran.localPosition = GetPosition(item.index);
		}
		
		if(moveEnd)
			MoveToEnd();	
	}
	
	/// <summary>
	/// Removes the item.
	/// </summary>
	/// <param name="index">Index.</param>
	public void RemoveItem(int index)
	{
		// Out-of-range indexes are ignored. min and max are taken before any index shifts.
		if(index < 0 || index >= dataCount)
			return;

		int min = GetMinInstanceIndex();
		int max = GetMaxInstanceIndex();
		
		//先移除当前
		for(int i = mChildren.Count; i > 0; i--)
		{
			UIListItem item = mChildren[i-1];
			if(item == null)
				continue;
			
			// The removed entry's instance is reused. It takes the slot max, freed by the downward
			// shift, when data exists beyond it; otherwise it takes min-1; otherwise it goes to
			// the cache. Example: dataCount 20 and instances 0..9, removing 3, moves item 3 to 9
			// and items 4..9 to 3..8.
			if(item.index == index)
			{
				if(dataCount - 1 > max)
				{
					item.index = max;
					item.tran.localPosition = GetPosition(item.index);
				}
				else if(min > 0)
				{
					item.index = min - 1;
					item.tran.localPosition = GetPosition(item.index);
				}
				else
				{
					Destory(item);
				}
			}
			else if(item.index > index)
			{
				item.index -= 1;
				item.tran.localPosition = GetPosition(item.index);
			}
		}
		
        mChildren.Sort(SortByIndex);
		for(int i = 0; i<mChildren.Count; i++)
		{
			UIListItem item = mChildren[i];
			if(item == null)
				continue;
			
			if(item.index < index)
				continue;

			if(item.index == 0)
			{
				item.tran.localPosition = Vector3.zero;
			}
		}

		// The count drops only after repositioning, and WrapContent then fills any hole in the
		// visible band.
		dataCount --;
		WrapContent();	
	}
	
	/// <summary>
	/// Inserts the specified index.
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="count">Count.</param>
	public void Insert<T>(int index, int count = 1) where T : UIListItem
	{
		// Only inserts inside the existing range; index equal to dataCount is rejected, so
		// appending goes through AddItem.
		if(index < 0 || index >= dataCount)
			return;
		
		// Existing instances at or after index shift up by one for each inserted entry, and new
		// instances take index..index+count-1 while the pool has room.
		AddInstance<T>(count, index);
		
		dataCount += count;
        mChildren.Sort(SortByIndex);
		for(int i = 0; i<mChildren.Count; i++)
		{
			
            UIListItem item = mChildren[i];
			if(item == null)
				continue;
			
			if(item.index < index)
				continue;
			
            item.tran.localPosition = GetPosition(item.index);
		}
	}

	/// <summary>
	/// Moves to start.
	/// </summary>
	/// <param name="immediately">If set to <c>true</c> immediately.</param>
	public void MoveToStart(bool immediately = true)
	{
		// Does nothing before Awake has cached the transform. The animated path only springs to
		// the origin and leaves item recycling to OnMove during the motion.
		if(mTran == null)
			return;
		
		if(!immediately)
		{
			SpringPanel.Begin(gameObject, mOrcPos, 13f).strength = 8f;
			return;
		}

		int max_index = mChildren.Count;
		for(int i = 0; i < max_index; i++)
		{
			// Instances whose index is outside 0..count-1 are renumbered downward from the end.
			// Example: ten instances holding 15..24 become 9..0 and are then sorted.
			if(mChildren[i].index >= i && mChildren[i].index < max_index)
				continue;

			mChildren[i].index = (max_index - i - 1);
			mChildren[i].tran.localPosition = GetPosition(mChildren[i].index);
		}
		mChildren.Sort(SortByIndex);

		// The transform returns to the origin and the clip offset moves by the opposite amount,
		// which keeps the visible content aligned with the panel.
		Vector3 offset = mOrcPos - mTran.localPosition;
		mTran.localPosition += offset;
		// Retargets the panel spring to the new position, so an earlier animation does not pull
		// the view away.
		SpringPanel.Begin(gameObject, mOrcPos, 0f);
		
		Vector2 co = mPanel.clipOffset;
		co.x -= offset.x;
		co.y -= offset.y;
		mPanel.clipOffset = co;

	}
	
	/// <summary>
	/// Moves to index.
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="immediately">If set to <c>true</c> immediately.</param>
	public void MoveTo(int index, bool immediately = true)
	{
		// Indexes at or below zero go to the start, and the last index or beyond goes to the end.
		int max_index = mChildren.Count;
		if(index <= 0)
		{
			MoveToStart(immediately);
			return;
		}
		if(index >= dataCount - 1)
		{
			MoveToEnd(immediately);
			return;
		}
		
		Vector3 to_pos = Vector3.zero;
		if(!immediately)
		{
			// The animated path springs to the origin minus the span of the first index entries.
			to_pos = GetTotalSize(0, index);
			SpringPanel.Begin(gameObject, mOrcPos - to_pos, 13f).strength = 8f;
			return;
		}

		// The span of entries 0..index is compared with the current scroll. A move shorter than
		// one viewport returns early; otherwise the viewport size is removed so the target ends at
		// the far edge. Example: itemSize and itemWidth 100, index 15, scroll 0 and width 400 give
		// an offset of 1600 minus 400, so the view covers 1200..1600.
		to_pos = GetTotalSize(0, index + 1);
		Vector3 offset = to_pos - (mOrcPos - mTran.localPosition);
        Vector2 co = mPanel.clipOffset;
		if(mScrollView.movement == UIScrollView.Movement.Horizontal)
		{
			if(Math.Abs(offset.x) < (mPanel.baseClipRegion.z))
				return;
			offset.x -= mPanel.baseClipRegion.z;
			co.x += offset.x;
			mTran.localPosition = new Vector3(mTran.localPosition.x - offset.x, mTran.localPosition.y, mTran.localPosition.z);
		}
		else if(mScrollView.movement == UIScrollView.Movement.Vertical)
		{
			if(Math.Abs(offset.y) < (mPanel.baseClipRegion.w))
				return;
			offset.y += mPanel.baseClipRegion.w;
			co.y += offset.y;
			mTran.localPosition = new Vector3(mTran.localPosition.x, mTran.localPosition.y - offset.y, mTran.localPosition.z);
		}
		
		SpringPanel.Begin(gameObject, mTran.localPosition, 0);
		mPanel.clipOffset = co;
		
		//update data
		int min_index = (index - max_index >= 0) ? (index - max_index + 1) : 0;
		int max_index1 = (min_index != 0) ? index : max_index - 1;
		//move scroll bar
		mScrollView.UpdateScrollbars(false);

		// Only instances outside the new window are renumbered, counting down from the top of the
		// window by their list position.
		for(int i = max_index; i > 0 ; i--)
		{
			UIListItem item = mChildren[i-1];
			if(item == null)
				continue;
			
			if(item.index >= min_index && item.index <= max_index1)
				continue;
			
			item.index = max_index1 - (i - 1);
			item.tran.localPosition = GetPosition(item.index);
		}
		mChildren.Sort(SortByIndex);
	}
	
	/// <summary>
	/// Moves to end.
	/// </summary>
	/// <param name="immediately">If set to <c>true</c> immediately.</param>
	public void MoveToEnd(bool immediately = true)
	{
		// A length of 0 measures the full content span. If the content is shorter than the
		// viewport, it returns early without moving.
		Vector3 to_pos = GetTotalSize(0, 0);
		Vector3 offset = to_pos - (mOrcPos - mTran.localPosition);
        Vector2 co = mPanel.clipOffset;
		Vector3 start_pos = mTran.localPosition;
		
		if(mScrollView.movement == UIScrollView.Movement.Horizontal)
		{
            if (Math.Abs(offset.x) < (mPanel.baseClipRegion.z))
				return;
			
			offset.x -= mPanel.baseClipRegion.z;
            co.x += offset.x;
			mTran.localPosition = new Vector3(mTran.localPosition.x - offset.x, mTran.localPosition.y, mTran.localPosition.z);
		}
		else if(mScrollView.movement == UIScrollView.Movement.Vertical)
		{
			if(Math.Abs(offset.y) < (mPanel.baseClipRegion.w))
				return;
			
			offset.y += mPanel.baseClipRegion.w;
			co.y += offset.y;
			mTran.localPosition = new Vector3(mTran.localPosition.x, mTran.localPosition.y - offset.y, mTran.localPosition.z);
		}
		
		// The animated path computes the target, restores the start position, and lets the spring
		// animate from there.
		if(!immediately)
		{
			Vector3 target_pos = mTran.localPosition;
			mTran.localPosition = start_pos;
			SpringPanel.Begin(gameObject, target_pos, 13f).strength = 8f;
			return;
		}
		
		int cnt = mChildren.Count;
		// The instances are set to cover the last count entries, dataCount-count..dataCount-1.
		int min_index = (dataCount - cnt);
		int max_index = (dataCount) - 1;
		for(int i = cnt; i > 0 ; i--)
		{
			UIListItem item = mChildren[i-1];
			if(item == null)
				continue;
			
			if(item.index >= min_index && item.index <= max_index)
				continue;
			
			item.index = max_index - (i - 1);
			item.tran.localPosition = GetPosition(item.index);
		}
		mChildren.Sort(SortByIndex);
		SpringPanel.Begin(gameObject, mTran.localPosition, 0f);
		mPanel.clipOffset = co;
	}

	/// <summary>
	/// Sorts the instance by index.
	/// </summary>
	/// <returns>The by index.</returns>
	/// <param name="left">Left.</param>
	/// <param name="right">Right.</param>
    protected int SortByIndex(UIListItem left, UIListItem right)
	{
        // Orders instances by ascending data index; List.Sort calls this on every pair, so the
        // entries must be non-null.
        return left.index.CompareTo(right.index);
	}

	/// <summary>
	/// Adds the instance.
	/// </summary>
	/// <param name="count">Count.</param>
	/// <param name="index">Index.</param>
	protected void AddInstance<T>(int count, int index) where T : UIListItem
	{
		// Adds one entry per call and recurses with count-1 and index+1. Missing template or
		// parent, or a count of zero, ends the recursion.
		if(mPrefabTem == null || mItemParent == null || count <= 0)
			return;

		// When the pool is full, no object is created. The last instance takes the new index if
		// that index is at or below its own, and the others at or after it shift up. Example:
		// instances 0..9 and an insert at 3 move 9 to 3 and 3..8 to 4..9.
		if(mChildren.Count >= maxInstanceCount)
		{
			//先刷新最后一个
			int cnt = mChildren.Count - 1;
			if(index <= mChildren[cnt].index)
			{
				mChildren[cnt].index = index;
			}

			for(int i = 0; i < cnt; i++)
			{
				UIListItem grid_item = mChildren[i];
				if(grid_item == null)
					continue;
				
				if(grid_item.index >= index)
				{
					grid_item.index += 1;
				}
			}

			AddInstance<T>(count-1, index + 1);
			return;
		}
		
		//目前只会实例化新的一个GridScrollItem, 所以可以只更改当前有的
		for(int i = 0, imax = mChildren.Count; i < imax; i++)
		{
            UIListItem grid_item = mChildren[i];
			if(grid_item == null)
				continue;
			
			if(grid_item.index >= index)
			{
				grid_item.index += 1;
			}
		}
	
		T item = GetInstance<T>();
		if(item == null)
		{
			Debug.LogError("ExUIListView GetInstance error");
			return;
		}

		item.index = index;
		mChildren.Add(item);

		AddInstance<T>(count-1, index + 1);
	}

	/// <summary>
	/// Gets the position.
	/// </summary>
	/// <returns>The position.</returns>
	/// <param name="index">Index.</param>
	protected virtual Vector3 GetPosition(int index)
	{
		// Indexes outside 0..dataCount-1 map to the origin.
		if(index < 0 || index >= dataCount)
			return Vector3.zero;
		
		// A dynamic position is the sum of the sizes of all entries before index. Without a
		// delegate it reads instance i as entry i, so every entry up to index needs an instance in
		// list order.
		if(dynamicItemSize)
		{
			int val = 0;
			if(onGetItemSize != null)
			{
				for(int i = 0; i < index; i++)
				{
					val += onGetItemSize(i);
				}
			}
			else
			{
                UIListItem item = null;
				for(int i = 0; i < index; i++)
				{
					if(i >= mChildren.Count)
					{
						Debug.LogWarning("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!"+" some logic error(maybe maxInstanceCount not enough)!!!!!!!!!!!!!!!!!!!!!!!!!!!");
						return Vector3.zero;
					}
					
                    item = mChildren[i];

					if(item == null)
						continue;
					
                    val += item.GetWidthOrHeight();
				}
			}

			if(mScrollView == null)
				mScrollView = gameObject.GetComponent<UIScrollView>();
			
			if(mScrollView.movement == UIScrollView.Movement.Horizontal)
			{
				return new Vector3(val, 0, 0);
			}
			else if(mScrollView.movement == UIScrollView.Movement.Vertical)
			{
				return new Vector3(0.0f, -val, 0);
			}
		}
		
		if(mScrollView == null)
			return Vector3.zero;
		
		// Multi-row horizontal layout fills columns top to bottom; multi-row vertical layout fills
		// rows left to right. Example: three rows and index 7 give column 2, row 1 horizontally,
		// or column 1, row 2 vertically.
		if(mScrollView.movement == UIScrollView.Movement.Horizontal)
		{
			if(mRowCount > 1)
			{
				return new Vector3((index / mRowCount) * itemWidth, 
				                   (-index % mRowCount) * itemSize, 0);
			}
			return new Vector3(index * itemSize, 0, 0);
		}
		else if(mScrollView.movement == UIScrollView.Movement.Vertical)
		{
			if(mRowCount > 1)
			{
				return new Vector3((index % mRowCount) * itemWidth,
				                   (-index / mRowCount) * itemSize, 0);
			}
			return new Vector3(0.0f, -(index) * itemSize, 0);
		}
		
		return Vector3.zero;
	}

	/// <summary>
	/// Gets the index of the max instance.
	/// </summary>
	/// <returns>The max instance index.</returns>
	public int GetMaxInstanceIndex()
	{
		// Returns -1 for an empty pool.
		if(mChildren.Count < 1)
			return -1;
		
		int max_index = -1;
		for(int i = 0; i < mChildren.Count; i++)
		{
            UIListItem item = mChildren[i];
			if(item.index > max_index)
			{
				max_index = item.index;
			}
		}
		
		return max_index;
	}
	
	/// <summary>
	/// Gets the index of the min instance.
	/// </summary>
	/// <returns>The min instance index.</returns>
	public int GetMinInstanceIndex()
	{
		// Returns -1 for an empty pool; otherwise the search starts from dataCount and lowers to
		// the smallest index.
		if(mChildren.Count < 1)
			return -1;
		
		int min_index = dataCount;
		for(int i = 0; i < mChildren.Count; i++)
		{
            UIListItem item = mChildren[i];
			if(item.index < min_index)
			{
				min_index = item.index;
			}
		}
		
		return min_index;
	}
	
	/// <summary>
	/// Gets the extents.
	/// </summary>
	/// <returns>The extents.</returns>
	protected virtual float GetExtents()
	{
		// The dynamic case is half the summed sizes. The fixed case is half the number of lines,
		// with a partial line rounded up, times the item size. Example: ten instances, three rows
		// and itemWidth 100 give four columns and 200.
		float extents = 0.0f;
		if(dynamicItemSize)
		{
			for(int i = 0; i < mChildren.Count; i++)
			{
				extents += 0.5f * mChildren[i].GetWidthOrHeight();
			}
			
			return extents;
		}
		
		switch(mScrollView.movement)
		{
		case UIScrollView.Movement.Horizontal:
			if(mRowCount > 0)
			{
				if(mChildren.Count % mRowCount == 0)
				{
					extents = itemWidth * (mChildren.Count / mRowCount) * 0.5f;
				}
				else
				{
					extents = itemWidth * (mChildren.Count / mRowCount + 1) * 0.5f;
				}
			}
			else
			{
				extents = itemWidth * mChildren.Count * 0.5f;
			}
			
			break;
		case UIScrollView.Movement.Vertical:
			if(mRowCount > 0)
			{
				if(mChildren.Count % mRowCount == 0)
				{
					extents = itemSize * (mChildren.Count / mRowCount) * 0.5f;
				}
				else
				{
					extents = itemSize * (mChildren.Count / mRowCount + 1) * 0.5f;
				}
			}
			else
			{
				extents = itemSize * mChildren.Count * 0.5f;
			}
			
			break;
		}
		
		return extents;
	}

	/// <summary>
	/// Gets the distance.
	/// </summary>
	/// <returns>The distance.</returns>
	/// <param name="item">Item.</param>
	/// <param name="center">Center.</param>
    protected float GetDistance(UIListItem item, Vector3 center)
	{
		// This is a signed offset along the scroll axis: positive means right of center or above
		// it. Other movement modes return 0, so no item is recycled.
		float distance = 0f;
		switch(mScrollView.movement)
		{
		case UIScrollView.Movement.Horizontal:
			Vector3 item_pos = item.tran.localPosition;
			distance = item_pos.x - center.x;
			break;
		case UIScrollView.Movement.Vertical:
			distance = item.tran.localPosition.y - center.y;
			break;
		}
		
		return distance;
	}
	
	/// <summary>
	/// Destory the specified item.
	/// </summary>
	/// <param name="item">Item.</param>
	protected void Destory(UIListItem item)
	{
		// Null is ignored. Index -1 marks the item as unused. Callers that loop over mChildren go
		// backwards because this removes the item.
		if(item == null)
			return;

        item.gameObject.SetActive(false);
        item.gameObject.name = "cache";
		item.index = -1;

		if(mChildren.Contains(item))
		{
			mChildren.Remove(item);
		}
		mCache.Add(item);
	}
	
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>The instance.</returns>
	protected T GetInstance<T>() where T : UIListItem
	{
		// Pops the newest cached item. If that entry is null or not of type T, it is dropped and a
		// new copy is built from the template.
		T item = null;
		int cnt;
		if(mCache.Count > 0)
		{
			cnt = mCache.Count - 1;
			if(mCache[cnt] != null)
				item = mCache[cnt] as T;
			
			mCache.RemoveAt(cnt);
			if(item != null)
			{
				item.gameObject.SetActive(true);
				return item;
			}
		}
		
		// The template is inactive after Start, so the copy is activated explicitly and its local
		// transform is reset under the item parent.
		GameObject obj = Instantiate(mPrefabTem) as GameObject;
        obj.SetActive(true);
		Transform t = obj.transform;
		t.parent = mItemParent;
		t.localPosition = Vector3.zero;
		t.localEulerAngles = Vector3.zero;
		t.localScale = Vector3.one;
		
		item = obj.AddComponent<T>();
		item.isDynamicItemSize = dynamicItemSize;
        item.listView = this;
		
		return item;
	}

	/// <summary>
	/// Gets the total size.
	/// </summary>
	/// <returns>The total size.</returns>
	/// <param name="index">Index.</param>
	/// <param name="length">Length.</param>
	public Vector3 GetTotalSize(int index, int length = 0)
	{
		// Returns the span from entry index through the end of the range: the distance between the
		// first and last positions plus the last entry's size. A length of 0, or one that runs
		// past the data, extends to the last entry. Example: vertical, itemSize 100 and dataCount
		// 20 give y -2000.
		Vector3 ret = Vector3.zero;
		int end = dataCount;
		if(length > 0 && (index + length) < dataCount)
		{
			end = index + length;
		}

		Vector3 index_pos = GetPosition(index);
		Vector3 back_pos = GetPosition(end - 1);

		ret = back_pos - index_pos;
		
		if(mScrollView.movement == UIScrollView.Movement.Horizontal)
		{
			if(dynamicItemSize)
			{
				if(onGetItemSize != null)
				{
					ret.x += onGetItemSize(end - 1);
				}
				else
				{
					ret.x += itemWidth;
				}
	
			}
			else
			{
				ret.x += (mRowCount <= 0) ? 0 : itemWidth;
			}
		}
		else if(mScrollView.movement == UIScrollView.Movement.Vertical)
		{
			if(dynamicItemSize)
			{
				if(onGetItemSize != null)
				{
					ret.y -= onGetItemSize(end - 1);
				}
				else
				{
					ret.y -= itemSize;

				}
			}
			else
			{
				ret.y -= (mRowCount <= 0) ? 0 : itemSize;
			}
		}

		return ret;
	}
	
	/// <summary>
	/// Gets the child instance count.
	/// </summary>
	/// <returns>The child instance count.</returns>
	public int GetChildInstanceCount()
	{
		return mChildren.Count;
	}

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>The instance.</returns>
	/// <param name="index">Index.</param>
	public T GetInstance<T>(int index) where T : UIListItem
	{
		// Returns the instance now showing index as T, or null when that entry has no instance or
		// is of another type.
		if(index < 0 || mChildren.Count <= 0)
			return null;

		for(int i = 0; i < mChildren.Count; i++)
		{
			if(mChildren[i] == null)
				continue;

			if(mChildren[i].index == index)
			{
				return mChildren[i] as T;
			}
		}
		
		return null;
	}

	/// <summary>
	/// Move the specified num.
	/// </summary>
	/// <param name="num">Number.</param>
	public void Move(int num)
	{
		// Scrolls by num entries. A move that would pass the first or last entry becomes
		// MoveToStart or MoveToEnd.
		int min_index = GetMinInstanceIndex ();

        if (min_index + num <= 0) // 当前的listview图标最小index + 移动参数 
		{
			MoveToStart();
			return;
		}
		
		int max_index = GetMaxInstanceIndex();
		if (max_index >= dataCount - num) 
		{
			MoveToEnd();
			return;
		}
		
		Vector2 co = Vector2.zero;
		if (mScrollView.movement == UIScrollView.Movement.Horizontal) {
			co += new Vector2(num * itemWidth, 0);
		}
		else if (mScrollView.movement == UIScrollView.Movement.Vertical) {
			// The vertical step is num times itemSize.
			co -= new Vector2(0, num * itemSize);
		}
		
		// The transform and the clip offset move by the same amount in opposite directions, so the
		// content stays in register with the panel.
		mTran.localPosition -= new Vector3(co.x, co.y, 0);
		SpringPanel.Begin(gameObject, mTran.localPosition, 0);
		//clip区域偏移
		mPanel.clipOffset += co;
		//update data
		min_index += num;
		max_index += num;
		
		// Instances outside the shifted window get new indexes counting down from its top.
		// Example: num 3 and sorted instances 5..14 turn 5, 6 and 7 into 17, 16 and 15.
		for (int i = mChildren.Count; i > 0; i--) {
			UIListItem item = mChildren [i - 1];
			if (item == null)
				continue;
			
			if (item.index >= min_index && item.index <= max_index)
				continue;
			
			item.index = max_index - (i - 1);
			item.tran.localPosition = GetPosition (item.index);
		}
	}

	/// <summary>
	/// To the right distance.
	/// </summary>
	/// <returns>The right distance.</returns>
	/// <param name="wordPos">Word position.</param>
	public int ToRightDistance(Vector3 wordPos)
	{
		if(mPanel == null)
			return 0;
		
		// Converts a world point into list space and returns its floored horizontal distance to
		// the panel's right edge; the result is negative past that edge.
		Vector3 localPos = mTran.InverseTransformPoint(wordPos);
		//四个角落
		return Mathf.FloorToInt(mPanel.localCorners[2].x - localPos.x);
	}

	/// <summary>
	/// Use By GridScrollItem Click In mToggleGroup to Set item numSelect ChangeToFront/ChangeToBack
	/// Sets the select by index.
	/// </summary>
	/// <param name="index">Index.</param>
	public void SetSelectByIndex(int index)
	{
		// Every instance records the selected data index, and only the instance currently showing
		// it is marked selected.
		for(int i = 0; i < mChildren.Count; i++)
		{
			if(mChildren[i] == null)
				continue;
			
			mChildren[i].mSelectIndex = index;
			if(mChildren[i].index == index)
			{
				mChildren[i].SetSelect(true);
			}
			else
			{
				mChildren[i].SetSelect(false);
			}
		}
	}


	/// <summary>
	/// 外部调用此函数后通知Item内容(由于无法区分index位置,只能一次更新)
	/// </summary>
	/// <description>
	/// 外部调用此函数后通知GridScrollItem内容(由于无法区分index位置,只能一次更新)
	/// </description>
	public void ChangeAllItem()
	{
		// Refreshes each instance's content in place without changing any index.
		for(int i = 0; i < mChildren.Count; i++)
		{
			if(mChildren[i] == null)
				continue;
			
			mChildren[i].OnInitItem();
		}
	}

    /// <summary>
    /// Returns a new list, so changing it leaves mChildren untouched.
    /// </summary>
    public List<T> GetInstanceList<T>() where T : UIListItem 
    {
        // Collects every pooled item that is of type T.
        List<T> list = new List<T>();
        for (int i = 0; i < mChildren.Count; i++)
        {
            T t = mChildren[i] as T;
            if (t != null)
                list.Add(t);
        }
        return list;
    }
}
