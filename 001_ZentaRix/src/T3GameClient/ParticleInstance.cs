using UnityEngine;
using System.Collections.Generic;

namespace T3GameClient
{
    /// <summary>
    /// One particle effect in the scene, handed out by FxManager. Until its asset has loaded it
    /// wraps an empty placeholder object, so callers can position, parent and play it at once;
    /// when the asset arrives the placeholder is replaced (keeping parent and local transform),
    /// a pending Play is applied and the load-complete handlers get the old and new transforms.
    /// </summary>
    public class ParticleInstance : Instance
    {
        public delegate void LoadCompleteHandle(Transform oldTrans, Transform trans);

        private string mFxName = string.Empty;
        private bool mIsLoadEnd = false;
        private bool mPlaying = false;
        private bool mHide = false;
        private int mFxWeight = 0;
        private EParticleCreatorType mCreatorType = EParticleCreatorType.ECreator_Unknown;
        private LoadCompleteHandle mLoadCompleteEvent = null;

        // Weapon the effect follows (AttachToWeapon); FxManager.Update moves it along.
        private ExStaticWeapon mAttachedWeapon = null;
        private Vector3 mAttachOffset = Vector3.zero;

        public string FxName
        {
            get { return mFxName; }
        }

        public bool IsLoadEnd
        {
            get { return mIsLoadEnd; }
        }

        public bool Playing
        {
            get { return mPlaying; }
        }

        public int FxWeight
        {
            get { return mFxWeight; }
        }

        public EParticleCreatorType creatorType
        {
            get { return mCreatorType; }
            set { mCreatorType = value; }
        }

        /// <summary>
        /// Longest duration of the effect's particle systems; 0 while the asset is loading.
        /// </summary>
        public float Duration
        {
            get
            {
                float duration = 0f;
                ParticleSystem[] systems = GetParticleSystems();
                for (int i = 0; i < systems.Length; ++i)
                {
                    if (systems[i] != null && systems[i].duration > duration)
                    {
                        duration = systems[i].duration;
                    }
                }
                return duration;
            }
        }

        /// <summary>
        /// Longest particle lifetime of the effect's particle systems; 0 while the asset is loading.
        /// </summary>
        public float LifeTime
        {
            get
            {
                float lifeTime = 0f;
                ParticleSystem[] systems = GetParticleSystems();
                for (int i = 0; i < systems.Length; ++i)
                {
                    if (systems[i] != null && systems[i].startLifetime > lifeTime)
                    {
                        lifeTime = systems[i].startLifetime;
                    }
                }
                return lifeTime;
            }
        }

        /// <summary>
        /// Time the effect still needs to fade out once stopped: the longest particle lifetime.
        /// </summary>
        public float RemainTime
        {
            get { return LifeTime; }
        }

        /// <summary>
        /// Turns the effect to face target; keepLevel keeps it upright (height ignored).
        /// </summary>
        public void LookAtTarget(Vector3 target, bool keepLevel)
        {
            Transform trans = GetTransform();
            if (trans == null)
            {
                return;
            }
            Vector3 dir = target - trans.position;
            if (keepLevel)
            {
                dir.y = 0.0f;
            }
            if (dir.sqrMagnitude <= 0.0f)
            {
                return;
            }
            Rotate = Quaternion.LookRotation(dir);
        }

        /// <summary>
        /// Who made the effect, from the kind of entity it belongs to.
        /// </summary>
        public static EParticleCreatorType GetCreatorType(EntityCL entity)
        {
            if (entity == null)
            {
                return EParticleCreatorType.ECreator_Unknown;
            }
            if (entity.IsUser())
            {
                return EParticleCreatorType.ECreator_User;
            }
            if (entity.IsPlayer())
            {
                return EParticleCreatorType.ECreator_Player;
            }
            if (entity.IsPet())
            {
                return entity.IsMyPet() ? EParticleCreatorType.ECreator_UserPet : EParticleCreatorType.ECreator_PlayerPet;
            }
            if (entity.IsMonster())
            {
                return EParticleCreatorType.ECreator_Monster;
            }
            return EParticleCreatorType.ECreator_Other;
        }

        /// <summary>
        /// Binds the instance to fxName: a finished object when the asset is already there,
        /// otherwise a placeholder that Load replaces later.
        /// </summary>
        public void Init(string fxName, GameObject go, bool isLoadEnd, bool hide, int fxWeight)
        {
            mFxName = fxName;
            mIsLoadEnd = isLoadEnd;
            mHide = hide;
            mFxWeight = fxWeight;
            mPlaying = false;
            mAttachedWeapon = null;
            Cast(go, false);
            SetActive(!mHide);
        }

        public bool RegisterLoadCompleteEvent(LoadCompleteHandle handle)
        {
            if (handle == null)
            {
                return false;
            }
            mLoadCompleteEvent += handle;
            return true;
        }

        /// <summary>
        /// Swaps the placeholder for the loaded object and tells the registered handlers.
        /// </summary>
        public void ResourceComplete(GameObject go)
        {
            if (go == null || mIsLoadEnd)
            {
                return;
            }
            Transform oldTrans = GetTransform();
            GameObject oldObject = ReplaceInstanceObject(go);
            if (oldObject != null)
            {
                GameObject.Destroy(oldObject);
            }
            mIsLoadEnd = true;
            SetActive(!mHide);
            if (mPlaying)
            {
                PlaySystems();
            }
            else
            {
                StopSystems();
            }
            if (mLoadCompleteEvent != null)
            {
                mLoadCompleteEvent(oldTrans, GetTransform());
                mLoadCompleteEvent = null;
            }
        }

        public void Play()
        {
            mPlaying = true;
            SetActive(!mHide);
            PlaySystems();
        }

        public void Stop()
        {
            mPlaying = false;
            StopSystems();
        }

        public void AttachToWeapon(Transform trans, Vector3 offset)
        {
            mAttachedWeapon = null;
            Parent(trans, offset);
        }

        public void AttachToWeapon(ExStaticWeapon weapon, Vector3 offset)
        {
            mAttachedWeapon = weapon;
            mAttachOffset = offset;
            UpdateAttach();
        }

        /// <summary>
        /// Keeps an effect attached with AttachToWeapon at the weapon's position plus the offset.
        /// </summary>
        public void UpdateAttach()
        {
            if (mAttachedWeapon != null)
            {
                Pos = mAttachedWeapon.Pos + mAttachOffset;
            }
        }

        public override void Reset()
        {
            base.Reset();
            mFxName = string.Empty;
            mIsLoadEnd = false;
            mPlaying = false;
            mHide = false;
            mFxWeight = 0;
            mCreatorType = EParticleCreatorType.ECreator_Unknown;
            mLoadCompleteEvent = null;
            mAttachedWeapon = null;
            mAttachOffset = Vector3.zero;
        }

        private ParticleSystem[] GetParticleSystems()
        {
            if (InstanceObject == null)
            {
                return new ParticleSystem[0];
            }
            return InstanceObject.GetComponentsInChildren<ParticleSystem>(true);
        }

        private void PlaySystems()
        {
            ParticleSystem[] systems = GetParticleSystems();
            for (int i = 0; i < systems.Length; ++i)
            {
                if (systems[i] != null)
                {
                    systems[i].Play();
                }
            }
        }

        private void StopSystems()
        {
            ParticleSystem[] systems = GetParticleSystems();
            for (int i = 0; i < systems.Length; ++i)
            {
                if (systems[i] != null)
                {
                    systems[i].Stop();
                }
            }
        }
    }
}
