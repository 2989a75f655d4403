/*
 * Drives the auto-battle toggle panel. Button b1 starts or stops auto battle through
 * AutoBattleManager and swaps its label, and button b2 opens or closes auto_fight_panel. The
 * Anchor1 window and its ss1 prompt are shown only while auto battle runs. The static
 * mLastBattleActive carries the chosen state across instances and closes, and OnShow reapplies it.
 * OnShowPrompt is registered for GEMapCheched in Awake and removed in OnRemove; it refreshes the
 * panel or, while the panel is hidden, raises GEHungUpChange with true.
 */
using UnityEngine;
using T3GameClient;
using Common;
using AUTO_BATTLE_MODE = T3GameClient.BattleType;

public class AutoBattleSettingPanel : GameUIPanelBase
{
    private ExUIButton mBattleButton;
    private ExUIButton mBattleSetButton;
    private GameObject mPrompt;
    private UILabel mBattleText;

    private GameObject mAnchor;
    private GameObject mWindow;

    private GameObject mAnchor1;
    private GameObject mWindow1;

    /// <summary>
    /// Static, so only the first Awake in the process seeds mLastBattleActive from
    /// AutoBattleManager.IsAutoBattle; later instances keep whatever state the previous one left.
    /// </summary>
    static bool mLastBattleActInited = false;

    static bool mLastBattleActive = false;

    void Awake()
    {
        if (!mLastBattleActInited)
        {
            mLastBattleActive = AutoBattleManager.IsAutoBattle;
            mLastBattleActInited = true;
        }

        GameObject obj = ObjectCommon.GetChild(gameObject, "Anchor/Window/lv1");

        mAnchor = ObjectCommon.GetChild(gameObject, "Anchor");
        mWindow = ObjectCommon.GetChild(gameObject, "Anchor/Window");

        mAnchor1 = ObjectCommon.GetChild(gameObject, "Anchor1");
        mWindow1 = ObjectCommon.GetChild(gameObject, "Anchor1/Window");

        // Without the lv1 node or Anchor1/Window, the buttons are not wired and the GEMapCheched
        // handler is never registered. mBattleText also stays null, so BattleState does nothing.
        if(obj == null || mWindow1 == null)
        {
            return;
        }
        GameObject battleBtn = ObjectCommon.GetChild(obj, "b1");
        if (battleBtn != null)
        {
            mBattleButton = battleBtn.GetComponent<ExUIButton>();
            mBattleText = ObjectCommon.GetChildUILabel(obj, "b1/l1");
        }
        if (mBattleButton != null)
        {
            mBattleButton.OnButtonClick = OnBattleButtonClicked;
        }
        if (mBattleText != null)
        {
            mBattleText.text = string.Empty;
        }
        mBattleSetButton = ObjectCommon.GetChildExUIButton(obj, "b2");

        if (mBattleSetButton != null)
        {
            mBattleSetButton.OnButtonClick = OnBattleSetButtonClicked;
        }

        mPrompt = ObjectCommon.GetChild(mWindow1, "ss1");
        if (mPrompt != null)
        {
            mPrompt.SetActive(false);
        }
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMapCheched, OnShowPrompt);
    }

    public override void OnClose()
    {
        // Stops auto battle and hides the prompt windows, but does not store the result in
        // mLastBattleActive. The state remembered before closing is therefore reapplied by the
        // next OnShow.
        BattleState(false);
    }

    /// <summary>
    /// ShowWindow立即掉OnShow，所以此时调用GetWindow返回为空，在OnShow中处理显示逻辑
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        // With no auto-battle mode the panel windows are not activated; only a GEHungUpChange
        // event carrying false is raised, and only while battle_interface_panel is visible.
        if (Singleton<AutoBattleManager>.GetInstance().AutoBattleMode == AUTO_BATTLE_MODE.ABM_NULL)
        {
            if (GameUIManager.instance.IsPanelVisible("battle_interface_panel"))
            {
                ClientEvent evt = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEHungUpChange);
                if (evt != null) { evt.AddParameter(false); }
            }
            return;
        }
        if (mAnchor != null)
        {
            if (!mAnchor.activeSelf)
            {
                mAnchor.SetActive(true);
            }
        }
        if (mWindow != null)
        {
            if (!mWindow.activeSelf)
            {
                mWindow.SetActive(true);
            }
        }
        mLastBattleActive = BattleState(mLastBattleActive);
    }
    public override void OnRemove()
    {
        if (mBattleButton != null)
        {
            mBattleButton.OnButtonClick = null;
            mBattleButton = null;
        }
        if (mBattleSetButton != null)
        {
            mBattleSetButton.OnButtonClick = null;
            mBattleSetButton = null;
        }
        mPrompt = null;
        mBattleText = null;

        mAnchor = null;
        mWindow = null;

        mAnchor1 = null;
        mWindow1 = null;

        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMapCheched, OnShowPrompt);
    }

    private void OnBattleSetButtonClicked()
    {
        if (!GameUIManager.instance.IsPanelVisible("auto_fight_panel"))
        {
            GameUIManager.instance.ShowWindow("auto_fight_panel");
        }
        else
        {
            GameUIManager.instance.CloseWindowToRollback("auto_fight_panel");
        }
    }
    private void OnBattleButtonClicked()
    {
        // Toggles from the manager's live state rather than mLastBattleActive, so the button
        // follows AutoBattleManager even if it changed without this panel.
        bool _bBattle = !AutoBattleManager.IsAutoBattle;
        mLastBattleActive = BattleState(_bBattle);
    }
    /// <summary>
    /// Returns the state actually applied. It returns false when the label is missing, and nothing
    /// is started or stopped. It also returns false when AutoBattleStart fails, leaving the label
    /// and windows untouched. Otherwise it returns isBattle after setting the label and showing or
    /// hiding Anchor1, its window and the prompt to match.
    /// </summary>
    private bool BattleState(bool isBattle)
    {
        if (mBattleText == null)
        {
            return false;
        }
        if (isBattle)
        {
            if (Singleton<AutoBattleManager>.GetInstance().AutoBattleStart() == false)
            {
                return false;
            }
            mBattleText.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CancelAutoBattleText");
        }
        else
        {
            mBattleText.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("AutoBattleText");
            Singleton<AutoBattleManager>.GetInstance().AutoBattleStop();
        }
        if (mAnchor1 != null) mAnchor1.SetActive(isBattle);
        if (mWindow1 != null) mWindow1.SetActive(isBattle);
        if (mPrompt != null) mPrompt.SetActive(isBattle);

        return isBattle;
    }
    private void OnShowPrompt(ClientEvent eve)
    {
        // While hidden, the panel only signals GEHungUpChange with true, and only when a mode is
        // set and battle_interface_panel is visible. While visible, it reruns OnShow to reapply
        // the state.
        if (!gameObject.activeSelf)
        {
            if (Singleton<AutoBattleManager>.GetInstance().AutoBattleMode != AUTO_BATTLE_MODE.ABM_NULL &&
                GameUIManager.instance.IsPanelVisible("battle_interface_panel"))
            {
                ClientEvent evt = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEHungUpChange);
                if (evt != null) { evt.AddParameter(true); }
            }
            return;
        }
        OnShow();
    }
}
