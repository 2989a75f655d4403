/*
 * Does what UITween does, but for every UITweener component on the object at once, so several
 * tweens start and stop together. All the tweeners get the same completion receiver and callback
 * name and are set to play once. DoTween(true) activates, rewinds and enables each one;
 * DoTween(false) deactivates their objects. Null entries are skipped in both.
 */
using UnityEngine;

/// <summary>
/// 带有NGUI的图集的UI补间动画类。
/// </summary>
class UITweens
{
	private GameObject mGameObject = null;

	/// <summary>
	/// UI游戏对象的图像组件。
	/// </summary>
	public UISprite mSprite = null;

	/// <summary>
	/// UI补间动画组件。
	/// </summary>
	public UITweener[] mUITweeners = null;
	
	/// <summary>
	/// 设置游戏对象。
	/// </summary>
	/// <param name="go">输入的UI部件游戏对象。</param>
	public UITweens(GameObject go, GameObject eventReceiver = null, string callWhenFinished = "")
	{
		if (go == null)
		{
			return ;
		}
		
		mGameObject = go;
		mSprite = go.GetComponent<UISprite>();
		// GetComponents returns the UITweeners attached to this object only, not those on its
		// children.
		mUITweeners = go.GetComponents<UITweener>();
		if (mUITweeners != null)
		{
			for (int i = 0; i < mUITweeners.Length; i++)
			{
				if (mUITweeners[i] == null)
				{
					continue;
				}
				mUITweeners[i].eventReceiver = eventReceiver;
				mUITweeners[i].callWhenFinished = callWhenFinished;
				mUITweeners[i].style = UITweener.Style.Once;
			}
		}
	}
	
	/// <summary>
	/// 启动动画。
	/// </summary>
	/// <param name="isBegin">是否启动。</param>
	public void DoTween(bool isBegin)
	{
		if (mUITweeners == null)
		{
			return ;
		}
		
		if (isBegin)
		{
			for (int i = 0; i < mUITweeners.Length; i++)
			{
				if (mUITweeners[i] == null)
				{
					continue;
				}
				// Every tweener sits on the same object, so the activation repeats for each one;
				// the reset and enable are the per-tweener steps.
				mUITweeners[i].gameObject.SetActive(true);
				mUITweeners[i].ResetToBeginning();
				mUITweeners[i].enabled = true;
			}
		}
		else
		{
			for (int i = 0; i < mUITweeners.Length; i++)
			{
				if (mUITweeners[i] == null)
				{
					continue;
				}
				mUITweeners[i].gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// 是否活动中。
	/// </summary>
	/// <returns></returns>
	public bool IsActive()
	{
		if (mGameObject == null)
		{
			return false;
		}
		
		return  mGameObject.activeSelf;
	}
	
	public GameObject GetGameObject()
	{
		return mGameObject;
	}
}
