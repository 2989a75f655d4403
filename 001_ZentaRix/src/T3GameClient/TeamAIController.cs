/*
 * Runs a team member's automatic following of the team leader as a set of state objects derived
 * from CTeamAIBase, which TeamAIController creates, enters, ticks and exits. BeginTeamAI starts
 * the chain. ChangeTeamAIType calls OnExitAI on the current state, builds a new object only when
 * the requested type differs, and then calls OnEnterAI. OnUpdate ticks the current state each
 * frame while the user stays in a team. The controller holds the shared leader position, facing,
 * map, line and follow offset that the states read. Scene-load events set a loading flag that
 * pauses the move-to checks.
 */
using UnityEngine;
using Common;
using System.Xml;

namespace T3GameClient
{
    /// <summary>
    /// State that walks the user toward the leader's cached map and position. On arrival it hands
    /// over to following, auto battle or the lost-leader state, and it also handles the user
    /// getting stuck on the way.
    /// </summary>
    public class CTeamAIMoveTo : CTeamAIBase
    {        
        Vector3 mTeamLeaderPos = Vector3.zero;
        /// <summary>
        /// mCheckEnterList counts down from this value. CheckLeaderPos refreshes the leader data
        /// only after the counter has fallen below zero.
        /// </summary>
        const float mCheckEnterListTime = 0.5f;
        float mCheckEnterList = mCheckEnterListTime;
        /// <summary>
        /// Once this is set, UpdateAI returns at once, so this object stays idle until OnEnterAI
        /// clears the flag again.
        /// </summary>
        bool mIsStopCheck = false;
        ushort mTeamLeaderMapID = 0;
        byte mTeamLeaderLineID = 0;
        /// <summary>
        /// These two fields hold how long the user has stood on the same spot, for CheckMySelfPos.
        /// </summary>
        float mUserPosNotChangeTime = 0;
        Vector3 mUserPos = Vector3.zero;

        public CTeamAIMoveTo(EmTeamAIType aiType) : base(aiType)
        {
        }

        /// <summary>
        /// Rescans the entities for the leader through InitTeamLeaderInfo. It returns true only
        /// when the leader entity was found, and only then copies the position, map and line. On
        /// false the cached fields keep their previous values.
        /// </summary>
        protected bool FindTeamLeaderPos()
        {
            Singleton<TeamAIController>.GetInstance().InitTeamLeaderInfo();
            PlayerEntity teamLeader = Singleton<TeamAIController>.GetInstance().TeamLeaderEntity();
            if (teamLeader != null)
            {
                mTeamLeaderPos = Singleton<TeamAIController>.GetInstance().TeamLeaderPos();
                mTeamLeaderMapID = Singleton<TeamAIController>.GetInstance().TeamLeaderMapID();
                mTeamLeaderLineID = Singleton<TeamAIController>.GetInstance().TeamLeaderLineID();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Throttles FindTeamLeaderPos. At 0.1 s per frame the counter goes 0.5, 0.4, 0.3 and so
        /// on, and the search runs on the call after it drops below zero, roughly every 0.6 s.
        /// Every other call returns false.
        /// </summary>
        protected bool CheckLeaderPos(float deltaTime)
        {
            if (mCheckEnterList < 0)
            {
                mCheckEnterList = mCheckEnterListTime;
                return FindTeamLeaderPos();
            }
            else
            {
                mCheckEnterList -= deltaTime;
            }

            return false;
        }

        /// <summary>
        /// Resets the throttle and the stall tracking so that a re-entered object starts fresh. It
        /// then takes the leader's map, position and line from the controller's cache.
        /// </summary>
        public override void OnEnterAI(TeamAIOnEnterCallBack callback)
        {
            base.OnEnterAI(null);
            
            mIsStopCheck = false;
            mCheckEnterList = mCheckEnterListTime;
            mUserPos = Vector3.zero;
            mUserPosNotChangeTime = 0;
            mTeamLeaderPos = Singleton<TeamAIController>.GetInstance().TeamLeaderPos();
            mTeamLeaderMapID = Singleton<TeamAIController>.GetInstance().TeamLeaderMapID();            
            mTeamLeaderLineID = Singleton<TeamAIController>.GetInstance().TeamLeaderLineID();

            //判断是否需要离开多人副本
            if (IsCurDungenManyPeople() == true && mTeamLeaderMapID != Singleton<GameClient>.GetInstance().MapID)
            {
                //请求离开副本
                Singleton<DungeonManager>.GetInstance().LeaveDungeon();
                // Returns without starting any movement from this entry.
                return;                
            }

            StartMoveToLeaderPos();
        }

        /// <summary>
        /// Issues the path action toward the leader's map and position on the leader's line. It
        /// also sends the speed-change request and switches the server line if the user is already
        /// on the leader's map.
        /// </summary>
        void StartMoveToLeaderPos()
        {
            AIController.GetInstance().DoAction(mTeamLeaderMapID, mTeamLeaderPos, TMoveToWorkType.Talk, 0, mTeamLeaderLineID, -1);
            // This true is paired with the false sent in UpdateAI once the user reaches the
            // leader.
            LorvoNor.MsgTeam.SendTeamMemberSpeedChangeRequest(true);
            Singleton<TeamAIController>.GetInstance().ChangeLine();
        }

        public override void OnExitAI()
        {
            base.OnExitAI();
        }

        public override void UpdateAI(float deltaTime)
        {
            // Nothing is done after a stop or during a scene load, so stall time is not
            // accumulated while loading.
            base.UpdateAI(deltaTime);

            if (mIsStopCheck == true || Singleton<TeamAIController>.GetInstance().IsLoadingScene() == true)
                return;
            
            // Only the position and the map are refreshed here. The line keeps the value taken on
            // entry.
            if (CheckLeaderPos(deltaTime))
            {
                mTeamLeaderPos = Singleton<TeamAIController>.GetInstance().TeamLeaderPos();          
                mTeamLeaderMapID = Singleton<TeamAIController>.GetInstance().TeamLeaderMapID(); 
            }
            
            // On the same map, the user counts as arrived by comparing the squared horizontal
            // distance (x and z only) with the enter range. On a different map, only the stall
            // check runs.
            if (mTeamLeaderMapID == Singleton<GameClient>.GetInstance().MapID)
            {
                UserEntity mainUser = Singleton<EntityManager>.GetInstance().GetUserEntity();
                if (mainUser == null)
                    return;

                // This value is a squared distance. A user at (3, y, 4) with the leader at the
                // origin gives 25. With the controller's range of 4, the user must be within 2
                // units to count as arrived.
                float dis = (mainUser.GetInstance().Pos.x - mTeamLeaderPos.x) * (mainUser.GetInstance().Pos.x - mTeamLeaderPos.x)
                            + (mainUser.GetInstance().Pos.z - mTeamLeaderPos.z) * (mainUser.GetInstance().Pos.z - mTeamLeaderPos.z);
                DebugLog.Log(" dis = " + dis); 

                float enterListRange = Singleton<TeamAIController>.GetInstance().GetEnterListRange();
                if (dis < enterListRange)
                {                    
                    // Set before branching, so every outcome below leaves this object inactive.
                    mIsStopCheck = true;
                    // Arrival also needs the leader entity to be present. Without it the state
                    // switches to MissTeamLeader.
                    if (FindTeamLeaderPos())
                    {
                        AIController.GetInstance().Stop();

                        // With a zero follow offset, the state only sends the enter-list request
                        // and stays here, inactive. A nonzero offset moves on to auto battle or
                        // following, depending on the auto-fight flag.
                        if (Singleton<TeamAIController>.GetInstance().GetFollowOffestDis() == 0)
                        {
                            LorvoNor.MsgTeam.SendTeamMemberFollowEnterListRequest();
                        }
                        else
                        {
                            if (Singleton<TeamAIController>.GetInstance().IsTeamAIAutoFight() == true)
                            {
                                Singleton<TeamAIController>.GetInstance().ChangeTeamAIType(EmTeamAIType.TeamAIAutoBattle);
                            }
                            else
                            {
                                Singleton<TeamAIController>.GetInstance().ChangeTeamAIType(EmTeamAIType.FollowTeamLeader);
                            }
                        }
                        //自己切换移动速度...
                        LorvoNor.MsgTeam.SendTeamMemberSpeedChangeRequest(false);
                    }
                    else
                    {
                        Singleton<TeamAIController>.GetInstance().ChangeTeamAIType(EmTeamAIType.MissTeamLeader);
                    }
                }
                else
                {
                    // The user is not close enough yet, so the state only watches for a stall.
                    CheckMySelfPos(deltaTime);
                }
            }
            else
            {
                CheckMySelfPos(deltaTime);
            }
        }

        /// <summary>
        /// Detects a stuck user. Any position change resets the timer. While the position stays
        /// put, deltaTime accumulates, and past 0.8 s the state switches to MissTeamLeader.
        /// </summary>
        void CheckMySelfPos(float deltaTime)
        {
            UserEntity mainUser = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (mainUser == null)
                return;

            if (Singleton<TeamAIController>.GetInstance().IsLoadingScene() == false)
            {
                // Unity's Vector3 inequality treats nearly equal vectors as equal, so very tiny
                // drifts still count as standing still.
                if (mainUser.GetInstance().Pos != mUserPos)
                {
                    mUserPos = mainUser.GetInstance().Pos;
                    mUserPosNotChangeTime = 0;
                }
                else
                {
                    mUserPosNotChangeTime += deltaTime;

                    // A leader x or z of exactly 0, as in the Vector3.zero default, counts as
                    // having no target. In that case a stall never switches to MissTeamLeader.
                    bool isMissPath = mTeamLeaderPos.x == 0 || mTeamLeaderPos.z == 0;
                    if (mUserPosNotChangeTime > 0.8f && isMissPath == false)
                    {
                        Singleton<TeamAIController>.GetInstance().ChangeTeamAIType(EmTeamAIType.MissTeamLeader);
                        // ChangeTeamAIType has already replaced the controller's current state, so
                        // this flag only idles this old object.
                        mIsStopCheck = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// State that keeps the user at a point behind the leader and brings the user's mount state
    /// into line with the leader's.
    /// </summary>
    public class CFollowTeamLeaderAI : CTeamAIBase
    {
        /// <summary>
        /// The user entity captured on entry, used for every move order.
        /// </summary>
        protected UserEntity mUser = null;
        /// <summary>
        /// The last follow target sent. A new move is issued only when the target shifts by more
        /// than 0.01.
        /// </summary>
        protected Vector3 mFollowBasePos = Vector3.zero;

        /// <summary>
        /// While mCheckMountRest is true, UpdateAI counts mCheckMountRestDelay down and runs
        /// CheckMountRestState once it is below zero.
        /// </summary>
        bool mCheckMountRest = false;
        float mCheckMountRestDelay = mCheckMountRestDelayTime;
        const float mCheckMountRestDelayTime = 2;
        public CFollowTeamLeaderAI(EmTeamAIType aiType) : base(aiType)
        {
        }

        /// <summary>
        /// Arms the mount check with a 2 s delay. An already armed timer is left unchanged.
        /// </summary>
        public void StartMountRestTimer()
        {
            if (mCheckMountRest == false)
            {
                mCheckMountRest = true;
                mCheckMountRestDelay = mCheckMountRestDelayTime;
            }
        }

        /// <summary>
        /// While the user's and the leader's riding states differ, the check re-arms for another 2
        /// s and retries. It sends the mount request only when the leader is not riding. Once the
        /// states match, the timer is disarmed.
        /// </summary>
        void CheckMountRestState()
        {
            bool isRiding = Singleton<TeamAIController>.GetInstance().IsTeamLeaderRidingNow();
            bool isUserRiding = Singleton<TeamAIController>.GetInstance().IsUserRidingNow();
            if (isRiding != isUserRiding)
            {
                if (isRiding == false)
                {
                    Singleton<TeamAIController>.GetInstance().CheckMountState(isRiding);
                    
                }
                mCheckMountRestDelay = mCheckMountRestDelayTime;
            }
            else
            {
                mCheckMountRest = false;
                mCheckMountRestDelay = mCheckMountRestDelayTime;
            }
        }

        /// <summary>
        /// Refreshes the leader entity, asks for any open talk panel to close, and aligns the mount
        /// state at once. It then re-checks after only 0.3 s.
        /// </summary>
        public override void OnEnterAI(TeamAIOnEnterCallBack callback)
        {
            base.OnEnterAI(null);

            mUser = Singleton<EntityManager>.GetInstance().GetUserEntity();

            Singleton<TeamAIController>.GetInstance().InitTeamLeaderInfo();

            if (GameUIManager.instance.IsPanelVisible("talk_panel"))
            {
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GETalkPanelClose);
            }

            bool isTeamLeaderRidingNow = Singleton<TeamAIController>.GetInstance().IsTeamLeaderRidingNow();
            // CheckMountState sends a request only when the leader's riding state differs from the
            // user's.
            Singleton<TeamAIController>.GetInstance().CheckMountState(isTeamLeaderRidingNow);
            mCheckMountRest = true;
            mCheckMountRestDelay = 0.3f;

            // With auto fight on, the state leaves following straight away, before any update
            // runs.
            if (Singleton<TeamAIController>.GetInstance().IsTeamAIAutoFight() == true)
            {
                Singleton<TeamAIController>.GetInstance().ChangeTeamAIType(EmTeamAIType.TeamAIAutoBattle);
            }
        }

        public override void OnExitAI()
        {
            base.OnExitAI();
        }

        /// <summary>
        /// The leader checks run first. A user who has become leader breaks out, and a missing
        /// leader entity switches states. Both return before any move is issued.
        /// </summary>
        public override void UpdateAI(float deltaTime)
        {
            base.UpdateAI(deltaTime);

            if (Singleton<TeamManager>.GetInstance().IsLeader() == true)
            {
                Singleton<TeamAIController>.GetInstance().BreakTeamAI();
                return;
            }

            if (Singleton<TeamAIController>.GetInstance().IsTeamLeaderMiss() == true)
            {
                DebugLog.Log("IsTeamLeaderMiss = true");
                Singleton<TeamAIController>.GetInstance().ChangeTeamAIType(EmTeamAIType.MissTeamLeader);
                return;
            }

            if (mCheckMountRest == true)
            {
                // The decrement runs after the check, so a reset to 2 s is reduced by this frame's
                // deltaTime on the same frame.
                if (mCheckMountRestDelay < 0)
                {
                    CheckMountRestState();
                }
                mCheckMountRestDelay -= deltaTime;
            }

            Vector3 teamLeaderPos = Singleton<TeamAIController>.GetInstance().TeamLeaderPos();
            Vector3 teamLeaderForward = Singleton<TeamAIController>.GetInstance().TeamLeaderForward();
            float offestDis = Singleton<TeamAIController>.GetInstance().GetFollowOffestDis();

            // For example, a leader at (10, 0, 10) facing (0, 0, 1) with an offset of 3 gives (10,
            // 0, 7). The offset is 1.5 times the distance passed to SetTeamAIInfo.
            Vector3 followPos = teamLeaderPos - teamLeaderForward * offestDis;            
            float offestPos = Vector3.Distance(mFollowBasePos, followPos);
            // A still leader gives the same target every frame, and this skip avoids re-issuing
            // MoveToPosition. Because the base starts at zero, the first frame moves unless the
            // target is at the origin.
            if (offestPos <= 0.01f)
                return;
            
            // Stored before the map test, so a target computed while the maps differ is not resent
            // later unless it moves.
            mFollowBasePos = followPos;
            
            ushort leaderMapID = Singleton<TeamAIController>.GetInstance().TeamLeaderMapID();
            // On the same map the user walks straight to the point. Otherwise only a map path is
            // requested.
            if(leaderMapID == Singleton<GameClient>.GetInstance().MapID)
            {
                if (mUser != null)
                {
                    mUser.MoveToPosition(mFollowBasePos);
                }
            }
            else
            {
                LorvoNor.MsgEntity.GetMapPath(Singleton<GameClient>.GetInstance().MapID, leaderMapID);
            }
        }
    };

    /// <summary>
    /// State entered when the leader is lost. On entry it either reports the loss to the server or
    /// ends team AI, and its update adds nothing of its own.
    /// </summary>
    public class CMissTeamLeaderAI : CTeamAIBase
    {
        public CMissTeamLeaderAI(EmTeamAIType aiType) : base(aiType)
        {
        }

        public override void OnEnterAI(TeamAIOnEnterCallBack callback)
        {
            base.OnEnterAI(null);
            
            if (IsCurSceneSupportTeamAI() == true)
            {
                LorvoNor.MsgTeam.SendTeamLeaderMissRequest();
            }
            else
            {
                // Passing false bypasses BreakTeamAI's state filter. That filter does not list
                // MissTeamLeader and would otherwise ignore this call.
                Singleton<TeamAIController>.GetInstance().BreakTeamAI(false);               
            }
        }

        public override void OnExitAI()
        {
            base.OnExitAI();
        }

        public override void UpdateAI(float deltaTime)
        {
            base.UpdateAI(deltaTime);
        }
    };

    /// <summary>
    /// Keeps auto battle running while this state is current. It is started on entry and stopped on
    /// exit, so any state change turns it off.
    /// </summary>
    public class CTeamAIAutoBattle : CTeamAIBase
    {
        const float mCheckAutoBattleTime = 0.5f;
        float mCheckAutoBattle = mCheckAutoBattleTime;

        public CTeamAIAutoBattle(EmTeamAIType aiType) : base(aiType)
        {
        }

        /// <summary>
        /// If auto battle has gone off, it is restarted once the 0.5 s countdown passes below zero.
        /// The countdown only advances while auto battle is off and resets after each restart.
        /// </summary>
        void CheckAutoBattle(float deltaTime)
        {
            if (AutoBattleManager.IsAutoBattle == false)
            {
                if (mCheckAutoBattle < 0)
                {
                    mCheckAutoBattle = mCheckAutoBattleTime;
                    Singleton<AutoBattleManager>.GetInstance().AutoBattleStart();
                }
                else
                {
                    mCheckAutoBattle -= deltaTime;
                }
            }
        }

        public override void OnEnterAI(TeamAIOnEnterCallBack callback)
        {
            base.OnEnterAI(null);

            Singleton<AutoBattleManager>.GetInstance().AutoBattleStart();
        }

        public override void OnExitAI()
        {
            base.OnExitAI();
            Singleton<AutoBattleManager>.GetInstance().AutoBattleStop();
        }

        public override void UpdateAI(float deltaTime)
        {
            base.UpdateAI(deltaTime);
            CheckAutoBattle(deltaTime);
        }
    }

    /// <summary>
    /// Terminal state. On entry it tells the server whether the user is leader and then clears the
    /// controller.
    /// </summary>
    public class CTeamAIBreak : CTeamAIBase
    {
        public CTeamAIBreak(EmTeamAIType aiType)
            : base(aiType)
        {
        }

        public override void OnEnterAI(TeamAIOnEnterCallBack callback)
        {
            base.OnEnterAI(null);

            LorvoNor.MsgTeam.SendTeamAIBreakToServer(Singleton<TeamManager>.GetInstance().IsLeader());
            // StopTeamAI clears the controller's current state and begun flag. This object is
            // dropped as soon as its entry finishes, so OnUpdate never ticks it.
            Singleton<TeamAIController>.GetInstance().StopTeamAI();
        }

        public override void OnExitAI()
        {
            base.OnExitAI();
        }

        public override void UpdateAI(float deltaTime)
        {
            base.UpdateAI(deltaTime);
        }
    }

    /// <summary>
    /// Singleton that owns the current state, the shared leader data, the follow offset and the
    /// configured delays. States reach it through Singleton&lt;TeamAIController&gt;.
    /// </summary>
    public class TeamAIController : Singleton<TeamAIController>
    {      
        /// <summary>
        /// Compared with a squared distance in CTeamAIMoveTo, so 4 means a radius of 2 units.
        /// </summary>
        float mEnterListRange = 4;
        
        /// <summary>
        /// Gates OnUpdate, BreakTeamAI and LoadNewSceneComplete. It is set by BeginTeamAI and by
        /// any successful ChangeTeamAIType.
        /// </summary>
        bool mBIsBeginTeamAI = false;
        /// <summary>
        /// Loaded from is_auto_teamai and only stored and exposed here.
        /// </summary>
        bool mBIsAutoTeamAI = false;
        Vector3 mTeamLeaderPos = Vector3.zero;
        Vector3 mTeamLeaderForward = Vector3.zero;
        PlayerEntity mTeamLeader = null;
        /// <summary>
        /// Zero after StopTeamAI. CTeamAIMoveTo treats zero as the case where the member only sends
        /// the enter-list request.
        /// </summary>
        float mFollowOffestDis = 0;
        CTeamAIBase mCurTeamAI = null;
        ushort mTeamLeaderMapID = 0;

        /// <summary>
        /// Kept as ushort but returned as byte by truncation. A value of 300 would be returned as
        /// 44.
        /// </summary>
        ushort mTeamLeaderLineID = 1;

        bool mBIsTeamAIAutoFight = false;
        bool mBIsLoadingScene = false;

        /// <summary>
        /// These defaults match the fallbacks used in LoadTeamAICfg and stay in effect until the
        /// config loader calls back.
        /// </summary>
        float mStartTeamAICountDownDelay = 10;
        float mStartTipShowCountDownDelay = 30;
        float mStartTipConfirmCountDownDelay = 10;

        public TeamAIController()
        {
            mBIsBeginTeamAI = false;
            // Subscribing here sets the loading flag for every scene load from the moment the
            // singleton exists.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoadSceneStar, OnLoadSceneStar);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoadSceneEnd, OnLoadSceneEnd);
        }

        public bool IsLoadingScene()
        {
            return mBIsLoadingScene;
        }

        public void SetTeamAIAutoFight(bool teamAIAutoFight)
        {
            mBIsTeamAIAutoFight = teamAIAutoFight;
        }

        public bool IsTeamAIAutoFight()
        {
            return mBIsTeamAIAutoFight;
        }

        public float StartTeamAICountDownDelay()
        {
            return mStartTeamAICountDownDelay;
        }

        public float StartTipShowCountDownDelay()
        {
            return mStartTipShowCountDownDelay;
        }

        public float StartTipConfirmCountDownDelay()
        {
            return mStartTipConfirmCountDownDelay;
        }

        public void Init()
        {
            // LoadTeamAICfg runs when the loader delivers the "team_config" text. Until then the
            // delays keep their defaults.
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCMTeamAIConfig, "team_config",
                LoadTeamAICfg);
        }

        public void LoadTeamAICfg(string xmlText)
        {
            XmlDocument tDoc = new XmlDocument();
            // With no resolver, the parser fetches no external DTDs or entities.
            tDoc.XmlResolver = null;
            try
            {
                tDoc.LoadXml(xmlText);
            }
            catch (System.Exception)
            {
                // Unparsable text leaves all previous values in place.
                return;
            }


            const string CTeamAIInfo = "PBConfigTeam/follow_info";

            XmlNodeList nodes = tDoc.SelectNodes(CTeamAIInfo);
            XmlElement root;
            if (nodes != null)
            {
                // Each follow_info element overwrites all four values, so the last element wins.
                for (int i = 0; i < nodes.Count; ++ i)
                {
                    root = nodes[i] as XmlElement;
                    if (root == null)	continue;

                    int startTeamAICountDownDelay = 10;
                    int startConfirmCountDownDelay = 10;
                    int startTipShowCountDownDelay = 30;
                    int isAutoTeamAI = 1;

                    // A missing tag keeps the fallback. A tag whose text is not an integer makes
                    // TryParse write 0, so "abc" gives a delay of 0, not 10.
                    XmlNodeList tTemp = root.GetElementsByTagName("start_teamai_countdown_delay");
                    if (tTemp.Count > 0)
                        int.TryParse(tTemp[0].InnerText, out startTeamAICountDownDelay);

                    tTemp = root.GetElementsByTagName("start_confirm_countdown_delay");
                    if (tTemp.Count > 0)
                        int.TryParse(tTemp[0].InnerText, out startConfirmCountDownDelay);

                    tTemp = root.GetElementsByTagName("start_tip_show_countdown_delay");
                    if (tTemp.Count > 0)
                        int.TryParse(tTemp[0].InnerText, out startTipShowCountDownDelay);

                    tTemp = root.GetElementsByTagName("is_auto_teamai");
                    if (tTemp.Count > 0)
                        int.TryParse(tTemp[0].InnerText, out isAutoTeamAI);

                    mStartTeamAICountDownDelay = startTeamAICountDownDelay;                    
                    mStartTipConfirmCountDownDelay = startConfirmCountDownDelay;
                    mStartTipShowCountDownDelay = startTipShowCountDownDelay;
                    // Only exactly 1 enables it. Values such as 0 or 2 disable it.
                    mBIsAutoTeamAI = isAutoTeamAI == 1;
                }
            }
        }

        public void Clear()
        {
        }

        public float GetEnterListRange()
        {
            return mEnterListRange;
        }

        public PlayerEntity TeamLeaderEntity()
        {
            return mTeamLeader;
        }

        public Vector3 TeamLeaderPos()
        {            
            return mTeamLeaderPos;
        }

        public Vector3 TeamLeaderForward()
        {
            return mTeamLeaderForward;
        }

        public ushort TeamLeaderMapID()
        {            
            return mTeamLeaderMapID;
        }

        public byte TeamLeaderLineID()
        {
            return (byte)mTeamLeaderLineID;
        }

        /// <summary>
        /// Acts only when the user is on the leader's map. It then requests the leader's line if
        /// the current line differs.
        /// </summary>
        public void ChangeLine()
        {
            if (mTeamLeaderMapID == Singleton<GameClient>.GetInstance().MapID)
            {
                byte curLineID = Singleton<global::ServerBranchManager>.GetInstance().GetCurLine();
                byte teamLineID = Singleton<TeamAIController>.GetInstance().TeamLeaderLineID();
                if (curLineID != teamLineID)
                {
                    Singleton<global::ServerBranchManager>.GetInstance().RequestChangeLine(teamLineID);
                }
            }
        }

        public bool IsBeginTeamAI()
        {
            return mBIsBeginTeamAI;
        }

        public bool IsAutoTeamAI()
        {
            return mBIsAutoTeamAI;
        }

        public void SetAutoTeamAI(bool value)
        {
            mBIsAutoTeamAI = value;
        }
                
        public void OnLoadSceneStar(ClientEvent eve)
        {
            mBIsLoadingScene = true;
        }

        /// <summary>
        /// LoadNewSceneComplete runs while the loading flag is still true.
        /// </summary>
        public void OnLoadSceneEnd(ClientEvent eve)
        {
            Singleton<TeamAIController>.GetInstance().LoadNewSceneComplete();
            mBIsLoadingScene = false;
        }

        //获得队长的实体..
        public void InitTeamLeaderInfo()
        {     
            // Cleared first so that it stays null when no entity matches.
            mTeamLeader = null;            
			long tFullId = (long)Singleton<TeamManager>.GetInstance().getLeaderId();
			// Ids are compared after dividing by 1000. For example, leader 123456 and entity
			// 123999 both give 123 and match. The first matching player in the entity list wins.
			long tFlag = (tFullId / 1000);
            
            EntityCL[] list = Singleton<EntityManager>.GetInstance().entityList;
            for(int i = 0; i < list.Length; ++i)
            {
                if(list[i] != null && list[i].GetEntityType() == EntityType.Player)
                {
					long tEntityId = list[i].mEntityID;
					long tEntityFlag = (tEntityId / 1000);
					DebugLog.Log("leader ec.mEntityID = " + tEntityFlag);

					if (tEntityFlag == tFlag)
                    {
                        mTeamLeader = list[i] as PlayerEntity;
                        break;
                    }
                }
            }
            DebugLog.Log("leader fullId = " + tFlag);

            // When the leader is found, the position, facing and map are refreshed from it. The
            // map becomes the client's current map, and the line is left unchanged.
            if (mTeamLeader != null)
            {
                UpdateTeamLeaderInfoByEntity();
                DebugLog.Log("mTeamLeader slot = " + mTeamLeader.GetSlot()); 
            }
        }

        public void SetTeamAIInfo(float dis)
        {
            // A distance of 2 gives a follow point 3 units behind the leader.
            mFollowOffestDis = 1.5f * dis;
        }

        public float GetFollowOffestDis()
        {
            return mFollowOffestDis;
        }

        public void SetTeamLeaderEntity(PlayerEntity teamLeader)
        {
            mTeamLeader = teamLeader;
        }

        public EmTeamAIType GetCurTeamAIType()
        {
            if (mCurTeamAI == null)
                return EmTeamAIType.None;
            return mCurTeamAI.GetAIType();
        }

        /// <summary>
        /// Builds a new object on each call. Any type not listed, such as None, gives null.
        /// </summary>
        CTeamAIBase GetTeamAIByType(EmTeamAIType aiType)
        {
            CTeamAIBase aiBase = null;
            switch (aiType)
            {
                case EmTeamAIType.TeamAIBegin:
                    {
                        aiBase = new CTeamAIBegin(aiType);
                    }
                    break;
                case EmTeamAIType.TeamAIBeginResponse:
                    {
                        aiBase = new CTeamAIBeginResponse(aiType);
                    }
                    break;
                case EmTeamAIType.TeamAIMoveTo:
                    {
                        aiBase = new CTeamAIMoveTo(aiType);
                    }
                    break;
                case EmTeamAIType.FollowTeamLeader:
                    {
                        aiBase = new CFollowTeamLeaderAI(aiType);
                    }
                    break;
                case EmTeamAIType.MissTeamLeader:
                    {
                        aiBase = new CMissTeamLeaderAI(aiType);
                    }
                    break;
                case EmTeamAIType.TeamAIAutoBattle:
                    {
                        aiBase = new CTeamAIAutoBattle(aiType);
                    }
                    break;
                case EmTeamAIType.TeamAIBreak:
                    {
                        aiBase = new CTeamAIBreak(aiType);
                    }
                    break;
                default:
                    break;
            }
            return aiBase;
        }
        
        public void UpdateTeamLeaderInfo(Vector3 teamLeaderPos, Vector3 teamLeaderForward, ushort mapID, ushort teamLeaderLineID)
        {
            mTeamLeaderPos = teamLeaderPos;
            mTeamLeaderForward = teamLeaderForward;
            mTeamLeaderMapID = mapID;
            mTeamLeaderLineID = teamLeaderLineID;
        }

        /// <summary>
        /// The leader counts as missing when there is no entity or its transform is null.
        /// </summary>
        public bool IsTeamLeaderMiss()
        {
            if (mTeamLeader != null && 
                mTeamLeader.GetPosInstance().GetTransform() != null)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Only a present leader refreshes the cache, using the current map and the existing line.
        /// </summary>
        void UpdateTeamLeaderInfoByEntity()
        {
            if (IsTeamLeaderMiss() == false)
            {
                UpdateTeamLeaderInfo(mTeamLeader.GetPosition(), mTeamLeader.GetPosInstance().GetTransform().forward, 
                    Singleton<GameClient>.GetInstance().MapID, mTeamLeaderLineID);
            }
        }

        //更新接口...
        public void OnUpdate(float deltaTime)
        {
            // Runs only after the AI has begun and has a state. Leaving the team stops everything.
            if (mBIsBeginTeamAI == true && mCurTeamAI != null)
            {
                if (Singleton<TeamManager>.GetInstance().IsInTeam() == true)
                {
                    if (GetCurTeamAIType() == EmTeamAIType.FollowTeamLeader)
                    {
                        // In the follow state the leader pose is refreshed before the tick, so the
                        // follow point uses this frame's pose.
                        UpdateTeamLeaderInfoByEntity();
                    }                    
                    mCurTeamAI.UpdateAI(deltaTime);
                }
                else
                {
                    StopTeamAI();
                }                
            }
        }

        public bool BeginTeamAI(CTeamAIBase.TeamAIOnEnterCallBack callback = null)
        {
            // The leader may always restart. A member is refused while a state exists or the AI
            // has already begun.
            if (Singleton<TeamManager>.GetInstance().IsLeader() == false)
            {
                if (mCurTeamAI != null)
                    return false;

                if (mBIsBeginTeamAI == true)
                    return false;
            }
         
            mBIsBeginTeamAI = true;
            
            ChangeTeamAIType(EmTeamAIType.TeamAIBegin, callback);            

            return true;
        }

        public void ChangeTeamAIType(EmTeamAIType aiType, CTeamAIBase.TeamAIOnEnterCallBack callback = null)
        {            
            // OnExitAI is called even when the same type is requested. The same object is then
            // re-entered, which resets its fields.
            if (mCurTeamAI != null)
            {
                mCurTeamAI.OnExitAI();
            }
            if (mCurTeamAI == null)
            {
                mCurTeamAI = GetTeamAIByType(aiType);
            }
            else
            {
                //如果AI不一致，则重新选择
                if (aiType != mCurTeamAI.GetAIType())
                {
                    // A null from GetTeamAIByType leaves no current state. The begun flag keeps
                    // its value, and OnUpdate then does nothing.
                    mCurTeamAI = GetTeamAIByType(aiType);
                }    
            }
            if (mCurTeamAI != null)
            {
                // Any successful entry marks the AI as begun, even without BeginTeamAI.
                mBIsBeginTeamAI = true;
                mCurTeamAI.OnEnterAI(callback);
            }
        }

        public void BreakTeamAI(bool checkTeamAIType = true)
        {
            // Does nothing before the AI has begun. With the check on, only the move-to, follow
            // and auto-battle states are broken.
            if (mBIsBeginTeamAI == true)
            {
                if (checkTeamAIType == true)
                {
                    if (GetCurTeamAIType() == EmTeamAIType.TeamAIMoveTo
                        || GetCurTeamAIType() == EmTeamAIType.FollowTeamLeader
                        || GetCurTeamAIType() == EmTeamAIType.TeamAIAutoBattle)
                    {
                        ChangeTeamAIType(EmTeamAIType.TeamAIBreak);
                    }
                }
                else
                {
                    ChangeTeamAIType(EmTeamAIType.TeamAIBreak);
                }
            }
        }

        /// <summary>
        /// Drops the current state without calling its OnExitAI. It also resets the auto-fight
        /// flag, the offset and the leader entity.
        /// </summary>
        public void StopTeamAI()
        {
            mBIsBeginTeamAI = false;
            mCurTeamAI = null;
            mBIsTeamAIAutoFight = false;
            
            SetTeamAIInfo(0);
            SetTeamLeaderEntity(null);
        }

        /// <summary>
        /// Declining stops the AI, and accepting stops auto battle. The reply is sent in both
        /// cases.
        /// </summary>
        public void HandleTeamAIConfirmInfo(bool agree)
        {
            if (agree == false)
            {                
                StopTeamAI();
            }
            else
            {
                Singleton<AutoBattleManager>.GetInstance().AutoBattleStop();
            }
            LorvoNor.MsgTeam.SendMemberTeamAIConfirmInfo(agree);
        }

        /// <summary>
        /// The tip click is forwarded only while the begin-response state is current.
        /// </summary>
        public void HandleTeamAITipBtnClick()
        {            
            if (GetCurTeamAIType() == EmTeamAIType.TeamAIBeginResponse)
            {
                CTeamAIBeginResponse teamAIBeginResponse = mCurTeamAI as CTeamAIBeginResponse;
                if (teamAIBeginResponse != null)
                {
                    teamAIBeginResponse.ShowTeamAITipConfirm();
                }
            }
        }

        public void LoadNewSceneComplete()
        {
            if (mBIsBeginTeamAI == false)
                return;
            
            if (GetCurTeamAIType() == EmTeamAIType.TeamAIBeginResponse)
            {
                CTeamAIBeginResponse teamAIBeginResponse = mCurTeamAI as CTeamAIBeginResponse;
                // The type check above guarantees the object is a CTeamAIBeginResponse as long as
                // GetTeamAIByType built it.
                teamAIBeginResponse.HandleLeaveDungeonAndAcceptOrder();
            }

            // Runs after each scene load so the user rejoins the leader's line on the leader's
            // map.
            ChangeLine();
        }

        /// <summary>
        /// Forwards to the follow state only. In other states the call does nothing.
        /// </summary>
        public void StartMountRestTimer()
        {
            if (GetCurTeamAIType() == EmTeamAIType.FollowTeamLeader)
            {
                CFollowTeamLeaderAI followTeamLeader = mCurTeamAI as CFollowTeamLeaderAI;
                if (followTeamLeader != null)
                {
                    followTeamLeader.StartMountRestTimer();
                }
            }
        }

        /// <summary>
        /// Returns false when no leader entity is known.
        /// </summary>
        public bool IsTeamLeaderRidingNow()
        {            
            PlayerEntity leader = Singleton<TeamAIController>.GetInstance().TeamLeaderEntity();
            if (leader != null)
            {
                return leader.IsRideMount();
            }
            return false;
        }

        /// <summary>
        /// Returns false when there is no user entity.
        /// </summary>
        public bool IsUserRidingNow()
        {            
            UserEntity mainUser = Singleton<EntityManager>.GetInstance().GetUserEntity();            
            if (mainUser != null)
            {
                return mainUser.IsRideMount();
            }
            return false;
        }

        public void CheckMountState(bool isRidingNow)
        {
            // The request is sent only when the given state differs from the user's, and its
            // argument is always false.
            if (isRidingNow != IsUserRidingNow())
            {               
                Singleton<MountManager>.GetInstance().SendRideOrRestRequest(false);
            }
        }
    }

}
