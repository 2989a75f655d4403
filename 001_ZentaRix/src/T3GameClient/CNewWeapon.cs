/*
 * Builds a weapon entity from an item sheet, spawns its model once spawn data is ready, and
 * attaches that model to the master entity's model. BuildEntity derives the spawn key "mesh-color"
 * and the bone name, sets the attach point names and starts an NPC spawn. OnCharacterCreated later
 * fetches the spawn data by that key, casts the spawned object into the instance and tries to
 * attach. UpdateEntityAttach keeps retrying the attach until AttachSuccess is set. SetMount
 * switches between the sheet's attach points and a fixed root/chest pair with a z offset and
 * scaling.
 */
namespace T3GameClient
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class CNewWeapon : ObjectEntity
    {
        /// <summary>
        /// Vector3.zero means no saved scale; in mount mode this holds the weapon's scale from
        /// before it was multiplied, so the unmounted attach can restore it.
        /// </summary>
        private Vector3 mScale = Vector3.zero;
        private float mLocalZ;
        private float mMaxScale;
        /// <summary>
        /// Name of the point on the master; AttachObjPointW is the point on the weapon. InitData
        /// sets both to the same slot name.
        /// </summary>
        private string AttachObjPointC;
        private string AttachObjPointW;
        private bool mIsMount;

        public CNewWeapon()
        {
        }

        public void InitData(BellaZo.ItemSheet itemSheet)
        {
            string pointName = ObjectCommon.FromSlotToSlotName(itemSheet.mAttachment);
            AttachObjPointC = pointName;
            AttachObjPointW = pointName;
        }

        /// <summary>
        /// Clearing AttachSuccess makes the next UpdateEntityAttach run the attach again.
        /// </summary>
        public override void Reset()
        {
            mIsMount = false;
            mScale = Vector3.zero;
            AttachSuccess = false;
            base.Reset();
        }
        private void SaveFXTrasform()
        {
        }
        /// <summary>
        /// If the master cannot be found by mMasterID, AttachSuccess is left as it was, so
        /// UpdateEntityAttach retries on its next call.
        /// </summary>
        private void UpdateAttach()
        {
            GameObject masterObj = null;
            GameObject weaponObj = null;
            EntityCL master = EntityManager.GetInstance().GetEntityByCompressedIndex(mMasterID);
            if (null == master)
                return;
            masterObj = master.GetInstance().InstanceObject;
            weaponObj = GetInstance().InstanceObject;
            if (null != weaponObj && null != masterObj)
            {
                if (mIsMount)
                {
                    // Mount path, example: local z 1.0 with mLocalZ 0.3 becomes 0.7; scale (1,1,1)
                    // with mMaxScale 1.5 becomes (1.5,1.5,1.5), while mScale keeps (1,1,1).
                    AttachSuccess = EquipmentAttachUtil.AttachObjectTo(master.GetInstance(), "HP_root", weaponObj, "HP_chest", false);
                    Vector3 localposition = weaponObj.transform.localPosition;
                    localposition.z = weaponObj.transform.localPosition.z - mLocalZ;
                    weaponObj.transform.localPosition = localposition;
                    mScale = weaponObj.transform.localScale;
                    weaponObj.transform.localScale = mScale * mMaxScale;
                }
                else
                {
                    AttachSuccess = EquipmentAttachUtil.AttachObjectTo(master.GetInstance(), AttachObjPointC, weaponObj, AttachObjPointW, true);
                    // Zero means nothing was saved by a mount attach since the last reset, so the
                    // current scale is left untouched.
                    if (mScale != Vector3.zero)
                    {
                        weaponObj.transform.localScale = mScale;
                    }
                    SaveFXTrasform();
                }
            }
            else
            {
                // With either model missing, the saved scale is dropped so a later unmounted
                // attach will not restore a stale value.
                mScale.Set(0.0f, 0.0f, 0.0f);
            }
        }

        /// <summary>
        /// The model is detached from its parent before the entity is removed by its slot.
        /// </summary>
        public void UnEquip()
        {
            GameObject go = GetInstance().InstanceObject;
            if (null != go)
            {
                go.transform.parent = null;
            }
            EntityManager.GetInstance().RemoveObjEntity(EntitySlot);
        }

        public override void UpdateEntityAttach()
        {
            if (false == AttachSuccess)
            {
                UpdateAttach();
            }
        }

        /// <summary>
        /// Returns early when the mount state is unchanged, so repeated calls do not apply the z
        /// offset and the scale factor twice; the new localZ and maxScale are then ignored.
        /// </summary>
        public void SetMount(bool isMount, float localZ, float maxScale)
        {
            if (mIsMount == isMount)
                return;
            mIsMount = isMount;
            mMaxScale = maxScale;
            mLocalZ = localZ;
            UpdateAttach();
        }

        #region override

        /// <summary>
        /// Returns false when the sheet is not an ItemSheet. The shared static string buffer is
        /// emptied before each use, because it still holds text from earlier use.
        /// </summary>
        public override bool BuildEntity(byte slot, BellaZo.EntitySheet entitySheet)
        {
            BellaZo.ItemSheet itemSheet = entitySheet as BellaZo.ItemSheet;
            if (null == itemSheet)
                return false;

            EntitySlot = slot;
            ObjEntityID = EntityManager.GetInstance().GetObjEnitytID();

            AnimConfig = itemSheet.mItemAnimConfig;
            EntityCL.mTmpStringBuffer.Remove(0, EntityCL.mTmpStringBuffer.Length);
            EntityCL.mTmpStringBuffer.AppendFormat("{0}-{1}", itemSheet.mItemMesh, itemSheet.mItemColor);
            mManagerKey = EntityCL.mTmpStringBuffer.ToString();

            EntityCL.mTmpStringBuffer.Remove(0, EntityCL.mTmpStringBuffer.Length);
            EntityCL.mTmpStringBuffer.AppendFormat("{0}_characterbase", itemSheet.mItemMesh);
            mBoneName = EntityCL.mTmpStringBuffer.ToString();
            mSheetId = entitySheet.sheetID;
            InitData(itemSheet);

            mAnimationSheet = GetAnimationSheet(AnimConfig, false);

            // The spawn object is created only once and is reused on later builds.
            if (null == mCharacterSpawn)
            {
                mCharacterSpawn = new NPCSpawn(NPCType.Monster);
            }
            if (null != mCharacterSpawn)
            {
                mCharacterSpawn.Build(entitySheet);
            }
            OnCharacterGenerate();
            return true;
        }

        /// <summary>
        /// Any exception during spawn, cast or attach is caught and logged as a warning, so the
        /// caller never sees it.
        /// </summary>
        public override void OnCharacterCreated()
        {
            try
            {
                
               SpawnData spawnData = CharacterSpawnManager.GetInstance().GetNpcSpawnData(mManagerKey);
                if (null == spawnData)
                    return;
                GameObject go = spawnData.Spawn();
                if (null != go)
                {
                    GetInstance().Cast(go, true);
                }
                UpdateAttach();
                base.OnCharacterCreated();
            }
            catch (Exception except)
            {
                Debug.LogWarning("OnWeaponCreated Exception: " + except.ToString());
            }
        }

        public override EntityType GetEntityType()
        {
            return EntityType.Weapon;
        }
        #endregion
    }
}
