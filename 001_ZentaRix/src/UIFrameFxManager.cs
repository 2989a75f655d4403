/*
 * Spawns timed frame-animation effects under a transform, tracking each one with a FrameFxInfo
 * record rented from a pool. If an object named fxName already sits under UIResourceManager's
 * object, the effect plays at once. Otherwise the record waits, only one load is requested per
 * name, and OnLoadAnFx plays every waiting record for that name. OnUpdate, run by its caller,
 * destroys expired effects, returns their records and drops waiting records that time out. A
 * lifeMax of -1 keeps a record alive until something else removes it.
 */
using System;
using System.Collections.Generic;
using T3GameClient;
using UnityEngine;

public class UIFrameFxManager : Singleton<UIFrameFxManager>
{
    ObjectPool fxInfoPool = new ObjectPool();

    public UIFrameFxManager()
    {
        Init();
    }

    private void Init()
    {
        // Every record rented below is returned through GiveBackObject, keyed by its hash code.
        fxInfoPool.Initialize(typeof(FrameFxInfo), null, 16, 1024);
    }

    /// <summary>
    /// Records whose resource is still loading.
    /// </summary>
    List<FrameFxInfo> fxWaitingResource = new List<FrameFxInfo>();
    /// <summary>
    /// Names with an outstanding load, so later requests for the same name only queue.
    /// </summary>
    List<string> resourceLoading = new List<string>();
    /// <summary>
    /// Records whose effect is playing, checked for expiry in OnUpdate.
    /// </summary>
    List<FrameFxInfo> fxToRemove = new List<FrameFxInfo>();

    public void AttachFxOnGameObject(string fxName, Transform parent, float lifeMax, Vector3 offset)
    {
        // Looked up before renting; a null or empty name gives null and takes the loading path.
        FrameFx resource = GetLoadedResource(fxName);
        FrameFxInfo fx = fxInfoPool.RentObject() as FrameFxInfo;
        // If the pool yields no record, nothing is attached.
        if (fx != null)
        {
            fx.SetInfo(fxName, parent, lifeMax, offset);
        }
        else
        {
            return;
        }
        if (resource == null)
        {
            fxWaitingResource.Add(fx);
            // Two calls for "a" before it loads: the first queues and requests it, the second
            // queues and returns here, and both play when the load completes.
            if (resourceLoading.Count != 0)
            {
                if (resourceLoading.Contains(fxName))
                {
                    return;
                }
            }
            resourceLoading.Add(fxName);

            UIResourceManager.instance.GetResource<FrameFx>(fxName, OnLoadAnFx);
        }
        else
        {
            PlayAFx(resource, fx);
            // Tracked for expiry; with lifeMax -1 the record never leaves this list.
            fxToRemove.Add(fx);
        }
    }

    public void AttachFxOnWindow(string fxName, string windowName, float lifeMax, Vector3 offset)
    {
        GameUIPanelBase w = GameUIManager.instance.GetWindow(windowName);
        if (w != null)
        {
            // Attaches under the window's "Anchor/Window" child, and does nothing if the window or
            // the child is missing.
            GameObject window = ObjectCommon.GetChild(w.gameObject, "Anchor/Window", false);
            if (window != null)
            {
                AttachFxOnGameObject(fxName, window.transform, lifeMax, offset);
            }
        }
    }

    public void AttachATLFxOnGameObject(string fxName, string takeName, Transform parent, float lifeMax, Vector3 offset)
    {

    }

    public void OnUpdate()
    {
        if (fxToRemove.Count > 0)
        {
            // The index advances only when nothing is removed, because Remove shifts later items
            // down: with [A expired, B], A is removed and B is checked at index 0.
            for (int i = 0; i < fxToRemove.Count; )
            {
                FrameFxInfo it = fxToRemove[i];
                if (it.IsOutTime())
                {
                    // The spawned object is destroyed if it still exists; the record goes back to
                    // the pool either way, also when its object was never made or is gone already.
                    if (it.fx != null)
                    {
                        UnityEngine.GameObject.Destroy(it.fx);
                        it.fx = null;
                    }
                    fxInfoPool.GiveBackObject(it.GetHashCode());
                    fxToRemove.Remove(it);
                }
                else
                {
                    ++i;
                }
            }
        }
        if (fxWaitingResource.Count > 0)
        {
            for (int i = 0; i<fxWaitingResource.Count; )
            {
                FrameFxInfo it = fxWaitingResource[i];
                if (it.IsOutTime())
                {
                    // Drops the name from resourceLoading even if other records for it are still
                    // waiting, so the next request for that name starts a new load.
                    if (resourceLoading.Contains(it.mFxName))
                    {
                        resourceLoading.Remove(it.mFxName);
                    }
                    fxWaitingResource.Remove(it);
                    fxInfoPool.GiveBackObject(it.GetHashCode());
                }
                else
                {
                    ++i;
                }
            }
        }
    }

    private FrameFx GetLoadedResource(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        if (UIResourceManager.instance != null)
        {
            // A loaded resource is found as a child named fxName under UIResourceManager's object.
            GameObject it = ObjectCommon.GetChild(UIResourceManager.instance.gameObject, name, false);
            if (it == null)
            {
                return null;
            }
            return it.GetComponent<FrameFx>();
        }
        return null;
    }

    void OnLoadAnFx(WWWLoaderBatch loaderBatch)
    {
        if (loaderBatch != null && loaderBatch.MainLoader != null)
        {
            if (string.IsNullOrEmpty(loaderBatch.MainLoader.GetError()))
            {
                // The loader's url is used as the name, so only waiting records whose mFxName
                // equals the url are played.
                string fxName = loaderBatch.MainLoader.url;
                FrameFx resource = GetLoadedResource(fxName);
                // If the name is empty or not found, the name stays in resourceLoading and its
                // records wait until they expire.
                if (string.IsNullOrEmpty(fxName) || resource == null)
                {
                    return;
                }
                if (resourceLoading.Contains(fxName))
                {
                    resourceLoading.Remove(fxName);
                }
                for (int i = 0; i < fxWaitingResource.Count; )
                {
                    FrameFxInfo it = fxWaitingResource[i];
                    if (it.mFxName == fxName)
                    {
                        fxWaitingResource.Remove(it);
                        PlayAFx(resource, it);
                        fxToRemove.Add(it);
                    }
                    else
                    {
                        ++i;
                    }
                }
            }
        }
    }

    private void PlayAFx(FrameFx resource, FrameFxInfo info)
    {
        if (resource == null || info == null)
        {
            return;
        }
        // Sets the parent to the record's mounter before the instance is created, then places the
        // instance at mOffset in local space.
        resource.SetParent(info.mMounter);
        UIExFrameASprite afx = resource.CreateAFx();
        if (afx != null && afx.gameObject != null)
        {
            afx.transform.localPosition = info.mOffset;
        }
        if (afx != null)
        {
            // Keeping the object lets OnUpdate destroy it on expiry; the frame interval comes from
            // the resource's interSec.
            info.fx = afx.gameObject;
            afx.SetIntervalSec(resource.interSec);
            afx.Play();
        }
    }

    private string GetFxPath(string fxName)
    {
        return string.Empty;
    }

    private GameObject CreateAMTakeFx(string takeName)
    {
        return null;
    }

    /// <summary>
    /// Builds a slash-joined path from the root: for "c" under "b" under "a", the loop yields
    /// "a/b/" and the result is "/a/b/c".
    /// </summary>
    private string GetGameObjectFullPath(GameObject obj)
    {
        if (obj == null)
        {
            return string.Empty;
        }
        Transform parent = obj.transform.parent;
        string path = string.Empty;
        string format = "{0}/{1}";
        while (parent != null)
        {
            path = string.Format(format, parent.name, path);
            parent = parent.parent;
        }
        path = @"/" + path + obj.name;

        return path;
    }

    class FrameFxInfo : IDisposable, IPooledObjSupporter
    {
        public Transform mMounter;
        public string mFxName;
        public float mStartTime;
        public float mOutTime;
        public Vector3 mOffset = Vector3.zero;
        public GameObject fx;

        public FrameFxInfo()
        {
            Reset();
        }

        public FrameFxInfo(string fxName, Transform mounter, float lifeMax)
        {
            mFxName = fxName;
            mMounter = mounter;
            mStartTime = Time.time;
            // -1 means the record never expires; otherwise the end is start plus lifeMax, so
            // lifeMax 2 at time 10 ends at 12.
            if (lifeMax == -1)
            {
                mOutTime = -1;
            }
            else
            {
                mOutTime = mStartTime + lifeMax;
            }
        }

        public void SetInfo(string fxName, Transform mounter, float lifeMax, Vector3 offset)
        {
            mFxName = fxName;
            mMounter = mounter;
            mStartTime = Time.time;
            mOffset = offset;
            if (lifeMax == -1)
            {
                mOutTime = -1;
            }
            else
            {
                mOutTime = mStartTime + lifeMax;
            }
        }

        public bool IsOutTime()
        {
            // Once Time.time reaches mOutTime this returns true, so a record left at the reset end
            // time of 0 counts as expired at once.
            if (mOutTime == -1)
            {
                return false;
            }
            else
            {
                float fCurTime = Time.time;
                if (fCurTime < mOutTime)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// mOffset is not reset here; SetInfo overwrites it on reuse.
        /// </summary>
        public void Reset()
        {
            mFxName = string.Empty;
            mMounter = null;
            mStartTime = 0;
            mOutTime = 0;
            fx = null;
        }

        #region implcions
        public void Dispose()
        {

        }
        #endregion
    }
}
