/*
 * Keeps the client's entities in three arrays of 256 places each. Server-assigned entities go in
 * mEntities, with slot 0 for the user. Client-created objects go in mObjEntities at the first free
 * place, and cinema entities go in mCinemaEntities. IsSlotValid accepts only 0 to 254, and 255 is
 * written into an entity's slot once it leaves its array. Entities are made by
 * SceneObjManager.CreateEntity, with the type chosen from the sheet type, and then filled by
 * BuildEntity. Removal calls OnRemoveOldEntity before DestroyEntity, or parks a delayed entity in
 * a removal list that UpdateAllEntity keeps updating until the GEDeleteMonsterEnity event or a
 * clear destroys it. UpdateAllEntity drives the per-frame work and also empties the slot list
 * cached by VisibleList.
 */
using System;
using Common;
using UnityEngine;
using System.Collections.Generic;



namespace T3GameClient
{
    /// <summary>
    /// Entity管理器
    /// </summary>
    public class EntityManager : Singleton<EntityManager>
    {
        /// <summary>
        /// Indexed by the slot number the server sends; AddEntity always puts the user in slot 0,
        /// which is where GetUserEntity reads it.
        /// </summary>
        private EntityCL[] mEntities;                                   //实体数组

        private EntityCL[] mObjEntities;                                //物件实体数组
        /// <summary>
        /// Cinema entities by slot, filled only by AddCinemaEntity and emptied by
        /// RemoveAllCinemaEntity.
        /// </summary>
        private CCinemaEntity[] mCinemaEntities;
        /// <summary>
        /// Holds entities already taken out of mEntities that still play on; UpdateAllEntity keeps
        /// updating them until OnDeleteMonsterEnity, ClearRemoveEntities or ClearOther destroys
        /// them.
        /// </summary>
        private List<EntityCL> mRemoveEntities = new List<EntityCL>();          //删除的实体队列
        /// <summary>
        /// Maps an id to the mEntities slots recorded by AddDropEntity; DropAllAttachedGifts builds
        /// those slots and then drops the entry.
        /// </summary>
        private Dictionary<UInt32, List<Byte>> mDropEntitys = new Dictionary<uint, List<byte>>();
        /// <summary>
        /// Slots queued by AddTeleportEntity, each at most once, and emptied by ShowTeleportEntity.
        /// </summary>
        private List<Byte> mTeleportSlotList = new List<Byte>();
        /// <summary>
        /// Counter handed out by GetObjEnitytID; OnInit seeds it with a random start.
        /// </summary>
        private UInt32 ObjEntityID = 0;
        /// <summary>
        /// Shared slot list filled by both VisibleList and EntityList; UpdateAllEntity clears it
        /// every frame.
        /// </summary>
        private QuickList<Byte> mVisibleEntityList = new QuickList<Byte>();
        /// <summary>
        /// Global switch: while false, UpdateAllEntity gives every entity the unvisible update, and
        /// RemoveEntity destroys entities at once instead of delaying them.
        /// </summary>
        private bool m_IsAllEntityVisible = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public EntityManager()
        {
            // Allocates the arrays and registers the delete-event handler, so the instance can be
            // used as soon as it is constructed.
            OnInit();
        }

        /// <summary>
        /// 实体列表
        /// </summary>
        public EntityCL[] entityList
        {
            get { return mEntities; }
        }

        public CCinemaEntity[] cinemaEntities
        {
            get { return mCinemaEntities; }
        }

        //遍历entitylist里的面片，判断
        public QuickList<Byte> VisibleList
        {
            get
            {
                // A non-empty list is returned as is, so the scan runs at most once per frame. An
                // empty result triggers a rescan on every read.
                if (mVisibleEntityList.Count > 0)
                {
                    //如果没有更新，直接返回上次
                    return mVisibleEntityList;
                }
                mVisibleEntityList.Clear();
                EntityCL entity = null;
                // Scans from the highest slot down, so slots come out in descending order. For
                // example, visible entities in slots 0 and 7 give [7, 0].
                for (int i = mEntities.Length - 1; i >= 0; --i)
                {
                    entity = mEntities[i];
                    if (entity == null)
                        continue;

                    if (entity.IsVisible == true)
                    {
                        mVisibleEntityList.Add((Byte)i);
                    }
                }
                return mVisibleEntityList;
            }
        }

        /// <summary>
        /// Writes every occupied slot, visible or not, into the same list that VisibleList caches.
        /// After this call, VisibleList returns this full list until UpdateAllEntity clears it.
        /// </summary>
        public QuickList<Byte> EntityList
        {
            get
            {
                mVisibleEntityList.Clear();
                EntityCL entity = null;
                for (int i = mEntities.Length - 1; i >= 0; --i)
                {
                    entity = mEntities[i];
                    if (entity == null)
                        continue;

                    // The Byte cast cannot truncate, because the array has 256 places and indices
                    // run from 0 to 255.
                    mVisibleEntityList.Add((Byte)i);
                }
                return mVisibleEntityList;
            }
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~EntityManager()
        {
        }

        /// <summary>
        /// Gives each array 256 places and picks a random starting object id, then subscribes
        /// OnDeleteMonsterEnity to GEDeleteMonsterEnity.
        /// </summary>
        public void OnInit()
        {
            InitEntitys(256);
            // Random.Range with int arguments excludes the upper bound, so the counter starts
            // between 0 and 9999.
            ObjEntityID = (UInt32)UnityEngine.Random.Range(0, 10000);
            m_IsAllEntityVisible = true;


            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEDeleteMonsterEnity, OnDeleteMonsterEnity);
        }


        public UInt32 GetObjEnitytID()
        {
            // Post-increment returns the current value and then advances; if seeded at 42,
            // successive calls return 42, 43, 44.
            return ObjEntityID++;
        }

        public void SetAllEntityVisible(bool visible)
        {
            m_IsAllEntityVisible = visible;
        }

        public bool IsAllEntityVisible()
        {
            return m_IsAllEntityVisible;
        }

        public void OnUpdateQuality()
        {

        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitEntitys(int count)
        {
            mEntities = new EntityCL[count];
            mObjEntities = new EntityCL[count];
            mCinemaEntities = new CCinemaEntity[count];
        }

        public EntityCL[] GetObjEntityList()
        {
            return mObjEntities;
        }

        public void AddDropEntity(UInt32 id, Byte ie)
        {
            // An unknown id gets a new list; a known id appends, so repeating a slot stores it
            // twice. For example, (5, 3) followed by (5, 9) gives entry 5 -> [3, 9].
            bool pHasKey = mDropEntitys.ContainsKey(id);
            if (pHasKey)
            {
                List<Byte> ls = mDropEntitys[id];
                if (ls != null)
                {
                    ls.Add(ie);
                }
            }
            else
            {
                List<Byte> ls = new List<byte>();
                if (ls != null)
                {
                    ls.Add(ie);
                }
                mDropEntitys.Add(id, ls);
            }
        }

        public void RemoveDropEntitys(UInt32 id)
        {
            if (mDropEntitys.ContainsKey(id))
            {
                mDropEntitys.Remove(id);
            }
        }

        public int DropAllAttachedGifts(UInt32 id)
        {
            // Returns 0 when the id has no entry. Otherwise it builds each recorded slot that
            // still holds an ItemEntity and then removes the entry.
            List<Byte> ls = GetDropEntitys(id);
            if (ls == null)
            {
                return 0;
            }

            int count = ls.Count;
            for (int i = 0; i < count; i++)
            {
                EntityCL et = Singleton<EntityManager>.GetInstance().GetEntity(ls[i]);
                if (et == null)
                {
                    continue;
                }

                ItemEntity pItem = et as ItemEntity;
                if (pItem == null)
                {
                    continue;
                }
                pItem.EngineBuild();
            }
            RemoveDropEntitys(id);
            // The count is the number of slots recorded, not the number built. With [3, 9] and
            // slot 9 empty, only slot 3 is built, yet 2 is returned.
            return count;

        }

        public List<Byte> GetDropEntitys(UInt32 id)
        {
            if (mDropEntitys.ContainsKey(id))
            {
                return mDropEntitys[id];
            }
            return null;
        }

        public void AddTeleportEntity(Byte slot)
        {
            // The Contains check keeps the queue free of duplicates, so one slot is built only
            // once per ShowTeleportEntity.
            if (!mTeleportSlotList.Contains(slot))
            {
                mTeleportSlotList.Add(slot);
            }
        }

        public void ShowTeleportEntity()
        {
            // Builds each queued SimpleEntity, announces it with OnCharacterCreated and reports
            // its position to GuideFx. Slots that are empty or hold another type are dropped along
            // with the rest when the queue is cleared.
            for (int i = 0, icount = mTeleportSlotList.Count; i < icount; i++)
            {
                SimpleEntity pSimpleEntity = GetEntity(mTeleportSlotList[i]) as SimpleEntity;
                if (pSimpleEntity != null)
                {
                    pSimpleEntity.EngineBuild();
                    pSimpleEntity.OnCharacterCreated();

                    //显示传送门指引
                    if (pSimpleEntity.GetInstance() != null && pSimpleEntity.GetInstance().InstanceObject != null)
                    {
                        // World z goes into uPosX and world x into uPosY, and the call passes
                        // uPosY first. The int casts truncate toward zero, so position (12.7, 0,
                        // -3.2) gives ReciveGuideDst(12, -3).
                        int uPosX = (int)pSimpleEntity.GetInstance().InstanceObject.transform.position.z;
                        int uPosY = (int)pSimpleEntity.GetInstance().InstanceObject.transform.position.x;
                        Singleton<GuideFx>.GetInstance().ReciveGuideDst(uPosY, uPosX);
                    }
                }
            }
            mTeleportSlotList.Clear();
        }

        /// <summary>
        /// Returns null at once for 0xFFFFFF. Otherwise it scans object places from the top and
        /// compares only ObjectEntity instances by dataset id, so the highest matching place wins.
        /// </summary>
        public EntityCL GetObjEntityByObjEntityID(UInt32 objEntityID)
        {
            if (objEntityID != 0xFFFFFFu)
            {
                for (int iIndex = mObjEntities.Length - 1; iIndex >= 0; --iIndex)
                {
                    ObjectEntity objEntity = mObjEntities[iIndex] as ObjectEntity;
                    if (objEntity != null)
                    {
                        if (objEntity.GetDatasetId() == objEntityID)
                        {
                            return mObjEntities[iIndex];
                        }
                    }
                }
            }
            return null;
        }

        public EntityCL GetObjEntity(int slot)
        {
            // Numbers above 255 are shifted down by 256, so 256 to 510 reach places 0 to 254.
            // Negatives, 255, and anything from 511 up return null.
            if (slot > 255)
            {
                slot -= 256;
            }
            if (IsSlotValid(slot))
                return mObjEntities[slot];

            return null;
        }

        private byte FindNullSlot()
        {
            // Checks places 0 to 254 only. The 255 it returns when all are full fails IsSlotValid,
            // which makes AddObjEntity return null.
            for (byte i = 0; i < 255; i++)
            {
                if (mObjEntities[i] == null)
                    return i;
            }

            return 255;
        }

        public EntityCL AddObjEntity(uint sheetId)
        {
            // Uses 255 as the master id.
            return AddObjEntity(255, sheetId);
        }

        public EntityCL AddObjEntity(uint masterID, uint sheetId)
        {
            // Logs and returns null when the sheet id is unknown.
            BellaZo.EntitySheet entitysheet = Singleton<SheetManager>.GetInstance().GetSheetByID(sheetId);
            if (entitysheet == null)
            {
                ClientCommon.Log("can't find sheetid ");
                return null;
            }
            return AddObjEntity(masterID, entitysheet);
        }

        public EntityCL AddObjEntity(uint masterID, BellaZo.EntitySheet entitysheet, uint fashionSlotId = 0)
        {
            // Takes the first free place, creates an entity for the sheet type, applies the
            // fashion slot to a MountEntity, sets the master and slot, then calls BuildEntity.
            Byte slot = FindNullSlot();
            if (!IsSlotValid(slot))
                return null;

            if (entitysheet == null)
            {
                ClientCommon.Log("can't find sheetid ");
                return null;
            }


            switch (entitysheet.mSheetType)
            {
                case BellaZo.EntitySheet.ESheetType.eST_Sitem: //塔防武器
                    {
                        mObjEntities[slot] = Singleton<SceneObjManager>.GetInstance().CreateEntity(EntityType.Weapon);
                        break;
                    }
                // Creature and Mount sheets both create a Mount entity.
                case BellaZo.EntitySheet.ESheetType.eST_Creature: //塔防 炮台
                    {
                        mObjEntities[slot] = Singleton<SceneObjManager>.GetInstance().CreateEntity(EntityType.Mount);
                        break;
                    }
                case BellaZo.EntitySheet.ESheetType.eST_Mount: //塔防 炮台
                    {
                        mObjEntities[slot] = Singleton<SceneObjManager>.GetInstance().CreateEntity(EntityType.Mount);
                        break;
                    }
                case BellaZo.EntitySheet.ESheetType.eST_Pet: //塔防 炮台
                    {
                        mObjEntities[slot] = Singleton<SceneObjManager>.GetInstance().CreateEntity(EntityType.Pet);
                        break;
                    }
                default:
                    {
                        // Any other sheet type leaves the place empty, and the null check below
                        // then returns null.
                        mObjEntities[slot] = null;
                        break;
                    }
            }

            EntityCL et = mObjEntities[slot];
            if (et == null)
            {
                return null;
            }

            MountEntity e = et as MountEntity;
            if (null != e)
            {
                e.SetShowType(fashionSlotId);
            }

            // Master and slot are set before BuildEntity runs. If the build fails, the master id
            // is reset to 0 and null is returned.
            et.SetMasterID(masterID);
            et.SetSlot(slot);
            bool ret = et.BuildEntity(slot, entitysheet);
            if (!ret)
            {
                et.SetMasterID(0);
                return null;
            }
            return et;
        }

        public bool RemoveObjEntity(Byte slot)
        {
            // Returns false for an invalid or empty place. Unlike RemoveEntity, this never delays
            // destruction and raises no UI event.
            if (!IsSlotValid(slot))
                return false;
            EntityCL et = mObjEntities[slot];
            if (et == null)
                return false;

            et.OnRemoveOldEntity();
            Singleton<SceneObjManager>.GetInstance().DestroyEntity(et);
            mObjEntities[slot] = null;
            return true;
        }


        public void RemoveAllClientEntity()
        {
            // The loop reaches 255, which RemoveObjEntity rejects, so places 0 to 254 are cleared.
            for (int i = 0; i < 256; ++i)
            {
                RemoveObjEntity((Byte)i);
            }
        }

        public void UpdateAllEntityHeight()
        {
            EntityCL entity = null;
            // Only active server entities recompute their height; object entities are not touched.
            for (int index = mEntities.Length - 1; index >= 0; --index)
            {
                entity = mEntities[index];
                if (entity != null && entity.IsActive())
                {
                    entity.ComputeHeight();
                }
            }
        }

        public void UpdateAllEntity(float deltaTime)
        {
            // Clearing the cache here makes the next VisibleList read rescan after this frame's
            // visibility has been applied.
            mVisibleEntityList.Clear();
            EntityCL entity = null;
            for (int index = mEntities.Length - 1; index >= 0; --index)
            {
                entity = mEntities[index];
                if (entity != null)
                {
                    // Visibility is refreshed first so that IsVisible below reflects the current
                    // frame.
                    entity.OnUpdateEntityVisible();

                    // Entities that are invisible, loading, or hidden by the global switch get
                    // only the reduced update. Otherwise a hidden entity gets OnHideObjUpdate and
                    // any other entity gets the full OnUpdate.
                    if (!entity.IsVisible || !m_IsAllEntityVisible || entity.IsLoading)
                    {
                        entity.OnUnvisbleUpdate(deltaTime);  //For Fixing Anim Event Can Not Call Fx On Spell B02!!!
                    }
                    else if (entity.IsHided)
                    {
                        entity.OnHideObjUpdate(deltaTime);
                    }
                    else
                    {
                        entity.OnUpdate(deltaTime);   //被剔除的不update
                    }
                    // Runs whichever update branch was taken.
                    entity.OnUpdateCommon();
                }

                // The object entity at the same index is updated every frame, with no visibility
                // checks.
                entity = mObjEntities[index];
                if (entity != null)
                {
                    entity.OnUpdate(deltaTime);
                }
            }

            //移除实体也必须update
            for (int index = 0, icount = mRemoveEntities.Count; index < icount; index++)
            {
                // Delayed-removal entities keep updating even though no slot holds them any more.
                if (mRemoveEntities[index] != null)
                {
                    mRemoveEntities[index].OnUpdate(deltaTime);
                }
            }

            // The visibility manager is updated last, after all entities.
            Singleton<EntityVisibilityManager>.GetInstance().OnUpdate(deltaTime);
        }

        // 获取指定slot上的Entity
        public EntityCL GetEntity(int slot)
        {
            // Only 0 to 254 pass, so 255 and any out-of-range number give null.
            if (IsSlotValid(slot))
                return mEntities[slot];
            return null;
        }

        public NPCEntity GetCurSelectEntity()
        {
            // Null when slot 0 holds no UserEntity or when the selected slot does not hold an
            // NPCEntity; GetSelectNPC gives the same result.
            UserEntity user = GetUserEntity();
            if (user == null)
                return null;

            NPCEntity select = Singleton<EntityManager>.GetInstance().GetEntity(user.Selection) as NPCEntity;

            return select;
        }

        // 根据alias得到指定的Entity
        public EntityCL GetEntityByAlias(UInt32 alias)
        {
            //遍历所有的entity，如果发现entity和alias相等，则退出
            for (int slot = 0; slot < 255; ++slot)
            {
                // Only CharacterEntity instances are compared, and the first match from slot 0
                // upward wins.
                CharacterEntity entity = mEntities[slot] as CharacterEntity;
                if (entity != null)
                {
                    if (entity.GetNpcAlias() == alias)
                        return entity;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the entity in the lowest slot whose sheet id equals sheetID, or null if none
        /// matches.
        /// </summary>
        public EntityCL GetEntityBySheetID(UInt32 sheetID)
        {
            for (int slot = 0; slot < 255; ++slot)
            {
                // Entities whose sheet id is not a BellaZo.SheetID are skipped.
                EntityCL entity = mEntities[slot] as EntityCL;
                if (entity == null)
                    continue;
                BellaZo.SheetID sheet = entity.getSheetID() as BellaZo.SheetID;
                if (sheet == null)
                {
                    continue;
                }
                if (sheet.ID == sheetID)
                {
                    return entity;
                }
            }
            return null;
        }

        // 根据ID得到指定的Entity
        public EntityCL GetEntityByDatasetId(UInt32 id)
        {
            //遍历所有的entity，如果发现entity和datset id相等，则退出
            for (int slot = 0; slot < 255; ++slot)
            {
                // Only CharacterEntity instances are compared, and the lowest matching slot wins.
                // This differs from GetEntityByCompressedIndex, which compares any entity and
                // scans from the top.
                CharacterEntity entity = mEntities[slot] as CharacterEntity;
                if (entity != null)
                {
                    if (entity.GetDatasetId() == id)
                        return mEntities[slot];
                }
            }

            return null;
        }

        public EntityCL GetRomovingEntityByDatasetID(UInt32 id)
        {
            if (mRemoveEntities == null)
            {
                return null;
            }
            // Searches the delayed-removal list in the order entities were added to it.
            for (int index = 0; index < mRemoveEntities.Count; index++)
            {
                if (mRemoveEntities[index].GetDatasetId() == id)
                {
                    return mRemoveEntities[index];
                }
            }
             return null;

        }

        public EntityCL GetFirstAroundEntity(NPCType type)
        {
            // Returns the first living CharacterEntity of the given NPC type, starting from slot
            // 0; dead entities are skipped.
            for (int i = 0; i < Singleton<EntityManager>.GetInstance().entityList.Length; i++)
            {
                EntityCL tmpEntity = Singleton<EntityManager>.GetInstance().GetEntity(i);
                if (tmpEntity == null)
                    continue;

                CharacterEntity entity = tmpEntity as CharacterEntity;
                if (entity == null) continue;

                if (entity.EntityIsDead())
                    continue;

                if (tmpEntity.GetNPCType() == type)
                    return tmpEntity;
            }

            return null;
        }

        public EntityCL GetFirstEntityByType(EntityType type)
        {
            // Matches any entity by its entity type, lowest slot first, with no check on whether
            // it is dead.
            for (int i = 0; i < Singleton<EntityManager>.GetInstance().entityList.Length; i++)
            {
                EntityCL tmpEntity = Singleton<EntityManager>.GetInstance().GetEntity(i);
                if (tmpEntity == null)
                    continue;

                if (tmpEntity.GetEntityType() == type)
                    return tmpEntity;
            }

            return null;
        }

        // 得到User
        public UserEntity GetUserEntity()
        {
            // The as-cast yields null when slot 0 is empty or holds anything other than a
            // UserEntity.
            return mEntities[0] as UserEntity;
        }

        public NPCEntity GetSelectNPC()
        {
            UserEntity user = GetUserEntity();
            if (user == null)
                return null;

            return Singleton<EntityManager>.GetInstance().GetEntity(user.Selection) as NPCEntity;
        }

        public EntityCL GetEntityByCompressedIndex(UInt32 compressedIndex)
        {
            //不是非选,同时服务器告诉客户端这个dataset是有的
            if (compressedIndex != 0xFFFFFFu)
            {
                for (int iIndex = mEntities.Length - 1; iIndex >= 0; --iIndex)
                {
                    EntityCL entity = mEntities[iIndex];
                    if (entity != null)
                    {
                        if (entity.GetDatasetId() == compressedIndex)
                        {
                            return entity;
                        }
                    }
                }
            }
            return null;
        }

        // 更新视觉属性
        public void UpdateVisualProperty(UInt32 gameCycle, Byte slot, UInt16 prop, Int32 pI, string strValue = null)
        {
            // Slot 255 and empty slots are ignored; the call is forwarded with the same slot.
            if (slot < 0 || 255 <= slot)
                return;

            if (mEntities[slot] == null)
                return;

            mEntities[slot].UpdateVisualProperty(gameCycle, slot, prop, pI, strValue);
        }

        // 重置视觉属性
        public void ReSetVisualProperty()
        {
            for (int idx = 0; idx < mEntities.Length; ++idx)
            {
                if (mEntities[idx] == null)
                    continue;

                // Resets property indexes 0 to 57 inclusive (58 calls per entity), fetching the
                // server tick again for each call.
                for (ushort i = 0; i <= 57; i++)
                {
                    mEntities[idx].ReSetVisualProperty(Singleton<GameClient>.GetInstance().GetNetManager().GetServerTick(), i);
                }
            }
        }

        public void ShowNpcPosInfo()
        {
            for (int idx = 0; idx < mEntities.Length; ++idx)
            {
                if (mEntities[idx] == null)
                    continue;
                mEntities[idx].ShowPosInfo();

            }
        }

        public void EngineBuildAll()
        {
            // Builds run from slot 0 upward, while EngineRemoveAll below runs from the top down.
            for (int i = 0; i < mEntities.Length; ++i)
            {
                if (mEntities[i] != null)
                    mEntities[i].EngineBuild();
            }
        }

        public void EngineRemoveAll()
        {
            for (int i = mEntities.Length - 1; i >= 0; --i)
            {
                if (mEntities[i] != null)
                    mEntities[i].EngineRemove();
            }
        }


        // 添加Entity
        public bool AddEntity(Byte slot, uint sheetId, ZenraLix.TNewEntityInfo NewEntityInfo)
        {
            // Checks the slot and sheet, creates the entity for the sheet type, sets its dataset
            // id and alias, builds it, then queues UI and quest events.
            if (!IsSlotValid(slot)) 
                return false;
            BellaZo.EntitySheet entitysheet = Singleton<SheetManager>.GetInstance().GetSheetByID(sheetId);
            if (entitysheet == null)
            {
                ClientCommon.Log("can't find sheetid " + sheetId);
                return false;
            }
            // Slot 0 always gets a User entity, whatever the sheet type. If it is already
            // occupied, only the dataset id is refreshed and false is returned, so the existing
            // user object is reused.
            if (slot == 0)
            {
                if (mEntities[slot] != null)
                {
                    mEntities[slot].SetDatasetId(NewEntityInfo.DataSetIndex);
                    return false;
                }
                mEntities[slot] = Singleton<SceneObjManager>.GetInstance().CreateEntity(EntityType.User);  //CreateEntity太耗了，20-50微秒
            }
            else
            {
                // Other slots choose the entity type from the sheet type. Unlisted types leave the
                // slot null, so false is returned.
                switch (entitysheet.mSheetType)
                {
                    case BellaZo.EntitySheet.ESheetType.eST_RaceStates: //Player
                        {
                            mEntities[slot] = Singleton<SceneObjManager>.GetInstance().CreateEntity(EntityType.Player);
                            break;
                        }
                    case BellaZo.EntitySheet.ESheetType.eST_Creature:
                        {
                            // 检查新nptype类型的正确性
                            BellaZo.NpcSheet npcEntitySheet = entitysheet as BellaZo.NpcSheet;
                            try
                            {
                                // Enum.Parse throws for text that names no SimpleNpcType member,
                                // which ends in the catch. The six listed types become SimpleNpc
                                // entities.
                                switch ((SimpleNpcType)Enum.Parse(typeof(SimpleNpcType), npcEntitySheet.NpcType))
                                {
                                    case SimpleNpcType.eSNT_Mine:
                                    case SimpleNpcType.eSNT_Hide:
                                    case SimpleNpcType.eSNT_Collection:
                                    case SimpleNpcType.eSNT_Item:
                                    case SimpleNpcType.eSNT_Teleport:
                                    case SimpleNpcType.eSNT_Door:
                                        {
                                            mEntities[slot] = Singleton<SceneObjManager>.GetInstance().CreateEntity(EntityType.SimpleNpc);
                                            break;
                                        }
                                    default:
                                        // Any other parsed value becomes an NPC entity only when
                                        // the text is exactly "NPC" or "Monster" (case-sensitive);
                                        // otherwise false is returned.
                                        if (npcEntitySheet.NpcType.Equals("NPC") ||
                                            npcEntitySheet.NpcType.Equals("Monster"))
                                        {
                                            mEntities[slot] = Singleton<SceneObjManager>.GetInstance().CreateEntity(EntityType.NPC);
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                        break;
                                }
                            }
                            catch (Exception e)
                            {
                                ClientCommon.Log(e.Message);
                                return false;
                            }
                            break;
                        }
                    case BellaZo.EntitySheet.ESheetType.eST_Material:
                        {
                            mEntities[slot] = Singleton<SceneObjManager>.GetInstance().CreateEntity(EntityType.Collection);
                            break;
                        }
                    case BellaZo.EntitySheet.ESheetType.eST_Sitem:
                        // Item and effect entities are created only when Global.IsMainClient
                        // returns true; otherwise the slot is nulled and false is returned.
                        if (Global.IsMainClient())
                        {
                            mEntities[slot] = Singleton<SceneObjManager>.GetInstance().CreateEntity(EntityType.Item);
                        }
                        else
                        {
                            mEntities[slot] = null;
                        }
                        break;
                    case BellaZo.EntitySheet.ESheetType.eST_Fx:
                        if (Global.IsMainClient())
                        {
                            mEntities[slot] = Singleton<SceneObjManager>.GetInstance().CreateEntity(EntityType.FX);
                        }
                        else
                        {
                            mEntities[slot] = null;
                        }
                        break;
                    case BellaZo.EntitySheet.ESheetType.eST_Pet: //Pet
                        {
                            mEntities[slot] = Singleton<SceneObjManager>.GetInstance().CreateEntity(EntityType.Pet);
                            break;
                        }
                    default:
                        {
                            mEntities[slot] = null;
                            break;
                        }
                }
            }


            EntityCL et = mEntities[slot];
            if (et == null)
            {
                return false;
            }
            // Dataset id and alias are set before BuildEntity, so the build can read them. A
            // failed build returns false.
            et.SetDatasetId(NewEntityInfo.DataSetIndex);
            et.SetNpcAlias(NewEntityInfo.Alias);
            bool ret = et.BuildEntity(slot,entitysheet);  //BuildEntity太耗了
            if (!ret)
            {
                return false;
            }

            // The UI add event carries the slot and the sheet id and is skipped for items.
            if (!et.IsItem())
            {
                ClientEvent pEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUIAddEntity);
                if (pEvent != null)
                {
                    pEvent.SetID(GameEventID.GEUIAddEntity);
                    pEvent.AddParameter(slot);
                    pEvent.AddParameter(sheetId);
                }
            }

            // While QuestMgrEx.mPortalFlag is set, each successful add queues a GEFindLoadTaskEnd
            // event with no parameters.
            if (Singleton<QuestMgrEx>.GetInstance().mPortalFlag)
            {
                //实体被创建，开始钱查
                ClientEvent pEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFindLoadTaskEnd);
            }

            return true;
        }

        // 移除所有的entity
        public void RemoveAllEntity()
        {
            //先移除了用户
            for (int slot = 0; slot < 256; ++slot)
            {
                // Destroys every entity at once, including the user in slot 0, with no delay and
                // no UI event. Slot 255 is rejected by IsSlotValid.
                RemoveEntityNoLogic((Byte)slot);
            }
            // Then destroys parked entities, clears the drop map and turns global visibility back
            // on.
            ClearOther();
        }

        public void RemoveAllEntityNotUser(bool refreshUser)
        {
            // Starting at slot 1 keeps the user in slot 0.
            for (int slot = 1; slot < 256; ++slot)
            {
                RemoveEntityNoLogic((Byte)slot);
            }
            ClearOther();
        }

        private void ClearOther()
        {
            // Does the same as ClearRemoveEntities, and also clears the drop map and resets the
            // global visibility switch.
            for (int index = 0; index < mRemoveEntities.Count; index++)
            {
                EntityCL entity = (EntityCL)mRemoveEntities[index];
                if (entity != null)
                {
                    entity.OnRemoveOldEntity();
                    Singleton<SceneObjManager>.GetInstance().DestroyEntity(entity); //删除entity
                    entity.SetSlot(255);
                    mRemoveEntities[index] = null;
                }
            }
            mRemoveEntities.Clear();
            mDropEntitys.Clear();
            m_IsAllEntityVisible = true;
        }

        public void ClearRemoveEntities()
        {
            // Destroys each parked entity and marks it with slot 255; mEntities is not touched
            // because these entities already left it.
            for (int index = 0; index < mRemoveEntities.Count; index++)
            {
                EntityCL entity = (EntityCL)mRemoveEntities[index];
                if (entity != null)
                {
                    entity.OnRemoveOldEntity();
                    Singleton<SceneObjManager>.GetInstance().DestroyEntity(entity); //删除entity
                    entity.SetSlot(255);
                    mRemoveEntities[index] = null;
                }
            }
            mRemoveEntities.Clear();
        }

        public void RemoveEntityNoLogic(Byte slot)
        {
            // Invalid or empty slots are ignored. Unlike RemoveEntity, this always destroys at
            // once and raises no UI event.
            if (!IsSlotValid(slot))
                return;
            EntityCL entity = mEntities[slot];
            if (entity == null)
            {
                return;
            }
            entity.OnRemoveOldEntity();
            Singleton<SceneObjManager>.GetInstance().DestroyEntity(entity); //删除entity
            // Setting slot 255 marks the entity as holding no slot; UpdateAllEntityHeadInfo skips
            // entities marked this way.
            entity.SetSlot(255);
            mEntities[slot] = null;
        }

        // 移除实体
        public bool RemoveEntity(Byte slot)
        {
            // Returns false for an invalid or empty slot, and true once the slot has been freed.
            if (!IsSlotValid(slot))
                return false;

            EntityCL entity = (EntityCL)mEntities[slot];
            if (entity != null)
            {
                // Destroys at once when the entity does not ask for a delayed removal, the scene
                // is changing, or global visibility is off. Otherwise it parks the entity in
                // mRemoveEntities and calls OnEntityDestroy.
                if (!entity.IsDelayRemove() || UserController.ScenceChanging || !m_IsAllEntityVisible)
                {
                    // 一些机制变化后，对象不会立即被删除
                    entity.OnRemoveOldEntity();
                    Singleton<SceneObjManager>.GetInstance().DestroyEntity(entity); //删除entity
                }
                else
                {
                    mRemoveEntities.Add(entity);
                    entity.OnEntityDestroy();

                }
                // Both paths free the slot and mark the entity with 255, so GetEntity stops
                // returning it even while it plays on in the removal list.
                entity.SetSlot(255);
                mEntities[slot] = null;

                // Both paths raise the UI delete event with the freed slot.
                ClientEvent pEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUIDeleteEnity);
                if (pEvent != null)
                {
                    pEvent.SetID(GameEventID.GEUIDeleteEnity);
                    pEvent.AddParameter(slot);
                }

                return true;
            }
            return false;
        }

        // 更新所有entity的头像信息(UI)
        public void UpdateAllEntityHeadInfo()
        {
            for (int index = 0; index < mEntities.Length; index++)
            {
                CharacterEntity pCharacterEntity = mEntities[index] as CharacterEntity;
                if (pCharacterEntity != null)
                {
                    // Entities marked with slot 255 are skipped.
                    if (pCharacterEntity.GetSlot() != 255)
                    {
                        pCharacterEntity.OnUpdateHeadInfo();
                    }
                }
            }

        }

        //同上，修改血条只改血条
        public void UpdateNPCHead()
        {
            for (int index = 0; index < mEntities.Length; index++)
            {
                // Every NPCEntity in the array is refreshed, with no check on its slot mark.
                NPCEntity pCharEntity = mEntities[index] as NPCEntity;
                if (pCharEntity == null)
                {
                    continue;
                }
                pCharEntity.OnUpdateHeadInfo();
            }
        }
        protected bool IsSlotValid(int slot)
        {
            // Accepts 0 to 254 only. 255 serves as the out-of-array mark and as FindNullSlot's
            // "full" result.
            if (slot >= 0 && slot < 255)
                return true;

            return false;
        }

        // 打印所有的EntityID
        public void DumpEntitys()
        {
        }

        public PetEntity GetPetEntityByOwnerSlotId(byte slot)
        {
            // The owner slot must be valid. The scan then returns the first pet, from slot 0
            // upward, whose mPlayerSlot equals it.
            if (IsSlotValid(slot))
            {
                for (int i = 0; i < mEntities.Length; i++)
                {
                    EntityCL tmpEntity = mEntities[i];
                    if (tmpEntity != null && tmpEntity.IsPet())
                    {
                        PetEntity petEntity = tmpEntity as PetEntity;
                        if (petEntity != null && petEntity.mPlayerSlot == slot)
                        {
                            return petEntity;
                        }
                    }
                }
            }
            return null;
        }

        private void OnDeleteMonsterEnity(ClientEvent eve)
        {
            // The entity is matched by reference; one that is not in the removal list is ignored.
            EntityCL entity = eve.GetParameter<EntityCL>(0);

            for (int i = 0, icount = mRemoveEntities.Count; i < icount; i++)
            {
                if (mRemoveEntities[i] == entity && entity != null)
                {
                    entity.OnRemoveOldEntity();
                    Singleton<SceneObjManager>.GetInstance().DestroyEntity(entity); //删除entity
                    mRemoveEntities.RemoveAt(i);
                    // Breaking right after RemoveAt stops the loop, whose count was cached, from
                    // indexing past the shortened list.
                    break;
                }
            }
        }

        public void ClearVPTree()
        {
            // Calls ClearVPTree on each occupied slot.
            for(int index = 0; index < mEntities.Length; index ++)
            {
                EntityCL tempEntity = mEntities[index];
                if (tempEntity == null)
                    continue;

                tempEntity.ClearVPTree();
            }
        }
        ///CCinemaEntity
        public bool AddCinemaEntity(byte slot, string meshName, string[] colorName, CCinemaEntity.LoadCompleteHandle eve)
        {
            // Returns false when the array is missing or the slot is outside 0 to 254.
            if (mCinemaEntities == null || !IsSlotValid(slot))
            {
                return false;
            }
            // The new entity replaces whatever the slot held. Its load-complete handler is
            // registered before EngineBuild starts the build.
            mCinemaEntities[slot] = new CCinemaEntity();
            mCinemaEntities[slot].RegisterLoadCompleteEvent(eve);
            mCinemaEntities[slot].EngineBuild(slot, meshName, colorName);
            return true;
        }

        public CCinemaEntity GetCinemaEntityByEntityID(uint slot)
        {
            // Returns the entry at the index as stored, which may be null; returns null when the
            // array is missing.
            if (mCinemaEntities == null)
            {
                return null;
            }
            return mCinemaEntities[slot];
        }


        /// <summary>
        /// 根据managerKey 获取创建的entity的数量
        /// </summary>
        /// <param name="managerKey"></param>
        /// <returns></returns>
        public int GetCinemaEntityCountByKey(string managerKey)
        {
            // A null or empty key counts 0. Otherwise it counts the cinema entities whose manager
            // key equals the given one.
            if(string.IsNullOrEmpty(managerKey) || mCinemaEntities == null)
            {
                return 0;
            }
            int count = 0;
            for(int index = 0; index < mCinemaEntities.Length; index ++)
            {
                if(mCinemaEntities[index] != null && managerKey.Equals(mCinemaEntities[index].GetManagerKey()))
                {
                    count ++;
                }
            }
            return count;
        }

        public void RemoveAllCinemaEntity()
        {
            if (mCinemaEntities == null)
            {
                return;
            }
            // Calls OnEntityDestroy on each cinema entity before its slot is emptied.
            for (int index = 0; index < mCinemaEntities.Length; index++)
            {
                if (mCinemaEntities[index] == null)
                    continue;

                mCinemaEntities[index].OnEntityDestroy();
                mCinemaEntities[index] = null;
            }
            Array.Clear(mCinemaEntities, 0, mCinemaEntities.Length);
        }



    }
}
