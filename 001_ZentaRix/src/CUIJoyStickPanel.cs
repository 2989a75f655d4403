/*
 * Drives the on-screen joystick widget. EasyJoystick's static callbacks report the stick's screen
 * rectangles, and OnJoystickGUI converts them through the UI camera into world positions for the
 * area and touch sprites. Touch start and release switch the camera's joystick flag and the touch
 * sprite's alpha, and Update runs a timed fade and finishes showing the window. OnShow and
 * OnJoystickGUI share a handshake: only after both have set their flag does Update apply the
 * window's visibility, keeping it hidden when the user controller is in touch-move mode. Awake
 * caches the child transforms and tween endpoints and registers the callbacks.
 */
using UnityEngine;

public class CUIJoyStickPanel : GameUIPanelBase
{
    Transform joystickAreaZone;
    Transform joystickDeadZone;
    Transform joystickTouchZone;

    bool mAutoAlpha;
    float mCurTime;
    float mTime = 1f;
    bool mHide;
    bool mFirst;

    /// <summary>
    /// Last joystick zone applied to joystickAreaZone; OnJoystickGUI compares its minimum corner
    /// with the incoming zone and skips repositioning the area when they match.
    /// </summary>
    Rect mZone;

    /// <summary>
    /// Handshake flags: OnShow sets mIsOnShow and each OnJoystickGUI call sets mIsOnJoystickGUI;
    /// Update acts once both are true and then clears both.
    /// </summary>
    bool mIsOnShow;
    bool mIsOnJoystickGUI;

    GameObject window;
    UISlicedSprite m_TouchSp;

    TweenPosition m_TweenPos;
    /// <summary>
    /// Tween start and end positions are copied once in AddTweenPos, so OnInterfaceShowChange can
    /// snap and tween between the original endpoints whatever the component's own from/to later
    /// hold.
    /// </summary>
    T3GameClient.TweenPosVec m_TweenPosVec;
    /// <summary>
    /// Scratch vector holding a screen point with z = 0 for ScreenToWorldPoint.
    /// </summary>
    Vector3 tempPos = Vector3.zero;

    private string[] m_tipsForXJSB = new string[]
    {
        "Anchor/Window/Rocker/ss1/tip"
    };


    void Awake()
    {
        window = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        AddTweenPos(window);

        GameObject go = ObjectCommon.GetChild(window, "Rocker/touch");
        if (go != null)
        {
            joystickTouchZone = go.transform;
            m_TouchSp = go.GetComponent<UISlicedSprite>();
        }

        go = ObjectCommon.GetChild(window, "Rocker/ss1");
        if (go != null)
        {
            joystickAreaZone = go.transform;
        }

        // These two callbacks are assigned with =, which replaces whatever handler EasyJoystick
        // held; touch-up is added to a multicast list instead.
        EasyJoystick.On_JoystickGUI = OnJoystickGUI;
        EasyJoystick.On_JoystickTouchStart = OnJoystickTouchStart;
        EasyJoystick.On_JoystickTouchUp += OnJoystickTouchUp;

        T3GameClient.Singleton<CScreenManager>.GetInstance().RegisterScreenUpdate(OnUpdateScreen);

        // Starts out marked hidden; a touch start clears this flag, and the end of Update's fade
        // sets it again.
        mHide = true;

        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(
            Common.GameEventID.GERockerTouch, OnRockerTouch
        );

        // Shows or hides the tip children according to the gamepad setting at startup.
        bool jjsbState = GamesirSetting.Instance.GetChickStatus();
        SetTipsForXJSB(jjsbState);
    }

    private void AddTweenPos(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        m_TweenPos = go.GetComponent<TweenPosition>();
        if (m_TweenPos == null)
        {
            return;
        }

        T3GameClient.TweenPosVec posVec = new T3GameClient.TweenPosVec();
        posVec.m_From = m_TweenPos.from;
        posVec.m_To = m_TweenPos.to;
        m_TweenPosVec = posVec;
    }

    #region Event

    public void OnJoystickTouchUp()
    {
        //窗体透明度处理
        SmoothCameraAdvanced.IsOnJoystickGUI = false;
        // Release time, from which Update measures the fade while mAutoAlpha is on.
        mCurTime = Time.time;
        if (m_TouchSp != null)
            m_TouchSp.alpha = 0.4f;
    }

    public void OnJoystickTouchStart()
    {
        SmoothCameraAdvanced.IsOnJoystickGUI = true;
        // A new touch cancels any running fade and makes the knob fully opaque again, after
        // touch-up had dimmed it to 0.4.
        mAutoAlpha = false;
        if (m_TouchSp != null)
            m_TouchSp.alpha = 1;
        mHide = false;
    }

    public void OnUpdateScreen()
    {
        // Changing the cached xMin makes the next OnJoystickGUI see a different zone and move the
        // area sprite after a screen change, unless the new zone also starts at x = 0 with the
        // same y.
        mZone.xMin = 0;
    }
    #endregion

    public override void OnShow(object showParam = null)
    {
        // Puts the joystick back at its rest position each time the panel opens.
        if (T3GameClient.Singleton<T3GameClient.CustomManager>.GetInstance().CustomJoystickInput != null)
        {
            T3GameClient.Singleton<T3GameClient.CustomManager>.GetInstance().CustomJoystickInput.ResetJoystickPos();
        }
        // In touch-move mode the window stays hidden and the handshake is skipped; otherwise
        // Update applies visibility once OnJoystickGUI has reported a position.
        if (T3GameClient.Singleton<T3GameClient.UserController>.GetInstance().IsTouchMove)
        {
            HideWindowObj(true);
            mIsOnShow = false;
        }
        else
        {
            mIsOnShow = true;
        }
    }

    public override void OnClose()
    {
        // Clearing both handshake flags means the next show waits for a fresh OnJoystickGUI before
        // the window's visibility is applied.
        mIsOnShow = false;
        mIsOnJoystickGUI = false;
        if (UICamera.currentCamera == null)
        {
            return;
        }
        // Snaps both sprites to the joystick's current screen position, converted to world space,
        // so the widget sits in the right place when shown again.
        if (joystickAreaZone != null && T3GameClient.Singleton<T3GameClient.CustomManager>.GetInstance().CustomJoystickInput != null && T3GameClient.Singleton<T3GameClient.CustomManager>.GetInstance().CustomJoystickInput.easyJoystick != null)
        {
            tempPos.Set(T3GameClient.Singleton<T3GameClient.CustomManager>.GetInstance().CustomJoystickInput.easyJoystick.joystickPosition.x, T3GameClient.Singleton<T3GameClient.CustomManager>.GetInstance().CustomJoystickInput.easyJoystick.joystickPosition.y, 0);
            joystickAreaZone.position = UICamera.currentCamera.ScreenToWorldPoint(tempPos);
        }
        if (joystickTouchZone != null && T3GameClient.Singleton<T3GameClient.CustomManager>.GetInstance().CustomJoystickInput != null && T3GameClient.Singleton<T3GameClient.CustomManager>.GetInstance().CustomJoystickInput.easyJoystick != null)
        {
            tempPos.Set(T3GameClient.Singleton<T3GameClient.CustomManager>.GetInstance().CustomJoystickInput.easyJoystick.joystickPosition.x, T3GameClient.Singleton<T3GameClient.CustomManager>.GetInstance().CustomJoystickInput.easyJoystick.joystickPosition.y, 0);
            joystickTouchZone.position = UICamera.currentCamera.ScreenToWorldPoint(tempPos);
        }
    }

    public override void OnRemove()
    {
        // Assigning null removes whatever handler these static delegates hold.
        EasyJoystick.On_JoystickGUI = null;
        EasyJoystick.On_JoystickTouchStart = null;

        T3GameClient.Singleton<CScreenManager>.GetInstance().UnRegisterScreenUpdate(OnUpdateScreen);

        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(
               Common.GameEventID.GERockerTouch, OnRockerTouch
        );
    }

    void Update()
    {
        if (mAutoAlpha)
        {
            // The fade factor falls linearly from 1 to 0 over mTime seconds; with mTime = 1, f is
            // 0.75 at 0.25 s after mCurTime.
            float f = 1 - (Time.time - mCurTime) / mTime;
            if (f > 0)
            {
                SetAlpha(f);
            }
            else
            {
                // When the fade ends, the panel is marked hidden, alpha goes back to 1 and the
                // joystick returns to its rest position.
                mAutoAlpha = false;
                mHide = true;

                SetAlpha(1);
                if (T3GameClient.Singleton<T3GameClient.CustomManager>.GetInstance().CustomJoystickInput != null)
                {
                    T3GameClient.Singleton<T3GameClient.CustomManager>.GetInstance().CustomJoystickInput.ResetJoystickPos();
                }
            }
        }

        // Runs once per show, because both flags are cleared before the window's visibility is
        // applied.
        if (mIsOnShow && mIsOnJoystickGUI)
        {
            mIsOnShow = false;
            mIsOnJoystickGUI = false;
           HideWindowObj(T3GameClient.Singleton<T3GameClient.UserController>.GetInstance().IsTouchMove);
        }
    }

    public void OnJoystickGUI(Rect zone, Rect touch)
    {
        // Nothing is positioned while the panel root is inactive or there is no UI camera to
        // convert screen points.
        if (!gameObject.activeSelf || UICamera.currentCamera == null)
        {
            return;
        }

        if (mHide && mFirst)
        {
            return;
        }

        mFirst = false;

        if (joystickAreaZone != null)
        {
            // The area sprite moves only when the zone's minimum corner changes; the touch sprite
            // below follows the stick on every call.
            if (mZone.xMin != zone.xMin || mZone.yMin != zone.yMin)
            {
                tempPos.Set(zone.xMin, zone.yMin, 0);
                joystickAreaZone.position = UICamera.currentCamera.ScreenToWorldPoint(tempPos);
                mZone = zone;
            }
        }

        if (joystickTouchZone != null)
        {
            tempPos.Set(touch.xMin, touch.yMin, 0);
            joystickTouchZone.position = UICamera.currentCamera.ScreenToWorldPoint(tempPos);
        }

        // Tells Update that a position has arrived, completing its half of the show handshake.
        mIsOnJoystickGUI = true;
    }

    public void HideWindowObj(bool hide)
    {
        if (window == null)
        {
            return;
        }

        // Only the Window child is toggled, so the panel itself stays active and keeps receiving
        // Update and joystick callbacks.
        window.SetActive(!hide);
    }

    #region 界面显示
    void OnRockerTouch(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        // hide starts false and is read from the event's first parameter; the window and the
        // EasyJoystick input are then switched together.
        bool hide = false;
        eve.GetParameterBool(ref hide, 0);
        HideWindowObj(hide);
        if (T3GameClient.Singleton<T3GameClient.CustomManager>.GetInstance().CustomJoystickInput != null)
        {
            T3GameClient.Singleton<T3GameClient.CustomManager>.GetInstance().CustomJoystickInput.EnableEasyJoystick(!hide);
        }
    }

    void OnInterfaceShowChange(ClientEvent eve)
    {
        bool isshow = false;
        eve.GetParameterBool(ref isshow, 0);

        // Showing snaps the window to the stored end point and tweens it back to the start; hiding
        // does the reverse. Both run over MenuManager's m_TopTweenTime and need AddTweenPos to
        // have found a TweenPosition.
        if (isshow)
        {
            m_TweenPos.transform.localPosition = m_TweenPosVec.m_To;
            TweenPosition.Begin(m_TweenPos.gameObject, T3GameClient.Singleton<MenuManager>.GetInstance().m_TopTweenTime, m_TweenPosVec.m_From);
        }
        else
        {
            m_TweenPos.transform.localPosition = m_TweenPosVec.m_From;
            TweenPosition.Begin(m_TweenPos.gameObject, T3GameClient.Singleton<MenuManager>.GetInstance().m_TopTweenTime, m_TweenPosVec.m_To);
        }
    }
    #endregion

    public void SetTipsForXJSB(bool state)
    {
        if (m_tipsForXJSB != null)
        {
            // Each listed path is looked up under the panel root, and paths that don't resolve are
            // skipped.
            for (int i = 0; i < m_tipsForXJSB.Length; i++)
            {
                GameObject target = ObjectCommon.GetChild(gameObject, m_tipsForXJSB[i]);
                if (target != null)
                {
                    target.SetActive(state);
                }
            }
        }
    }
}
