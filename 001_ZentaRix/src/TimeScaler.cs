/*
 * Sets Time.timeScale for a window measured from the moment of Play, so that the window lasts
 * PlayTime, then sets the scale back to 1. Calling Play while the effect runs stops it.
 */
using UnityEngine;

public class TimeScaler : SPEBaseEngine 
{
    private float mStartTime;                           // 开始时间
    private float mEndTime;                             // 结束时间
    private float mPlayTime = 0f;                       // 播放时间
    private bool mSwitcher = false;
    private float mTimeScale = 0;                       // 时间尺寸
    
    public float StartTime
    {
        set { mStartTime = value; }
    }

    public float EndTime
    {
        set { mEndTime = value; }
    }

    public float PlayTime
    {
        set { mPlayTime = value; }
    }

    void Update()
    {
        if (false == mSwitcher)
            return;

        if (Time.time > mStartTime && Time.time < mEndTime && Time.timeScale != mTimeScale)
        {
            Time.timeScale = mTimeScale;
        }
        if (Time.time >= mEndTime)
        {
            Stop();
        }
    }

    void OnDestroy()
    {
        if (this.IsPlaying())
            Time.timeScale = 1f;
    }

    public override void Play()
    {
        if(IsPlaying())
        {
            Stop();
            return;
        }

        enabled = true;
        // With no PlayTime, or with an end that is not after the start, the component stays
        // enabled without changing anything until the next Play stops it.
        if (mPlayTime <= 0)
            return;
        mStartTime += Time.time;
        mEndTime += Time.time;

        float dif = mEndTime - mStartTime;
        if (dif > 0f)
        {
            // Example: StartTime 1, EndTime 3 and PlayTime 4 give a scale of 0.5, so the two
            // scaled seconds take four real ones.
            mTimeScale = dif / mPlayTime;
            mSwitcher = true;
        }
    }

    public override void Stop()
    {
        Reset();
        enabled = false;
    }

    public override void Reset()
    {
        mSwitcher = false;
        Time.timeScale = 1;
        mTimeScale = 0;
        mEndTime = 0;
        mStartTime = 0;
        mPlayTime = 0;
    }

}
