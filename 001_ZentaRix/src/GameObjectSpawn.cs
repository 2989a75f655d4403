/*
 * Loads a mesh with its material, and optionally an effect material, then instantiates the mesh
 * and puts the materials on its renderer. The loaded assets are cached through
 * CharacterSpawnManager. Load(mesh, mat, effect) first checks that cache. If nothing has to be
 * downloaded it calls Generate at once and raises LoadCompleteEvent; otherwise it queues a batch
 * download whose callback, ResourceComplete, takes loaders in order (mesh, material, effect),
 * caches them, and then calls Generate. The parameterless Load instead downloads the asset for
 * mGoBaseName and instantiates its main loader as-is. Generate clears mMaterialObj and mEffectObj,
 * so each Generate needs a fresh Load.
 */
using System.Text;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 小物件类。比如剑盾等可以挂在角色身上的物体。
/// </summary>
public class GameObjectSpawn
{
    public delegate void LoadCompleteHandle();

    /// <summary>
    /// Raised after Generate even when Generate logged an error and spawned nothing, so subscribers
    /// should null-check GetGameObjectSpawned. It is not raised when an exception is caught or a
    /// batch callback returns early.
    /// </summary>
    public event LoadCompleteHandle LoadCompleteEvent;

    public static StringBuilderEx mTempText = new StringBuilderEx(128);

    /// <summary>
    /// Only the two-argument constructor sets this; the parameterless Load resolves it to an asset
    /// path.
    /// </summary>
    private string mGoBaseName;
    private string mMeshName = string.Empty;
    private GameObject mGameObjectSpawned = null;
    private UnityEngine.Object mMaterialObj = null;
    private UnityEngine.Object mEffectObj = null;
    private string mMaterialFileName;
    private string mEffectFileName;
    /// <summary>
    /// Cursor into batch.AssetLoaderQueue used by ResourceComplete; it moves past the mesh slot
    /// only when the mesh was not cached, and past the material slot whenever a material was
    /// needed.
    /// </summary>
    private int mAssetIndex = 0;
    /// <summary>
    /// Decides in ResourceComplete whether materials get WeaponShader or ObjectShader.
    /// </summary>
    private T3GameClient.EntityType m_EntityType = T3GameClient.EntityType.Unknown;


    public GameObjectSpawn()
    {

    }

    public GameObjectSpawn(string goBaseName, string folderName)
    {
        mGoBaseName = goBaseName;
    }

    public GameObjectSpawn(T3GameClient.EntityType entityType)
    {
        m_EntityType = entityType;
    }

    /// <summary>
    /// Drops references without destroying the spawned object. It leaves mEffectObj,
    /// mEffectFileName, the entity type and the event subscribers as they are.
    /// </summary>
    public void Reset()
    {
        mGoBaseName = string.Empty;
        mMeshName = string.Empty;
        mMaterialFileName = string.Empty;
        mGameObjectSpawned = null;
        mMaterialObj = null;
    }

    /// <summary>
    /// Removes every subscriber at once, including ones added by other callers.
    /// </summary>
    public void ResetCallBack()
    {
        LoadCompleteEvent = null;
    }

    /// <summary>
    /// Activates the object as a side effect of reading it; returns null until a Generate or
    /// main-loader callback has produced one.
    /// </summary>
    public GameObject GetGameObjectSpawned()
    {
        if (mGameObjectSpawned != null)
        {
            mGameObjectSpawned.SetActive(true);
        }

        return mGameObjectSpawned;
    }

    public void SetActive(bool active)
    {
        if (mGameObjectSpawned != null)
        {
            mGameObjectSpawned.SetActive(active);
        }
    }

    /// <summary>
    /// Relies on mGoBaseName from the two-argument constructor. Completion arrives later in
    /// _onAssetLoadingComplete; exceptions are only logged.
    /// </summary>
    public void Load()
    {
        try
        {
            string _mAssetPath = T3GameClient.Singleton<T3GameClient.CharacterVersionManager>.GetInstance().GetAssetPath(mGoBaseName);
            WWWLoaderBatch _batch = BatchManager.instance.CreateBatchLoader(
                _mAssetPath,
                null,
                null,
                AssetPRI.DownloadPRI_Common);

            _batch.CmpInsertElementToBatch(_onAssetLoadingComplete);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e.ToString());
        }
    }

    /// <summary>
    /// Returns false only for an empty mesh or material name or a caught exception. A true result
    /// means either that the object was generated synchronously or that a download was queued, not
    /// that an object exists yet.
    /// </summary>
    public bool Load(string meshFile, string matFile, string effectFile = "", bool isPriorLoad = false)
    {
        try
        {
            if (string.IsNullOrEmpty(meshFile) || string.IsNullOrEmpty(matFile))
            {
                return false;
            }

            string mesh = T3GameClient.Singleton<T3GameClient.CharacterVersionManager>.GetInstance().GetAssetPath(meshFile);
            string material = T3GameClient.Singleton<T3GameClient.CharacterVersionManager>.GetInstance().GetAssetPath(matFile);

            UnityEngine.Object meshObj = T3GameClient.Singleton<T3GameClient.CharacterSpawnManager>.GetInstance().GetObjMesh(meshFile);
            UnityEngine.Object materialObj = T3GameClient.Singleton<T3GameClient.CharacterSpawnManager>.GetInstance().GetObjMaterial(matFile);

            // The cached material is copied so that each spawned object owns its own material
            // instance.
            if (materialObj != null)
            {
                mMaterialObj = UnityEngine.Object.Instantiate(materialObj);
            }

            string mAssetFolder = string.Empty;
            List<string> addAssetFileList = new List<string>();
            // A non-empty mAssetFolder is the only signal later in this method that a batch
            // download is needed.
            if (meshObj == null || mMaterialObj == null)
            {
                mAssetFolder = mesh;
            }

            mMeshName = meshFile;

            // mMaterialFileName is set only on this path, and ResourceComplete uses it as the
            // cache key.
            if (mMaterialObj == null)
            {
                addAssetFileList.Add(material);
                mMaterialFileName = matFile;
            }

            // Any effect file forces the download path, because mAssetFolder is set even when the
            // effect material is already cached.
            if (string.IsNullOrEmpty(effectFile) == false)
            {
                mAssetFolder = mesh;

                string effectMat = T3GameClient.Singleton<T3GameClient.CharacterVersionManager>.GetInstance().GetAssetPath(effectFile);
                materialObj = T3GameClient.Singleton<T3GameClient.CharacterSpawnManager>.GetInstance().GetObjMaterial(effectFile);

                // Destroys the effect instance left by an earlier Load before replacing it.
                if (mEffectObj != null)
                {
                    UnityEngine.Object.Destroy(mEffectObj);
                    mEffectObj = null;
                }

                if (materialObj != null)
                {
                    mEffectObj = UnityEngine.Object.Instantiate(materialObj);

                }

                if (mEffectObj == null)
                {
                    addAssetFileList.Add(effectMat);
                }
            }

            mEffectFileName = effectFile;

            // Example: with mesh and material both cached and no effect, Generate runs and the
            // event fires before this returns true.
            if (string.IsNullOrEmpty(mAssetFolder))
            {
                Generate();

                if (LoadCompleteEvent != null)
                {
                    this.LoadCompleteEvent();
                }

                return true;
            }

            // The mesh path is the batch's main asset, and the material path then the effect path
            // follow in that list order; ResourceComplete reads the queue assuming that order.
            WWWLoaderBatch _batch = BatchManager.instance.CreateBatchLoader(mAssetFolder, addAssetFileList, null, AssetPRI.DownloadPRI_Common);
            _batch.CmpInsertElementToBatch(ResourceComplete);

            return true;
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e.ToString());
            return false;
        }
    }

    /// <summary>
    /// Needs the mesh in the cache and mMaterialObj set. With an effect, mMaterialObj is expected
    /// to be a Texture, which is placed into the effect material's _MainTex. Without one,
    /// mMaterialObj is used directly as the Material.
    /// </summary>
    public void Generate()
    {
        try
        {
            UnityEngine.Object meshObj = T3GameClient.Singleton<T3GameClient.CharacterSpawnManager>.GetInstance().GetObjMesh(mMeshName);
            if (meshObj == null || mMaterialObj == null)
            {
                Common.DebugLog.LogError("mMeshObj == null || mMaterialObj == null");
                return;
            }

            mGameObjectSpawned = UnityEngine.Object.Instantiate(meshObj) as GameObject;
            if (mGameObjectSpawned == null)
            {
                Common.DebugLog.LogError("mGameObjectSpawned == null");
                return;
            }

            // A renderer on the root wins; otherwise the first SkinnedMeshRenderer among the
            // children receives the material.
            if (mGameObjectSpawned.renderer != null)
            {
                if (mEffectObj != null)
                {
                    mGameObjectSpawned.renderer.sharedMaterial = mEffectObj as Material;
                    mGameObjectSpawned.renderer.sharedMaterial.SetTexture("_MainTex", mMaterialObj as Texture);
                }
                else
                {
                    mGameObjectSpawned.renderer.sharedMaterial = mMaterialObj as Material;
                }
            }
            else
            {
                SkinnedMeshRenderer _sm = mGameObjectSpawned.GetComponentInChildren<SkinnedMeshRenderer>();
                if (mEffectObj != null)
                {
                    _sm.sharedMaterial = mEffectObj as Material;
                    _sm.sharedMaterial.SetTexture("_MainTex", mMaterialObj as Texture);
                }
                else if (_sm != null)
                {
                    _sm.sharedMaterial = mMaterialObj as Material;
                }
            }

            // The instances now belong to the renderer; clearing the fields means a repeat
            // Generate logs an error instead of reusing them.
            mMaterialObj = null;
            mEffectObj = null;
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e.ToString());
        }
    }

    public void ResourceComplete(WWWLoaderBatch batch)
    {
        try
        {
            // Returns without Generate or the event when the batch is incomplete or empty.
            if (batch.AssetLoaderQueue == null || batch.AssetLoaderQueue.Count < 1 || batch.IsBatchLoadCompleted == false)
            {
                UnityEngine.Debug.LogError(string.Format("Resource Found Error"));
                return;
            }

            mAssetIndex = 0;

            // The cache is tried first; only a miss consumes queue slot 0 and stores the result
            // through AddObjMesh.
            UnityEngine.Object meshObj = T3GameClient.Singleton<T3GameClient.CharacterSpawnManager>.GetInstance().GetObjMesh(mMeshName);
            if (meshObj == null)
            {
                Loader loader = batch.AssetLoaderQueue[mAssetIndex];
                if (loader != null)
                {
                    meshObj = T3GameClient.Singleton<T3GameClient.CharacterSpawnManager>.GetInstance().AddObjMesh(mMeshName, loader.Instantiate());
                }

                if (meshObj == null)
                {
                    Common.DebugLog.LogError("Res Load Faild! FileName: " + mMeshName);
                }

                mAssetIndex++;
            }

            if (mMaterialObj == null)
            {
                UnityEngine.Object materialObj = T3GameClient.Singleton<T3GameClient.CharacterSpawnManager>.GetInstance().GetObjMaterial(mMaterialFileName);
                if (materialObj == null && mAssetIndex < batch.AssetLoaderQueue.Count)
                {
                    Loader loader = batch.AssetLoaderQueue[mAssetIndex];
                    if (loader != null)
                    {
                        materialObj = loader.Load();
                    }

                    if (materialObj == null)
                    {
                        Common.DebugLog.LogError("Res Load Faild! FileName: " + mMaterialFileName);
                    }

                    if (materialObj != null)
                    {
                        // A loaded Material is copied, given the shader for the entity type, and
                        // cached. Any other asset is treated as a texture: without an effect it is
                        // wrapped in a new Material, and with an effect it stays a texture for
                        // Generate to feed into _MainTex.
                        if (materialObj.GetType() == typeof(Material))
                        {
                            materialObj = loader.Instantiate() as Material;
                            if (m_EntityType == T3GameClient.EntityType.Weapon)
                            {
                                (materialObj as Material).shader = T3GameClient.UserController.WeaponShader;
                            }
                            else
                            {
                                (materialObj as Material).shader = T3GameClient.UserController.ObjectShader;
                            }
                            materialObj = T3GameClient.Singleton<T3GameClient.CharacterSpawnManager>.GetInstance().AddObjMaterial(mMaterialFileName, materialObj as Material);
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(mEffectFileName) == true)
                            {
                                Material mte = null;
                                if (m_EntityType == T3GameClient.EntityType.Weapon)
                                {
                                    mte = new Material(T3GameClient.UserController.WeaponShader);
                                }
                                else
                                {
                                    mte = new Material(T3GameClient.UserController.ObjectShader);
                                }

                                mte.mainTexture = materialObj as Texture2D;
                                materialObj = mte;
                            }
                        }
                    }
                }

                if (materialObj != null)
                {
                    mMaterialObj = UnityEngine.Object.Instantiate(materialObj);
                }
                // Advances past the material slot even when the cache satisfied the lookup.
                mAssetIndex++;
            }

            // A loader in the queue overrides the cached effect material; the loaded copy gets
            // StreamEffectShader before it is cached.
            if (string.IsNullOrEmpty(mEffectFileName) == false && mEffectObj == null)
            {
                Material tempMat = T3GameClient.Singleton<T3GameClient.CharacterSpawnManager>.GetInstance().GetObjMaterial(mEffectFileName) as Material;
                if (mAssetIndex < batch.AssetLoaderQueue.Count)
                {
                    Loader _loader = batch.AssetLoaderQueue[mAssetIndex];
                    if (_loader != null)
                    {
                        tempMat = _loader.Instantiate() as Material;
                    }

                    if (tempMat != null)
                    {
                        tempMat.shader = T3GameClient.UserController.StreamEffectShader;
                        tempMat = T3GameClient.Singleton<T3GameClient.CharacterSpawnManager>.GetInstance().AddObjMaterial(mEffectFileName, tempMat);
                    }
                    else
                    {
                        Common.DebugLog.LogError("Res Load Faild! FileName: " + mEffectFileName);
                    }
                }

                if (tempMat != null)
                {
                    mEffectObj = UnityEngine.Object.Instantiate(tempMat);
                }
            }

            // Runs even if earlier steps only logged load failures, so Generate's own null checks
            // decide the outcome.
            Generate();
            if (LoadCompleteEvent != null)
            {
                LoadCompleteEvent();
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e.ToString());
        }
    }

    /// <summary>
    /// Uses only the batch's main loader, so no material assignment happens on this path. The event
    /// fires only when the batch is complete and that loader exists.
    /// </summary>
    private void _onAssetLoadingComplete(WWWLoaderBatch batch)
    {
        try
        {
            if (batch != null && batch.IsBatchLoadCompleted)
            {
                Loader loader = batch.MainLoader;
                if (loader == null)
                {
                    Common.DebugLog.LogError("Resources Load Error! BatchName: " );
                    return;
                }
                mGameObjectSpawned = loader.Instantiate() as GameObject;
                if (LoadCompleteEvent != null)
                {
                    LoadCompleteEvent();
                }
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e.ToString());
        }
    }

}
