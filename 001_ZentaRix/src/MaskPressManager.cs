/*
 * Filters UI presses while a guided focus is active by answering UICamera's onCanPress hook. Codes
 * 1, 2 and 3 route to CanPress, CheckCanPress and CheckCanDragEnd. Each one decides by raycasting
 * from the mouse through UICamera.currentCamera and checking whether a collider of the current
 * focus or drag object was hit. All state is static, so game code sets the focus object, drag
 * object, callbacks and flags directly. A successful drag end unlocks focus so CheckCanPress can
 * then end it.
 */
using UnityEngine;

class MaskPressManager : MonoBehaviour
{
	public static GameObject mFocusGameObj = null;
	/// <summary>
	/// Objects that CanPress lets through without the raycast check while focus is forced;
	/// AddSkipObj keeps it free of duplicates.
	/// </summary>
	private static BetterList<GameObject>mSkipObjs = new BetterList<GameObject> ();
	public static bool mForcefocus = false;
	public static OnFocusEnd mFocusEnd;
	public static OnFocusEnd mDragEnd;
	public static OnFocusClick mFocusClick;
	public static bool mRecordClick = false;
	private static GameObject mLastClickObj = null;
	public static string mRecordStr = string.Empty;
	public static GameObject mDragGameObj = null;
	/// <summary>
	/// While true, CheckCanPress does nothing; CheckCanDragEnd sets it false.
	/// </summary>
	public static bool mIsLockFocusObj = true;
	
	public delegate void OnFocusEnd ();
	public delegate void OnFocusClick ();
	public delegate void OnDragEnd ();
	void Start ()
	{
		UICamera uiMgr = gameObject.GetComponent<UICamera> ();
		if (uiMgr != null) {
			uiMgr.onCanPress = CanPress;
		}
	}
	bool CanPress (int code, GameObject currentObj)
	{
		// Codes other than 1, 2 and 3 return true.
		switch (code) {
		case 1:		
			return CanPress (currentObj);
		case 2:			
			return CheckCanPress (currentObj);
		case 3:			
			return CheckCanDragEnd(currentObj);
		}
		return true;
	}
	
	public static bool CanPress (GameObject currentObj)
	{
		// While recording, appends the pressed object's path as a new line, built up to but not
		// including "UI Root": Btn under Panel under UI Root gives Panel/Btn.
		if (mRecordClick && currentObj!=mLastClickObj && currentObj!=null) {
			string nodePath=currentObj.name;
			for (UnityEngine.Transform p=currentObj.transform.parent;p!= null; p=p.parent) {
				if(p.name.Equals("UI Root"))
					break;
				nodePath=p.name+"/"+nodePath;
			}	
			mRecordStr=mRecordStr+"\r\n"+nodePath;
		}	
		
		// Returns true only when focus is forced, a focus object is set, the pressed object is
		// neither it nor a skip object, and the ray hits no collider of the focus object;
		// otherwise false.
		if (mFocusGameObj != null && mFocusGameObj != currentObj && mSkipObjs.Contains (currentObj) == false && mForcefocus==true) {		
			Ray ray = UICamera.currentCamera.ScreenPointToRay (Input.mousePosition);
			RaycastHit[] rayObj = Physics.RaycastAll (ray, float.PositiveInfinity);
			bool ret=false;
			for (int i=0; i<rayObj.Length; ++i) {
				RaycastHit hit = rayObj [i];
				if (hit.collider != null && hit.collider.gameObject == mFocusGameObj) {
					ret=true;					
				}
			}
			if (ret==false) {
				return true;
			}					
		}
		return false;
	}
	
	public static bool CheckCanPress (GameObject currentObj)
	{		
		// When not forced, focus ends at once. When forced, a ray hit on the focus object fires
		// mFocusEnd once and clears focus only if that callback existed; a miss calls mFocusClick,
		// which stays set.
		if (mIsLockFocusObj == false && mFocusGameObj != null) {
			if (mForcefocus == false) {
				if (mFocusEnd != null) {
					mFocusEnd ();
					mFocusEnd = null;
				}
				mFocusGameObj = null;
				return true;
			} else {
				Ray ray = UICamera.currentCamera.ScreenPointToRay (Input.mousePosition);
				RaycastHit[] rayObj = Physics.RaycastAll (ray, float.PositiveInfinity);
				bool ret = false;
				for (int i=0; i<rayObj.Length; ++i) {
					RaycastHit hit = rayObj [i];
					if (hit.collider != null && hit.collider.gameObject == mFocusGameObj) {
						ret = true;					
					}
				}
				if (ret == true) {
					
					if (mFocusEnd != null) {
						mFocusEnd ();
						mFocusEnd = null;
						mFocusGameObj = null;
					}
					return true; 
				} else {
					if (mFocusClick != null) {
						mFocusClick ();
					}
				}
			}			
		} 
		return false;
	}
	public static bool  CheckCanDragEnd (GameObject currentObj)
	{
		if (mDragGameObj != null) {	
			Ray ray = UICamera.currentCamera.ScreenPointToRay (Input.mousePosition);
			RaycastHit[] rayObj = Physics.RaycastAll (ray, float.PositiveInfinity);
			bool ret = false;
			for (int i=0; i<rayObj.Length; ++i) {
				RaycastHit hit = rayObj [i];
				if (hit.collider != null && hit.collider.gameObject == mDragGameObj) {
					ret = true;					
				}
			}
			// Hitting the drag target fires mDragEnd once, clears the target and unlocks focus for
			// CheckCanPress.
			if (ret == true) {
				if (mDragEnd != null) {
					mDragEnd ();
					mDragEnd = null;
				}
				mDragGameObj = null;
				mIsLockFocusObj = false;
				return true;
			}
		}

		
		return false;
	}

	
	/// <summary>
	/// Returns true for an object already present as well as for a new one; false only for null.
	/// </summary>
	public static bool AddSkipObj (GameObject obj)
	{
		if (mSkipObjs == null || obj == null) {
			return false;
		}
		if (mSkipObjs.Contains (obj) == false) {
			mSkipObjs.Add (obj);
		}
		return true;
	}

	
	public static bool RemoveSkipObj (GameObject obj)
	{
		if (mSkipObjs == null || obj == null) {
			return false;
		}
		if (mSkipObjs.Contains (obj) == true) {
			mSkipObjs.Remove (obj);
		}
		return true;
	}
}
