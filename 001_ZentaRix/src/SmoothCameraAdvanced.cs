using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game camera: sits on the main camera and follows the target (the player) at Distance behind
/// and Height above it, looking at the target (or at LookatObj while one is set). The player zooms
/// it nearer or farther (SetControls); the Follow sight keeps the turn it has, the other sights look
/// from fixed angles. Special effects add offsets (registered effectors) and a shake.
/// </summary>
public class SmoothCameraAdvanced : MonoBehaviour
{
    public enum CameraSight
    {
        Default = 0,
        Follow = 1,
        LeftTop = 2,
        RightTop = 3,
    }

    /// <summary>
    /// A value with its range; Current is kept between Min and Max when the camera uses it.
    /// </summary>
    public class LimitedValue
    {
        public float Min;
        public float Max;
        public float Current;

        public LimitedValue(float min, float max, float current)
        {
            Min = min;
            Max = max;
            Current = current;
        }

        public float Clamped
        {
            get { return Mathf.Clamp(Current, Min, Max); }
        }
    }

    public delegate void FetchCamOffset(out Vector3 offset);

    public static Transform Target;
    public static GameObject LookatObj;
    public static bool IsOnJoystickGUI = false;
    public static LimitedValue Distance = new LimitedValue(2f, 12f, 8f);
    public static LimitedValue Height = new LimitedValue(1f, 10f, 6f);

    private static SmoothCameraAdvanced mInstance;
    private static float mYaw = 0f;

    private CameraSight mSightType = CameraSight.Default;
    private Camera mCamera;
    private List<FetchCamOffset> mEffectors = new List<FetchCamOffset>();

    private float mAmplitude;
    private float mAmpAcceleration;
    private float mCycle;
    private float mCycleCount;
    private float mDelay;
    private float mShakeStart = -1f;
    private Vector3 mShakeOffset = Vector3.zero;

    /// <summary>
    /// The camera on the main camera object, added there when it has none; null while there is no
    /// main camera.
    /// </summary>
    public static SmoothCameraAdvanced Instance
    {
        get
        {
            if (mInstance == null && Camera.main != null)
            {
                mInstance = Camera.main.gameObject.GetComponent<SmoothCameraAdvanced>();
                if (mInstance == null)
                {
                    mInstance = Camera.main.gameObject.AddComponent<SmoothCameraAdvanced>();
                }
            }
            return mInstance;
        }
    }

    /// <summary>
    /// The turn of the view around the target; turns a move direction given on screen into one in
    /// the world.
    /// </summary>
    public static Quaternion CameraDir
    {
        get { return Quaternion.Euler(0f, mYaw, 0f); }
    }

    /// <summary>
    /// Moves the camera farther from the target by delta (nearer when negative), within Distance's
    /// range.
    /// </summary>
    public static void SetControls(float delta)
    {
        Distance.Current = Mathf.Clamp(Distance.Current + delta, Distance.Min, Distance.Max);
    }

    public static void FocusOn(Transform target)
    {
        Target = target;
        if (Instance != null)
        {
            Instance.OnUpdate();
        }
    }

    public CameraSight SightType
    {
        get { return mSightType; }
        set
        {
            mSightType = value;
            mYaw = SightYaw(value);
        }
    }

    public new Camera camera
    {
        get
        {
            if (mCamera == null)
            {
                mCamera = GetComponent<Camera>();
            }
            return mCamera;
        }
    }

    public float FarClipPlane
    {
        get { return camera != null ? camera.farClipPlane : 0f; }
        set
        {
            if (camera != null)
            {
                camera.farClipPlane = value;
            }
        }
    }

    public float Amplitude
    {
        set { mAmplitude = value; }
    }

    public float AmpAcceleration
    {
        set { mAmpAcceleration = value; }
    }

    public float Cycle
    {
        set { mCycle = value; }
    }

    public float CycleCount
    {
        set { mCycleCount = value; }
    }

    public float Delay
    {
        set { mDelay = value; }
    }

    void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
    }

    void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
        mEffectors.Clear();
    }

    /// <summary>
    /// Takes the distance, height and field of view the camera configuration gives the player's
    /// role (the first entry when none is for it).
    /// </summary>
    public void OnInit(T3GameClient.CameraPram pram)
    {
        mShakeStart = -1f;
        mShakeOffset = Vector3.zero;
        if (pram == null || pram.Prams == null || pram.Prams.Count == 0)
        {
            return;
        }
        int role = -1;
        T3GameClient.UserEntity user = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();
        if (user != null)
        {
            role = (int)user.mPlayerRole;
        }
        T3GameClient.CameraPram.Pram use = pram.Prams[0];
        for (int i = 0; i < pram.Prams.Count; i++)
        {
            if (pram.Prams[i] != null && pram.Prams[i].mPlayerRole == role)
            {
                use = pram.Prams[i];
                break;
            }
        }
        if (use == null)
        {
            return;
        }
        if (use.mPhoneDistance != null)
        {
            Distance = new LimitedValue(use.mPhoneDistance.mMin, use.mPhoneDistance.mMax, use.mPhoneDistance.mCurrent);
        }
        if (use.mPhoneHeight != null)
        {
            Height = new LimitedValue(use.mPhoneHeight.mMin, use.mPhoneHeight.mMax, use.mPhoneHeight.mCurrent);
        }
        if (camera != null)
        {
            camera.fieldOfView = use.mFieldOfView;
        }
    }

    /// <summary>
    /// Follows a new target, placing the camera behind it at once.
    /// </summary>
    public void SetCameraTransfom(Transform target)
    {
        Target = target;
        OnUpdate();
    }

    /// <summary>
    /// Places the camera for this frame.
    /// </summary>
    public void OnUpdate()
    {
        if (Target == null)
        {
            return;
        }
        Vector3 offset = Quaternion.Euler(0f, mYaw, 0f) * new Vector3(0f, Height.Clamped, -Distance.Clamped);
        Vector3 position = Target.position + offset;
        for (int i = 0; i < mEffectors.Count; i++)
        {
            Vector3 effect;
            mEffectors[i](out effect);
            position += effect;
        }
        transform.position = position + mShakeOffset;
        Vector3 lookAt = LookatObj != null ? LookatObj.transform.position : Target.position;
        transform.LookAt(lookAt);
    }

    /// <summary>
    /// Moves the camera by the current shake; the shake swings mAmplitude (growing by
    /// mAmpAcceleration each cycle) for mCycleCount cycles of mCycle seconds.
    /// </summary>
    public void UpdateCameraPosForShake()
    {
        Vector3 before = mShakeOffset;
        mShakeOffset = Vector3.zero;
        if (mShakeStart >= 0f && mCycle > 0f)
        {
            float t = Time.time - mShakeStart;
            if (t >= 0f)
            {
                float cycles = t / mCycle;
                if (cycles >= mCycleCount)
                {
                    mShakeStart = -1f;
                }
                else
                {
                    float amplitude = mAmplitude + mAmpAcceleration * Mathf.Floor(cycles);
                    mShakeOffset = new Vector3(0f, amplitude * Mathf.Sin(cycles * 2f * Mathf.PI), 0f);
                }
            }
        }
        transform.position += mShakeOffset - before;
    }

    /// <summary>
    /// Starts the shake set through Amplitude, AmpAcceleration, Cycle, CycleCount and Delay.
    /// </summary>
    public void PlayEffect()
    {
        mShakeStart = Time.time + Mathf.Max(0f, mDelay);
    }

    /// <summary>
    /// Adds an effect's offset to the camera position; false when it is added already.
    /// </summary>
    public bool RegisterCamearEffector(FetchCamOffset effector)
    {
        if (effector == null || mEffectors.Contains(effector))
        {
            return false;
        }
        mEffectors.Add(effector);
        return true;
    }

    public void UnRegisterCameraEffector(FetchCamOffset effector)
    {
        mEffectors.Remove(effector);
    }

    /// <summary>
    /// The special-effect engine of that type on the camera, added when it has none.
    /// </summary>
    public SPEBaseEngine GetSPEEngineBase(Type type)
    {
        if (type == null || !typeof(SPEBaseEngine).IsAssignableFrom(type))
        {
            return null;
        }
        Component engine = gameObject.GetComponent(type);
        if (engine == null)
        {
            engine = gameObject.AddComponent(type);
        }
        return engine as SPEBaseEngine;
    }

    public void SetShadowActive(bool active)
    {
        ShadowRenderEx shadow = GetComponent<ShadowRenderEx>();
        if (shadow != null)
        {
            shadow.enabled = active;
        }
    }

    /// <summary>
    /// GM command: "distance height [field of view]" sets the current distance and height (and the
    /// field of view).
    /// </summary>
    public void changeCameraData(string args)
    {
        if (string.IsNullOrEmpty(args))
        {
            return;
        }
        string[] values = args.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
        float value;
        if (values.Length > 0 && float.TryParse(values[0], out value))
        {
            Distance.Current = value;
        }
        if (values.Length > 1 && float.TryParse(values[1], out value))
        {
            Height.Current = value;
        }
        if (values.Length > 2 && float.TryParse(values[2], out value) && camera != null)
        {
            camera.fieldOfView = value;
        }
    }

    /// <summary>
    /// The fixed views look along the diagonals KeyInput moves the player on: "up" is (-1, 0, -1)
    /// in LeftTop and (-1, 0, 1) in RightTop. Follow keeps the turn it has.
    /// </summary>
    private static float SightYaw(CameraSight sight)
    {
        switch (sight)
        {
            case CameraSight.Default:
                return 0f;
            case CameraSight.LeftTop:
                return -135f;
            case CameraSight.RightTop:
                return -45f;
            default:
                return mYaw;
        }
    }
}
