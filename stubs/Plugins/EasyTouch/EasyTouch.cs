// Stand-in for the EasyTouch plug-in's EasyTouch: the touch manager whose static gesture events the game subscribes to; it holds its settings. No touches are read, so no gesture is raised.
using UnityEngine;

public class EasyTouch : MonoBehaviour
{
    public enum GestureType
    {
        Tap,
        Drag,
        Swipe,
        None,
        LongTap,
        Pinch,
        Twist,
        Cancel,
        Acquisition,
    }

    public delegate void TouchDownHandler(Gesture gesture);
    public delegate void TouchUpHandler(Gesture gesture);
    public delegate void LongTapStartHandler(Gesture gesture);
    public delegate void PinchInHandler(Gesture gesture);
    public delegate void PinchOutHandler(Gesture gesture);
    public delegate void SlippageStartHandler(Gesture gesture);
    public delegate void SlippageHandler(Gesture gesture);
    public delegate void SlippageEndHandler(Gesture gesture);
    public delegate bool PointInUIHandler(Vector2 position);

    public static event TouchDownHandler On_TouchDown;
    public static event TouchUpHandler On_TouchUp;
    public static event LongTapStartHandler On_LongTapStart;
    public static event PinchInHandler On_PinchIn;
    public static event PinchOutHandler On_PinchOut;
    public static event SlippageStartHandler On_SlippageStart;
    public static event SlippageHandler On_Slippage;
    public static event SlippageEndHandler On_SlippageEnd;
    public static event PointInUIHandler On_PointInUI;

    public bool enable = true;
    public float StationnaryTolerance = 25f;

    Camera mMainCamera;

    // The camera gestures are picked with.
    public void SetMainCamera(Camera cam)
    {
        mMainCamera = cam;
    }

    // Forgets the touches in progress.
    public void Clear() { }
}
