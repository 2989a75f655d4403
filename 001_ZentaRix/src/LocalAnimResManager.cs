/*
 * Caches animation assets loaded from Resources under Anim/, keyed by clip name, and reloads any
 * entry whose object has since been destroyed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LocalAnimResManager : T3GameClient.Singleton<LocalAnimResManager>
{
    private Dictionary<string, UnityEngine.Object> m_AnimResDict = new Dictionary<string, UnityEngine.Object>();
    public void Init()
    {
    }

    public UnityEngine.Object GetAnimClipByName(string animClipName)
    {
        if (string.IsNullOrEmpty(animClipName))
            return null;

        if (m_AnimResDict.ContainsKey(animClipName))
        {
            // Unity's == treats a destroyed object as null, so the stale entry is dropped and the
            // asset is loaded again.
            if (m_AnimResDict[animClipName] == null)
            {
                m_AnimResDict.Remove(animClipName);
            }
            else
            {
                return m_AnimResDict[animClipName];
            }
        }
        var obj = UnityEngine.Resources.Load(string.Format("Anim/{0}", animClipName));

        // Failed loads are not cached, so a later call retries.
        if (obj == null)
            return null;

        m_AnimResDict.Add(animClipName, obj);
        return obj;
    }
}
