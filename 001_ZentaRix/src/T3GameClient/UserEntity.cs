using UnityEngine;
using Common;
using BellaZo;
using ZenraLix;

namespace T3GameClient
{
    /// <summary>
    /// The local player's own character (slot 0 of EntityManager): a player entity that the
    /// client steers itself. It keeps what only the user has: the respawn offer, the battle score,
    /// the score listeners, the remembered attack mode and target type, the highlight on the
    /// selected entity, the character light and the name and position other screens read.
    /// </summary>
    public class UserEntity : PlayerEntity
    {
        // Highlight strength on the selected entity; must be above 1 to change its material.
        private const float c_SelectionHightLightIntension = 1.5f;

        /// <summary>
        /// Name of the local player, set when the user entity is built.
        /// </summary>
        public static string UserName = string.Empty;

        /// <summary>
        /// Last known position of the user, kept for entities that measure their distance to it.
        /// </summary>
        public static Vector3 UserPostion = Vector3.zero;

        /// <summary>
        /// Respawn offer of the last death, written field by field by MsgEntity.ImpulseRespawnInfo.
        /// </summary>
        public static RespawnInfo UserRespawnInfo = new RespawnInfo();

        /// <summary>
        /// Attack mode the player chose for scenes that use the default PK mode; -1 until one is
        /// remembered.
        /// </summary>
        public int DefaultAttackMode = -1;

        /// <summary>
        /// Attack target type the player chose (1 players, 2 monsters); -1 until one is chosen.
        /// </summary>
        public int m_nDefaultAttackTargetType = -1;

        private CUserBattleScore mUserBattleScore = new CUserBattleScore();
        private UserTargetObserver mTargetObserver = null;
        private Score.ScoresChanged mUserScoresChanged = null;
        private bool mScoresCallbackRegistered = false;
        private CharacterEntity mSelectionEffectTarget = null;
        private LevelObserver mLevelObserver = new LevelObserver();
        private ExpObserver mExpObserver = new ExpObserver();
        private MaxExpObserver mMaxExpObserver = new MaxExpObserver();
        private VipLevelObserver mVipLevelObserver = new VipLevelObserver();
        private VipExpObserver mVipExpObserver = new VipExpObserver();
        private bool mPointRemove = false;

        public UserEntity()
        {
        }

        public override EntityType GetEntityType()
        {
            return EntityType.User;
        }

        public override bool BuildEntity(byte slot, EntitySheet entitySheet)
        {
            CharSummary selectChar = Singleton<GameClient>.GetInstance().GetSelectChar();
            if (selectChar != null && !string.IsNullOrEmpty(selectChar.Name))
            {
                UserName = selectChar.Name;
            }
            bool ret = base.BuildEntity(slot, entitySheet);
            UserPostion = GetPosition();
            if (ret)
            {
                // The user is in the scene: the move AI, the input, the main game and the skills
                // take it from now on, then the panels waiting for it are told.
                AIController.GetInstance().OnInit(this);
                UserController.GetInstance().OnInit(this);
                Singleton<MainGame>.GetInstance().SetUser(this);
                Singleton<PetAIController>.GetInstance().SetUser(this);
                Singleton<BattleModule.SkillManager>.GetInstance().UserCreatedSuccessed();
                ObserveDatabase();
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUserCreated);
            }
            return ret;
        }

        /// <summary>
        /// The user's level, experience and VIP are the server's database leaves under
        /// CHARACTER_INFO: each observer hands its leaf on as it changes, from the value it holds now.
        /// </summary>
        private void ObserveDatabase()
        {
            mLevelObserver.OnUpdateChanges = level =>
            {
                // A rise from a level already read (the first read finds 0) is a level-up.
                byte oldLevel = mLevelValue;
                SetLevel(level);
                if (oldLevel != 0 && level > oldLevel)
                {
                    Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEOnLevelUp, level.ToString());
                }
            };
            mExpObserver.OnUpdateChanges = (exp, old) => SetExp(exp);
            mMaxExpObserver.OnUpdateChanges = SetMaxExp;
            mVipLevelObserver.OnUpdateChanges = level =>
            {
                mVipLevelValue = level;
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEVipLevelChanged);
            };
            mVipExpObserver.OnUpdateChanges = (exp, old) =>
            {
                mVipExpValue = exp;
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEVipExpChanged);
            };
            long info = Singleton<DBRoot>.GetInstance().GetServerDBBranch("CHARACTER_INFO");
            Observe(info, ":LEVEL", mLevelObserver);
            Observe(info, ":EXP", mExpObserver);
            Observe(info, ":MAX_EXP", mMaxExpObserver);
            Observe(info, ":VIP_LEVEL", mVipLevelObserver);
            Observe(info, ":VIP_EXP", mVipExpObserver);
        }

        private static void Observe(long branch, string leaf, IPropertyObserver observer)
        {
            long node = Singleton<DBRoot>.GetInstance().GetLeaf(branch, leaf);
            Singleton<DBRoot>.GetInstance().AddLeafObserver(node, observer);
            observer.Update(node);
        }

        public override void SetPosition(Vector3 clientPos)
        {
            base.SetPosition(clientPos);
            UserPostion = mPosition;
        }

        public override void SetPosition(float x, float y, float z)
        {
            base.SetPosition(x, y, z);
            UserPostion = mPosition;
        }

        /// <summary>
        /// The user's name property (UpdateVisualPropertyName), e.g. after a rename: the name the
        /// screens read, shown on the head bar as any player's (PlayerEntity) and on the main screen's
        /// head. The literal "NULL" is ignored, as for an NPC.
        /// </summary>
        public override void onStringAvailable(uint stringId, ref string value)
        {
            if (value == "NULL") return;
            UserName = value;
            base.onStringAvailable(stringId, ref value);
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUIFreshUserHead);
        }

        /// <summary>
        /// The user's model is built once its first looks are in: VisualPropertyInfo.UpdateVPC
        /// builds it only for other players, and the scene load waits for it (PlayerEntity
        /// OnCharacterCreated tells SceneManager.OnUserComplete).
        /// </summary>
        public override void UpdateVisualPropertyVpc(uint gameCycle, long prop, long oldProp = 0)
        {
            bool first = mFirstUpdateVisual;
            base.UpdateVisualPropertyVpc(gameCycle, prop, oldProp);
            if (first)
            {
                OnCharacterGenerate();
            }
        }

        /// <summary>
        /// The stick held in a direction (UserController.MoveDirectionImpl, each frame it is held):
        /// the user walks on that way, a tenth of a second's run ahead (the step SendNewPos
        /// reports), without stopping the walk it is already on.
        /// </summary>
        public override void FaceToDirMove(Vector3 dir)
        {
            dir.y = 0;
            MoveToPosition(mPosition + dir.normalized * mSpeedModifer * mRunSpeed * 0.1f, 0x00000001);
        }

        /// <summary>
        /// The user's walk is reported to the server (POS_R2) in server units: where it goes, its
        /// heading in radians (the wanted orientation less 90 degrees, as the bots send it), where
        /// it comes from and why.
        /// </summary>
        protected override void SendPos(Vector3 srcPos, Vector3 destPos, float org, SendCause cause, bool sendNow = false)
        {
            int srcX = 0, srcY = 0, srcZ = 0;
            int destX = 0, destY = 0, destZ = 0;
            GameClient.ClientPosToServerPos(srcPos.x, srcPos.y, srcPos.z, ref srcX, ref srcY, ref srcZ);
            GameClient.ClientPosToServerPos(destPos.x, destPos.y, destPos.z, ref destX, ref destY, ref destZ);
            float heading = (org - 90) / 180f * 3.1415925f;
            LorvoNor.MsgEntity.C2SUpdatePosition(destX, destY, destZ, heading, srcX, srcY, (byte)cause, sendNow);
        }

        public override bool OnUpdate(float deltaTime)
        {
            bool ret = base.OnUpdate(deltaTime);
            UserPostion = GetPosition();
            // The user's auto-walk: its next waypoint within 0.5 of the current destination or once a
            // point was dropped (as the pet's), then arrival at its target (talk, teleport, attack, ...).
            if (0.5f > GetDist2DestPos() || mPointRemove)
            {
                mPointRemove = false;
                AIController.GetInstance().User2TargetRange(GetDist2DestPos());
            }
            AIController.GetInstance().UpdateAI();
            return ret;
        }

        /// <summary>
        /// A point of the walk dropped (stepped onto at once, or the walk blocked) is noted until the
        /// auto-walk takes its next waypoint.
        /// </summary>
        public override void SetPointRemove()
        {
            mPointRemove = true;
        }

        /// <summary>
        /// Told to stop (by the AI, before a knockback or a charge, the game paused): it stops where
        /// it stands.
        /// </summary>
        public override void StopMove()
        {
            ForceStopMove();
        }

        /// <summary>
        /// Changing the target moves the selection highlight from the old entity to the new one.
        /// </summary>
        public override byte Selection
        {
            get { return base.Selection; }
            set
            {
                if (base.Selection == value)
                {
                    return;
                }
                if (mSelectionEffectTarget != null)
                {
                    RemoveSelectionEffect(mSelectionEffectTarget);
                }
                base.Selection = value;
                CharacterEntity selection = GetSelection();
                if (selection != null)
                {
                    AddSelectionEffect(selection);
                }
                // The battle interface's target window (CBattleInterfacePanel.OnBossUIChange): shown, and whose.
                ClientEvent targetUI = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEBattleInterfaceBossUI);
                if (targetUI != null)
                {
                    targetUI.AddParameter(selection != null);
                    targetUI.AddParameter(selection != null ? selection.GetDatasetId() : 0u);
                }
                // The battlefield board's and the guild battle's target block (SetListenRenderTarget):
                // slot, name (empty for no target) and guild; no target hides the block (HideTrageHpProgress).
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUIChangeRenderTarget, (int)value,
                    selection != null ? selection.GetShortName() : string.Empty, selection != null ? selection.GuildId : 0L);
                if (selection == null)
                {
                    Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEHideTrageHpProgress);
                }
            }
        }

        public CharacterEntity GetSelection()
        {
            if (Selection == 255)
            {
                return null;
            }
            return Singleton<EntityManager>.GetInstance().GetEntity(Selection) as CharacterEntity;
        }

        public void AddSelectionEffect(CharacterEntity target)
        {
            if (target == null || target.IsLoading)
            {
                return;
            }
            target.ObjectMaterialChangeHightLight(HightLightType.AttackHightLight, c_SelectionHightLightIntension);
            mSelectionEffectTarget = target;
        }

        public void RemoveSelectionEffect(CharacterEntity target)
        {
            if (target == null)
            {
                return;
            }
            target.RevertMaterial(HightLightType.AttackHightLight);
            if (mSelectionEffectTarget == target)
            {
                mSelectionEffectTarget = null;
            }
        }

        /// <summary>
        /// Observer of the level of the server-side target; subscribed on first use.
        /// </summary>
        public UserTargetObserver GetTargetObserver()
        {
            if (mTargetObserver == null)
            {
                mTargetObserver = new UserTargetObserver();
                mTargetObserver.OnTargetChanged = () => Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEOnChangeTargetInfo);
                mTargetObserver.Init();
            }
            return mTargetObserver;
        }

        public CUserBattleScore GetUserBattleScore()
        {
            return mUserBattleScore;
        }

        public int GetBattleScore()
        {
            return mUserBattleScore.BattleScore;
        }

        /// <summary>
        /// The whole battle score: the base score plus the extra score.
        /// </summary>
        public int GetBatScore()
        {
            return mUserBattleScore.BattleScore + mUserBattleScore.ExternalScore;
        }

        public string GetBatScoreStr()
        {
            return GetBatScore().ToString();
        }

        /// <summary>
        /// Adds a listener to the user's HP/MP/AP changes. ScoresManager keeps a single callback,
        /// so the user entity passes every change on to all its listeners.
        /// </summary>
        public void RegisterUserScoresChanged(Score.ScoresChanged onScoresChanged)
        {
            if (onScoresChanged == null)
            {
                return;
            }
            mUserScoresChanged -= onScoresChanged;
            mUserScoresChanged += onScoresChanged;
            if (!mScoresCallbackRegistered)
            {
                Singleton<ScoresManager>.GetInstance().RegisterCallback(OnUserScoresChanged);
                mScoresCallbackRegistered = true;
            }
        }

        public void UnRegisterUserScoresChanged(Score.ScoresChanged onScoresChanged)
        {
            if (onScoresChanged == null)
            {
                return;
            }
            mUserScoresChanged -= onScoresChanged;
        }

        private void OnUserScoresChanged(ScoresInfo scoresInfo)
        {
            if (mUserScoresChanged != null)
            {
                mUserScoresChanged(scoresInfo);
            }
        }

        /// <summary>
        /// The user's HP and MP bars the server sends (its visual-property record) are its scores'
        /// current and most (ScoresManager, which the head and the potions read; Score copies them
        /// only for AP), passed on to the score listeners.
        /// </summary>
        public override void UpdateHP(int curHp, int maxHp)
        {
            base.UpdateHP(curHp, maxHp);
            SetScore(ScoresType.HP, curHp, maxHp);
        }

        public override void UpdateMP(int curMp, int maxMp)
        {
            SetScore(ScoresType.MP, curMp, maxMp);
        }

        private static void SetScore(ScoresType type, int current, int max)
        {
            Score score = Singleton<ScoresManager>.GetInstance().GetScore(type);
            score.GetScoresInfo().Current = current;
            score.GetScoresInfo().Max = max;
            score.UpdateChanges();
        }

        /// <summary>
        /// Whether the player has chosen to show the VIP mark with the name (SS.VIP setting).
        /// </summary>
        public bool IsVipNameShow()
        {
            return Singleton<SysSetPlayerPrefsManager>.GetInstance().GetSysConfigBool(SysSetPlayerPrefsManager.SSVIPVisible);
        }

        /// <summary>
        /// True while the user is gathering a collection.
        /// </summary>
        public bool IsCollectMode()
        {
            return Singleton<BattlefieldManager>.GetInstance().CollectStatus == EOpCollectType.enOpCollectType_Start;
        }

        /// <summary>
        /// True when the user may leave the wild PvP dungeon: not while fighting (combat mode).
        /// </summary>
        public bool IsAbandonLeaveDungeon()
        {
            return GetMode() != MBEHAV.EMode.COMBAT;
        }

        /// <summary>
        /// Walks to pos. A flag without bit 0 starts a new way (older steps are dropped); with
        /// bit 0 the step follows the ones already queued.
        /// </summary>
        public void MoveToPosition(Vector3 pos, uint flag = 0)
        {
            if (EntityIsDead() || !JudgePropertiesIfCanMove())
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
        /// The user has sunk below the ground: it is put back on the ground where it stands and
        /// the server is told of the jump.
        /// </summary>
        public void WantBreakLockAndTP()
        {
            Vector3 pos = GetPosition();
            pos.y = SceneManager.GetInstance().GetHeight(pos);
            ForceStopMove();
            SetPosition(pos.x, pos.y, pos.z);
            SendPosState(SendCause.PosTeleport, true);
        }

        /// <summary>
        /// The server has offered a respawn (UserRespawnInfo); auto battle takes it by itself,
        /// else the user chooses on resurrection_panel.
        /// </summary>
        public void OnRespawnInfoImpulse()
        {
            if (!Singleton<AutoBattleManager>.GetInstance().AutoRespawn())
            {
                GameUIManager.instance.ShowWindow("resurrection_panel", true);
            }
        }

        /// <summary>
        /// Respawns at the respawn point (option 0).
        /// </summary>
        public void PointRespawnForAutoBattle()
        {
            LorvoNor.MsgEntity.WantT3Respawn(0);
        }

        /// <summary>
        /// Pays to respawn where the user fell (option 1).
        /// </summary>
        public void PayRespawnForAutoBattle()
        {
            LorvoNor.MsgEntity.WantT3Respawn(1);
        }

        /// <summary>
        /// The user has arrived in a new scene: old target, moves and position are dropped.
        /// </summary>
        public void ChangedScence()
        {
            Selection = 255;
            ForceStopMove();
            UserPostion = GetPosition();
        }

        public void DoSomethingAfterSceneLoaded()
        {
            UserPostion = GetPosition();
            ChangeUserLight();
            Singleton<ScoresManager>.GetInstance().ForceFlushAllScores();
        }

        /// <summary>
        /// Lights the user's model as a player character.
        /// </summary>
        public void ChangeUserLight()
        {
            CharacterLight characterLight = GetCharacterLight(true);
            if (characterLight != null)
            {
                characterLight.ShowType = CharacterLight.CharacterType.Player;
                characterLight.enabled = true;
            }
        }

        public void SetUserLightActive(bool active)
        {
            CharacterLight characterLight = GetCharacterLight(false);
            if (characterLight != null)
            {
                characterLight.enabled = active;
            }
        }

        private CharacterLight GetCharacterLight(bool create)
        {
            if (GetInstance() == null || GetInstance().InstanceObject == null)
            {
                return null;
            }
            GameObject go = GetInstance().InstanceObject;
            CharacterLight characterLight = go.GetComponent<CharacterLight>();
            if (characterLight == null && create)
            {
                characterLight = go.AddComponent<CharacterLight>();
            }
            return characterLight;
        }

        public override void Reset()
        {
            base.Reset();
            DefaultAttackMode = -1;
            m_nDefaultAttackTargetType = -1;
            mUserBattleScore.clear();
            if (mTargetObserver != null)
            {
                mTargetObserver.Reset();
                mTargetObserver = null;
            }
            mUserScoresChanged = null;
            mScoresCallbackRegistered = false;
            mSelectionEffectTarget = null;
            mLevelObserver.Reset();
            mExpObserver.Reset();
            mMaxExpObserver.Reset();
            mVipLevelObserver.Reset();
            mVipExpObserver.Reset();
        }
    }
}
