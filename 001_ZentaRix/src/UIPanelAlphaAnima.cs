/*
 * Fades the alpha of the UIPanel on the same object linearly in or out over AnimaTime seconds,
 * then reports completion through the show or hide callback. Init must be called first to find the
 * panel and store the callbacks; until then BeginAnima and Update do nothing. BeginAnima activates
 * the object and sets the start alpha, and Update steps the fade each frame.
 */
using UnityEngine;

/// <summary>
/// UIPanelAlphaAnima
/// 面板淡入淡出动画组件
/// </summary>
class UIPanelAlphaAnima : MonoBehaviour
{
	public delegate void VoidDelegate();
	public VoidDelegate OnShowAnimaFinished;
	public VoidDelegate OnHideAnimaFinished;
	public float AnimaTime = 0.12f;
	
	private UIPanel mUIPanel;
	private bool mIsBegin = false;
	private float mTotalTime = 0.0f;
	private bool mIsShow = true;
	
	public void Init(VoidDelegate showFun, VoidDelegate hideFun, float animaTime = 0.12f)
	{
		mUIPanel = this.gameObject.GetComponent<UIPanel>();
		OnShowAnimaFinished = showFun;
		OnHideAnimaFinished = hideFun;
		AnimaTime = animaTime;
	}
	
	void OnDestroy()
	{
		// Dropping the callbacks on destroy releases references to whatever objects they capture.
		OnShowAnimaFinished = null;
		OnHideAnimaFinished = null;
		mUIPanel = null;
		mIsBegin = false;
		mTotalTime = 0.0f;
		mIsShow = true;
	}
	
	void Update()
	{
		if (!mIsBegin || mUIPanel == null)
		{
			return;
		}
		
		mTotalTime += Time.deltaTime;
		if (mTotalTime >= AnimaTime)
		{
			mIsBegin = false;
			if (mIsShow)
			{
				// The end frame writes the exact final alpha, 1 or 0, before the callback runs, so
				// the panel never rests on a partial value.
				mUIPanel.alpha = 1;
				
				if (OnShowAnimaFinished != null)
				{
					OnShowAnimaFinished();
				}
			}
			else
			{
				mUIPanel.alpha = 0;
				
				if (OnHideAnimaFinished != null)
				{
					OnHideAnimaFinished();
				}
			}
		}
		else
		{
			if (AnimaTime <= 0.0f)
			{
				mUIPanel.alpha = 1;
				return;
			}

			if (mIsShow)
			{
				// With the default 0.12 seconds, a show fade reaches alpha 0.5 after 0.06 seconds;
				// a hide fade falls to 0.5 at the same point.
				mUIPanel.alpha = mTotalTime / AnimaTime;
			}
			else
			{
				mUIPanel.alpha = 1 - mTotalTime / AnimaTime;
			}
		}
	}
	
	/// <summary>
	/// 开始动画
	/// </summary>
	/// <param name="isShow">是否显示</param>
	public void BeginAnima(bool isShow)
	{
		if (this.mUIPanel != null)
		{
			gameObject.SetActive(true);
			mIsShow = isShow;
			mIsBegin = true;
			mTotalTime = 0.0f;
			if (isShow)
			{
				mUIPanel.alpha = 0;
			}
			else
			{
				mUIPanel.alpha = 1;
			}
		}
	}
	
	public void SetPanelAlpha(float alpha)
	{
		if (mUIPanel != null)
		{
			mUIPanel.alpha = alpha;
		}
	}
}
