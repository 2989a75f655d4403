/*
 * Keeps loaded character assets shared between spawns. CharacterSpawnManager stores bone
 * templates, meshes and materials in name-keyed dictionaries of GameobjectRefcount. Each
 * successful Get adds to an entry's count and each Cancle subtracts from it, and it also runs a
 * pool of inactive GameObjects. A SpawnData holds one loaded asset and a queue of entities waiting
 * for it. Once the SpawnData is marked READY, SpawnDataManager.UpdateSpawnData hands out one
 * queued entity per call and notifies the matching entity or avatar manager. The Clear methods
 * drop queued entries for other maps, and CharacterSpawnManager.Clear destroys every cached bone,
 * mesh and material whatever its count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace T3GameClient
{
    /// <summary>
    /// Groups a resource path with a download priority and extra parameters. The defaults are the
    /// common priority, an empty path and an empty list.
    /// </summary>
    public class BatchResInfo
    {
        public AssetPRI mAssetPRI = AssetPRI.DownloadPRI_Common;
        public string mResPath = string.Empty;
        public List<object> mAssetParams = new List<object>();
    }

    /// <summary>
    /// Value type, so List.Remove and copies compare and duplicate all three fields. Entries with
    /// the same id, type and map are treated as equal.
    /// </summary>
    public struct EntitySpawnData
    {
        public uint mEntityId;
        public ESlotType mEntityType;
        public UInt16 mMapID;
        public void Reset()
        {
            mEntityId = 0;
            mEntityType = ESlotType.Invalid;
            mMapID = 0;
        }
    }
    public class SpawnDataManager : Singleton<SpawnDataManager>
    {
        public SpawnDataManager()
        {
            mSpawnDataList= new List<SpawnData>();
        }
        /// <summary>
        /// Walks backwards so that RemoveAt does not shift entries not yet visited. The loop stops
        /// after the first removal. With [A, B, C], if C empties and is removed, A and B are not
        /// updated until the next call.
        /// </summary>
        public void UpdateSpawnData(UInt16 mapID)
        {
            for (int i = mSpawnDataList.Count - 1; i >= 0 ; i--)
            {
                if (mSpawnDataList[i].UpdateSpawn(mapID))
                {
                    if (mSpawnDataList[i].GetCount() < 1)
                    {
                        mSpawnDataList.RemoveAt(i);
                        break;
                    }
                }
            }
        }
        public void AddSpawnData(SpawnData spawnData)
        {
            mSpawnDataList.Add(spawnData);
        }
        public List<SpawnData> mSpawnDataList;
        /// <summary>
        /// Keeps only entity entries whose map equals mapID, where the default 0 keeps map-0
        /// entries, and then drops SpawnData objects left with none. For example, mapID 5 with
        /// entries on maps [5, 3] keeps [5]. Loaded assets are not destroyed here.
        /// </summary>
        public void Clear(UInt16 mapID = 0)
        {
            int cnt = mSpawnDataList.Count;
            for (int i = cnt - 1; i >= 0 ; i--)
            {
                int  entityCnt = mSpawnDataList[i].mEntitySpawnDataList.Count;
                for (int k = entityCnt - 1; k >= 0; k--)
                {
                    if (mSpawnDataList[i].mEntitySpawnDataList[k].mMapID != mapID)
                    {
                        mSpawnDataList[i].mEntitySpawnDataList.RemoveAt(k);
                    }
                }
                entityCnt = mSpawnDataList[i].mEntitySpawnDataList.Count;
                if (entityCnt == 0)
                {
                    mSpawnDataList.RemoveAt(i);
                }
            }
        }
    }
    public class SpawnData
    {
        /// <summary>
        /// A new SpawnData starts as EMPTY because that is the enum's zero value. Only READY lets
        /// UpdateSpawn proceed.
        /// </summary>
        public enum SpawnStatus
        {
           EMPTY = 0,
           LOADING,
           READY
        }

        /// <summary>
        /// Becomes 1 once FunNPCSpawn has handed out the asset object itself. Reset only destroys
        /// the asset while this is 0.
        /// </summary>
        public int                     mUseCount;
        public GameObject              mCharacterAssetSO;
        /// <summary>
        /// Request queue in arrival order. UpdateSpawn always serves index 0.
        /// </summary>
        public List<EntitySpawnData>   mEntitySpawnDataList;
        private SpawnStatus            mStatus;
        private EntitySpawnData        spawnData;
        private String                 mBoneName;
        public SpawnData()
        {
            mEntitySpawnDataList = new List<EntitySpawnData>();
            mBoneName = null;
            mUseCount = 0;
        }

        /// <summary>
        /// Drops queued entries from other maps. The asset is destroyed only if FunNPCSpawn never
        /// returned it directly. Afterwards the count is zeroed, so a later Reset with an unused
        /// asset can destroy it.
        /// </summary>
        public void Reset(UInt16 mapID)
        {
            int cnt = mEntitySpawnDataList.Count;
            for (int i = cnt - 1; i >= 0 ; i--)
            {
                if (mEntitySpawnDataList[i].mMapID != mapID)
                {
                    mEntitySpawnDataList.RemoveAt(i);
                }
            }
            if (mUseCount == 0 && mCharacterAssetSO != null)
            {
                GameObject.Destroy(mCharacterAssetSO);
                mCharacterAssetSO = null;
            }
            mUseCount = 0;
        }

        public int GetCount()
        {
            return mEntitySpawnDataList.Count;
        }
        public SpawnStatus GetSpawnStatus()
        {
            return mStatus;
        }
        /// <summary>
        /// Returns false while not READY, or when the head entry belongs to another map, which
        /// holds back the whole queue. When READY it notifies the head entity, removes it and
        /// returns true. An empty READY queue also returns true, which lets SpawnDataManager remove
        /// it.
        /// </summary>
        public bool UpdateSpawn(UInt16 mapID)
        {
            if (mStatus == SpawnStatus.READY)
            {
                if (mEntitySpawnDataList.Count > 0)
                {
                    spawnData = mEntitySpawnDataList[0];
                    if (spawnData.mMapID != mapID)
                    {
                        return false;
                    }
                    // Server entities are found by compressed index and notified only when their
                    // GetInstance() reports Empty(). The three avatar kinds call AvatarManager
                    // without an id. Cinema entities are found by entity id, and any other type is
                    // looked up as an object entity. The head is removed even when no entity is
                    // found.
                    switch (spawnData.mEntityType)
                    {
                        case ESlotType.Server:
                            {
                                CharacterEntity mCharacterEntity = Singleton<EntityManager>.GetInstance().GetEntityByCompressedIndex(spawnData.mEntityId) as CharacterEntity;
                                if (mCharacterEntity != null && mCharacterEntity.GetInstance().Empty())
                                {
                                    mCharacterEntity.OnCharacterCreated();
                                }
                            }
                            break;
                        case ESlotType.NpcAvatar:
                            {
                                Singleton<AvatarManager>.GetInstance().OnNpcSpawnComplete();
                            }
                            break;
                        case ESlotType.PetAvatar:
                            {
                                Singleton<AvatarManager>.GetInstance().OnPetSpawnComplete();
                            }
                            break;
                        case ESlotType.MountAvatar:
                            {
                                Singleton<AvatarManager>.GetInstance().OnMountSpawnComplete();
                            }
                            break;
                        case ESlotType.Cinema:
                            {
                                CCinemaEntity mCCinemaEntity = Singleton<EntityManager>.GetInstance().GetCinemaEntityByEntityID(spawnData.mEntityId);
                                if (mCCinemaEntity != null)
                                {
                                    mCCinemaEntity.OnCharacterCreated();
                                }
                            }
                            break;
                        default:
                            {
                                ObjectEntity objectEntity = Singleton<EntityManager>.GetInstance().GetObjEntityByObjEntityID(spawnData.mEntityId) as ObjectEntity;
                                if (objectEntity != null)
                                {
                                    objectEntity.OnCharacterCreated();
                                }
                            }
                            break;
                    }
                    mEntitySpawnDataList.RemoveAt(0);
                }
                return true;
            }
            return false;
        }

        public void SetSpawnStatus(SpawnStatus spnst)
        {
            mStatus = spnst;
        }

        public void AddRequestEntityUID(EntitySpawnData entitySpawnData)
        {
            mEntitySpawnDataList.Add(entitySpawnData);
        }
        /// <summary>
        /// Removes only the first entry equal in id, type and map.
        /// </summary>
        public void RemoveRequestEntityUID(EntitySpawnData entitySpawnData)
        {
            mEntitySpawnDataList.Remove(entitySpawnData);
        }
        public void ClearRequestEntityUID()
        {
            mEntitySpawnDataList.Clear();
        }

        /// <summary>
        /// Never returns null. Without a loaded asset it creates an empty GameObject in the scene;
        /// otherwise it returns a fresh clone.
        /// </summary>
        public GameObject Spawn()
        {
            if (mCharacterAssetSO == null)
            {
                return new GameObject();
            }
            GameObject gobj = GameObject.Instantiate(mCharacterAssetSO) as GameObject;
            return gobj;
        }
        /// <summary>
        /// The first call returns the template itself and sets mUseCount to 1. Later calls clone
        /// it. Two calls therefore give the original and one copy.
        /// </summary>
        public GameObject FunNPCSpawn()
        {
            if (mCharacterAssetSO == null)
            {
                return new GameObject();
            }
            if (mUseCount == 0)
            {
                mUseCount++;
                return mCharacterAssetSO;
            }
            else
            {
                GameObject gobj = GameObject.Instantiate(mCharacterAssetSO) as GameObject;

                return gobj;
            }
        }
        public String SpawBoneName
        {
            get { return mBoneName; }
            set { mBoneName = value; }
        }
    }
    /// <summary>
    /// Wraps one Unity object with a use count. CharacterSpawnManager adjusts Count, but Destroy
    /// does not read it.
    /// </summary>
    public class GameobjectRefcount
    {
        public UnityEngine.Object ResourceObj;
        public int Count;
        public bool AutoDel;
        public GameobjectRefcount()
        {
            ResourceObj = null; Count = 0; AutoDel = false;
        }

        /// <summary>
        /// 销毁
        /// </summary>
        public void Destroy()
        {
            // Destroys the held object regardless of Count, then returns the wrapper to its
            // constructed state.
            if (ResourceObj != null && ResourceObj != null)
            {
                GameObject.Destroy(ResourceObj);
            }
            ResourceObj = null;
            Count = 0;
            AutoDel = false;
        }
    }

    public class CharacterSpawnManager : Singleton<CharacterSpawnManager>
    {
        /// <summary>
        /// Creates three root objects that survive scene loads. mRoot is deactivated, so templates
        /// parented under it are inactive in the hierarchy and not rendered. The pool's node sits
        /// at the origin. ReleaseGameObject is registered with the pool's releaser and destroys any
        /// GameObject it receives.
        /// </summary>
        public CharacterSpawnManager()
        {
            mRoot = new GameObject("_CharacterSpawnManager");
            mCharacterRoot = new GameObject("_CharacterManager");
            mNpcRoot = new GameObject("_NpcManager");
            if (null != mNpcRoot)
            {
                mNpcRoot.transform.localPosition = new Vector3(0, -200, 0);
            }
            GameObject.DontDestroyOnLoad(mCharacterRoot);
            GameObject.DontDestroyOnLoad(mRoot);
            GameObject.DontDestroyOnLoad(mNpcRoot);
            mRoot.SetActive(false);
            mDelMapKey = new List<string>();
            mNPCSpawnMap = new Dictionary<string, SpawnData>();
            mPlayerBoneMap = new Dictionary<string, GameobjectRefcount>();
            mObjectList = new Dictionary<string, GameobjectRefcount>();
            mGameObjectMatList = new Dictionary<string, GameobjectRefcount>();
            GameObject gameObject = new GameObject("GameObjectPool");
            GameObject.DontDestroyOnLoad(gameObject);
            Transform trans = gameObject.transform;
            trans.position = Vector3.zero;
            trans.localScale = Vector3.one;
            trans.rotation = Quaternion.identity;
            mPoolObjectNode = trans;

            mGameObjectReleaser = new ObjectCachePool.CacheReleaser();
            mGameObjectReleaser.RegisterRelease(new ObjectCachePool.CacheReleaser.ReleaseCacheHandle(ReleaseGameObject));
            mGameObjectPool = new ObjectCachePool(mGameObjectReleaser,
                12,
                128);
        }

        /// <summary>
        /// Get游戏对象输出池GameObject 
        /// </summary>
        /// <param name="managerKey"> 缓存GameObject对应Key</param>
        /// <returns> 如果缓存池中有Object则返回，否则返回空</returns>
        public GameObject GetGameObjectFromList(string managerKey)
        {
            // A pooled object comes back detached from the pool node but still inactive, because
            // AddObjectToCache deactivated it. Callers must call SetActive(true) themselves.
            GameObject pool_obj = mGameObjectPool.TryHitCache(managerKey) as GameObject;
            if (pool_obj != null)
            {
                pool_obj.transform.parent = null;
            }
            return pool_obj;
        }
        public bool IsContainCacheGameObject(string managerKey)
        {
            return mGameObjectPool.GetCacheCount(managerKey) > 0;
        }
        /// <summary>
        /// 添加对象到缓存池
        /// </summary>
        /// <param name="key">缓存GameObject对应Key</param>
        /// <param name="obj">要缓存的GameObject</param> 
        public void AddObjectToCache(string key, GameObject obj)
        {
            // An empty key or null object is ignored without destroying anything. An object the
            // pool refuses is destroyed, so the caller must not keep using it.
            if (string.IsNullOrEmpty(key) || obj == null)
            {
                return;
            }

            // 设为非激活状态
            obj.transform.position = Vector3.zero;
            obj.SetActive(false);
            obj.transform.parent = mPoolObjectNode.transform;

            //添加到缓存池
            if (!mGameObjectPool.AddCache(key, obj))
            {
                // 添加失败则摧毁本体
                GameObject.Destroy(obj);
            }
        }

        private void ReleaseGameObject(System.Object obj)
        {
            GameObject gameObj = obj as GameObject;
            if (gameObj != null)
            {
                GameObject.Destroy(gameObj);
            }
        }
        public SpawnData CreateData()
        {
            return new SpawnData();
        }
        /// <summary>
        /// Counts one use and returns a new clone, never the stored template. An unknown name
        /// returns null. A null name makes TryGetValue throw.
        /// </summary>
        public GameObject GetPlayerBone(String boneName)
        {
            GameobjectRefcount d;
            if (mPlayerBoneMap.TryGetValue(boneName, out d) && d != null)
            {
                d.Count += 1;
                return GameObject.Instantiate(d.ResourceObj) as GameObject;
            }
            return null;
        }
        /// <summary>
        /// If the name is already registered, newBone is counted, moved under the NPC root and
        /// returned as is, and the stored template is unchanged. Otherwise newBone becomes the
        /// template, with count 1, under the inactive mRoot, and a clone placed under the NPC root
        /// is returned. Exceptions, such as one from a null name, are logged as warnings and give
        /// null.
        /// </summary>
        public GameObject AddPlayerBone(String boneName, GameObject newBone)
        {
            try
            {
                if (newBone == null)
                {
                    return null;
                }
                GameobjectRefcount gr;
                if (mPlayerBoneMap.TryGetValue(boneName, out gr))
                {
                    if (gr != null)
                    {
                        gr.Count += 1;
                    }
                    //放到npc root下
                    GameObject.DontDestroyOnLoad(newBone);
                    this.AddNpcDataToRoot(newBone);
                    return newBone;
                }
                else
                {
                    GameobjectRefcount tmpo = new GameobjectRefcount();
                    tmpo.ResourceObj = newBone; tmpo.Count = 1;
                    mPlayerBoneMap.Add(boneName, tmpo);
                    GameObject.DontDestroyOnLoad(newBone);
                    //放到mRoot下
                    this.AddSpawnGoDataToRoot(newBone);
                    GameObject retgo = GameObject.Instantiate(newBone) as GameObject;
                    //放到npcroot
                    this.AddNpcDataToRoot(retgo);
                    return retgo;
                }
            }
            catch (Exception ex)
            {
                Debug.LogWarning(ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Only lowers the count. Nothing is destroyed when it reaches zero; entries are released
        /// in Clear.
        /// </summary>
        public void CanclePlayerBone(String boneName)
        {
            GameobjectRefcount gr;
            if (mPlayerBoneMap.TryGetValue(boneName, out gr) && gr.ResourceObj != null)
            {
                gr.Count--;
            }
        }
        /// <summary>
        /// Keys are lowercased, so "Body" and "body" share one entry. If an entry exists, the
        /// GetObjMesh lookup counts one more use and returns the cached object, and newMesh is left
        /// unparented and untracked. A new entry starts at count 1 under mRoot. A non-GameObject
        /// mesh is cached but not parented, because the 'as' cast gives null.
        /// </summary>
        public UnityEngine.Object AddObjMesh(String meshName, UnityEngine.Object newMesh)
        {
            if (string.IsNullOrEmpty(meshName))
            {
                return null;
            }

            var obj = GetObjMesh(meshName.ToLower());
            if (obj != null)
            {
                return obj;
            }

            GameobjectRefcount tmpo = new GameobjectRefcount();
            tmpo.ResourceObj = newMesh; tmpo.Count = 1;
            mObjectList.Add(meshName.ToLower(), tmpo);
            GameObject.DontDestroyOnLoad(newMesh);
            this.AddSpawnGoDataToRoot(newMesh as GameObject);
            return newMesh;
        }
        /// <summary>
        /// Gets or creates the SpawnData for a name. Unlike mesh keys, these names are
        /// case-sensitive.
        /// </summary>
        public SpawnData GetNpcSpawnData(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            SpawnData data;
            if (mNPCSpawnMap.TryGetValue(name, out data))
            {
                return data;
            }
            else
            {
                data = this.CreateData();
                this.AddNpcSpawnData(name, data);
            }
            return data;
        }
        /// <summary>
        /// Returns false on a duplicate name and keeps the existing data.
        /// </summary>
        public bool AddNpcSpawnData(string name, SpawnData data)
        {
            if (mNPCSpawnMap.ContainsKey(name))
            {
                return false;
            }
            else
            {
                mNPCSpawnMap.Add(name, data);
                return true;
            }
        }
        public void CancleObjMesh(String meshName)
        {
            if (string.IsNullOrEmpty(meshName))
            {
                return;
            }

            GameobjectRefcount gr;
            if (mObjectList.TryGetValue(meshName.ToLower(), out gr) && gr.ResourceObj != null)
            {
                gr.Count--;
            }
        }
        /// <summary>
        /// Every successful lookup adds one to the count. CharacterElement's load, Instantiate and
        /// renderer calls each count separately.
        /// </summary>
        public UnityEngine.Object GetObjMesh(String meshName)
        {
            if (string.IsNullOrEmpty(meshName))
            {
                return null;
            }
            GameobjectRefcount gr;
            if (mObjectList.TryGetValue(meshName.ToLower(), out gr))
            {
                gr.Count++;
                return gr.ResourceObj;
            }
            return null;
        }
        /// <summary>
        /// Material keys are not lowercased. An empty name returns mat without caching it. An
        /// existing name returns the cached material, counted once by GetObjMaterial, and ignores
        /// mat. A null mat with a new name returns null.
        /// </summary>
        public Material AddObjMaterial(String matName, UnityEngine.Object mat)
        {
            if (string.IsNullOrEmpty(matName))
            {
                return mat as Material;
            }
            UnityEngine.Object returnObject = GetObjMaterial(matName);
            if (returnObject != null)
            {
                return returnObject as Material;
            }
            if (mat == null)
            {
                return null;
            }
            GameobjectRefcount tmpo = new GameobjectRefcount();
            tmpo.ResourceObj = mat; tmpo.Count = 1;
            mGameObjectMatList[matName] = tmpo;
            GameObject.DontDestroyOnLoad(mat);
            return mat as Material;
        }
        /// <summary>
        /// Counts the use even if the stored object is not a Material, in which case null is
        /// returned.
        /// </summary>
        public UnityEngine.Object GetObjMaterial(String matName)
        {
            if (string.IsNullOrEmpty(matName))
            {
                return null;
            }
            GameobjectRefcount gr;
            if (mGameObjectMatList.TryGetValue(matName, out gr))
            {
                gr.Count++;
                Material mat = gr.ResourceObj as Material;
                return mat;
            }
            return null;
        }
        /// <summary>
        /// CharacterElement passes the material's texture name here. A null name makes TryGetValue
        /// throw ArgumentNullException.
        /// </summary>
        public void CancleObjMaterial(String matName)
        {
            GameobjectRefcount gr;
            if (mGameObjectMatList.TryGetValue(matName, out gr) && gr.ResourceObj != null)
            {
                gr.Count--;
            }
        }
        /// <summary>
        /// Assigning transform.parent keeps the object's world position. Under the inactive mRoot
        /// the object stops being active in the hierarchy.
        /// </summary>
        public void AddSpawnGoDataToRoot(GameObject go)
        {
            if (null != go && null != mRoot)
            {
                go.transform.parent = mRoot.transform;
            }
        }
        public void AddCharacterDataToRoot(GameObject go)
        {
            if (null != go && null != mCharacterRoot)
            {
                go.transform.parent = mCharacterRoot.transform;
            }
        }
        public void AddNpcDataToRoot(GameObject go)
        {
            if (null != go && null != mNpcRoot)
            {
                go.transform.parent = mNpcRoot.transform;
            }
        }
        public void ClearAll(UInt16 mapID = 0)
        {
            Clear(mapID, true);
        }
        /// <summary>
        /// Runs four passes. NPC spawn data is Reset to mapID, and any entries left with no queue
        /// are removed. Every bone, mesh and material entry is destroyed and removed regardless of
        /// count. Keys are gathered in mDelMapKey and removed after each foreach, because changing
        /// a Dictionary while enumerating it throws InvalidOperationException.
        /// </summary>
        public void Clear(ushort mapID, bool isAll = false)
        {
            foreach (KeyValuePair<string, SpawnData> currentElementDataeElement in mNPCSpawnMap)
            {
                currentElementDataeElement.Value.Reset(mapID);
                if (currentElementDataeElement.Value.mEntitySpawnDataList.Count == 0)
                {
                    mDelMapKey.Add(currentElementDataeElement.Key);
                }
            }
            string[] arrayKeys = mDelMapKey.ToArray();
            foreach (string key in arrayKeys)
            {
                mNPCSpawnMap.Remove(key);
            }
            mDelMapKey.Clear();

            foreach (var currentElementDataeElement in mPlayerBoneMap)
            {
                currentElementDataeElement.Value.Destroy();
                mDelMapKey.Add(currentElementDataeElement.Key);
            }
            arrayKeys = mDelMapKey.ToArray();
            foreach (string key in arrayKeys)
            {
                mPlayerBoneMap.Remove(key);
            }
            mDelMapKey.Clear();


            foreach (KeyValuePair<string, GameobjectRefcount> currentElement in mObjectList)
            {
                currentElement.Value.Destroy();
                mDelMapKey.Add(currentElement.Key);
            }
            arrayKeys = mDelMapKey.ToArray();
            foreach (string key in arrayKeys)
            {
                mObjectList.Remove(key);
            }
            mDelMapKey.Clear();

            foreach (KeyValuePair<string, GameobjectRefcount> currentElement in mGameObjectMatList)
            {
                currentElement.Value.Destroy();
                mDelMapKey.Add(currentElement.Key);
            }
            arrayKeys = mDelMapKey.ToArray();
            foreach (string key in arrayKeys)
            {
                mGameObjectMatList.Remove(key);
            }
            mDelMapKey.Clear();
        }

        /// <summary>
        /// Empties only the object pool. The counted bone, mesh and material dictionaries are left
        /// alone.
        /// </summary>
        public void ClearAllCache()
        {
            mGameObjectPool.ClearAllCache();
        }

        public void PoolUpdate()
        {
            if (mGameObjectPool != null)
            {
                mGameObjectPool.Update();
            }
        }
        public GameObject GetRoot()
        {
            return mRoot;
        }
        public GameObject GetCharacterRoot()
        {
            return mCharacterRoot;
        }
        public GameObject GetNpcRoot()
        {
            return mNpcRoot;
        }
        /// <summary>
        /// Activating mRoot makes every template parented under it active in the scene.
        /// </summary>
        public void SetRootActive(bool active)
        {
            if (null == mRoot)
            {
                return;
            }
            mRoot.SetActive(active);
        }
        public void SetCharacterRootActive(bool active)
        {
            if (null == mCharacterRoot)
            {
                return;
            }
            mCharacterRoot.SetActive(active);
        }
        GameObject mRoot;
        GameObject mCharacterRoot;
        GameObject mNpcRoot;
        /// <summary>
        /// Bone templates by name. GetPlayerBone clones from these.
        /// </summary>
        Dictionary<string, GameobjectRefcount> mPlayerBoneMap;
        /// <summary>
        /// Meshes keyed by lowercased name.
        /// </summary>
        Dictionary<string, GameobjectRefcount> mObjectList;

        /// <summary>
        /// Materials keyed by exact name; CharacterElement uses texture names.
        /// </summary>
        Dictionary<string, GameobjectRefcount> mGameObjectMatList;

        Transform mPoolObjectNode = null;
        ObjectCachePool mGameObjectPool;
        ObjectCachePool.CacheReleaser mGameObjectReleaser;

        /// <summary>
        /// SpawnData per NPC name, created on demand by GetNpcSpawnData.
        /// </summary>
        Dictionary<string, SpawnData> mNPCSpawnMap;
        /// <summary>
        /// Scratch key list reused by each pass of Clear and emptied after it.
        /// </summary>
        List<string> mDelMapKey;
    }
}
