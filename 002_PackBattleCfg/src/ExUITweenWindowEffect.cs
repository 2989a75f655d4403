/*
 * Runs a window's configurable show and close effects on a target transform and on alpha. OnShow
 * and OnClose first stop the tweeners already on the target and both manual fades. For each list
 * entry they then set the target to the captured baseline shifted by `from` and start an NGUI
 * position, rotation or scale tween toward `to`. Alpha entries are instead advanced by hand in
 * Update, on a UIWidget on the target if there is one, or else on the UIPanel on this object.
 * OnCloseComplete is raised when the close fade ends, when the close list is empty, when a
 * non-alpha close entry has no target, or from OnCloseFinished once enough tweens report.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AddComponentMenuAttribute = UnityEngine.AddComponentMenu;

[ExecuteInEditMode]
[AddComponentMenuAttribute("NGUIEx/Tween/WindowEffect")]
public class ExUITweenWindowEffect : MonoBehaviour {
	public delegate void VOIDDELEGATE ();
	
	[Serializable]
	public class TweenWindow
	{
		public enum EffectType
		{
			Effect_Position,
			Effect_Scale,
			Effect_Rotation,
			Effect_Alpha,
			/// <summary>
			/// Effect_Cout has no case in OnShow or OnClose, so an entry of this type starts
			/// nothing.
			/// </summary>
			Effect_Cout,
		}
		
		public EffectType effectType;
		/// <summary>
		/// alphaFrom defaults to 0 and alphaTo to 1; the fade's end value is only written once its
		/// time passes duration.
		/// </summary>
		public float alphaFrom;
		public float duration = 0.4f;
		public Vector3 from = Vector3.one;
		public Vector3 to = Vector3.one;
		public float alphaTo = 1f;
	}

	[HideInInspector][SerializeField]
	public List<TweenWindow> mShowEffectList = new List<TweenWindow>();
	[SerializeField][HideInInspector]
	public List<TweenWindow> mCloseEffectList = new List<TweenWindow>();	
	
	[SerializeField][HideInInspector]
	public Transform  tweenTarget;
	
	private Vector3  mStartScale;
	private Vector3 mStartPosition;
	private Quaternion mStartRotation;
	
	private UIPanel mUIPanel;
	private UIWidget mAlphaWidget;
	private bool mUIPanelShowAlphaBegin;
	private bool mUIPanelCloseAlphaBegin;
	private float mUIPanelAlphaTime;
	private TweenWindow mShowAlphaEffect;
	private TweenWindow mCloseAlphaEffect;
	
	public VOIDDELEGATE OnShowComplete;
	public VOIDDELEGATE OnCloseComplete;
	
	/// <summary>
	/// Both counters are reset to zero by OnShow and OnClose; OnCloseFinished increments the close
	/// counter.
	/// </summary>
	public int mOnShowCompleteCount = 0;
	public int mOnCloseCompleteCount = 0;
	
	void Awake ()
	{
		InitTransform();
	}
	
	void Update ()
	{
		// Each fade takes its duration and alphaTo from the alpha entry that started it.
		if (mUIPanelShowAlphaBegin && mShowAlphaEffect != null)
		{
			// A single clock serves both fades. Starting an alpha entry resets it, so if one list
			// holds two alpha entries, the later entry takes over.
			mUIPanelAlphaTime += Time.deltaTime;
			// A non-positive duration is replaced by 1 second in the entry itself, which keeps the
			// division below finite and lasts for later plays.
			if (mShowAlphaEffect.duration <= 0.0f)
			{
				mShowAlphaEffect.duration = 1f;
			}
			if (mAlphaWidget != null) {
				// The show ramp is elapsed/duration, so it rises from 0 toward 1 whatever
				// alphaFrom is. For example, duration 0.4 s with 0.1 s elapsed gives 0.25.
				mAlphaWidget.alpha = mUIPanelAlphaTime / mShowAlphaEffect.duration;
			} else if (mUIPanel != null) {
				mUIPanel.alpha = mUIPanelAlphaTime / mShowAlphaEffect.duration;
			}
			
			// The test is strict, so the first frame past duration stops the fade and sets alphaTo
			// exactly.
			if (mUIPanelAlphaTime > mShowAlphaEffect.duration)
			{
				mUIPanelShowAlphaBegin = false;
				if (mAlphaWidget != null) {
					mAlphaWidget.alpha = mShowAlphaEffect.alphaTo;
				} else if (mUIPanel != null) {
					mUIPanel.alpha = mShowAlphaEffect.alphaTo;
				}
			}
		}
		
		if (mUIPanelCloseAlphaBegin && mCloseAlphaEffect != null)
		{
			mUIPanelAlphaTime += Time.deltaTime;
			if (mCloseAlphaEffect.duration <= 0.0f)
			{
				mCloseAlphaEffect.duration = 1f;
			}
			if (mAlphaWidget != null) {
				// The close ramp is 1 - elapsed/duration. For example, duration 0.4 s with 0.3 s
				// elapsed gives 0.25.
				mAlphaWidget.alpha = 1 - mUIPanelAlphaTime / mCloseAlphaEffect.duration;
			} else if (mUIPanel != null) {
				mUIPanel.alpha = 1 - mUIPanelAlphaTime / mCloseAlphaEffect.duration;
			}
			
			if (mUIPanelAlphaTime > mCloseAlphaEffect.duration)
			{
				mUIPanelCloseAlphaBegin = false;
				if (mAlphaWidget != null) {
					mAlphaWidget.alpha =  mCloseAlphaEffect.alphaTo;
				} else if (mUIPanel != null) {
					mUIPanel.alpha = mCloseAlphaEffect.alphaTo;
				}
				// Only the close fade raises a callback here; the end of the show fade raises
				// none.
				if (OnCloseComplete != null)
				{
					OnCloseComplete();
				}
			}
		}
	}
	
	/// <summary>
	/// The baseline is captured only in play mode and only with a target. Assign tweenTarget before
	/// calling this again, or position, rotation and scale effects will work from zero values.
	/// </summary>
	public void InitTransform ()
	{
		if (Application.isPlaying && tweenTarget != null)
		{
			// Store the original transform values
			mStartScale = tweenTarget.localScale;
			mStartPosition = tweenTarget.localPosition;
			mStartRotation = tweenTarget.localRotation;
		}
		// The panel is looked up on this object and the widget on the target; every alpha write
		// prefers the widget.
		mUIPanel = gameObject.GetComponent<UIPanel>();
		if (tweenTarget != null) {
			mAlphaWidget = tweenTarget.GetComponent<UIWidget>();
		} 
		
	}
	
	public void OnShow ()
	{
        mOnShowCompleteCount= 0 ;
		// Tweens still running from an earlier show or close are disabled so they do not fight the
		// new ones.
		DisableTweens();
		for (int i=0; i<mShowEffectList.Count; i++)
		{
			TweenWindow effect = mShowEffectList[i];
			if (effect == null)
			{
				continue;
			}
			// Alpha entries can run without a target because they can fall back to the panel; the
			// other types are skipped here when the target is null.
			if (effect.effectType!=TweenWindow.EffectType.Effect_Alpha)
			{
				if (tweenTarget == null)
				{
					continue;
				}
			}
			switch(effect.effectType)
			{
			case TweenWindow.EffectType.Effect_Position:
				tweenTarget.localPosition = mStartPosition + effect.from;
				TweenPosition.Begin(
					tweenTarget.gameObject, 
					effect.duration, 
					mStartPosition + effect.to
					).method = UITweener.Method.Linear;
				break;
			case TweenWindow.EffectType.Effect_Rotation:
				tweenTarget.localRotation = mStartRotation * Quaternion.Euler(effect.from);
				TweenRotation.Begin(
					tweenTarget.gameObject,
					effect.duration, 
					mStartRotation * Quaternion.Euler(effect.to)
					).method = UITweener.Method.EaseInOut;
				break;
			case TweenWindow.EffectType.Effect_Scale:
				tweenTarget.localScale = Vector3.Scale(mStartScale, effect.from);
				TweenScale.Begin(
					tweenTarget.gameObject,
					effect.duration,
					Vector3.Scale(mStartScale, effect.to)
					).method = UITweener.Method.EaseInOut;
				break;
			case TweenWindow.EffectType.Effect_Alpha:
				if (mAlphaWidget != null) {
					mAlphaWidget.alpha = effect.alphaFrom;
				} else if (mUIPanel != null) {
					mUIPanel.alpha = effect.alphaFrom;
				}
				// The shared clock restarts, so the fade runs from zero elapsed time.
				mUIPanelAlphaTime = 0;
				mShowAlphaEffect = effect;
				mUIPanelShowAlphaBegin = true;
				break;
			}
		}
	}
	
	public void OnClose ()
	{
        mOnCloseCompleteCount = 0;
		DisableTweens();
		// With no close effects configured, completion is reported at once so callers waiting on
		// the close still go on.
		if (mCloseEffectList.Count <= 0)
		{
			if (OnCloseComplete != null) {
				OnCloseComplete();
			}
			return;
		}
		for (int i=0; i<mCloseEffectList.Count; i++)
		{
			TweenWindow effect = mCloseEffectList[i];
			if (effect == null)
			{
				continue;
			}
			if (effect.effectType!=TweenWindow.EffectType.Effect_Alpha)
			{
				// On close, a missing target ends the whole loop and reports completion, so
				// entries after this one are not started.
				if (tweenTarget == null)
				{
					if (OnCloseComplete != null) {
						OnCloseComplete();
					}
					return;
				}
			}
			switch(effect.effectType)
			{
			case TweenWindow.EffectType.Effect_Position:
				tweenTarget.localPosition = mStartPosition + effect.from;
				TweenPosition tp = TweenPosition.Begin(tweenTarget.gameObject, effect.duration, mStartPosition + effect.to);
				tp.method = UITweener.Method.Linear;
				break;
			case TweenWindow.EffectType.Effect_Rotation:
				tweenTarget.localRotation = mStartRotation * Quaternion.Euler(effect.from);
				TweenRotation tr = TweenRotation.Begin(tweenTarget.gameObject, effect.duration, mStartRotation * Quaternion.Euler(effect.to));
				tr.method = UITweener.Method.EaseInOut;
				break;
			case TweenWindow.EffectType.Effect_Scale:
				tweenTarget.localScale = Vector3.Scale(mStartScale, effect.from);
				TweenScale ts = TweenScale.Begin(tweenTarget.gameObject, effect.duration, Vector3.Scale(mStartScale, effect.to));
				ts.method = UITweener.Method.EaseInOut;
				break;
			case TweenWindow.EffectType.Effect_Alpha:
				if (mAlphaWidget != null) {
					mAlphaWidget.alpha = effect.alphaFrom;
				} else if (mUIPanel != null) {
					mUIPanel.alpha = effect.alphaFrom;
				}
				mUIPanelAlphaTime = 0;
				mCloseAlphaEffect = effect;
				mUIPanelCloseAlphaBegin = true;
				break;
			}
		}
	}
	
	/// <summary>
	/// Counts finished close tweens and raises OnCloseComplete once the count reaches the list
	/// size. With three entries, the third call raises it, and any further call raises it again
	/// because the test is &gt;=.
	/// </summary>
	public void OnCloseFinished(UITweener tween)
	{
		bool b= ++mOnCloseCompleteCount >= mCloseEffectList.Count;
		if (b && OnCloseComplete != null) {
			OnCloseComplete();
		}
	}
	
	void DisableTweens ()
	{
		// Both fade flags are cleared before the target check, so the manual fades stop even when
		// there is no target.
		mUIPanelShowAlphaBegin = false;
		mUIPanelCloseAlphaBegin = false;
		if (tweenTarget == null)
		{
			return;
		}
		UITweener[] tw = tweenTarget.GetComponents<UITweener>();
		if (tw == null)
		{
			return;
		}
		for (int i=0; i<tw.Length; i++)
		{
			if (tw[i] != null)
			{
				// The tweener components are disabled and not removed, so they stay on the target.
				tw[i].enabled = false;
			}
		}
	}
	
	
	public int AddShowEffect ()
	{
		// Each list is capped at four entries. At the cap, the index of the existing last entry is
		// returned and nothing is added.
		if (mShowEffectList.Count >= 0x4)
		{
			Debug.Log(string.Format("WindowShowEffect Can't more than {0}",0x4));
			return mShowEffectList.Count - 1;
		}
		
		mShowEffectList.Add(new TweenWindow());
		return mShowEffectList.Count - 1;
	}
	
	public void RemoveShowEffect ( int index)
	{
		// An out-of-range index is ignored rather than thrown.
		if (index < 0 || index >= mShowEffectList.Count)
		{
			return;
		}
		
		mShowEffectList.RemoveAt(index);
	}
	
	public TweenWindow GetShowEffectAtIndex (int index)
	{
		// Returns null for an out-of-range index, so callers must check the result.
		if (index < 0 || index >= mShowEffectList.Count)
		{
			return null;
		}
		return mShowEffectList[index];
	}
	
	public int AddCloseEffect ()
	{
		if (mCloseEffectList.Count >= 0x4)
		{
			Debug.Log(string.Format("WindowCloseEffect Can't more than {0}",0x4));
			return mCloseEffectList.Count - 1;
		}
		
		mCloseEffectList.Add(new TweenWindow());
		return mCloseEffectList.Count - 1;
	}
	
	public void RemoveCloseEffect ( int index)
	{
		if (index < 0 || index >= mCloseEffectList.Count)
		{
			return;
		}
		
		mCloseEffectList.RemoveAt(index);
	}
	
	public TweenWindow GetCloseEffectAtIndex (int index)
	{
		if (index < 0 || index >= mCloseEffectList.Count)
		{
			return null;
		}
		return mCloseEffectList[index];
	}
}
