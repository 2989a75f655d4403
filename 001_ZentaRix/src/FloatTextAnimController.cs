/*
 * Fades a group of NGUI widgets and rich labels as one and plays a single named animation clip on
 * the same object. Start records each child's own alpha, and Update rescales those recorded values
 * whenever the public m_fAlpha changes, so relative transparency is kept during a fade.
 * SetAnimClip loads a clip through LocalAnimResManager into an Animation component it finds or
 * adds; Play, Stop and IsAnimEnd then act on that clip, and PlayEx chains them with a sound named
 * in the inspector.
 */
using UnityEngine;
using System;
using T3GameClient;

public class FloatTextAnimController : MonoBehaviour 
{
		private UIWidget[] m_UIWidgetArray;
    private ExUIRichLabel[] m_UIRichLabelArray;
    private float[] mUIWidgetAlpha;
    private float[] mUIRichLabelAlpha;
    private Animation m_Anim = null;
    private string m_AnimName = null;
    /// <summary>
    /// Starts at -1 so the first Update applies m_fAlpha even with no change, unless m_fAlpha is
    /// itself -1.
    /// </summary>
    private float m_fCurAlpha = -1.0f;
    public float m_fAlpha;

    public int m_nHeight = 42;
    public string m_AnimationName;
    public string m_AudioName;

    /// <summary>
    /// The recorded alphas are the base values Update multiplies; children added after Start are in
    /// neither array and are not faded.
    /// </summary>
    void Start()
    {
        m_UIWidgetArray = gameObject.GetComponentsInChildren<UIWidget>();
        m_UIRichLabelArray = gameObject.GetComponentsInChildren<ExUIRichLabel>();
        if (m_UIWidgetArray != null && m_UIWidgetArray.Length > 0)
        {
            mUIWidgetAlpha = new float[m_UIWidgetArray.Length];
            for (int i = 0; i < m_UIWidgetArray.Length; i++)
            {
                mUIWidgetAlpha[i] = m_UIWidgetArray[i].alpha;
            }
        }
        if (m_UIRichLabelArray != null && m_UIRichLabelArray.Length > 0)
        {
            mUIRichLabelAlpha = new float[m_UIRichLabelArray.Length];
            for (int i = 0; i < m_UIRichLabelArray.Length; i ++)
            {
                mUIRichLabelAlpha[i] = m_UIRichLabelArray[i].alpha;
            }
        }
    }

    /// <summary>
    /// Work happens only when m_fAlpha changes; each child gets m_fAlpha times its recorded alpha,
    /// so a widget that started at 0.8 shows 0.4 when m_fAlpha is 0.5.
    /// </summary>
    void Update()
    {
        if (m_fCurAlpha == m_fAlpha) return;
        m_fCurAlpha = m_fAlpha;
        if (m_UIWidgetArray != null)
        {
            for (int i = 0; i < m_UIWidgetArray.Length; i++)
            {
                m_UIWidgetArray[i].alpha = m_fCurAlpha * mUIWidgetAlpha[i];
            }
        }
        if (m_UIRichLabelArray != null)
        {
            for (int i = 0; i < m_UIRichLabelArray.Length; i++)
            {
                m_UIRichLabelArray[i].alpha = m_fCurAlpha * mUIRichLabelAlpha[i];
            }
        }
    }

    void OnDestroy()
    {
        m_UIWidgetArray = null;
        m_UIRichLabelArray = null;
        m_Anim = null;
        m_AnimName = null;
    }

    /// <summary>
    /// Returns null and leaves the Animation untouched when the clip is not found. The clip is
    /// registered under its name with "(Clone)" removed; a request equal to the stored name returns
    /// at once, otherwise the previous clip is removed so only one named clip stays registered.
    /// </summary>
    public Animation SetAnimClip(string animClipName)
    {
        AnimationClip anim = LocalAnimResManager.GetInstance().GetAnimClipByName(animClipName) as AnimationClip;
        if (anim == null)
        {
            return null;
        }
        m_Anim = gameObject.GetComponent<Animation>();
        if (m_Anim == null)
        {
            m_Anim = gameObject.AddComponent<Animation>();
        }
        if (!String.IsNullOrEmpty(m_AnimName))
        {
            if (animClipName.Equals(m_AnimName)) return m_Anim;
            m_Anim.RemoveClip(m_AnimName);
        }
        m_AnimName = anim.name.Replace("(Clone)", string.Empty);
        m_Anim.AddClip(anim, m_AnimName);
        return m_Anim;
    }

    public void Play()
    {
        if (m_Anim != null)
        {
            m_Anim.Play(m_AnimName);
        }
    }
    /// <summary>
    /// Also counts as ended when no clip was ever set.
    /// </summary>
    public bool IsAnimEnd()
    {
        if (m_Anim == null)
        {
            return true;
        }
        if (m_Anim.IsPlaying(m_AnimName))
        {
            return false;
        }
        return true;
    }
    public void Stop()
    {
        if (m_Anim != null)
        {
            m_Anim.Stop();
        }
    }
    public void PlayEx()
    {
        Stop();
        Animation anim = SetAnimClip(m_AnimationName);
        if (anim == null)
        {
            return;
        }
        Play();
        AudioManager.GetInstance().PlayAudioSimple(m_AudioName, -1.0f);
    }
}
