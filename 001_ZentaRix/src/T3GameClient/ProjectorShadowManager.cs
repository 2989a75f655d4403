/*
 * Caches shadow prefabs by name and hands out copies of them. On a cache miss, GetShadowEffectObj
 * starts a batch load, queues the requesting id with the shadow name, and returns null. When the
 * batch finishes, LoadComplete stores the loaded object and calls OnBlackShadow on each queued
 * entity waiting for that name, so the entity can ask again. Cached templates are marked
 * DontDestroyOnLoad, so they outlive scene loads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

namespace T3GameClient
{
    class ProjectorShadowManager : Singleton<ProjectorShadowManager>
    {
        Dictionary<string, GameObject> mProjectorShadowEffect;

        List<KeyValuePair<int, string>> mTempGameobjectSlot;

        public ProjectorShadowManager()
        {
            OnInit();
        }

        public void OnInit()
        {
            mProjectorShadowEffect = new Dictionary<string, GameObject>();
            mTempGameobjectSlot = new List<KeyValuePair<int, string>>();
        }

        /// <summary>
        /// A cache hit returns a new Instantiate copy, never the cached template. A miss returns
        /// null. Every miss starts its own batch load, even while one for the same name is pending.
        /// The slot is queued only when CharacterVersionManager resolves an asset path.
        /// </summary>
        public GameObject GetShadowEffectObj(string shadowName, int slot)
        {
            GameObject shadowObj = null;
            bool state = mProjectorShadowEffect.TryGetValue(shadowName, out shadowObj);
            if (state == false)
            {
                string ShadowPath = CharacterVersionManager.GetInstance().GetAssetPath(shadowName);
                if (string.IsNullOrEmpty(ShadowPath))
                {
                    return null;
                }
                List<object> batchParams = new List<object>();
                batchParams.Add(shadowName);
                WWWLoaderBatch batchLoader = BatchManager.instance.CreateBatchLoader(ShadowPath, null, batchParams);
                batchLoader.CmpInsertElementToBatch(LoadComplete);
                mTempGameobjectSlot.Add(new KeyValuePair<int, string>(slot, shadowName));
            }
            if (shadowObj != null)
            {
                return UnityEngine.Object.Instantiate(shadowObj) as GameObject;
            }
            else
            {
                return shadowObj;
            }
        }

        /// <summary>
        /// Ignores batches that are null or not yet complete. batchParams[0] is the shadow name
        /// added in GetShadowEffectObj. If that name is already cached, for example after two loads
        /// of it, the object stored first is kept.
        /// </summary>
        void LoadComplete(WWWLoaderBatch batch)
        {
            if (batch == null || !batch.IsBatchLoadCompleted)
            {
                return;
            }
            Loader mainLoader = batch.MainLoader;
            if (mainLoader != null)
            {
                GameObject shadowPrb = mainLoader.Instantiate() as GameObject;
                if (shadowPrb == null)
                {
                    return;
                }
                if (!mProjectorShadowEffect.ContainsKey((string)batch.batchParams[0]))
                {
                    UnityEngine.Object.DontDestroyOnLoad(shadowPrb);
                    mProjectorShadowEffect.Add((string)batch.batchParams[0], shadowPrb);
                }
                // Only the queued slots that asked for this batch's shadow are notified with its
                // name and dequeued; slots waiting for another shadow stay queued.
                string batchName = (string)batch.batchParams[0];
                List<KeyValuePair<int, string>> doneSlots = mTempGameobjectSlot.FindAll(x => x.Value == batchName);
                mTempGameobjectSlot.RemoveAll(x => x.Value == batchName);
                for (int index = 0; index < doneSlots.Count; index++)
                {
                    // The queued slot is used as an entity id. Ids with no entity, or whose entity
                    // is not a CharacterEntity, are skipped.
                    CharacterEntity entity = EntityManager.GetInstance().GetEntity(doneSlots[index].Key) as CharacterEntity;
                    if (entity != null)
                    {
                        entity.OnBlackShadow(batchName);
                    }
                }
            }
        }
    }
}
