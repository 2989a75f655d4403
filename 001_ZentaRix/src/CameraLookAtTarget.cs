/*
 * Makes the smooth camera follow the character found by a dataset ID, optionally zooming the main
 * camera's field of view in first and back out when the character dies. A status machine runs
 * Delay, Enter, Noraml and Delete in that order. ChangeStatus zeroes the elapsed timer on entry,
 * and Update advances it each frame. Stop restores the saved sight and field of view and clears
 * all settings.
 */
using UnityEngine;
using T3GameClient;

public class CameraLookAtTarget : SPEBaseEngine 
{
    // 延迟
    public float mDelay;
    // 副本ID
    public uint mDatasetID;
    // 场机镜
    public float mFieldOfView;
    // 拉近缩小的时间
    public float mToTime;
    // 拉回的时间
    public float mBackTime;

    // 总时间
    private float mElapsedTime;
    /// <summary>
    /// Sight in use before Follow was forced; mSightSaved makes sure a sight is restored only when
    /// one was captured.
    /// </summary>
    private SmoothCameraAdvanced.CameraSight mOldSight;
    private bool mSightSaved;
    private float mOldFieldOfView;

    private Camera mCamera;
    CharacterEntity mTarget = null;

    void Awake()
    {

    }

    public override void Play()
    {
        // Resolves the target and the main camera, and saves the field of view that the zoom-out
        // and Stop return to.
        ComputeTimeLine();      
        ChangeStatus(EmSpecialEffectStatus.Delay);
        enabled = true;
    }

    public override void Stop()
    {
        if (mCamera != null)
        {
            mCamera.fieldOfView = mOldFieldOfView;
        }
        var cam = SmoothCameraAdvanced.Instance;
        if (cam != null && mSightSaved)
        {
            cam.SightType = mOldSight;
        }
        SmoothCameraAdvanced.LookatObj = null;
        Reset();
        enabled = false;
    }

    public override void Reset()
    {
        mTarget = null;   
        mSightSaved = false;
        mCamera = null;
        mDelay = 0;
        mDatasetID = 0;
        mToTime = 0;
        mBackTime = 0;
        mFieldOfView = 0;
        mElapsedTime = 0;
        mStatus = EmSpecialEffectStatus.None;
    }

    private void ComputeTimeLine()
    {
        mTarget = Singleton<EntityManager>.GetInstance().GetEntityByDatasetId(mDatasetID) as CharacterEntity;
        mCamera = Camera.main;
        if (mCamera == null)
            return;
        mOldFieldOfView = mCamera.fieldOfView;     
    }

    void Update()
    {
        if (IsCameraVisiable() == false)
            return;

        // With no main camera, Play is retried every frame; while the status is already Delay,
        // ChangeStatus leaves the elapsed time running.
        if (mCamera == null)
        {
            Play();
            return;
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
                    // A non-positive mFieldOfView skips the zoom but keeps the timing. The percent
                    // is taken before this frame's delta is added, so the first Enter frame still
                    // shows the old view; an mToTime of 0 jumps straight to mFieldOfView.
                    if (mFieldOfView > 0)
                    {
                        float _percent = mToTime > 0 ? mElapsedTime / mToTime : 1;
                        mCamera.fieldOfView = Mathf.Lerp(mOldFieldOfView, mFieldOfView, _percent);
                    }

                    mElapsedTime += Time.deltaTime;
                    if (mElapsedTime >= mToTime)
                    {
                        ChangeStatus(EmSpecialEffectStatus.Noraml);
                        return;
                    }
                }
                break;
            case EmSpecialEffectStatus.Noraml:
                {
                    DealNormalStatus();
                }
                break;
            case EmSpecialEffectStatus.Delete:
                {
                    if (mFieldOfView > 0)
                    {
                        // Runs the zoom backwards: the percent falls from 1 at the start of Delete
                        // to 0 at mBackTime, so halfway through a 2-second mBackTime the view sits
                        // midway between both values.
                        float _percent = mBackTime > 0 ? 1 - mElapsedTime / mBackTime : 0;
                        mCamera.fieldOfView = Mathf.Lerp(mOldFieldOfView, mFieldOfView, _percent);
                    }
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
                {
                    mElapsedTime = 0;
                }
                break;
            // The sight and the look-at object are restored on entering Delete, so following ends
            // while the field of view is still easing back.
            case EmSpecialEffectStatus.Delete:
                SmoothCameraAdvanced var_cam = SmoothCameraAdvanced.Instance;
                if (var_cam != null && mSightSaved)
                {
                    var_cam.SightType = mOldSight;
                }
                mSightSaved = false;
                SmoothCameraAdvanced.LookatObj = null;
                mElapsedTime = 0;
                break;
        }
    }

    private void DealNormalStatus()
    {
        SmoothCameraAdvanced _cam = SmoothCameraAdvanced.Instance;
        if (_cam == null)
            return;

        // A missing entity, or one now carrying another dataset ID, ends the effect at once
        // without a zoom-out; death goes through Delete instead.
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
        // While the camera already follows, the remaining steps are skipped.
        if (_cam.SightType == SmoothCameraAdvanced.CameraSight.Follow)
            return;
        // Only the first Noraml frame gets here. A sight that was already Follow is never
        // captured, and Stop then leaves it unchanged.
        mOldSight = _cam.SightType;
        mSightSaved = true;
        _cam.SightType = SmoothCameraAdvanced.CameraSight.Follow;
        var _go =  mTarget.GetInstance().InstanceObject;
        SmoothCameraAdvanced.LookatObj = _go;
    }
}
