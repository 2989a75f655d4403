/*
 * Moves the SmoothCameraAdvanced distance and height toward requested values while the character
 * with a given dataset ID stays alive, then eases them back and restores the saved originals. Play
 * saves the current and maximum values and widens the maxima. A status machine then runs Delay,
 * Enter, Noraml and Delete, and ChangeStatus zeroes the elapsed timer on entering Delay, Enter or
 * Delete. Noraml does no work per frame; it holds the reached values until the target dies or is
 * lost.
 */
using UnityEngine;
using T3GameClient;

public class SetCameraDistanceAndHeight : SPEBaseEngine 
{
    // 延迟
    public float mDelay;
    // 副本ID    
    public uint mDatasetID;
    // 总时间
    private float mElapsedTime;
    // 距离高度
    public float mfDistance;
    public float mfHeight;
    public float mToTime;
    public float mBackTime;
    /// <summary>
    /// Values captured by Play. mfOldMaxDis doubles as the flag Stop checks, and Reset zeroes it so
    /// that a second Stop does not restore again.
    /// </summary>
    private float mfOldCurDis = 0.0f;
    private float mfOldMaxDis = 0.0f;
    private float mfOldCurHeight = 0.0f;
    private float mfOldMaxHeight = 0.0f;

    private Camera mCamera = null;
    CharacterEntity mTarget = null;

    void Awake()
    {
        
    }

    public override void Play()
    {
        ComputeTimeLine();      
        ChangeStatus(EmSpecialEffectStatus.Delay);
        enabled = true;
    }

    public override void Stop()
    {
        if (mfOldMaxDis != 0)
        {
            SmoothCameraAdvanced.Distance.Max = mfOldMaxDis;
            SmoothCameraAdvanced.Distance.Current = mfOldCurDis;            
            SmoothCameraAdvanced.Height.Max = mfOldMaxHeight;
            SmoothCameraAdvanced.Height.Current = mfOldCurHeight;
        }
        Reset();
        enabled = false;
    }

    public override void Reset()
    {
        mfOldMaxDis = 0;
        mDelay = 0;
        mDatasetID = 0;
        mfDistance = 0;
        mfHeight = 0;
        mToTime = 0;
        mBackTime = 0;
        mElapsedTime = 0;
        mStatus = EmSpecialEffectStatus.None;
        mCamera = null;
        mTarget = null;
    }

    private void ComputeTimeLine()
    {
        mfOldCurDis = SmoothCameraAdvanced.Distance.Current;
        mfOldCurHeight = SmoothCameraAdvanced.Height.Current;
        mfOldMaxDis = SmoothCameraAdvanced.Distance.Max;
        mfOldMaxHeight = SmoothCameraAdvanced.Height.Max;
        mCamera = Camera.main;
        mTarget = Singleton<EntityManager>.GetInstance().GetEntityByDatasetId(mDatasetID) as CharacterEntity;
        // Each maximum becomes the larger of the old and the requested value; Stop puts the old
        // maxima back.
        SmoothCameraAdvanced.Distance.Max = Mathf.Max(mfOldMaxDis, mfDistance);
        SmoothCameraAdvanced.Height.Max = Mathf.Max(mfOldMaxHeight, mfHeight);
    }

    void Update()
    {
        if (mStatus == EmSpecialEffectStatus.None || IsCameraVisiable() == false)
            return;

        if (mCamera == null)
        {
            // Without a main camera, Play runs again each frame and recaptures the saved values
            // until a camera is found.
            Play();
            return;
        }

        // Target checks apply in every status except Delete. A death during Delay or Enter goes
        // straight to Delete, while a missing or reassigned entity stops the effect without easing
        // back.
        if (mStatus != EmSpecialEffectStatus.Delete)
        {
            if (mTarget == null || mTarget.GetDatasetId() != mDatasetID)
            {
                Stop();
                return;
            }

            if (mTarget.EntityIsDead() == true)
            {
                ChangeStatus(EmSpecialEffectStatus.Delete);
                return;
            }
        }

        switch (mStatus)
        {
            case EmSpecialEffectStatus.Delay:
                {
                    mElapsedTime += Time.deltaTime;
                    if (mElapsedTime >= mDelay)
                    {
                        ChangeStatus(EmSpecialEffectStatus.Enter);
                    }
                }
                break;
            case EmSpecialEffectStatus.Enter:
                {
                    // Lerps from the saved current value toward the request, and a request of zero
                    // or less leaves that axis alone. Example: saved distance 10, mfDistance 6 and
                    // mToTime 2 give 8 after one second; an mToTime of 0 jumps straight to the
                    // request.
                    float _percent = mToTime > 0 ? mElapsedTime / mToTime : 1;
                    if (mfDistance > 0)
                        SmoothCameraAdvanced.Distance.Current = Mathf.Lerp(mfOldCurDis, mfDistance, _percent);
                    if (mfHeight > 0)
                        SmoothCameraAdvanced.Height.Current = Mathf.Lerp(mfOldCurHeight, mfHeight, _percent);

                    mElapsedTime += Time.deltaTime;
                    if (mElapsedTime >= mToTime)
                    {
                        ChangeStatus(EmSpecialEffectStatus.Noraml);
                        return;
                    }
                }
                break;          
            case EmSpecialEffectStatus.Delete:
                {
                    // The percent starts at 1 and falls to 0 over mBackTime, so the value goes
                    // from the request back to the saved current; Stop then restores all four
                    // saved values exactly.
                    float _percent = mBackTime > 0 ? 1 - mElapsedTime / mBackTime : 0;
                    if (mfDistance > 0)
                        SmoothCameraAdvanced.Distance.Current = Mathf.Lerp(mfOldCurDis, mfDistance, _percent);
                    if (mfHeight > 0)
                        SmoothCameraAdvanced.Height.Current = Mathf.Lerp(mfOldCurHeight, mfHeight, _percent);

                    mElapsedTime += Time.deltaTime;
                    if (mElapsedTime >= mBackTime)
                    {
                        Stop();
                        return;
                    }
                }
                break;
        }
    }

    private void ChangeStatus(EmSpecialEffectStatus status)
    {
        if (mStatus == status)
            return;

        mStatus = status;
        switch (mStatus)
        {
            case EmSpecialEffectStatus.Delay:
            case EmSpecialEffectStatus.Enter:
                mElapsedTime = 0;
                break;
            case EmSpecialEffectStatus.Delete:
                mElapsedTime = 0;
                break;
        }
    }
}
