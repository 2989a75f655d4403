/*
 * Limits how many other players, pets and monsters are drawn at once. OnUpdate runs a pass every
 * 0.25 s, or every 0.5 s at higher quality levels. UpdateHideEntity hides active, shown entities
 * beyond ShowDistance plus mDelta and gathers candidate indexes into an enemy list and a non-enemy
 * list. UpdateShowEntity then reveals hidden candidates within ShowDistance, enemies first, until
 * each type's cap is reached. The shown counters are also updated by the add/remove callbacks and
 * the cap setters, and the OnAdd callbacks start counted entities hidden so a later pass decides
 * whether they appear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using T3GameClient;
using BattleModule;

namespace T3GameClient
{
    class EntityVisibilityManager : Singleton<EntityVisibilityManager>
    {
        /// <summary>
        /// Indexes into entityList of non-enemy players and pets from the current pass; cleared and
        /// refilled on each pass.
        /// </summary>
        List<int> mEntityList = new List<int>();
        /// <summary>
        /// Indexes of enemy players and pets and of every non-exempt monster. This list is shown
        /// before mEntityList, so these entities get free slots first.
        /// </summary>
        List<int> mEnemyList = new List<int>();
        int mShowPlayerNum;
        int mShowMonsterNum;
        /// <summary>
        /// Monster cap, refreshed from HardWareCurOgreCount each time SetMaxSeenPlayerNum runs.
        /// </summary>
        int mMaxSeenMonsterNum;

        int mShowPetNum = 0;

        // 声明可看到的玩家数目的最大值
        int mMaxSeenPlayerAllowed = 30;
        int mMaxSeenPetAllowed = 30;
        /// <summary>
        /// Hysteresis margin: an entity is hidden only beyond ShowDistance + 4 but shown only
        /// within ShowDistance. Example: with ShowDistance 30, it hides past 34, shows at 30 or
        /// closer, and keeps its current state between the two.
        /// </summary>
        float mDelta = 4.0f;
        /// <summary>
        /// Seconds accumulated since the last full pass.
        /// </summary>
        float mUpdateTime = 0.0f;

        // 是否显示玩家名子
        bool mShowName = false;
        /// <summary>
        /// A non-positive player count from the hardware settings falls back to 10, while the pet
        /// count is taken as given. The monster cap is set inside SetMaxSeenPlayerNum. The shown
        /// counters start at 0 here, so the change handlers hide nothing.
        /// </summary>
        public EntityVisibilityManager()
        {
            int propNum = HardWareQuality.CurPlayerCount;
            if (propNum <= 0)
            {
                SetMaxSeenPlayerNum(10);
            }
            else
            {
                SetMaxSeenPlayerNum(propNum);
            }
            SetMaxSeenPetNum(HardWareQuality.CurPetCount);

            mShowName = Singleton<SysSetPlayerPrefsManager>.GetInstance().GetSysDispName("T3SS.PLAYERNAME");
        }
        /// <summary>
        /// Resets the counters and the timer only; caps, lists and each entity's IsHided are left
        /// untouched.
        /// </summary>
        public void Clear()
        {
            mShowPlayerNum  = 0;
            mShowMonsterNum = 0;
            mShowPetNum     = 0;
            mUpdateTime     = 0.0f;
        }

        /// <summary>
        /// Example: at quality 2, frames of 0.2 s reach 0.4 and return, then 0.6 runs a pass. The
        /// timer resets only after a pass, so if entityList is null the next frame tries again.
        /// </summary>
        public void OnUpdate(float deltaTime)
        {
            mUpdateTime += deltaTime;
            if (HardWareQuality.CurQualityLevel >= 2)
            {
                if (mUpdateTime < 0.5f)
                    return;
            }
            else if (mUpdateTime < 0.25f)
                return;

            mEntityList.Clear();
            mEnemyList.Clear();
            EntityCL[] allEntity = Singleton<EntityManager>.GetInstance().entityList;
            if (System.Object.ReferenceEquals(allEntity, null)) return;

            UpdateHideEntity(allEntity);
            // Enemies go first, so they claim the cap before friendly or neutral entities.
            UpdateShowEntity(allEntity, mEnemyList);
            UpdateShowEntity(allEntity, mEntityList);
            mUpdateTime = 0.0f;
        }

        /// <summary>
        /// Index 0 is taken as the main player. It is never hidden or counted and serves as the
        /// reference for IsFriend; every other slot must be a CharacterEntity to be considered.
        /// </summary>
        void UpdateHideEntity(EntityCL[] allEntity)
        {
            if (allEntity == null)
            {
                return;
            }

            CharacterEntity mainPlayer = null;
            for (int i = 0; i < allEntity.Length; ++i)
            {
                if (i == 0)
                {
                    mainPlayer = allEntity[i] as CharacterEntity;
                    continue;
                }

                CharacterEntity entity = allEntity[i] as CharacterEntity;
                if (System.Object.ReferenceEquals(entity, null))
                {
                    continue;
                }

                // Players are listed even when inactive or already hidden. Only an active, shown
                // player beyond the hide distance is hidden and uncounted.
                if (entity.GetEntityType() == EntityType.Player)
                {
                    if (SkillManager.IsFriend(mainPlayer, entity) == EmFriendShipType.EmEnemy)
                        mEnemyList.Add(i);
                    else
                        mEntityList.Add(i);

                    float dis = entity.UpdateEntityDistance();
                    if (!entity.IsActive())
                    {
                        continue;
                    }
                    if (entity.IsHided)
                    {
                        continue;
                    }

                    if (dis > xyjClient.Setting.ShowDistance + mDelta)
                    {
                        --mShowPlayerNum;
                        if (mShowPlayerNum < 0)
                        {
                            mShowPlayerNum = 0;
                        }

                        entity.OnHideObj();
                    }
                }
                else if (entity.GetEntityType() == EntityType.Pet)
                {
                    // Pets with mPlayerSlot 0 are neither listed nor hidden by this pass.
                    PetEntity isMine = entity as PetEntity;
                    if (System.Object.ReferenceEquals(isMine, null) || isMine.mPlayerSlot == 0)
                    {
                        continue;
                    }

                    if (SkillManager.IsFriend(mainPlayer, entity) == EmFriendShipType.EmEnemy)
                        mEnemyList.Add(i);
                    else
                        mEntityList.Add(i);

                    float dis = entity.UpdateEntityDistance();
                    if (!entity.IsActive())
                    {
                        continue;
                    }
                    if (entity.IsHided)
                    {
                        continue;
                    }

                    if (dis > xyjClient.Setting.ShowDistance + mDelta)
                    {
                        --mShowPetNum;
                        if (mShowPetNum < 0)
                        {
                            mShowPetNum = 0;
                        }

                        entity.OnHideObj();
                    }
                }
                else if (entity.GetNPCType() == NPCType.Monster)
                {
                    // Monsters with no NpcSheet, and bosses or harvestables, are skipped. All
                    // others go to the enemy list whatever their friendship.
                    BellaZo.NpcSheet npcSheet = entity.GetEntitySheet() as BellaZo.NpcSheet;
                    if (System.Object.ReferenceEquals(npcSheet, null))
                    {
                        continue;
                    }

                    if (IgnoreHideNPCType(npcSheet))
                    {
                        continue;
                    }

                    mEnemyList.Add(i);
                    float dis = entity.UpdateEntityDistance();

                    if (!entity.IsActive())
                    {
                        continue;
                    }
                    if (entity.IsHided)
                    {
                        continue;
                    }

                    if (dis > xyjClient.Setting.ShowDistance + mDelta)
                    {
                        --mShowMonsterNum;
                        entity.OnHideObj();
                    }
                }
            }
        }

        /// <summary>
        /// For each index from this pass, shows the entity if it is hidden, within ShowDistance and
        /// under its type's cap. UserDistance is the value refreshed by UpdateHideEntity just
        /// before, and the indexes must come from the same entityList.
        /// </summary>
        void UpdateShowEntity(EntityCL[] allEntity, List<int> entityList)
        {
            if (entityList == null)
            {
                return;
            }

            for (int i = 0; i < entityList.Count; ++i)
            {
                int entityid = entityList[i];
                CharacterEntity entity = allEntity[entityid] as CharacterEntity;
                if (System.Object.ReferenceEquals(entity, null))
                {
                    continue;
                }

                if (entity.GetEntityType() == EntityType.Player)
                {
                    if (entity.UserDistance > xyjClient.Setting.ShowDistance)
                    {
                        continue;
                    }
                    if (!entity.IsHided)
                    {
                        continue;
                    }

                    // Once the cap is reached, the remaining candidates stay hidden until a later
                    // pass frees a slot.
                    if (mShowPlayerNum < mMaxSeenPlayerAllowed)
                    {
                        entity.OnShowObj();
                        ++mShowPlayerNum;
                    }
                }
                else if (entity.GetEntityType() == EntityType.Pet)
                {
                    if (entity.UserDistance > xyjClient.Setting.ShowDistance)
                    {
                        continue;
                    }
                    if (!entity.IsHided)
                    {
                        continue;
                    }

                    if (mShowPetNum < mMaxSeenPetAllowed)
                    {
                        entity.OnShowObj();
                        ++mShowPetNum;
                    }
                }
                else if (entity.GetNPCType() == NPCType.Monster)
                {
                    if (entity.UserDistance > xyjClient.Setting.ShowDistance)
                    {
                        continue;
                    }
                    if (!entity.IsHided)
                    {
                        continue;
                    }

                    if (mShowMonsterNum < mMaxSeenMonsterNum)
                    {
                        entity.OnShowObj();
                        ++mShowMonsterNum;
                    }
                }
            }
        }

        /// <summary>
        /// Lowering the cap below the current shown count hides the surplus players at once, rather
        /// than waiting for OnUpdate.
        /// </summary>
        public void SetMaxSeenPlayerNum(int num)
        {
            int oldNum = mMaxSeenPlayerAllowed;
            mMaxSeenPlayerAllowed = num;
            mMaxSeenMonsterNum = HardWareQuality.HardWareCurOgreCount;
            OnMaxSeenPlayerNumChanged(oldNum, num);
        }

        /// <summary>
        /// Example: 12 players shown and a new cap of 8 gives dNum 4. The loop walks entityList
        /// from the end, hiding the first four shown PlayerEntity objects it finds and skipping
        /// index 0.
        /// </summary>
        protected void OnMaxSeenPlayerNumChanged(int oldNum, int newNum)
        {
            if (mShowPlayerNum > newNum)
            {
                // 如果该值减小，则要隐藏玩家实体
                int dNum = mShowPlayerNum - newNum;
                EntityCL[] allEntity = Singleton<EntityManager>.GetInstance().entityList;
                if (allEntity == null)
                {
                    return;
                }

                for (int i = allEntity.Length - 1; i >= 0 && dNum > 0; --i)
                {
                    if (i == 0)
                    {
                        continue;
                    }
                    
                    PlayerEntity entity = allEntity[i] as PlayerEntity;
                    if (System.Object.ReferenceEquals(entity, null))
                    {
                        continue;
                    }

                    if (entity.IsHided)
                    {
                        continue;
                    }

                    entity.OnHideObj();
                    --mShowPlayerNum;
                    if (mShowPlayerNum < 0)
                    {
                        mShowPlayerNum = 0;
                    }
                    --dNum;
                }
            }
        }

        /// <summary>
        /// Slots 0 and 254 are left alone and never counted. Every other new player starts hidden
        /// in both branches, so the count rises only when UpdateShowEntity shows it.
        /// </summary>
        public void OnAddPlayerEntity(PlayerEntity newEntity)
        {
            if (System.Object.ReferenceEquals(newEntity, null))
            {
                return;
            }

            if (newEntity.GetSlot() == 0 ||
                newEntity.GetSlot() == 254)
            {
                return;
            }

            if (mShowPlayerNum < mMaxSeenPlayerAllowed)
            {
                newEntity.IsHided = true;
            }
            else
            {
                newEntity.IsHided = true;
            }
        }

        /// <summary>
        /// Only a player that was shown lowers the count; isChangeScene is not read.
        /// </summary>
        public void OnRemovePlayerEntity(PlayerEntity entity, bool isChangeScene)
        {
            if (System.Object.ReferenceEquals(entity, null))
            {
                return;
            }

            if (entity.GetSlot() == 0 ||
                entity.GetSlot() == 254)
            {
                return;
            }

            if (entity.IsHided)
            {
                return;
            }
            
            --mShowPlayerNum;
            if (mShowPlayerNum < 0)
            {
                mShowPlayerNum = 0;
            }
        }

        /// <summary>
        /// Monsters without a sheet, and exempt ones, are shown at once and stay outside the count.
        /// All others start hidden.
        /// </summary>
        public void OnAddMonsterEntity(NPCEntity entity)
        {
            if (System.Object.ReferenceEquals(entity, null))
            {
                return;
            }

            BellaZo.NpcSheet npcSheet = entity.GetEntitySheet() as BellaZo.NpcSheet;
            if (System.Object.ReferenceEquals(npcSheet, null) || IgnoreHideNPCType(npcSheet))
            {
                entity.IsHided = false;
                return;
            }

            if (mShowMonsterNum < mMaxSeenMonsterNum)
            {
                entity.IsHided = true;
            }
            else
            {
                entity.IsHided = true;
            }
        }

        /// <summary>
        /// Applies the same exemptions as OnAddMonsterEntity, so only monsters that were counted
        /// and shown lower mShowMonsterNum.
        /// </summary>
        public void OnRemoveMonsterEntity(NPCEntity entity, bool isChangeScene)
        {
            if (System.Object.ReferenceEquals(entity, null))
            {
                return;
            }

            BellaZo.NpcSheet npcSheet = entity.GetEntitySheet() as BellaZo.NpcSheet;
            if (System.Object.ReferenceEquals(npcSheet, null))
            {
                return;
            }

            if (IgnoreHideNPCType(npcSheet))
            {
                return;
            }

            if (entity.IsHided)
            {
                return;
            }

            --mShowMonsterNum;
        }

        /// <summary>
        /// Writes the preference only when the value changes, storing the bool's ToString text.
        /// </summary>
        public void SetShowName(bool show)
        {
            if (mShowName == show)
            {
                return;
            }

            mShowName = show;
            Singleton<SysSetPlayerPrefsManager>.GetInstance().SetSysDispName("T3SS.PLAYERNAME", mShowName.ToString());
        }

        public bool IsShowName()
        {
            return mShowName;
        }

        /// <summary>
        /// Bosses and harvestable NPCs bypass hiding and the monster cap; a null sheet is not
        /// exempt.
        /// </summary>
        private bool IgnoreHideNPCType(BellaZo.NpcSheet npcSheet)
        {
            if (npcSheet == null)
            {
                return false;
            }

            if (npcSheet.mOfficeLvl == TOfficeLvl.Boss || npcSheet.mHarvestable)
            {
                return true;
            }

            return false;
        }

        public int GetCurrentDisplayConfig()
        {
            return mMaxSeenPlayerAllowed;
        }

        /// <summary>
        /// Player cap bounds and change step are read straight from the hardware quality settings.
        /// </summary>
        public int GetDisplayerSettingPlayerMax()
        {
            return HardWareQuality.HardWareMaxPlayerCount;
        }

        public int GetDisplayerSettingPlayerMin()
        {
            return HardWareQuality.HardWareMinPlayerCount;
        }

        public int GetDisplayerChangeRate()
        {
            return HardWareQuality.VisibleEntityChangeRate;
        }

        public void SetMaxSeenPetNum(int num)
        {
            int oldNum = mMaxSeenPetAllowed;
            mMaxSeenPetAllowed = num;
            OnMaxSeenPetNumChanged(oldNum, num);
        }

        /// <summary>
        /// Like the player version, except that pets with mPlayerSlot 0 are skipped, since they are
        /// not counted.
        /// </summary>
        protected void OnMaxSeenPetNumChanged(int oldNum, int newNum)
        {
            if (mShowPetNum > newNum)
            {
                // 如果该值减小，则要隐藏宠物实体
                int dNum = mShowPetNum - newNum;
                EntityCL[] allEntity = Singleton<EntityManager>.GetInstance().entityList;
                if (allEntity == null)
                {
                    return;
                }

                for (int i = allEntity.Length - 1; i >= 0 && dNum > 0; --i)
                {
                    if (i == 0)
                    {
                        continue;
                    }

                    PetEntity entity = allEntity[i] as PetEntity;
                    if (System.Object.ReferenceEquals(entity, null))
                    {
                        continue;
                    }

                    if (entity.mPlayerSlot == 0 || entity.IsHided)
                    {
                        continue;
                    }

                    entity.OnHideObj();
                    --mShowPetNum;
                    if (mShowPetNum < 0)
                    {
                        mShowPetNum = 0;
                    }
                    --dNum;
                }
            }
        }

        /// <summary>
        /// Slot 255 is ignored; every other pet starts hidden until a pass shows it.
        /// </summary>
        public void OnAddPetEntity(PetEntity entity)
        {
            if (System.Object.ReferenceEquals(entity, null))
            {
                return;
            }

            if (entity.GetSlot() == 255)
            {
                return;
            }

            if (mShowPetNum < mMaxSeenPetAllowed)
            {
                entity.IsHided = true;
            }
            else
            {
                entity.IsHided = true;
            }
        }

        /// <summary>
        /// Pets with mPlayerSlot 0 or slot 255 were never counted, so removing them leaves
        /// mShowPetNum unchanged.
        /// </summary>
        public void OnRemovePetEntity(PetEntity entity)
        {
            if (System.Object.ReferenceEquals(entity, null))
            {
                return;
            }

            if (entity.mPlayerSlot == 0 ||
                entity.GetSlot() == 255)
            {
                return;
            }

            if (entity.IsHided)
            {
                return;
            }

            --mShowPetNum;
            if (mShowPetNum < 0)
            {
                mShowPetNum = 0;
            }
        }


        /// <summary>
        /// Handles only pets with mPlayerSlot 0. Such a pet is shown directly whenever it is
        /// hidden, outside the counters and the pet cap.
        /// </summary>
        public void OnUpdatePetEntity(PetEntity entity)
        {
            if (System.Object.ReferenceEquals(entity, null) || entity.mPlayerSlot != 0)
            {
                return;
            }

            if (entity.IsHided)
            {
                entity.OnShowObj();
            }
        }

        public int GetCurrentDisplayPetConfig()
        {
            return mMaxSeenPetAllowed;
        }

        public int GetDisplayerSettingPetMax()
        {
            return HardWareQuality.HardWareMaxPetCount;
        }

        public int GetDisplayerPetChangeRate()
        {
            return HardWareQuality.VisiblePetChangeRate;
        }
    }

}
