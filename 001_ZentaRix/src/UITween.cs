/*
 * Wraps one UITweener found on a given object so it can be replayed from its start or hidden. The
 * constructor sets the tweener to play once and to report completion to the given receiver under
 * the given callback name. With a null object every field stays null, DoTween does nothing and
 * IsActive returns false.
 */
using UnityEngine;

/// <summary>
/// 带有NGUI的图集的UI补间动画类。
/// </summary>
class UITween
{
	private GameObject mGameObject = null;

	/// <summary>
	/// UI游戏对象的图像组件。
	/// </summary>
	public UISprite mSprite = null;

	/// <summary>
	/// UI补间动画组件。
	/// </summary>
	public UITweener mUITweener = null;
	
	/// <summary>
	/// 设置游戏对象。
	/// </summary>
	/// <param name="go">输入的UI部件游戏对象。</param>
	public UITween(GameObject go, GameObject eventReceiver = null, string callWhenFinished = "")
	{
		if (go == null)
		{
			return ;
		}
		
		mGameObject = go;
		mSprite = go.GetComponent<UISprite>();
		mUITweener = go.GetComponent<UITweener>();
		if (mUITweener != null)
		{
			mUITweener.eventReceiver = eventReceiver;
			mUITweener.callWhenFinished = callWhenFinished;
			mUITweener.style = UITweener.Style.Once;
		}
	}
	
	/// <summary>
	/// 启动动画。
	/// </summary>
	/// <param name="isBegin">是否启动。</param>
	public void DoTween(bool isBegin)
	{
		if (mUITweener == null)
		{
			return ;
		}
		
		if (isBegin)
		{
			mUITweener.gameObject.SetActive(isBegin);
			// Rewinding before enabling makes each start replay from the beginning rather than
			// continue from where the tween stopped.
			mUITweener.ResetToBeginning();
			mUITweener.enabled = true;
		}
		else
		{
			mUITweener.gameObject.SetActive(isBegin);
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
		
		// activeSelf reflects only this object's own flag, not whether a parent is inactive.
		return  mGameObject.activeSelf;
	}
	
	public GameObject GetGameObject()
	{
		return mGameObject;
	}
}
