/*
 * Plays a named shake clip on its GameObject, optionally after a delay, and exposes the last
 * enabled instance through a static property. PlayAnim loads the clip from Resources, swaps it in
 * for the previous one and enables the component. Update counts the delay down, starts the clip,
 * and disables the component once the clip stops, which halts Update until the next PlayAnim.
 */
using System;
using UnityEngine;

public class ShakeForCamera : MonoBehaviour
{
    private Animation m_Anim;
    private string m_AnimName;
    private float m_fDelay;

    //----------- Singleton -----------
    private static ShakeForCamera _shakeForCamera = null;

    public static ShakeForCamera shakeForCamera
    {
        get
        {
            return _shakeForCamera;
        }
    }

    private void OnEnable()
    {
        // Runs every time enabled becomes true, including from PlayAnim, so the static reference
        // follows the most recently enabled instance.
        _shakeForCamera = this;
    }

    private void Start()
    {        
        // PlayAnim returns without effect until Start has added this Animation.
        m_Anim = gameObject.AddComponent<Animation>();
    }

    public void PlayAnim(string animName, float delay)
    {
        if (m_Anim == null || string.IsNullOrEmpty(animName))
        {
            return;
        }

        UnityEngine.Object sourceClip = Resources.Load(string.Format("Anim/{0}", animName));
        if (sourceClip == null)
        {
            return;
        }

        // A copy of the loaded clip is added, not the loaded asset itself.
        AnimationClip clip = GameObject.Instantiate(sourceClip) as AnimationClip;
        if (clip == null)
        {
            return;
        }

        if (!string.IsNullOrEmpty(m_AnimName))
        {
            m_Anim.RemoveClip(m_AnimName);
        }

        m_AnimName = animName;
        m_Anim.AddClip(clip, animName);
        m_fDelay = delay;
        if (m_fDelay <= 0)
        {
            m_Anim.Play(animName);
        }

        enabled = true;
    }

    private void Update()
    {
        OnUpdate();
    }

    private void OnUpdate()
    {
        if (m_Anim == null)
        {
            enabled = false;
            return;
        }

        if (m_fDelay > 0)
        {
            // The delay counts down in scaled frame time; a delay of 0.1 at 60 fps starts the clip
            // after about six frames.
            m_fDelay -= Time.deltaTime;
            if (m_fDelay <= 0)
            {
                m_Anim.Play(m_AnimName);
            }
            return;
        }

        if (m_Anim.isPlaying)
        {
            return;
        }

        enabled = false;
    }
}
