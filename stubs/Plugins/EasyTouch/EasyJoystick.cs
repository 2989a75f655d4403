// Stand-in for the EasyTouch plug-in's EasyJoystick: the on-screen joystick; holds its settings and the game's handlers. No touches are read, so no move is raised.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public enum DynamicArea
    {
        FullScreen,
        Left,
        Right,
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }

    public enum InteractionType
    {
        Direct,
        Include,
        EventNotification,
        DirectAndEvent,
    }

    public delegate void JoystickMoveHandler(MovingJoystick move);
    public delegate void JoystickMoveEndHandler(MovingJoystick move);
    public delegate void JoystickTouchStartHandler();
    public delegate void JoystickTouchUpHandler();
    public delegate bool JoystickAllowTouchHandler(Gesture gesture);
    public delegate void JoystickGUIHandler(Rect zone, Rect touch);

    public static JoystickMoveHandler On_JoystickMove;
    public static JoystickMoveEndHandler On_JoystickMoveEnd;
    public static JoystickTouchStartHandler On_JoystickTouchStart;
    public static JoystickTouchUpHandler On_JoystickTouchUp;
    public static JoystickAllowTouchHandler On_JoystickAllowTouch;
    public static JoystickGUIHandler On_JoystickGUI;

    public bool enable = true;
    public DynamicArea area = DynamicArea.FullScreen;
    public bool DynamicJoystick = false;
    public InteractionType interaction = InteractionType.Direct;
    public bool showZone = true;
    public bool showTouch = true;
    public bool showDeadZone = true;
    public Vector2 speed = Vector2.zero;
    public float zoneRadius = 100f;
    public float TouchSize = 30f;

    bool mVirtual = true;
    bool mTouched = false;
    Vector2 mPosition;

    // The joystick's centre on the screen.
    public Vector2 joystickPosition { get { return mPosition; } }

    public void SetPosition(Vector2 position)
    {
        mPosition = position;
    }

    // True while a finger holds the on-screen joystick; no touches are read, so never.
    public bool onVirtualJoystick()
    {
        return mVirtual && mTouched;
    }

    // Turns the virtual (on-screen) joystick on or off.
    public void SetVirtualJoystick(bool value)
    {
        mVirtual = value;
    }
}
