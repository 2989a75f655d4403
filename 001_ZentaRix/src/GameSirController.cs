/*
 * Turns gamepad input into C# events for single-player use. A fixed table maps Unity joystick key
 * codes to ButtonName values, and Button_Down and Button_Up look entries up by table index, record
 * the button name and raise the down or up event. DetectDirection reduces a pair of stick axes to
 * one of nine JoystickDirection values using a 0.3 dead-zone threshold. Update only runs detection
 * while GamesirSetting's check flag is on. Event payloads come from per-type static caches that
 * each Create call overwrites, so a handler sees valid data only during its own call, and the
 * Get...Delegate methods expose the current subscriber lists.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///  游戏手柄：直接对接游戏手柄，需在含有Android厂商的Manifest的PlugIns安卓包环境下运行
/// </summary>
public class GameSirController : Singleton_Controller<GameSirController>
{
    ///<summary>
    ///判断摇杆偏移阈值
    ///</summary>
    private const float joystickDirectionThreshold = 0.3f;

    ///<summary>
    ///日志格式
    ///</summary>
    private const string Left_joystickInfoFormat = "Left_Horizontal:{0},Left_Vertical:{1}";
    private const string direction_joystickInfoFormat = "direction_Horizontal:{0},direction_Vertical:{1}";
    private const string Right_joystickInfoFormat = "Right_Horizontal:{0},Right_Vertical:{1}";

    /// <summary>
    ///  普通XInput方式的手柄键值对
    /// </summary>
    private List<KeyCodeButtonTypePair> gamepadKeyCodes;
    /// <summary>
    /// 摇杆是否按下
    /// </summary>
    private bool mIsJoystickButtonDown = false;
    /// <summary>
    /// Rt is Down
    /// </summary>
    private bool mIsR2Down = false;
    /// <summary>
    /// Rb is Down
    /// </summary>
    private bool mIsR1Down = false;
    /// <summary>
    /// Lb is Down
    /// </summary>
    private bool mIsL1Down = false;
    /// <summary>
    /// Lt is Down
    /// </summary>
    private bool mIsL2Down = false;
    /// <summary>
    /// 是否连接
    /// </summary>
    private bool mIsConnect = false;

    /// <summary>
    /// OnGamepadButtonDown
    /// </summary>
	public event System.Action<ButtonEventArgs> OnGamepadButtonDown;

    /// <summary>
    /// OnGamepadButtonUp
    /// </summary>
	public event System.Action<ButtonEventArgs> OnGamepadButtonUp;

    /// <summary>
    /// OnJoystickButtonDown
    /// </summary>
    public event System.Action<DirectionButtonEventArgs> OnJoystickButtonDown;

    /// <summary>
    /// OnJoystickButtonUp
    /// </summary>
    public event System.Action<DirectionButtonEventArgs> OnJoystickButtonUp;

    /// <summary>
    /// OnLeftJoystickUpdate
    /// </summary>
    public event System.Action<JoystickEventArgs> OnLeftJoystickUpdate;

    /// <summary>
    /// OnRightJoystickUpdate
    /// </summary>
    public event System.Action<JoystickEventArgs> OnRightJoystickUpdate;

    /// <summary>
    /// 手柄按键输入信息更新
    /// </summary>
    private string keyCodeDownInfo = string.Empty;
    /// <summary>
    /// Name of the button most recently released, set by Button_Up; keyCodeDownInfo above holds the
    /// pressed counterpart.
    /// </summary>
    private string keyCodeUpInfo = string.Empty;
    private string leftJoystickInfo = string.Empty;
    private string directionPadInfo = string.Empty;
    private string rightJoystickInfo = string.Empty;

    /// <summary>
    /// Per-stick axis readings start at zero, a position that DetectDirection classifies as center.
    /// </summary>
    private float leftJoystickX = 0;
    private float leftJoystickY = 0;
    private float directionPadX = 0;
    private float directionPadY = 0;
    private float rightJoystickX = 0;
    private float rightJoystickY = 0;

    ///<summary>
    /// 无参构造函数，避免操作过多重复生成对象，未设计对象池，因此统一赋值方式。
    ///</summary>
    public GameSirController()
    {
        // Order matters: Button_Down and Button_Up take an index into this list, so index 0 is B,
        // 2 is Any and 11 is RightJoystickButton, and an index outside 0 to 11 makes the list
        // indexer throw ArgumentOutOfRangeException. Several ButtonName values, such as A and the
        // Dpad entries, have no key code here.
        gamepadKeyCodes = new List<KeyCodeButtonTypePair>() {
            new KeyCodeButtonTypePair(){keyCode=KeyCode.Joystick1Button19,buttonName= ButtonName.B},
            new KeyCodeButtonTypePair(){keyCode=KeyCode.Joystick1Button18,buttonName= ButtonName.X},
            new KeyCodeButtonTypePair(){keyCode=KeyCode.Joystick1Button20,buttonName= ButtonName.Any},
            new KeyCodeButtonTypePair(){keyCode=KeyCode.Joystick1Button21 ,buttonName= ButtonName.Y},
            new KeyCodeButtonTypePair(){keyCode=KeyCode.Joystick1Button22 ,buttonName= ButtonName.L1},
            new KeyCodeButtonTypePair(){keyCode=KeyCode.Joystick1Button23 ,buttonName= ButtonName.R1},
            new KeyCodeButtonTypePair(){keyCode=KeyCode.Joystick1Button24 ,buttonName= ButtonName.L2},
            new KeyCodeButtonTypePair(){keyCode=KeyCode.Joystick1Button25 ,buttonName= ButtonName.R2},
            new KeyCodeButtonTypePair(){keyCode=KeyCode.Joystick1Button29 ,buttonName= ButtonName.Start},
            new KeyCodeButtonTypePair(){keyCode=KeyCode.Joystick1Button28 ,buttonName= ButtonName.Select},
            new KeyCodeButtonTypePair(){keyCode=KeyCode.Joystick1Button26 ,buttonName= ButtonName.LeftJoystickButton},
            new KeyCodeButtonTypePair(){keyCode=KeyCode.Joystick1Button27 ,buttonName= ButtonName.RightJoystickButton},
        };
    }

    /// <summary>
    /// This class derives from the plain Singleton_Controller rather than MonoBehaviour, so Unity
    /// does not call Update by itself; it runs only when other code calls it.
    /// </summary>
    public void Update()
    {
        // Reading GamesirSetting.Instance creates the persistent settings object if none exists,
        // so this check has that side effect. Detection runs only while the check flag is true,
        // and that flag starts false until SetChickStatus turns it on.
        if (GamesirSetting.Instance != null && GamesirSetting.Instance.GetChickStatus())
        {
            DetectSinglePlayerGamepad();
        }
    }

    #region DetectSinglePlayerGamepad

    /// <summary>
    /// 事件给手柄
    /// </summary>
    private void DetectSinglePlayerGamepad()
    {
    }

    /// <summary>
    /// 底层处理手柄按键按下事件  ，KeyCodeButtonTypePair.buttonName 已经包含了本地按键编号（为了方便已经一致。）
    /// </summary>
    /// <param name="index"></param>
    private void Button_Down(int index)
    {
        // Create hands back the shared cached args object with its name overwritten, so a handler
        // must copy the value if it needs it after this call.
        ButtonEventArgs buttonEventArgs = ButtonEventArgs.Create(gamepadKeyCodes[index].buttonName);
        keyCodeDownInfo = gamepadKeyCodes[index].buttonName.ToString();
        OnGamepadButtonDown_Imp(buttonEventArgs);
    }

    /// <summary>
    /// 底层处理手柄按键抬起事件  ，KeyCodeButtonTypePair.buttonName 已经包含了本地按键编号（为了方便已经一致。）
    /// </summary>
    /// <param name="index"></param>
    private void Button_Up(int index)
    {
        ButtonEventArgs buttonEventArgs = ButtonEventArgs.Create(gamepadKeyCodes[index].buttonName);
        keyCodeUpInfo = gamepadKeyCodes[index].buttonName.ToString();
        // The release goes through OnR2ButtonUp_Imp, which raises the general OnGamepadButtonUp
        // event for every button in the table, not only R2.
        OnR2ButtonUp_Imp(buttonEventArgs);
    }

    /// <summary>
    /// 判断摇杆方向
    /// </summary>
    /// <param name="horizontal"></param>
    /// <param name="vertical"></param>
    /// <param name="reverseX"></param>
    /// <param name="reverseY"></param>
    private JoystickDirection DetectDirection(float horizontal, float vertical, bool reverseX, bool reverseY)
    {
        // Flipping an axis here lets a caller correct a stick whose sign is inverted before
        // classification; for example, reverseY turns a vertical of -0.6 into 0.6, which then
        // counts as up.
        if (reverseX)
        {
            horizontal = -horizontal;
        }
        if (reverseY)
        {
            vertical = -vertical;
        }
        // Comparisons are strict and checked in this order, so an axis exactly at 0.3 counts as
        // neither pushed nor centred. For example, (0.5, 0.3) matches no branch and returns
        // center, while (0.5, 0.1) returns right and (-0.5, 0.5) returns topLeft.
        JoystickDirection result;

        //左
        if (horizontal < -joystickDirectionThreshold && Mathf.Abs(vertical) < joystickDirectionThreshold)
        {
            result = JoystickDirection.left;
        }
        //右
        else if (horizontal > joystickDirectionThreshold && Mathf.Abs(vertical) < joystickDirectionThreshold)
        {
            result = JoystickDirection.right;
        }
        //左上
        else if (horizontal < -joystickDirectionThreshold && vertical > joystickDirectionThreshold)
        {
            result = JoystickDirection.topLeft;
        }
        //上
        else if (Mathf.Abs(horizontal) < joystickDirectionThreshold && vertical > joystickDirectionThreshold)
        {
            result = JoystickDirection.top;
        }
        //右上
        else if (horizontal > joystickDirectionThreshold && vertical > joystickDirectionThreshold)
        {
            result = JoystickDirection.topRight;
        }
        //右下
        else if (horizontal > joystickDirectionThreshold && vertical < -joystickDirectionThreshold)
        {
            result = JoystickDirection.bottomRight;
        }
        //下
        else if (Mathf.Abs(horizontal) < joystickDirectionThreshold && vertical < -joystickDirectionThreshold)
        {
            result = JoystickDirection.bottom;
        }
        //左下
        else if (horizontal < -joystickDirectionThreshold && vertical < -joystickDirectionThreshold)
        {
            result = JoystickDirection.bottomLeft;
        }
        else
        {
            // Reached inside the dead zone, for example (0.2, -0.1), and in the exact-threshold
            // gaps described above.
            result = JoystickDirection.center;
        }
        return result;

    }

    private void OnLeftJoystickUpdate_Imp(JoystickEventArgs joystickEventArgs)
    {
        // The null check avoids invoking an event that has no subscribers, which would throw
        // NullReferenceException; the other _Imp raisers use the same guard.
        if (OnLeftJoystickUpdate != null)
        {
            OnLeftJoystickUpdate(joystickEventArgs);
        }
    }

    private void OnRightJoystickUpdate_Imp(JoystickEventArgs joystickEventArgs)
    {
        if (OnRightJoystickUpdate != null)
        {
            OnRightJoystickUpdate(joystickEventArgs);
        }
    }

    private void OnGamepadButtonDown_Imp(ButtonEventArgs buttonEventArgs)
    {
        if (OnGamepadButtonDown != null)
        {
            OnGamepadButtonDown(buttonEventArgs);
        }
    }
    private void OnR2ButtonUp_Imp(ButtonEventArgs buttonEventArgs)
    {
        if (OnGamepadButtonUp != null)
        {
            OnGamepadButtonUp(buttonEventArgs);
        }
    }

    private void OnJoystickButtonDown_Imp(DirectionButtonEventArgs directionButtonEventArgs)
    {
        if (OnJoystickButtonDown != null)
        {
            // The direction is written through Debug.LogError before the handlers run, and only
            // when at least one handler is subscribed.
            Debug.LogError(directionButtonEventArgs.joystickDirection.ToString());
            OnJoystickButtonDown(directionButtonEventArgs);
        }
    }

    private void OnJoystickButtonUp_Imp(DirectionButtonEventArgs directionButtonEventArgs)
    {
        if (OnJoystickButtonUp != null)
        {
            OnJoystickButtonUp(directionButtonEventArgs);
        }
    }
    #endregion

    #region Event Handler

    /// <summary>
    /// Gamepad Button Down Event
    /// </summary>
    public System.Delegate[] GetOnGamepadButtonDownDelegate()
    {
        // Returns null rather than an empty array when nobody is subscribed, so callers must
        // null-check. Otherwise GetInvocationList returns a new array of the current handlers in
        // invocation order.
        if (OnGamepadButtonDown == null)
        {
            return null;
        }
        return OnGamepadButtonDown.GetInvocationList();
    }

    /// <summary>
    /// Right Joystick Update Event
    /// </summary>
    public System.Delegate[] GetOnRightJoystickUpdateDelegate()
    {
        if (OnRightJoystickUpdate == null)
        {
            return null;
        }
        return OnRightJoystickUpdate.GetInvocationList();
    }

    /// <summary>
    /// Left Joystick Update Event
    /// </summary>
    public System.Delegate[] GetOnLeftJoystickUpdateDelegate()
    {
        if (OnLeftJoystickUpdate == null)
        {
            return null;
        }
        return OnLeftJoystickUpdate.GetInvocationList();
    }
    /// <summary>
    ///  JoyStickButton Down
    /// </summary>
    public System.Delegate[] GetOnJoyStickButtonDownDelegate()
    {
        if (OnJoystickButtonDown == null)
        {
            return null;
        }
        return OnJoystickButtonDown.GetInvocationList();
    }

    /// <summary>
    ///  JoyStickButton Up
    /// </summary>
    public System.Delegate[] GetOnJoyStickButtonUpDelegate()
    {

        if (OnJoystickButtonUp == null)
        {
            return null;
        }
        return OnJoystickButtonUp.GetInvocationList();
    }
    /// <summary>
    /// Same contract as the getters above: null when nothing is subscribed.
    /// </summary>
    public System.Delegate[] GetOnGamepadButtonUpDelegate()
    {
        if (OnGamepadButtonUp == null)
        {
            return null;
        }
        return OnGamepadButtonUp.GetInvocationList();
    }
    #endregion

    #region EventArgs类


    /// <summary>
    /// JoystickButton 事件参数
    /// </summary>
    public class JoystickEventArgs
    {
        public float horizontal;
        public float vertical;
        public JoystickDirection joystickDirection;

        /// <summary>
        /// This field is public and shared by every Create call, so each update reuses and
        /// overwrites one instance; a handler that stores the reference will later see newer
        /// values.
        /// </summary>
        public static JoystickEventArgs joystickEventArgsCache;

        /// <summary>
        /// Both branches assign the same three fields; the first call differs only by allocating
        /// the cached object.
        /// </summary>
        public static JoystickEventArgs Create(float horizontal, float vertical, JoystickDirection joystickDirection)
        {
            if (joystickEventArgsCache == null)
            {
                joystickEventArgsCache = new JoystickEventArgs();
                joystickEventArgsCache.horizontal = horizontal;
                joystickEventArgsCache.vertical = vertical;
                joystickEventArgsCache.joystickDirection = joystickDirection;
            }
            else
            {
                joystickEventArgsCache.horizontal = horizontal;
                joystickEventArgsCache.vertical = vertical;
                joystickEventArgsCache.joystickDirection = joystickDirection;
            }
            return joystickEventArgsCache;
        }
    }

    public class ButtonEventArgs
    {
        public ButtonName buttonName;

        /// <summary>
        /// After the first Create, all button events share this one instance, and its buttonName
        /// changes on each press or release.
        /// </summary>
        private static ButtonEventArgs buttonEventArgsCache;

        public static ButtonEventArgs Create(ButtonName buttonName)
        {
            if (buttonEventArgsCache == null)
            {
                buttonEventArgsCache = new ButtonEventArgs();
                buttonEventArgsCache.buttonName = buttonName;
            }
            else
            {
                buttonEventArgsCache.buttonName = buttonName;
            }
            return buttonEventArgsCache;
        }
    }

    public class DirectionButtonEventArgs
    {
        public JoystickType joystickType;
        public JoystickDirection joystickDirection;

        /// <summary>
        /// Uses the same single-instance reuse as the other args types, so the joystick type and
        /// direction from one event are overwritten by the next.
        /// </summary>
        private static DirectionButtonEventArgs directionButtonEventArgsCache;

        public static DirectionButtonEventArgs Create(JoystickType joystickType, JoystickDirection joystickDirection)
        {
            if (directionButtonEventArgsCache == null)
            {
                directionButtonEventArgsCache = new DirectionButtonEventArgs();
                directionButtonEventArgsCache.joystickType = joystickType;
                directionButtonEventArgsCache.joystickDirection = joystickDirection;
            }
            else
            {
                directionButtonEventArgsCache.joystickType = joystickType;
                directionButtonEventArgsCache.joystickDirection = joystickDirection;
            }
            return directionButtonEventArgsCache;
        }
    }

    public class KeyCodeButtonTypePair
    {
        public KeyCode keyCode;

        public ButtonName buttonName;

        public KeyCodeButtonTypePair()
        {
        }

        /// <summary>
        /// The constructor table uses the parameterless constructor with object initialisers; this
        /// overload sets the same two fields directly.
        /// </summary>
        public KeyCodeButtonTypePair(KeyCode keyCode, ButtonName buttonName)
        {
            this.keyCode = keyCode;
            this.buttonName = buttonName;
        }
    }

    /// <summary>
    /// Explicit numbers fix each name's value, so a cast gives a stable code (R2 is 11, Start is
    /// 22), while ToString, as used in Button_Down, gives the name.
    /// </summary>
    public enum ButtonName
    {
        A = 0,
        B = 1,
        X = 2,
        Y = 3,
        Dpad_Up = 4,
        Dpad_Down = 5,
        Dpad_Right = 6,
        Dpad_Left = 7,
        L1 = 8,
        L2 = 9,
        R1 = 10,
        R2 = 11,
        PSButton = 12,
        LeftJoystickButton = 13,
        RightJoystickButton = 14,
        Touch_Pad = 15,
        Share = 16,
        Options = 17,
        Any = 18,
        Turbo = 19,
        Clear = 20,
        Select = 21,
        Start = 22,
        t18 = 23,
        t19 = 24,
    }

    //摇杆方向
    public enum JoystickDirection
    {
        center = 0,
        /// <summary>
        /// None is an alias for center, and both are 0, so a center result from DetectDirection
        /// also equals None. The names that follow count up from 1 (left) to 8 (bottomLeft).
        /// </summary>
        None = center,
        left,
        topLeft,
        top,
        topRight,
        right,
        bottomRight,
        bottom,
        bottomLeft
    }



    /// <summary>
    /// Identifies the source carried in DirectionButtonEventArgs: one of the two sticks or the
    /// direction buttons.
    /// </summary>
    public enum JoystickType
    {
        LeftJoystick = 0,
        RightJoystick = 1,
        DirectionButton = 2

    }

    #endregion
}
