using System.Collections.Generic;
using UnityEngine;
using Common;
using BellaZo;

namespace T3GameClient
{
    /// <summary>
    /// A pet following its master, the player in slot mPlayerSlot. The user's own pet keeps a hate
    /// list (entities that hit the user or the pet, or that they hit; each entry fades after a
    /// while) from which the pet AI takes its target, walks where the AI sends it, reports its
    /// position to the server, and sits on its master's mount while the master rides.
    /// </summary>
    public class PetEntity : CharacterEntity
    {
        // Hate given to an entity the user hits back.
        private const int c_RoundMonsterHateValue = 1;

        public byte mPlayerSlot = 255;

        private List<CHatedData> mHatedList = new List<CHatedData>();
        private bool mRegisterMount = false;
        private bool mPointRemove = false;

        public PetEntity()
        {
        }

        public override EntityType GetEntityType()
        {
            return EntityType.Pet;
        }

        /// <summary>
        /// Server id of the pet, the dataset id of its entity.
        /// </summary>
        public uint PetId
        {
            get { return GetDatasetId(); }
        }

        /// <summary>
        /// True while the pet sits on its master's mount.
        /// </summary>
        public bool RegisterMount
        {
            get { return mRegisterMount; }
            set { mRegisterMount = value; }
        }

        public CharacterEntity GetMaster()
        {
            if (mPlayerSlot == 255)
            {
                return null;
            }
            return Singleton<EntityManager>.GetInstance().GetEntity(mPlayerSlot) as CharacterEntity;
        }

        /// <summary>
        /// The master has got on its mount: the pet takes its seat on it.
        /// </summary>
        public void CheckUpMount()
        {
            CharacterEntity master = GetMaster();
            if (master == null)
            {
                return;
            }
            MountEntity mount = master.GetMountEntity();
            if (mount != null)
            {
                mount.ResgisterPet(GetSlot());
            }
        }

        /// <summary>
        /// The master has got off: the pet leaves the mount.
        /// </summary>
        public void DownMount()
        {
            CharacterEntity master = GetMaster();
            MountEntity mount = master == null ? null : master.GetMountEntity();
            if (mount != null)
            {
                mount.UnResgisterPet(GetSlot());
            }
            mRegisterMount = false;
        }

        public void AddHateValue(uint datasetId, int hateValue)
        {
            if (datasetId == 0)
            {
                return;
            }
            CHatedData hatedData = FindHatedData(datasetId);
            if (hatedData == null)
            {
                hatedData = new CHatedData();
                hatedData.m_uDatasetID = datasetId;
                mHatedList.Add(hatedData);
            }
            hatedData.AddHateValue(hateValue);
        }

        /// <summary>
        /// An entity the user strikes back at also gets on the pet's hate list.
        /// </summary>
        public void AddRoundMosterHateValue(uint datasetId)
        {
            AddHateValue(datasetId, c_RoundMonsterHateValue);
        }

        public void ClearHateValue()
        {
            mHatedList.Clear();
        }

        /// <summary>
        /// Slot of the live entity with the most hate, or 255 when there is none.
        /// </summary>
        public byte GetAttackTargetSlot()
        {
            CHatedData best = null;
            byte bestSlot = 255;
            for (int i = 0; i < mHatedList.Count; ++i)
            {
                CHatedData hatedData = mHatedList[i];
                if (!hatedData.IsValid())
                {
                    continue;
                }
                CharacterEntity entity = Singleton<EntityManager>.GetInstance().GetEntityByDatasetId(hatedData.m_uDatasetID) as CharacterEntity;
                if (entity == null || entity.EntityIsDead())
                {
                    continue;
                }
                if (best == null || hatedData > best)
                {
                    best = hatedData;
                    bestSlot = entity.GetSlot();
                }
            }
            return bestSlot;
        }

        private CHatedData FindHatedData(uint datasetId)
        {
            for (int i = 0; i < mHatedList.Count; ++i)
            {
                if (mHatedList[i].m_uDatasetID == datasetId)
                {
                    return mHatedList[i];
                }
            }
            return null;
        }

        public override bool OnUpdate(float deltaTime)
        {
            for (int i = mHatedList.Count - 1; i >= 0; --i)
            {
                mHatedList[i].Update(deltaTime);
                if (!mHatedList[i].IsValid())
                {
                    mHatedList.RemoveAt(i);
                }
            }
            return base.OnUpdate(deltaTime);
        }

        /// <summary>
        /// Walks to pos. A flag without bit 0 starts a new way (older steps are dropped); with
        /// bit 0 the step follows the ones already queued.
        /// </summary>
        public void MoveToPosition(Vector3 pos, uint flag = 0)
        {
            if (EntityIsDead() || mRegisterMount)
            {
                return;
            }
            if ((flag & 0x1) == 0)
            {
                ForceStopMove();
            }
            AddStage(0, pos, ClientTime.GetInstance().SynServerTick, 0, EmMoveType.Normal, true);
        }

        /// <summary>
        /// Only the user's own pet tells the server where it is and where it steps next, in the
        /// server's units (as its pet position notice gives them), its heading in radians as the
        /// user's report (UserEntity.SendPos).
        /// </summary>
        protected override void SendPos(Vector3 srcPos, Vector3 destPos, float org, SendCause cause, bool sendNow = false)
        {
            if (!IsMyPet())
            {
                return;
            }
            int srcX = 0, srcY = 0, srcZ = 0, destX = 0, destY = 0, destZ = 0;
            GameClient.ClientPosToServerPos(srcPos.x, srcPos.y, srcPos.z, ref srcX, ref srcY, ref srcZ);
            GameClient.ClientPosToServerPos(destPos.x, destPos.y, destPos.z, ref destX, ref destY, ref destZ);
            LorvoNor.MsgPet.SendPetPosUpdateReport(srcX, srcY, destX, destY, (org - 90) / 180f * 3.1415925f, (byte)cause);
        }

        /// <summary>
        /// Marks that the pet was moved past a block (SetPointRemove) until the AI has taken note.
        /// </summary>
        public override void SetPointRemove()
        {
            mPointRemove = true;
        }

        /// <summary>
        /// Told to stop (by its AI, before a knockback or a charge): it stops where it stands.
        /// </summary>
        public override void StopMove()
        {
            ForceStopMove();
        }

        public bool GetPointRemoveFlag()
        {
            return mPointRemove;
        }

        public void ResetPointRemove()
        {
            mPointRemove = false;
        }

        /// <summary>
        /// The pet whose entity id (ArcID) is the active pet's (PetManager.m_PetActiveId) is the
        /// user's, whichever of the two comes first; it is let go when the id no longer matches
        /// (deactivated) or when it leaves the world.
        /// </summary>
        public override void OnUpdateCommon()
        {
            base.OnUpdateCommon();
            bool mine = mEntityID != 0 && (ulong)mEntityID == PetManager.GetInstance().m_PetActiveId;
            if (mine != (mPlayerSlot == 0))
            {
                SetMine(mine);
            }
        }

        /// <summary>
        /// Master slot 0 (the user) and the user's pet slot, then the pet AI and the battle
        /// interface told (GEBattlePetCreateFlag: present, the pet's slot); let go, both back to 255.
        /// </summary>
        private void SetMine(bool mine)
        {
            byte slot = GetSlot();
            mPlayerSlot = mine ? (byte)0 : (byte)255;
            UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (user != null && (mine || user.mPetSlot == slot))
            {
                user.mPetSlot = mine ? slot : (byte)255;
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEBattlePetCreateFlag, mine, slot);
        }

        public override void OnRemoveOldEntity()
        {
            if (mPlayerSlot == 0)
            {
                SetMine(false);
            }
            base.OnRemoveOldEntity();
        }

        /// <summary>
        /// The user's pet's bars and level go to the pet's listeners (the pet potion, the pet
        /// skills' costs, the battle interface's pet level), not to the user's level labels.
        /// </summary>
        public override void UpdateHP(int curHp, int maxHp)
        {
            base.UpdateHP(curHp, maxHp);
            if (IsMyPet())
            {
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEBattlePetHPChanged);
            }
        }

        public override void UpdateMP(int curMp, int maxMp)
        {
            if (IsMyPet())
            {
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEBattlePetMPChanged);
            }
        }

        public override void UpdateVisualLevel(uint gameCycle, long prop)
        {
            mLevelValue = (byte)prop;
            if (IsMyPet())
            {
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEBattlePetLevelChanged);
            }
        }

        /// <summary>
        /// The pet's model is built as an NPC's: the sheet's mesh and first colour (its manager
        /// key), its animation, and the sheet's name until the name property comes.
        /// </summary>
        public override bool EngineBuild()
        {
            PetSheet sheet = mSheet as PetSheet;
            if (sheet == null)
            {
                return false;
            }
            mModelName = sheet.mShowName;
            mAnimationSheet = GetAnimationSheet(sheet.mAnimConfig, false);
            mBars.SetShowName(sheet.mShowName);
            mVpInfo.SetDefaultClothe(sheet.mMeshName, sheet.mColorName);
            mManagerKey = string.Format("{0}-{1}", sheet.mMeshName, sheet.mColorName[0]);
            if (!base.EngineBuild())
            {
                return false;
            }
            UpdateShowInfo();
            return true;
        }

        /// <summary>
        /// As NPCEntity's: the first request for the key loads the model, a later one waits on
        /// the same spawn data (OnCharacterCreated when it is ready).
        /// </summary>
        public override void OnCharacterGenerate()
        {
            mCharacterSpawn.SetDataseID(GetDatasetId());
            SpawnData data = CharacterSpawnManager.GetInstance().GetNpcSpawnData(mManagerKey);
            if (data == null)
            {
                return;
            }
            if (SpawnData.SpawnStatus.READY == data.GetSpawnStatus() && null == data.mCharacterAssetSO)
            {
                data.SetSpawnStatus(SpawnData.SpawnStatus.EMPTY);
                data.mUseCount = 0;
            }
            EntitySpawnData entityData;
            entityData.mEntityType = mSlotType;
            entityData.mEntityId = GetDatasetId();
            entityData.mMapID = GameClient.GetInstance().MapID;
            data.AddRequestEntityUID(entityData);
            if (data.GetSpawnStatus() == SpawnData.SpawnStatus.EMPTY)
            {
                data.SetSpawnStatus(SpawnData.SpawnStatus.LOADING);
                mCharacterSpawn.CreateOgreWithConfig(mModelName, mVpInfo);
            }
            else
            {
                mCharacterSpawn.SetManagerKey(mManagerKey);
                SpawnDataManager.GetInstance().AddSpawnData(data);
            }
        }

        /// <summary>
        /// The model loaded: it is made the pet's object, as an NPC's, before the character's
        /// setup (Ready, shown).
        /// </summary>
        public override void OnCharacterCreated()
        {
            SetEntityComponent();
            if (GetInstance().InstanceObject == null)
            {
                return;
            }
            base.OnCharacterCreated();
        }

        /// <summary>
        /// Shown, the pet gets its head bar (ShowLifeBar needs it for its HP), as an NPC or a
        /// player does.
        /// </summary>
        public override bool OnEntityShow()
        {
            bool ret = base.OnEntityShow();
            if (ret)
            {
                AddHeadBar();
            }
            return ret;
        }

        /// <summary>
        /// The pet's name property (its given name); the sheet's name stands until it comes. The
        /// literal "NULL" is ignored, as for a player.
        /// </summary>
        public override void onStringAvailable(uint stringId, ref string value)
        {
            if (value == "NULL") return;
            mBars.SetShowName(value);
            OnUpdateHeadInfo();
        }

        /// <summary>
        /// The head bar's label is the pet's shown name, as an NPC's.
        /// </summary>
        public override void OnUpdateHeadInfo()
        {
            base.OnUpdateHeadInfo();
            SetHeadInfo(mBars.mShowName);
        }

        /// <summary>
        /// The head icon of the pet's sheet, in the rich text's image tag.
        /// </summary>
        public override string GetHeadIconImg()
        {
            PetSheet sheet = mSheet as PetSheet;
            return sheet == null ? string.Empty : string.Format("<I=0,64,64,0>{0}</I>", sheet.mHeadIcon);
        }

        public override void Reset()
        {
            base.Reset();
            mEntityID = 0;
            mPlayerSlot = 255;
            mHatedList.Clear();
            mRegisterMount = false;
            mPointRemove = false;
        }
    }
}
