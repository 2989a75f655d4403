/*
 * Snaps the SmoothCameraAdvanced distance and height to configured close-up values, then eases
 * them linearly back to their maxima. A single persistent instance is created on demand. CloseUp
 * records the gap to the maxima, and MoveBack sets the finish time that Update counts toward.
 */
using UnityEngine;

public class CloseUpCameraMove : MonoBehaviour 
{
    public float mDuration = 1.6f; // 恢复持续时间 
    private float mDeltaDis = 0;
    private float mDeltaHeight = 0;
    private float mFinishTime = 0;
    private static CloseUpCameraMove _Instance = null;

    public static CloseUpCameraMove GetInstance()
    {
        if (_Instance == null)
        {
            var _go = new GameObject("CloseUpCameraMove");
            DontDestroyOnLoad(_go);
            _Instance = _go.AddComponent<CloseUpCameraMove>();
        }
        return _Instance;
    }

    void ReComputeDelta()
    {
        mDeltaDis = SmoothCameraAdvanced.Distance.Max - SmoothCameraAdvanced.Distance.Current;
        mDeltaHeight = SmoothCameraAdvanced.Height.Max - SmoothCameraAdvanced.Height.Current;
    }

    public void CloseUpAndBackTo(float delay)
    {
        CloseUp();
        this.Invoke("MoveBack", delay);
    }

    public void CloseUp()
    {
        SmoothCameraAdvanced.Distance.Current = xyjClient.Setting.fCloseUpDis;
        SmoothCameraAdvanced.Height.Current = xyjClient.Setting.fCloseUpHei;

        ReComputeDelta();
        // A finish time of 0 lies in the past, so Update does no easing until MoveBack sets a new
        // one.
        mFinishTime = 0;
    }

    public void MoveBackImmediately()
    {
        SmoothCameraAdvanced.Distance.Current = SmoothCameraAdvanced.Distance.Max;
        SmoothCameraAdvanced.Height.Current = SmoothCameraAdvanced.Height.Max;
        mFinishTime = 0;
    }

    public void MoveBack()
    {
        ReComputeDelta();
        mFinishTime = Time.time + mDuration;
    }

    void Update() 
    {
        if (Time.time > mFinishTime || mDeltaDis <= 0 || mDeltaHeight <= 0 || mDuration <= 0)
            return;

        // (Time.time - mFinishTime) runs from -mDuration up to 0, so the value climbs back to Max.
        // Example: Max 10, close-up 4, duration 1.6: at 0.8 seconds before finish, -0.8 * 6 / 1.6
        // + 10 = 7.
        var _dis = (Time.time - mFinishTime) * mDeltaDis / mDuration + SmoothCameraAdvanced.Distance.Max;
        SmoothCameraAdvanced.Distance.Current = _dis;
        var _he = (Time.time - mFinishTime) * mDeltaHeight / mDuration + SmoothCameraAdvanced.Height.Max;
        SmoothCameraAdvanced.Height.Current = _he;
    }
}
