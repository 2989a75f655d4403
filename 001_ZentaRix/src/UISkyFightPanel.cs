/*
 * Shows sky-fight wave progress as "current/total" on a rich label. Awake looks up the label and
 * subscribes to GEFlushFT; OnShow and each such event rebuild the text from SkyFightManager;
 * OnRemove unsubscribes.
 */
using Common;
using T3GameClient;
using UnityEngine;

internal class UISkyFightPanel : GameUIPanelBase
{
	private GameObject winObj;

	private ExUIRichLabel mFightTimesLb;

	private void Awake()
	{
		InitUI();
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEFlushFT, OnUpdateFightWave);
	}

	private bool InitUI()
	{
		// If the window is missing, an error is logged and the label stays null, so ShowFightWave
		// does nothing, though Awake still subscribes.
		winObj = ObjectCommon.GetChild(base.gameObject, "Anchor/Window", false);
		if (winObj == null)
		{
			DebugLog.LogError("Anchor/Window is not exists.");
			return false;
		}
		mFightTimesLb = ObjectCommon.GetChildRichLabel(winObj, "rl1");
		return true;
	}

	public override void OnShow(object showParam = null)
	{
		ShowFightWave();
	}

	public override void OnRemove()
	{
		mFightTimesLb = null;
		winObj = null;
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEFlushFT, OnUpdateFightWave);
	}

	public override void OnClose()
	{
	}

	private void ShowFightWave()
	{
		// With FightTimes 3 and TotalTimes 5 this gives "3/5".
		string text = $"{T3GameClient.Singleton<SkyFightManager>.GetInstance().FightTimes}/{T3GameClient.Singleton<SkyFightManager>.GetInstance().TotalTimes}";
		if (mFightTimesLb != null)
		{
			mFightTimesLb.text = text.ToString();
		}
	}

	private void OnUpdateFightWave(ClientEvent eve)
	{
		ShowFightWave();
	}
}
