/*
 * Defines the team-follow AI states. CTeamAIBase holds the state type and scene checks based on
 * the current map's play type, and subclasses override its empty enter, exit and update hooks.
 * CTeamAIBegin starts team AI: it sends the request directly in supported scenes, and otherwise
 * refuses a leader or asks a member to confirm. CTeamAIBeginResponse is the member's answer to a
 * leader's order. It confirms at once, opens an accept window that auto-accepts on timeout, or
 * shows a tip button. Its countdowns only advance while UpdateAI is called with the frame time.
 */
using Common;
namespace T3GameClient
{
    #region TeamAIBase
    public abstract class CTeamAIBase
    {
        protected EmTeamAIType mAIType;
        public CTeamAIBase(EmTeamAIType aiType)
        {
            mAIType = aiType;
        }

        public EmTeamAIType GetAIType()
        {
            return mAIType;
        }

        public virtual void OnEnterAI(TeamAIOnEnterCallBack callback)
        {
        }

        public virtual void OnExitAI()
        {
        }

        public virtual void UpdateAI(float deltaTime)
        {
        }

        /// <summary>
        /// True only for eSPT_TeamPvE. This is the scene type where one team can be split across
        /// different maps.
        /// </summary>
        protected bool IsCurDungenManyPeople()
        {
            ZentaRix.PBEScenePlayType type = CMapManager.GetInstance().GetScenePlayType(GameClient.GetInstance().MapID);
            if (type == ZentaRix.PBEScenePlayType.eSPT_TeamPvE)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Team AI is supported only in main city, wild, team PvE and esPT_BianJing scenes.
        /// </summary>
        protected bool IsCurSceneSupportTeamAI()
        {
            ZentaRix.PBEScenePlayType type = CMapManager.GetInstance().GetScenePlayType(GameClient.GetInstance().MapID);
            if (type == ZentaRix.PBEScenePlayType.eSPT_MainCity || type == ZentaRix.PBEScenePlayType.eSPT_Wild ||
                type == ZentaRix.PBEScenePlayType.eSPT_TeamPvE || type == ZentaRix.PBEScenePlayType.esPT_BianJing)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The argument tells the caller whether entering the state went ahead (true) or was
        /// refused or declined (false).
        /// </summary>
        public delegate void TeamAIOnEnterCallBack(bool result);
    }
    #endregion

    #region TeamAIBeginState
    public class CTeamAIBegin : CTeamAIBase
    {
        public CTeamAIBegin(EmTeamAIType aiType)
            : base(aiType)
        {
        }

        /// <summary>
        /// In a supported scene, the request is sent with the leader flag and callback(true) runs
        /// right away, without waiting for any reply. Otherwise a leader gets an error message and
        /// false. A member gets a confirm window instead: agree sends a non-leader request and
        /// reports true, disagree reports false, and either runs later from the window.
        /// </summary>
        public override void OnEnterAI(TeamAIOnEnterCallBack callback)
        {
            base.OnEnterAI(null);
            if (IsCurSceneSupportTeamAI())
            {
                LorvoNor.MsgTeam.SendTeamAIRequest(TeamManager.GetInstance().IsLeader());
                if (callback != null)
                {
                    callback(true);
                }
                return;
            }

            if (TeamManager.GetInstance().IsLeader())
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("TEAMFOLLOW_SINGLESCENE_NOT_ORDER");
                if (callback != null)
                {
                    callback(false);
                }
            }
            else
            {
                VoidDelegate agree = new VoidDelegate(() =>
                    {
                        LorvoNor.MsgTeam.SendTeamAIRequest(false);
                        if (callback != null)
                        {
                            callback(true);
                        }
                    });

                VoidDelegate disagree = new VoidDelegate(() =>
                    {
                        if (callback != null)
                        {
                            callback(false);
                        }
                    });

                Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("teamfollow_singlescene_tip"),
                    agree, disagree, Common.TConsumeFunction.None);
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
    }
    #endregion

    #region TeamAIBeginResponse
    public class CTeamAIBeginResponse : CTeamAIBase
    {
        public delegate void TeamAITipCallBack(bool agree);

        /// <summary>
        /// These defaults are overwritten in the constructor by the TeamAIController values.
        /// </summary>
        private float mStartTeamAICountDownDelay = 10.0f;
        private float mStartTipShowCountDownDelay = 30.0f;
        private float mStartTipConfirmCountDownDelay = 10.0f;

        /// <summary>
        /// Each flag enables one of the three countdowns in UpdateAI.
        /// </summary>
        private bool mStartTeamAICountDown;
        private bool mStartTipShowCountDown;
        private bool mStartTipConfirmCountDown;

        /// <summary>
        /// Set when a member accepts in an unsupported scene and is taken out of the dungeon.
        /// HandleLeaveDungeonAndAcceptOrder reads it and clears it.
        /// </summary>
        private bool mLeaveDungeonAndAcceptOrder;

        public CTeamAIBeginResponse(EmTeamAIType aiType)
            : base(aiType)
        {
            mStartTeamAICountDown = false;
            mStartTipShowCountDown = false;
            mStartTipConfirmCountDown = false;
            mStartTeamAICountDownDelay = TeamAIController.GetInstance().StartTeamAICountDownDelay();
            mStartTipConfirmCountDownDelay = TeamAIController.GetInstance().StartTipConfirmCountDownDelay();
            mStartTipShowCountDownDelay = TeamAIController.GetInstance().StartTipShowCountDownDelay();

            mLeaveDungeonAndAcceptOrder = false;
        }

        /// <summary>
        /// Leaders ignore their own order. In a supported scene, the tip button is shown instead of
        /// the window when the member is in team PvE on a different map from the leader, or in
        /// combat with a non-peace attack mode. Auto mode confirms at once; otherwise the window
        /// opens with a countdown. An unsupported scene also shows the tip button.
        /// </summary>
        public override void OnEnterAI(TeamAIOnEnterCallBack callback)
        {
            base.OnEnterAI(null);
            if (TeamManager.GetInstance().IsLeader())
            {
                return;
            }
            if (IsCurSceneSupportTeamAI())
            {
                //一个队伍分不同的队，所以这里又增加了一个判断
                if (IsCurDungenManyPeople() &&TeamAIController.GetInstance().TeamLeaderMapID() != GameClient.GetInstance().MapID)
                {
                    ChangeTeamAITipState(true);
                    return;
                }

                UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
                if (userEntity != null && userEntity.GetAttackMode() != ATTACK_MODE.AM_PEACE &&
                    userEntity.GetMode() == MBEHAV.EMode.COMBAT)
                {
                    ChangeTeamAITipState(true);
                    return;
                }

                if (TeamAIController.GetInstance().IsAutoTeamAI())
                {
                    TeamAIController.GetInstance().HandleTeamAIConfirmInfo(true);
                }
                else
                {
                    // The window's agree and disagree act only while the countdown is still
                    // running. After a timeout has already auto-accepted, a late click changes
                    // nothing.
                    VoidDelegate agree = new VoidDelegate(() =>
                    {
                        if (mStartTeamAICountDown)
                        {
                            TeamAIController.GetInstance().HandleTeamAIConfirmInfo(true);
                            mStartTeamAICountDown = false;
                        }
                    }
                    );

                    VoidDelegate disagree = new VoidDelegate(() =>
                    {
                        if (mStartTeamAICountDown)
                        {
                            TeamAIController.GetInstance().HandleTeamAIConfirmInfo(false);
                            mStartTeamAICountDown = false;
                        }
                    }
                    );

                    Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("teamfollow_order_tip"),
                        agree, disagree, Common.TConsumeFunction.None);

                    // The delay is reloaded each time the window opens, so an earlier partial
                    // countdown does not carry over.
                    mStartTeamAICountDownDelay = TeamAIController.GetInstance().StartTeamAICountDownDelay();
                    mStartTeamAICountDown = true;
                }
                return;
            }

            ChangeTeamAITipState(true);
        }

        public override void OnExitAI()
        {
            base.OnExitAI();
        }

        /// <summary>
        /// Runs three independent timers; each fires once when its value drops below zero. With a
        /// delay of 10 and frames of 0.5, the value reaches 0 after 20 ticks, which is not below
        /// zero, so the timer fires on tick 21 at -0.5. The first timer accepts on timeout, the
        /// second hides the tip button, and the third declines.
        /// </summary>
        public override void UpdateAI(float deltaTime)
        {
            base.UpdateAI(deltaTime);
            //协助确认
            if (mStartTeamAICountDown)
            {
                mStartTeamAICountDownDelay -= deltaTime;
                if (mStartTeamAICountDownDelay < 0)
                {
                    mStartTeamAICountDown = false;
                    GameUIManager.instance.CloseWindow("affirm_panel");
                    TeamAIController.GetInstance().HandleTeamAIConfirmInfo(true);
                }
            }
            //被协助后显示示播按钮
            if (mStartTipShowCountDown)
            {
                mStartTipShowCountDownDelay -= deltaTime;
                if (mStartTipShowCountDownDelay < 0)
                {
                    ChangeTeamAITipState(false);
                }
            }

            if (mStartTipConfirmCountDown)
            {
                mStartTipConfirmCountDownDelay -= deltaTime;
                if (mStartTipConfirmCountDownDelay < 0)
                {
                    mStartTipConfirmCountDown = false;
                    GameUIManager.instance.CloseWindow("affirm_panel");
                    TeamAIController.GetInstance().HandleTeamAIConfirmInfo(false);
                }
            }
        }

        /// <summary>
        /// With true, raises the tip-button event with true and restarts the hide timer. With
        /// false, stops the timer and raises the event with false. If AddEvent returns null, no
        /// parameter is added.
        /// </summary>
        public void ChangeTeamAITipState(bool isShow)
        {
            if (isShow)
            {
                ClientEvent comEvent_ = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GETeamAITipBtnStateChange);
                if(comEvent_  != null)
                {
                    comEvent_.AddParameter(true);
                }
                
                mStartTipShowCountDownDelay = TeamAIController.GetInstance().StartTipShowCountDownDelay();
                mStartTipShowCountDown = true;
                return;
            }
            
            mStartTipShowCountDown = false;

            ClientEvent comevent = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GETeamAITipBtnStateChange);
            if (comevent != null)
            {
                comevent.AddParameter(false);
            }
        }

        /// <summary>
        /// Finishes an accept that ShowTeamAITipConfirm deferred. The flag is cleared either way,
        /// but confirmation is sent only if the current scene supports team AI; otherwise the
        /// acceptance is dropped.
        /// </summary>
        public void HandleLeaveDungeonAndAcceptOrder()
        {
            if (mLeaveDungeonAndAcceptOrder)
            {
                mLeaveDungeonAndAcceptOrder = false;
                if (IsCurSceneSupportTeamAI())
                {
                    TeamAIController.GetInstance().HandleTeamAIConfirmInfo(true);
                }
            }
        }

        /// <summary>
        /// Opens the order window with a countdown that declines on timeout, and first clears any
        /// earlier deferred accept. Agree hides the tip button. In a supported scene agree then
        /// confirms at once; elsewhere it marks the accept as deferred and leaves the dungeon.
        /// Disagree declines.
        /// </summary>
        public void ShowTeamAITipConfirm()
        {
            mLeaveDungeonAndAcceptOrder = false;
            VoidDelegate agree = new VoidDelegate(() =>
            {
                mStartTipConfirmCountDown = false;
                ChangeTeamAITipState(false);
                if (IsCurSceneSupportTeamAI())
                {
                    TeamAIController.GetInstance().HandleTeamAIConfirmInfo(true);
                }
                else
                {
                    mLeaveDungeonAndAcceptOrder = true;
                    DungeonManager.GetInstance().LeaveDungeon();
                }
            }
            );

            VoidDelegate disagree = new VoidDelegate(() =>
                {
                    mStartTipConfirmCountDown = false;
                    TeamAIController.GetInstance().HandleTeamAIConfirmInfo(false);
                }
                );

            Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("teamfollow_order_tip"),
                agree, disagree, Common.TConsumeFunction.None);

            mStartTipConfirmCountDownDelay = TeamAIController.GetInstance().StartTipConfirmCountDownDelay();
            mStartTipConfirmCountDown = true;
        }
    }
    #endregion
}
