/*
 * Builds NPC and monster appearances from cached or downloaded bone, mesh and material assets.
 * CreateOgreWithConfig derives the spawn-data key and bone name from the clothe settings, collects
 * a batch entry for every asset not yet cached in CharacterSpawnManager, and either assembles at
 * once or starts a batch load. Every entry carries its asset type, dataset id and asset name at
 * indexes 0 to 2, which LoadAsset reads back when the batch completes, caching each asset and
 * attaching mesh and materials to the "body" element. Generate then skins a root object from that
 * element, with the shared bone object of the spawn data as the bone source.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using BellaZo;

namespace T3GameClient
{
    public class NPCSpawn : CharacterSpawn
    {
        /// <summary>
        /// Selects the shader in LoadAsset and the spawn and detach rules in the Generate
        /// overloads; Build may overwrite it from the sheet.
        /// </summary>
        private NPCType mNpcType;

        public NPCSpawn(NPCType type)
        {
            this.mNpcType = type;
        }

        protected override void InitCommon()
        {
            base.InitCommon();

            // Function NPCs release any batch right after common init, dropping its reference
            // count and completion handler.
            if (mNpcType == NPCType.FuncNpc)
            {
                ClearBatch();
            }
        }

        public override void BreakAssetCallBack()
        {
            base.BreakAssetCallBack();
            // Also release the batch so AssetLoadingComplete is unsubscribed and the batch's
            // reference count drops.
            this.ClearBatch();
        }

        public void SetNPCType(NPCType type)
        {
            this.mNpcType = type;
        }

        public override void Build(EntitySheet sheet)
        {
            base.Build(sheet);
            NpcSheet npcSheet = sheet as NpcSheet;
            if (npcSheet == null)
            {
                return;
            }

            // The sheet string is matched exactly and case-sensitively: "NPC" gives FuncNpc,
            // "Monster" gives Monster, and any other value keeps the type given to the constructor
            // or SetNPCType.
            if (npcSheet.NpcType.Equals("NPC"))
            {
                mNpcType = NPCType.FuncNpc;
            }
            else if (npcSheet.NpcType.Equals("Monster"))
            {
                mNpcType = NPCType.Monster;
            }
        }

        public override int LoadAsset()
        {
            // Runs only on a finished batch with a main loader and at least one configured part,
            // which LoadElement adds under "body"; any failed check returns the error code without
            // touching spawn data.
            if (null == PlayerSpawnBatch || null == PlayerSpawnBatch.MainLoader || !PlayerSpawnBatch.IsBatchLoadCompleted)
            {
                return (int)FuncRetCode.NPC_LOAD_ASSET_ERROR;
            }
            if (mCurrentConfiguration.Count < 1)
            {
                return (int)FuncRetCode.NPC_LOAD_ASSET_ERROR;
            }

            SpawnData npcSpawnData = CharacterSpawnManager.GetInstance().GetNpcSpawnData(mManagerKey);
            if (npcSpawnData == null)
            {
                return (int)FuncRetCode.NPC_LOAD_ASSET_ERROR;
            }
            int count = PlayerSpawnBatch.AssetLoaderQueue.Count;

            if (count < 1)
            {
                ClientCommon.Log("Count less 1");
                return (int)FuncRetCode.NPC_LOAD_ASSET_ERROR;
            }

            mStatus = SpawnData.SpawnStatus.READY;

            List<object> batchParame = PlayerSpawnBatch.batchParams;
            // Loader i is paired with params entry i, so both lists must have the same length.
            if (null == batchParame || batchParame.Count != count)
            {
                return (int)FuncRetCode.NPC_LOAD_ASSET_ERROR;
            }

            for (int i = 0; i < count; i++)
            {
                Loader itemLoader = PlayerSpawnBatch.AssetLoaderQueue[i];
                BatchResInfo batchParams = batchParame[i] as BatchResInfo;

                // Each entry needs at least three params: index 0 is the AssetType, 1 the dataset
                // id, 2 the asset name.
                if (null == itemLoader || null == batchParams || null == batchParams.mAssetParams || batchParams.mAssetParams.Count < 3)
                {
                    return (int)FuncRetCode.NPC_LOAD_ASSET_ERROR;
                }

                Loader assetLoader = itemLoader;
                string assetName = (string)batchParams.mAssetParams[2];

                // A loader that reported an error is skipped and the remaining assets are still
                // processed.
                if (assetLoader == null || !string.IsNullOrEmpty(assetLoader.GetError()))
                {
                    continue;
                }

                if ((AssetType)batchParams.mAssetParams[0] == AssetType.BoneAsset)
                {
                    // The bone object is shared through CharacterSpawnManager by name; it is
                    // loaded from this loader only when not cached, then stored under mBoneName,
                    // which CreateOgreWithConfig also used as this entry's asset name.
                    mCharacterAssetSO = CharacterSpawnManager.GetInstance().GetPlayerBone(assetName);
                    if (mCharacterAssetSO == null)
                    {
                        mCharacterAssetSO = LoadBoneAsset(assetLoader);
                        if (mCharacterAssetSO != null)
                        {
                            mCharacterAssetSO = CharacterSpawnManager.GetInstance().AddPlayerBone(mBoneName, mCharacterAssetSO);
                        }
                        else
                        {
                            // If the bone cannot be loaded, an empty GameObject becomes the bone
                            // object and the loop stops, leaving later loaders unprocessed; the
                            // non-null object sends the code below to Generate.
                            mCharacterAssetSO = new GameObject();
                            npcSpawnData.mCharacterAssetSO = mCharacterAssetSO;
                            GameObject.DontDestroyOnLoad(npcSpawnData.mCharacterAssetSO);
                            break;
                        }
                    }
                    npcSpawnData.mCharacterAssetSO = mCharacterAssetSO;
                    // DontDestroyOnLoad keeps the shared bone object alive across scene loads.
                    GameObject.DontDestroyOnLoad(npcSpawnData.mCharacterAssetSO);
                }
                else if ((AssetType)batchParams.mAssetParams[0] == AssetType.MeshAsset)
                {
                    UnityEngine.Object assetSO = LoadMeshAsset(assetLoader);
                    if (assetSO == null)
                    {
                        ClientCommon.ClientMessageBox("npcSpawn's mesh is null");
                    }
                    else
                    {
                        // LoadMesh is given only the asset name, after the mesh has been cached
                        // under that name.
                        CharacterSpawnManager.GetInstance().AddObjMesh(assetName, assetSO);
                        LoadMesh("body", assetName);
                    }
                }
                else if ((AssetType)batchParams.mAssetParams[0] == AssetType.TextureAsset)
                {
                    // Materials are attached only when a "body" element exists; the instantiated
                    // material gets the NPC shader for function NPCs and the character shader
                    // otherwise, with the same side-light and reflection textures in both cases.
                    CharacterElement element = null;
                    mCurrentConfiguration.TryGetValue("body", out element);
                    if (element != null)
                    {
                        Material assetSO = assetLoader.Instantiate() as Material;
                        if (null != assetSO)
                        {
                            if (mNpcType == NPCType.FuncNpc)
                            {
                                assetSO.shader = UserController.NpcShader;

                                assetSO.SetTexture("_SideLightTex", UserController.LightTex);
                                assetSO.SetTexture("_ReflectCubeMap", UserController.ReflectionCube);
                            }
                            else
                            {
                                assetSO.shader = UserController.CharacterShader;

                                assetSO.SetTexture("_SideLightTex", UserController.LightTex);
                                assetSO.SetTexture("_ReflectCubeMap", UserController.ReflectionCube);
                            }
                        }
                        assetSO = CharacterSpawnManager.GetInstance().AddObjMaterial(assetName, assetSO);
                        LoadMaterial("body", assetSO);
                    }
                }
            }

            // No bone object here means the spawn data received none, neither from the cache in
            // CreateOgreWithConfig nor from this batch; the body element itself is then
            // instantiated at HIGH LOD as the object.
            if (npcSpawnData.mCharacterAssetSO == null)
            {
                CharacterElement npcPart = null;
                if (mCurrentConfiguration.TryGetValue("body", out npcPart))
                {
                    if (npcPart != null)
                    {
                        npcSpawnData.mCharacterAssetSO = npcPart.Instantiate((int)PART_LOD.HIGH);
                    }
                    // Spawn data becomes READY and is registered only for a non-null object.
                    if (npcSpawnData.mCharacterAssetSO != null)
                    {
                        npcSpawnData.SetSpawnStatus(SpawnData.SpawnStatus.READY);
                        SpawnDataManager.GetInstance().AddSpawnData(npcSpawnData);
                    }
                    CharacterSpawnManager.GetInstance().AddSpawnGoDataToRoot(npcSpawnData.mCharacterAssetSO);
                }
            }
            else
            {
                // With a bone object, the appearance is skinned onto it and the per-part
                // configuration is cleared.
                Generate(npcSpawnData);
                ClearConfiguration();
            }

            return (int)FuncRetCode.SUCCESS;
        }

        public override void ClearBatch()
        {
            // After the first call the field is null and further calls do nothing; each real call
            // drops one batch reference, unsubscribes the completion handler and forgets the
            // batch.
            if (PlayerSpawnBatch != null)
            {
                PlayerSpawnBatch.BatchRefCount--;
                PlayerSpawnBatch.mBatchCompleteEvent -= AssetLoadingComplete;
                PlayerSpawnBatch = null;
            }
        }

        // Asset Load Complete
        protected void AssetLoadingComplete(WWWLoaderBatch batch)
        {
            // Completion handler of the batch created in CreateOgreWithConfig: the result is
            // reported before the batch is released, and on failure the spawn data is reset to
            // EMPTY with a use count of 0.
            int ret = LoadAsset();
            CallLoadCompleteEvent(ret);
            ClearBatch();
            if (ret == (int)FuncRetCode.NPC_LOAD_ASSET_ERROR)
            {
                SpawnData npcSpawnData = CharacterSpawnManager.GetInstance().GetNpcSpawnData(mManagerKey);

                if (npcSpawnData != null)
                {
                    npcSpawnData.SetSpawnStatus(SpawnData.SpawnStatus.EMPTY);
                    npcSpawnData.mUseCount = 0;
                }
            }

            return;
        }

        public override void CreateOgreWithConfig(string baseAssetName, VisualPropertyInfo partNameList)
        {
            bool bIsLoadDefaultRes = true;
            // Without at least one clothe color there is no key to build, so the call returns
            // without reporting any result.
            if (partNameList.ClotheColor == null || partNameList.ClotheColor.Length == 0)
            {
                return;
            }

            mAssetName = baseAssetName;
            mTmpStringBuffer.Length = 0;
            // The key is the default key for default resources, else "<Clothe>-<first color>";
            // e.g. Clothe "npc01" with colors ["red","blue"] gives "npc01-red", and the bone name
            // below becomes "npc01_characterbase".
            if (isDefaultRes)
            {
                mManagerKey = defaultMgrKey;
            }
            else
            {
                mTmpStringBuffer.AppendFormat("{0}-{1}", partNameList.Clothe, partNameList.ClotheColor[0]);
                mManagerKey = mTmpStringBuffer.ToString();
            }

            SpawnData npcDataArray = CharacterSpawnManager.GetInstance().GetNpcSpawnData(mManagerKey);
            // The spawn data for the key must already exist in CharacterSpawnManager; nothing is
            // created here.
            if (npcDataArray == null)
            {
                return;
            }

            mTmpStringBuffer.Length = 0;
            mTmpStringBuffer.AppendFormat("{0}_characterbase", partNameList.Clothe);
            mBoneName = mTmpStringBuffer.ToString();

            // 先检查爪子衣服这些资源是否有效
            string AssetPath = CharacterVersionManager.GetInstance().GetAssetPath(mBoneName);
            // Only the mini client checks that the clothe, colors and bone resource are present;
            // elsewhere bIsLoadDefaultRes stays true and the configured assets are used.
            if (MiniClientControl.GetInstance().bMiniClient)
            {
                bIsLoadDefaultRes = (CheckAssetValid(partNameList.Clothe, partNameList.ClotheColor) && bIsLoadDefaultRes);
                bIsLoadDefaultRes = (WWWLoaderManager.CheckResource(AssetPath) && bIsLoadDefaultRes);
            }
           
            DefaultResource.DefaultAsset defaultResSource = null;
            // When any check fails, the default resource for this NPC type supplies the mesh,
            // materials and bone name instead.
            if (!bIsLoadDefaultRes)
            {
                defaultResSource = xyjClient.GetDefaultNPCReSource(mNpcType);
                if (defaultResSource == null)
                {
                    return;
                }

                mTmpStringBuffer.Length = 0;
                mTmpStringBuffer.AppendFormat("{0}_characterbase", defaultResSource.DefaultMesh);
                mBoneName = mTmpStringBuffer.ToString();
            }

            if (PlayerSpawnBatch != null)
            {
                UnityEngine.Debug.LogError("Spawn batch create error...mark one ");
            }

            List<object> batchParams = new List<object>();

            GameObject resSource = CharacterSpawnManager.GetInstance().GetPlayerBone(mBoneName);
            // The bone is queued only if not cached; a cached bone becomes the spawn data's bone
            // object directly, and a missing bone path ends the call with the error code.
            if (resSource == null)
            {
                AssetPath = CharacterVersionManager.GetInstance().GetAssetPath(mBoneName);

                if (!string.IsNullOrEmpty(AssetPath))
                {
                    BatchResInfo resInfo = new BatchResInfo();
                    resInfo.mResPath = AssetPath;
                    resInfo.mAssetParams.Add(AssetType.BoneAsset);
                    // Param order must match what LoadAsset reads: type at 0, dataset id at 1,
                    // name at 2.
                    resInfo.mAssetParams.Add(mDataseID);
                    resInfo.mAssetParams.Add(mBoneName);
                    batchParams.Add(resInfo);
                }
                else
                {
                    CallLoadCompleteEvent((int)FuncRetCode.NPC_LOAD_ASSET_ERROR);
                    return;
                }
            }
            else
            {
                npcDataArray.mCharacterAssetSO = resSource;
            }

            // 爪子衣服等外形资源组装
            bool bRet = false;
            // Both branches configure the "body" part: cached mesh and materials attach at once,
            // uncached ones are appended to batchParams.
            if (bIsLoadDefaultRes)
                bRet = LoadElement("body", partNameList.Clothe, partNameList.ClotheColor, (uint)PART_LOD.HIGH, ref batchParams, mDataseID);
            else
                bRet = LoadElement("body", defaultResSource.DefaultMesh, defaultResSource.DefaultMat.ToArray(), (uint)PART_LOD.HIGH, ref batchParams, mDataseID);

            if (!bRet)
            {
                CallLoadCompleteEvent((int)FuncRetCode.NPC_LOAD_ASSET_ERROR);
                return ;
            }

            mStatus = SpawnData.SpawnStatus.LOADING;

            if (batchParams.Count > 0)
            {
                List<string> resPath = new List<string>();

                // Paths are gathered in params order, and every entry added above is a
                // BatchResInfo, so the path and params lists line up for LoadAsset's index
                // pairing.
                for (int i = 0; i < batchParams.Count; i++)
                {
                    BatchResInfo resItem = batchParams[i] as BatchResInfo;
                    if (resItem != null)
                    {
                        resPath.Add(resItem.mResPath);
                    }
                }
                PlayerSpawnBatch = BatchManager.instance.CreateBatchLoader(null, resPath, batchParams, AssetPRI.DownloadPRI_Common);
                PlayerSpawnBatch.CmpInsertElementToBatch(AssetLoadingComplete);
            }
            else
            {
                // Every asset was cached, so the spawn data is registered, marked READY and
                // skinned at once without a batch.
                SpawnDataManager.GetInstance().AddSpawnData(npcDataArray);
                npcDataArray.SetSpawnStatus(SpawnData.SpawnStatus.READY);

                mStatus = SpawnData.SpawnStatus.READY;
                Generate(npcDataArray);
            }

            return;
        }

        private GameObject Generate(SpawnData spnData)
        {
            // Spawn data with no entries in mEntitySpawnDataList is left untouched and gives null.
            if (spnData.mEntitySpawnDataList.Count < 1)
            {
                return null;
            }

            // The shared bone object is renamed to this spawner's asset name and then skinned as
            // the root.
            spnData.mCharacterAssetSO.name = mAssetName;
            GameObject go = Generate(spnData.mCharacterAssetSO);

            spnData.SetSpawnStatus(SpawnData.SpawnStatus.READY);

            SpawnDataManager.GetInstance().AddSpawnData(spnData);

            // Function NPCs detach the bone object from its parent after assembly.
            if (mNpcType == NPCType.FuncNpc)
            {
                spnData.mCharacterAssetSO.transform.parent = null;
            }
            return go;
        }

        // 重载
        public override GameObject Generate(bool isHide)
        {
            // A hidden spawn gets a bare object with a character controller (center 1 unit up,
            // radius 0.5) and an empty skinned renderer, independent of any spawn data.
            if (isHide)
            {
                GameObject tempGo = new GameObject();
                if (tempGo != null)
                {
                    CharacterController cc = tempGo.AddComponent<CharacterController>();
                    if (cc != null)
                    {
                        cc.center = new Vector3(0.0f, 1.0f, 0.0f);
                        cc.radius = 0.5f;
                    }

                    tempGo.AddComponent<SkinnedMeshRenderer>();
                }
                return tempGo;
            }

            GameObject rootGo = null;
            SpawnData npcSpawnData = CharacterSpawnManager.GetInstance().GetNpcSpawnData(mManagerKey);
            if (npcSpawnData == null)
            {
                return rootGo;
            }

            // Only READY spawn data yields an object; function NPCs and pets go through
            // FunNPCSpawn, others first reuse an object listed under the manager key and spawn a
            // new one only when none is returned.
            if (npcSpawnData.GetSpawnStatus() == SpawnData.SpawnStatus.READY)
            {
                if (mNpcType == NPCType.FuncNpc || mNpcType == NPCType.Pet)
                {
                    rootGo = npcSpawnData.FunNPCSpawn();
                }
                else
                {
                    rootGo = CharacterSpawnManager.GetInstance().GetGameObjectFromList(mManagerKey);
                    if (rootGo == null)
                    {
                        rootGo = npcSpawnData.Spawn();
                    }
                }
            }

            return rootGo;
        }

        // 给已产生的GameObject拼装上外形
        public override GameObject Generate(GameObject root)
        {
            if (root == null)
            {
                return null;
            }

            SpawnData npcSpawnData = CharacterSpawnManager.GetInstance().GetNpcSpawnData(mManagerKey);
            if (npcSpawnData == null)
            {
                return null;
            }

            // The bone and material scratch lists are shared fields, so they are emptied before
            // each assembly.
            mTmpBones.Clear();
            mTmpMaterials.Clear();

            // GetComponentsInChildren includes the bone object's own transform, and bone names
            // index into this array.
            Transform[] boneTransforms = npcSpawnData.mCharacterAssetSO.GetComponentsInChildren<Transform>();

            CharacterElement npcPart;
            if (!mCurrentConfiguration.TryGetValue("body", out npcPart))
            {
                return null;
            }

            SkinnedMeshRenderer tempSkinMesh = null;
            tempSkinMesh = npcPart.GetSkinnedMeshRenderer();
            if (tempSkinMesh == null || tempSkinMesh.gameObject == null)
            {
                return root;
            }

            // The element's renderer is cloned, the clone receives the part's material, and its
            // GameObject is destroyed once mesh, bones and materials have been copied to root.
            tempSkinMesh = UnityEngine.Object.Instantiate(tempSkinMesh) as SkinnedMeshRenderer;
            Material tempMat = npcPart.GetMaterial();
            tempSkinMesh.renderer.material = tempMat;

            if (tempSkinMesh == null)
            {
                return root;
            }

            if (mTmpMaterials.Count == 0)
            {
                mTmpMaterials.AddRange(tempSkinMesh.renderer.materials);
            }
            else
            {
                bool isAddMat = true;
                for (int i = 0; i < mTmpMaterials.Count; ++i)
                {
                    if (mTmpMaterials[i].name == tempMat.name)
                    {
                        if (mTmpMaterials.Count <= 1) isAddMat = false;
                        break;
                    }
                }

                if (isAddMat) mTmpMaterials.AddRange(tempSkinMesh.renderer.materials);
            }

            string[] bones = npcPart.GetBoneNames();
            if (bones != null)
            {
                foreach (var bone in bones)
                {
                    // Bone names are numeric indexes into boneTransforms; an index past the end
                    // falls back to the last transform, e.g. with 40 transforms the names "3" and
                    // "57" map to entries 3 and 39. Convert.ToInt32 throws on a non-numeric name.
                    System.Int32 boneIndex = Convert.ToInt32(bone);
                    if (boneIndex < boneTransforms.Length)
                    {
                        mTmpBones.Add(boneTransforms[boneIndex]);
                    }
                    else if (boneTransforms.Length > 0)
                    {
                        mTmpBones.Add(boneTransforms[boneTransforms.Length - 1]);
                    }
                }
            }

            SkinnedMeshRenderer rendererComponent = root.GetComponent<SkinnedMeshRenderer>();
            if (rendererComponent == null)
            {
                rendererComponent = root.AddComponent<SkinnedMeshRenderer>();
            }

            // Auto skin quality is replaced by Bone1, so each vertex follows a single bone; any
            // other explicit quality is kept.
            if (rendererComponent.quality == SkinQuality.Auto)
            {
                rendererComponent.quality = SkinQuality.Bone1;
            }

            if (rendererComponent.sharedMesh == null)
            {
                rendererComponent.sharedMesh = new Mesh();
            }

            rendererComponent.sharedMesh = tempSkinMesh.sharedMesh;
            rendererComponent.bones = mTmpBones.ToArray();
            rendererComponent.materials = mTmpMaterials.ToArray();

            // Only the temporary clone is destroyed; its mesh and materials stay referenced by
            // root's renderer.
            UnityEngine.Object.DestroyImmediate(tempSkinMesh.gameObject, true);
            tempSkinMesh = null;

            return root;
        }

        protected override bool LoadElement(string partName, string partNameAsset, string[] materialAsset, uint colorStyle, ref List<object> resList, uint dataseID)
        {
            if (null == resList) return false;
            if (string.IsNullOrEmpty(partName)) return false;
            string bodyPath = string.Empty;
            string matPath = string.Empty;
            CharacterElement part = new CharacterElement();
            // A fresh element replaces any earlier configuration for this part, so a repeated call
            // starts the part over.
            mCurrentConfiguration[partName] = part;
            AssetPRI downLoadFlags = AssetPRI.DownloadPRI_High;
            string meshAssetName = partNameAsset;
            // A cached mesh is attached at once; otherwise a MeshAsset entry at high download
            // priority is appended, and a mesh with no asset path makes the whole call fail before
            // any material is handled.
            UnityEngine.Object assetSO = CharacterSpawnManager.GetInstance().GetObjMesh(meshAssetName);
            if (assetSO == null)
            {
                bodyPath = CharacterVersionManager.GetInstance().GetAssetPath(meshAssetName);
                if (string.IsNullOrEmpty(bodyPath))
                {
                    return false;
                }

                BatchResInfo resInfo = new BatchResInfo();
                resInfo.mResPath = bodyPath;
                resInfo.mAssetPRI = downLoadFlags;
                resInfo.mAssetParams.Add(AssetType.MeshAsset);
                resInfo.mAssetParams.Add(dataseID);
                resInfo.mAssetParams.Add(meshAssetName);
                resList.Add(resInfo);
            }
            else
            {
                LoadMesh(partName, meshAssetName);
            }

            if (materialAsset != null)
            {
                Material assetMatSO = null;
                int materialCount = materialAsset.Length;
                for (int i = 0; i < materialCount; i++)
                {
                    // Empty material names are skipped. A cached material is attached at once. An
                    // uncached one with a path is queued tagged TextureAsset, which LoadAsset
                    // handles as a material. One without a path is left out while the call still
                    // returns true.
                    if (string.IsNullOrEmpty(materialAsset[i]))
                    {
                        continue;
                    }

                    string matAssetName = materialAsset[i];

                    assetMatSO = CharacterSpawnManager.GetInstance().GetObjMaterial(matAssetName) as Material;
                    if (assetMatSO == null)
                    {
                        matPath = CharacterVersionManager.GetInstance().GetAssetPath(matAssetName);
                        if (!string.IsNullOrEmpty(matPath))
                        {
                            BatchResInfo resInfo = new BatchResInfo();

                            resInfo.mResPath = matPath;
                            resInfo.mAssetPRI = downLoadFlags;
                            resInfo.mAssetParams.Add(AssetType.TextureAsset);
                            resInfo.mAssetParams.Add(dataseID);
                            resInfo.mAssetParams.Add(matAssetName);
                            resList.Add(resInfo);
                        }
                    }
                    else
                    {
                        LoadMaterial(partName, assetMatSO);
                    }
                }
            }

            return true;
        }
    }
}
