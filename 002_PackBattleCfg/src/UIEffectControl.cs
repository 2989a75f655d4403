/*
 * Replays a configured set of UI effects on demand in two independent groups: one started by
 * OnShow and one by OnClose. Each group is a slot array of Transforms with a matching array of
 * delays in seconds. SetEffectObj and SetCloseEffectObj read each slot's NGUI tweens, particle
 * systems, UITweenEffect and UIPlaySound once. They record the base delays and from/to values in
 * EffectData lists indexed like the slots. OnShow and OnClose write those recorded bases back, add
 * the slot delay and restart everything, so repeated plays give the same timing. The count setters
 * and the Add methods resize or replace the slot arrays and then rebuild the lists.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// ExecuteInEditMode makes Awake and Start run in the editor as well, so the snapshot lists are
/// built there too.
/// </summary>
[AddComponentMenu("NGUIEx/Tween/UIEffectControl")]

/// <summary>
/// UIEffectControl
/// </summary>
[ExecuteInEditMode]
public class UIEffectControl : MonoBehaviour
{
	/// <summary>
	/// Effect Parameter
	/// </summary>
	private class EffectData
	{
		/// <summary>
		/// Per-slot snapshot holding component references plus the delay, from and to values they
		/// had when the slot was first read. Time fields hold base delays only; the slot delay is
		/// added at play time. A component missing from the object leaves its reference null and
		/// its values at the defaults declared here.
		/// </summary>
		public Transform mEffectObj;
		public TweenPosition	mTPosition;
		public float 			mTPTime;
		public Vector3 			mTPFrom = Vector3.zero;
		public Vector3 			mTPTo = Vector3.zero;
		public TweenScale mTScale;
		public float			mTSTime;
		public Vector3 			mTSFrom = Vector3.zero;
		public Vector3 			mTSTo = Vector3.zero;
		public TweenRotation	mTRotation;
		public float			mTRTime;
		public Vector3 			mTRFrom = Vector3.zero;
		public Vector3 			mTRTo = Vector3.zero;
		public TweenAlpha 		mTAlpha;
		public float			mTATime;
		public float			mTAFrom = 1f;
		public float			mTATo = 1f;
		/// <summary>
		/// One entry per ParticleSystem found on the object or its children, inactive ones
		/// included; mParticleTime holds each system's startDelay at the same index.
		/// </summary>
		public ParticleSystem[] mParticleSystem;
		public float[]			mParticleTime;
		public UITweenEffect mUITweenEffect;
		/// <summary>
		/// Only the delays whose Use flag was on at snapshot time are filled; the rest stay 0.
		/// </summary>
		public float mUITEShowATime;
		public float mUITEShowSTime;
		public float mUITEShowPTime;
		public float mUITEShowRTime;
		public float mUITECloseATime;
		public float mUITECloseSTime;
		public float mUITEClosePTime;
		public float mUITECloseRTime;
		public UIPlaySound		m_Sound;
		public float			m_SoundTime;
	}
	
	[HideInInspector]
	[SerializeField] private bool m_TestShow = false;
	[SerializeField][HideInInspector] private bool m_TestClose = false;
	[SerializeField][HideInInspector] private bool m_Edit = false;
    /// <summary>
    /// 效果数量
    /// </summary>
	[HideInInspector]
	[SerializeField] private int m_EffectCount = 0;
	
    /// <summary>
    /// 效果对象
    /// </summary>
	[SerializeField][HideInInspector] private Transform[] m_EffectObj = null;
	
    /// <summary>
    /// 延迟播放
    /// </summary>
	[HideInInspector]
    [SerializeField] private float[] m_DelayTime = null;
	
	/// <summary>
	/// Close-group slot count, maintained by closeEffectCount. OnClose loops over the array length
	/// instead, and this count only sizes tempCloseTime.
	/// </summary>
	[HideInInspector]
	[SerializeField] private int m_CloseEffectCount = 0;
	
    /// <summary>
    /// 效果对象
    /// </summary>
	[HideInInspector]
	[SerializeField] private Transform[] m_CloseEffectObj = null;
	
	/// <summary>
	/// Seconds added to every recorded start delay of the close slot at the same index. A slot with
	/// no entry here is skipped by OnClose.
	/// </summary>
	[HideInInspector]
	[SerializeField] private float[] m_CloseDelayTime = null;

    /// <summary>
    /// Tween 消息
    /// </summary>
	private TweenPosition mTPosition = null;
	/// <summary>
	/// These component fields are scratch slots for whichever element is being snapshotted or
	/// played. Every method assigns them before reading them.
	/// </summary>
	private TweenScale mTScale = null;
	private TweenRotation mTRotation = null;
	private TweenAlpha mTAlpha = null;
	private UIPanel mPanel = null;
	private UIWidget mWidget = null;
	private ParticleSystem[] mParticleSystem = null;
	/// <summary>
	/// Delay of the slot currently being played, set per slot in OnShow and OnClose.
	/// </summary>
	private float mTime = 0.0f;
	
   	/// <summary>
    /// UI Tween 特效
    /// </summary>
	private UITweenEffect mUITweenEffect = null;
	
	/// <summary>
	/// 音效
	/// </summary>
	private UIPlaySound mSound;

    /// <summary>
    /// 效果记录列表
    /// </summary>
	private List<EffectData> mEffectDataList = new List<EffectData>();
	/// <summary>
	/// Temporary copies used only by the effectCount setter while it resizes the slot arrays.
	/// </summary>
	private Transform[] mEffectObj = null;
	private float[] mDelayTime = null;
	
	/// <summary>
	/// Close-group snapshot, indexed like closeEffectObj, with a null entry for each empty slot.
	/// </summary>
	private List<EffectData> mCloseEffectDataList = new List<EffectData>();
	private Transform[] mCloseEffectObj = null;
	private float[] mCloseDelayTime = null;
	
	/// <summary>
	/// Once true, the rebuild methods reuse entries for Transforms they already hold rather than
	/// rereading delays that a play has shifted.
	/// </summary>
	private bool isPlay = false;
	
	/// <summary>
	/// Copy of delayTime taken at the end of each OnShow, sized by effectCount; Start and OnDestroy
	/// reset it to null.
	/// </summary>
	private float[] tempShowTime = null;
	private float[] tempCloseTime = null;
	
	/// <summary>
	/// Resizing keeps slots by index. When the count grows, new slots are null with delay 0; when
	/// it shrinks, slots past the new count are dropped. A slot whose Transform is null also loses
	/// its delay in the copy. Example: going from count 3 to 5 with delays 0.1, 0.2, 0.3 gives 0.1,
	/// 0.2, 0.3, 0, 0. A negative value makes the array allocations throw.
	/// </summary>
	public int effectCount
	{
		get
		{
			return m_EffectCount;
		}
		set
		{
			// Null arrays are first created at the requested size, so the copy below always has
			// arrays to read.
			if(effectObj == null)
			{
				effectObj = new Transform[value];
			}
			if(delayTime == null)
			{
				delayTime = new float[value];
			}
			
			if(m_EffectCount != value)
			{
				// Old contents go into temporary arrays of the old count before m_EffectCount
				// changes. The bounds checks cover slot arrays shorter than the stored count.
				mEffectObj = new Transform[m_EffectCount];
				mDelayTime = new float[m_EffectCount];
				
				for(int i =0; i < m_EffectCount; i++)
				{
					if(i >= effectObj.Length || i >= delayTime.Length)
					{
						continue;
					}
					if(effectObj[i] == null)
					{
						continue;
					}
					
					mEffectObj[i] = effectObj[i];
					mDelayTime[i] = delayTime[i];
				}
				m_EffectCount = value;
				
				effectObj = new Transform[value];
				delayTime = new float[value];
				// Copying back runs up to the new count. Indices past the old count fail the
				// length check and stay empty.
				for(int i =0; i < m_EffectCount; i++)
				{
					if(i >= mEffectObj.Length || i >= mDelayTime.Length)
					{
						continue;
					}
					if(mEffectObj[i] == null)
					{
						continue;
					}
					
					effectObj[i] = mEffectObj[i];
					delayTime[i] = mDelayTime[i];
				}
			}
			
			// The rebuild also runs when the count is unchanged, so assigning the same count
			// refreshes the snapshot, apart from entries reused while isPlay is set.
			SetEffectObj();
		}
	}
	
	/// <summary>
	/// Stores the caller's array itself, so later edits to it change the slots. The snapshot list
	/// only follows those edits when SetEffectObj runs again.
	/// </summary>
	public Transform[]	effectObj
	{
		get
		{
			return m_EffectObj;
		}
		set
		{
			if(m_EffectObj != value)
				m_EffectObj = value;
		}
	}
	
	public float[]		delayTime
	{
		get
		{
			return m_DelayTime;
		}
		set
		{
			if(m_DelayTime != value)
				m_DelayTime = value;
		}
	}

    /// <summary>
    /// 关闭特效
    /// </summary>
	public int closeEffectCount
	{
		get
		{
			return m_CloseEffectCount;
		}
		set
		{
			// Same resize as effectCount, applied to the close arrays, followed by a rebuild of
			// the close snapshot.
			if(closeEffectObj == null)
			{
				closeEffectObj = new Transform[value];
			}
			if(closeDelayTime == null)
			{
				closeDelayTime = new float[value];
			}
			
			if(m_CloseEffectCount != value)
			{
				mCloseEffectObj = new Transform[m_CloseEffectCount];
				mCloseDelayTime = new float[m_CloseEffectCount];
				
				for(int i =0; i < m_CloseEffectCount; i++)
				{
					if(i >= closeEffectObj.Length || i >= closeDelayTime.Length)
					{
						continue;
					}
					if(closeEffectObj[i] == null)
					{
						continue;
					}
					
					mCloseEffectObj[i] = closeEffectObj[i];
					mCloseDelayTime[i] = closeDelayTime[i];
				}
				m_CloseEffectCount = value;
				
				closeEffectObj = new Transform[value];
				closeDelayTime = new float[value];
				for(int i =0; i < m_CloseEffectCount; i++)
				{
					if(i >= mCloseEffectObj.Length || i >= mCloseDelayTime.Length)
					{
						continue;
					}
					if(mCloseEffectObj[i] == null)
					{
						continue;
					}
					
					closeEffectObj[i] = mCloseEffectObj[i];
					closeDelayTime[i] = mCloseDelayTime[i];
				}
			}
			
			SetCloseEffectObj();
		}
	}
	
	public Transform[] closeEffectObj
	{
		get
		{
			return m_CloseEffectObj;
		}
		set
		{
			if(m_CloseEffectObj != value)
				m_CloseEffectObj = value;
		}
	}
	
	public float[] closeDelayTime
	{
		get
		{
			return m_CloseDelayTime;
		}
		set
		{
			if(m_CloseDelayTime != value)
				m_CloseDelayTime = value;
		}
	}
	
	#region MONO
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake()
	{
		// The snapshot is taken before any play changes the delays. Later builds after a play
		// keep the recorded base of elements that are already cached.
		SetEffectObj();
		SetCloseEffectObj();
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
		// Before anything has played, this rebuild rereads every component, so components added
		// after Awake are included.
		tempShowTime = null;
		tempCloseTime= null;
		
        SetEffectObj();
        SetCloseEffectObj();
	}
	
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy()
	{
		// Assigning null through these properties also clears the serialized arrays behind them.
		effectObj = null;
		closeEffectObj = null;
		delayTime = null;
		mTPosition = null;
		mTScale = null;
		mTRotation = null;
		mTAlpha = null;
		mPanel = null;
		mWidget = null;
		mParticleSystem = null;
		mTime = 0.0f;
		closeDelayTime = null;
		
		mEffectDataList.Clear();
		mCloseEffectDataList.Clear();
		// With isPlay cleared, a later rebuild reads all components afresh instead of reusing
		// entries.
		isPlay = false;
		tempShowTime = null;
		tempCloseTime = null;
		mSound = null;
	}
	#endregion
	
	/// <summary>
	/// Sets the effect object.
	/// </summary>
	private void SetEffectObj()
	{
		// The list is rebuilt from scratch, so any element removed from effectObj drops out of it.
		// Null slots get a null entry, so each entry keeps the index of its slot.
		List<EffectData> oldList = isPlay ? new List<EffectData>(mEffectDataList) : null;
		mEffectDataList.Clear();

		// A null slot array leaves the list empty; OnShow then returns before it reads the list.
		if(effectObj == null)
		{
			return;
		}

		for(int i=0; i < effectObj.Length; i++)
		{
			if(effectObj[i] == null)
			{
				mEffectDataList.Add(null);
				continue;
			}
			// While isPlay is set, a Transform already recorded keeps its old entry, because its
			// components now carry base plus slot delay. Example: a TweenPosition with delay 0.2
			// in a slot with delay 0.5 holds 0.7 after OnShow. Rereading it would record 0.7, and
			// the next play would start at 1.2.
			EffectData oldData = FindEffectData(oldList, effectObj[i]);
			if(oldData != null)
			{
				mEffectDataList.Add(oldData);
				continue;
			}

			EffectData data = new EffectData();

			data.mEffectObj = effectObj[i];

			// From here on, plays use the recorded delay, from and to values. Later edits to these
			// fields on the component are overwritten by the next play until the entry is rebuilt.
			mTPosition = effectObj[i].GetComponent<TweenPosition>();
			if(mTPosition != null)
			{
				data.mTPosition = mTPosition;
				data.mTPTime = mTPosition.delay;
				data.mTPFrom = mTPosition.from;
				data.mTPTo = mTPosition.to;
			}
			
			mTScale = effectObj[i].GetComponent<TweenScale>();
			if(mTScale != null)
			{
				data.mTScale = mTScale;
				data.mTSTime = mTScale.delay;
				data.mTSFrom = mTScale.from;
				data.mTSTo = mTScale.to;
			}
			
			mTRotation = effectObj[i].GetComponent<TweenRotation>();
			if(mTRotation != null)
			{
				data.mTRotation = mTRotation;
				data.mTRTime = mTRotation.delay;
				data.mTRFrom = mTRotation.from;
				data.mTRTo = mTRotation.to;
			}
			
			mTAlpha = effectObj[i].GetComponent<TweenAlpha>();
			if(mTAlpha != null)
			{
				data.mTAlpha = mTAlpha;
				data.mTATime = mTAlpha.delay;
				data.mTAFrom = mTAlpha.from;
				data.mTATo = mTAlpha.to;
			}
			
			// The true argument includes inactive children, so systems under objects hidden before
			// a show are still found and restarted.
			mParticleSystem = effectObj[i].GetComponentsInChildren<ParticleSystem>(true);
			if(mParticleSystem != null && mParticleSystem.Length > 0)
			{
				data.mParticleSystem = mParticleSystem;
				data.mParticleTime = new float[mParticleSystem.Length];
				for(int j=0; j < mParticleSystem.Length; j++)
				{
					data.mParticleTime[j] = mParticleSystem[j].startDelay;
				}
			}
			
			mUITweenEffect = effectObj[i].GetComponent<UITweenEffect>();
			if(mUITweenEffect != null)
			{
				data.mUITweenEffect = mUITweenEffect;
				
				// OnShow checks the same flags before it writes. A flag switched on after the
				// snapshot therefore gets only the slot delay added to a recorded 0.
				if(mUITweenEffect.IsUseShowAlpha)
				{
					data.mUITEShowATime = mUITweenEffect.ShowAlphaStartDelay;
				}
				if(mUITweenEffect.IsUseShowScale)
				{
					data.mUITEShowSTime = mUITweenEffect.ShowScaleStartDelay;
				}
				if(mUITweenEffect.IsUseShowPosition)
				{
					data.mUITEShowPTime = mUITweenEffect.ShowPositionStartDelay;
				}
				if(mUITweenEffect.IsUseShowRotation)
				{
					data.mUITEShowRTime = mUITweenEffect.ShowRotationStartDelay;
				}
			}
			
			// The sound's base delay is recorded the same way as the tween delays, and the slot
			// delay is added to it at play time.
			mSound = effectObj[i].GetComponent<UIPlaySound>();
			if(mSound != null)
			{
				data.m_Sound = mSound;
				data.m_SoundTime = mSound.delay;
			}

			// One entry is added per slot, keeping list index equal to slot index.
			mEffectDataList.Add(data);
		}
	}
	
	/// <summary>
	/// Sets the close effect object.
	/// </summary>
	private void SetCloseEffectObj()
	{
		// Mirrors SetEffectObj for the close group, but records the Close delays of UITweenEffect
		// instead of the Show ones.
		List<EffectData> oldList = isPlay ? new List<EffectData>(mCloseEffectDataList) : null;
		mCloseEffectDataList.Clear();
		
		if(closeEffectObj == null)
		{
			return;
		}
		
		for(int i=0; i < closeEffectObj.Length; i++)
		{
			if(closeEffectObj[i] == null)
			{
				mCloseEffectDataList.Add(null);
				continue;
			}
			EffectData oldData = FindEffectData(oldList, closeEffectObj[i]);
			if(oldData != null)
			{
				mCloseEffectDataList.Add(oldData);
				continue;
			}
			
			EffectData data = new EffectData();
			
			data.mEffectObj = closeEffectObj[i];
			
			mTPosition = closeEffectObj[i].GetComponent<TweenPosition>();
			if(mTPosition != null)
			{
				data.mTPosition = mTPosition;
				data.mTPTime = mTPosition.delay;
				data.mTPFrom = mTPosition.from;
				data.mTPTo = mTPosition.to;
			}
			
			mTScale = closeEffectObj[i].GetComponent<TweenScale>();
			if(mTScale != null)
			{
				data.mTScale = mTScale;
				data.mTSTime = mTScale.delay;
				data.mTSFrom = mTScale.from;
				data.mTSTo = mTScale.to;
			}
			
			mTRotation = closeEffectObj[i].GetComponent<TweenRotation>();
			if(mTRotation != null)
			{
				data.mTRotation = mTRotation;
				data.mTRTime = mTRotation.delay;
				data.mTRFrom = mTRotation.from;
				data.mTRTo = mTRotation.to;
			}
			
			mTAlpha = closeEffectObj[i].GetComponent<TweenAlpha>();
			if(mTAlpha != null)
			{
				data.mTAlpha = mTAlpha;
				data.mTATime = mTAlpha.delay;
				data.mTAFrom = mTAlpha.from;
				data.mTATo = mTAlpha.to;
			}
			
			mParticleSystem = closeEffectObj[i].GetComponentsInChildren<ParticleSystem>(true);
			if(mParticleSystem != null && mParticleSystem.Length > 0)
			{
				data.mParticleSystem = mParticleSystem;
				data.mParticleTime = new float[mParticleSystem.Length];
				for(int j=0; j < mParticleSystem.Length; j++)
				{
					data.mParticleTime[j] = mParticleSystem[j].startDelay;
				}
			}
			
			mUITweenEffect = closeEffectObj[i].GetComponent<UITweenEffect>();
			if(mUITweenEffect != null)
			{
				data.mUITweenEffect = mUITweenEffect;

				if(mUITweenEffect.IsUseCloseAlpha)
				{
					data.mUITECloseATime = mUITweenEffect.CloseAlphaStartDelay;
				}
				if(mUITweenEffect.IsUseCloseScale)
				{
					data.mUITECloseSTime = mUITweenEffect.CloseScaleStartDelay;
				}
				if(mUITweenEffect.IsUseClosePosition)
				{
					data.mUITEClosePTime = mUITweenEffect.ClosePositionStartDelay;
				}
				if(mUITweenEffect.IsUseCloseRotation)
				{
					data.mUITECloseRTime = mUITweenEffect.CloseRotationStartDelay;
				}
			}
			
			mSound = closeEffectObj[i].GetComponent<UIPlaySound>();
			if(mSound != null)
			{
				data.m_Sound = mSound;
				data.m_SoundTime = mSound.delay;
			}
			
			mCloseEffectDataList.Add(data);
		}
	}
	
	/// <summary>
	/// Linear search by reference that returns the first matching entry, so a Transform placed in
	/// two slots gets the same reused entry in both. The rebuild methods pass a null list when
	/// nothing has played, which always gives null.
	/// </summary>
	private static EffectData FindEffectData(List<EffectData> list, Transform obj)
	{
		if(list == null)
		{
			return null;
		}
		for(int i=0; i < list.Count; i++)
		{
			if(list[i] != null && list[i].mEffectObj == obj)
			{
				return list[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// Raises the show event.
	/// </summary>
	public void OnShow()
	{
		// Both arrays are required. A slot is then skipped if it has no Transform, no delay entry
		// or no snapshot entry, which covers arrays edited since the last rebuild.
		if(effectObj == null || delayTime == null)
		{
			return;
		}

		for(int i=0; i < effectObj.Length; i++)
		{
			if(effectObj[i] == null || delayTime.Length <= i 
              || mEffectDataList.Count <= i || mEffectDataList[i]==null)
			{
				continue;
			}


            float timeDis = 0;
            if (tempShowTime != null && i< tempShowTime.Length)
            {
                timeDis = delayTime[i] - tempShowTime[i];
            }
            else
            {
                timeDis = delayTime[i];
            }

			// mTime is the slot delay added below to every recorded base delay of this slot.
			mTime = delayTime[i];
			
			// The object is activated before its tweens and particles are started, so hidden slots
			// become visible and can run.
			effectObj[i].gameObject.SetActive(true);
			
			mTPosition = mEffectDataList[i].mTPosition;
			if(mTPosition != null)
			{
				// The delay is reset to the recorded base before the slot delay is added, so
				// repeated shows agree: base 0.2 with slot delay 0.5 gives 0.7 every time.
				mTPosition.delay = mEffectDataList[i].mTPTime;
				mTPosition.delay += mTime;
				
				// The transform is set to From first, because NGUI's Begin takes the current value
				// as the tween's start. Begin reuses this component and is given its duration and
				// the recorded To.
				effectObj[i].transform.localPosition = mEffectDataList[i].mTPFrom;
				
				mTPosition = TweenPosition.Begin(effectObj[i].gameObject, mTPosition.duration, mEffectDataList[i].mTPTo);
			}
			
			mTScale = mEffectDataList[i].mTScale;
			if(mTScale != null)
			{
				mTScale.delay = mEffectDataList[i].mTSTime;
				mTScale.delay += mTime;
				
				effectObj[i].transform.localScale = mEffectDataList[i].mTSFrom;
				
				mTScale = TweenScale.Begin(effectObj[i].gameObject, mTScale.duration, mEffectDataList[i].mTSTo);
			}
			
			mTRotation = mEffectDataList[i].mTRotation;
			if(mTRotation != null)
			{
				mTRotation.delay = mEffectDataList[i].mTRTime;
				mTRotation.delay += mTime;
				
				// Rotations are recorded as Euler angles and converted with Quaternion.Euler for
				// both the start value and the target.
				effectObj[i].transform.localRotation = Quaternion.Euler(mEffectDataList[i].mTRFrom);
				
				mTRotation = TweenRotation.Begin(effectObj[i].gameObject, mTRotation.duration, Quaternion.Euler(mEffectDataList[i].mTRTo));
			}
			
			mTAlpha = mEffectDataList[i].mTAlpha;
			if(mTAlpha != null)
			{
				mTAlpha.delay = mEffectDataList[i].mTATime;
				mTAlpha.delay += mTime;
				
				// A UIPanel on the object takes precedence over a UIWidget. With neither present,
				// the delay is updated but no alpha tween is started.
				mPanel = effectObj[i].GetComponent<UIPanel>();
				if(mPanel != null)
				{
					mPanel.alpha = mEffectDataList[i].mTAFrom;

					mTAlpha = TweenAlpha.Begin(effectObj[i].gameObject, mTAlpha.duration, mEffectDataList[i].mTATo);
				}
				else
				{
					mWidget = effectObj[i].GetComponent<UIWidget>();
					if(mWidget != null)
					{
						mWidget.alpha = mEffectDataList[i].mTAFrom;

						mTAlpha = TweenAlpha.Begin(effectObj[i].gameObject, mTAlpha.duration, mEffectDataList[i].mTATo);
					}
				}
			}
			
			mParticleSystem = mEffectDataList[i].mParticleSystem;
			if(mParticleSystem != null && mParticleSystem.Length > 0)
			{
                if (mEffectDataList[i].mParticleTime == null) continue;

				for(int j=0; j < mParticleSystem.Length; j++)
				{
					if(j >= mEffectDataList[i].mParticleTime.Length)
					{
						continue;
					}
					
					// Each system restarts from its recorded startDelay plus the slot delay.
					// Emission is switched back on, and Play(true) also plays child systems.
					mParticleSystem[j].startDelay = mEffectDataList[i].mParticleTime[j];
					mParticleSystem[j].startDelay += mTime;
					mParticleSystem[j].enableEmission = true;
					mParticleSystem[j].Play(true);
				}
			}
			
			mUITweenEffect = mEffectDataList[i].mUITweenEffect;
			if(mUITweenEffect != null)
			{
				if(mUITweenEffect.IsUseShowAlpha)
				{
					// The shifted start delays are written before UITweenEffect.OnShow is called,
					// so that call sees them.
					mUITweenEffect.ShowAlphaStartDelay = mEffectDataList[i].mUITEShowATime + mTime;
				}
				if(mUITweenEffect.IsUseShowScale)
				{
					mUITweenEffect.ShowScaleStartDelay = mEffectDataList[i].mUITEShowSTime + mTime;
				}
				if(mUITweenEffect.IsUseShowPosition)
				{
					mUITweenEffect.ShowPositionStartDelay = mEffectDataList[i].mUITEShowPTime + mTime;
				}
				if(mUITweenEffect.IsUseShowRotation)
				{
					mUITweenEffect.ShowRotationStartDelay = mEffectDataList[i].mUITEShowRTime + mTime;
				}
				
				mUITweenEffect.OnShow();
			}
			
			mSound = mEffectDataList[i].m_Sound;
			if(mSound != null)
			{
				// The sound follows the same rule: recorded delay plus slot delay, then Play.
				mSound.delay = mEffectDataList[i].m_SoundTime;
				mSound.delay += mTime;
				mSound.Play();
			}
			
			// This is set once any element has been started, because the played delays stay on the
			// components. Nothing in this class clears it except OnDestroy.
			isPlay = true;
		}
		
		// The delays of this show are recorded, with the array sized by effectCount; indices
		// beyond delayTime stay 0.
		tempShowTime = new float[effectCount];

		for(int i=0; i < effectCount; i++)
		{
			if(i >= delayTime.Length)
			{
				continue;
			}

			tempShowTime[i] = delayTime[i];
		}
	}
	
	/// <summary>
	/// Raises the close event.
	/// </summary>
	public void OnClose()
	{
		// Mirrors OnShow for the close group. It applies the same skips and the same reset of each
		// delay to its recorded base plus the close slot delay. It then sets the Close delays of
		// UITweenEffect and calls its OnClose.
		if(closeEffectObj == null || closeDelayTime == null)
		{
			return;
		}
		
		for(int i=0; i < closeEffectObj.Length; i++)
		{
			if(closeEffectObj[i] == null || closeDelayTime.Length <= i 
              || mCloseEffectDataList.Count <= i || mCloseEffectDataList[i]==null)
			{
				continue;
			}
			
            float timeDis = 0;
            if (tempCloseTime != null && i < tempCloseTime.Length)
            {
                timeDis = closeDelayTime[i] - tempCloseTime[i];
            }
            else
            {
                timeDis = closeDelayTime[i];
            }

			mTime = closeDelayTime[i];
			
			// Close objects are activated as well; nothing here deactivates the show objects.
			closeEffectObj[i].gameObject.SetActive(true);
			
			mTPosition = mCloseEffectDataList[i].mTPosition;
			if(mTPosition != null)
			{
				mTPosition.delay = mCloseEffectDataList[i].mTPTime;
				mTPosition.delay += mTime;
				
				closeEffectObj[i].transform.localPosition = mCloseEffectDataList[i].mTPFrom;
				
				mTPosition = TweenPosition.Begin(closeEffectObj[i].gameObject, mTPosition.duration, mCloseEffectDataList[i].mTPTo);
			}
			
			mTScale = mCloseEffectDataList[i].mTScale;
			if(mTScale != null)
			{
				mTScale.delay = mCloseEffectDataList[i].mTSTime;
				mTScale.delay += mTime;
				
				closeEffectObj[i].transform.localScale = mCloseEffectDataList[i].mTSFrom;
				
				mTScale = TweenScale.Begin(closeEffectObj[i].gameObject, mTScale.duration, mCloseEffectDataList[i].mTSTo);
			}
			
			mTRotation = mCloseEffectDataList[i].mTRotation;
			if(mTRotation != null)
			{
				mTRotation.delay = mCloseEffectDataList[i].mTRTime;
				mTRotation.delay += mTime;
				
				closeEffectObj[i].transform.localRotation = Quaternion.Euler(mCloseEffectDataList[i].mTRFrom);
				
				mTRotation = TweenRotation.Begin(closeEffectObj[i].gameObject, mTRotation.duration, Quaternion.Euler(mCloseEffectDataList[i].mTRTo));
			}
			
			mTAlpha = mCloseEffectDataList[i].mTAlpha;
			if(mTAlpha != null)
			{
				mTAlpha.delay = mCloseEffectDataList[i].mTATime;
				mTAlpha.delay += mTime;
				
				mPanel = closeEffectObj[i].GetComponent<UIPanel>();
				if(mPanel != null)
				{
					mPanel.alpha = mCloseEffectDataList[i].mTAFrom;

					mTAlpha = TweenAlpha.Begin(closeEffectObj[i].gameObject, mTAlpha.duration, mCloseEffectDataList[i].mTATo);
				}
				else
				{
					mWidget = closeEffectObj[i].GetComponent<UIWidget>();
					if(mWidget != null)
					{
						mWidget.alpha = mCloseEffectDataList[i].mTAFrom;

						mTAlpha = TweenAlpha.Begin(closeEffectObj[i].gameObject, mTAlpha.duration, mCloseEffectDataList[i].mTATo);
					}
				}
			}
			
			mParticleSystem = mCloseEffectDataList[i].mParticleSystem;
			if(mParticleSystem != null && mParticleSystem.Length > 0)
			{
                if (mCloseEffectDataList[i].mParticleTime == null) continue;

                for (int j = 0; j < mParticleSystem.Length; j++)
                {
                    if (j >= mCloseEffectDataList[i].mParticleTime.Length)
                    {
                        continue;
                    }
                    mParticleSystem[j].startDelay = mCloseEffectDataList[i].mParticleTime[j];
                    mParticleSystem[j].startDelay += mTime;
                    mParticleSystem[j].enableEmission = true;
                    mParticleSystem[j].Play(true);
                }
			}
			
			mUITweenEffect = mCloseEffectDataList[i].mUITweenEffect;
			if(mUITweenEffect != null)
			{
				if(mUITweenEffect.IsUseCloseAlpha)
				{
					mUITweenEffect.CloseAlphaStartDelay = mCloseEffectDataList[i].mUITECloseATime + mTime;
				}
				if(mUITweenEffect.IsUseCloseScale)
				{
					mUITweenEffect.CloseScaleStartDelay = mCloseEffectDataList[i].mUITECloseSTime + mTime;
				}
				if(mUITweenEffect.IsUseClosePosition)
				{
					mUITweenEffect.ClosePositionStartDelay = mCloseEffectDataList[i].mUITEClosePTime + mTime;
				}
				if(mUITweenEffect.IsUseCloseRotation)
				{
					mUITweenEffect.CloseRotationStartDelay = mCloseEffectDataList[i].mUITECloseRTime + mTime;
				}
				
				mUITweenEffect.OnClose();
			}
			
			mSound = mCloseEffectDataList[i].m_Sound;
			if(mSound != null)
			{
				mSound.delay = mCloseEffectDataList[i].m_SoundTime;
				mSound.delay += mTime;
				mSound.Play();
			}
			
			isPlay = true;
		}
		
		// The close delays of this play are recorded, with the array sized by closeEffectCount.
		tempCloseTime = new float[closeEffectCount];

		for(int i=0; i < closeEffectCount; i++)
		{
			if(i >= closeDelayTime.Length)
			{
				continue;
			}

			tempCloseTime[i] = closeDelayTime[i];
		}
	}
	
	/// <summary>
	/// Adds the effect object.
	/// </summary>
	/// <param name="count">Count.</param>
	/// <param name="obj">Object.</param>
	/// <param name="time">Time.</param>
	public void AddEffectObj(int count, Transform[] obj, float[] time)
	{
		// effectCount is set first so that m_EffectCount matches count. The resized arrays and
		// rebuild it produces are then replaced by fresh arrays and a second rebuild below.
		effectCount = count;
		effectObj = new Transform[count];
		delayTime = new float[count];
		
		for(int i =0; i < effectCount; i++)
		{
			// Slots past the end of obj or time, or with a null Transform, stay null with delay 0,
			// and OnShow skips them. Example: count 3 with two objects leaves slot 2 empty. A null
			// obj or time throws once the loop runs.
			if(i >= obj.Length || i >= time.Length)
			{
				continue;
			}
			if(obj[i] == null)
			{
				continue;
			}
			
			effectObj[i] = obj[i];
			delayTime[i] = time[i];
		}

		// This rebuild uses the new arrays; while isPlay is set, Transforms already cached keep
		// their recorded bases.
		SetEffectObj();
	}
	
	/// <summary>
	/// Adds the close effect object.
	/// </summary>
	/// <param name="count">Count.</param>
	/// <param name="obj">Object.</param>
	/// <param name="time">Time.</param>
	public void AddCloseEffectObj(int count, Transform[] obj, float[] time)
	{
		// Same sequence as AddEffectObj, applied to the close arrays and the close snapshot.
		closeEffectCount = count;
		closeEffectObj = new Transform[count];
		closeDelayTime = new float[count];
		
		for(int i =0; i < closeEffectCount; i++)
		{
			if(i >= obj.Length || i >= time.Length)
			{
				continue;
			}
			if(obj[i] == null)
			{
				continue;
			}
			
			closeEffectObj[i] = obj[i];
			closeDelayTime[i] = time[i];
		}
		
		SetCloseEffectObj();
	}
}
