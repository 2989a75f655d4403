/*
 * Tracks the client side of a battlefield activity: matchmaking state and countdown, harvesting
 * and collecting of material NPCs, camp scores, and per-player stat lists. Server replies arrive
 * through the On...Response methods, which store state, raise client events, and open or close the
 * "collect_panel" window. The Try..., cancel, deliver and inspire methods check the local user and
 * send requests through MsgDungeon, so local state changes only when the matching response
 * arrives. Stat informs split players into ally and enemy lists by the local user's camp, each
 * sorted with Comparer. OnUpdate must run every frame for the countdown to fall, and Init simply
 * calls Clear.
 */
using Common;
using ZentaRix;
using System;
using System.Collections.Generic;
using LorvoNor;
using BellaZo;
using UnityEngine;

namespace T3GameClient
{
	class BattlefieldManager : Singleton<BattlefieldManager>
	{
		private THarvestStatus mHarvestStatus;
		public TMatchStatus MatchStatus
		{
			get { return mMatchStatus; }
		}
		public THarvestStatus HarvestStatus
		{
			get { return mHarvestStatus; }
		}
		public EOpCollectType CollectStatus
		{
			get { return mCollectStatus; }
		}
		private TMatchStatus mMatchStatus;
		/// <summary>
		/// Sheet id of the material being harvested. TryHarvestMaterial sets it,
		/// CancelHarvestMaterial sends it back, and it is zeroed whenever harvesting ends.
		/// </summary>
		private uint mMaterialSheetId;
		private EOpCollectType mCollectStatus = EOpCollectType.enOpCollectType_Cancel;
		private List<PBBattlefieldStatInfo> mAllyInfoList = new List<PBBattlefieldStatInfo>();
		private List<PBBattlefieldStatInfo> mEnemyInfoList = new List<PBBattlefieldStatInfo>();
		/// <summary>
		/// -1 means no winner is known yet. IsVictory rejects negative values, and only the
		/// end-of-battle inform sets it.
		/// </summary>
		int mVictoryCampId = -1;
		public List<PBBattlefieldStatInfo> AllyInfoList
		{
			get { return mAllyInfoList; }
		}
		public List<PBBattlefieldStatInfo> EnemyInfoList
		{
			get { return mEnemyInfoList; }
		}
		/// <summary>
		/// The count and countdown fields below are copied from OnMatchStatusResponse, except the
		/// victory score, which comes from stat informs.
		/// </summary>
		private int mVictoryScore;
		private int mMatchCountDown;
		private int mMatchMemberCount;
		private int mMatchOpenCount;
		private int mMatchMaxCount;

		private int mEnemyScore = 0;
		private int mAllyScore = 0;
		private int mRedTotalScore = 0;
		private int mBlueTotalScore = 0;
		private NPCEntity mMatEntity;
		public int VictoryScore
		{
			get { return mVictoryScore; }
		}
		public int MatchMemberCount
		{
			get { return mMatchMemberCount; }
		}
		public int MatchCountDown
		{
			get { return mMatchCountDown; }
		}
		public int MatchOpenCount
		{
			get { return mMatchOpenCount; }
		}
		public int MatchMaxCount
		{
			get { return mMatchMaxCount; }
		}
		/// <summary>
		/// Holds the local user's camp from the last stat inform, and is 0 after a clear. A change
		/// of camp raises mNeedFlushPlayerName, which only ClearBattlefieldCampInfo lowers in this
		/// class.
		/// </summary>
		public uint mBattlefieldCampValue;
		public bool mNeedFlushPlayerName;

		public BattlefieldManager()
		{
		}

		/// <summary>
		/// Orders entries by descending score, then descending kills. For example, x with score 10
		/// and y with score 8 gives -1, so x sorts first. With equal scores and kills of 3 against
		/// 5, it gives 1, so y sorts first. Full ties return 0, and List.Sort is unstable, so tied
		/// players may swap places between sorts.
		/// </summary>
		public static int Comparer(PBBattlefieldStatInfo x, PBBattlefieldStatInfo y)
		{
			if (x.char_score == y.char_score)
			{
				if (x.char_kills == y.char_kills)
				{
					return 0;
				}
				else if (x.char_kills < y.char_kills)
				{
					return 1;
				}
				else
				{
					return -1;
				}
			}
			else if (x.char_score < y.char_score)
			{
				return 1;
			}
			else
			{
				return -1;
			}
		}

		public void Init()
		{
			Clear();
		}

		public void Clear()
		{
			mHarvestStatus = THarvestStatus.enNormalStatus;
			mMatchStatus = TMatchStatus.enNormalStatus;
			mCollectStatus = EOpCollectType.enOpCollectType_Cancel;
			mMaterialSheetId = 0;
			mMatchCountDown = 0;
			mMatchMemberCount = 0;
			mMatchOpenCount = 0;
			mMatchMaxCount = 0;
			mVictoryCampId = -1;
			mVictoryScore = 0;
			mEnemyScore = 0;
			mAllyScore = 0;
			mRedTotalScore = 0;
			mBlueTotalScore = 0;
			ClearBattlefieldCampInfo();
			mMatEntity = null;
			if (mAllyInfoList != null)
			{
				mAllyInfoList.Clear();
			}
			if (mEnemyInfoList != null)
			{
				mEnemyInfoList.Clear();
			}
		}

		/// <summary>
		/// A null response or an unknown status returns before anything is stored, so the status,
		/// countdown and counts change only for the three listed states.
		/// </summary>
		public void OnMatchStatusResponse(PBBattlefieldMatchStatusResponse response)
		{
			if (response == null)
			{
				return;
			}
			TMatchStatus tmp_status = (TMatchStatus)response.match_status;
			switch (tmp_status)
			{
				case TMatchStatus.enNormalStatus:
					// The normal state hides the matching tip, while both matching states show it.
					Singleton<StateTipManager>.GetInstance().ChangeState(false, StateTipType.BattlefieldActivity, StateTipStatus.Matching, 0);
					break;
				case TMatchStatus.enMatchingStatus:
					Singleton<StateTipManager>.GetInstance().ChangeState(true, StateTipType.BattlefieldActivity, StateTipStatus.Matching, 0);
					break;
				case TMatchStatus.enMatchingSpanStatus:
					Singleton<StateTipManager>.GetInstance().ChangeState(true, StateTipType.BattlefieldActivity, StateTipStatus.Matching, 0);
					break;
				default:
					return;
			}
			mMatchStatus = tmp_status;
			mMatchCountDown = response.match_time;
			mMatchMemberCount = response.member_count;
			mMatchOpenCount = response.open_count;
			mMatchMaxCount = response.max_count;
			ClientEvent evt = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEActivityMatchChange);
			if (null != evt)
			{
				evt.SetID(GameEventID.GEActivityMatchChange);
				// The parameter is true only for enMatchingStatus, so the span-matching state
				// reports false.
				evt.AddParameter(mMatchStatus == TMatchStatus.enMatchingStatus);
			}
		}

		/// <summary>
		/// Returns false without sending if there is no user or the NPC is not harvest material.
		/// The entity must not be null. The harvest status changes only when
		/// OnHarvestStatusResponse arrives.
		/// </summary>
		public bool TryHarvestMaterial(NPCEntity entity)
		{
			UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
			if (userEntity == null)
				return false;

			if (!entity.IsHarvestMaterial())
				return false;

			Vector3 vMaterialPos = entity.GetPosition();

			// Turns the user along the vector from the user to the material, so the user faces it.
			userEntity.Dir(vMaterialPos - userEntity.GetPosition());

			mMaterialSheetId = entity.getSheetID().ID;
			uint material_id = entity.GetDatasetId();
			MsgDungeon.SendBtlTryHarvest(mMaterialSheetId, material_id);

			return true;
		}

		/// <summary>
		/// Sends the collect request only when the NPC is not in DEATH mode. It still returns true
		/// when nothing is sent.
		/// </summary>
		public bool TryCollectMaterial(NPCEntity entity)
		{
			UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
			if (userEntity == null)
				return false;

			if (!entity.IsHarvestMaterial())
				return false;

			Vector3 vMaterialPos = entity.GetPosition();

			userEntity.Dir(vMaterialPos - userEntity.GetPosition());

			uint material_id = entity.GetDatasetId();
			MBEHAV.EMode serverMode = entity.GetMode();
			if (serverMode != MBEHAV.EMode.DEATH)
			{
				MsgDungeon.SendOpCollectionRequest(1, (int)material_id);
			}

			return true;
		}

		/// <summary>
		/// Runs the same checks as the two methods above, but neither turns the user nor sends
		/// anything.
		/// </summary>
		public bool TryCollectMaterialEntity(NPCEntity entity)
		{
			UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
			if (userEntity == null)
				return false;

			if (!entity.IsHarvestMaterial())
				return false;

			return true;
		}

		public void DeliverMaterial(int nCampId)
		{
			MsgDungeon.SendBtlDeliverMaterial(nCampId);
		}

		float mDeltaTime = 0;

		/// <summary>
		/// Each accumulated second removes one tick, and the remainder carries over: 0.6 s plus 0.5
		/// s reaches 1.1 s, the countdown drops by one, and 0.1 s remains. A frame longer than two
		/// seconds still removes only one tick.
		/// </summary>
		public void OnUpdate()
		{
			mDeltaTime += Time.deltaTime;
			if (mDeltaTime >= 1.0f)
			{
				mDeltaTime -= 1.0f;
				mMatchCountDown--;
			}

			if (mMatchCountDown < 0)
				mMatchCountDown = 0;
		}

		/// <summary>
		/// Acts only while harvesting. It sends the cancel with the recorded sheet id, then resets
		/// local state without waiting for a reply.
		/// </summary>
		public void CancelHarvestMaterial()
		{
			if (mHarvestStatus != THarvestStatus.enHarvestingStatus)
				return;

			MsgDungeon.SendBtlCancelHarverst(mMaterialSheetId);
			mMaterialSheetId = 0;
			mHarvestStatus = THarvestStatus.enNormalStatus;
			mMatEntity = null;
		}

		public void OnHarvestStatusResponse(THarvestStatus status, int time)
		{
			// Whatever case runs, the status is stored after the switch, even when a case breaks
			// early.
			switch (status)
			{
				case THarvestStatus.enNormalStatus:
					{
						Singleton<DungeonManager>.GetInstance().mIsCollot = false;
						GameUIManager.instance.CloseWindowToRollback("collect_panel");//打断收集框弹出
						mMaterialSheetId = 0;
						mMatEntity = null;
					}
					break;
				case THarvestStatus.enHarvestingStatus:
					{
						// A negative time skips the animation and panel, but the harvesting status
						// is still recorded.
						if (time < 0)
							break;
						UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
						if (user == null)
							break;
						user.ChangeAnimation(TAnimStateStateId.Stand);
						Singleton<QuestMgrEx>.GetInstance().mCollectTime = time;
						GameUIManager.instance.ShowWindow("collect_panel", true);
					}
					break;
				case THarvestStatus.enMoveStatus:
					{
						UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
						if (user == null)
						{
							break;
						}
						// This reads the MatEntity property through the singleton. If nothing set
						// it beforehand, no movement starts.
						NPCEntity npc = Singleton<BattlefieldManager>.GetInstance().MatEntity;
						if (npc == null)
						{
							break;
						}
						AIController.GetInstance().MoveToPickMaterial(npc.GetPosition(), 1.0f);
					}
					break;
				default:
					break;
			}
			mHarvestStatus = status;
		}
		public NPCEntity MatEntity
		{
			get { return mMatEntity; }
			set {mMatEntity = value; }
		}
		//收集资源反馈
		public void OnCollectStatusResponse(EOpCollectType status, int DatasetId)
		{
			// Cancel mirrors the harvest normal state. Start needs a nonzero dataset id that
			// resolves to an NPC before the panel opens.
			switch (status)
			{
				case EOpCollectType.enOpCollectType_Cancel:
					{
						Singleton<DungeonManager>.GetInstance().mIsCollot = false;
						GameUIManager.instance.CloseWindowToRollback("collect_panel");//打断收集框弹出
						mMaterialSheetId = 0;
						mMatEntity = null;
					}
					break;
				case EOpCollectType.enOpCollectType_Start:
					{
						if (DatasetId == 0)
							break;
						UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
						if (user == null)
							break;
						user.ChangeAnimation(TAnimStateStateId.Stand);
						NPCEntity npc = Singleton<EntityManager>.GetInstance().GetEntityByDatasetId((uint)DatasetId) as NPCEntity;
						if (npc == null)
							break;
						// Collecting a pet needs at least one pet-loop item in the bag. Without
						// one, a message is shown and the method returns before mCollectStatus is
						// stored, so the previous status stays. If the item sheet is not found,
						// the check is skipped.
						if (npc.IsPet())
						{
							ItemSheet sheet = Singleton<SheetManager>.GetInstance().GetItemSheet(Singleton<PetManager>.GetInstance().mPetLoop);
							if (sheet != null)
							{
								int nNum = Singleton<PlayerInvManager>.GetInstance().GetItemCount(sheet, TItemAssemble.enBag);
								if (nNum <= 0)
								{
									Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("petLoopNULL");
									return;
								}
							}
						}
						// The NPC and its collect time are put into QuestMgrEx before the panel
						// opens, so the panel can read them.
						Singleton<BattlefieldManager>.GetInstance().MatEntity = npc;
						Singleton<QuestMgrEx>.GetInstance().mCollectTime = npc.CollectTime();
						Singleton<QuestMgrEx>.GetInstance().mProgressType = EProgressType.enCollect;
						Singleton<QuestMgrEx>.GetInstance().OpType = TMoveToWorkType.PickMaterial;
						Singleton<QuestMgrEx>.GetInstance().LoadCompleteEvent = null;
						GameUIManager.instance.ShowWindow("collect_panel", true);
					}
					break;
				default:
					break;
			}
			mCollectStatus = status;
		}

		public void OnStatInformResponse(PBBattlefieldStatInform statInform)
		{
			if (statInform == null)
			{
				return;
			}
			// The victory score is stored even when the local user is missing from the list and
			// the method returns.
			mVictoryScore = (int)statInform.victory_score;

			PBBattlefieldStatInfo userInfo = GetUserInfo(statInform.stat_info);
			if (userInfo == null)
				return;

			if (mBattlefieldCampValue != userInfo.char_camp_id)
			{
				mBattlefieldCampValue = userInfo.char_camp_id;
				mNeedFlushPlayerName = true;
			}

			uint ally_campid = userInfo.char_camp_id;
			CampScore(ally_campid, statInform.camp_info);

			if (!ResetCampList(statInform.stat_info))
				return;

			// The event is raised only after the lists have been rebuilt.
			ClientEvent evt = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEBattleStatChange);
		}

		public void ClearBattlefieldCampInfo()
		{
			mBattlefieldCampValue = 0;
			mNeedFlushPlayerName = false;
		}

		public void OnEndStatInformResponse(PBBattlefieldEndStatInform statInform)
		{
			if (statInform == null)
			{
				return;
			}
			// The winner is stored before the user lookup, so IsVictory sees it even if the rest
			// of the method stops early.
			mVictoryCampId = (int)statInform.winner_camp_id;
			PBBattlefieldStatInfo userInfo = GetUserInfo(statInform.stat_info);
			if (userInfo == null)
				return;

			uint ally_campid = userInfo.char_camp_id;
			CampScore(ally_campid, statInform.camp_info);
			if (!ResetCampList(statInform.stat_info))
				return;

			ClientEvent evt = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEBattleCalculate);
			if (null != evt)
			{
				// The timelock is set to three seconds from now.
				evt.SetTimelock(Time.time + 3f);
				evt.SetID(GameEventID.GEBattleCalculate);
			}
		}
        /// <summary>
        /// Scores are not reset before the loop, so a camp missing from the list keeps its old
        /// value. Every camp other than the ally overwrites the enemy score, so with more than two
        /// camps the last one listed wins. Camp 3 fills the red total, and any other id fills the
        /// blue total.
        /// </summary>
        private void CampScore(uint allyCampId, List<PBBattlefieldCampInfo> camp_info)
        {
            if (camp_info == null)
                return ;
            for (int i = 0; i < camp_info.Count; ++i)
            {
                if (camp_info[i] == null)
                    continue;
                if (camp_info[i].camp_id == allyCampId)
                    mAllyScore = camp_info[i].score;
                else
                    mEnemyScore = camp_info[i].score;
                if (camp_info[i].camp_id == 3u)//红色阵营
                    mRedTotalScore = camp_info[i].score;
                else
                    mBlueTotalScore = camp_info[i].score;
            }
        }

		/// <summary>
		/// Returns false and leaves both lists untouched if the list is null or lacks the local
		/// user. Otherwise it rebuilds both lists from scratch. Entries must be non-null, because
		/// each one's camp id is read.
		/// </summary>
		private bool ResetCampList(List<PBBattlefieldStatInfo> charInfoList)
		{
			if (charInfoList == null)
			{
				return false;
			}
			PBBattlefieldStatInfo userInfo = GetUserInfo(charInfoList);
			if (userInfo == null)
			{
				return false;
			}

			if (mAllyInfoList == null)
			{
				mAllyInfoList = new List<PBBattlefieldStatInfo>();
			}
			mAllyInfoList.Clear();
			if (mEnemyInfoList == null)
			{
				mEnemyInfoList = new List<PBBattlefieldStatInfo>();
			}
			mEnemyInfoList.Clear();

			int nCount = charInfoList.Count;
			for (int i = 0; i < nCount; ++i)
			{
				if (charInfoList[i].char_camp_id == userInfo.char_camp_id)
				{
					mAllyInfoList.Add(charInfoList[i]);
				}
				else
				{
					mEnemyInfoList.Add(charInfoList[i]);
				}
			}

			Comparison<PBBattlefieldStatInfo> sort = new Comparison<PBBattlefieldStatInfo>(Comparer);
			mAllyInfoList.Sort(sort);
			mEnemyInfoList.Sort(sort);

			return true;
		}

		/// <summary>
		/// Matches char_id against the user's dataset id and returns the first hit. It returns null
		/// when there is no list, no user, or no match.
		/// </summary>
		public PBBattlefieldStatInfo GetUserInfo(List<PBBattlefieldStatInfo> charInfoList)
		{
			if (charInfoList == null)
				return null;

			UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
			if (user == null)
				return null;

			int nCount = charInfoList.Count;
			for (int i = 0; i < nCount; ++i)
			{
				if (charInfoList[i].char_id == user.GetDatasetId())
				{
					return charInfoList[i];
				}
			}

			return null;
		}

		/// <summary>
		/// Builds a new list over the same entries and re-sorts it, so the ranking spans both camps
		/// while the stored lists stay as they are.
		/// </summary>
		public List<PBBattlefieldStatInfo> GetBattlefieldStatInform()
		{
			List<PBBattlefieldStatInfo> tmp = new List<PBBattlefieldStatInfo>();
			tmp.AddRange(mEnemyInfoList);
			tmp.AddRange(mAllyInfoList);
			Comparison<PBBattlefieldStatInfo> sort = new Comparison<PBBattlefieldStatInfo>(Comparer);
			tmp.Sort(sort);
			return tmp;
		}

		public bool IsVictory()
		{
			// Every ally entry shares the user's camp, so the first entry's camp stands for the
			// user's camp. An empty ally list means false.
			if (mAllyInfoList != null && mAllyInfoList.Count > 0)
			{
				if (mVictoryCampId >= 0 && mVictoryCampId == mAllyInfoList[0].char_camp_id)
				{
					return true;
				}
			}
			return false;
		}

		public int GetAllyTotalScore()
		{
			return mAllyScore;
		}

		public int GetEnemyTotalScore()
		{
			return mEnemyScore;
		}

		public int GetRedTotalScore()
		{
			return mRedTotalScore;
		}

		public int GetBlueTotalScore()
		{
			return mBlueTotalScore;
		}

		public void BattlefieldInspire(int nIndex)
		{
			MsgDungeon.SendBtlInspireRequest((uint)nIndex);
		}

		/// <summary>
		/// Only sends the request. The match status changes when the next match status response
		/// arrives.
		/// </summary>
		public void OnCancelMatch()
		{
			MsgDungeon.SendBtlCancelMatch();
		}
	}
}
