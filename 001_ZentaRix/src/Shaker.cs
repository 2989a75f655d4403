/*
 * Hands a camera shake to SmoothCameraAdvanced after a delay and stays enabled for the delay plus
 * the length of the shake. Update counts the delay down, triggers the shake once, then counts the
 * total down to Stop. Stop clears the settings, so they must be set again before the next Play.
 */
using UnityEngine;

public class Shaker : SPEBaseEngine
{
    private float mAmplitude = 0;                   // 振幅
    private float mCycle = 0;                       // 每个周期的持续时间
    private float mCycleCount = 0;                  // 周期数量
    private float mAmpAcceleration = 0;             // 振幅加速度
    private float mDelay;			                // 震动延时(单位秒)
    private bool mSwitcher = false;
    private float mLastTime;

    public float Amplitude
    {
        set { mAmplitude = value; }
    }

    public float Cycle
    {
        set { mCycle = value; }
    }

    public float CycleCount
    {
        set { mCycleCount = value; }
    }

    public float AmpAcceleration
    {
        set { mAmpAcceleration = value; }
    }

    public float Delay
    {
        set { mDelay = value; }
    }

    void Update()
    {
        if (false == mSwitcher)
            return;

        // 延迟
        if (mDelay >= 0)
        {
            mDelay -= Time.deltaTime;
            if (mDelay <= 0)
            {
                // -1 marks the shake as started, so this branch never runs again; a delay of 0
                // triggers the shake on the first Update.
                mDelay = -1;
                ShakeCamera();
            }
        }
        mLastTime -= Time.deltaTime;
        if (mLastTime <= 0)
        {
            Stop();
            return;
        }
    }

    void ShakeCamera()
    {
        var _shaker = SmoothCameraAdvanced.Instance;
        if (null == _shaker)
        {
            Stop();
            return;
        }
        
        _shaker.Amplitude = mAmplitude;
        _shaker.AmpAcceleration = mAmpAcceleration;
        _shaker.Cycle = mCycle;
        _shaker.CycleCount = mCycleCount;
        // The delay has already passed here, so the camera starts shaking at once.
        _shaker.Delay = 0;
        _shaker.PlayEffect();
    }


    public void SetValues(float dur, float amp, bool onlyHor, bool onlyVer)
    {
    }

    public override void Reset()
    {
        mAmpAcceleration = 0;
        mCycle = 0;
        mCycleCount = 0;
        mAmpAcceleration = 0;
        mDelay = 0;
        mLastTime = 0;
    }

    /// <summary>
    /// Example: Delay 0.5, Cycle 0.1 and CycleCount 4 keep the effect alive for 0.9 seconds.
    /// </summary>
    public override void Play()
    {
        mSwitcher = true;
        enabled = true;
        // 持续时间，游泳周期和周期数求得
        mLastTime = mDelay + mCycle * mCycleCount;
    }

    public override void Stop()
    {
        mSwitcher = false;
        Reset();
        enabled = false;
    }
}
