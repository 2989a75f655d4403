// Stand-in for the NGUI plug-in's UICamera: the UI event camera; remembers the current touch and objects, and delivers UI events (OnPress, OnClick …) to objects as NGUI does, by message.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public enum ClickNotification
    {
        None,
        Always,
        BasedOnDelta,
    }

    // The state of one mouse button or finger.
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 totalDelta;
        public GameObject current;
        public GameObject pressed;
        public ClickNotification clickNotification = ClickNotification.Always;
    }

    public delegate void BoolDelegate(GameObject go, bool state);
    // Asked before a press (code 1), a release (code 2) or a drag end (code 3) on obj; true blocks it.
    public delegate bool CanPressDelegate(int code, GameObject obj);

    public static BoolDelegate onPress;

    public static UICamera eventHandler;
    public static Camera currentCamera;
    public static MouseOrTouch currentTouch;
    public static int currentTouchID = -1;
    public static Vector2 lastTouchPosition = Vector2.zero;
    public static Vector2 lastEventPosition = Vector2.zero;
    public static Vector3 lastWorldPosition = Vector3.zero;
    public static RaycastHit lastHit;
    public static GameObject fallThrough;
    public static GameObject hoveredObject;
    public static GameObject selectedObject;

    public LayerMask eventReceiverMask = -1;
    public float rangeDistance = -1f;
    public CanPressDelegate onCanPress;

    Camera mCam;

    public Camera cachedCamera
    {
        get
        {
            if (mCam == null) mCam = GetComponent<Camera>();
            return mCam;
        }
    }

    // The camera of the first event handler.
    public static Camera mainCamera
    {
        get { return eventHandler != null ? eventHandler.cachedCamera : null; }
    }

    // True while a touch is over a UI object.
    public static bool isOverUI
    {
        get
        {
            if (currentTouch != null && currentTouch.current != null) return currentTouch.current != fallThrough;
            return hoveredObject != null && hoveredObject != fallThrough;
        }
    }

    void Awake()
    {
        if (eventHandler == null) eventHandler = this;
    }

    void OnDestroy()
    {
        if (eventHandler == this) eventHandler = null;
    }

    // Sends the event to the object's scripts, as NGUI's camera does for presses, releases and clicks.
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return;
        // A touch makes the camera that takes it current.
        if (eventHandler != null) currentCamera = eventHandler.cachedCamera;
        // The touch's raycast hits the object: its collider, at the world point the touch lands on.
        lastHit = new RaycastHit { collider = go.GetComponent<Collider>(), point = lastWorldPosition };
        if (funcName == "OnPress" && obj is bool)
        {
            bool pressed = (bool)obj;
            if (eventHandler != null && eventHandler.onCanPress != null && eventHandler.onCanPress(pressed ? 1 : 2, go)) return;
            if (currentTouch == null) currentTouch = new MouseOrTouch();
            currentTouch.pressed = pressed ? go : null;
            currentTouch.current = go;
            if (onPress != null) onPress(go, pressed);
        }
        // A click ends a press on the object; NGUI clears the pressed object only after the click.
        else if (funcName == "OnClick")
        {
            if (currentTouch == null) currentTouch = new MouseOrTouch();
            currentTouch.pressed = currentTouch.current = go;
        }
        hoveredObject = go;
        if (obj == null) go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
        else go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }
}
