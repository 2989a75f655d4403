/*
 * Orbits the camera around its follow target by handing SmoothCameraAdvanced a position offset
 * through a registered callback. Play records the camera-to-target vector, shifted by
 * mStartPosition, and registers DelegateFetchCamOffset. Update rotates that vector about the
 * vertical axis at mSpeed degrees per second, raises it by mVerSpeed per second, and stores its
 * difference from the starting vector. Stop zeroes the offset and unregisters the callback.
 */
using UnityEngine;

public class CameraWander : SPEBaseEngine
{
    private bool mSwitcher = false;
    private Transform mTarget = null;
    private Transform mCamera = null;
    public float mSpeed;                                                            // 旋转速度
    public float mVerSpeed = 0;                                                     // 垂直速度(增大视野)
    public float mDuration = 1.0f;                                                  // 持续时间
    public Vector3 mStartPosition;                                                  // 摄像机原始位置
    public float mDelay;                                                            // 延迟
    private Vector3 mCamOffset;
    private Vector3 mTempVect3;
    /// <summary>
    /// Starting camera-to-target vector plus mStartPosition; the orbit rotates this vector.
    /// </summary>
    private Vector3 mDelateVector;                                           // 偏移向量
    private float mStartTime;

    
    void GetTarget()
    {
        mTarget = SmoothCameraAdvanced.Target;
    }

    void GetCamera()
    {      
        mCamera = SmoothCameraAdvanced.Instance.gameObject.transform;
    }

    void Awake()
    {
        mCamOffset.Set(0, 0, 0);
        mSwitcher = false;
    }

    void OnDestroy()
    {
        if (null != SmoothCameraAdvanced.Instance)
            SmoothCameraAdvanced.Instance.UnRegisterCameraEffector(DelegateFetchCamOffset);
    }

    void Update()
    {
        if (false == mSwitcher)
            return;
        
        // mStartTime already includes mDelay, so nothing moves until the delay has passed, and
        // mDuration counts from that point.
        if(mStartTime > Time.time)
            return;
        
        if (null == mCamera || null == mTarget)
        {
            Stop();
            return;
        }

        if (mStartTime + mDuration <= Time.time)
        {
            Stop();
            return;
        }

        // 进入机位
        var _tmpTime = Time.time - mStartTime;
        // Converts degrees to radians; the sin and cos below rotate x and z about the y axis.
        // Example: mSpeed 90 after 1 second is a quarter turn, so the vector (0, 0, 5) becomes (5,
        // 0, 0) and the offset is (5, mVerSpeed, -5).
        var angle = _tmpTime * mSpeed / 180 * Mathf.PI;
        mTempVect3.Set(0, mVerSpeed * _tmpTime + mDelateVector.y, 0);
        var _sinRes = Mathf.Sin(angle);
        var _cosRes = Mathf.Cos(angle);
        mTempVect3.x = mDelateVector.x * _cosRes + mDelateVector.z * _sinRes;
        mTempVect3.z = mDelateVector.x * (-_sinRes)  + mDelateVector.z * _cosRes;

        mCamOffset = mTempVect3 - mDelateVector;

    }

    public override void Reset()
    {
        mSwitcher = false;
        mSpeed = 0;
        mVerSpeed = 0;
        mStartPosition.Set(0, 0, 0);
        mStartTime = 0;
        mDelay = 0;
    }

    public override void Play()
    {
        if (IsPlaying())
            return;

        // 准备好所需的数据
        GetCamera();
        GetTarget();
        
        if (null == mCamera || null == mTarget)
        {
            Stop();
            return;
        }

        if (null == SmoothCameraAdvanced.Instance)
        {
            Stop();
            return;
        }

        // 在摄像机上注册效果  
        bool _switcher = SmoothCameraAdvanced.Instance.RegisterCamearEffector(DelegateFetchCamOffset);
        if (false == _switcher)
        {
            Stop();
            return;
        }
        
        // 开始效果
        mStartTime = Time.time + mDelay;
        mDelateVector = SmoothCameraAdvanced.Instance.gameObject.transform.position - mTarget.transform.position;
        mDelateVector += mStartPosition;
        mSwitcher = true;

        base.Play();
    }

    public override void Stop()
    {
        enabled = false;
        mSwitcher = false;
        mCamOffset.Set(0, 0, 0);
        // 删除摄像机上的效果
        if (null != SmoothCameraAdvanced.Instance)
            SmoothCameraAdvanced.Instance.UnRegisterCameraEffector(DelegateFetchCamOffset);

        base.Stop();
    }

    /// <summary>
    /// SmoothCameraAdvanced reads this callback; it returns the offset computed by the last Update,
    /// or zero after Stop.
    /// </summary>
    public void DelegateFetchCamOffset(out Vector3 offset)
    {
        offset = this.mCamOffset;
    }
}
