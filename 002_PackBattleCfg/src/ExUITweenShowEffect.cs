/*
 * Plays a one-shot entrance tween each time the object is enabled, using the NGUI tweeners on a
 * target that defaults to this object's own transform. Awake records the target's local position,
 * scale and rotation in play mode. OnEnable puts the target at that baseline shifted by `from` and
 * tweens it to the baseline shifted by `to` over `duration`. The mStarted flag skips the OnEnable
 * call that Unity makes before Start, and Start then plays the effect itself, so every later
 * re-enable replays it.
 */
using UnityEngine;
using AddComponentMenuAttribute = UnityEngine.AddComponentMenu;

[AddComponentMenuAttribute("NGUIEx/Tween/ShowEffect")]
public class ExUITweenShowEffect : MonoBehaviour {

	public float duration = 0.4f;
	public enum EffectType
	{
		Effect_Position,
		Effect_Scale,
		Effect_Rotation,
	}
	public EffectType effectType;
	/// <summary>
	/// Position adds from/to as offsets, Scale multiplies the start scale per axis (start (2,2,2)
	/// with from (0.5,0.5,0.5) snaps to (1,1,1)), and Rotation applies them as Euler angles after
	/// the start rotation.
	/// </summary>
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public Transform  tweenTarget;

	private Vector3  mStartScale;
	private Vector3 mStartPosition;
	private Quaternion mStartRotation;

    private bool mStarted = false;
	/// <summary>
	/// The baseline is taken once, so each replay starts from the original transform and not from
	/// wherever an earlier tween left it.
	/// </summary>
	void Awake ()
	{
		if (Application.isPlaying)
		{
			if (tweenTarget == null)
			{
				tweenTarget = transform;
			}
			
			// Store the original transform values
			mStartPosition = tweenTarget.localPosition;
			mStartScale = tweenTarget.localScale;
			mStartRotation = tweenTarget.localRotation;
		}
	}

    void Start()
    {
        mStarted = true;
        OnEnable();
    }

	void OnEnable ()
	{
        if (!mStarted)
        {
            return;
        }
		if (tweenTarget == null)
		{
			tweenTarget = transform;
		}

		switch(effectType)
		{
		case EffectType.Effect_Position:
			// The target is set to the start value before Begin so the tween runs from `from` and
			// not from its current state.
			tweenTarget.localPosition = mStartPosition + from;
			TweenPosition tp = TweenPosition.Begin(tweenTarget.gameObject, duration, mStartPosition + to );
			tp.method = UITweener.Method.Linear;
			break;
		case EffectType.Effect_Scale:
			tweenTarget.localScale = Vector3.Scale(mStartScale, from);
			TweenScale ts = TweenScale.Begin(tweenTarget.gameObject,duration,Vector3.Scale(mStartScale, to));
			ts.method = UITweener.Method.EaseInOut;
			break;
		case EffectType.Effect_Rotation:
			tweenTarget.localRotation = mStartRotation * Quaternion.Euler(from);
			TweenRotation tr = TweenRotation.Begin(tweenTarget.gameObject,duration, mStartRotation * Quaternion.Euler(to));
			tr.method = UITweener.Method.EaseInOut;
			break;
		}
	}

	void OnDisable ()
	{
		switch(effectType)
		{
		case EffectType.Effect_Position:
			break;
		case EffectType.Effect_Scale:
			break;
		case EffectType.Effect_Rotation:
			break;
		}
	}
}
