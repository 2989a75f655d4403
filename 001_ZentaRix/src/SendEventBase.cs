/*
 * A UnityEngine component that receives UI event messages by method name. OnClick and OnHover are
 * forwarded only when the inspector trigger matches, and only to a delegate installed with
 * SetDelegate, as a parameter list. Press, drag, drop and tooltip messages are relayed to the
 * parent GameObject under different method names through SendMessage, and a missing receiver there
 * is not an error.
 */
using UnityEngine;
using System.Collections.Generic;

public class SendEventBase : MonoBehaviour 
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnLeftClick,
		OnLeftDbclick,
		OnRightClick,
		OnRightDBclick,
	}
	
	public delegate void VoidDelegate(List<object> parameters);
	private VoidDelegate mDelegateFun;
	
	public Trigger trigger;
	/// <summary>
	/// Becomes true only through SetDelegate; disposalEvent requires this flag and a non-null
	/// delegate.
	/// </summary>
	public bool isDelegate = false;

	private float mLastClickTime = 0;
	private float mDBClickTime = 0.25f;
	private int mLastMouseID = -1;

	void OnDestroy()
	{
		mDelegateFun = null;
		isDelegate = false;
		mLastClickTime = 0;
		mDBClickTime = 0.25f;
		mLastMouseID = -1;
	}
	
	public void SetDelegate(VoidDelegate fun)
	{
		isDelegate = true;
		mDelegateFun = fun;
	}
	
	void Start()
	{
	}

	/// <summary>
	/// Single-click logic
	/// </summary>
	void Click(Trigger click)
	{
		// The list passed on is the object's name at index 0 and the Trigger value at index 1,
		// either OnLeftClick or OnRightClick.
		List<object> parameters = new List<object>();
		parameters.Add(gameObject.name);
		parameters.Add(click);
		disposalEvent(parameters);
	}

	/// <summary>
	/// Determines whether this instance is in interval the specified nButton.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is in interval the specified nButton; otherwise, <c>false</c>.
	/// </returns>
	/// <param name='nButton'>
	/// Mouse button index.
	/// </param>
	bool InInterval(int nButton)
	{		
		// First time is unknown
		if (mLastMouseID == -1)
		{
			return false;
		}
		if (nButton != mLastMouseID)
		{
			return false;
		}
		// Example: with mDBClickTime at 0.25, the same button pressed 0.2 s after mLastClickTime
		// is inside the interval; 0.3 s is not.
		if (((Time.time - mLastClickTime) <= mDBClickTime))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// When left click/right click
	/// </summary>
	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick)
		{
			// left click or right click
			int nButton = -1;
			// The left button is checked first. If neither button was released this frame, nothing
			// is sent.
			if (Input.GetMouseButtonUp(0))
			{
				nButton = 0;
			}
			else if (Input.GetMouseButtonUp(1))
			{
				nButton = 1;
			}
			else
			{
				return;
			}
			if (nButton == 0)
			{
				Click(Trigger.OnLeftClick);
				return;
			}

			if (nButton == 1)
			{
				Click(Trigger.OnRightClick);
				return;
			}
			return;
		}
	}
	
	void OnHover(bool isOver)
	{
		if (enabled && trigger == Trigger.OnMouseOver)
		{
			List<object> parameters = new List<object>();
			// The hover list holds a single bool, true when the pointer enters and false when it
			// leaves.
			parameters.Add(isOver);
			disposalEvent(parameters);
		}
	}
	
	/// <summary>
	/// Logic Proccess Function
	/// </summary>
	/// <param name="parameters"></param>
	void disposalEvent(List<object> parameters)
	{
		if (isDelegate && mDelegateFun != null)
		{
			mDelegateFun(parameters);
		}
	}

	#region

	void OnTooltip(bool val)
	{
		// Tooltip messages are relayed only on the PC platform.
		if (xyjClient.Setting.Platform == Src.eDefine.PC)
		{
			GameObject target = gameObject.transform.parent.gameObject;
			if (target != null)
			{
				target.SendMessage("OnItemGameUITooltip", val, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	void OnDrag(Vector2 delta)
	{
		GameObject target = gameObject.transform.parent.gameObject;
		if (target != null)
		{
			target.SendMessage("OnItemDrag", delta, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void OnPress(bool isPressed)
	{
		GameObject target = gameObject.transform.parent.gameObject;
		if (target != null)
		{
			target.SendMessage("OnItemPress", isPressed, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void OnDrop(GameObject go)
	{
		GameObject target = gameObject.transform.parent.gameObject;
		if (target != null)
		{
			target.SendMessage("OnItemDrop", go, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	#endregion   
}
