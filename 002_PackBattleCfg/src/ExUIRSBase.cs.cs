/*
 * Base component for one piece of rich text placed as a GameObject under an ExUIRichLabel.
 * Assigning richNode caches the node's event, style and font info, builds an interaction collider
 * when the label asks for one, and then runs the OnRichNodeChange hook for subclasses. Presses run
 * the element's down and up visuals and send the node's event to
 * ExUIRichCommon.RichEventClickHandler on release. Each press is also mirrored onto every element
 * the label reports for the same event. Clear readies an instance for reuse from a cache, while
 * Free runs on destroy and also drops the label.
 */
using System.Collections.Generic;

using UnityEngine;

	/// <summary>
	/// 富文本内容基类
	/// </summary>
	public abstract class ExUIRSBase : MonoBehaviour {

		/// <summary>
		/// 所属ExUIRichText组件
		/// </summary>
		public ExUIRichLabel mRichLabel;
		/// <summary>
		/// 该对象从属abel节点
		/// </summary>
		protected ExUIRichTextNode mRichNode;
		/// <summary>
		/// 事件属性
		/// </summary>
		protected ExUIRichEvent mEvent;
		/// <summary>
		/// 样式情况
		/// </summary>
		protected ExUIRichStyle mStyle;
		/// <summary>
		/// 字体属性情况信息
		/// </summary>
		protected ExUIRichFont mFontColorInfo;

		protected ExUIDragPanelContents mContents;
		//ExUIRichTextNode从属节点属性
		public ExUIRichTextNode richNode{ 
			get{
				return mRichNode;
			}
			set{
				// Only a different node triggers the refresh, so reassigning the same node does
				// nothing. mRichLabel must be set before this, since SetBoxCollider returns early
				// without it. The transform scale must already be final, because the collider size
				// is divided by it.
				if (mRichNode != value) {
					mRichNode = value;
					mEvent = mRichNode.mEventInfo;
					mStyle = mRichNode.mStyleInfo;
					mFontColorInfo = mRichNode.mFontInfo;
					SetBoxCollider ();
					OnRichNodeChange ();
				}
			}
		}
		//返回该对象基类类型
		public abstract RSType GetRSType();
		/// <summary>
		/// Shared scratch vector for all instances, reused in Clear instead of allocating a new
		/// one.
		/// </summary>
		protected static Vector3 tmpVec3 = Vector3.zero;
        void OnDestroy()
        {
            OnExUIRSDestroy();
        }

		protected virtual void OnExUIRSDestroy()
		{
			Free ();
		}

		/// <summary>
		/// Unlike Clear, this also drops mRichLabel and leaves the transform and any collider
		/// untouched.
		/// </summary>
		public void Free()
		{
			mRichLabel = null;
			mRichNode = null;
			mEvent = null;
			mStyle = null;
			mFontColorInfo = null;
			mContents = null;

		}
		// Use this for initialization
		void Start () {
			
		}
	
		// Update is called once per frame
		void Update () {
			
		}
		/// <summary>
		/// 清理数据,用于缓存对象,避免destroy
		/// </summary>
		public virtual void Clear()
		{
			mRichNode = null;
			mEvent = null;
			mStyle = null;
			mFontColorInfo = null;
			mContents = null;
			// Position goes to the origin and scale to zero, so the cached element is not visible
			// while it waits for reuse.
			tmpVec3.Set(0,0,0);
			transform.localPosition = tmpVec3;
			tmpVec3.Set(0,0,0);
			transform.localScale = tmpVec3;
			// The collider added by SetBoxCollider is removed, so a reused instance only gets one
			// again if its new node needs it.
			BoxCollider col = this.gameObject.GetComponent<BoxCollider>();
			if(col != null)
			{
				NGUITools.DestroyImmediate(col);
			}


		}
		/// <summary>
		/// 得到the state of mouse.
		/// </summary>
		/// <param name="isPressed">If set to <c>true</c> pressed.</param>
		protected void OnPress(bool isPressed)
		{

			if (isPressed) {
				OnMouseDown ();
			}
			else {
			
				// Release runs the visual up state first, then fires the click with the node's
				// event id and parameter. Nothing fires when the node has no event.
				OnMouseUp ();
				//执行事件
				if (mEvent != null && ExUIRichCommon.RichEventClickHandler != null) {
					ExUIRichCommon.RichEventClickHandler (mEvent.mEventID, mEvent.mAcParam);
				}
			}
				//一拖多
			if (mRichLabel != null && mRichNode != null) {
				// Every element the label lists for this event gets the same down or up call, so
				// all pieces of one link change their look together.
				List<ExUIRSBase> list = mRichLabel.GetRSListAtEvent (mRichNode.mEventInfo);
				for (int i = 0; i < list.Count; i++) {
					ExUIRSBase child = list [i];
					if (child == null)
						continue;
					if (isPressed) {
						child.OnMouseDown ();
					} else {
						child.OnMouseUp ();
					}
				}

			
			}

		}

		public virtual void SetAlpha(float alpha)
		{
		}
		/// <summary>
		/// 富文本元素按下执行
		/// </summary>
		public virtual void OnMouseDown()
		{
		}
		//鼠标抬起 模拟按钮效果
		public virtual void OnMouseUp()
		{
		}

		protected virtual void OnRichNodeChange()
		{
		}
		/// <summary>
		/// 设置mouseover
		/// </summary>
		/// <param name="isHover">If set to <c>true</c> is hover.</param>
		public virtual void SetHover(bool isHover)
		{
		}

		protected virtual void UpdateDepth()
		{
			
		}
		/// <summary>
		/// 设置区域
		/// </summary>
		protected void SetBoxCollider()
		{
			//有交互才加boxCollider
			if (mRichLabel == null || !mRichLabel.hasCollider || mRichNode == null)
				return;
			
			//更新depth
			if((mStyle != null && mStyle.IsMulitiState()) || mEvent != null)
			{
				// A collider is built only when the style has several states or the node carries
				// an event. UpdateDepth runs first so subclasses can adjust draw depth.
				UpdateDepth();
				NGUITools.AddWidgetCollider(gameObject);
				Vector3 center = new Vector3(0,0,0);
				Vector3 size = new Vector3(0,0,1);
				// Values are divided by scale so the box matches the node's pixel size and extends
				// right and down from the pivot. Example: a 100x20 node at scale 2 gives center
				// (25,-5) and size (50,10).
				center.x = mRichNode.mNodeWidth/ (2 * transform.localScale.x);
				center.y = -mRichNode.mNodeHeight/(2 * transform.localScale.y);
                size.x = mRichNode.mNodeWidth / transform.localScale.x;
                size.y = mRichNode.mNodeHeight / transform.localScale.y;


				BoxCollider col = this.gameObject.GetComponent<BoxCollider>();
				if(col != null)
				{
					col.center = center;
					col.size = size;
				}
				if (mRichLabel.mDraggablePanel != null) {

					// An existing drag-contents component is reused rather than added twice, and
					// either way it is pointed at the label's draggable panel.
					mContents = this.gameObject.GetComponent<ExUIDragPanelContents>();
					if(mContents != null)
					{
						mContents.draggablePanel = mRichLabel.mDraggablePanel;
					}else
					{
						mContents = this.gameObject.AddComponent<ExUIDragPanelContents>();
						mContents.draggablePanel = mRichLabel.mDraggablePanel;
					}

				}
			}
		}
	}
