/*
 * Builds and holds one character model for a cinema slot, sharing spawn data with other entities
 * through a key made from the mesh name and the first colour name. EngineBuild records the slot
 * and key. OnCharacterGenerate then either starts a load, when the shared data is empty, or queues
 * this entity on data that is already loading or loaded. OnCharacterCreated obtains the
 * GameObject, keeps it across scene loads, hides it and fires the one-shot load-complete handlers.
 * OnEntityDestroy tears down the object or the spawn and clears the key.
 */
using System.Text;
using UnityEngine;


namespace T3GameClient
{
    public class CCinemaEntity
    {
        GameObject m_InstanceObject = null;
        Transform m_Transform = null;

        public ESlotType m_EntityType = ESlotType.Cinema;
        string mModelName = string.Empty;
        string mManagerKey = string.Empty;
        /// <summary>
        /// This is the same 255 value that EntityData.Reset pairs with ESlotType.Invalid;
        /// EngineBuild overwrites it.
        /// </summary>
        private byte EntitySlot = 255;

        CharacterSpawn mCharacterSpawn;

        public CCinemaEntity()
        {
            Init();
        }


        public GameObject InstanceObject
        {
            get
            {
                return m_InstanceObject;
            }
        }
        ~CCinemaEntity()
        {
            
        }

        #region AvatarData

        public void Init()
        {
            mVpInfo = new VisualPropertyInfo();
            mTmpStringBuffer = new StringBuilderEx(48);
        }

        public void Clear()
        {
            m_InstanceObject = null;
            m_Transform = null;

            mModelName = string.Empty;
            mManagerKey = string.Empty;
        }

        public CharacterSpawn EntitySpawn
        {
            set { mCharacterSpawn = value; }
            get { return mCharacterSpawn; }
        }

        public string GetManagerKey()
        {
            return mManagerKey;
        }

        public bool EngineBuild(byte slotID, string meshName, string[] colorName)
        {
            EntitySlot = slotID;
            mCharacterSpawn = new NPCSpawn(NPCType.Monster);
            mModelName = meshName;
            // With a null or empty colorName the key keeps its old value (empty on a fresh or
            // cleared entity), and no default clothes are set. Only the first colour enters the
            // key: mesh "m01" with colours {"c2","c3"} gives "m01-c2".
            if (null != colorName && colorName.Length > 0)
            {
                mVpInfo.SetDefaultClothe(meshName, colorName);

                // The builder is static and shared by every instance, so it is emptied before each
                // use.
                mTmpStringBuffer.Remove(0, mTmpStringBuffer.Length);
                mTmpStringBuffer.AppendFormat("{0}-{1}", meshName, colorName[0]);
                mManagerKey = mTmpStringBuffer.ToString();
            }

            UpdateShowInfo();
            return true;
        }

        private VisualPropertyInfo mVpInfo;

        private static StringBuilderEx mTmpStringBuffer;

        public void UpdateShowInfo()
        {
            OnCharacterGenerate();
        }

        private void OnCharacterGenerate()
        {
            mCharacterSpawn.SetDataseID(0);
            SpawnData spawnData = Singleton<CharacterSpawnManager>.GetInstance().GetNpcSpawnData(mManagerKey);
            // If there is no spawn data for the key, nothing is loaded and no load-complete
            // handler fires.
            if (spawnData == null)
            {
                return;
            }

            // Data marked READY but lacking its asset is treated as empty and its use count is
            // zeroed, so the branch below loads it again.
            if (spawnData.GetSpawnStatus() == SpawnData.SpawnStatus.READY && spawnData.mCharacterAssetSO == null)
            {
                spawnData.SetSpawnStatus(SpawnData.SpawnStatus.EMPTY);
                spawnData.mUseCount = 0;
            }

            EntitySpawnData entitySpawnData;
            if (spawnData.GetSpawnStatus() == SpawnData.SpawnStatus.EMPTY)
            {
                entitySpawnData.mEntityType = ESlotType.Cinema;
                entitySpawnData.mEntityId = EntitySlot;
                entitySpawnData.mMapID = Singleton<GameClient>.GetInstance().MapID;
                spawnData.AddRequestEntityUID(entitySpawnData);

                // Marking the data LOADING before the load starts sends later entities with the
                // same key to the else branch, where they only queue their request.
                spawnData.SetSpawnStatus(SpawnData.SpawnStatus.LOADING);
                mCharacterSpawn.RegisterLoadCompleteEvent(OnLoadCompleteEvent);
                mCharacterSpawn.CreateOgreWithConfig(mModelName, mVpInfo);
            }
            else
            {
                // When the data is already loading or loaded, the request is only queued and the
                // data is handed to SpawnDataManager; no second load starts.
                entitySpawnData.mEntityType = ESlotType.Cinema;
                entitySpawnData.mEntityId = EntitySlot;
                mCharacterSpawn.SetManagerKey(mManagerKey);
                entitySpawnData.mMapID = Singleton<GameClient>.GetInstance().MapID;
                spawnData.AddRequestEntityUID(entitySpawnData);
                Singleton<SpawnDataManager>.GetInstance().AddSpawnData(spawnData);
            }
        }

        public void OnCharacterCreated()
        {
            if (null == m_InstanceObject)
            {
                UnityEngine.GameObject go = null;
                // When the spawn holds no asset, a pooled object for the key is tried before a new
                // one is generated.
                if (mCharacterSpawn.CharacterSoIsNull())
                {
                    go = Singleton<CharacterSpawnManager>.GetInstance().GetGameObjectFromList(mManagerKey);
                }
                if (null == go)
                {
                    go = mCharacterSpawn.Generate(false);
                }
                if (null == go)
                {
                    // On failure the handlers still receive result 0, and m_InstanceObject stays
                    // null.
                    CallLoadCompleteEvent(0);
                    return;
                }
                m_InstanceObject = go;
                // The object survives scene loads, so it lasts until RemoveGameObject destroys it.
                GameObject.DontDestroyOnLoad(m_InstanceObject);
            }
            // This runs for new and reused objects alike, so the model is handed back inactive.
            m_InstanceObject.SetActive(false);

            CallLoadCompleteEvent(0);
        }

        public Transform GetTransform()
        {
            // The transform is cached on the first call made while an instance exists. Before that
            // the method returns null, and Clear drops the cache.
            if (null == m_Transform)
            {
                if (null != m_InstanceObject)
                {
                    m_Transform = m_InstanceObject.transform;
                }
            }
            return m_Transform;
        }

        public void OnEntityDestroy()
        {
            RemoveGameObject();
            Clear();
        }

        public void RemoveGameObject()
        {
            // Only one of the two is torn down: the live object if there is one, otherwise the
            // spawn. m_InstanceObject is not nulled here; OnEntityDestroy leaves that to Clear.
            if (null != m_InstanceObject)
            {
                GameObject.Destroy(m_InstanceObject);
            }
            else if (null != mCharacterSpawn)
            {
                mCharacterSpawn.Destroy();
                mCharacterSpawn.Reset();
            }
        }


        public delegate void LoadCompleteHandle(int result, string mManagerKey);
        LoadCompleteHandle LoadCompleteEvent;

        void OnLoadCompleteEvent(int result)
        {
            // Only result -20412 is forwarded; every other result from the spawn is dropped.
            if (-20412 == result)
            {
                CallLoadCompleteEvent(-20412);
            }
        }

        public void RegisterLoadCompleteEvent(LoadCompleteHandle eve)
        {
            this.LoadCompleteEvent += eve;
        }

        /// <summary>
        /// Handlers are one-shot: the list is cleared after a successful call, so callers must
        /// register again for each load. If a handler throws, the exception is logged, false is
        /// returned and the handlers stay registered.
        /// </summary>
        public bool CallLoadCompleteEvent(int result)
        {
            try
            {
                if (null != this.LoadCompleteEvent)
                {
                    this.LoadCompleteEvent(result, mManagerKey);
                    this.LoadCompleteEvent = null;
                    return true;
                }
                return false;
            }
            catch (System.Exception msg)
            {
                Debug.LogWarning(msg.ToString());
                return false;
            }

        }
        #endregion
        
    }

    public struct EntityData
    {
        public byte mSlotID;
        public ESlotType mEntityType;
        public void Reset()
        {
            mSlotID = 255;
            mEntityType = ESlotType.Invalid;
        }

        /// <summary>
        /// Returns true only when both the slot and the type match.
        /// </summary>
        public bool EntityEqual(EntityData enityData)
        {
            if (enityData.mEntityType == this.mEntityType &&
                enityData.mSlotID == mSlotID)
            {
                return true;
            }

            return false;

        }
    }
}
