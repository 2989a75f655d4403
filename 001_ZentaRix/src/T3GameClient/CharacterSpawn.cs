/*
 * Base class that assembles a skinned character from parts such as body, hair and face. Most
 * loading is left to subclasses through virtual methods that do nothing or return defaults here.
 * Each part is a CharacterElement kept in mCurrentConfiguration under its part name. LoadMesh and
 * LoadMaterial fill those elements, SetBoneData caches the skeleton's transforms, and Generate
 * merges the parts' meshes, bones and materials into the root's SkinnedMeshRenderer. Init or Reset
 * sets up or clears the temporary lists and per-load state. Callers can register a load-complete
 * callback that fires once, and subscribe to part events for face, hair and body.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BellaZo;
using Common;
using T3GameClient;

//-----------------------------------------------------------------------------
/// <summary>
/// 人物实体
/// </summary>
namespace T3GameClient{
   public class CharacterSpawn
   {
       public enum AssetType : int
        {
           BoneAsset,
           MeshAsset,
           TextureAsset,
           AnimationAsset,
           Light,
        }
       //根据配装模式不同，人物分部位加载
       public Dictionary<string, CharacterElement> mCurrentConfiguration;

       public CharacterSpawn()
       {
           Init();
       }

        /// <summary>
        /// 加载完成回调函数定义
        /// </summary>
        /// <param name="result">0:失败 1:成功</param>
        public delegate void LoadCompleteHandle(int result);
        public delegate void LoadFaceCompleteHandle();
        public delegate void LoadHeadCompleteHandle();
        public delegate void LoadBodyCompleteHandle();

        /// <summary>
        /// Protected, so outside code adds handlers only through RegisterLoadCompleteEvent;
        /// InitCommon drops every handler.
        /// </summary>
        protected event LoadCompleteHandle LoadCompleteEvent;
        public event LoadHeadCompleteHandle LoadHeadCompleteEvent;
        public event LoadFaceCompleteHandle LoadFaceCompleteEvent;
        public event LoadBodyCompleteHandle LoadBodyCompleteEvent;

        /// <summary>
        /// Generate walks only the first three names: body, hair and face.
        /// </summary>
        protected String[] mPartName = {"body","hair", "face", "accessory", ""};
        protected String[] mDefaultAnim = { "stand", "death", "gethit", "idle" };
        protected Common.TAnimStateStateId[] mDefaultAnimState = { Common.TAnimStateStateId.Stand, Common.TAnimStateStateId.Death, Common.TAnimStateStateId.Run, Common.TAnimStateStateId.Attack1 };
        protected Transform[] mAllBones;
        protected SheetID mSheet;
        protected string mAssetName;
        protected GameObject mCharacterAssetSO;
        protected string mBoneName;
        protected string mSex;
        protected string mRole;
       protected ERole mERole;
        protected SpawnData.SpawnStatus mStatus;
        protected byte mSlotID = 0xFF;
        protected string mManagerKey = string.Empty;
        protected string mDefManagerKey = string.Empty;
       /// <summary>
       /// Static, so all instances share one builder. GetAssetFileName sets its length to zero
       /// before each use and returns a new string, so later calls do not change earlier results.
       /// </summary>
       static protected System.Text.StringBuilderEx mTmpStringBuffer = new System.Text.StringBuilderEx();
        protected uint mDataseID;
        protected int mMaxPart;
        /// <summary>
        /// Scratch lists reused by each Generate call; they are cleared at its start rather than
        /// reallocated.
        /// </summary>
        protected List<CombineInstance> mTmpCombineInstances;
        protected List<Material> mTmpMaterials;
        protected List<Transform> mTmpBones;
        /// <summary>
        /// Struct reused for each part; Add stores a copy, so later changes do not affect entries
        /// already in the list.
        /// </summary>
        protected CombineInstance mTmpCmbInstance;
        protected bool mIsDefault = false;
        private WWWLoaderBatch mPlayerSpawnBatch = null;
        public GameObject LightObject;

        public SpawnData.SpawnStatus Status { get { return mStatus; } set { mStatus = value; } }


        //------------------------------------------------------------------------
        public bool isDefaultRes
        {
            get
            {
                return mIsDefault;
            }
            set
            {
                mIsDefault = value;
                
            }
        }
        //------------------------------------------------------------------------
        public string defaultMgrKey
        {
            get
            {
                return mDefManagerKey;
            }
            set
            {
                mDefManagerKey = value;
            }
        }

        //-----------------------------------------------------------
        public WWWLoaderBatch PlayerSpawnBatch
        {
            get
            {
                return mPlayerSpawnBatch;
            }
            set
            {
                // Keeps BatchRefCount in step with holders. The old batch loses one reference and
                // the new one gains one, so reassigning the same batch leaves its count unchanged
                // and assigning null releases it.
                if (mPlayerSpawnBatch != null)
                {
                    mPlayerSpawnBatch.BatchRefCount--;
                    
                }
                mPlayerSpawnBatch = value;
                if (mPlayerSpawnBatch != null)
                {
                    mPlayerSpawnBatch.BatchRefCount++;
                }
            }
        }
        //------------------------------------------------------------------------
        public string GetBoneName()
        {
            
            return mBoneName;
        }

        //------------------------------------------------------------------------
        public void SetBoneName(string boneName)
        {
            mBoneName = boneName;

        }

        //------------------------------------------------------------------------
        public void Init()
        {
            // The constructor calls Init, so a derived override of InitCommon runs before the
            // derived constructor's body.
            mCurrentConfiguration = new Dictionary<string, CharacterElement>();
            mTmpCombineInstances = new List<CombineInstance>();
            mTmpMaterials = new List<Material>();
            mTmpBones = new List<Transform>();

            mBoneName = null;
            mStatus = SpawnData.SpawnStatus.EMPTY;
            InitCommon();
        }
        //----------------------------------------------------------------------
        public void Destroy()
        {
            if(mCharacterAssetSO != null)
            {
                // Uses deferred Destroy, unlike SetBoneData, which destroys immediately.
                GameObject.Destroy(mCharacterAssetSO);
                mCharacterAssetSO = null;
            }

            if (LightObject != null)
            {
                GameObject.Destroy(LightObject);
                LightObject = null;
            }
        }

        //------------------------------------------------------------------------
        protected virtual void InitCommon()
        {
            mAssetName = null;
            mSex = null;
            mRole = null;
            mCharacterAssetSO = null;
            mMaxPart = 2;
            mDataseID = 0;
            // Clearing the event here means Init and Reset drop every registered load-complete
            // handler.
            LoadCompleteEvent = null;
           
        }

        //------------------------------------------------------------------------
        public virtual void BreakAssetCallBack()
        {

        }

        //------------------------------------------------------------------------
        public void ClearConfiguration()
        {
            // Each element's Reset runs before the dictionary is emptied; after the clear, the
            // elements are no longer reachable from this object.
            foreach(KeyValuePair<string, CharacterElement> p in mCurrentConfiguration)
            {
                ((CharacterElement)p.Value).Reset();
            }
            mCurrentConfiguration.Clear();

        }
        //------------------------------------------------------------------------
        public void Reset()
        {
            ClearConfiguration();
            mTmpStringBuffer.Length = 0;
            mTmpCombineInstances.Clear();
            mTmpMaterials.Clear();
            mTmpBones.Clear();
            // Dropping the cached bones makes the next Generate read them from its root again,
            // unless SetBoneData runs first.
            mAllBones = null;
            InitCommon();
        }

        //-------------------------------------------------------------------------
        public virtual void Build(EntitySheet sheet)
        {   
            // Only the sheet ID is kept here; subclasses extend the build.
            mSheet = sheet.sheetID;
        }
        //-------------------------------------------------------------------------
        public void SetSlot(byte slot,uint dataSetId)
        {
            mSlotID = slot;
            mDataseID = dataSetId;
        }

        //-------------------------------------------------------------------------
        public void SetDataseID(uint dataseID)
        {
            mDataseID = dataseID;
        }
        //-------------------------------------------------------------------------
        public void RegisterLoadCompleteEvent(LoadCompleteHandle eve)
        {
            this.LoadCompleteEvent += eve;
        }
        //-------------------------------------------------------------------------
        public void UnRegisterLoadCompleteEvent(LoadCompleteHandle eve)
        {
            if (LoadCompleteEvent != null)
            {
                this.LoadCompleteEvent -= eve;
            }
        }
        //-------------------------------------------------------------------------
        public void SetBoneData(GameObject obj)
        {
            if (obj == null)
            {
                return;
            }

            // An existing character object other than obj is destroyed immediately. obj itself is
            // not stored; only its transforms are kept.
            if (null != mCharacterAssetSO && mCharacterAssetSO != obj)
            {
                GameObject.DestroyImmediate(mCharacterAssetSO);
                mCharacterAssetSO = null;
            }
            // Passing true includes inactive children, so the indices Generate reads from bone
            // names also count inactive transforms; the array starts with obj itself.
            mAllBones = obj.GetComponentsInChildren<Transform>(true);
        }

        //--------------------------------------------------------------------------
        public virtual bool ChangeMatColor(Material mat, DfnRGBA[] rgbas)
        {
            // The base class changes no colour and reports failure.
            return false;
        }

        //--------------------------------------------------------------------------
        public virtual bool ChangeMatColor(Material mat, Color rgba, int index)
        {
            return false;
        }

        //--------------------------------------------------------------------------
        public bool ChangeAssetEvent(string partName)
        {
            try
            {
                // Checked in the order face, hair, body; the first match with a subscriber fires
                // and returns true. Any other name, or a part with no subscriber, gives false, and
                // a handler exception is logged and also gives false.
                if (LoadFaceCompleteEvent != null && partName == "face")
                {
                    LoadFaceCompleteEvent();
                    return true;
                }

                if (LoadHeadCompleteEvent != null && partName == "hair")
                {
                    LoadHeadCompleteEvent();
                    return true;
                }


                if (LoadBodyCompleteEvent != null && partName == "body")
                {
                    LoadBodyCompleteEvent();
                    return true;
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning(e.ToString());
            }

            return false;

        }
        //--------------------------------------------------------------------------
        public bool CallLoadCompleteEvent(int result)
        {
            try
            {
                if (LoadCompleteEvent != null)
                {
                    LoadCompleteEvent(result);
                    // Clearing after the call makes each registration fire at most once.
                    LoadCompleteEvent = null;
                    

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                // A throwing handler skips the clearing above, so the registrations stay and false
                // is returned.
                UnityEngine.Debug.LogWarning(ex.ToString());
                return false;
            }
            
        }


        //------------------------------------------------------------------------
        public bool HaveCallBackEvent()
        {
            return (LoadCompleteEvent != null);
        }

        //-------------------------------------------------------------------------
        public void SetManagerKey(string managerKey)
        {
            mManagerKey = managerKey;
        }

        //-------------------------------------------------------------------------
        public string GetManagerKey()
        {
            return mManagerKey;
        }
        //-------------------------------------------------------------------------
        public virtual void LoadStandardAnimtion(ref List<object> resList, uint dataseID, AssetPRI assetPRI = AssetPRI.DownloadPRI_Common)
        {

        }
       
        //--------------------------------------------------------------------------
        public virtual void CreateWithConfig(VisualPropertyInfo partNameList,EntityType entityType,bool isLoadBone,bool isLoadSkinned,bool isLoadAnim,bool isLoadLight)
        {

        }

        //--------------------------------------------------------------------------
        public virtual void Init(ESex sex, ERole role)
        {
        }

        //--------------------------------------------------------------------------
        public virtual void CreateNoConfig()
        {

        }
        //--------------------------------------------------------------------------
        public virtual void ClearBatch()
        {
        }

        //--------------------------------------------------------------------------
        public virtual void CreateOgreWithConfig(string baseAssetName, VisualPropertyInfo partNameList)
        {

        }

        //--------------------------------------------------------------------------
        public virtual void ChangeElement(string partName, string partNameAsset, String[] materialAsset, uint colorStyle)
        {

        }


        //-------------------------------------------------------------------------
        protected virtual bool LoadElement(string partName, string partNameAsset, String[] materialAsset, uint colorStyle,ref List<object> resList, uint dataseID)
        {
            return false;
        }

        //-------------------------------------------------------------------------
        protected virtual bool CheckAssetValid(string partNameAsset, String[] materialAsset)
        {
            string filePath;
            string newPartAssetName = partNameAsset; 
            // An empty path means the name has no entry in the version table, or the table is not
            // loaded, and that counts as valid. Only a listed path whose resource check fails
            // rejects the part.
            filePath = Singleton<CharacterVersionManager>.GetInstance().GetAssetPath(newPartAssetName);
            if (!string.IsNullOrEmpty(filePath) && !WWWLoaderManager.CheckResource(filePath))
            {
                return false;
            }


            // A null material list rejects the part even when the mesh check passed.
            if (materialAsset == null)
            {
                return false;
            }

            int count = materialAsset.Length;

            // Caps the check at the first material. For example, {"", "m"} skips the empty first
            // name and returns true without checking "m".
            count = Mathf.Min(count, 1);
            for (int i = 0; i < count; ++i)
            {
                if (string.IsNullOrEmpty(materialAsset[i]))
                {
                    continue;
                }
                string matName = materialAsset[i];
                filePath = Singleton<CharacterVersionManager>.GetInstance().GetAssetPath(matName);
                if (!string.IsNullOrEmpty(filePath) && !WWWLoaderManager.CheckResource(filePath))
                {
                    return false;
                }
            }


            return true;
        }
        
        //--------------------------------------------------------------------------
        public virtual int LoadAsset()
        {
           
            return 0;
        }
        //--------------------------------------------------------------------------
        public string GetAssetFileName(string parAssetName,String role ,String sex)
        {
            if (string.IsNullOrEmpty(parAssetName))
            {
                return string.Empty;
            }
            // A leading "**" is replaced by sex then role, a first '*' by sex, and a
            // second-position '*' by role. For example, with sex "f" and role "war", "**body"
            // gives "fwarbody", "*body" gives "fbody" and "a*b" gives "awarb".
            if (parAssetName[0] ==  '*' && parAssetName[1] == '*')
            {
                mTmpStringBuffer.Length = 0;
                mTmpStringBuffer.AppendFormat("{0}{1}{2}", sex, role, parAssetName.Substring(2));
                return mTmpStringBuffer.ToString();

            }
            else if (parAssetName[0] == '*')
            {
                mTmpStringBuffer.Length = 0;
                mTmpStringBuffer.AppendFormat("{0}{1}", sex, parAssetName.Substring(1)); 
                return mTmpStringBuffer.ToString();
            }
            else if (parAssetName[1] == '*')
            {
                mTmpStringBuffer.Length = 0;
                mTmpStringBuffer.AppendFormat("{0}{1}{2}", parAssetName.Substring(0,1),role, parAssetName.Substring(2));
                return mTmpStringBuffer.ToString();
            }

            // Names with no marker in their first two characters are returned unchanged.
            return parAssetName;

        }

        //--------------------------------------------------------------------------
        public void SetCharcterOSPos(Vector3 position)
        {
            if (mCharacterAssetSO != null)
            {
                // Sets local position, relative to the character object's parent.
                mCharacterAssetSO.transform.localPosition = position;
            }

        }

        //-----------------------------------------------------------------------
        public void ClearObj()
        {
             if (mCharacterAssetSO != null)
             {
                 GameObject.Destroy(mCharacterAssetSO);
                 mCharacterAssetSO = null;
             }
        }
        //--------------------------------------------------------------------------
        protected virtual void LoadStandardAnim(GameObject allAnim)
        {
           
            // With no character object there is nowhere to add clips, so nothing is copied.
            if (mCharacterAssetSO == null)
            {
                return;
            }
            if (null != allAnim)
            {
                Animation obj = allAnim.GetComponent<Animation>();
                foreach (AnimationState state in obj)
                {
                    // Each clip goes onto the character's legacy Animation component under the
                    // state's name.
                    mCharacterAssetSO.animation.AddClip(state.clip, state.name);
                }

                
            }
          
        }

        protected virtual GameObject LoadStandardAnim(String animName,Loader meshSingle)
        {
            if (mCharacterAssetSO == null)
            {
                return null;
            }

            // Each call makes a fresh instance, copies its clips, and then hands it to
            // CharacterSpawnManager under animName. The instance is returned even if it holds no
            // clips.
            GameObject obj = meshSingle.Instantiate() as GameObject;


            if (null != obj)
            {
                Animation objAnim = obj.GetComponent<Animation>();

                foreach (AnimationState state in objAnim)
                {
                    //-----------------------
                    if (null == state || null == state.clip)
                    {
                        // States without a clip are logged with the loader URL and skipped.
                        Debug.LogError("meshSingle.url ==== " + meshSingle.url);
                        continue;
                    }
                    //---------------------------------------------

                    mCharacterAssetSO.animation.AddClip(state.clip, state.name);
                }

                CharacterSpawnManager.GetInstance().AddObjMesh(animName, obj);
                
            }
            return obj;
            
        }

        //--------------------------------------------------------------------------
        protected GameObject LoadBoneAsset(Loader boneSingle)
        {
            if (boneSingle == null)
            {
                return null;
            }
            // The as-cast turns a result that is not a GameObject into null.
            GameObject boneInstance = boneSingle.Instantiate() as GameObject;
            if (boneInstance == null)
            {
                return null;
            }

            return boneInstance;
        }

        //--------------------------------------------------------------------------
        protected UnityEngine.Object LoadMeshAsset(Loader meshSingle)
        {
             if (meshSingle == null)
             {
                 return null;
             }

            // Returned as a plain Object; callers cast it to the type they expect.
            UnityEngine.Object mesh = meshSingle.Instantiate();

            return mesh;
        }

        //--------------------------------------------------------------------------
        public virtual bool LoadMesh(String partName,String meshName)
        {
            CharacterElement charELement;

            // The part's element is created on first use, so from this class's side LoadMesh
            // always returns true.
            if (false == mCurrentConfiguration.TryGetValue(partName, out charELement))
            {
                charELement = new CharacterElement();
                mCurrentConfiguration[partName] = charELement;
            }
            charELement.LoadMeshAsset(meshName);

            return true;
        }
        //--------------------------------------------------------------------------
        public virtual Material LoadMaterial(String partName,Material mat)
        {
            CharacterElement charELement;

            // Only parts already created by LoadMesh accept a material; the part's materials are
            // reset before the new one is added. A missing part gives null.
            if (mCurrentConfiguration.TryGetValue(partName, out charELement))
            {
                mCurrentConfiguration[partName].ResetMat();
                return charELement.AddMaterial(mat);
            }
              
            return null;
        }

        //--------------------------------------------------------------------------
        public virtual bool CharacterSoIsNull()
        {
            if (mCharacterAssetSO == null)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        //--------------------------------------------------------------------------
        public virtual GameObject Generate()
        {
            return Generate(mCharacterAssetSO);
        }

        //--------------------------------------------------------------------------
        public virtual GameObject Generate(bool isHide)
        {
            // When hiding, the object is returned as is and no meshes are combined.
            if (isHide)
            {
                return mCharacterAssetSO;
            }

            return Generate(mCharacterAssetSO);
        }

        //--------------------------------------------------------------------------
        public virtual GameObject InstantiateGenerate()
        {

            if (mCharacterAssetSO == null)
            {
                return null;
            }

            // The clone's rotation is reset to identity, whatever the source's rotation was.
            GameObject ins = GameObject.Instantiate(mCharacterAssetSO) as GameObject;
            ins.transform.rotation = Quaternion.identity;
            return ins;
        }
        //----------------------------------------------------------
        public virtual GameObject Generate(UnityEngine.GameObject root)
        {
            if (root == null)
            {
                return null;
            }

            mTmpBones.Clear();
            mTmpCombineInstances.Clear();
            mTmpMaterials.Clear();
            // Bones cached by SetBoneData take priority. Otherwise they come from root without the
            // inactive flag, so inactive transforms are left out of the indexed array.
            if (mAllBones == null)
            {
                mAllBones = root.GetComponentsInChildren<Transform>();
            }

            for (int i = 0; i < 3; ++i)
            {
                CharacterElement byteS = null;

                if (false == mCurrentConfiguration.TryGetValue(mPartName[i], out byteS))
                {
                    continue;
                }

                if (byteS == null)
                {
                    continue;
                }

                // Each part contributes only its first skinned renderer and the element's
                // material.
                SkinnedMeshRenderer src = byteS.GetSkinnedMeshRenderer(0);

                Material mat = byteS.GetMaterial();

                

                // A part without a renderer is logged and skipped; it adds no mesh, material or
                // bones.
                if (src == null)
                {
                    Debug.LogError("------------------------------------------");
                    continue;
                }

                // Each part adds its own material, so the material slots line up with the
                // unmerged submeshes even when body, hair and face share one material.
                if (mTmpMaterials.Count == 0)
                {
                    mTmpMaterials.Add(mat);
                }
                else
                {
                    mTmpMaterials.Add(mat);
                }

                // The mesh is cloned so combining does not touch the shared asset; the clones are
                // destroyed once CombineMeshes has copied them.
                mTmpCmbInstance.mesh = UnityEngine.Object.Instantiate(src.sharedMesh) as Mesh;
                mTmpCmbInstance.subMeshIndex = 0;
                mTmpCombineInstances.Add(mTmpCmbInstance);

                string[] boneNames = byteS.GetBoneNames();
                foreach (string boneName in boneNames)
                {
                    // Bone names hold integer indices into mAllBones. A non-numeric name makes
                    // Convert.ToInt32 throw, and an index past the end is logged and skipped.
                    int index = System.Convert.ToInt32(boneName);
                    if (index < mAllBones.Length)
                    {
                        mTmpBones.Add(mAllBones[index]);
                    }
                    else
                    {
                        Debug.LogError("index1-----------" + index + "====" + mAllBones.Length);
                    }
                }
                
            }


            // If root has no SkinnedMeshRenderer, nothing is written, but root is still returned.
            SkinnedMeshRenderer r = root.GetComponent<SkinnedMeshRenderer>();
            if (r != null)
            {
                r.quality = SkinQuality.Bone2;
                if (r.sharedMesh == null)
                {
                    r.sharedMesh = new Mesh();
                }
                // mergeSubMeshes false keeps one submesh per part, lined up with mTmpMaterials,
                // and useMatrices false copies vertices unchanged. For example, with body and face
                // present and hair missing, there are 2 submeshes: body is 0 and face is 1. The
                // bones are the body's followed by the face's.
                r.sharedMesh.CombineMeshes(mTmpCombineInstances.ToArray(), false, false);
                r.bones = mTmpBones.ToArray();
                r.materials = mTmpMaterials.ToArray();
                r.sharedMesh.RecalculateBounds();
            }

            for (int k = 0; k < mTmpCombineInstances.Count; ++k)
            {
                UnityEngine.Object.Destroy(mTmpCombineInstances[k].mesh);
            }
           

           return root;


        }

       

   }
}
