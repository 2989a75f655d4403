/*
 * Zooms the Camera on this object in by narrowing its field of view, holds the zoom, then widens
 * it back. Play turns the four durations into absolute Time.time marks, and Update picks a phase
 * by comparing the current time to those marks. Calling Play while the effect runs stops it
 * instead. Stop clears every duration, so they must be set again before each Play.
 */
using UnityEngine;

public class CameraFocus : SPEBaseEngine
{
    private float mDelay;                                   // 延时
    private float mFocus;                                   // Focus
    private float mStay;                                    // Focus及保持的持续时间
    private float mRecover;	                                // Recover 全过程时间
    /// <summary>
    /// Field of view held while focused; the zoom moves between the saved value and this one.
    /// </summary>
    public float FocusFiledView = 18;                       //镜头拉近时的高度
    private float mOldFieldView;
    private Camera mCamera = null;

    public float Delay
    {
        set { mDelay = value; }
    }

    public float Focus
    {
        set { mFocus = value; }
    }

    public float Stay
    {
        set { mStay = value; }
    }

    public float Recover
    {
        set { mRecover = value; }
    }

    public override void Play()
    {
        if (IsPlaying())
        {
            Stop();
            return;
        }
        
        enabled = true;     
        ComputeTimeLine();

        if(!enabled)
            enabled = true;
    }

    public override void Stop()
    {
        if (mCamera != null)
            mCamera.fieldOfView = mOldFieldView;
        Reset();
        enabled = false;
    }

    public override void Reset()
    {
        mCamera = null; 
        mDelay = 0;
        mFocus = 0;
        mStay = 0;
        mRecover = 0;
    }

    /// <summary>
    /// Example: at Time.time 10 with Delay 1, Focus 0.5, Stay 2 and Recover 1, the marks become 11,
    /// 11.5, 13.5 and 14.5. Without a Camera component the marks are not converted, and Update
    /// stops on its next frame.
    /// </summary>
    private void ComputeTimeLine()
    {
        mCamera = gameObject.GetComponent<Camera>();
        if (mCamera == null)
            return;
        mOldFieldView = mCamera.fieldOfView;
        mDelay = Time.time + mDelay;
        mFocus = mDelay + mFocus;
        mStay = mFocus + mStay;
        mRecover = mStay + mRecover;
    }

    private void Update()
    {
        if (mCamera == null)
        {
            Stop();
            return;
        }

        var now = Time.time;
        if (now >= mRecover)
        {
            Stop();
            return;
        }

        if (now == mStay)
        {
            mCamera.fieldOfView = FocusFiledView;
            return;
        }

        if (now > mStay)
        {
            mCamera.fieldOfView = (now - mStay) / (mRecover - mStay) * (mOldFieldView - FocusFiledView) + FocusFiledView;
            return;
        }

        if (now >= mFocus)
        {
            mCamera.fieldOfView = FocusFiledView;
            return;
        }

        // Between the delay mark and the focus mark the view narrows linearly; with an old view of
        // 60 and FocusFiledView 18, the halfway point gives 39.
        if (now > mDelay)
        {
            mCamera.fieldOfView = mOldFieldView - (now - mDelay) / (mFocus - mDelay) * (mOldFieldView - FocusFiledView);
            return;
        }
    }
}
