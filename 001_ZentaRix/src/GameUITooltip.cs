/*
 * Shows text and item tooltips by cloning a hidden template under a window transform, one clone
 * per show call, filling the clone's rich label and sizing its background from the laid-out lines.
 * Static entry points reach the singleton set in Awake and do nothing when it is null. Each clone
 * rebinds the label, frame and background fields, so SetText or SetELabelText must run before
 * SetTopRightText and ShowWindow. Compare views place later clones beside the first one, using the
 * screen position and width that SetTooltipPos recorded. ShowWindow opens the panel and subscribes
 * to touch-down; the next touch inside the viewport closes it, while HideTooltip destroys every
 * clone.
 */
using System.Text;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GameUITooltip : GameUIPanelBase {
	/// <summary>
	/// Snapshot of the first tooltip's anchor screen position and size, written by SetTooltipPos
	/// and read by the compare layouts to decide which side later clones go on.
	/// </summary>
	private class FirstTipInfo
	{
		public Vector3 screenPos;
		public Vector3 size;
		public GameObject toolTipObj;
	}

	private static GameUITooltip mInstance = null;

	/// <summary>
	/// One shared builder for every instance, reset to length zero before each use in ShowCmpText.
	/// </summary>
	private static StringBuilderEx S_SB;
	/// <summary>
	/// Localized header text that ShowCmpText puts above compared item text.
	/// </summary>
	private static string S_CurEquipStr;

	public Camera uiCamera = null;
	public ExUIRichLabel	mUIRichLabel = null;
	public UISlicedSprite	mBackground = null;
	public ExUIRichLabel	mUIRichLabelTopRight = null;
	public UISlicedSprite	mEquipIconFrame = null;

	private Transform	mTrans = null;
	/// <summary>
	/// Scratch position, overwritten by each positioning pass.
	/// </summary>
	private Vector3		mPos;
	/// <summary>
	/// Starts as the window's local scale; SetText and SetELabelText overwrite it with the newest
	/// tooltip's background size, which the placement checks compare against.
	/// </summary>
	private Vector3		mSize;
	private Vector3		mCacheVec3;

	/// <summary>
	/// Template that every tooltip is cloned from; it is kept inactive.
	/// </summary>
	private GameObject 	mTooltipObj = null;
	private GameObject 	mTooltipObjClone = null;
	/// <summary>
	/// Clones in creation order, so index 0 is the oldest tooltip on screen.
	/// </summary>
	private List<GameObject> mCloneObjList = null;

	private GameObject mMask = null;

	private FirstTipInfo mFirstTipInfo = null;
	private float mAllTipWidth = 0f;

	/// <summary>
	/// Maps item class to the sprite name of the icon frame; it is filled in Awake with one entry
	/// for each enum value 0 to 6.
	/// </summary>
	private Dictionary<Common.TItemClass, string> mFrameIndexNameMap = null;

	/// <summary>
	/// Set in Awake and cleared in OnRemove, so callers must handle null.
	/// </summary>
	public static GameUITooltip Instance {
		get {
			return mInstance;
		}
	}

	void Awake()
	{
		S_SB = new StringBuilderEx();
		mCloneObjList = new List<GameObject>();
		mFirstTipInfo = new FirstTipInfo();
		mFrameIndexNameMap = new Dictionary<Common.TItemClass, string>();

		mInstance = this;

		// Caches the window's starting local position and scale, so mSize has a value before any
		// text has been measured.
		uiCamera	= UICamera.currentCamera;
		mTrans	= (ObjectCommon.GetChild (gameObject, "Anchor/Window", false).transform) as Transform;
		mPos	= mTrans.localPosition;
		mSize	= mTrans.localScale;
		mTooltipObj = ObjectCommon.GetChild (gameObject, "Anchor/Window/ob", false);

		string str = string.Empty;
		// Classes without their own frame sprite get "none"; Orange, Shen and Sheng share one
		// sprite.
		for (int i = 0; i < 7; i++)
		{
			switch ( (Common.TItemClass)i )
			{
				case Common.TItemClass.Green:
					str = "pinzhi_lv";
					break;
				case Common.TItemClass.Blue:
					str = "pinzhi_lan";
					break;
				case Common.TItemClass.Purple:
					str = "pinzhi_zi";
					break;
				case Common.TItemClass.Orange:
				case Common.TItemClass.Shen:
				case Common.TItemClass.Sheng:
					str = "pinzhi_jin";
					break;
				default:
					str = "none";
					break;
			}

			mFrameIndexNameMap.Add((Common.TItemClass)i, str);
		}

		S_CurEquipStr = GalsaTix.StringManagerParser.instance ().GetStaticStringVal ("CurrentEquip");

		if (mTooltipObj != null)
		{
			mTooltipObj.SetActive(false);
		}

		// The mask gets a BoxCollider and a z of -60, placing it in front of UI at depth 0; it
		// stays hidden until ShowWindow turns it on.
		mMask = ObjectCommon.GetChild(gameObject, "Anchor/mask", false);
		ObjectCommon.SetObjActive(mMask, false);
		if(mMask != null)
		{
			mMask.AddComponent<BoxCollider>();
			Vector3 localPosition = new Vector3(0, 0, -60);
			mMask.transform.localPosition = localPosition;
		}

		HideTooltip();
	}

	public override void OnClose()
	{
		EasyTouch.On_TouchDown -= On_TouchDown;
	}

	public override void OnShow (object showParam = null)
	{

	}

	public override void OnRemove()
	{
		EasyTouch.On_TouchDown -= On_TouchDown;
		S_SB.Length = 0;
		S_SB = null;

		S_CurEquipStr 			= null;

		uiCamera 				= null;
		mUIRichLabel 			= null;
		mBackground  			= null;
		mUIRichLabelTopRight	= null;
		mEquipIconFrame			= null;
		mTrans 					= null;
		mTooltipObj 			= null;
		mTooltipObjClone		= null;
		mCloneObjList			= null;
		mFirstTipInfo			= null;
		mFrameIndexNameMap		= null;

		mInstance 				= null;
	}

	/// <summary>
	/// Each call adds a clone and points the four widget fields at that clone's children, so
	/// earlier clones keep their content but can no longer be edited through these fields.
	/// </summary>
	private void InitCloneGameObject()
	{
		mTooltipObjClone 	 = NGUITools.AddChild(mTrans.gameObject, mTooltipObj);
		mCloneObjList.Add(mTooltipObjClone);
		
		mUIRichLabel 		 = ObjectCommon.GetChildRichLabel(mTooltipObjClone, "rl1");
		mUIRichLabelTopRight = ObjectCommon.GetChildRichLabel(mTooltipObjClone, "rl2");
		mEquipIconFrame 	 = ObjectCommon.GetChildUISlicedSprite(mTooltipObjClone, "ss1");
		mBackground 		 = ObjectCommon.GetChildUISlicedSprite(mTooltipObjClone, "ss2");
	}

	private void ShowWindow(Common.TItemClass itemClass = Common.TItemClass.White, bool isShowMask = true)
	{
		if (mTooltipObjClone != null)
		{
			mTooltipObjClone.SetActive(true);
		}

		if (mEquipIconFrame != null && mEquipIconFrame.gameObject != null)
		{
			if (mUIRichLabel != null && mFrameIndexNameMap.ContainsKey(itemClass))
			{
				//设置边框位置
				ExUIRichLineList lineLst = mUIRichLabel.GetRichLineList();
				mCacheVec3 = mUIRichLabel.transform.localPosition;
				mCacheVec3.y -= (float)lineLst.GetHeight(0, 2);
				mCacheVec3.z -= 2;
				mEquipIconFrame.transform.localPosition = mCacheVec3;

				mEquipIconFrame.spriteName = mFrameIndexNameMap[itemClass];
				mCacheVec3 = mEquipIconFrame.transform.localScale;
				mCacheVec3.x = PkgSetting.UIIconSize.x;
				mCacheVec3.y = PkgSetting.UIIconSize.y;
				mEquipIconFrame.transform.localScale = mCacheVec3;
			}
			else
			{
				mEquipIconFrame.spriteName = "none";
			}
		}

		GameUIManager.instance.ShowWindow("tooltips_panel");
		ObjectCommon.SetObjActive (mMask, isShowMask);

		// Removing the handler before adding it keeps repeated shows from registering it more than
		// once.
		EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchDown += On_TouchDown;
	}

	void On_TouchDown(Gesture gesture)
	{
		if (gameObject == null || !gameObject.activeSelf)
		{
			return ;
		}
		
		if (gesture == null || UICamera.currentCamera == null || UICamera.eventHandler == null)
		{
			return ;
		}
		
		Vector2 pos = gesture.position;
		RaycastHit hit;
		
		Vector3 screenPoint = UICamera.currentCamera.ScreenToViewportPoint(pos);
		
		// Touches outside the camera's viewport rectangle are ignored and leave the tooltip open.
		if (screenPoint.x < 0.0f || screenPoint.x > 1.0f || screenPoint.y < 0.0f || screenPoint.y > 1.0f)
		{
			return;
		}
		
		Camera cam      = UICamera.currentCamera;
		UICamera evt    = UICamera.eventHandler;
		Ray ray         = cam.ScreenPointToRay(pos);
		int mask        = cam.cullingMask & (int)evt.eventReceiverMask;
		float dist      = (evt.rangeDistance > 0f) ? evt.rangeDistance : cam.farClipPlane - cam.nearClipPlane;
		
		UnityEngine.Physics.Raycast(ray, out hit, dist, mask);
		
		if (mTrans == null)
		{
			return;
		}
		
		// Any other touch, on the tooltip or elsewhere, closes the panel through the window
		// manager.
		GameUIManager.instance.CloseWindowToRollback("tooltips_panel");

		
	}

	private void HideTooltip()
	{	
		if(mUIRichLabelTopRight != null)
		{
			mUIRichLabelTopRight.text = string.Empty;
		}

		if (mCloneObjList != null)
		{
			// Destroys the clones from the end of the list, then empties it, so the next clone
			// becomes index 0.
			for (int i = mCloneObjList.Count - 1; i >= 0; i--)
			{
				GameObject obj = mCloneObjList[i];

				if (obj != null)
				{
					Destroy(obj);
					mCloneObjList[i] = null;
				}
			}
			mCloneObjList.Clear();
		}

		mAllTipWidth = 0f;
	}

	public static void HideUITooltip()
	{
		if (mInstance != null)
		{
			mInstance.HideTooltip();
		}
	}

	private void HideTopRightLabel()
	{
		if(mUIRichLabelTopRight != null)
		{
			mUIRichLabelTopRight.text = string.Empty;
		}
	}

	/// <summary>
	/// Runs as a coroutine. It places the window beside the hovered button, or at the last event
	/// position when no ExUIButton is found, and then waits a frame before moving and another
	/// before snapping. It reads mSize, so SetText must have measured the new tooltip before it
	/// starts.
	/// </summary>
	IEnumerator SetTooltipPos(GameObject hoveredObj = null)
	{
		uiCamera	= UICamera.currentCamera;

		if(uiCamera != null){
			Vector3 targetPosition 	= Vector3.zero;

			if(hoveredObj == null){
				hoveredObj = UICamera.selectedObject;
			}

			Vector3 hoverBtnScreenPosition = Vector3.zero;
			Vector2 hoberBtnHalfSize = Vector2.zero;

			// The button's half size lets the tooltip sit at the button's edge. Without a button
			// the half size stays zero, and the tooltip anchors on the event point itself.
			if (HasExBtn(hoveredObj))
			{
				var    hoverBtn = hoveredObj.GetComponent<ExUIButton>();

				hoberBtnHalfSize.x = hoverBtn.size.x / 2.0f;
				hoberBtnHalfSize.y = hoverBtn.size.y / 2.0f;

				hoverBtnScreenPosition = uiCamera.WorldToScreenPoint(hoveredObj.transform.position);
			}
			else
			{
				hoverBtnScreenPosition = (Vector3)UICamera.lastEventPosition;
			}
			
			// Example: a 1280-wide screen, a button centred at x 1000 with half width 50, and a
			// tooltip 300 wide leave 1280-1000-50 = 230 pixels on the right. That is less than
			// 300, so the tooltip goes to the left edge at x 950.
			if (CanPlaceRight(hoverBtnScreenPosition, hoberBtnHalfSize))
			{
				targetPosition.x = hoverBtnScreenPosition.x + hoberBtnHalfSize.x;
			}
			else
			{
				targetPosition.x = hoverBtnScreenPosition.x - hoberBtnHalfSize.x;
			}

			if (CanPlaceDown(hoverBtnScreenPosition, hoberBtnHalfSize))
			{
				targetPosition.y = hoverBtnScreenPosition.y + hoberBtnHalfSize.y;
			}
			else
			{
				targetPosition.y = hoverBtnScreenPosition.y - hoberBtnHalfSize.y;
			}

			// Recorded here so ShowCmpText and ShowDoubleCmpText can lay out later clones relative
			// to this first tooltip.
			mFirstTipInfo.screenPos = hoverBtnScreenPosition;
			mFirstTipInfo.size = mSize;
			mFirstTipInfo.toolTipObj = mTooltipObjClone;
			
			yield return 0;
			
			mTrans.position = uiCamera.ScreenToWorldPoint(targetPosition);
					
			yield return 0;

			// Snaps local x and y to whole units and moves the window to the front-most UI depth.
			mPos = mTrans.localPosition;
			mPos.x	= Mathf.Round(mPos.x);
			mPos.y	= Mathf.Round(mPos.y);
			mPos.z	= PkgSetting.UIMaxZValue;
			mTrans.localPosition = mPos;
		}
		else
		{
			// Without a UI camera, it clamps the mouse position so the tooltip's width and height
			// fit on screen, then shifts the position to screen-centre coordinates.
			mPos = Input.mousePosition;

			if (mPos.x + mSize.x > Screen.width) mPos.x = Screen.width-mSize.x;
			if (mPos.y - mSize.y < 0f) mPos.y = mSize.y;

			// Convert to GUI space (0, 0) is the middle of the screen
			mPos.x -= Screen.width * 0.5f;
			mPos.y -= Screen.height * 0.5f;
		}
	}

	private bool CanPlaceDown(Vector3 hoverBtnScreenPosition, Vector2 hoberBtnHalfSize)
	{
		// Passes when the distance from the button's top edge to the bottom of the screen is at
		// least the tooltip height. Screen y grows upward.
		return (hoverBtnScreenPosition.y + hoberBtnHalfSize.y) >= mSize.y;
	}

	private bool HasExBtn(GameObject hoveredObj)
	{
		return hoveredObj != null && hoveredObj.GetComponent<ExUIButton>() != null && mTrans != null;
	}

	/// <summary>
	/// Measures the room between the button's right edge and the right side of the screen.
	/// </summary>
	private bool CanPlaceRight(Vector3 hoverBtnScreenPosition, Vector2 hoberBtnSize)
	{
		float screenWidth = (float)Screen.width;
		float remainedWidth = screenWidth - hoverBtnScreenPosition.x - hoberBtnSize.x;

		return remainedWidth >= mSize.x;
	}

	/// <summary>
	/// Moves the newest clone one first-tooltip width to the left of the window origin if the first
	/// tooltip's screen x is at least that wide; otherwise it moves it one width right. Example:
	/// screen x 400 and width 300 give local x -300.
	/// </summary>
	private void SetCompareTooltipsPos()
	{
		if (uiCamera == null || mTooltipObjClone == null)
		{
			return ;
		}
		
		float tipWidth = mFirstTipInfo.size.x;

		Vector3 cloneTipPos = mTooltipObjClone.transform.localPosition;
		
		if (mFirstTipInfo.screenPos.x >= mSize.x)
		{
			cloneTipPos.x = Mathf.Round(-1 * tipWidth);
		}
		else
		{
			cloneTipPos.x = Mathf.Round(tipWidth);
		}

		mTooltipObjClone.transform.localPosition = cloneTipPos;
	}

	/// <summary>
	/// Needs three clones: the first tooltip plus two compare tooltips. With width 300, a
	/// first-tooltip screen x of 700 (at least 600) puts clones 1 and 2 at -300 and -600 and leaves
	/// clone 0 in place. A screen x of 500 shifts everything right, putting clone 0 at 300, clone 1
	/// at 0 and clone 2 at -300.
	/// </summary>
	private void SetDoubleTooltipPos()
	{
		if (uiCamera == null || mTrans == null || mCloneObjList.Count < 3)
		{
			return ;
		}
		
		float tipWidth = mSize.x;
		
		Vector3 rootPos = mCloneObjList[0].transform.localPosition;
		Vector3 rChildPos = mCloneObjList[1].transform.localPosition;
		Vector3 lChildPos = mCloneObjList[2].transform.localPosition;

		
		if (mFirstTipInfo.screenPos.x >= 2*mSize.x)
		{
			mCloneObjList[1].transform.localPosition = (new Vector3(Mathf.Round(-1 * tipWidth), rChildPos.y, rChildPos.z));
			mCloneObjList[2].transform.localPosition = (new Vector3(Mathf.Round(-2 * tipWidth), lChildPos.y, lChildPos.z));
		}
		else
		{
			mCloneObjList[2].transform.localPosition = (new Vector3(Mathf.Round(-1 * tipWidth), lChildPos.y,  lChildPos.z));
			mCloneObjList[1].transform.localPosition = (new Vector3(Mathf.Round(0), rChildPos.y, rChildPos.z));
			mCloneObjList[0].transform.localPosition = (new Vector3(Mathf.Round(1 * tipWidth), rootPos.y, rootPos.z));
		}
	}

	private void SetText(string tooltipText, bool maxWidth = true)
	{
		// A clone is created even for empty text, so callers that skip display still add an entry
		// to the clone list.
		InitCloneGameObject();

		if (mUIRichLabel != null && !String.IsNullOrEmpty(tooltipText))

		{
			mUIRichLabel.text = tooltipText;

			ExUIRichLineList lineLst = mUIRichLabel.GetRichLineList();
			
			if (mBackground != null)
			{
				Transform   background  	= mBackground.transform;
				Transform 	uiRichTrans	= mUIRichLabel.transform;
				Vector3     textOffset      = uiRichTrans.localPosition;
				uint		lineCount		= (uint)lineLst.GetLineCount();
				
				//这要用(int)(lineCount-1)，因为不是最后一行，还要加间距
				int lineHeight = lineLst.GetHeight(0, (int)(lineCount-1));
				
				mSize.y = lineHeight + mBackground.border.y + mBackground.border.w +
					(-textOffset.y - mBackground.border.y) * 2;

				// With maxWidth the background spans the label's wrap width; otherwise it spans
				// the widest shown line. Example: width 200, borders 10 and 10, label x 16 give
				// 200 + 20 + 2*6 = 232.
				if (maxWidth)
				{
					mSize.x = mUIRichLabel.maxWidth + mBackground.border.x + mBackground.border.z
							+ (textOffset.x - mBackground.border.x) * 2;
				}
				else
				{
					mSize.x = mUIRichLabel.GetShowWidth() + mBackground.border.x + mBackground.border.z 
						+ (textOffset.x - mBackground.border.x) * 2;
				}
				mSize.z = 1;

				// The background is sized through its local scale, unlike SetELabelText, which
				// sets pixel width and height.
				background.localScale = mSize;

				mAllTipWidth += mSize.x;
			}
		}
	}
	
	private void SetTopRightText(string topRightText)
	{
		if(mUIRichLabelTopRight != null && !String.IsNullOrEmpty(topRightText))
		{
			mUIRichLabelTopRight.text = topRightText;

			ExUIRichLineList lineLst = mUIRichLabel.GetRichLineList();
			
			if (mBackground != null && mUIRichLabel != null && lineLst != null)
			{
				mCacheVec3 = mUIRichLabel.transform.localPosition;
				mCacheVec3.x = mCacheVec3.x*3.0f + PkgSetting.UIIconSize.x;
				mCacheVec3.y -= (float)lineLst.GetHeight(0, 2);
				mCacheVec3.z = -2;
				mUIRichLabelTopRight.transform.localPosition = mCacheVec3;
			}
		}
		else
		{
			HideTopRightLabel();
		}
	}

	/// <summary>
	/// Adds a tooltip without hiding earlier ones, so a compare tooltip can follow it. Window and
	/// mask are shown at once, while SetTooltipPos finishes placement two frames later.
	/// </summary>
	public static void ShowTextSimple(string tooltipText, bool maxWidth = true)
	{
		if (mInstance != null)
		{
			mInstance.SetText(tooltipText, maxWidth);
			
			if (!String.IsNullOrEmpty(tooltipText))
			{
				mInstance.StartCoroutine(mInstance.SetTooltipPos());
				mInstance.ShowWindow();
				mInstance.HideTopRightLabel();	
			}
			else
			{
				mInstance.HideTooltip();
			}
		}
	}
	
	/// <summary>
	/// Clears every earlier clone first. It does not run SetTooltipPos, so the window keeps its
	/// last position.
	/// </summary>
	public static void ShowTextEx(string tooltipText, string topRightText = "", Common.TItemClass itemClass = Common.TItemClass.White, GameObject hoverObject = null, bool isShowMask = true)
	{
		if (mInstance != null)
		{
			mInstance.HideTooltip();

			mInstance.SetText(tooltipText);
			mInstance.SetTopRightText(topRightText);
			if (!String.IsNullOrEmpty(tooltipText))
			{
				mInstance.ShowWindow(itemClass, isShowMask);
			}
			else
			{
				mInstance.HideTooltip();
			}
		}
	}

	/// <summary>
	/// Prepends the emphasized current-equipment header and adds a clone beside the tooltip already
	/// shown, with no reset of earlier clones.
	/// </summary>
	public static void ShowCmpText(string tooltipText, string topRightText = "", Common.TItemClass itemClass = Common.TItemClass.White)
	{
		if (mInstance != null)
		{
			S_SB.Length = 0;
			S_SB.AppendFormat("<S=TextEmphasized1>{0}</S>\n{1}", S_CurEquipStr, tooltipText);
			tooltipText = S_SB.ToString();

			mInstance.SetText(tooltipText);
			mInstance.SetTopRightText(topRightText);

			if (!String.IsNullOrEmpty(tooltipText))
			{
				mInstance.SetCompareTooltipsPos();				
				mInstance.ShowWindow(itemClass);
			}
		}
	}

	/// <summary>
	/// Each ShowCmpText call adds one clone. SetDoubleTooltipPos only rearranges them when a first
	/// tooltip is still open, giving three clones in total.
	/// </summary>
	public static void ShowDoubleCmpText(string text1, string text2, string text1TopRight = "", string text2TopRight = "", Common.TItemClass itemClass1 = Common.TItemClass.White, Common.TItemClass itemClass2 = Common.TItemClass.White)
	{
		if (mInstance != null)
		{
			ShowCmpText(text1, text1TopRight, itemClass1);
			ShowCmpText(text2, text2TopRight, itemClass2);
			mInstance.SetDoubleTooltipPos();
		}
	}

	private void SetELabelText(string tooltipText)
	{
		// Marks the label as having a collider so it takes touch events. It sizes the background
		// in pixels and clamps the window near the mouse.
		InitCloneGameObject();
		
		if (mUIRichLabel != null && !String.IsNullOrEmpty(tooltipText))
			
		{
			//设置“触发事件”
			mUIRichLabel.hasCollider = true;

			//设置显示文本
			mUIRichLabel.text = tooltipText;
			
			ExUIRichLineList lineLst = mUIRichLabel.GetRichLineList();
			
			if (mBackground != null && lineLst != null)
			{
				Transform 	uiRichTrans		= mUIRichLabel.transform;
				Vector3     textOffset      = uiRichTrans.localPosition;
				
				//这要用(int)(lineCount-1)，因为不是最后一行，还要加间距
				int lineHeight = lineLst.GetHeight(0, (int)(lineLst.GetLineCount() - 1));
				
				mSize.y = lineHeight + mBackground.border.y + mBackground.border.w +
					(-textOffset.y - mBackground.border.y) * 2;
				mSize.x = mUIRichLabel.GetShowWidth() + mBackground.border.x + mBackground.border.z 
					+ (textOffset.x - mBackground.border.x) * 2;
				mSize.z = 1;

				mBackground.width = (int)mSize.x;
				mBackground.height = (int)mSize.y;
			}

			mPos = UnityEngine.Input.mousePosition;
			
			if (uiCamera != null)
			{
				// Turns the mouse position into viewport fractions. f converts local units to
				// pixels, and vec is the tooltip size as a fraction of the screen. Example:
				// 1280x720, f = 1 and width 320 give vec.x 0.25, so a mouse at 0.86 is pulled back
				// to 0.75 to keep the right edge on screen.
				mPos.x = Mathf.Clamp01(mPos.x / Screen.width);
				mPos.y = Mathf.Clamp01(mPos.y / Screen.height);
				
				float size = (uiCamera.orthographicSize / mTrans.parent.lossyScale.y);
				float f = Screen.height * 0.5f / size;
				
				Vector2 vec = new Vector2(f * mSize.x / Screen.width, f * mSize.y / Screen.height);

				mPos.x = Mathf.Min(mPos.x, 1f - vec.x);
				// Keeps the y fraction at least the tooltip height, so the bottom edge stays on
				// screen.
				mPos.y = Mathf.Max(mPos.y, vec.y);
				
				mTrans.position = uiCamera.ViewportToWorldPoint(mPos);

				mPos = mTrans.localPosition;
				mPos.x	= Mathf.Round(mPos.x);
				mPos.y	= Mathf.Round(mPos.y);
				mPos.z = PkgSetting.UIMaxZValue;
				mTrans.localPosition = mPos;
			}
			else
			{
				if (mPos.x + mSize.x > Screen.width) mPos.x = Screen.width - mSize.x;
				if (mPos.y - mSize.y < 0f) mPos.y = mSize.y;
				
				// Convert to GUI space (0, 0) is the middle of the screen
				mPos.x -= Screen.width * 0.5f;
				mPos.y -= Screen.height * 0.5f;
				mPos.z = PkgSetting.UIMaxZValue;
			}
		}
	}

	/// <summary>
	/// Empty text is ignored. Otherwise it replaces every open tooltip with one placed at the
	/// mouse, using the UnKnown class for the frame.
	/// </summary>
	public static void ShowELabelTooltip(string tooltipText)
	{
		if (mInstance != null && !String.IsNullOrEmpty(tooltipText))
		{
			mInstance.HideTooltip();
			mInstance.HideTopRightLabel();
			mInstance.SetELabelText(tooltipText);
			mInstance.ShowWindow(Common.TItemClass.UnKnown);
		}
	}
}
