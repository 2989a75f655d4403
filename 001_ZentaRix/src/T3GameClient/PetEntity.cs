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
        /// Only the user's own pet tells the server where it is and where it steps next.
        /// </summary>
        protected override void SendPos(Vector3 srcPos, Vector3 destPos, float org, SendCause cause, bool sendNow = false)
        {
            if (!IsMyPet())
            {
                return;
            }
            LorvoNor.MsgPet.SendPetPosUpdateReport((int)srcPos.x, (int)srcPos.z, (int)destPos.x, (int)destPos.z, org, (byte)cause);
        }

        /// <summary>
        /// Marks that the pet was moved past a block (SetPointRemove) until the AI has taken note.
        /// </summary>
        public override void SetPointRemove()
        {
            mPointRemove = true;
        }

        public bool GetPointRemoveFlag()
        {
            return mPointRemove;
        }

        public void ResetPointRemove()
        {
            mPointRemove = false;
        }

        public override void Reset()
        {
            base.Reset();
            mPlayerSlot = 255;
            mHatedList.Clear();
            mRegisterMount = false;
            mPointRemove = false;
        }
    }
}
