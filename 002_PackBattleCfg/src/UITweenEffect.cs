/*
 * Plays open and close transitions on a UI object through ten channels: alpha, scale, position,
 * rotation and path, once for showing and once for closing. Each channel moves a property from a
 * From value to a To value over a duration, after a start delay. OnShow or OnClose arms the
 * enabled channels of one group and resets their progress to 0. Update then advances every armed
 * channel by frame time, shapes the progress through Sample or SamplePath, and writes the result
 * through alphaValue, scaleValue, positionValue, rotationValue or pathValue. Channels flagged
 * Finished raise the group's completion delegates when they end.
 */
using UnityEngine;

/// <summary>
/// 用于对界面打开和关闭的时候，添加各种过渡效果
/// </summary>

[ExecuteInEditMode]

[AddComponentMenu("NGUIEx/Tween/UITweenEffect")]
public class UITweenEffect : MonoBehaviour
{
	/// <summary>
	/// Easing shapes chosen per channel. In Sample, None and Linear both fall through to the
	/// channel's AnimationCurve, and the other values use a fixed formula that ignores the curve.
	/// In SamplePath the curve is applied after every shape.
	/// </summary>
	public enum Method
	{
		None = 0,
		Linear = 1,
		EaseIn = 2,
		EaseOut = 3,
		EaseInOut = 4,
		BounceIn = 5,
		BounceOut = 6,
	}

	#region  test

	// 测试，需要时设置为true
	[HideInInspector][SerializeField]
	private bool m_TestShow = false;
	[SerializeField][HideInInspector]
	private bool m_TestClose = false;

	#endregion

	#region show alpha

	/// <summary>
	/// Every channel block below has the same layout: an enable flag, From and To endpoints, an
	/// easing Method, a curve, a duration in seconds, a start delay in seconds, and a Finished
	/// flag. Finished makes this channel raise the completion delegates when it ends. The fields
	/// are serialized but hidden from the default inspector, and code reaches them through the
	/// public properties further down.
	/// </summary>
	[SerializeField][HideInInspector]
	private bool m_IsUseShowAlpha = false;

	/// <summary>
	/// Both alpha endpoints default to 1, so an enabled alpha channel changes nothing until one of
	/// them is set. They are blended with Mathf.Lerp, which clamps the curve output to the range
	/// between them.
	/// </summary>
	[SerializeField][HideInInspector]
	private float m_ShowAlphaFrom = 1;

	[SerializeField][HideInInspector]
	private float m_ShowAlphaTo = 1;

	[SerializeField][HideInInspector]
	private Method m_ShowAlphaMethod = Method.Linear;

	/// <summary>
	/// Keyframe takes (time, value, inTangent, outTangent). The segment from (0,0) to (1,1) has
	/// slope 1 at both ends, so this default curve returns its input unchanged and Linear acts as a
	/// plain linear ramp.
	/// </summary>
	[SerializeField][HideInInspector]
	private AnimationCurve m_ShowAlphaCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

	/// <summary>
	/// Seconds for progress to go from 0 to 1. Zero or negative durations use a rate of 1000 per
	/// second (see showAlphaPerDelta), so the channel reaches its end within one normal frame.
	/// </summary>
	[SerializeField][HideInInspector]
	private float m_ShowAlphaDuration = 1;

	/// <summary>
	/// Seconds of Time.time to wait, counted from the first Update that sees the channel armed, not
	/// from the OnShow call.
	/// </summary>
	[HideInInspector][SerializeField]
	private float m_ShowAlphaStartDelay = 0;

	/// <summary>
	/// When true, the end of this channel calls OnShowComplete and then OnShowAlphaComplete. OnShow
	/// also reads all five show Finished flags to decide whether to call OnShowComplete at once.
	/// </summary>
	[SerializeField][HideInInspector]
	private bool m_ShowAlphaFinished = false;

	#endregion

	#region show scale
	
	[SerializeField][HideInInspector]
	private bool m_IsUseShowScale = false;

	/// <summary>
	/// Scale endpoints are blended component by component as From*(1-t)+To*t without clamping. A
	/// curve that overshoots 1 therefore pushes the scale past To.
	/// </summary>
	[HideInInspector][SerializeField]
	private Vector3 m_ShowScaleFrom = Vector3.one;

	[HideInInspector][SerializeField]
	private Vector3 m_ShowScaleTo = Vector3.one;

	[SerializeField][HideInInspector]
	private Method m_ShowScaleMethod = Method.Linear;

	[SerializeField][HideInInspector]
	private AnimationCurve m_ShowScaleCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

	[SerializeField][HideInInspector]
	private float m_ShowScaleDuration = 1;

	[SerializeField][HideInInspector]
	private float m_ShowScaleStartDelay = 0;

	[HideInInspector][SerializeField]
	private bool m_ShowScaleFinished = false;

	#endregion

	#region show position
	
	[SerializeField][HideInInspector]
	private bool m_IsUseShowPosition = false;

	/// <summary>
	/// Position endpoints are written through positionValue, which sets localPosition or moves an
	/// anchored UIRect. Like scale, they are blended without clamping.
	/// </summary>
	[SerializeField][HideInInspector]
	private Vector3 m_ShowPositionFrom = Vector3.zero;

	[SerializeField][HideInInspector]
	private Vector3 m_ShowPositionTo = Vector3.zero;

	[SerializeField][HideInInspector]
	private Method m_ShowPositionMethod = Method.Linear;

	[SerializeField][HideInInspector]
	private AnimationCurve m_ShowPositionCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

	[SerializeField][HideInInspector]
	private float m_ShowPositionDuration = 1;

	[HideInInspector][SerializeField]
	private float m_ShowPositionStartDelay = 0;

	[SerializeField][HideInInspector]
	private bool m_ShowPositionFinished = false;

	#endregion

	#region show rotation
	
	[HideInInspector][SerializeField]
	private bool m_IsUseShowRotation = false;

	/// <summary>
	/// Euler angles in degrees. Each axis is lerped on its own before the quaternion is built, so
	/// going from 0 to 360 on z makes a full turn instead of ending where it started.
	/// </summary>
	[HideInInspector][SerializeField]
	private Vector3 m_ShowRotationFrom = Vector3.zero;

	[HideInInspector][SerializeField]
	private Vector3 m_ShowRotationTo = Vector3.zero;

	[SerializeField][HideInInspector]
	private Method m_ShowRotationMethod = Method.Linear;

	[SerializeField][HideInInspector]
	private AnimationCurve m_ShowRotationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

	[HideInInspector][SerializeField]
	private float m_ShowRotationDuration = 1;

	[HideInInspector][SerializeField]
	private float m_ShowRotationStartDelay = 0;

	[SerializeField][HideInInspector]
	private bool m_ShowRotationFinished = false;

	#endregion

	#region show path
	
	[SerializeField][HideInInspector]
	private bool m_IsUseShowPath = false;

	/// <summary>
	/// Chooses how SamplePath builds the 2D offset. When false, x moves linearly with time and y
	/// follows the easing plus m_ShowPathCurve. When true, x is shaped by m_ShowPathCurveX and y by
	/// m_ShowPathCurveY.
	/// </summary>
	[SerializeField][HideInInspector]
	private bool m_IsPathEx = false;

	/// <summary>
	/// Only x and y of the path endpoints are tweened; z stays at this From value for the whole
	/// run.
	/// </summary>
	[HideInInspector][SerializeField]
	private Vector3 m_ShowPathFrom = Vector3.zero;

	[SerializeField][HideInInspector]
	private Vector3 m_ShowPathTo = Vector3.zero;

	[SerializeField][HideInInspector]
	private Method m_ShowPathMethod = Method.Linear;

	[SerializeField][HideInInspector]
	private AnimationCurve m_ShowPathCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

	[SerializeField][HideInInspector]
	private AnimationCurve m_ShowPathCurveX = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

	[HideInInspector][SerializeField]
	private AnimationCurve m_ShowPathCurveY = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

	[SerializeField][HideInInspector]
	private float m_ShowPathDuration = 1;

	[HideInInspector][SerializeField]
	private float m_ShowPathStartDelay = 0;

	[SerializeField][HideInInspector]
	private bool m_ShowPathFinished = false;

	#endregion

	#region close alpha
	
	/// <summary>
	/// The five close blocks mirror the show blocks field for field. OnClose arms them, and they
	/// report through OnCloseComplete and their own per-channel delegates.
	/// </summary>
	[SerializeField][HideInInspector]
	private bool m_IsUseCloseAlpha = false;

	[HideInInspector][SerializeField]
	private float m_CloseAlphaFrom = 1;

	[SerializeField][HideInInspector]
	private float m_CloseAlphaTo = 1;

	[HideInInspector][SerializeField]
	private Method m_CloseAlphaMethod = Method.Linear;

	[HideInInspector][SerializeField]
	private AnimationCurve m_CloseAlphaCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

	[SerializeField][HideInInspector]
	private float m_CloseAlphaDuration = 1;

	[SerializeField][HideInInspector]
	private float m_CloseAlphaStartDelay = 0;

	[HideInInspector][SerializeField]
	private bool m_CloseAlphaFinished = false;

	#endregion

	#region close scale
	
	[HideInInspector][SerializeField]
	private bool m_IsUseCloseScale = false;

	[SerializeField][HideInInspector]
	private Vector3 m_CloseScaleFrom = Vector3.one;

	[HideInInspector][SerializeField]
	private Vector3 m_CloseScaleTo = Vector3.one;

	[SerializeField][HideInInspector]
	private Method m_CloseScaleMethod = Method.Linear;

	[HideInInspector][SerializeField]
	private AnimationCurve m_CloseScaleCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

	[SerializeField][HideInInspector]
	private float m_CloseScaleDuration = 1;

	[SerializeField][HideInInspector]
	private float m_CloseScaleStartDelay = 0;

	[SerializeField][HideInInspector]
	private bool m_CloseScaleFinished = false;

	#endregion

	#region close position
	
	[HideInInspector][SerializeField]
	private bool m_IsUseClosePosition = false;

	[HideInInspector][SerializeField]
	private Vector3 m_ClosePositionFrom = Vector3.zero;

	[HideInInspector][SerializeField]
	private Vector3 m_ClosePositionTo = Vector3.zero;

	[HideInInspector][SerializeField]
	private Method m_ClosePositionMethod = Method.Linear;

	[SerializeField][HideInInspector]
	private AnimationCurve m_ClosePositionCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

	[SerializeField][HideInInspector]
	private float m_ClosePositionDuration = 1;

	[HideInInspector][SerializeField]
	private float m_ClosePositionStartDelay = 0;

	[HideInInspector][SerializeField]
	private bool m_ClosePositionFinished = false;

	#endregion

	#region close rotation
	
	[HideInInspector][SerializeField]
	private bool m_IsUseCloseRotation = false;

	[SerializeField][HideInInspector]
	private Vector3 m_CloseRotationFrom = Vector3.zero;

	[HideInInspector][SerializeField]
	private Vector3 m_CloseRotationTo = Vector3.zero;

	[SerializeField][HideInInspector]
	private Method m_CloseRotationMethod = Method.Linear;

	[SerializeField][HideInInspector]
	private AnimationCurve m_CloseRotationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

	[HideInInspector][SerializeField]
	private float m_CloseRotationDuration = 1;

	[HideInInspector][SerializeField]
	private float m_CloseRotationStartDelay = 0;

	[HideInInspector][SerializeField]
	private bool m_CloseRotationFinished = false;

	#endregion

	#region close path
	
	[HideInInspector][SerializeField]
	private bool m_IsUseClosePath = false;

	/// <summary>
	/// Plays the same role for the close path that m_IsPathEx plays for the show path.
	/// </summary>
	[SerializeField][HideInInspector]
	private bool m_IsClosePathEx = false;

	[HideInInspector][SerializeField]
	private Vector3 m_ClosePathFrom = Vector3.zero;

	[SerializeField][HideInInspector]
	private Vector3 m_ClosePathTo = Vector3.zero;

	[SerializeField][HideInInspector]
	private Method m_ClosePathMethod = Method.Linear;

	[SerializeField][HideInInspector]
	private AnimationCurve m_ClosePathCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

	[SerializeField][HideInInspector]
	private AnimationCurve m_ClosePathCurveX = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

	[SerializeField][HideInInspector]
	private AnimationCurve m_ClosePathCurveY = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

	[SerializeField][HideInInspector]
	private float m_ClosePathDuration = 1;

	[SerializeField][HideInInspector]
	private float m_ClosePathStartDelay = 0;

	[SerializeField][HideInInspector]
	private bool m_ClosePathFinished = false;

	#endregion

	/// <summary>
	/// Progress per second for each channel, which is 1 / duration, recomputed lazily by the
	/// matching perDelta getter. The starting 1000 is the rate used when the duration is zero or
	/// negative.
	/// </summary>
	private float showAlphaAmountPerDelta = 1000f;

	private float showScaleAmountPerDelta = 1000f;

	private float showPositionAmountPerDelta = 1000f;

	private float showRotationAmountPerDelta = 1000f;

	private float showPathAmountPerDelta = 1000f;

	private float closeAlphaAmountPerDelta = 1000f;

	private float closeScaleAmountPerDelta = 1000f;

	private float closePositionAmountPerDelta = 1000f;

	private float closeRotationAmountPerDelta = 1000f;

	private float closePathAmountPerDelta = 1000f;

	/// <summary>
	/// Makes positionValue and pathValue use world position instead of localPosition. It starts
	/// false, so the local branches run unless it is changed.
	/// </summary>
	[HideInInspector]
	private bool worldSpace = false;

	/// <summary>
	/// Alpha targets found in Awake. alphaValue uses the first non-null one of mRect, mSr and mMat,
	/// and at most one of them is written per frame.
	/// </summary>
	private UIRect mRect;

	private Material mMat;

	private SpriteRenderer mSr;

	/// <summary>
	/// Filled on the first cachedTransform access and reused after that.
	/// </summary>
	private Transform mTrans;

	/// <summary>
	/// Runtime state for each channel, none of it serialized. Begin marks a channel Update still
	/// advances. StartTime records whether the delayed start moment has been computed. Time holds
	/// that moment in Time.time seconds. Duration caches the last duration the perDelta getter saw.
	/// Factor is progress clamped to [0,1]. OnShow and OnClose reset Begin, StartTime and Factor.
	/// </summary>
	private bool m_ShowAlphaBegin = false;

	private bool showAlphaStartTime = false;

	private float showAlphaTime = 0;

	/// <summary>
	/// Starts at 0, so when ShowAlphaDuration is also 0 the getter sees no change and keeps the
	/// 1000 rate from the field above.
	/// </summary>
	private float showAlphaDuration;

	private float showAlphaFactor;

	private bool m_ShowScaleBegin = false;

	private bool showScaleStartTime = false;

	private float showScaleTime = 0;

	private float showScaleDuration;

	private float showScaleFactor;

	private bool m_ShowPositionBegin = false;

	private bool showPositionStartTime = false;

	private float showPositionTime = 0;

	private float showPositionDuration;

	private float showPositionFactor;

	private bool m_ShowRotationBegin = false;

	private bool showRotationStartTime = false;

	private float showRotationTime = 0;

	private float showRotationDuration;

	private float showRotationFactor;

	private bool m_ShowPathBegin = false;

	private bool showPathStartTime = false;

	private float showPathTime = 0;

	private float showPathDuration;

	private float showPathFactor;

	private bool m_CloseAlphaBegin = false;

	private bool closeAlphaStartTime = false;

	private float closeAlphaTime = 0;

	private float closeAlphaDuration;

	private float closeAlphaFactor;

	private bool m_CloseScaleBegin = false;

	private bool closeScaleStartTime = false;

	private float closeScaleTime = 0;

	private float closeScaleDuration;

	private float closeScaleFactor;

	private bool m_ClosePositionBegin = false;

	private bool closePositionStartTime = false;

	private float closePositionTime = 0;

	private float closePositionDuration;

	private float closePositionFactor;

	private bool m_CloseRotationBegin = false;

	private bool closeRotationStartTime = false;

	private float closeRotationTime = 0;

	private float closeRotationDuration;

	private float closeRotationFactor;

	private bool m_ClosePathBegin = false;

	private bool closePathStartTime = false;

	private float closePathTime = 0;

	private float closePathDuration;

	private float closePathFactor;

	/// <summary>
	/// Scratch values shared by all channels in one Update. Each channel overwrites them before
	/// reading, so no value carries over between channels.
	/// </summary>
	private float tempVal;

	private Vector2 tempVect = Vector2.zero;

	/// <summary>
	/// Callbacks take no arguments. OnShowComplete and OnCloseComplete are called once for each
	/// flagged channel that reaches its end, so two channels with Finished set call the group
	/// delegate twice. The per-channel delegates are called right after it.
	/// </summary>
	public delegate void VoidDelegate();

	public VoidDelegate OnShowComplete;
	public VoidDelegate OnCloseComplete;
	public VoidDelegate OnShowAlphaComplete;
	public VoidDelegate OnShowScaleComplete;
	public VoidDelegate OnShowPositionComplete;
	public VoidDelegate OnShowRotationComplete;
	public VoidDelegate OnShowPathComplete;
	public VoidDelegate OnCloseAlphaComplete;
	public VoidDelegate OnCloseScaleComplete;
	public VoidDelegate OnClosePositionComplete;
	public VoidDelegate OnCloseRotationComplete;
	public VoidDelegate OnClosePathComplete;

	/// <summary>
	/// Gives the show alpha channel's progress per second. When ShowAlphaDuration differs from the
	/// cached copy, it stores the new duration and recomputes 1/duration, or 1000 for zero or
	/// negative values. Example: a duration of 0.5 gives 2 per second, so at 60 fps the factor
	/// gains about 0.033 per frame and reaches 1 after about 30 frames. A duration changed
	/// mid-tween takes effect on the next frame without resetting progress.
	/// </summary>
	public float showAlphaPerDelta
	{
		get
		{
			if (showAlphaDuration != ShowAlphaDuration)
			{
				showAlphaDuration = ShowAlphaDuration;
				// The stored rate starts at a positive 1000 and is only replaced by this product.
				// Mathf.Sign of a positive value is 1, so the rate stays positive.
				showAlphaAmountPerDelta = Mathf.Abs((ShowAlphaDuration > 0f) ? (1f / ShowAlphaDuration) : 1000f) * Mathf.Sign(showAlphaAmountPerDelta);
			}
			return showAlphaAmountPerDelta;
		}
	}

	/// <summary>
	/// Same lazy recomputation as showAlphaPerDelta, driven by ShowScaleDuration.
	/// </summary>
	public float showScalePerDelta 
	{
		get
		{
			if (showScaleDuration != ShowScaleDuration)
			{
				showScaleDuration = ShowScaleDuration;
				showScaleAmountPerDelta = Mathf.Abs((ShowScaleDuration > 0f) ? (1f / ShowScaleDuration) : 1000f) * Mathf.Sign(showScaleAmountPerDelta);
			}
			return showScaleAmountPerDelta;
		}
	}

	/// <summary>
	/// Same lazy recomputation, driven by ShowPositionDuration.
	/// </summary>
	public float showPositionPerDelta 
	{
		get
		{
			if (showPositionDuration != ShowPositionDuration)
			{
				showPositionDuration = ShowPositionDuration;
				showPositionAmountPerDelta = Mathf.Abs((ShowPositionDuration > 0f) ? (1f / ShowPositionDuration) : 1000f) * Mathf.Sign(showPositionAmountPerDelta);
			}
			return showPositionAmountPerDelta;
		}
	}

	/// <summary>
	/// Same lazy recomputation, driven by ShowRotationDuration.
	/// </summary>
	public float showRotationPerDelta 
	{
		get
		{
			if (showRotationDuration != ShowRotationDuration)
			{
				showRotationDuration = ShowRotationDuration;
				showRotationAmountPerDelta = Mathf.Abs((ShowRotationDuration > 0f) ? (1f / ShowRotationDuration) : 1000f) * Mathf.Sign(showRotationAmountPerDelta);
			}
			return showRotationAmountPerDelta;
		}
	}

	/// <summary>
	/// Same lazy recomputation, driven by ShowPathDuration.
	/// </summary>
	public float showPathPerDelta 
	{
		get
		{
			if (showPathDuration != ShowPathDuration)
			{
				showPathDuration = ShowPathDuration;
				showPathAmountPerDelta = Mathf.Abs((ShowPathDuration > 0f) ? (1f / ShowPathDuration) : 1000f) * Mathf.Sign(showPathAmountPerDelta);
			}
			return showPathAmountPerDelta;
		}
	}

	/// <summary>
	/// Close alpha rate, computed the same way: CloseAlphaDuration 2 gives 0.5 per second, and 0
	/// gives 1000.
	/// </summary>
	public float closeAlphaPerDelta
	{
		get
		{
			if (closeAlphaDuration != CloseAlphaDuration)
			{
				closeAlphaDuration = CloseAlphaDuration;
				closeAlphaAmountPerDelta = Mathf.Abs((CloseAlphaDuration > 0f) ? (1f / CloseAlphaDuration) : 1000f) * Mathf.Sign(closeAlphaAmountPerDelta);
			}
			return closeAlphaAmountPerDelta;
		}
	}
	
	/// <summary>
	/// Same lazy recomputation, driven by CloseScaleDuration.
	/// </summary>
	public float closeScalePerDelta 
	{
		get
		{
			if (closeScaleDuration != CloseScaleDuration)
			{
				closeScaleDuration = CloseScaleDuration;
				closeScaleAmountPerDelta = Mathf.Abs((CloseScaleDuration > 0f) ? (1f / CloseScaleDuration) : 1000f) * Mathf.Sign(closeScaleAmountPerDelta);
			}
			return closeScaleAmountPerDelta;
		}
	}
	
	/// <summary>
	/// Same lazy recomputation, driven by ClosePositionDuration.
	/// </summary>
	public float closePositionPerDelta 
	{
		get
		{
			if (closePositionDuration != ClosePositionDuration)
			{
				closePositionDuration = ClosePositionDuration;
				closePositionAmountPerDelta = Mathf.Abs((ClosePositionDuration > 0f) ? (1f / ClosePositionDuration) : 1000f) * Mathf.Sign(closePositionAmountPerDelta);
			}
			return closePositionAmountPerDelta;
		}
	}
	
	/// <summary>
	/// Same lazy recomputation, driven by CloseRotationDuration.
	/// </summary>
	public float closeRotationPerDelta 
	{
		get
		{
			if (closeRotationDuration != CloseRotationDuration)
			{
				closeRotationDuration = CloseRotationDuration;
				closeRotationAmountPerDelta = Mathf.Abs((CloseRotationDuration > 0f) ? (1f / CloseRotationDuration) : 1000f) * Mathf.Sign(closeRotationAmountPerDelta);
			}
			return closeRotationAmountPerDelta;
		}
	}
	
	/// <summary>
	/// Same lazy recomputation, driven by ClosePathDuration.
	/// </summary>
	public float closePathPerDelta 
	{
		get
		{
			if (closePathDuration != ClosePathDuration)
			{
				closePathDuration = ClosePathDuration;
				closePathAmountPerDelta = Mathf.Abs((ClosePathDuration > 0f) ? (1f / ClosePathDuration) : 1000f) * Mathf.Sign(closePathAmountPerDelta);
			}
			return closePathAmountPerDelta;
		}
	}

	/// <summary>
	/// Cached and usable version of 'transform'.
	/// </summary>

	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }
	
	/// <summary>
	/// Alpha controlled by tweening.
	/// </summary>

	public float alphaValue
	{
		// Reads from the first target found in Awake: the UIRect alpha, then the SpriteRenderer
		// color alpha, then the material color alpha. With no target it reports 1.
		get
		{
			if (mRect != null) return mRect.alpha;
			if (mSr != null) return mSr.color.a;
			if (mMat != null) return mMat.color.a;
			return 1f;
		}
		// Writes to that same single target. Color is a struct, so the code copies it, changes the
		// alpha and assigns it back. With no target the write is dropped.
		set
		{
			if (mRect != null)
			{
				mRect.alpha = value;
			}
			else if (mSr != null)
			{
				Color c = mSr.color;
				c.a = value;
				mSr.color = c;
			}
			else if (mMat != null)
			{
				Color c = mMat.color;
				c.a = value;
				mMat.color = c;
			}
		}
	}
	
	/// <summary>
	/// RotationValue controlled by tweening.
	/// </summary>

	public Quaternion rotationValue
	{
		// Local rotation, so a parent's rotation still applies on top of the tweened angles.
		get
		{
			return cachedTransform.localRotation;
		}
		set
		{
			cachedTransform.localRotation = value;
		}
	}

	public Vector3 scaleValue
	{
		// Local scale, so the tweened values multiply with any parent scale.
		get
		{
			return cachedTransform.localScale;
		}
		set
		{
			cachedTransform.localScale = value;
		}
	}

	public Vector3 positionValue
	{
		get
		{
			// Reads the same space that the setter writes, chosen by worldSpace.
			return worldSpace ? cachedTransform.position : cachedTransform.localPosition;
		}
		set
		{
			// Objects without a UIRect, unanchored rects and world-space mode set the transform
			// directly. An anchored UIRect is moved by an offset through NGUIMath.MoveRect instead
			// of a raw localPosition write.
			if (mRect == null || !mRect.isAnchored || worldSpace)
			{
				if (worldSpace)
					cachedTransform.position = value;
				else
					cachedTransform.localPosition = value;
			}
			else
			{
				// Turns the target into the offset from the current local position. For example,
				// current (10,0) and target (40,20) give a move of (30,20). Only x and y are
				// passed on.
				value -= cachedTransform.localPosition;
				NGUIMath.MoveRect(mRect, value.x, value.y);
			}
		}
	}

	/// <summary>
	/// Same logic as positionValue, used only by the two path channels.
	/// </summary>
	public Vector3 pathValue
	{
		get
		{
			return worldSpace ? cachedTransform.position : cachedTransform.localPosition;
		}
		set
		{
			// The same three cases as positionValue: direct transform write, or an x/y offset
			// passed to NGUIMath.MoveRect for an anchored UIRect.
			if (mRect == null || !mRect.isAnchored || worldSpace)
			{
				if (worldSpace)
					cachedTransform.position = value;
				else
					cachedTransform.localPosition = value;
			}
			else
			{
				value -= cachedTransform.localPosition;
				NGUIMath.MoveRect(mRect, value.x, value.y);
			}
		}
	}

	#region property

	/// <summary>
	/// Each property below wraps its serialized field. The inequality check before assigning leaves
	/// the setter equal to a plain assignment. Update reads these properties every frame, so
	/// changes apply to a running tween at once.
	/// </summary>
	public bool IsUseShowAlpha
	{
		set 
		{
			if (m_IsUseShowAlpha != value)
			{
				m_IsUseShowAlpha = value;
			}
		}
		
		get 
		{ 
			return m_IsUseShowAlpha;
		}
	}

	public float ShowAlphaFrom
	{
		set 
		{
			if (m_ShowAlphaFrom != value)
			{
				m_ShowAlphaFrom = value;
			}
		}
		
		get 
		{ 
			return m_ShowAlphaFrom;
		}
	}

	public float ShowAlphaTo
	{
		set 
		{
			if (m_ShowAlphaTo != value)
			{
				m_ShowAlphaTo = value;
			}
		}
		
		get 
		{ 
			return m_ShowAlphaTo;
		}
	}

	public Method ShowAlphaMethod
	{
		set 
		{
			if (m_ShowAlphaMethod != value)
			{
				m_ShowAlphaMethod = value;
			}
		}
		
		get 
		{ 
			return m_ShowAlphaMethod;
		}
	}

	public AnimationCurve ShowAlphaCurve
	{
		set 
		{
			if (m_ShowAlphaCurve != value)
			{
				m_ShowAlphaCurve = value;
			}
		}
		
		get 
		{ 
			return m_ShowAlphaCurve;
		}
	}

	/// <summary>
	/// showAlphaPerDelta reads this value every frame and recomputes the rate when it changes.
	/// </summary>
	public float ShowAlphaDuration
	{
		set 
		{
			if (m_ShowAlphaDuration != value)
			{
				m_ShowAlphaDuration = value;
			}
		}
		
		get 
		{ 
			return m_ShowAlphaDuration;
		}
	}

	public float ShowAlphaStartDelay
	{
		set 
		{
			if (m_ShowAlphaStartDelay != value)
			{
				m_ShowAlphaStartDelay = value;
			}
		}
		
		get 
		{ 
			return m_ShowAlphaStartDelay;
		}
	}

	/// <summary>
	/// Setting this while the show alpha channel is running changes whether its end raises the
	/// callbacks.
	/// </summary>
	public bool ShowAlphaFinished
	{
		set 
		{
			if (m_ShowAlphaFinished != value)
			{
				m_ShowAlphaFinished = value;
			}
		}
		
		get 
		{ 
			return m_ShowAlphaFinished;
		}
	}

	// show scale

	public bool IsUseShowScale
	{
		set 
		{
			if (m_IsUseShowScale != value)
			{
				m_IsUseShowScale = value;
			}
		}
		
		get 
		{ 
			return m_IsUseShowScale;
		}
	}

	public Vector3 ShowScaleFrom
	{
		set 
		{
			if (m_ShowScaleFrom != value)
			{
				m_ShowScaleFrom = value;
			}
		}
		
		get 
		{ 
			return m_ShowScaleFrom;
		}
	}

	public Vector3 ShowScaleTo
	{
		set 
		{
			if (m_ShowScaleTo != value)
			{
				m_ShowScaleTo = value;
			}
		}
		
		get 
		{ 
			return m_ShowScaleTo;
		}
	}

	public Method ShowScaleMethod
	{
		set 
		{
			if (m_ShowScaleMethod != value)
			{
				m_ShowScaleMethod = value;
			}
		}
		
		get 
		{ 
			return m_ShowScaleMethod;
		}
	}

	public AnimationCurve ShowScaleCurve
	{
		set 
		{
			if (m_ShowScaleCurve != value)
			{
				m_ShowScaleCurve = value;
			}
		}
		
		get 
		{ 
			return m_ShowScaleCurve;
		}
	}

	public float ShowScaleDuration
	{
		set 
		{
			if (m_ShowScaleDuration != value)
			{
				m_ShowScaleDuration = value;
			}
		}
		
		get 
		{ 
			return m_ShowScaleDuration;
		}
	}

	public float ShowScaleStartDelay
	{
		set 
		{
			if (m_ShowScaleStartDelay != value)
			{
				m_ShowScaleStartDelay = value;
			}
		}
		
		get 
		{ 
			return m_ShowScaleStartDelay;
		}
	}

	public bool ShowScaleFinished
	{
		set 
		{
			if (m_ShowScaleFinished != value)
			{
				m_ShowScaleFinished = value;
			}
		}
		
		get 
		{ 
			return m_ShowScaleFinished;
		}
	}

	// show position

	public bool IsUseShowPosition
	{
		set 
		{
			if (m_IsUseShowPosition != value)
			{
				m_IsUseShowPosition = value;
			}
		}
		
		get 
		{ 
			return m_IsUseShowPosition;
		}
	}

	public Vector3 ShowPositionFrom
	{
		set 
		{
			if (m_ShowPositionFrom != value)
			{
				m_ShowPositionFrom = value;
			}
		}
		
		get 
		{ 
			return m_ShowPositionFrom;
		}
	}

	public Vector3 ShowPositionTo
	{
		set 
		{
			if (m_ShowPositionTo != value)
			{
				m_ShowPositionTo = value;
			}
		}
		
		get 
		{ 
			return m_ShowPositionTo;
		}
	}

	public Method ShowPositionMethod
	{
		set 
		{
			if (m_ShowPositionMethod != value)
			{
				m_ShowPositionMethod = value;
			}
		}
		
		get 
		{ 
			return m_ShowPositionMethod;
		}
	}

	public AnimationCurve ShowPositionCurve
	{
		set 
		{
			if (m_ShowPositionCurve != value)
			{
				m_ShowPositionCurve = value;
			}
		}
		
		get 
		{ 
			return m_ShowPositionCurve;
		}
	}

	public float ShowPositionDuration
	{
		set 
		{
			if (m_ShowPositionDuration != value)
			{
				m_ShowPositionDuration = value;
			}
		}
		
		get 
		{ 
			return m_ShowPositionDuration;
		}
	}

	public float ShowPositionStartDelay
	{
		set 
		{
			if (m_ShowPositionStartDelay != value)
			{
				m_ShowPositionStartDelay = value;
			}
		}
		
		get 
		{ 
			return m_ShowPositionStartDelay;
		}
	}

	public bool ShowPositionFinished
	{
		set 
		{
			if (m_ShowPositionFinished != value)
			{
				m_ShowPositionFinished = value;
			}
		}
		
		get 
		{ 
			return m_ShowPositionFinished;
		}
	}

	// show rotation
	
	public bool IsUseShowRotation
	{
		set 
		{
			if (m_IsUseShowRotation != value)
			{
				m_IsUseShowRotation = value;
			}
		}
		
		get 
		{ 
			return m_IsUseShowRotation;
		}
	}

	public Vector3 ShowRotationFrom
	{
		set 
		{
			if (m_ShowRotationFrom != value)
			{
				m_ShowRotationFrom = value;
			}
		}
		
		get 
		{ 
			return m_ShowRotationFrom;
		}
	}

	public Vector3 ShowRotationTo
	{
		set 
		{
			if (m_ShowRotationTo != value)
			{
				m_ShowRotationTo = value;
			}
		}
		
		get 
		{ 
			return m_ShowRotationTo;
		}
	}

	public Method ShowRotationMethod
	{
		set 
		{
			if (m_ShowRotationMethod != value)
			{
				m_ShowRotationMethod = value;
			}
		}
		
		get 
		{ 
			return m_ShowRotationMethod;
		}
	}

	public AnimationCurve ShowRotationCurve
	{
		set 
		{
			if (m_ShowRotationCurve != value)
			{
				m_ShowRotationCurve = value;
			}
		}
		
		get 
		{ 
			return m_ShowRotationCurve;
		}
	}

	public float ShowRotationDuration
	{
		set 
		{
			if (m_ShowRotationDuration != value)
			{
				m_ShowRotationDuration = value;
			}
		}
		
		get 
		{ 
			return m_ShowRotationDuration;
		}
	}

	public float ShowRotationStartDelay
	{
		set 
		{
			if (m_ShowRotationStartDelay != value)
			{
				m_ShowRotationStartDelay = value;
			}
		}
		
		get 
		{ 
			return m_ShowRotationStartDelay;
		}
	}

	public bool ShowRotationFinished
	{
		set 
		{
			if (m_ShowRotationFinished != value)
			{
				m_ShowRotationFinished = value;
			}
		}
		
		get 
		{ 
			return m_ShowRotationFinished;
		}
	}

	// show path
	
	public bool IsUseShowPath
	{
		set 
		{
			if (m_IsUseShowPath != value)
			{
				m_IsUseShowPath = value;
			}
		}
		
		get 
		{ 
			return m_IsUseShowPath;
		}
	}

	/// <summary>
	/// Read by Update on every path frame, so switching it mid-tween changes the path shape at
	/// once.
	/// </summary>
	public bool IsPathEx
	{
		set 
		{
			if (m_IsPathEx != value)
			{
				m_IsPathEx = value;
			}
		}
		
		get 
		{ 
			return m_IsPathEx;
		}
	}

	public Vector3 ShowPathFrom
	{
		set 
		{
			if (m_ShowPathFrom != value)
			{
				m_ShowPathFrom = value;
			}
		}
		
		get 
		{ 
			return m_ShowPathFrom;
		}
	}

	public Vector3 ShowPathTo
	{
		set 
		{
			if (m_ShowPathTo != value)
			{
				m_ShowPathTo = value;
			}
		}
		
		get 
		{ 
			return m_ShowPathTo;
		}
	}

	public Method ShowPathMethod
	{
		set 
		{
			if (m_ShowPathMethod != value)
			{
				m_ShowPathMethod = value;
			}
		}
		
		get 
		{ 
			return m_ShowPathMethod;
		}
	}

	public AnimationCurve ShowPathCurve
	{
		set 
		{
			if (m_ShowPathCurve != value)
			{
				m_ShowPathCurve = value;
			}
		}
		
		get 
		{ 
			return m_ShowPathCurve;
		}
	}

	public AnimationCurve ShowPathCurveX
	{
		set 
		{
			if (m_ShowPathCurveX != value)
			{
				m_ShowPathCurveX = value;
			}
		}
		
		get 
		{ 
			return m_ShowPathCurveX;
		}
	}

	public AnimationCurve ShowPathCurveY
	{
		set 
		{
			if (m_ShowPathCurveY != value)
			{
				m_ShowPathCurveY = value;
			}
		}
		
		get 
		{ 
			return m_ShowPathCurveY;
		}
	}

	public float ShowPathDuration
	{
		set 
		{
			if (m_ShowPathDuration != value)
			{
				m_ShowPathDuration = value;
			}
		}
		
		get 
		{ 
			return m_ShowPathDuration;
		}
	}

	public float ShowPathStartDelay
	{
		set 
		{
			if (m_ShowPathStartDelay != value)
			{
				m_ShowPathStartDelay = value;
			}
		}
		
		get 
		{ 
			return m_ShowPathStartDelay;
		}
	}

	public bool ShowPathFinished
	{
		set 
		{
			if (m_ShowPathFinished != value)
			{
				m_ShowPathFinished = value;
			}
		}
		
		get 
		{ 
			return m_ShowPathFinished;
		}
	}

	// close alpha

	public bool IsUseCloseAlpha
	{
		set 
		{
			if (m_IsUseCloseAlpha != value)
			{
				m_IsUseCloseAlpha = value;
			}
		}
		
		get 
		{ 
			return m_IsUseCloseAlpha;
		}
	}

	public float CloseAlphaFrom
	{
		set 
		{
			if (m_CloseAlphaFrom != value)
			{
				m_CloseAlphaFrom = value;
			}
		}
		
		get 
		{ 
			return m_CloseAlphaFrom;
		}
	}

	public float CloseAlphaTo
	{
		set 
		{
			if (m_CloseAlphaTo != value)
			{
				m_CloseAlphaTo = value;
			}
		}
		
		get 
		{ 
			return m_CloseAlphaTo;
		}
	}

	public Method CloseAlphaMethod
	{
		set 
		{
			if (m_CloseAlphaMethod != value)
			{
				m_CloseAlphaMethod = value;
			}
		}
		
		get 
		{ 
			return m_CloseAlphaMethod;
		}
	}

	public AnimationCurve CloseAlphaCurve
	{
		set 
		{
			if (m_CloseAlphaCurve != value)
			{
				m_CloseAlphaCurve = value;
			}
		}
		
		get 
		{ 
			return m_CloseAlphaCurve;
		}
	}

	public float CloseAlphaDuration
	{
		set 
		{
			if (m_CloseAlphaDuration != value)
			{
				m_CloseAlphaDuration = value;
			}
		}
		
		get 
		{ 
			return m_CloseAlphaDuration;
		}
	}

	public float CloseAlphaStartDelay
	{
		set 
		{
			if (m_CloseAlphaStartDelay != value)
			{
				m_CloseAlphaStartDelay = value;
			}
		}
		
		get 
		{ 
			return m_CloseAlphaStartDelay;
		}
	}

	public bool CloseAlphaFinished
	{
		set 
		{
			if (m_CloseAlphaFinished != value)
			{
				m_CloseAlphaFinished = value;
			}
		}
		
		get 
		{ 
			return m_CloseAlphaFinished;
		}
	}

	// close scale

	public bool IsUseCloseScale
	{
		set 
		{
			if (m_IsUseCloseScale != value)
			{
				m_IsUseCloseScale = value;
			}
		}
		
		get 
		{ 
			return m_IsUseCloseScale;
		}
	}

	public Vector3 CloseScaleFrom
	{
		set 
		{
			if (m_CloseScaleFrom != value)
			{
				m_CloseScaleFrom = value;
			}
		}
		
		get 
		{ 
			return m_CloseScaleFrom;
		}
	}

	public Vector3 CloseScaleTo
	{
		set 
		{
			if (m_CloseScaleTo != value)
			{
				m_CloseScaleTo = value;
			}
		}
		
		get 
		{ 
			return m_CloseScaleTo;
		}
	}

	public Method CloseScaleMethod
	{
		set 
		{
			if (m_CloseScaleMethod != value)
			{
				m_CloseScaleMethod = value;
			}
		}
		
		get 
		{ 
			return m_CloseScaleMethod;
		}
	}

	public AnimationCurve CloseScaleCurve
	{
		set 
		{
			if (m_CloseScaleCurve != value)
			{
				m_CloseScaleCurve = value;
			}
		}
		
		get 
		{ 
			return m_CloseScaleCurve;
		}
	}

	public float CloseScaleDuration
	{
		set 
		{
			if (m_CloseScaleDuration != value)
			{
				m_CloseScaleDuration = value;
			}
		}
		
		get 
		{ 
			return m_CloseScaleDuration;
		}
	}

	public float CloseScaleStartDelay
	{
		set 
		{
			if (m_CloseScaleStartDelay != value)
			{
				m_CloseScaleStartDelay = value;
			}
		}
		
		get 
		{ 
			return m_CloseScaleStartDelay;
		}
	}

	public bool CloseScaleFinished
	{
		set 
		{
			if (m_CloseScaleFinished != value)
			{
				m_CloseScaleFinished = value;
			}
		}
		
		get 
		{ 
			return m_CloseScaleFinished;
		}
	}

	// close position

	public bool IsUseClosePosition
	{
		set 
		{
			if (m_IsUseClosePosition != value)
			{
				m_IsUseClosePosition = value;
			}
		}
		
		get 
		{ 
			return m_IsUseClosePosition;
		}
	}

	public Vector3 ClosePositionFrom
	{
		set 
		{
			if (m_ClosePositionFrom != value)
			{
				m_ClosePositionFrom = value;
			}
		}
		
		get 
		{ 
			return m_ClosePositionFrom;
		}
	}

	public Vector3 ClosePositionTo
	{
		set 
		{
			if (m_ClosePositionTo != value)
			{
				m_ClosePositionTo = value;
			}
		}
		
		get 
		{ 
			return m_ClosePositionTo;
		}
	}

	public Method ClosePositionMethod
	{
		set 
		{
			if (m_ClosePositionMethod != value)
			{
				m_ClosePositionMethod = value;
			}
		}
		
		get 
		{ 
			return m_ClosePositionMethod;
		}
	}

	public AnimationCurve ClosePositionCurve
	{
		set 
		{
			if (m_ClosePositionCurve != value)
			{
				m_ClosePositionCurve = value;
			}
		}
		
		get 
		{ 
			return m_ClosePositionCurve;
		}
	}

	public float ClosePositionDuration
	{
		set 
		{
			if (m_ClosePositionDuration != value)
			{
				m_ClosePositionDuration = value;
			}
		}
		
		get 
		{ 
			return m_ClosePositionDuration;
		}
	}

	public float ClosePositionStartDelay
	{
		set 
		{
			if (m_ClosePositionStartDelay != value)
			{
				m_ClosePositionStartDelay = value;
			}
		}
		
		get 
		{ 
			return m_ClosePositionStartDelay;
		}
	}

	public bool ClosePositionFinished
	{
		set 
		{
			if (m_ClosePositionFinished != value)
			{
				m_ClosePositionFinished = value;
			}
		}
		
		get 
		{ 
			return m_ClosePositionFinished;
		}
	}

	// close rotation
	
	public bool IsUseCloseRotation
	{
		set 
		{
			if (m_IsUseCloseRotation != value)
			{
				m_IsUseCloseRotation = value;
			}
		}
		
		get 
		{ 
			return m_IsUseCloseRotation;
		}
	}

	public Vector3 CloseRotationFrom
	{
		set 
		{
			if (m_CloseRotationFrom != value)
			{
				m_CloseRotationFrom = value;
			}
		}
		
		get 
		{ 
			return m_CloseRotationFrom;
		}
	}

	public Vector3 CloseRotationTo
	{
		set 
		{
			if (m_CloseRotationTo != value)
			{
				m_CloseRotationTo = value;
			}
		}
		
		get 
		{ 
			return m_CloseRotationTo;
		}
	}

	public Method CloseRotationMethod
	{
		set 
		{
			if (m_CloseRotationMethod != value)
			{
				m_CloseRotationMethod = value;
			}
		}
		
		get 
		{ 
			return m_CloseRotationMethod;
		}
	}

	public AnimationCurve CloseRotationCurve
	{
		set 
		{
			if (m_CloseRotationCurve != value)
			{
				m_CloseRotationCurve = value;
			}
		}
		
		get 
		{ 
			return m_CloseRotationCurve;
		}
	}

	public float CloseRotationDuration
	{
		set 
		{
			if (m_CloseRotationDuration != value)
			{
				m_CloseRotationDuration = value;
			}
		}
		
		get 
		{ 
			return m_CloseRotationDuration;
		}
	}

	public float CloseRotationStartDelay
	{
		set 
		{
			if (m_CloseRotationStartDelay != value)
			{
				m_CloseRotationStartDelay = value;
			}
		}
		
		get 
		{ 
			return m_CloseRotationStartDelay;
		}
	}

	public bool CloseRotationFinished
	{
		set 
		{
			if (m_CloseRotationFinished != value)
			{
				m_CloseRotationFinished = value;
			}
		}
		
		get 
		{ 
			return m_CloseRotationFinished;
		}
	}

	// close path
	
	public bool IsUseClosePath
	{
		set 
		{
			if (m_IsUseClosePath != value)
			{
				m_IsUseClosePath = value;
			}
		}
		
		get 
		{ 
			return m_IsUseClosePath;
		}
	}

	/// <summary>
	/// Close-path counterpart of IsPathEx, read by Update on every close-path frame.
	/// </summary>
	public bool IsClosePathEx
	{
		set 
		{
			if (m_IsClosePathEx != value)
			{
				m_IsClosePathEx = value;
			}
		}
		
		get 
		{ 
			return m_IsClosePathEx;
		}
	}

	public Vector3 ClosePathFrom
	{
		set 
		{
			if (m_ClosePathFrom != value)
			{
				m_ClosePathFrom = value;
			}
		}
		
		get 
		{ 
			return m_ClosePathFrom;
		}
	}

	public Vector3 ClosePathTo
	{
		set 
		{
			if (m_ClosePathTo != value)
			{
				m_ClosePathTo = value;
			}
		}
		
		get 
		{ 
			return m_ClosePathTo;
		}
	}

	public Method ClosePathMethod
	{
		set 
		{
			if (m_ClosePathMethod != value)
			{
				m_ClosePathMethod = value;
			}
		}
		
		get 
		{ 
			return m_ClosePathMethod;
		}
	}

	public AnimationCurve ClosePathCurve
	{
		set 
		{
			if (m_ClosePathCurve != value)
			{
				m_ClosePathCurve = value;
			}
		}
		
		get 
		{ 
			return m_ClosePathCurve;
		}
	}

	public AnimationCurve ClosePathCurveX
	{
		set 
		{
			if (m_ClosePathCurveX != value)
			{
				m_ClosePathCurveX = value;
			}
		}
		
		get 
		{ 
			return m_ClosePathCurveX;
		}
	}

	public AnimationCurve ClosePathCurveY
	{
		set 
		{
			if (m_ClosePathCurveY != value)
			{
				m_ClosePathCurveY = value;
			}
		}
		
		get 
		{ 
			return m_ClosePathCurveY;
		}
	}

	public float ClosePathDuration
	{
		set 
		{
			if (m_ClosePathDuration != value)
			{
				m_ClosePathDuration = value;
			}
		}
		
		get 
		{ 
			return m_ClosePathDuration;
		}
	}

	public float ClosePathStartDelay
	{
		set 
		{
			if (m_ClosePathStartDelay != value)
			{
				m_ClosePathStartDelay = value;
			}
		}
		
		get 
		{ 
			return m_ClosePathStartDelay;
		}
	}

	public bool ClosePathFinished
	{
		set 
		{
			if (m_ClosePathFinished != value)
			{
				m_ClosePathFinished = value;
			}
		}
		
		get 
		{ 
			return m_ClosePathFinished;
		}
	}

	#endregion

	/// <summary>
	/// Resolves the alpha target once. UIRect comes first, then SpriteRenderer. Only when neither
	/// exists does it use the Renderer's material, and if that also yields nothing, it looks for a
	/// UIRect in the children. Scale, position, rotation and path use cachedTransform, so they work
	/// without any of these targets.
	/// </summary>
	void Awake()
	{
		mRect = GetComponent<UIRect>();
		mSr = GetComponent<SpriteRenderer>();

		if (mRect == null && mSr == null)
		{
			Renderer ren = GetComponent<Renderer>();
			// Renderer.material gives this renderer its own material instance, so alpha written
			// through mMat does not change other renderers that share the asset.
			if (ren != null) mMat = ren.material;
			// GetComponentInChildren also checks this object, but this object is already known to
			// lack a UIRect, so the result comes from a child.
			if (mMat == null) mRect = GetComponentInChildren<UIRect>();
		}
	}

	/// <summary>
	/// Advances every armed channel once per frame in a fixed order: show alpha, scale, position,
	/// rotation, path, then the close channels in the same order. Show and close channels are
	/// independent. If both groups run together, the close write to a shared property lands last
	/// each frame, and path overwrites position within a group. Scaled Time.deltaTime and Time.time
	/// drive progress and delays, so both pause when the time scale is 0. ExecuteInEditMode makes
	/// this run in the editor too.
	/// </summary>
	void Update()
	{
		float dt = Time.deltaTime;
		float currentTime = Time.time;
		// A channel runs only while it is both armed and enabled. Clearing IsUseShowAlpha freezes
		// it mid-way, and setting it again resumes from the same factor because Begin stays true.
		if (m_ShowAlphaBegin && IsUseShowAlpha)
		{
			// The start moment is fixed on the first frame after arming. For example, Time.time 10
			// with a delay of 0.3 gives 10.3. With a zero delay, progress starts in that same
			// frame.
			if (!showAlphaStartTime)
			{
				showAlphaStartTime = true;
				showAlphaTime = currentTime + ShowAlphaStartDelay;
			}
			
			if (currentTime >= showAlphaTime)
			{
				// Progress grows by rate times frame time, then is clamped. A long frame or the
				// 1000 rate for zero duration therefore stops exactly at 1.
				showAlphaFactor += showAlphaPerDelta * dt;
				showAlphaFactor = Mathf.Clamp01(showAlphaFactor);
				tempVal = Sample(showAlphaFactor, ShowAlphaMethod, ShowAlphaCurve);
				// Mathf.Lerp clamps its t, so a curve that overshoots cannot push alpha beyond
				// From or To.
				alphaValue = Mathf.Lerp(ShowAlphaFrom, ShowAlphaTo, tempVal);

				// Enters the end handling when the duration is zero or the factor touches either
				// edge of [0,1].
				if (ShowAlphaDuration == 0f || showAlphaFactor >= 1f || showAlphaFactor <= 0f)
				{
					// Stops the channel for a zero duration, or when the factor reached the edge
					// it moves toward: 1 for a positive rate, 0 for a negative one. Clearing Begin
					// keeps later frames out of this block.
					if (ShowAlphaDuration == 0f || (showAlphaFactor == 1f && showAlphaAmountPerDelta > 0f) ||
						(showAlphaFactor == 0f && showAlphaAmountPerDelta < 0f))
					{
						m_ShowAlphaBegin = false;
					}

					// Only a channel flagged Finished reports. OnShowComplete runs before the
					// channel-specific delegate, and either may be null.
					if (ShowAlphaFinished)
					{
						if (OnShowComplete != null)
						{
							OnShowComplete();
						}
						
						if (OnShowAlphaComplete != null)
						{
							OnShowAlphaComplete();
						}
					}
				}
			}
		}

		if (m_ShowScaleBegin && IsUseShowScale)
		{
			if (!showScaleStartTime)
			{
				showScaleStartTime = true;
				showScaleTime = currentTime + ShowScaleStartDelay;
			}

			// Waits until the delay has passed. Until then the scale keeps whatever value it had,
			// not ShowScaleFrom.
			if (currentTime >= showScaleTime)
			{
				showScaleFactor += showScalePerDelta * dt;
				showScaleFactor = Mathf.Clamp01(showScaleFactor);
				tempVal = Sample(showScaleFactor, ShowScaleMethod, ShowScaleCurve);
				// Unclamped blend. With From (0,0,0), To (1,1,1) and t = 1.1 from an overshooting
				// curve, the scale becomes (1.1,1.1,1.1).
				scaleValue = ShowScaleFrom * (1f - tempVal) + ShowScaleTo * tempVal;

				if (ShowScaleDuration == 0f || showScaleFactor >= 1f || showScaleFactor <= 0f)
				{
					if (ShowScaleDuration == 0f || (showScaleFactor == 1f && showScaleAmountPerDelta > 0f) ||
						(showScaleFactor == 0f && showScaleAmountPerDelta < 0f))
					{
						m_ShowScaleBegin = false;
					}

					if (ShowScaleFinished)
					{
						if (OnShowComplete != null)
						{
							OnShowComplete();
						}

						if (OnShowScaleComplete != null)
						{
							OnShowScaleComplete();
						}
					}
				}
			}
		}

		if (m_ShowPositionBegin && IsUseShowPosition)
		{
			if (!showPositionStartTime)
			{
				showPositionStartTime = true;
				showPositionTime = currentTime + ShowPositionStartDelay;
			}

			if (currentTime >= showPositionTime)
			{
				showPositionFactor += showPositionPerDelta * dt;
				showPositionFactor = Mathf.Clamp01(showPositionFactor);
				tempVal = Sample(showPositionFactor, ShowPositionMethod, ShowPositionCurve);
				// Written through positionValue, so an anchored UIRect is moved by the offset from
				// its current local position.
				positionValue = ShowPositionFrom * (1f - tempVal) + ShowPositionTo * tempVal;

				if (ShowPositionDuration == 0f || showPositionFactor >= 1f || showPositionFactor <= 0f)
				{
					if (ShowPositionDuration == 0f || (showPositionFactor == 1f && showPositionAmountPerDelta > 0f) ||
						(showPositionFactor == 0f && showPositionAmountPerDelta < 0f))
					{
						m_ShowPositionBegin = false;
					}

					if (ShowPositionFinished)
					{
						if (OnShowComplete != null)
						{
							OnShowComplete();
						}

						if (OnShowPositionComplete != null)
						{
							OnShowPositionComplete();
						}
					}
				}
			}
		}

		if (m_ShowRotationBegin && IsUseShowRotation)
		{
			if (!showRotationStartTime)
			{
				showRotationStartTime = true;
				showRotationTime = currentTime + ShowRotationStartDelay;
			}

			if (currentTime >= showRotationTime)
			{
				showRotationFactor += showRotationPerDelta * dt;
				showRotationFactor = Mathf.Clamp01(showRotationFactor);
				tempVal = Sample(showRotationFactor, ShowRotationMethod, ShowRotationCurve);
				// Per-axis Euler lerp. For example, z from 0 to 90 at t = 0.5 gives a 45 degree z
				// rotation. The result replaces localRotation completely.
				rotationValue = Quaternion.Euler(new Vector3(Mathf.Lerp(ShowRotationFrom.x, ShowRotationTo.x, tempVal), 
                                            Mathf.Lerp(ShowRotationFrom.y, ShowRotationTo.y, tempVal), 
					                        Mathf.Lerp(ShowRotationFrom.z, ShowRotationTo.z, tempVal)));

				if (ShowRotationDuration == 0f || showRotationFactor >= 1f || showRotationFactor <= 0f)
				{
					if (ShowRotationDuration == 0f || (showRotationFactor == 1f && showRotationAmountPerDelta > 0f) ||
						(showRotationFactor == 0f && showRotationAmountPerDelta < 0f))
					{
						m_ShowRotationBegin = false;
					}

					if (ShowRotationFinished)
					{
						if (OnShowComplete != null)
						{
							OnShowComplete();
						}

						if (OnShowRotationComplete != null)
						{
							OnShowRotationComplete();
						}
					}
				}
			}
		}

		if (m_ShowPathBegin && IsUseShowPath)
		{
			if (!showPathStartTime)
			{
				showPathStartTime = true;
				showPathTime = currentTime + ShowPathStartDelay;
			}

			if (currentTime >= showPathTime)
			{
				showPathFactor += showPathPerDelta * dt;
				showPathFactor = Mathf.Clamp01(showPathFactor);

				// IsPathEx picks the two-curve form. The single-curve form passes only
				// ShowPathCurve.
				if (IsPathEx)
				{
					tempVect = SamplePath(showPathFactor, ShowPathMethod, IsPathEx, ShowPathCurveX, ShowPathCurveY);
				}
				else
				{
					tempVect = SamplePath(showPathFactor, ShowPathMethod, IsPathEx, ShowPathCurve);
				}

				// The two sampled components place x and y between From and To, while z stays at
				// ShowPathFrom.z. For example, From (0,0), To (100,50) and a sample of (0.5,0.707)
				// give (50,35.35).
				pathValue = new Vector3(ShowPathFrom.x + (ShowPathTo.x - ShowPathFrom.x) * tempVect.x,
					                    ShowPathFrom.y + (ShowPathTo.y - ShowPathFrom.y) * tempVect.y,
					                    ShowPathFrom.z);

				if (ShowPathDuration == 0f || showPathFactor >= 1f || showPathFactor <= 0f)
				{
					if (ShowPathDuration == 0f || (showPathFactor == 1f && showPathAmountPerDelta > 0f) ||
						(showPathFactor == 0f && showPathAmountPerDelta < 0f))
					{
						m_ShowPathBegin = false;
					}

					if (ShowPathFinished)
					{
						if (OnShowComplete != null)
						{
							OnShowComplete();
						}

						if (OnShowPathComplete != null)
						{
							OnShowPathComplete();
						}
					}
				}
			}
		}

		// The close channels repeat the show logic with their own state, delays and rates, and
		// report through OnCloseComplete.
		if (m_CloseAlphaBegin && IsUseCloseAlpha)
		{
			if (!closeAlphaStartTime)
			{
				closeAlphaStartTime = true;
				closeAlphaTime = currentTime + CloseAlphaStartDelay;
			}

			if (currentTime >= closeAlphaTime)
			{
				closeAlphaFactor += closeAlphaPerDelta * dt;
				closeAlphaFactor = Mathf.Clamp01(closeAlphaFactor);
				tempVal = Sample(closeAlphaFactor, CloseAlphaMethod, CloseAlphaCurve);
				// Clamped blend, as in show alpha. CloseAlphaFrom 1 and CloseAlphaTo 0 at t = 0.25
				// give alpha 0.75.
				alphaValue = Mathf.Lerp(CloseAlphaFrom, CloseAlphaTo, tempVal);

				if (CloseAlphaDuration == 0f || closeAlphaFactor >= 1f || closeAlphaFactor <= 0f)
				{
					if (CloseAlphaDuration == 0f || (closeAlphaFactor == 1f && closeAlphaAmountPerDelta > 0f) ||
						(closeAlphaFactor == 0f && closeAlphaAmountPerDelta < 0f))
					{
						m_CloseAlphaBegin = false;
					}

					if (CloseAlphaFinished)
					{
						if (OnCloseComplete != null)
						{
							OnCloseComplete();
						}

						if (OnCloseAlphaComplete != null)
						{
							OnCloseAlphaComplete();
						}
					}
				}
			}
		}

		if (m_CloseScaleBegin && IsUseCloseScale)
		{
			if (!closeScaleStartTime)
			{
				closeScaleStartTime = true;
				closeScaleTime = currentTime + CloseScaleStartDelay;
			}

			if (currentTime >= closeScaleTime)
			{
				closeScaleFactor += closeScalePerDelta * dt;
				closeScaleFactor = Mathf.Clamp01(closeScaleFactor);
				tempVal = Sample(closeScaleFactor, CloseScaleMethod, CloseScaleCurve);
				// Unclamped blend, as in show scale, so an overshooting close curve can go past
				// CloseScaleTo.
				scaleValue = CloseScaleFrom * (1f - tempVal) + CloseScaleTo * tempVal;

				if (CloseScaleDuration == 0f || closeScaleFactor >= 1f || closeScaleFactor <= 0f)
				{
					if (CloseScaleDuration == 0f || (closeScaleFactor == 1f && closeScaleAmountPerDelta > 0f) ||
						(closeScaleFactor == 0f && closeScaleAmountPerDelta < 0f))
					{
						m_CloseScaleBegin = false;
					}

					if (CloseScaleFinished)
					{
						if (OnCloseComplete != null)
						{
							OnCloseComplete();
						}

						if (OnCloseScaleComplete != null)
						{
							OnCloseScaleComplete();
						}
					}
				}
			}
		}

		if (m_ClosePositionBegin && IsUseClosePosition)
		{
			if (!closePositionStartTime)
			{
				closePositionStartTime = true;
				closePositionTime = currentTime + ClosePositionStartDelay;
			}

			if (currentTime >= closePositionTime)
			{
				closePositionFactor += closePositionPerDelta * dt;
				closePositionFactor = Mathf.Clamp01(closePositionFactor);
				tempVal = Sample(closePositionFactor, ClosePositionMethod, ClosePositionCurve);
				// Goes through positionValue. If the show position channel is still running, this
				// close write comes later in the frame and wins.
				positionValue = ClosePositionFrom * (1f - tempVal) + ClosePositionTo * tempVal;

				if (ClosePositionDuration == 0f || closePositionFactor >= 1f || closePositionFactor <= 0f)
				{
					if (ClosePositionDuration == 0f || (closePositionFactor == 1f && closePositionAmountPerDelta > 0f) ||
						(closePositionFactor == 0f && closePositionAmountPerDelta < 0f))
					{
						m_ClosePositionBegin = false;
					}

					if (ClosePositionFinished)
					{
						if (OnCloseComplete != null)
						{
							OnCloseComplete();
						}

						if (OnClosePositionComplete != null)
						{
							OnClosePositionComplete();
						}
					}
				}
			}
		}

		if (m_CloseRotationBegin && IsUseCloseRotation)
		{
			if (!closeRotationStartTime)
			{
				closeRotationStartTime = true;
				closeRotationTime = currentTime + CloseRotationStartDelay;
			}

			if (currentTime >= closeRotationTime)
			{
				closeRotationFactor += closeRotationPerDelta * dt;
				closeRotationFactor = Mathf.Clamp01(closeRotationFactor);
				tempVal = Sample(closeRotationFactor, CloseRotationMethod, CloseRotationCurve);
				// Per-axis Euler lerp, as in show rotation. It replaces localRotation completely,
				// including anything the show rotation wrote earlier in this frame.
				rotationValue = Quaternion.Euler(new Vector3(Mathf.Lerp(CloseRotationFrom.x, CloseRotationTo.x, tempVal), 
                                            Mathf.Lerp(CloseRotationFrom.y, CloseRotationTo.y, tempVal), 
					                        Mathf.Lerp(CloseRotationFrom.z, CloseRotationTo.z, tempVal)));

				if (CloseRotationDuration == 0f || closeRotationFactor >= 1f || closeRotationFactor <= 0f)
				{
					if (CloseRotationDuration == 0f || (closeRotationFactor == 1f && closeRotationAmountPerDelta > 0f) ||
						(closeRotationFactor == 0f && closeRotationAmountPerDelta < 0f))
					{
						m_CloseRotationBegin = false;
					}

					if (CloseRotationFinished)
					{
						if (OnCloseComplete != null)
						{
							OnCloseComplete();
						}

						if (OnCloseRotationComplete != null)
						{
							OnCloseRotationComplete();
						}
					}
				}
			}
		}

		if (m_ClosePathBegin && IsUseClosePath)
		{
			if (!closePathStartTime)
			{
				closePathStartTime = true;
				closePathTime = currentTime + ClosePathStartDelay;
			}
			
			if (currentTime >= closePathTime)
			{
				closePathFactor += closePathPerDelta * dt;
				closePathFactor = Mathf.Clamp01(closePathFactor);

				// IsClosePathEx picks the two-curve form, matching IsPathEx for the show path.
				if (IsClosePathEx)
				{
					tempVect = SamplePath(closePathFactor, ClosePathMethod, IsClosePathEx, ClosePathCurveX, ClosePathCurveY);
				}
				else
				{
					tempVect = SamplePath(closePathFactor, ClosePathMethod, IsClosePathEx, ClosePathCurve);
				}

				// Same placement as the show path: x and y move between ClosePathFrom and
				// ClosePathTo, and z stays at ClosePathFrom.z.
				pathValue = new Vector3(ClosePathFrom.x + (ClosePathTo.x - ClosePathFrom.x) * tempVect.x,
				                        ClosePathFrom.y + (ClosePathTo.y - ClosePathFrom.y) * tempVect.y,
				                        ClosePathFrom.z);
				
				if (ClosePathDuration == 0f || closePathFactor >= 1f || closePathFactor <= 0f)
				{
					if (ClosePathDuration == 0f || (closePathFactor == 1f && closePathAmountPerDelta > 0f) ||
					    (closePathFactor == 0f && closePathAmountPerDelta < 0f))
					{
						m_ClosePathBegin = false;
					}
					
					if (ClosePathFinished)
					{
						if (OnCloseComplete != null)
						{
							OnCloseComplete();
						}
						
						if (OnClosePathComplete != null)
						{
							OnClosePathComplete();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// 对一个因子进行采样
	/// </summary>
	/// <param name="factor"></param>
	/// <param name="method"></param>
	/// <returns></returns>
	public float Sample(float factor, Method method, AnimationCurve animationCurve = null)
	{
		// Clamps the factor, then maps it through the chosen shape. Every fixed formula below maps
		// 0 to 0 and 1 to 1, so the endpoints are reached exactly.
		float val = Mathf.Clamp01(factor);
		
		if (method == Method.EaseIn)
		{
			// Starts slow and speeds up. For example, 0.5 gives 1 - sin(π/4) ≈ 0.293.
			val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
		}
		else if (method == Method.EaseOut)
		{
			// Starts fast and slows down. For example, 0.5 gives sin(π/4) ≈ 0.707.
			val = Mathf.Sin(0.5f * Mathf.PI * val);
		}
		else if (method == Method.EaseInOut)
		{
			// Subtracting one sine period slows both ends. 0.25 gives 0.25 - 1/(2π) ≈ 0.091, 0.5
			// stays 0.5, and 0.75 gives ≈ 0.909.
			val -= Mathf.Sin(val * 2f * Mathf.PI) / (2f * Mathf.PI);
		}
		else if (method == Method.BounceIn)
		{
			// Uses BounceLogic directly, so the value first reaches 1 early and then dips back a
			// few times before settling at 1.
			val = BounceLogic(val);
		}
		else if (method == Method.BounceOut)
		{
			// Mirrors BounceLogic, so the small dips come near the start and the last stretch
			// rises smoothly to 1.
			val = 1f - BounceLogic(1f - val);
		}
		else
		{
			// None, Linear and any other value land here. The curve defines the shape, and a null
			// curve leaves a plain linear ramp. A custom curve may return values outside [0,1].
			val = animationCurve == null ? val : animationCurve.Evaluate(val);
		}
		
		return val;
	}

	/// <summary>
	/// 对一个因子进行轨迹采样
	/// </summary>
	/// <param name="factor"></param>
	/// <param name="method"></param>
	/// <returns></returns>
	public Vector2 SamplePath(float factor, Method method, bool isPathEx = false, AnimationCurve animationCurve = null, AnimationCurve animationCurveY = null)
	{
		// Applies the same fixed easings as Sample, but leaves Linear and None unshaped. The curve
		// is then applied on top for every method, so easing and curve combine.
		float val = Mathf.Clamp01(factor);

		if (method == Method.EaseIn)
		{
			val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
		}
		else if (method == Method.EaseOut)
		{
			val = Mathf.Sin(0.5f * Mathf.PI * val);
		}
		else if (method == Method.EaseInOut)
		{
			val -= Mathf.Sin(val * 2f * Mathf.PI) / (2f * Mathf.PI);
		}
		else if (method == Method.BounceIn)
		{
			val = BounceLogic(val);
		}
		else if (method == Method.BounceOut)
		{
			val = 1f - BounceLogic(1f - val);
		}

		if (isPathEx)
		{
			// Two-curve form: x comes from the first curve and y from animationCurveY, both
			// evaluated at the eased value. A null curve falls back to the eased value for that
			// axis.
			return new Vector2(animationCurve == null ? val :animationCurve.Evaluate(val), animationCurveY == null ? val :animationCurveY.Evaluate(val));
		}
		else
		{
			// Single-curve form: x is the factor as passed, before clamping and easing, so
			// horizontal progress stays linear in time while y follows the easing and the curve.
			// For example, EaseOut with the identity curve at factor 0.5 gives (0.5,0.707), which
			// bows the path above the straight line.
			return new Vector2(factor, animationCurve == null ? val :animationCurve.Evaluate(val));
		}
	}

	/// <summary>
	/// Four parabolas with the same 7.5625 coefficient, joined where each one reaches 1: at
	/// 0.363636, 0.727272, 0.90909 and 1. Between the joins the value dips to 0.75, 0.9375 and
	/// 0.984375, at the vertices 0.545454, 0.818181 and 0.9545454. Check: 7.5625 × 0.363636² ≈ 1.0,
	/// so the first arc ends at 1.
	/// </summary>
	private float BounceLogic(float val)
	{
		if (val < 0.363636f)
		{
			// First arc: rises from 0 at val 0 to about 1 at 0.363636, with no constant term.
			val = 7.5625f * val * val;
		}
		else if (val < 0.727272f)
		{
			float y = 7.5625f;
			// Offset from the second vertex. At val 0.727272 the offset is 0.181818, and 7.5625 ×
			// 0.0331 + 0.75 ≈ 1.0.
			float x = val - 0.545454f;
			// Assigning x to val first turns the next line into y·x·x plus the vertex height.
			val = x;
			val = y * x * val + 0.75f;
		}
		else if (val < 0.90909f)
		{
			float y = 7.5625f;
			// Third arc. At val 0.90909 the offset is about 0.0909, and 7.5625 × 0.00826 + 0.9375
			// ≈ 1.0.
			float x = val - 0.818181f;
			val = x;
			val = y * x * val + 0.9375f;
		}
		else
		{
			float y = 7.5625f;
			// Last arc, which ends at val 1. There the offset is 0.0454546, and 7.5625 × 0.002066
			// ≈ 0.015625, which with 0.984375 gives exactly 1.
			float x = val - 0.9545454f;
			val = x;
			val = y * x * val + 0.984375f;
		}
		
		return val;
	}
	
	/// <summary>
	/// 打开的时候
	/// </summary>
	public void OnShow()
	{
		// Arms each enabled show channel and restarts it at factor 0 with a fresh delay. Disabled
		// channels keep their state. Calling this again during a show restarts the enabled
		// channels from their From values. Close channels that are already running are not
		// stopped.
		if (IsUseShowAlpha)
		{
			m_ShowAlphaBegin = true;
			showAlphaStartTime = false;
			showAlphaFactor = 0f;
		}

		if (IsUseShowScale)
		{
			m_ShowScaleBegin = true;
			showScaleStartTime = false;
			showScaleFactor = 0f;
		}

		if (IsUseShowPosition)
		{
			m_ShowPositionBegin = true;
			showPositionStartTime = false;
			showPositionFactor = 0f;
		}

		if (IsUseShowRotation)
		{
			m_ShowRotationBegin = true;
			showRotationStartTime = false;
			showRotationFactor = 0f;
		}

		if (IsUseShowPath)
		{
			m_ShowPathBegin = true;
			showPathStartTime = false;
			showPathFactor = 0f;
		}

		// When no show channel is flagged Finished, nothing would report the end, so
		// OnShowComplete runs at once inside this call. The check reads the flags whether or not
		// each channel is enabled, so a flagged channel must also be enabled for OnShowComplete to
		// be raised at all.
		if (!ShowAlphaFinished && !ShowScaleFinished && !ShowPositionFinished && !ShowRotationFinished && !ShowPathFinished)
		{
			if (OnShowComplete != null)
			{
				OnShowComplete();
			}
		}
	}

	/// <summary>
	/// 关闭的时候
	/// </summary>
	public void OnClose()
	{
		// Arms the close group the same way OnShow arms the show group. Running show channels are
		// not stopped; they keep writing their properties before the close channels each frame.
		if (IsUseCloseAlpha)
		{
			m_CloseAlphaBegin = true;
			closeAlphaStartTime = false;
			closeAlphaFactor = 0f;
		}

		if (IsUseCloseScale)
		{
			m_CloseScaleBegin = true;
			closeScaleStartTime = false;
			closeScaleFactor = 0f;
		}

		if (IsUseClosePosition)
		{
			m_ClosePositionBegin = true;
			closePositionStartTime = false;
			closePositionFactor = 0f;
		}

		if (IsUseCloseRotation)
		{
			m_CloseRotationBegin = true;
			closeRotationStartTime = false;
			closeRotationFactor = 0f;
		}

		if (IsUseClosePath)
		{
			m_ClosePathBegin = true;
			closePathStartTime = false;
			closePathFactor = 0f;
		}

		// Same rule as in OnShow. With no close channel flagged Finished, OnCloseComplete runs
		// synchronously here, and a flagged channel must be enabled for the callback to arrive
		// later.
		if (!CloseAlphaFinished && !CloseScaleFinished && !ClosePositionFinished && !CloseRotationFinished && !ClosePathFinished)
		{
			if (OnCloseComplete != null)
			{
				OnCloseComplete();
			}
		}
	}

	#region reset data

	/// <summary>
	/// 重置改组数据
	/// </summary>
	public void ResetShowAlphaData()
	{
		// Restores this block's configuration defaults and disables it. Runtime progress stays as
		// it was, but Update skips the channel once IsUse is false. The curve is a new identity
		// curve, not a shared instance.
		IsUseShowAlpha = false;
		ShowAlphaFrom = 1;
		ShowAlphaTo = 1;
		ShowAlphaMethod = Method.Linear;
		ShowAlphaCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
		ShowAlphaDuration = 1;
		ShowAlphaStartDelay = 0;
		ShowAlphaFinished = false;
	}

	/// <summary>
	/// 重置改组数据
	/// </summary>
	public void ResetShowScaleData()
	{
		// Same reset for the show scale block: disables it and restores Linear, the identity
		// curve, a 1 second duration and no delay.
		IsUseShowScale = false;
		ShowScaleFrom = Vector3.one;
		ShowScaleTo = Vector3.one;
		ShowScaleMethod = Method.Linear;
		ShowScaleCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
		ShowScaleDuration = 1;
		ShowScaleStartDelay = 0;
		ShowScaleFinished = false;
	}

	/// <summary>
	/// 重置改组数据
	/// </summary>
	public void ResetShowPositionData()
	{
		// Same reset for the show position block, with From and To set to Vector3.one.
		IsUseShowPosition = false;
		ShowPositionFrom = Vector3.one;
		ShowPositionTo = Vector3.one;
		ShowPositionMethod = Method.Linear;
		ShowPositionCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
		ShowPositionDuration = 1;
		ShowPositionStartDelay = 0;
		ShowPositionFinished = false;
	}

	/// <summary>
	/// 重置改组数据
	/// </summary>
	public void ResetShowRotationData()
	{
		// Same reset for the show rotation block, with From and To set to Vector3.one as Euler
		// angles.
		IsUseShowRotation = false;
		ShowRotationFrom = Vector3.one;
		ShowRotationTo = Vector3.one;
		ShowRotationMethod = Method.Linear;
		ShowRotationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
		ShowRotationDuration = 1;
		ShowRotationStartDelay = 0;
		ShowRotationFinished = false;
	}

	/// <summary>
	/// 重置改组数据
	/// </summary>
	public void ResetShowPathData()
	{
		// Same reset for the show path block, which also replaces both per-axis curves with fresh
		// identity curves.
		IsUseShowPath = false;
		ShowPathFrom = Vector3.one;
		ShowPathTo = Vector3.one;
		ShowPathMethod = Method.Linear;
		ShowPathCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
		ShowPathCurveX = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
		ShowPathCurveY = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
		ShowPathDuration = 1;
		ShowPathStartDelay = 0;
		ShowPathFinished = false;
	}

	/// <summary>
	/// 重置改组数据
	/// </summary>
	public void ResetCloseAlphaData()
	{
		// Same reset for the close alpha block; with From and To both 1, an enabled close alpha
		// changes nothing.
		IsUseCloseAlpha = false;
		CloseAlphaFrom = 1;
		CloseAlphaTo = 1;
		CloseAlphaMethod = Method.Linear;
		CloseAlphaCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
		CloseAlphaDuration = 1;
		CloseAlphaStartDelay = 0;
		CloseAlphaFinished = false;
	}

	/// <summary>
	/// 重置改组数据
	/// </summary>
	public void ResetCloseScaleData()
	{
		// Same reset for the close scale block.
		IsUseCloseScale = false;
		CloseScaleFrom = Vector3.one;
		CloseScaleTo = Vector3.one;
		CloseScaleMethod = Method.Linear;
		CloseScaleCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
		CloseScaleDuration = 1;
		CloseScaleStartDelay = 0;
		CloseScaleFinished = false;
	}

	/// <summary>
	/// 重置改组数据
	/// </summary>
	public void ResetClosePositionData()
	{
		// Same reset for the close position block, with From and To set to Vector3.one.
		IsUseClosePosition = false;
		ClosePositionFrom = Vector3.one;
		ClosePositionTo = Vector3.one;
		ClosePositionMethod = Method.Linear;
		ClosePositionCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
		ClosePositionDuration = 1;
		ClosePositionStartDelay = 0;
		ClosePositionFinished = false;
	}

	/// <summary>
	/// 重置改组数据
	/// </summary>
	public void ResetCloseRotationData()
	{
		// Same reset for the close rotation block.
		IsUseCloseRotation = false;
		CloseRotationFrom = Vector3.one;
		CloseRotationTo = Vector3.one;
		CloseRotationMethod = Method.Linear;
		CloseRotationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
		CloseRotationDuration = 1;
		CloseRotationStartDelay = 0;
		CloseRotationFinished = false;
	}

	/// <summary>
	/// 重置改组数据
	/// </summary>
	public void ResetClosePathData()
	{
		// Same reset for the close path block, including both per-axis curves.
		IsUseClosePath = false;
		ClosePathFrom = Vector3.one;
		ClosePathTo = Vector3.one;
		ClosePathMethod = Method.Linear;
		ClosePathCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
		ClosePathCurveX = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
		ClosePathCurveY = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
		ClosePathDuration = 1;
		ClosePathStartDelay = 0;
		ClosePathFinished = false;
	}

	#endregion
}
