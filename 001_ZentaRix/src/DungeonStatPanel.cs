/*
 * Shows how much dungeon time is left on up to four labels (main, dyn, PVP and world boss), and
 * turns a label red as its time runs low. Awake finds the labels, saves their starting colors and
 * subscribes StartCountDown to GERefreshBattleTime; OnRemove drops that subscription. OnShow shows
 * or hides the window by scene play type and, while a dungeon is playing, blanks the labels and
 * starts a countdown. StartCountDown keeps a single registration in registInfo: it cancels any
 * earlier one, then registers a one-second downward countdown whose callbacks repaint the labels.
 * OnTimeUp releases the registration when the countdown ends.
 */
using Common;
using T3GameClient;
using UnityEngine;

internal class DungeonStatPanel : GameUIPanelBase
{
	private UILabel mStatTime;

	private UILabel mStatTimeDyn;

	private UILabel mStatTimePVP;

	private UILabel mStatTimeWorldBoss;

	/// <summary>
	/// Handle of the countdown now running, or null when none is running. StartCountDown and
	/// OnTimeUp cancel it through CountDownManager before nulling it, while OnRemove calls Clear on
	/// it.
	/// </summary>
	private CountDownManager.CountDonwRegisterInfo registInfo;

	private GameObject m_StartTimeGo;

	/// <summary>
	/// Awake saves each label's starting color so the callbacks can restore it after red. A color
	/// stays white if its label is not found.
	/// </summary>
	private Color mOriginalColor = Color.white;

	private Color mOriginalColorDyn = Color.white;

	private Color mOriginalColorPVP = Color.white;

	private Color mOriginalColorWorldBoss = Color.white;

	public void Awake()
	{
		// Root that OnShow hides in wild and BianJing scenes.
		m_StartTimeGo = ObjectCommon.GetChild(base.gameObject, "Anchor/Window", false);
		mStatTime = ObjectCommon.GetChildUILabel(base.gameObject, "Anchor/Window/l8");
		if (mStatTime != null)
		{
			mOriginalColor = mStatTime.color;
		}
		mStatTimeDyn = ObjectCommon.GetChildUILabel(base.gameObject, "Anchor/Window/l8test");
		if (mStatTimeDyn != null)
		{
			mOriginalColorDyn = mStatTimeDyn.color;
			// The dyn label starts hidden.
			mStatTimeDyn.gameObject.SetActive(value: false);
		}
		mStatTimePVP = ObjectCommon.GetChildUILabel(base.gameObject, "Anchor_pvp/Window/l8");
		if (mStatTimePVP != null)
		{
			mOriginalColorPVP = mStatTimePVP.color;
		}
		mStatTimeWorldBoss = ObjectCommon.GetChildUILabel(base.gameObject, "Anchor_boss/Window/l8");
		if (mStatTimeWorldBoss != null)
		{
			mOriginalColorWorldBoss = mStatTimeWorldBoss.color;
		}
		// OnRemove removes the same method group, so the two calls must stay paired.
		T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GERefreshBattleTime, StartCountDown);
	}

	public override void OnShow(object showParam = null)
	{
		if (m_StartTimeGo != null)
		{
			// The window is hidden for eSPT_Wild and esPT_BianJing and shown for every other play
			// type.
			if (T3GameClient.Singleton<CMapManager>.GetInstance().CurScenePlayType == ZentaRix.PBEScenePlayType.eSPT_Wild || T3GameClient.Singleton<CMapManager>.GetInstance().CurScenePlayType == ZentaRix.PBEScenePlayType.esPT_BianJing)
			{
				m_StartTimeGo.SetActive(value: false);
			}
			else
			{
				m_StartTimeGo.SetActive(value: true);
			}
		}
		// Labels are cleared and the countdown started only while a dungeon is playing; otherwise
		// they keep their earlier text.
		if (T3GameClient.Singleton<DungeonManager>.GetInstance().DungeonPlaying())
		{
			if (mStatTime != null)
			{
				mStatTime.text = string.Empty;
			}
			if (mStatTimeDyn != null)
			{
				mStatTimeDyn.text = string.Empty;
			}
			if (mStatTimePVP != null)
			{
				mStatTimePVP.text = string.Empty;
			}
			if (mStatTimeWorldBoss != null)
			{
				mStatTimeWorldBoss.text = string.Empty;
			}
			// A null event is passed because StartCountDown never reads its argument.
			StartCountDown(null);
		}
	}

	public override void OnClose()
	{
	}

	public override void OnRemove()
	{
		mStatTime = null;
		mStatTimeDyn = null;
		if (registInfo != null)
		{
			registInfo.Clear();
			registInfo = null;
		}
		mStatTimePVP = null;
		m_StartTimeGo = null;
		mStatTimeWorldBoss = null;
		T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GERefreshBattleTime, StartCountDown);
	}

	private void StartCountDown(ClientEvent eve)
	{
		// Any earlier registration is cancelled first, so repeated refresh events leave this panel
		// holding only one countdown.
		if (registInfo != null)
		{
			T3GameClient.Singleton<CountDownManager>.GetInstance().CancleCountDown(ref registInfo);
			registInfo = null;
		}
		// Ceil rounds up, so 59.2 s left becomes 60 and the display never shows less time than
		// actually remains.
		float remainTime = Mathf.Ceil(T3GameClient.Singleton<DungeonManager>.GetInstance().GetStatistics().GetTimeRemaining());
		// When the regular time rounds to exactly 0, the countdown switches to the dyn time and
		// drives only the dyn label. Otherwise OnTimeRemainingChanged drives the main, PVP and
		// boss labels.
		if (remainTime == 0f)
		{
			remainTime = Mathf.Ceil(T3GameClient.Singleton<DungeonManager>.GetInstance().GetStatistics().GetTimeDynRemaining());
			// The countdown ticks once per second downward on Unity engine time and calls OnTimeUp
			// when it finishes.
			registInfo = T3GameClient.Singleton<CountDownManager>.GetInstance().RegisterCountDown(remainTime, OnTimeChanged, OnTimeUp, CountDownManager.TimeChangeType.Second, 0f, CountDownManager.TimeType.UnityEngineTime, CountDownManager.TimeTrendType.Down);
		}
		else
		{
			registInfo = T3GameClient.Singleton<CountDownManager>.GetInstance().RegisterCountDown(remainTime, OnTimeRemainingChanged, OnTimeUp, CountDownManager.TimeChangeType.Second, 0f, CountDownManager.TimeType.UnityEngineTime, CountDownManager.TimeTrendType.Down);
		}
	}

	/// <summary>
	/// The dyn label turns red at 10 s or less and shows a minute-second string.
	/// </summary>
	private void OnTimeChanged(float remainTime)
	{
		if (mStatTimeDyn != null)
		{
			if (remainTime <= 10f)
			{
				mStatTimeDyn.color = Color.red;
			}
			else
			{
				mStatTimeDyn.color = mOriginalColorDyn;
			}
			mStatTimeDyn.text = T3GameClient.Singleton<CountDownManager>.GetInstance().GetSecondMinuteStr(remainTime);
			if (remainTime <= 0f)
			{
				mStatTimeDyn.gameObject.SetActive(value: false);
			}
			else
			{
				mStatTimeDyn.gameObject.SetActive(value: false);
			}
		}
	}

	/// <summary>
	/// Each of the three labels turns red at 60 s or less, so 61 keeps the original color and 60 is
	/// red. The main label uses an hour-minute-second string; PVP and boss use minute-second.
	/// </summary>
	private void OnTimeRemainingChanged(float remainTime)
	{
		if (mStatTime != null)
		{
			if (remainTime <= 60f)
			{
				mStatTime.color = Color.red;
			}
			else
			{
				mStatTime.color = mOriginalColor;
			}
			mStatTime.text = T3GameClient.Singleton<CountDownManager>.GetInstance().GetSecondMinuteHourStr(remainTime);
		}
		if (mStatTimePVP != null)
		{
			if (remainTime <= 60f)
			{
				mStatTimePVP.color = Color.red;
			}
			else
			{
				mStatTimePVP.color = mOriginalColorPVP;
			}
			mStatTimePVP.text = T3GameClient.Singleton<CountDownManager>.GetInstance().GetSecondMinuteStr(remainTime);
		}
		if (mStatTimeWorldBoss != null)
		{
			if (remainTime <= 60f)
			{
				mStatTimeWorldBoss.color = Color.red;
			}
			else
			{
				mStatTimeWorldBoss.color = mOriginalColorWorldBoss;
			}
			mStatTimeWorldBoss.text = T3GameClient.Singleton<CountDownManager>.GetInstance().GetSecondMinuteStr(remainTime);
		}
	}

	/// <summary>
	/// Nulls registInfo so that the next StartCountDown finds no registration to cancel.
	/// </summary>
	private void OnTimeUp()
	{
		if (registInfo != null)
		{
			T3GameClient.Singleton<CountDownManager>.GetInstance().CancleCountDown(ref registInfo);
			registInfo = null;
		}
	}

	/// <summary>
	/// Reads the remaining time straight from the dungeon statistics instead of a countdown tick,
	/// and applies the same 60 s red rule to the main label.
	/// </summary>
	private void UpdateLabelTime()
	{
		if (!(mStatTime != null))
		{
			return;
		}
		float remainTime = Mathf.Ceil(T3GameClient.Singleton<DungeonManager>.GetInstance().GetStatistics().GetTimeRemaining());
		if (remainTime <= 60f)
		{
			mStatTime.color = Color.red;
		}
		else
		{
			mStatTime.color = mOriginalColor;
		}
		mStatTime.text = T3GameClient.Singleton<CountDownManager>.GetInstance().GetSecondMinuteHourStr(remainTime);
	}

	/// <summary>
	/// Same as OnTimeRemainingChanged for the PVP and boss labels, but it reads the statistics
	/// directly.
	/// </summary>
	private void UpdateOtherLabelTime()
	{
		float remainTime = Mathf.Ceil(T3GameClient.Singleton<DungeonManager>.GetInstance().GetStatistics().GetTimeRemaining());
		if (mStatTimePVP != null)
		{
			if (remainTime <= 60f)
			{
				mStatTimePVP.color = Color.red;
			}
			else
			{
				mStatTimePVP.color = mOriginalColorPVP;
			}
			mStatTimePVP.text = T3GameClient.Singleton<CountDownManager>.GetInstance().GetSecondMinuteStr(remainTime);
		}
		if (mStatTimeWorldBoss != null)
		{
			if (remainTime <= 60f)
			{
				mStatTimeWorldBoss.color = Color.red;
			}
			else
			{
				mStatTimeWorldBoss.color = mOriginalColorWorldBoss;
			}
			mStatTimeWorldBoss.text = T3GameClient.Singleton<CountDownManager>.GetInstance().GetSecondMinuteStr(remainTime);
		}
	}

	/// <summary>
	/// Reads the dyn remaining time directly and applies the 10 s red threshold.
	/// </summary>
	private void UpdateLabelTimeDyn()
	{
		if (mStatTimeDyn == null)
		{
			return;
		}
		float remainTime = Mathf.Ceil(T3GameClient.Singleton<DungeonManager>.GetInstance().GetStatistics().GetTimeDynRemaining());
		if (remainTime <= 10f)
		{
			mStatTimeDyn.color = Color.red;
		}
		else
		{
			mStatTimeDyn.color = mOriginalColorDyn;
		}
		mStatTimeDyn.text = T3GameClient.Singleton<CountDownManager>.GetInstance().GetSecondMinuteStr(remainTime);
		if (remainTime <= 0f)
		{
			mStatTimeDyn.gameObject.SetActive(value: false);
		}
		else
		{
			mStatTimeDyn.gameObject.SetActive(value: false);
		}
	}
}
