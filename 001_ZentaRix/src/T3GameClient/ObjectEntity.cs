/*
 * Builds client-side scene objects and relays property values from the DBRoot store to callbacks.
 * ObjectEntity records a spawn request, keyed by mManagerKey and its dataset id, in a spawn record
 * shared through CharacterSpawnManager, and starts model creation when that record is empty. When
 * the instance exists, OnCharacterCreated reads the same record, links the instance into
 * SceneObjManager and initialises animation. Animation playback stores the chosen sheet in
 * mCurAnimationSheet, which the transition and audio handlers read later. The observer classes
 * each turn the node they are handed in Update into a typed value and pass it to one delegate,
 * which Clear and Reset set to null.
 */
using System;
using Common;
using ZenraLix;
using BellaZo;
using UnityEngine;

namespace T3GameClient
{

	public class ObjectEntity : EntityCL
	{
		protected uint ObjEntityID;
		protected string AnimConfig;
		protected bool AttachSuccess;
		protected byte EntitySlot = 0xff;
		/// <summary>
		/// Defaults to Client and is the slot type the parameterless OnCharacterGenerate puts into
		/// spawn requests.
		/// </summary>
		public ESlotType m_EntityType = ESlotType.Client;

		public ObjectEntity():base()
		{
		}

		/// <summary>
		/// Forwards m_EntityType, so a subclass that changes that field has its own slot type
		/// recorded in the request.
		/// </summary>
		public virtual void OnCharacterGenerate()
		{
			OnCharacterGenerate(m_EntityType);
		}

		/// <summary>
		/// Called in OnCharacterGenerate after the dataset id is set and before the spawn record is
		/// looked up; it is empty here, so subclasses can add their own resource checks.
		/// </summary>
		protected virtual void CheckObjectRes()
		{

		}

		/// <summary>
		/// Appends to validRes, without clearing it, each asset path that CharacterVersionManager
		/// resolves to a non-empty string and WWWLoaderManager.CheckResource rejects. For example,
		/// Clothe "robe" with colour entries {"a", ""} checks "robe_characterbase", "robe" and "a",
		/// so at most three paths are added.
		/// </summary>
		protected override void CheckResource(System.Collections.Generic.List<string> validRes)
		{

			// With no colour sheets nothing is added, even when the base and cloth files are
			// absent.
			if (mVpInfo.ClotheColor == null || mVpInfo.ClotheColor.Length == 0)
			{
				return;
			}

			if (mCharacterSpawn == null)
			{
				return;
			}

			string clothBaseKey = string.Format("{0}_characterbase", mVpInfo.Clothe);
			string clothKey = mVpInfo.Clothe;
			string baseFile = Singleton<CharacterVersionManager>.GetInstance().GetAssetPath(clothBaseKey);
			string clothFile = Singleton<CharacterVersionManager>.GetInstance().GetAssetPath(clothKey);

			if (!string.IsNullOrEmpty(baseFile) && !WWWLoaderManager.CheckResource(baseFile))
			{
				validRes.Add(baseFile);
			}
			if (!string.IsNullOrEmpty(clothFile) && !WWWLoaderManager.CheckResource(clothFile))
			{
				validRes.Add(clothFile);
			}
			for (int i = 0; i < mVpInfo.ClotheColor.Length; i++)
			{
				string sheetID = mVpInfo.ClotheColor[i];
				// Empty colour entries are skipped and not resolved.
				if (string.IsNullOrEmpty(sheetID))
				{
					continue;
				}
				string colorFile = Singleton<CharacterVersionManager>.GetInstance().GetAssetPath(sheetID);
				if (!string.IsNullOrEmpty(colorFile) && !WWWLoaderManager.CheckResource(colorFile))
				{
					validRes.Add(colorFile);
				}
			}
		}
		/// <summary>
		/// Joins this entity to the spawn record for mManagerKey. Only the requester that finds the
		/// record EMPTY starts model creation; later requesters append their request while it
		/// loads. Nothing is requested when the record does not exist.
		/// </summary>
		public void OnCharacterGenerate(ESlotType entityType)
		{
			mCharacterSpawn.SetDataseID(GetDatasetId());
			CheckObjectRes();

			SpawnData characterSpawn = Singleton<CharacterSpawnManager>.GetInstance().GetNpcSpawnData(mManagerKey);
			if (characterSpawn == null)
			{
				return;
			}

			// A record marked READY that has no mCharacterAssetSO is treated as empty: its status
			// goes back to EMPTY and mUseCount to 0, so the next branch loads it again.
			if (characterSpawn.GetSpawnStatus() == SpawnData.SpawnStatus.READY && characterSpawn.mCharacterAssetSO == null)
			{
				characterSpawn.SetSpawnStatus(SpawnData.SpawnStatus.EMPTY);
				characterSpawn.mUseCount = 0;
			}
			// First requester: adds its request, marks the record LOADING so later callers take
			// the else branch, and starts creation through mCharacterSpawn.
			if (characterSpawn.GetSpawnStatus() == SpawnData.SpawnStatus.EMPTY)
			{
				EntitySpawnData requestEntityData;
				requestEntityData.mEntityType = entityType;
				requestEntityData.mEntityId = GetDatasetId();
				requestEntityData.mMapID = Singleton<GameClient>.GetInstance().MapID;
				characterSpawn.AddRequestEntityUID(requestEntityData);
				characterSpawn.SetSpawnStatus(SpawnData.SpawnStatus.LOADING);
				if (mAnimationSheet != null)
				{
					mCharacterSpawn.CreateOgreWithConfig(mModelName, mVpInfo);
				}
				else
				{
					mCharacterSpawn.CreateOgreWithConfig(mModelName, mVpInfo);
				}
			}
			else
			{
				// The record is LOADING or READY with an asset: the request is appended and the
				// record is passed to SpawnDataManager, with no new creation started here.
				EntitySpawnData requestEntityData;
				requestEntityData.mEntityType = entityType;
				requestEntityData.mEntityId = GetDatasetId();
				mCharacterSpawn.SetManagerKey(mManagerKey);
				requestEntityData.mMapID = Singleton<GameClient>.GetInstance().MapID;
				characterSpawn.AddRequestEntityUID(requestEntityData);
				Singleton<SpawnDataManager>.GetInstance().AddSpawnData(characterSpawn);
			}
		}




		/// <summary>
		/// Looks up the sheet for animState in NORMAL mode and stores it in mCurAnimationSheet,
		/// which EndAnimTransition and OnAnimationChanged read. It then plays it looped with the
		/// default crossfade. It returns false and logs a warning when there is no sheet table or
		/// no entry for the state.
		/// </summary>
		public override bool PlayAnimation(TAnimStateStateId animState, float speedModifer = 1.0f)
		{

			if (mAnimationSheet == null)
			{
				return false;
			}

			mCurAnimationSheet = mAnimationSheet.GetAnimation(MBEHAV.EMode.NORMAL, animState);
			if (mCurAnimationSheet == null)
			{
				mCurAnimationSheet = mAnimationSheet.GetAnimation(MBEHAV.EMode.NORMAL, animState);
				if (mCurAnimationSheet == null)
				{
					DebugLog.LogWarning(mMode + ":" + animState + "not found!");
					return false;
				}
			}

			return mAnimationManager.playAnim(mCurAnimationSheet, animState, speedModifer, WrapMode.Loop, EAnimCrossFadeType.Default);
		}

		/// <summary>
		/// Uses the same lookup as PlayAnimation but passes only the sheet and state to playAnim.
		/// Speed, wrap mode and crossfade are left to the manager's own defaults.
		/// </summary>
		public bool PlayMountAnimation(TAnimStateStateId animState)
		{

			if (mAnimationSheet == null)
			{
				return false;
			}

			mCurAnimationSheet = mAnimationSheet.GetAnimation(MBEHAV.EMode.NORMAL, animState);
			if (mCurAnimationSheet == null)
			{
				mCurAnimationSheet = mAnimationSheet.GetAnimation(MBEHAV.EMode.NORMAL, animState);
				if (mCurAnimationSheet == null)
				{
					DebugLog.LogWarning(mMode + ":" + animState + "not found!");
					return false;
				}
			}
			return mAnimationManager.playAnim(mCurAnimationSheet, animState);
		}

		/// <summary>
		/// Reports false when no animation manager exists, rather than throwing.
		/// </summary>
		public override bool IsAnimationPlaying()
		{
			if (mAnimationManager == null)
			{
				return false;
			}
			return mAnimationManager.IsAnimationPlaying();
		}

		

		/// <summary>
		/// Runs once the instance object exists. It records the original scale, takes the bone name
		/// from the shared spawn record, links the instance to this entity in SceneObjManager,
		/// initialises the animation manager and marks the entity Ready. A missing spawn record
		/// returns before linking and leaves the status unchanged. Any exception is caught and
		/// logged as a warning, so the status stays unchanged if an earlier step throws.
		/// </summary>
		public override void OnCharacterCreated()
		{
			try
			{
				// The original scale is captured before RefreshFinalScale, so the final scale is
				// computed from the instance's own transform scale.
				this.SetOriginalScale(GetInstance().InstanceObject.transform.localScale);

				SpawnData characterSpawn = Singleton<CharacterSpawnManager>.GetInstance().GetNpcSpawnData(mManagerKey);

				if (characterSpawn == null)
				{
					return;
				}
				mBoneName = characterSpawn.SpawBoneName;
				RefreshFinalScale();

				Singleton<SceneObjManager>.GetInstance().Link(GetInstance().InstanceObject, this);

				// isDefault is copied onto the instance only when running as a mini client.
				if (Singleton<MiniClientControl>.GetInstance().bMiniClient)
				{
					GetInstance().isDefault = this.mUseDefault;
				}

				mAnimationManager.OnInit(this, GetInstance().InstanceObject);
				mEntityStatus = EntityCL.TEntityStatus.Ready;
			}
			catch (Exception e)
			{
                Debug.LogWarning("OnCharacterCreated Exception: " + e.ToString());
			}
		}

		public override void UpdateEntityAttach()
		{

		}

		public uint GetObjEntityID()
		{
			return ObjEntityID;
		}

        /// <summary>
        /// Marks the entity inactive. With a live instance it unlinks the instance from
        /// SceneObjManager before destroying it, so the manager holds no destroyed object. Without
        /// one, it resets the spawner instead.
        /// </summary>
        public override void OnRemoveOldEntity()
		{
			mActive = false;
			if (GetInstance().InstanceObject != null)
			{
				Singleton<SceneObjManager>.GetInstance().DeLink(GetInstance().InstanceObject);

				GameObject instanceobject = GetInstance().UnCast();
				GameObject.Destroy(instanceobject);

			}
			else
			{
				if (mCharacterSpawn != null)
				{
					mCharacterSpawn.Reset();
				}
			}
		}

		/// <summary>
		/// Called at the end of a transition. A queued animation in the manager takes priority;
		/// otherwise the next state comes from the current sheet.
		/// </summary>
		public void EndAnimTransition()
		{
			if (mAnimationManager.PlayNextAnim())
			{
				return;
			}

			if (mCurAnimationSheet == null)
			{
				return;
			}

			// With an optional key and a positive weight, the weight acts as a probability. For
			// example, with RandomWeight 0.3, a roll of 0.25 plays OptionalNextKey and a roll of
			// 0.7 plays NestKey. A weight above 1 always picks the optional key.
			if (mCurAnimationSheet.OptionalNextKey != TAnimStateStateId.UnknownState && mCurAnimationSheet.RandomWeight > 0)
			{
				float random = UnityEngine.Random.Range(0, 1.0f);
				if (random < mCurAnimationSheet.RandomWeight)
				{
					PlayAnimation(mCurAnimationSheet.OptionalNextKey);
				}
				else
				{
					PlayAnimation(mCurAnimationSheet.NestKey);
				}
			}
			else
			{
				PlayAnimation(mCurAnimationSheet.NestKey);
			}
		}


		/// <summary>
		/// On every state change, any current animation audio is stopped first. Then the new
		/// sheet's audio starts with breakCurrent false, so it is not blocked by the clip just
		/// stopped.
		/// </summary>
		public override void OnAnimationChanged(TAnimStateStateId stateFrom, TAnimStateStateId stateTo)
		{
			if (mCurAnimationAudio != null)
			{
				StopCurAnimationAudio();
			}

			if (mCurAnimationSheet != null && mCurAnimationSheet.AnimationAudio != null && !string.IsNullOrEmpty(mCurAnimationSheet.AnimationAudio.AudioName))
			{
				PlayAnimationAudio(mCurAnimationSheet.AnimationAudio, stateTo, false);
			}
		}

		/// <summary>
		/// The guards run in order: audio paused, no sheet, inactive instance, a clip still
		/// playing, and an empty name. Only when all pass is a new clip created at the instance
		/// position and attached to its transform.
		/// </summary>
		public override void PlayAnimationAudio(AudioSheet audio, TAnimStateStateId animState, bool breakCurrent = false)
		{

			bool pause = Singleton<AudioManager>.GetInstance().IsAudioPause();
			if (pause)
			{
				return;
			}

			if (audio == null)
			{
				return;
			}

			if (GetInstance() == null || GetInstance().InstanceObject == null || !GetInstance().InstanceObject.activeSelf)
			{
				return;
			}

			string audioname = audio.AudioName;

			// With breakCurrent false, the playing clip is kept and the new one is dropped.
			if (mCurAnimationAudio != null && mCurAnimationAudio.IsPlaying())
			{
				if (breakCurrent)
				{
					StopCurAnimationAudio();
				}
                else
                {
                    return;
                }
			}

			if (string.IsNullOrEmpty(audioname))
			{
				return;
			}

            // The play layer is the AudioManager's effect weight for this entity type plus the
            // fixed offset 16711680.
            int playLayer = Singleton<AudioManager>.GetInstance().GetEntityTypeFxWeight(GetEntityType()) + 16711680;
            mCurAnimationAudio = Singleton<AudioManager>.GetInstance().CreateAudioInfo(audioname, GetInstance().Pos, playLayer);
			if (mCurAnimationAudio != null)
			{
				mCurAnimationAudio.Follow(GetInstance().InstanceObject.transform);
				mCurAnimationAudio.PlayAudio(audio.Loop, audio.Delay);
			}
		}

		/// <summary>
		/// Does nothing when there is no clip or its instance object is gone. With removeAfterStop
		/// false, the stopped clip stays in mCurAnimationAudio, so a later call can still return
		/// it.
		/// </summary>
		public override void StopCurAnimationAudio(bool removeAfterStop = true)
		{
			if (mCurAnimationAudio == null || mCurAnimationAudio.InstanceObject == null)
			{
				return;
			}

			if (mCurAnimationAudio.IsPlaying())
			{
				mCurAnimationAudio.StopAudio();
			}

			if (removeAfterStop)
			{
				// The clip is returned to AudioManager with zero delay and the reference cleared,
				// so later calls see no current clip.
				Singleton<AudioManager>.GetInstance().GiveBackAudioInfo(mCurAnimationAudio, 0f);
				mCurAnimationAudio = null;
			}
		}
	}

	/// <summary>
	/// Clear and Update do nothing, so node notifications sent to this observer have no effect.
	/// </summary>
	public class RenderTargetObserver : IPropertyObserver
    {
		public RenderTargetObserver() { }

		public override void Clear()
		{
			
		}

		public override void Update(long node)
		{
		}

	}

    
	/// <summary>
	/// Reads the node as a 32-bit value and only when a handler is assigned.
	/// </summary>
	public class RunSpeedObserver : IPropertyObserver
	{
		public delegate void UpdatChanges(int speed);
		public UpdatChanges OnUpdateChanges;

		public RunSpeedObserver() {
		}

		public override void Clear()
		{
            OnUpdateChanges = null;
		}

		/// <summary>
		/// Like Clear, this only drops the handler.
		/// </summary>
		public void Reset(){
			OnUpdateChanges = null;
		}

		public override void Update(long node)
		{
			if (OnUpdateChanges != null)
			{
				int runSpeed = Singleton<DBRoot>.GetInstance().GetValue32(node);
				OnUpdateChanges(runSpeed);
			}
		}

	}

	/// <summary>
	/// Takes the cast type from the notified node, but takes the begin and end times from the nodes
	/// stored by Init, not from the notification.
	/// </summary>
	public class CastTypeObserver : IPropertyObserver
    {

		public delegate void UpdatChanges(int castType, uint beginTime, uint endTime);
		public UpdatChanges OnUpdateChanges;

        private long CastBeginTime;
        private long CastEndTime;
		public CastTypeObserver() { }

		public override void Clear()
		{
			OnUpdateChanges = null;
		}

		/// <summary>
		/// The begin-time and end-time nodes are kept. Until Init runs, they stay 0, and Reset sets them back to
		/// 0.
		/// </summary>
		public void Init(long castBegin, long castEnd)
		{
            CastBeginTime = castBegin;
            CastEndTime = castEnd;
		}

		/// <summary>
		/// The cast type is read even with no handler; UpdateData then skips the callback.
		/// </summary>
		public override void Update(long node)
		{
			int castType = Singleton<DBRoot>.GetInstance().GetValue32(node);
			UpdateData(castType);
		}

        private void InitCommon()
        {
            CastBeginTime = 0;
            CastEndTime = 0;
        }


		/// <summary>
		/// The times are read from the stored begin-time and end-time nodes and passed as unsigned, so a
		/// negative stored value such as -1 arrives as 4294967295.
		/// </summary>
		private void UpdateData(int castType)
		{
			if (OnUpdateChanges != null)
			{
				int beginTime = Singleton<DBRoot>.GetInstance().GetValue32(CastBeginTime);
				int endTime = Singleton<DBRoot>.GetInstance().GetValue32(CastEndTime);
                OnUpdateChanges((int)castType, (uint)beginTime, (uint)endTime);
			}
		}

		public void Reset()
		{
			OnUpdateChanges = null;
            InitCommon();
		}

	}

	/// <summary>
	/// The 64-bit value is narrowed to a byte, so a stored 300 arrives as 44.
	/// </summary>
	public class LevelObserver : IPropertyObserver
	{

		public delegate void UpdateChanges(byte lvl);
		public UpdateChanges OnUpdateChanges;

		public LevelObserver() { }

		public override void Clear()
		{
			OnUpdateChanges = null;
		}

		public void Reset()
		{
			OnUpdateChanges = null;
		}

		public override void Update(long node)
		{
			long level = Singleton<DBRoot>.GetInstance().GetValue64(node);
			if (OnUpdateChanges != null)
			{
				OnUpdateChanges((byte)level);
			}
		}

	}

	/// <summary>
	/// Reads the current and previous values in one GetAllValue64 call and passes them in that
	/// order.
	/// </summary>
	public class ExpObserver : IPropertyObserver
	{

		public delegate void UpdateChanges(long exp, long old);
		public UpdateChanges OnUpdateChanges;

		public ExpObserver() { }

		public override void Clear()
		{
			OnUpdateChanges = null;
		}

		public void Reset()
		{
			OnUpdateChanges = null;
		}

		public override void Update(long node)
		{
			long curExp = 0;
			long oldExp = 0;
			Singleton<DBRoot>.GetInstance().GetAllValue64(node, out curExp, out oldExp);
			if (OnUpdateChanges != null)
			{
				OnUpdateChanges(curExp, oldExp);
			}
		}

	}

	/// <summary>
	/// Skips the read entirely when no handler is assigned.
	/// </summary>
	public class MaxExpObserver : IPropertyObserver
	{

		public delegate void UpdateChanges(long exp);
		public UpdateChanges OnUpdateChanges;

		public MaxExpObserver() { }

		public override void Clear()
		{
			OnUpdateChanges = null;
		}

		public override void Update(long node)
		{
			if (OnUpdateChanges != null)
			{
				long exp = Singleton<DBRoot>.GetInstance().GetValue64(node);
				OnUpdateChanges(exp);
			}
		}

		public void Reset()
		{
			OnUpdateChanges = null;
		}
	}


	/// <summary>
	/// Uses the same byte narrowing as LevelObserver, so values above 255 wrap.
	/// </summary>
	public class VipLevelObserver : IPropertyObserver
	{

		public delegate void UpdateChanges(byte lvl);
		public UpdateChanges OnUpdateChanges;

		public VipLevelObserver() { }

		public override void Clear()
		{
			OnUpdateChanges = null;
		}

		public void Reset()
		{
			OnUpdateChanges = null;
		}

		public override void Update(long node)
		{
			long level = Singleton<DBRoot>.GetInstance().GetValue64(node);
			if (OnUpdateChanges != null)
			{
				OnUpdateChanges((byte)level);
			}
		}

	}

	/// <summary>
	/// Passes current and previous 64-bit values unchanged, as ExpObserver does.
	/// </summary>
	public class VipExpObserver : IPropertyObserver
	{

		public delegate void UpdateChanges(long exp, long old);
		public UpdateChanges OnUpdateChanges;

		public VipExpObserver() { }

		public override void Clear()
		{
			OnUpdateChanges = null;
		}

		public void Reset()
		{
			OnUpdateChanges = null;
		}

		public override void Update(long node)
		{
			long curExp = 0;
			long oldExp = 0;
			Singleton<DBRoot>.GetInstance().GetAllValue64(node, out curExp, out oldExp);
			if (OnUpdateChanges != null)
			{
				OnUpdateChanges(curExp, oldExp);
			}
		}

	}

	/// <summary>
	/// Current and previous 64-bit values are narrowed to int, and are read only when a handler is
	/// assigned.
	/// </summary>
	public class ZhenQiObserver : IPropertyObserver
	{
		public delegate void UpdateChanges(int zhenQi, int old);
		public UpdateChanges OnUpdateChanges;

		public ZhenQiObserver() { }

		public override void Clear()
		{
			OnUpdateChanges = null;
		}

		public void Reset()
		{
			OnUpdateChanges = null;
		}

		public override void Update(long node)
		{
			if (OnUpdateChanges != null)
			{
				long curValue = 0;
				long oldValue = 0;
				Singleton<DBRoot>.GetInstance().GetAllValue64(node, out curValue, out oldValue);
				OnUpdateChanges((int)curValue, (int)oldValue);
			}
		}

	}

	/// <summary>
	/// Reads the 64-bit value only when a handler is assigned and narrows it to int. The observers
	/// that follow, through PvPScoreObserver, work the same way.
	/// </summary>
	public class EnergyObserver : IPropertyObserver
	{

		public delegate void UpdateChanges(int energy);
		public UpdateChanges OnUpdateChanges;

        public EnergyObserver() { }

		public override void Clear()
		{
			OnUpdateChanges = null;
		}

		public void Reset()
		{
			OnUpdateChanges = null;
		}

		public override void Update(long node)
		{
			if (OnUpdateChanges != null)
			{
				OnUpdateChanges((int)Singleton<DBRoot>.GetInstance().GetValue64(node));
			}
		}

	}

	/// <summary>
	/// Same read-and-narrow pattern as EnergyObserver.
	/// </summary>
	public class BuyEnergyTimesObserver : IPropertyObserver
	{
		public delegate void UpdateChanges(int energy);
		public UpdateChanges OnUpdateChanges;

		public BuyEnergyTimesObserver() { }

		public override void Clear()
		{
			OnUpdateChanges = null;
		}

		public void Reset()
		{
			OnUpdateChanges = null;
		}

		public override void Update(long node)
		{
			if (OnUpdateChanges != null)
			{
				OnUpdateChanges((int)Singleton<DBRoot>.GetInstance().GetValue64(node));
			}
		}

	}


	/// <summary>
	/// Same read-and-narrow pattern as EnergyObserver.
	/// </summary>
	public class FriendGetEnergyLimitObserver : IPropertyObserver
	{
		public delegate void UpdateChanges(int times);
		public UpdateChanges OnUpdateChanges;

		public FriendGetEnergyLimitObserver() { }

		public override void Clear()
		{
			OnUpdateChanges = null;
		}

		public void Reset()
		{
			OnUpdateChanges = null;
		}

		public override void Update(long node)
		{
			if (OnUpdateChanges != null)
			{
				OnUpdateChanges((int)Singleton<DBRoot>.GetInstance().GetValue64(node));
			}
		}
	}


	/// <summary>
	/// Same read-and-narrow pattern as EnergyObserver.
	/// </summary>
	public class GiveEnergy2FriendNumLimitObserver : IPropertyObserver
	{
		public delegate void UpdateChanges(int times);
		public UpdateChanges OnUpdateChanges;

		public GiveEnergy2FriendNumLimitObserver() { }

		public override void Clear()
		{
			OnUpdateChanges = null;
		}

		public void Reset()
		{
			OnUpdateChanges = null;
		}

		public override void Update(long node)
		{
			if (OnUpdateChanges != null)
			{
				OnUpdateChanges((int)Singleton<DBRoot>.GetInstance().GetValue64(node));
			}
		}
	}
	

	/// <summary>
	/// Same read-and-narrow pattern as EnergyObserver.
	/// </summary>
	public class BuyEnergyPriceObserver : IPropertyObserver
	{

		public delegate void UpdateChanges(int price);
		public UpdateChanges OnUpdateChanges;

        public BuyEnergyPriceObserver() { }

		public override void Clear()
		{
			OnUpdateChanges = null;
		}

		public void Reset()
		{
			OnUpdateChanges = null;
		}

		public override void Update(long node)
		{
			if (OnUpdateChanges != null)
			{
				OnUpdateChanges((int)Singleton<DBRoot>.GetInstance().GetValue64(node));
			}
		}

	}

	

	/// <summary>
	/// Same read-and-narrow pattern as EnergyObserver.
	/// </summary>
	public class VitalityObserver : IPropertyObserver
	{

		public delegate void UpdateChanges(int vitality);
		public UpdateChanges OnUpdateChanges;

		public VitalityObserver() { }

		public override void Clear()
		{
			OnUpdateChanges = null;
		}

		public void Reset()
		{
			OnUpdateChanges = null;
		}

		public override void Update(long node)
		{
			if (OnUpdateChanges != null)
			{
				OnUpdateChanges((int)Singleton<DBRoot>.GetInstance().GetValue64(node));
			}
		}

	}

	

	/// <summary>
	/// Same read-and-narrow pattern as EnergyObserver.
	/// </summary>
	public class RecoverMedicinePriceObserver : IPropertyObserver
	{

		public delegate void UpdateChanges(int price);
		public UpdateChanges OnUpdateChanges;

        public RecoverMedicinePriceObserver() { }

		public override void Clear()
		{
			OnUpdateChanges = null;
		}

		public void Reset()
		{
			OnUpdateChanges = null;
		}

		public override void Update(long node)
		{
			if (OnUpdateChanges != null)
			{
				OnUpdateChanges((int)Singleton<DBRoot>.GetInstance().GetValue64(node));
			}
		}

	}



	/// <summary>
	/// Same read-and-narrow pattern as EnergyObserver.
	/// </summary>
	public class PvPScoreObserver : IPropertyObserver
	{
		public delegate void UpdateChanges(int score);
		public UpdateChanges OnUpdateChanges;

		public PvPScoreObserver() { }

		public override void Clear()
		{
			OnUpdateChanges = null;
		}

		public void Reset()
		{
			OnUpdateChanges = null;
		}

		public override void Update(long node)
		{
			if (OnUpdateChanges != null)
			{
				OnUpdateChanges((int)Singleton<DBRoot>.GetInstance().GetValue64(node));
			}
		}

	}

 

	/// <summary>
	/// Current and old values come from two separate calls, GetValue64 and GetOldValue64, and each
	/// is cast to uint.
	/// </summary>
	public class PvPHonorObserver : IPropertyObserver
	{

		public delegate void UpdateChanges(uint honor, uint old);
		public UpdateChanges OnUpdateChanges;

        public PvPHonorObserver() { }

		public override void Clear()
		{
			OnUpdateChanges = null;
		}

		public void Reset()
		{
			OnUpdateChanges = null;
		}

		public override void Update(long node)
		{
			if (OnUpdateChanges != null)
			{
				OnUpdateChanges((uint)Singleton<DBRoot>.GetInstance().GetValue64(node), (uint)Singleton<DBRoot>.GetInstance().GetOldValue64(node));
			}
		}

	}


	/// <summary>
	/// The 64-bit score is narrowed to int before it is passed on.
	/// </summary>
	public class SkillCultivationObserver : IPropertyObserver
	{
		public delegate void UpdateChanges(int skillCultivation);
		public UpdateChanges OnUpdateChanges;

		public SkillCultivationObserver() { }


		public override void Clear()
		{
			OnUpdateChanges = null;
		}

		public void Reset()
		{
			OnUpdateChanges = null;
		}

		public override void Update(long node)
		{
			if (OnUpdateChanges != null)
			{
				long skillScore = Singleton<DBRoot>.GetInstance().GetValue64(node);
				OnUpdateChanges((int)skillScore);
			}
		}

	}

	/// <summary>
	/// Current and old 32-bit values are reinterpreted as uint, so a stored -1 arrives as
	/// 4294967295.
	/// </summary>
	public class BattleScoreObserver : IPropertyObserver
	{
		public delegate void UpdateChanges(uint battleScore, uint oldValue);
		public UpdateChanges OnUpdateChanges;

		public BattleScoreObserver() { }

		public override void Clear()
		{
			OnUpdateChanges = null;
		}

		public void Reset()
		{
			OnUpdateChanges = null;
		}

		public override void Update(long node)
		{
			if (OnUpdateChanges != null)
			{
				int battleScore = Singleton<DBRoot>.GetInstance().GetValue32(node);
				int oldValue = Singleton<DBRoot>.GetInstance().GetOldValue32(node);
				OnUpdateChanges((uint)battleScore, (uint)oldValue);
			}
		}

	}

    

    /// <summary>
    /// Init must be called to resolve LevelLeaf under the TARGET:BARS branch and register this
    /// observer on it. Before Init, or after Reset, LevelLeaf is 0.
    /// </summary>
    public class UserTargetObserver : IPropertyObserver
    {

        public delegate void TargetInfoChanged();
        public TargetInfoChanged OnTargetChanged;

        private long LevelLeaf;

        public UserTargetObserver() { }

        public void Init()
        {
            long tempNode = Singleton<DBRoot>.GetInstance().GetServerDBBranch("TARGET:BARS");
            LevelLeaf = Singleton<DBRoot>.GetInstance().GetLeaf(tempNode, ":LEVEL");
            Singleton<DBRoot>.GetInstance().AddLeafObserver(LevelLeaf, this);
        }

        public override void Clear()
        {
            OnTargetChanged = null;
        }

        public void Reset()
        {
            LevelLeaf = 0;
            OnTargetChanged = null;
        }

        /// <summary>
        /// Read fresh from the store on each access as an 8-bit value, using whatever LevelLeaf
        /// currently holds.
        /// </summary>
        public byte Level
        {
            get
            {
                byte level = (byte)Singleton<DBRoot>.GetInstance().GetValue8(LevelLeaf);
                return level;
            }
        }


        /// <summary>
        /// The node argument is not used. The handler fires only when DBRoot.CheckLeafNode accepts
        /// the stored LevelLeaf, and it takes no arguments, so listeners read Level themselves.
        /// </summary>
        public override void Update(long node)
        {
            bool isLevelLeaf = DBRoot.CheckLeafNode(LevelLeaf);
            if (isLevelLeaf)
            {
                if (OnTargetChanged != null)
                {
                    OnTargetChanged();
                }
            }
        }
    }
}
