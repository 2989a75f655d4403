/*
 * Base for the timed camera effects. The enabled flag doubles as the playing flag, so Play and
 * Stop here only toggle it and IsPlaying reads it back. Subclasses can use mStatus for a staged
 * lifecycle and IsCameraVisiable to wait until the smooth camera exists and its object is active.
 */
using UnityEngine;

public class SPEBaseEngine : MonoBehaviour
{
    public enum EmSpecialEffectStatus
    {
        None = 0,
        Delay,
        Enter,
        Noraml,
        Delete,
    }

    protected EmSpecialEffectStatus mStatus = EmSpecialEffectStatus.None;

    void Awake()
    {
        enabled = false;
    }

    public virtual void Play()
    {
        enabled = true;
    }

    public virtual void Stop()
    {
        enabled = false;
    }

    public virtual void Reset()
    {
    }

    public bool IsPlaying()
    {
        if (enabled)
            return true;

        return false;
    }

    public bool IsCameraVisiable()
    {
        if (SmoothCameraAdvanced.Instance == null || SmoothCameraAdvanced.Instance.gameObject.activeSelf == false)
            return false;

        return true;
    }

    private static GameObject mSpecialEffectLogicObj = null;

    /// <summary>
    /// Creates one object lazily and keeps it across scene loads.
    /// </summary>
    public static GameObject GetSpecialEffectLogicGameObj()
    {
        if (mSpecialEffectLogicObj == null)
        {
            mSpecialEffectLogicObj = new GameObject("SpecialEffectLogic");
            DontDestroyOnLoad(mSpecialEffectLogicObj);
        }

        return mSpecialEffectLogicObj;
    }
}
