/*
 * Gets references to three rows of rich labels and background sprites under Anchor/Window, and to
 * a completion audio source, which it switches on. OnRemove drops those references. The arrays
 * keep their length, so a later Awake can fill them again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CAwardTipsPanel : GameUIPanelBase 
{
    /// <summary>
    /// Row count. Both arrays are sized by it, and Awake looks up one lv row per index.
    /// </summary>
    private const int MAXC = 3;

    AudioSource m_SuccessAudio;

    UIRichLabel[] m_richilabel = new UIRichLabel[MAXC];
    UISlicedSprite[] m_BgBack = new UISlicedSprite[MAXC];
    void Awake()
    {
        GameObject root = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if (null == root)
        {
            Debug.LogError("can't find win obj in CAwardTipsPanel");
            return;
        }

        string strParam = string.Empty;
        for (int i = 0; i < MAXC; ++i)
        {
            // Row names start at 1, so index 0 reads lv1/rl1 and index 2 reads lv3/rl1.
            strParam = string.Format("lv{0}/rl1", i + 1);
            m_richilabel[i] = ObjectCommon.GetChildComponent<UIRichLabel>(root, strParam);

            strParam = string.Format("lv{0}/s1", i + 1);
            m_BgBack[i] = ObjectCommon.GetChildComponent<UISlicedSprite>(root, strParam);
        }

        m_SuccessAudio = ObjectCommon.GetChildComponent<AudioSource>(root, "music/fbfinish");
        if (m_SuccessAudio != null) m_SuccessAudio.enabled = true;
    }


    public override void OnShow(object showParam = null)
    {
        List<string> strAwardTipsList = showParam as List<string>;
        if (strAwardTipsList != null && strAwardTipsList.Count > 0)
        {
            try
            {
            }
            catch (Exception e)
            {
                Common.DebugLog.LogException(e.Message);
            }
        }

        strAwardTipsList = null;

    }


    public override void OnRemove()
    {
        m_SuccessAudio = null;
        // Array.Clear sets each slot to null but keeps the MAXC length, so the arrays can be
        // indexed again without being rebuilt.
        Array.Clear(m_richilabel, 0, MAXC);
        Array.Clear(m_BgBack, 0, MAXC);
    }

    public override void OnClose()
    {
    }
}
