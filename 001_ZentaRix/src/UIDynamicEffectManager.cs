/*
 * Plays and stops particle effects for UIDynamicEffect through static callbacks that Init installs
 * and Clear removes. A play request whose code matches a held instance replays it. Otherwise a new
 * instance is made by FxManager, placed at the target's origin, kept, and its hash code passed
 * back through the caller's delegate. A stop request with that code detaches the instance and
 * hands it to FxManager.
 */
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

public class UIDynamicEffectManager : Singleton<UIDynamicEffectManager> {

    private List<ParticleInstance> m_ParticleInstanceList = new List<ParticleInstance>();

    public UIDynamicEffectManager() : base() { }

    public bool Init()
    {
        UIDynamicEffect.OnPlayParticleEvent = new UIDynamicEffect.DelegatePlayParticle(OnPlayParticleEvent);
        UIDynamicEffect.OnStopParticleEvent = new UIDynamicEffect.VoidDelegate(OnStopParticleEvent);
        return true;
    }

    public bool Clear()
    {
        UIDynamicEffect.OnPlayParticleEvent = null;
        UIDynamicEffect.OnStopParticleEvent = null;
        return false;
    }

    private void OnPlayParticleEvent(GameObject obj, string name, int code, UIDynamicEffect.VoidDelegate del, int fxWeight)
    {
        if (m_ParticleInstanceList == null)
        {
            return;
        }

        for (int i = 0; i < m_ParticleInstanceList.Count; i++)
        {
            // The code is the GetHashCode value handed to the delegate when the instance was
            // created.
            if (m_ParticleInstanceList[i] != null && m_ParticleInstanceList[i].GetHashCode() == code)
            {
                ParticleInstance particleIns = m_ParticleInstanceList[i];
                if (particleIns != null)
                {
                    particleIns.Play();
                    return;
                }
            }
        }

        // Replay needs neither name nor target; only a new instance does.
        if (string.IsNullOrEmpty(name) || obj == null)
        {
            return;
        }

        // -1 stands for no weight given and becomes 10.
        if (fxWeight == -1)
        { 
            fxWeight = 10;
        }

        ParticleInstance particle = Singleton<FxManager>.GetInstance().CreateParticleInstance(name, Vector3.zero,fxWeight,false,false);
        if (particle == null)
        {
            return;
        }

        particle.Parent(obj.transform);
        particle.LocalPos = Vector3.zero;
        particle.Scale = Vector3.one;

        particle.Play();
        m_ParticleInstanceList.Add(particle);
        // The caller must keep this code to replay or stop the same instance later.
        del(particle.GetHashCode());
    }

    private void OnStopParticleEvent(int code)
    {
        if (m_ParticleInstanceList == null)
        {
            return;
        }

        for (int i = 0; i < m_ParticleInstanceList.Count;i++ )
        {
            if (m_ParticleInstanceList[i] != null && m_ParticleInstanceList[i].GetHashCode() == code)
            {
                ParticleInstance particleIns = m_ParticleInstanceList[i];
                // Only the first match is removed; the loop ends after handing it to FxManager
                // with its scale reset.
                m_ParticleInstanceList.RemoveAt(i);

                if (particleIns != null)
                {
                    particleIns.UnParent();
                    particleIns.Scale = Vector3.one;
                    Singleton<FxManager>.GetInstance().AddFX(particleIns);
                    break;
                }
            }
        }
    }
}
