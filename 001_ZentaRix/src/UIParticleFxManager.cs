/*
 * Drives particle effects drawn on the UI layer, in two kinds: a projectile that flies in an arc
 * from a start point to a UI node, and an effect pinned to a UI node until a timeout. The manager
 * rents both kinds from object pools. As the hit-effect path shows, an object is rented, its
 * fields are filled, Create is called, and it is then added to the manager's list. Each manager
 * OnUpdate advances every listed effect; those that report done move to a remove list, hand their
 * particle back to FxManager and return to their pool. A projectile that lands can spawn a pinned
 * hit effect at its end node.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;

public class ProjectileUIFx : System.IDisposable, IPooledObjSupporter
{
    public string FXName;
    public string StartWindowName;
    public string StartUINodeName;
    public Vector3 StartPos;
    public Vector3 StartOffset;
    public string EndWindowName;
    public string EndUINodeName;
    public Vector3 EndPos;
    public Vector3 EndOffset;
    public float FlySpeed;
    public double StartTime;
    public double EndTime;
    /// <summary>
    /// Seconds after Create before the projectile starts moving; while this is positive the
    /// particle stays hidden.
    /// </summary>
    public double StartDelay;
    /// <summary>
    /// Height factor of the arc; OnUpdate lifts the path by SpeedY*t*(1 - t/T).
    /// </summary>
    public double SpeedY;
    public string HitFxName;
    /// <summary>
    /// Lifetime of the hit effect, copied into its TimeOutDate when the projectile lands.
    /// </summary>
    public double HitFxTimeOutDate;
    public ParticleInstance Fx;


    public ProjectileUIFx()
    {
    }
    public virtual void Reset()
    {
        Clear();
    }
    public void Dispose()
    {
    }

    public void Clear()
    {
        FXName = null;
        StartWindowName = null;
        StartUINodeName = null;
        StartPos.Set(0f, 0f, 0f);
        StartOffset.Set(0f, 0f, 0f);
        EndWindowName = null;
        EndUINodeName = null;
        EndPos.Set(0f, 0f, 0f);
        EndOffset.Set(0f, 0f, 0f);
        FlySpeed = 0f;
        StartTime = 0f;
        EndTime = 0f;
        StartDelay = 0;
        HitFxName = null;
        HitFxTimeOutDate = 0;
        Fx = null;
    }

    public bool Create()
    {
        // With no start window, StartPos is read as a world position and moved into UI space: main
        // camera to screen point, then UI camera screen point to world, with z set to -1.
        if (string.IsNullOrEmpty(StartWindowName) && Camera.main != null)
        {
            Vector3 screenPos = Camera.main.WorldToScreenPoint(StartPos + StartOffset);

            if (UICamera.currentCamera == null)
            {
                return false;
            }
            Vector3 worldPos = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
            worldPos.z = -1f;
            StartPos = worldPos;
        }
        else
        {
            // Otherwise the start is the named UI node's position plus StartOffset.
            GameObject startNode = GameUIManager.instance.GetUINodeByName(StartWindowName, StartUINodeName);
            if (startNode == null)
            {
                ClientCommon.Log("can't find " + StartWindowName + "/" + StartUINodeName);
                return false;
            }
            StartPos = startNode.transform.position + StartOffset;
        }

        GameObject endNode = GameUIManager.instance.GetUINodeByName(EndWindowName, EndUINodeName);
        if (endNode == null)
        {
            ClientCommon.Log("can't find endNode " + EndWindowName + "/" + EndUINodeName);
            return false;
        }
        EndPos = endNode.transform.position + EndOffset;

        StartTime = Time.time + StartDelay;

        // Flight time is distance over FlySpeed; e.g. a distance of 2 at FlySpeed 4 lands 0.5
        // seconds after StartTime.
        EndTime = StartTime + (EndPos - StartPos).magnitude / FlySpeed;

        Fx = Singleton<FxManager>.GetInstance().CreateParticleInstance(FXName, StartPos, 10);

        if (Fx != null)
        {
            int uiLayer = LayerMask.NameToLayer("UI");
            if (Fx.GetLayer() != uiLayer)
            {
                Fx.SetLayer(uiLayer);
            }

            // A delayed projectile is hidden here and is first played by OnUpdate once Time.time
            // reaches StartTime.
            if(StartDelay > 0)
              Fx.SetActive(false);
            else
              Fx.Play();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Moves the particle one frame along its path and returns true on the frame the flight ends,
    /// which tells the manager to retire it; before StartTime or without Fx it returns false.
    /// </summary>
    public bool OnUpdate()
    {
        if (Fx == null)
        {
            return false;
        }
        if (Time.time < StartTime)
        {
            return false;
        }
        if (!Fx.Playing)
        {
            Fx.Play();
        }

        // The end is looked up every frame so a moving target node is followed; if the node is
        // gone the last EndPos is kept.
        GameObject endNode = GameUIManager.instance.GetUINodeByName(EndWindowName, EndUINodeName);
        if (endNode != null)
        {
            EndPos = endNode.transform.position + EndOffset;
        }

        Vector3 deltaDis = EndPos - StartPos;
        double totalTime = EndTime - StartTime;
        double curTime = Time.time - StartTime;
        bool isEnd = false;

        // A zero flight time counts as already finished.
        double percent = totalTime != 0 ? curTime / totalTime : 1;

        if(percent >= 1)
        {
            isEnd = true;
        }

        double mVy = SpeedY;
        // Arc height SpeedY*t*(1 - t/T) is zero at start and end and peaks at t = T/2; e.g. SpeedY
        // 2, T 1, t 0.5 gives 1 - 0.5 = 0.5.
        double curYSet = mVy * curTime - mVy * curTime * curTime / totalTime;

        Vector3 tmpPos = StartPos + (float)percent * deltaDis;
        tmpPos.y += (float)curYSet;

        Fx.Pos = tmpPos;
        // On landing the particle stops, and a named hit effect is pinned to the end node with the
        // same offset and added to the attached list.
        if (isEnd || Time.time > EndTime)
        {
            Fx.Stop();
            if (!string.IsNullOrEmpty(HitFxName))
            {
                AttachedUIFX attachedFx = Singleton<UIParticleFxManager>.GetInstance().CreateAttachedFx();
                if (attachedFx != null)
                {
                    attachedFx.FxName = HitFxName;
                    attachedFx.WindowName = EndWindowName;
                    attachedFx.AttachUINodeName = EndUINodeName;
                    attachedFx.TimeOutDate = HitFxTimeOutDate;
                    attachedFx.Offset = EndOffset;
                    attachedFx.Create();
                    Singleton<UIParticleFxManager>.GetInstance().AddToAttachedList(attachedFx);
                }
            }
            return true;
        }
        return false;
    }
}

//有附着目标的
public class AttachedUIFX : System.IDisposable, IPooledObjSupporter
{
    public string FxName;
    public string WindowName;
    public string AttachUINodeName;
    public Vector3 Pos;
    public Vector3 Offset;
    public double StartTime;
    /// <summary>
    /// Seconds the effect lives after StartTime before OnUpdate reports it done.
    /// </summary>
    public double TimeOutDate;
    public ParticleInstance Fx;


    public AttachedUIFX()
    {
        Clear();
    }

    ~AttachedUIFX()
    {

    }

    public void Clear()
    {
        FxName = null;
        WindowName = null;
        AttachUINodeName = null;
        Pos.Set(0f, 0f, 0f);
        Offset.Set(0f, 0f, 0f);
        StartTime = 0;
        TimeOutDate = 0;
        Fx = null;
    }
    public virtual void Reset()
    {
        Clear();
    }
    public void Dispose()
    {

    }

    public bool Create()
    {
        if (string.IsNullOrEmpty(FxName))
        {
            return false;
        }
        // A pinned effect needs both an FxName and a UI node that can be found; otherwise Create
        // returns false and nothing is spawned.
        if (!string.IsNullOrEmpty(AttachUINodeName))
        {
            GameObject attachedUINode = GameUIManager.instance.GetUINodeByName(WindowName, AttachUINodeName);
            if (attachedUINode != null)
            {
                //Fx没有Parent跟随逻辑，客户端直接Parent，会导致Fx跟随UINode的移动(小粒子不要Parent，粒子缓动，StopPlay后，还会读取Parent transform信息而继续跟随)
                Vector3 instancePos = attachedUINode.gameObject.transform.position;
                instancePos.z = attachedUINode.gameObject.transform.position.z - 1f;
                Fx = Singleton<FxManager>.GetInstance().CreateParticleInstance(FxName, instancePos, 10);
                if (Fx == null)
                {
                    return false;
                }
                // StartTime is set only after the particle exists, so the timeout counts from a
                // successful spawn.
                StartTime = Time.time;
                int uiLayer = LayerMask.NameToLayer("UI");
                if (Fx.GetLayer() != uiLayer)
                {
                    Fx.SetLayer(uiLayer);
                }

                Fx.Parent(attachedUINode.transform, Offset);

                return true;
            }
        }
        return false;
    }

    public bool OnUpdate()
    {
        if (Fx == null)
        {
            return false;
        }

        // Done once TimeOutDate seconds have passed since Create; e.g. StartTime 10 and
        // TimeOutDate 2 end it on the first frame after 12.
        if (Time.time > StartTime + TimeOutDate)
        {
            return true;
        }

        return false;
    }
}


public class UIParticleFxManager : Singleton<UIParticleFxManager>
{
    /// <summary>
    /// Each pool is set up for its matching effect type; the Create and Destroy methods below rent
    /// objects from it and return them.
    /// </summary>
    private ObjectPool mAttachedUIFxPool = new ObjectPool();
    private ObjectPool mProjectileUIFxPool = new ObjectPool();
    private List<AttachedUIFX> mAttachedUIFxList;
    private List<ProjectileUIFx> mProjectileUIFxList;


    /// <summary>
    /// Effects queued here are retired on the next OnUpdate, whether they finished by themselves or
    /// were queued by a caller.
    /// </summary>
    private List<AttachedUIFX> mToRemoveAttachUIFx;
    private List<ProjectileUIFx> mToRemoveProjectileUIFx;

    public UIParticleFxManager()
    {

        mAttachedUIFxPool.Initialize(typeof(AttachedUIFX), null, 5, 50);
        mProjectileUIFxPool.Initialize(typeof(ProjectileUIFx), null, 5, 50);

        mAttachedUIFxList = new List<AttachedUIFX>();
        mProjectileUIFxList = new List<ProjectileUIFx>();
        mToRemoveAttachUIFx = new List<AttachedUIFX>();
        mToRemoveProjectileUIFx = new List<ProjectileUIFx>();
    }

    public AttachedUIFX CreateAttachedFx()
    {
        return mAttachedUIFxPool.RentObject() as AttachedUIFX;
    }

    public void DestroyAttachedFx(AttachedUIFX afx)
    {
        // The object is identified to the pool by its hash code.
        mAttachedUIFxPool.GiveBackObject(afx.GetHashCode());
    }

    public ProjectileUIFx CreateProjectileUIFx()
    {
        return mProjectileUIFxPool.RentObject() as ProjectileUIFx;
    }

    public void DestroyProjectileUIFx(ProjectileUIFx pfx)
    {
        mProjectileUIFxPool.GiveBackObject(pfx.GetHashCode());
    }

    public void AddToAttachedList(AttachedUIFX uiFx)
    {
        mAttachedUIFxList.Add(uiFx);
    }

    public void AddToProjectileList(ProjectileUIFx pjFx)
    {
        mProjectileUIFxList.Add(pjFx);
    }

    public void AddToProjctileRemoveList(ProjectileUIFx pfx)
    {
        mToRemoveProjectileUIFx.Add(pfx);
    }

    public void AddToAttachedUIFxRemoveList(AttachedUIFX uiFx)
    {
        mToRemoveAttachUIFx.Add(uiFx);
    }

    public void OnUpdate()
    {

        bool result = false;
        ProjectileUIFx pjFx;
        // Walking backwards lets RemoveAt drop finished entries without skipping the next one.
        for (int pfxIdx = mProjectileUIFxList.Count - 1; pfxIdx >= 0; pfxIdx--)
        {
            pjFx = mProjectileUIFxList[pfxIdx];
            result = pjFx.OnUpdate();
            if (result)
            {
                mToRemoveProjectileUIFx.Add(pjFx);
                mProjectileUIFxList.RemoveAt(pfxIdx);
            }
        }

        for (int pfxIdx = mToRemoveProjectileUIFx.Count - 1; pfxIdx >= 0; pfxIdx--)
        {
            pjFx = mToRemoveProjectileUIFx[pfxIdx];
            ParticleInstance fx = pjFx.Fx;
            // The projectile particle goes back to FxManager with its remaining play time, then
            // the wrapper returns to its pool.
            Singleton<FxManager>.GetInstance().AddFX(fx, fx.RemainTime);
            DestroyProjectileUIFx(pjFx);
        }
        mToRemoveProjectileUIFx.Clear();


        AttachedUIFX uiFx;
        // Attached effects run after projectiles, so a hit effect spawned this frame is already in
        // the list and gets its first update now.
        for (int uiFxIdx = mAttachedUIFxList.Count - 1; uiFxIdx >= 0; uiFxIdx--)
        {
            uiFx = mAttachedUIFxList[uiFxIdx];
            result = uiFx.OnUpdate();
            if (result)
            {
                mToRemoveAttachUIFx.Add(uiFx);
                mAttachedUIFxList.RemoveAt(uiFxIdx);
            }
        }

        for (int uiFxIdx = mToRemoveAttachUIFx.Count - 1; uiFxIdx >= 0; uiFxIdx--)
        {
            uiFx = mToRemoveAttachUIFx[uiFxIdx];
            if (uiFx.Fx != null)
            {
                uiFx.Fx.Stop();
            }

            // Attached particles are stopped and handed back with no remaining time.
            Singleton<FxManager>.GetInstance().AddFX(uiFx.Fx, 0);
            DestroyAttachedFx(uiFx);
        }
        // The remove lists are emptied each pass so no effect is retired twice.
        mToRemoveAttachUIFx.Clear();
    }
}
