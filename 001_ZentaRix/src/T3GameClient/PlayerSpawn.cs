/*
 * Builds a player character from separately loaded parts: a shared skeleton, body and hair meshes
 * with their materials, base animations and a character light. CreateWithConfig and ChangeElement
 * look up each asset in the CharacterSpawnManager caches. Cached assets are applied at once, and
 * the rest are queued as BatchResInfo entries in one batch loader held in PlayerSpawnBatch. When
 * the batch finishes, AssetLoadingComplete calls LoadAsset, which runs LoadThisAsset to walk the
 * loaders alongside those entries, fill the caches, mark the spawn READY and raise the load and
 * part-change events; ClearBatch then releases the batch. Generate merges the configured parts
 * onto the skeleton by bone index, or returns a bare placeholder when hidden or when loading
 * failed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace T3GameClient
{
    /// <summary>
    /// Entries queued by this class keep mAssetParams in a fixed order: [0] the AssetType, [1]
    /// mDataseID, [2] the cache key name, then for mesh and texture entries [3] the part name, and
    /// for textures optionally [4] to [6] the R, G and B mask colors; LoadThisAsset reads them by
    /// these positions.
    /// </summary>
    public class PlayerSpawn : CharacterSpawn
    {
        /// <summary>
        /// Drops any batch left from earlier use, so the completion handler of an older batch is
        /// detached before new loading starts.
        /// </summary>
        protected override void InitCommon()
        {
            base.InitCommon();

            ClearBatch();
        }

        /// <summary>
        /// Detaching the batch here means AssetLoadingComplete is no longer called for it, so its
        /// assets are not applied to this spawn.
        /// </summary>
        public override void BreakAssetCallBack()
        {
            ClearBatch();
        }

        public override void Build(BellaZo.EntitySheet sheet)
        {
            base.Build(sheet);
        }

        /// <summary>
        /// Maps a one-letter role code, as stored in mRole by Init, to the role enum; for example
        /// "m" gives MiaoYin. Any other code, including an empty or null string, falls to the
        /// default case and gives QiXia.
        /// </summary>
        public static Common.ERole FromRolenameToRoleEnum(string role)
        {
            switch (role)
            {
                case "t":
                    return Common.ERole.TianMen;
                case "b":
                    return Common.ERole.BaiCao;
                case "m":
                    return Common.ERole.MiaoYin;
                case "l":
                    return Common.ERole.LingYun;
                case "d":
                    return Common.ERole.DianCang;
                default:
                    return Common.ERole.QiXia;
            }
        }

        public override GameObject Generate(bool isHide)
        {
            // The real model is built only when visible and not failed; otherwise, for hidden
            // spawns or after CreateNoConfig set mIsLoadFailed, a new empty object replaces
            // mCharacterAssetSO as a placeholder with an empty renderer and a collider.
            if (!isHide && !mIsLoadFailed)
            {
                return Generate(mCharacterAssetSO);
            }
            else
            {
                mCharacterAssetSO = new GameObject();
                if (mCharacterAssetSO == null)
                {
                    return null;
                }
                mCharacterAssetSO.AddComponent<SkinnedMeshRenderer>();
                CharacterController baseCharac = mCharacterAssetSO.AddComponent<CharacterController>();
                if (baseCharac != null)
                {
                    // With the CharacterController's default height of 2, a center at y = 1 makes
                    // the capsule span y = 0 to 2, so its bottom sits at the object's origin.
                    baseCharac.center = new Vector3(0, 1, 0);
                    baseCharac.radius = 0.5f;
                }

                return mCharacterAssetSO;
            }
        }

        /// <summary>
        /// Merges each configured part onto the skeleton under root by building or reusing a child
        /// object per part, giving it the part's mesh, its materials and the bones picked from the
        /// root's hierarchy. Returns root, or null when root is null or any step throws.
        /// </summary>
        public override GameObject Generate(GameObject root)
        {
            try
            {
                if (root == null)
                {
                    return null;
                }

                // Reset.
                mTmpBones.Clear();
                mTmpCombineInstances.Clear();
                mTmpMaterials.Clear();

                // Initialize.
                if (mAllBones == null)
                {
                    // Filled only while null, so the bone list comes from the first root seen and
                    // later calls index into that same hierarchy; the order is the one
                    // GetComponentsInChildren returns, with root first.
                    mAllBones = root.GetComponentsInChildren<Transform>();
                }


                SkinnedMeshRenderer originalMesh = root.GetComponent<SkinnedMeshRenderer>();
                if (originalMesh != null)
                {
                    // The root's own renderer is hidden so that only the per-part renderers set up
                    // below draw.
                    originalMesh.enabled = false;
                }

                // Parts are visited in mPartName order up to mMaxPart; a part missing from
                // mCurrentConfiguration, or lacking a renderer or bone list, is skipped and keeps
                // whatever child object it already had.
                for (int i = 0; i < mMaxPart; i++)
                {


                    CharacterElement element = null;
                    if (mCurrentConfiguration.TryGetValue(mPartName[i], out element) == false)
                    {
                        continue;
                    }

                    if (element == null)
                    {
                        continue;
                    }

                    SkinnedMeshRenderer skinned = element.GetSkinnedMeshRenderer();

                    if (skinned == null || skinned.renderer == null)
                    {
                        continue;
                    }

                    Material mat = element.GetMaterial();
                    // The element's material is assigned first so the materials array copied next
                    // carries it in slot 0.
                    skinned.renderer.material = mat;

                    mTmpMaterials.Clear();
                    mTmpMaterials.AddRange(skinned.renderer.materials);

                    string[] boneNames = element.GetBoneNames();
                    if (boneNames == null)
                    {
                        continue;
                    }

                    mTmpBones.Clear();
                    foreach (string boneName in boneNames)
                    {
                        // Bone names are decimal index strings into mAllBones: with 40 bones, "0"
                        // and "12" pick mAllBones[0] and mAllBones[12], while "45" is logged and
                        // skipped. A string that is not a number makes Convert.ToInt32 throw,
                        // which the catch below turns into a null result.
                        int index = System.Convert.ToInt32(boneName);

                        if (index >= mAllBones.Length)
                        {
                            Debug.LogWarning("bone index out of bound " + index + "," + mAllBones.Length);
                            continue;
                        }

                        mTmpBones.Add(mAllBones[index]);
                    }

                    int childrenCount = root.transform.childCount;
                    GameObject curGo = null;
                    // Reuses a direct child named after the part if there is one, so repeated
                    // calls update the same object instead of adding duplicates; deeper
                    // descendants are not searched.
                    for (int j = 0; j < childrenCount; ++j)
                    {
                        Transform child = root.transform.GetChild(j);
                        if (child.name == mPartName[i])
                        {
                            curGo = child.gameObject;
                            break;
                        }
                    }

                    if (curGo == null)
                    {
                        curGo = new GameObject(mPartName[i]);
                        curGo.transform.parent = root.transform;
                    }

                    SkinnedMeshRenderer skinMesh = curGo.GetComponent<SkinnedMeshRenderer>();
                    if (skinMesh == null)
                    {
                        skinMesh = curGo.AddComponent<SkinnedMeshRenderer>();
                    }

                    // Per-part renderers neither cast nor receive shadows and blend at most two
                    // bones per vertex.
                    skinMesh.receiveShadows = false;
                    skinMesh.castShadows = false;
                    skinMesh.quality = SkinQuality.Bone2;

                    if (skinMesh.sharedMesh == null)
                    {
                        skinMesh.sharedMesh = new Mesh();
                    }
                    skinMesh.sharedMesh = skinned.sharedMesh;
                    // SkinnedMeshRenderer matches bones by their position in this array, so it
                    // follows the order of boneNames.
                    skinMesh.bones = mTmpBones.ToArray();
                    skinMesh.materials = mTmpMaterials.ToArray();
                }

                return root;
            }
            catch (System.Exception e)
            {
                // Any failure, such as a non-numeric bone name, is logged and the call returns
                // null; parts handled before the failure keep their changes.
                Debug.LogWarning(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Swaps one part to a new mesh and at most one material, using a new batch for whatever is
        /// not cached. When everything is cached it applies it and raises ChangeAssetEvent at once;
        /// otherwise the event waits for LoadThisAsset.
        /// </summary>
        public override void ChangeElement(string partName, string partNameAsset, string[] materialAsset, uint colorStyle)
        {
            //if the playerconfig special player element asset is not valid,we use defualt asset file path to reset them
            if (!CheckAssetValid(partNameAsset, materialAsset))
            {
                // Only body and hair have defaults here; other part names keep the asset names
                // they were given even when the check fails.
                DefaultResource.DefaultPlayerAsset defaultPlayer = xyjClient.GetDefaultPlayerReSource(mERole);
                if (defaultPlayer != null)
                {
                    if (partName == "body")
                    {
                        partNameAsset = defaultPlayer.DefaultBody.DefaultMesh;
                        materialAsset = defaultPlayer.DefaultBody.DefaultMat.ToArray();
                    }
                    else if (partName == "hair")
                    {
                        partNameAsset = defaultPlayer.DefaultHair.DefaultMesh;
                        materialAsset = defaultPlayer.DefaultHair.DefaultMat.ToArray();
                    }
                }
            }

            // Slot 0, which the loading-screen code in CreateWithConfig treats as the main player,
            // gets immediate priority on each entry and every other slot gets high; the batch
            // itself is created below with common priority.
            AssetPRI curPri = mSlotID == 0 ? AssetPRI.DownloadPRI_Immediately : AssetPRI.DownloadPRI_High;

            string meshResPath;
            string textureResPath;
            string meshAssetName = ClientCommon.GetAssetFileNameForWildcard(partNameAsset, mRole, mSex);

            // This logs the error and releases the old batch before a new one is created.
            if (PlayerSpawnBatch != null)
            {
                Debug.LogError("Spawn batch create error...mark two ");
                ClearBatch();
            }
            List<object> resList = new List<object>();

            //lock asset mesh
            UnityEngine.Object objMesh = Singleton<CharacterSpawnManager>.GetInstance().GetObjMesh(meshAssetName);
            // A cached mesh is applied now through LoadMesh; only a missing one is queued.
            if (objMesh == null)
            {
                meshResPath = CharacterVersionManager.GetInstance().GetAssetPath(meshAssetName);
                if (string.IsNullOrEmpty(meshResPath))
                {
                    Debug.LogError(meshAssetName + "没有找到!!");
                    // Falls back to the part's default mesh; if that path is empty too, the method
                    // returns with nothing queued and no event raised.
                    meshResPath = CharacterVersionManager.GetInstance().GetAssetPath(GetDefaultAsset(partName, true));
                }

                if (string.IsNullOrEmpty(meshResPath))
                {
                    return;
                }

                BatchResInfo meshRes = new BatchResInfo();
                meshRes.mResPath = meshResPath;
                meshRes.mAssetPRI = curPri;
                meshRes.mAssetParams.Add(AssetType.MeshAsset);  //assets type
                meshRes.mAssetParams.Add(mDataseID);
                meshRes.mAssetParams.Add(meshAssetName);        //asset name
                meshRes.mAssetParams.Add(partName);
                resList.Add(meshRes);
            }
            else
            {
                LoadMesh(partName, meshAssetName);
            }

            if (materialAsset != null)
            {
                Material obj = null;
                int partCount = materialAsset.Length;
                // At most one material is handled: a list of three names gives partCount 1 and
                // only index 0 is read; an empty list gives 0 and the loop does nothing.
                partCount = Mathf.Min(partCount, 1);
                for (int k = 0; k < partCount; ++k)
                {
                    if (string.IsNullOrEmpty(materialAsset[k]))
                    {
                        continue;
                    }

                    string textureAssetName = ClientCommon.GetAssetFileNameForWildcard(materialAsset[k], mRole, mSex);
                    obj = Singleton<CharacterSpawnManager>.GetInstance().GetObjMaterial(textureAssetName) as Material;
                    if (obj == null)
                    {
                        textureResPath = CharacterVersionManager.GetInstance().GetAssetPath(textureAssetName);
                        if (string.IsNullOrEmpty(textureResPath))
                        {
                            Debug.LogError(textureAssetName + "没有找到!!");
                            textureResPath = CharacterVersionManager.GetInstance().GetAssetPath(GetDefaultAsset(partName, false));
                        }

                        if (string.IsNullOrEmpty(textureResPath))
                        {
                            // A missing texture with no default path ends the call here, and a
                            // mesh entry already added to the local resList is dropped with it.
                            return;
                        }

                        BatchResInfo textureRes = new BatchResInfo();
                        textureRes.mResPath = textureResPath;
                        textureRes.mAssetPRI = curPri;
                        textureRes.mAssetParams.Add(AssetType.TextureAsset);
                        textureRes.mAssetParams.Add(mDataseID);
                        textureRes.mAssetParams.Add(textureAssetName);
                        textureRes.mAssetParams.Add(partName);

                        // A colorStyle of 0 means no recolor; for a queued texture the three
                        // channel colors ride along as params 4 to 6 and LoadThisAsset applies
                        // them after the material loads.
                        if (colorStyle != 0)
                        {
                            Common.ERole role = FromRolenameToRoleEnum(mRole);
                            ColorConfInfo colorInfo = Singleton<CreatePlayerManager>.GetInstance().GetColorInfo(colorStyle);
                            if (colorInfo != null)
                            {
                                textureRes.mAssetParams.Add(colorInfo.m_RChannelColor);
                                textureRes.mAssetParams.Add(colorInfo.m_GChannelColor);
                                textureRes.mAssetParams.Add(colorInfo.m_BChannelColor);
                            }
                        }
                        resList.Add(textureRes);
                    }
                    else
                    {
                        // A cached material is recolored right away on the material that
                        // LoadMaterial returns.
                        Material matUsed = LoadMaterial(partName, obj);
                        if (colorStyle != 0)
                        {
                            Common.ERole role = FromRolenameToRoleEnum(mRole);
                            ColorConfInfo colorInfo = Singleton<CreatePlayerManager>.GetInstance().GetColorInfo(colorStyle);
                            if (colorInfo != null)
                            {
                                ChangeMatColor(matUsed, colorInfo.m_RChannelColor, 0);
                                ChangeMatColor(matUsed, colorInfo.m_GChannelColor, 1);
                                ChangeMatColor(matUsed, colorInfo.m_BChannelColor, 2);
                            }
                        }
                    }
                }
            }

            // Nothing to download because every asset came from the caches, so the part change is
            // announced now.
            if (resList.Count < 1)
            {
                ChangeAssetEvent(partName);
                return;
            }

            // Create batch loader
            List<string> kNodeList = new List<string>();
            // The path list is built in resList order, so loader i and batchParams[i] describe the
            // same asset, which LoadThisAsset relies on.
            for (int k = 0; k < resList.Count; ++k)
            {
                BatchResInfo kInfo = resList[k] as BatchResInfo;
                if (kInfo != null)
                {
                    kNodeList.Add(kInfo.mResPath);
                }
            }

            // The handler passed here is the one ClearBatch later removes from
            // mBatchCompleteEvent.
            PlayerSpawnBatch = BatchManager.instance.CreateBatchLoader(null, kNodeList, resList, AssetPRI.DownloadPRI_Common);
            PlayerSpawnBatch.CmpInsertElementToBatch(new WWWLoaderBatch.BatchComplete(AssetLoadingComplete));
        }

        /// <summary>
        /// Sets one shader mask color by channel index: 0 sets _MaskColorR, 1 sets _MaskColorG, and
        /// any other index, such as 3 or a negative one, sets _MaskColorB. Returns false only for a
        /// null material.
        /// </summary>
        public override bool ChangeMatColor(Material mat, Color color, int index)
        {
            if (mat == null)
            {
                return false;
            }

            if (index == 0)
            {
                mat.SetColor("_MaskColorR", color);
            }
            else if (index == 1)
            {
                mat.SetColor("_MaskColorG", color);
            }
            else
            {
                mat.SetColor("_MaskColorB", color);
            }

            return true;
        }

        /// <summary>
        /// Applies colors by position, so element 0 goes to R, 1 to G and 2 to B; a fourth element
        /// would also go to B and overwrite the third. Returns false for a null array or material,
        /// and true otherwise, also for an empty array.
        /// </summary>
        public override bool ChangeMatColor(Material mat, BellaZo.DfnRGBA[] rgbas)
        {
            if (rgbas == null || mat == null)
            {
                return false;
            }

            for (int i = 0; i < rgbas.Length; ++i)
            {
                ChangeMatColor(mat, GetColorForDfnRGB(rgbas[i]), i);
            }

            return true;
        }

        /// <summary>
        /// Each channel goes through Convert.ToByte, which throws when the value falls outside 0 to
        /// 255; the Color32 result converts to Color by dividing by 255, so 255 becomes 1.0 and 51
        /// becomes 0.2.
        /// </summary>
        private Color GetColorForDfnRGB(BellaZo.DfnRGBA rgba)
        {
            byte r = System.Convert.ToByte(rgba.ColorR);
            byte g = System.Convert.ToByte(rgba.ColorG);
            byte b = System.Convert.ToByte(rgba.ColorB);
            byte a = System.Convert.ToByte(rgba.ColorA);

            return new Color32(r, g, b, a);
        }

        /// <summary>
        /// Stores a new CharacterElement for the part, applies a cached mesh or material at once
        /// and appends the missing mesh and at most one texture to the caller's resList. Returns
        /// false when resList is null or no path, default included, is found; entries already
        /// appended stay in resList.
        /// </summary>
        protected override bool LoadElement(string partName, string partNameAsset, string[] materialAsset, uint colorStyle, ref List<object> resList, uint dataseID)
        {
            // Unlike ChangeElement, slots other than 0 get common rather than high priority here.
            AssetPRI curPri = mSlotID == 0 ? AssetPRI.DownloadPRI_Immediately : AssetPRI.DownloadPRI_Common;

            if (resList == null)
            {
                return false;
            }

            CharacterElement element = new CharacterElement();
            // The new element replaces any earlier one stored under this part name before anything
            // is loaded.
            mCurrentConfiguration[partName] = element;

            string meshResPath;
            string textureResPath;
            string meshAssetName = ClientCommon.GetAssetFileNameForWildcard(partNameAsset, mRole, mSex);

            UnityEngine.Object objMesh = Singleton<CharacterSpawnManager>.GetInstance().GetObjMesh(meshAssetName);
            if (objMesh == null)
            {
                // Asset mesh.
                meshResPath = CharacterVersionManager.GetInstance().GetAssetPath(meshAssetName);
                if (string.IsNullOrEmpty(meshResPath))
                {
                    // Without a path for the requested mesh, the part's default mesh is tried, and
                    // the whole element fails if that is missing too.
                    meshResPath = CharacterVersionManager.GetInstance().GetAssetPath(GetDefaultAsset(partName, true));
                    if (string.IsNullOrEmpty(meshResPath))
                    {
                        return false;
                    }
                }

                BatchResInfo meshRes = new BatchResInfo();
                meshRes.mResPath = meshResPath;
                meshRes.mAssetPRI = curPri;
                meshRes.mAssetParams.Add(AssetType.MeshAsset);
                meshRes.mAssetParams.Add(mDataseID);
                meshRes.mAssetParams.Add(meshAssetName);
                meshRes.mAssetParams.Add(partName);
                resList.Add(meshRes);
            }
            else
            {
                LoadMesh(partName, meshAssetName);
            }

            if (materialAsset != null)
            {
                Material obj = null;

                // Currently can only handle few parts...
                int partCount = materialAsset.Length;
                partCount = Mathf.Min(partCount, 1);

                for (int k = 0; k < partCount; ++k)
                {
                    if (string.IsNullOrEmpty(materialAsset[k]))
                    {
                        continue;
                    }

                    string textureAssetName = ClientCommon.GetAssetFileNameForWildcard(materialAsset[k], mRole, mSex);
                    obj = Singleton<CharacterSpawnManager>.GetInstance().GetObjMaterial(textureAssetName) as Material;
                    if (obj == null)
                    {
                        // Asset texture.
                        textureResPath = CharacterVersionManager.GetInstance().GetAssetPath(textureAssetName);
                        if (string.IsNullOrEmpty(textureResPath))
                        {
                            // A missing texture falls back to the part's default material name
                            // before giving up.
                            textureResPath = CharacterVersionManager.GetInstance().GetAssetPath(GetDefaultAsset(partName, false));
                        }

                        if (string.IsNullOrEmpty(textureResPath))
                        {
                            return false;
                        }

                        BatchResInfo textureRes = new BatchResInfo();
                        textureRes.mResPath = textureResPath;
                        textureRes.mAssetPRI = curPri;
                        textureRes.mAssetParams.Add(AssetType.TextureAsset);//资源类型 2
                        textureRes.mAssetParams.Add(mDataseID);
                        textureRes.mAssetParams.Add(textureAssetName);
                        textureRes.mAssetParams.Add(partName);

                        //the body and hair need not use the split ,then we need to set the asset color here
                        if (colorStyle != 0)
                        {
                            Common.ERole role = FromRolenameToRoleEnum(mRole);
                            ColorConfInfo colorInfo = Singleton<CreatePlayerManager>.GetInstance().GetColorInfo(colorStyle);
                            if (colorInfo != null)
                            {
                                textureRes.mAssetParams.Add(colorInfo.m_RChannelColor);
                                textureRes.mAssetParams.Add(colorInfo.m_GChannelColor);
                                textureRes.mAssetParams.Add(colorInfo.m_BChannelColor);
                            }
                        }

                        resList.Add(textureRes);
                    }
                    else
                    {
                        Material matUsed = LoadMaterial(partName, obj);
                        if (colorStyle != 0)
                        {
                            Common.ERole role = FromRolenameToRoleEnum(mRole);
                            ColorConfInfo colorInfo = Singleton<CreatePlayerManager>.GetInstance().GetColorInfo(colorStyle);
                            if (colorInfo != null)
                            {
                                ChangeMatColor(matUsed, colorInfo.m_RChannelColor, 0);
                                ChangeMatColor(matUsed, colorInfo.m_GChannelColor, 1);
                                ChangeMatColor(matUsed, colorInfo.m_BChannelColor, 2);
                            }

                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Replaces one default animation state; indices at or beyond the array length are ignored.
        /// </summary>
        public void ChangeDefaultAnim(int index, Common.TAnimStateStateId anim)
        {
            if (mDefaultAnimState.Length > index)
            {
                mDefaultAnimState[index] = anim;
            }
        }

        /// <summary>
        /// Falls back to the no-asset state: destroys any loaded skeleton object, sets
        /// mIsLoadFailed so Generate(bool) returns the placeholder, marks READY and raises the
        /// load-complete event. When CallLoadCompleteEvent returns false, the entity's id, server
        /// slot type and current map are queued on CharacterSpawnManagerEx instead.
        /// </summary>
        public override void CreateNoConfig()
        {
            if (mCharacterAssetSO)
            {
                GameObject.Destroy(mCharacterAssetSO);
                mCharacterAssetSO = null;
            }
            mIsLoadFailed = true;
            mStatus = SpawnData.SpawnStatus.READY;
            if (!CallLoadCompleteEvent(0))
            {
                EntitySpawnData spawnData;
                spawnData.mEntityId = mDataseID;
                spawnData.mEntityType = ESlotType.Server;
                spawnData.mMapID = Singleton<GameClient>.GetInstance().MapID;
                Singleton<CharacterSpawnManagerEx>.GetInstance().AddPlayerSpawnData(spawnData);
            }
        }

        /// <summary>
        /// Picks the default name for body, face or hair, using the name with the "_1" suffix for
        /// the material and the bare one for the mesh, then expands it with the role and sex codes.
        /// Any other part name leaves an empty name before expansion.
        /// </summary>
        private string GetDefaultAsset(string partName, bool isMesh)
        {
            string assetName = string.Empty;
            if (isMesh)
            {
                if (partName == "body")
                {
                    assetName = "**_000_B";
                }
                else if (partName == "face")
                {
                    assetName = "**_100_F";
                }
                else if (partName == "hair")
                {
                    assetName = "**_101_H";
                }
            }
            else
            {
                if (partName == "body")
                {
                    assetName = "**_000_B_1";
                }
                else if (partName == "face")
                {
                    assetName = "**_100_F_1";
                }
                else if (partName == "hair")
                {
                    assetName = "**_101_H_1";
                }
            }

            return ClientCommon.GetAssetFileNameForWildcard(assetName, mRole, mSex);
        }

        /// <summary>
        /// Stores sex and role as the short codes that are formatted into every asset name, and
        /// keeps the role enum for looking up default resources.
        /// </summary>
        public override void Init(Common.ESex sex, Common.ERole role)
        {
            mSex = ClientCommon.FromSexEnumToSexSimpleName(sex);
            mRole = ClientCommon.FromRoleEnumToRoleSimpleName(role);

            mERole = role;
        }

        /// <summary>
        /// Returns false only when a path resolves for the mesh or the first material and
        /// WWWLoaderManager.CheckResource rejects it. Empty input, or names with no known path,
        /// count as valid, so callers keep the requested assets.
        /// </summary>
        protected override bool CheckAssetValid(string partNameAsset, string[] materialAsset)
        {
            if (string.IsNullOrEmpty(partNameAsset) || materialAsset == null || materialAsset.Length < 1)
            {
                return true;
            }

            string meshResPath;
            string textureResPath;

            string meshAssetName = GetAssetFileName(partNameAsset, mRole, mSex);
            meshResPath = CharacterVersionManager.GetInstance().GetAssetPath(meshAssetName);
            if (!string.IsNullOrEmpty(meshResPath))
            {
                if (!WWWLoaderManager.CheckResource(meshResPath))
                {
                    return false;
                }
            }

            if (materialAsset == null)
            {
                return false;
            }

            int partCount = materialAsset.Length;
            // The same one-material cap as in LoadElement, so only the material that would be
            // loaded is checked.
            partCount = Mathf.Min(partCount, 1);
            for (int j = 0; j < partCount; ++j)
            {
                if (string.IsNullOrEmpty(materialAsset[j]))
                {
                    continue;
                }

                string texAssetName = GetAssetFileName(@materialAsset[j], mRole, mSex);
                textureResPath = CharacterVersionManager.GetInstance().GetAssetPath(texAssetName);
                if (!string.IsNullOrEmpty(textureResPath))
                {
                    if (!WWWLoaderManager.CheckResource(textureResPath))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        // config like clotheName, clotheColor....
        public override void CreateWithConfig(VisualPropertyInfo partNameList, EntityType entityType, bool isLoadBone, bool isLoadSkinned, bool isLoadAnim, bool isLoadLight)
        {
            AssetPRI curPri = mSlotID == 0 ? AssetPRI.DownloadPRI_Immediately : AssetPRI.DownloadPRI_High;

            mIsLoadAnim = isLoadAnim;

            // The shared static buffer is reset before reuse; the bone path lookup below reads it
            // again, so it must still hold the bone name then.
            CharacterSpawn.mTmpStringBuffer.Length = 0;
            mTmpStringBuffer.AppendFormat("{0}{1}_characterbase", mSex, mRole);
            mBoneName = CharacterSpawn.mTmpStringBuffer.ToString();

            List<object> resList = new List<object>();

            //Lock mesh
            if (isLoadBone)
            {
                mCharacterAssetSO = Singleton<CharacterSpawnManager>.GetInstance().GetPlayerBone(mBoneName);
                if (mCharacterAssetSO == null)
                {
                    // The buffer still holds the same text as mBoneName at this point.
                    string boneFilePath = CharacterVersionManager.GetInstance().GetAssetPath(CharacterSpawn.mTmpStringBuffer.ToString());
                    if (string.IsNullOrEmpty(boneFilePath))
                    {
                        // A skeleton with no known path ends the build through CreateNoConfig.
                        CreateNoConfig();
                        return;
                    }

                    BatchResInfo skeletonRes = new BatchResInfo();
                    skeletonRes.mResPath = boneFilePath;
                    skeletonRes.mAssetPRI = curPri;
                    skeletonRes.mAssetParams.Add(AssetType.BoneAsset);  //资源类型 0
                    skeletonRes.mAssetParams.Add(mDataseID);
                    skeletonRes.mAssetParams.Add(mBoneName);
                    resList.Add(skeletonRes);
                }
                else
                {
                    // A cached skeleton is kept across scene loads, the same as one loaded by
                    // LoadThisAsset.
                    Object.DontDestroyOnLoad(mCharacterAssetSO);
                }
            }

            if (isLoadSkinned)
            {
                Common.ERole role = FromRolenameToRoleEnum(mRole);

                //if clothe name is not valid,we use the default role light clothe asset to replace it
                if (CheckAssetValid(partNameList.Clothe, partNameList.ClotheColor))
                {
                    // The requested clothing style ID is passed on as the color style, so a
                    // nonzero ID recolors the body material.
                    LoadElement("body", partNameList.Clothe, partNameList.ClotheColor, partNameList.ClothStyleID, ref resList, mDataseID);
                }
                else
                {
                    // Invalid clothing falls back to the role's default body mesh and materials,
                    // still with the requested style ID.
                    DefaultResource.DefaultPlayerAsset defaultPlayer = xyjClient.GetDefaultPlayerReSource(role);
                    if (defaultPlayer != null)
                    {

                        LoadElement("body", defaultPlayer.DefaultBody.DefaultMesh, defaultPlayer.DefaultBody.DefaultMat.ToArray(), partNameList.ClothStyleID, ref resList, mDataseID);
                    }
                }

                //if hair name is not valid,we use the default role light hair asset to replace it
                if (CheckAssetValid(partNameList.Hair, partNameList.HairColor))
                {
                    // HairStyleID is cast to uint to match the color style parameter.
                    LoadElement("hair", partNameList.Hair, partNameList.HairColor, (uint)partNameList.HairStyleID, ref resList, mDataseID);
                }
                else
                {
                    //we save the default role light asset in the client file
                    DefaultResource.DefaultPlayerAsset defaultPlayer = xyjClient.GetDefaultPlayerReSource(role);
                    if (defaultPlayer != null)
                    {
                        LoadElement("hair", defaultPlayer.DefaultHair.DefaultMesh, defaultPlayer.DefaultHair.DefaultMat.ToArray(), partNameList.HairStyleID, ref resList, mDataseID);
                    }
                }
            }

            // Animations are loaded only together with the skeleton. A cached _animbase object is
            // applied now; otherwise the _BaseAnim asset is queued through LoadStandardAnimtion.
            if (isLoadBone && mIsLoadAnim)
            {
                CharacterSpawn.mTmpStringBuffer.Length = 0;
                mTmpStringBuffer.AppendFormat("{0}{1}_animbase", mSex, mRole);
                UnityEngine.Object baseAnim = Singleton<CharacterSpawnManager>.GetInstance().GetObjMesh(mTmpStringBuffer.ToString());
                if (baseAnim != null)
                {
                    LoadStandardAnim((GameObject)baseAnim);
                }
                else
                {
                    LoadStandardAnimtion(ref resList, mDataseID, curPri);
                }
            }

            //character light
            if (isLoadLight)
            {
                // The light entry is queued only when a path for "CharacterLight" exists, and it
                // carries the bone name as its key.
                string lightFilePath = CharacterVersionManager.GetInstance().GetAssetPath("CharacterLight");
                if (!string.IsNullOrEmpty(lightFilePath))
                {
                    BatchResInfo lightRes = new BatchResInfo();
                    lightRes.mResPath = lightFilePath;
                    lightRes.mAssetPRI = curPri;
                    lightRes.mAssetParams.Add(AssetType.Light);     //资源类型 4 -->true light
                    lightRes.mAssetParams.Add(mDataseID);
                    lightRes.mAssetParams.Add(mBoneName);
                    resList.Add(lightRes);
                }
            }

            // Status goes to LOADING first and straight to READY when nothing was queued;
            // otherwise LoadThisAsset sets READY once the batch finishes.
            mStatus = SpawnData.SpawnStatus.LOADING;
            WWWLoaderBatch curPlayerSpawnBatch = null;
            if (resList.Count < 1)
            {
                mStatus = SpawnData.SpawnStatus.READY;
                if (!CallLoadCompleteEvent(0))
                {
                    EntitySpawnData spawnData;
                    spawnData.mEntityId = mDataseID;
                    spawnData.mEntityType = ESlotType.Server;
                    spawnData.mMapID = Singleton<GameClient>.GetInstance().MapID;
                    Singleton<CharacterSpawnManagerEx>.GetInstance().AddPlayerSpawnData(spawnData);
                }
            }
            else
            {
                List<string> kNodeList = new List<string>();
                for (int k = 0; k < resList.Count; ++k)
                {
                    BatchResInfo kInfo = resList[k] as BatchResInfo;
                    if (kInfo != null)
                    {
                        kNodeList.Add(kInfo.mResPath);
                    }
                }

                // Create batch loader
                curPlayerSpawnBatch = BatchManager.instance.CreateBatchLoader(null, kNodeList, resList, AssetPRI.DownloadPRI_Common);
                // Stored in PlayerSpawnBatch because LoadThisAsset and ClearBatch work from the
                // field, not from the batch passed to the callback.
                PlayerSpawnBatch = curPlayerSpawnBatch;
                curPlayerSpawnBatch.CmpInsertElementToBatch(new WWWLoaderBatch.BatchComplete(AssetLoadingComplete));
            }

            //Only used in main player
            if (mSlotID == 0 && SceneManager.Instance.mScene != null && !SceneManager.Instance.mSceneLoaded)
            {
                // While the main player's scene is still loading, the batch is added to the
                // loading screen so its progress shows there.
                UILoadSceneEx ui = Singleton<GameStateManager>.GetInstance().GetLoadingSceneEx();
                if (ui != null)
                {
                    ui.topDynamic = true;
                    ui.autoProgress = true;
                    ui.topText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("LoadResource");
                    ui.loadingAsset.AddAssetBatch(curPlayerSpawnBatch);
                }
            }
        }

        /// <summary>
        /// Queues the sex-and-role _BaseAnim animation asset when a path exists; if not, nothing is
        /// added and no error is raised. The entry has three params: type, id and name, with
        /// priority chosen by slot.
        /// </summary>
        public override void LoadStandardAnimtion(ref List<object> resList, uint dataseID, AssetPRI assetPRI = AssetPRI.DownloadPRI_Common)
        {
            CharacterSpawn.mTmpStringBuffer.Length = 0;
            mTmpStringBuffer.AppendFormat("{0}{1}_BaseAnim", mSex, mRole);

            AssetPRI curPri = mSlotID == 0 ? AssetPRI.DownloadPRI_Immediately : AssetPRI.DownloadPRI_High;

            //add auto find character default anim
            string basePath = CharacterVersionManager.GetInstance().GetAssetPath(mTmpStringBuffer.ToString());
            if (!string.IsNullOrEmpty(basePath))
            {
                BatchResInfo animRes = new BatchResInfo();
                animRes.mResPath = basePath;
                animRes.mAssetPRI = curPri;
                animRes.mAssetParams.Add(AssetType.AnimationAsset);
                animRes.mAssetParams.Add(dataseID);
                animRes.mAssetParams.Add(mTmpStringBuffer.ToString());
                resList.Add(animRes);
            }
        }

        /// <summary>
        /// Batch completion handler: a cancelled batch, or one without a main loader, is ignored.
        /// </summary>
        protected void AssetLoadingComplete(WWWLoaderBatch batch)
        {
            // It's possible that the loading batch is cancelled by monster destruction.
            if (batch == null || batch.MainLoader == null)
            {
                return;
            }

            // Move asset from loader to spawn..
            if (!HaveCallBackEvent())
            {
                // With no callback registered, the assets are not applied here; the entity is
                // handed to CharacterSpawnManagerEx with its id, server slot type and map, and the
                // batch stays attached.
                EntitySpawnData spawnData;
                spawnData.mEntityId = mDataseID;
                spawnData.mEntityType = ESlotType.Server;
                spawnData.mMapID = Singleton<GameClient>.GetInstance().MapID;
                Singleton<CharacterSpawnManagerEx>.GetInstance().AddPlayerSpawn(spawnData);
            }
            else
            {
                try
                {
                    // LoadAsset applies the batch and then releases it; if it throws, the
                    // exception is only logged, the status stays LOADING and the batch is not
                    // released.
                    LoadAsset();
                }
                catch (System.Exception e)
                {
                    Debug.LogWarning("AssetLoading Exception: " + e.ToString());
                }
            }
        }

        /// <summary>
        /// Applies the finished PlayerSpawnBatch entry by entry, then marks READY and raises the
        /// load-complete and part-change events. A missing or empty batch, a count mismatch or a
        /// malformed entry makes it return early without those steps.
        /// </summary>
        private void LoadThisAsset()
        {
            if (PlayerSpawnBatch == null || PlayerSpawnBatch.AssetLoaderQueue == null)
            {
                ClientCommon.Log("asset error null");
                return;
            }
            int count = PlayerSpawnBatch.AssetLoaderQueue.Count;
            if (count < 1)
            {
                ClientCommon.Log("Count less 1");
                return;
            }

            List<object> batchParams = PlayerSpawnBatch.batchParams;
            // Loaders and params are paired by index, so the counts must match; with three loaders
            // and two params nothing is applied.
            if (batchParams == null || batchParams.Count != count)
            {
                return;
            }

            // Ends up holding the part of the last mesh or texture entry applied, or stays empty
            // when none was; ChangeAssetEvent receives that single name even when both body and
            // hair loaded.
            string partName = string.Empty;
            for (int i = 0; i < count; i++)
            {
                Loader loader = PlayerSpawnBatch.AssetLoaderQueue[i];
                BatchResInfo info = batchParams[i] as BatchResInfo;

                if (loader == null || info == null || info.mAssetParams == null || info.mAssetParams.Count < 3)
                {
                    return;
                }

                Loader nodeLoader = loader as Loader;
                // Every entry has its name at index 2, bone, animation and light ones included;
                // the part name at index 3 exists only for mesh and texture entries, hence the
                // count checks below.
                string curRolePartAssetName = (string)info.mAssetParams[2];
                if (nodeLoader != null)
                {
                    if ((int)info.mAssetParams[0] == (int)AssetType.BoneAsset)
                    {
                        // The cache is checked first, so a skeleton already cached when this runs
                        // is used instead of this loader's copy.
                        mCharacterAssetSO = Singleton<CharacterSpawnManager>.GetInstance().GetPlayerBone(curRolePartAssetName);
                        if (mCharacterAssetSO == null)
                        {
                            mCharacterAssetSO = LoadBoneAsset(nodeLoader);
                            if (mCharacterAssetSO == null)
                            {
                                // A skeleton that fails to load aborts the whole batch through
                                // CreateNoConfig, and later entries are not applied.
                                CreateNoConfig();
                                return;
                            }
                            else
                            {
                                // AddPlayerBone returns the object to keep, and that becomes
                                // mCharacterAssetSO.
                                mCharacterAssetSO = Singleton<CharacterSpawnManager>.GetInstance().AddPlayerBone(mBoneName, mCharacterAssetSO);
                            }
                        }

                        Object.DontDestroyOnLoad(mCharacterAssetSO);
                    }
                    else if ((int)info.mAssetParams[0] == (int)AssetType.MeshAsset)
                    {
                        if (info.mAssetParams.Count >= 4)
                        {
                            Object objMesh = Singleton<CharacterSpawnManager>.GetInstance().GetObjMesh(curRolePartAssetName);
                            
                            if (objMesh == null)
                            {
                                // A mesh that fails to load skips only its own part.
                                objMesh = LoadMeshAsset(nodeLoader);
                                
                                if (objMesh == null)
                                {
                                    continue;
                                }
                                objMesh = Singleton<CharacterSpawnManager>.GetInstance().AddObjMesh(curRolePartAssetName, objMesh);

                                LoadMesh((string)info.mAssetParams[3], curRolePartAssetName);
                            }
                            else
                            {
                                LoadMesh((string)info.mAssetParams[3], curRolePartAssetName);
                            }
                            partName = (string)info.mAssetParams[3];
                        }
                    }
                    else if ((int)info.mAssetParams[0] == (int)AssetType.TextureAsset)
                    {
                        if (info.mAssetParams.Count >= 4)
                        {
                            Material objMaterial = Singleton<CharacterSpawnManager>.GetInstance().GetObjMaterial(curRolePartAssetName) as Material;
                            if (objMaterial == null)
                            {
                                // A freshly loaded material gets the other-player shader and the
                                // shared side-light and reflection textures before it is cached,
                                // so later cache hits receive these settings too.
                                objMaterial = nodeLoader.Instantiate() as Material;
                                if (objMaterial == null)
                                {
                                    ClientCommon.Log("characterSpawn's mesh is null");
                                    continue;
                                }

                                objMaterial.shader = UserController.OtherPlayerShader;
                                objMaterial.SetTexture("_SideLightTex", UserController.LightTex);
                                objMaterial.SetTexture("_ReflectCubeMap", UserController.ReflectionCube);

                                objMaterial = Singleton<CharacterSpawnManager>.GetInstance().AddObjMaterial(curRolePartAssetName, objMaterial);
                                int paramCount = info.mAssetParams.Count;
                                Material matUsed = LoadMaterial((string)info.mAssetParams[3], objMaterial);
                                // Params from index 4 on are the queued channel colors: index 4
                                // goes to channel 0 (R), 5 to 1 (G), 6 to 2 (B). They are applied
                                // only to a material loaded just now; one taken from the cache
                                // gets no recolor in this pass.
                                if (paramCount > 4)
                                {
                                    for (int currentIndex = 4; currentIndex < paramCount; ++currentIndex)
                                    {
                                        ChangeMatColor(matUsed, (Color)(info.mAssetParams[currentIndex]), currentIndex - 4);
                                    }
                                }
                            }
                            else
                            {
                                LoadMaterial((string)info.mAssetParams[3], objMaterial);
                            }

                            partName = (string)info.mAssetParams[3];
                        }
                    }
                    else if ((int)info.mAssetParams[0] == (int)AssetType.AnimationAsset)
                    {
                        // Needs a skeleton with an Animation component; bone entries come earlier
                        // in the batch, so a skeleton from this batch is already set here.
                        if (null == mCharacterAssetSO || null == mCharacterAssetSO.animation)
                        {
                            continue;
                        }

                        CharacterSpawn.mTmpStringBuffer.Length = 0;
                        mTmpStringBuffer.AppendFormat("{0}{1}_animbase", mSex, mRole);
                        UnityEngine.Object baseAnim = Singleton<CharacterSpawnManager>.GetInstance().GetObjMesh(mTmpStringBuffer.ToString());
                        if (baseAnim != null)
                        {
                            LoadStandardAnim((GameObject)baseAnim);
                        }
                        else
                        {
                            LoadStandardAnim(mTmpStringBuffer.ToString(), nodeLoader);
                        }
                    }
                    else if ((int)info.mAssetParams[0] == (int)AssetType.Light)
                    {
                        // Only the first light is kept, and it survives scene loads.
                        if (null == LightObject)
                        {
                            LightObject = (GameObject)nodeLoader.Instantiate();
                            Object.DontDestroyOnLoad(LightObject);
                        }
                    }
                }
            }

            // READY and the events come only after the whole batch has been walked.
            mStatus = SpawnData.SpawnStatus.READY;
            if (!CallLoadCompleteEvent(0))
            {
                EntitySpawnData spawnData;
                spawnData.mEntityId = mDataseID;
                spawnData.mEntityType = ESlotType.Server;
                spawnData.mMapID = Singleton<GameClient>.GetInstance().MapID;
                Singleton<CharacterSpawnManagerEx>.GetInstance().AddPlayerSpawnData(spawnData);
            }

            ChangeAssetEvent(partName);
        }

        /// <summary>
        /// Applies the batch, then releases it through ClearBatch; returns 0.
        /// </summary>
        public override int LoadAsset()
        {
            LoadThisAsset();
            ClearBatch();
            return 0;
        }

        /// <summary>
        /// Adds a clip under the given name, but refuses names containing "xr" while
        /// GameStateManager.mIsEnter is set. Returns false when nothing was added.
        /// </summary>
        private bool AddAnim(Animation anim, AnimationClip animClip, string animString)
        {
            if (anim == null || animClip == null || string.IsNullOrEmpty(animString))
            {
                return false;
            }

            if (GameStateManager.mIsEnter && animString.Contains("xr"))
            {
                return false;
            }
            anim.AddClip(animClip, animString);
            return true;
        }

        /// <summary>
        /// Releases this spawn's hold on the batch: lowers its reference count, detaches
        /// AssetLoadingComplete and drops the field. With no batch it does nothing, so repeated
        /// calls decrement only once.
        /// </summary>
        public override void ClearBatch()
        {
            if (PlayerSpawnBatch != null)
            {
                PlayerSpawnBatch.BatchRefCount--;
                PlayerSpawnBatch.mBatchCompleteEvent -= new WWWLoaderBatch.BatchComplete(AssetLoadingComplete);
                PlayerSpawnBatch = null;
            }
        }

        /// <summary>
        /// Set by CreateWithConfig, where it decides whether base animations are loaded with the
        /// skeleton.
        /// </summary>
        bool mIsLoadAnim = false;
        /// <summary>
        /// Set by CreateNoConfig; while true, Generate(bool) returns the placeholder instead of the
        /// real model.
        /// </summary>
        bool mIsLoadFailed = false;
        static Dictionary<string, int> hf;
    }
}
