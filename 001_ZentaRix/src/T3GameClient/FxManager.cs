using UnityEngine;
using System.Collections.Generic;

namespace T3GameClient
{
    /// <summary>
    /// Hands out particle effects by asset name and takes them back. A finished effect goes back
    /// through AddFX: after its time-out it is stopped and kept per name for the next request.
    /// Assets are loaded once per name (PreLoadFxTemplate loads ahead); effects asked for before
    /// their asset is there start as placeholders and are completed when it arrives.
    /// The display switches (sync, scene and player effects) are set by HardWareQuality.
    /// </summary>
    public class FxManager : Singleton<FxManager>
    {
        private class DelayRecycle
        {
            public ParticleInstance mFx;
            public float mRemainTime;
            public bool mDeactive;
        }

        // Parent of effects that play detached from any entity.
        public Transform mDissociateFxMounter = null;

        private Dictionary<string, Loader> mTemplates = new Dictionary<string, Loader>();
        private Dictionary<string, List<ParticleInstance>> mWaitingForTemplate = new Dictionary<string, List<ParticleInstance>>();
        private Dictionary<string, Stack<ParticleInstance>> mFreeFx = new Dictionary<string, Stack<ParticleInstance>>();
        private List<ParticleInstance> mActiveFx = new List<ParticleInstance>();
        private List<DelayRecycle> mDelayRecycles = new List<DelayRecycle>();

        private bool mSyncFxUp = true;
        private bool mUseAbsSyncFx = false;
        private bool mPlayerFxUp = true;

        public FxManager()
        {
            GameObject mounter = new GameObject("_DissociateFxMounter");
            GameObject.DontDestroyOnLoad(mounter);
            mDissociateFxMounter = mounter.transform;
        }

        /// <summary>
        /// Weight of the effects of an entity type: the user's own effects weigh most.
        /// </summary>
        public int GetEntityTypeFxWeight(EntityType entityType)
        {
            switch (entityType)
            {
                case EntityType.User:
                    return 10;
                case EntityType.Player:
                case EntityType.Pet:
                    return 5;
                case EntityType.NPC:
                case EntityType.SimpleNpc:
                    return 3;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// True on low-quality hardware (QualityLevelType.Low and below), where effects marked for
        /// it are created hidden.
        /// </summary>
        public bool IsLQDeviceToShutDownFx()
        {
            return HardWareQuality.HardWareLevel >= (int)QualityLevelType.Low;
        }

        public bool IsSyncFxUp()
        {
            return mSyncFxUp;
        }

        public bool IsSceneFxUp()
        {
            return mPlayerFxUp && !mUseAbsSyncFx;
        }

        public void SwitchSyncFx(bool on)
        {
            mSyncFxUp = on;
        }

        public void SwitchUseAbsSyncFx(bool on)
        {
            mUseAbsSyncFx = on;
        }

        public void SwitchPlayerFx(bool on)
        {
            mPlayerFxUp = on;
        }

        public void PreLoadFxTemplate(string fxName)
        {
            if (string.IsNullOrEmpty(fxName) || mTemplates.ContainsKey(fxName) || mWaitingForTemplate.ContainsKey(fxName))
            {
                return;
            }
            mWaitingForTemplate[fxName] = new List<ParticleInstance>();
            LoadTemplate(fxName);
        }

        /// <summary>
        /// An effect named fxName at pos, not yet playing. bHide keeps its object inactive (low-end
        /// devices); bDissociate hangs it under mDissociateFxMounter.
        /// </summary>
        public ParticleInstance CreateParticleInstance(string fxName, Vector3 pos, int fxWeight = 10, bool bHide = false, bool bDissociate = false)
        {
            if (string.IsNullOrEmpty(fxName))
            {
                return null;
            }

            ParticleInstance fx = null;
            Stack<ParticleInstance> free;
            if (mFreeFx.TryGetValue(fxName, out free) && free.Count > 0)
            {
                fx = free.Pop();
                fx.Init(fxName, fx.InstanceObject, true, bHide, fxWeight);
            }
            else
            {
                fx = new ParticleInstance();
                Loader template;
                if (mTemplates.TryGetValue(fxName, out template) && template != null)
                {
                    fx.Init(fxName, template.Instantiate() as GameObject, true, bHide, fxWeight);
                }
                else
                {
                    fx.Init(fxName, new GameObject(fxName), false, bHide, fxWeight);
                    List<ParticleInstance> waiting;
                    if (!mWaitingForTemplate.TryGetValue(fxName, out waiting))
                    {
                        waiting = new List<ParticleInstance>();
                        mWaitingForTemplate[fxName] = waiting;
                        LoadTemplate(fxName);
                    }
                    waiting.Add(fx);
                }
            }

            if (bDissociate)
            {
                fx.Parent(mDissociateFxMounter);
            }
            fx.Pos = pos;
            mActiveFx.Add(fx);
            return fx;
        }

        /// <summary>
        /// An effect that plays at once and goes back by itself after lifeTime seconds.
        /// </summary>
        public ParticleInstance CreateParticleInstanceWithLifeTime(string fxName, Vector3 pos, float lifeTime)
        {
            ParticleInstance fx = InstantFx(fxName, pos, lifeTime);
            if (fx != null)
            {
                fx.Play();
            }
            return fx;
        }

        /// <summary>
        /// An effect that goes back by itself after lifeTime seconds; the caller plays it.
        /// </summary>
        public ParticleInstance InstantFx(string fxName, Vector3 pos, float lifeTime)
        {
            ParticleInstance fx = CreateParticleInstance(fxName, pos);
            if (fx != null)
            {
                AddFX(fx, lifeTime, true);
            }
            return fx;
        }

        /// <summary>
        /// Gives an effect back. It stays as it is for timeOut seconds, then it is stopped,
        /// detached and kept for reuse; bDeactive also hides it then (false lets stopped particles
        /// fade out).
        /// </summary>
        public void AddFX(ParticleInstance fx, float timeOut = 0f, bool bDeactive = true)
        {
            if (fx == null)
            {
                return;
            }
            for (int i = 0; i < mDelayRecycles.Count; ++i)
            {
                if (mDelayRecycles[i].mFx == fx)
                {
                    mDelayRecycles[i].mRemainTime = timeOut;
                    mDelayRecycles[i].mDeactive = bDeactive;
                    return;
                }
            }
            if (timeOut <= 0f)
            {
                Recycle(fx, bDeactive);
                return;
            }
            DelayRecycle delay = new DelayRecycle();
            delay.mFx = fx;
            delay.mRemainTime = timeOut;
            delay.mDeactive = bDeactive;
            mDelayRecycles.Add(delay);
        }

        public void Update(float deltaTime)
        {
            for (int i = mDelayRecycles.Count - 1; i >= 0; --i)
            {
                DelayRecycle delay = mDelayRecycles[i];
                delay.mRemainTime -= deltaTime;
                if (delay.mRemainTime <= 0f)
                {
                    mDelayRecycles.RemoveAt(i);
                    Recycle(delay.mFx, delay.mDeactive);
                }
            }
            for (int i = 0; i < mActiveFx.Count; ++i)
            {
                mActiveFx[i].UpdateAttach();
            }
        }

        private void Recycle(ParticleInstance fx, bool bDeactive)
        {
            if (!mActiveFx.Remove(fx))
            {
                return;
            }
            fx.Stop();
            fx.UnParent();
            if (bDeactive)
            {
                fx.SetActive(false);
            }
            List<ParticleInstance> waiting;
            if (!fx.IsLoadEnd || fx.InstanceObject == null)
            {
                // A placeholder is not worth keeping: drop it and its pending load.
                if (mWaitingForTemplate.TryGetValue(fx.FxName, out waiting))
                {
                    waiting.Remove(fx);
                }
                if (fx.InstanceObject != null)
                {
                    GameObject.Destroy(fx.UnCast());
                }
                return;
            }
            Stack<ParticleInstance> free;
            if (!mFreeFx.TryGetValue(fx.FxName, out free))
            {
                free = new Stack<ParticleInstance>();
                mFreeFx[fx.FxName] = free;
            }
            free.Push(fx);
        }

        private void LoadTemplate(string fxName)
        {
            string assetPath = Singleton<CharacterVersionManager>.GetInstance().GetAssetPath(fxName);
            if (string.IsNullOrEmpty(assetPath))
            {
                return;
            }
            WWWLoaderBatch batch = BatchManager.instance.CreateBatchLoader(assetPath, null, null, AssetPRI.DownloadPRI_Common);
            if (batch == null)
            {
                return;
            }
            batch.CmpInsertElementToBatch(delegate (WWWLoaderBatch loadedBatch)
            {
                OnTemplateLoaded(fxName, loadedBatch);
            });
        }

        private void OnTemplateLoaded(string fxName, WWWLoaderBatch batch)
        {
            if (batch == null || !batch.IsBatchLoadCompleted)
            {
                return;
            }
            Loader template = batch.MainLoader;
            if (template == null)
            {
                return;
            }
            mTemplates[fxName] = template;

            List<ParticleInstance> waiting;
            if (!mWaitingForTemplate.TryGetValue(fxName, out waiting))
            {
                return;
            }
            mWaitingForTemplate.Remove(fxName);
            for (int i = 0; i < waiting.Count; ++i)
            {
                waiting[i].ResourceComplete(template.Instantiate() as GameObject);
            }
        }
    }
}
