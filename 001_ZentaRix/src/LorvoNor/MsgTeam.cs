/*
 * Client-side team networking for a game client: it sends team, matching, call-friend,
 * team-purpose and follow-AI requests to the server and handles the server's responses and
 * notices. RegisterMessageHandler binds each server message id to a handler and must run before
 * any of them fire. Every handler decodes a protobuf payload from the BitMemStream. Response
 * handlers mostly show an error through ShowErrorMsgIfErrorCode. Notice handlers pass their data
 * on to TeamManager, TeamAIController or ActivityManager, or raise ClientEventManager events for
 * the UI. The static mInviteStatus flag follows a pending team proposal from the notice that sets
 * it to the answer that clears it, and a finished scene load declines any proposal that is still
 * pending.
 */
using UnityEngine;
using ZenraLix;
using ZentaRix;
using Common;
using BellaZo;
using T3GameClient;
using System.Collections.Generic;

namespace LorvoNor
{
    /// <summary>
    /// Every call to AddDalrotecMessageHandler and SendToServer is unqualified and has no
    /// declaration in this class, so both resolve to inherited MsgSuperFather members.
    /// RegisterMessageHandler, LoadSceneComplete, the three opposite-tip notice handlers and their
    /// Force helpers are instance methods. All other members except the constructor are static, so
    /// UI code can call the Send methods without an instance.
    /// </summary>
    public class MsgTeam : MsgSuperFather
    {
        /// <summary>
        /// Does no setup of its own; handlers are only bound once RegisterMessageHandler is called.
        /// </summary>
        public MsgTeam()
        {


        }
        /// <summary>
        /// Each registration pairs a server message id with the handler below that decodes it; an
        /// id not listed here never reaches this class. Most request ids sent by the static Send
        /// methods have a matching response id registered here. Notices arrive without any request
        /// from this client.
        /// </summary>
        public override void RegisterMessageHandler()
        {
            //--组队
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamBuild_Response, OnBuildResponse);
            // Dismiss, change-leader, leave and kick responses only report errors, except that
            // dismiss also clears applicants and leave adds a success tip and a refresh event.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamDismiss_Response, OnDismissResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamChangeLeader_Response, OnSetLeaderResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamLeave_Response, OnLeaveResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamKick_Response, OnKickMemberResponce);
            // The proposal-answer response only reports errors; the pending-invite flag is already
            // cleared by JoinProposalAccept or JoinPropersalDecline when the answer is sent.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamProposalAnswer_Response, OnJoinPropersalResponce);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamApply_Response, OnApplyResponse);
            // The proposal notice is the one that raises mInviteStatus, which later drives the
            // auto-decline in LoadSceneComplete.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamProposal_Notice, OnTeamSureNotify);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamApplyAnswer_Response, OnApplyAcceptResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamProposal_Response, OnJoinOtherResponce);


            // These notices carry team and applicant state changes and are forwarded unchanged to
            // the TeamManager method of the matching name.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamBaseDataUpdate_Notice, OnUpdateMemberBasicDataNotify);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamSyncHPMPUpdate_Notice, OnUpdateMemberHpMpNotify);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamSyncPosUpdate_Notice, OnUpdateMemberPosNotify);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamSyncBuffUpdate_Notice, OnUpdateMemberBuffNotify);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamFlagUpdate_Notice, OnUpdateTeamFlagNotify);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamMemberClear_Notice, OnUpdateMemberClearNotify);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamApplyerBaseData_Notice, OnUpdateApplyerBasicDataNotify);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamApplyerClear_Notice, OnUpdateApplyerClearNotify);
            // The three opposite-tip notices open a confirmation window whose confirm action
            // resends the build, dismiss or leave request with is_force set.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamBuildOppositeTip_Notice, OnBuildTeamNotify);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamDismissOppositeTip_Notice, OnDismissTeamNotify);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamLeaveOppositeTip_Notice, OnLeaveTeamNotify);
            // The examine notice and its answer response cover a proposal that needs the leader's
            // approval; SendExamineAnswerRequest sends that approval or refusal.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamProposalExamine_Notice, OnTeamExamine);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TeamProposalExamineAnswer_Response, OnExamineAnswerResponse);

            //--匹配
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_MatchList_Response, OnMatchListResponse);
            // The confirm notice asks the player to accept a found match;
            // SendMatchConfirmAnswerRequest is the reply and its response only reports errors.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_MatchConfirm_Notice, OnMatchConfirmNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_MatchConfirmAnswer_Response, OnMatchConfirmAnswerResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_MatchSignedUp_Response, OnMatchSignedUpResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_MatchCancel_Response, OnMatchCancelResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_MatchList_Notice, OnMatchListNotice);


            //--呼朋/拉人
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_TeamCallFriend_Response, OnTeamCallFriendResponse);
            // The join-call response only reports errors; the screen-player response feeds the
            // invite UI with data about players currently in view.
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_TeamJoinCall_Response, OnTeamJoinCallResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_ScreenPlayerInfo_Response, OnScreenPlayerInfoResponse);


            //组队AI
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_TeamLeaderFollowOrder_Response, OnTeamLeaderFollowOrderResponse);
            // Follow-AI messages drive TeamAIController. Leader, member and follow-list responses
            // and the follow-info notice set leader position, follow index and the AI state.
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_TeamMemberFollowOrder_Response, OnTeamMemberFollowOrderResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_TeamLeaderFollowOrder_Notice, OnTeamLeaderFollowOrderNotice);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_TeamMemberFollowEnterList_Response, OnTeamMemberFollowEnterListResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_TeamMemberFollow_Response, OnTeamMemberFollowResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_TeamMemberFollowInfo_Notice, OnTeamMemberFollowInfoNotice);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_TeamMemberAutoFollow_Response, OnTeamMemberAutoFollowResponse);

            //--组队活动
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_MatchTeam_Response, OnMatchTeamResponse);
            // The team-list response fills TeamManager.mActivityTeamInfo, which the
            // GEActivityTeamChange event then refreshes in the UI.
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_TeamList_Reponse, OnTeamListResponse);


            //--进度目标
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_SetTeamPurpose_Reponse, OnCreateTargetActiveTeamResponse);
            // The purpose notice and the match-enter notice are forwarded to TeamManager without
            // being shown as messages here.
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_TeamPurpose_Notice, NotifyTargetActiveTeam);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_MatchEnter_Notice, MatchEnterNotice);


            // Hooks the scene-load-end event so that a team proposal still pending when a scene
            // finishes loading is refused automatically.
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoadSceneEnd, LoadSceneComplete);
        }

        /// <summary>
        /// Static, so it is shared by every MsgTeam instance and by the static handlers. It is true
        /// from OnTeamSureNotify until one of the two proposal-answer methods resets it.
        /// </summary>
        static bool mInviteStatus = false;
        /// <summary>
        /// If an invite is still unanswered when the new scene is ready, it calls
        /// JoinPropersalDecline, which sends a refusal and clears the flag. With no pending invite
        /// it does nothing.
        /// </summary>
        public void LoadSceneComplete(ClientEvent eve)
        {
            if (mInviteStatus)
            {
                JoinPropersalDecline();
            }
        }




        /// <summary>
        /// bForce defaults to false for normal use. ForceBuild passes true after the player
        /// confirms the build opposite-tip window. For example, Build() sends is_force = false; if
        /// the server answers with MSG_TeamBuildOppositeTip_Notice and the player confirms,
        /// Build(true) goes out.
        /// </summary>
        public static void Build(bool bForce=false)
        {

            PBMsgTeamBuildRequest build = new PBMsgTeamBuildRequest();
            build.is_force = bForce;
            SendToServer<PBMsgTeamBuildRequest>(EDalrotecMessageId.MSG_TeamBuild_Request, build);
        }

        /// <summary>
        /// Only reports a non-success ret_code; the team data itself comes through the TeamManager
        /// notices.
        /// </summary>
        public static void OnBuildResponse(ref BitMemStream msg)
        {

            PBMsgTeamBuildResponse response = msg.ReadPB<PBMsgTeamBuildResponse>();

            if (response != null)
            {
                ShowErrorMsgIfErrorCode(response.ret_code);
            }
        }



        
        /// <summary>
        /// sheetId is cast unchecked to int for func_id. Values up to int.MaxValue keep their
        /// value, while larger ones wrap negative, e.g. 3000000000 becomes -1294967296.
        /// </summary>
        public static void CreateTargetActiveTeam(int activeType, uint sheetId)
        {
            PBMsgSetTeamPurposeRequest create = new PBMsgSetTeamPurposeRequest();
            create.func_type = activeType;
            create.func_id = (int)sheetId;
            SendToServer<PBMsgSetTeamPurposeRequest>(EDalrotecMessageId.MSG_SetTeamPurpose_Request, create);
        }

        /// <summary>
        /// Errors are shown through the shared helper; nothing else is done on success.
        /// </summary>
        public static void OnCreateTargetActiveTeamResponse(ref BitMemStream msg)
        {
            PBMsgSetTeamPurposeResponse response = msg.ReadPB<PBMsgSetTeamPurposeResponse>();

            if (response != null)
            {
                ShowErrorMsgIfErrorCode(response.ret_code);
            }
        }

        /// <summary>
        /// Hands the decoded purpose notice directly to TeamManager.SetTeamActive, with no ret_code
        /// or null check in between.
        /// </summary>
        public static void NotifyTargetActiveTeam(ref BitMemStream msg)
        {
            PBMsgTeamPurposeNotice response = msg.ReadPB<PBMsgTeamPurposeNotice>();
            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().SetTeamActive(response);
        }



        /// <summary>
        /// As with Build, the force flag is only true when ForceDimiss runs after the player
        /// confirms the dismiss opposite-tip window.
        /// </summary>
        public static void Dismiss(bool bForce=false)
        {
            PBMsgTeamDismissRequest dismiss = new PBMsgTeamDismissRequest();
            dismiss.is_force = bForce;

            SendToServer<PBMsgTeamDismissRequest>(EDalrotecMessageId.MSG_TeamDismiss_Request, dismiss);
            
        }

        /// <summary>
        /// Reports a non-success code when a response was decoded.
        /// </summary>
        public static void OnDismissResponse(ref BitMemStream msg)
        {
            PBMsgTeamDismissResponse response = msg.ReadPB<PBMsgTeamDismissResponse>();

            if (response != null)
            {
                ShowErrorMsgIfErrorCode(response.ret_code);
            }

            // Runs for every dismiss response, whatever its ret_code, and even when decoding
            // returned null, so the applicant list is emptied after any dismiss reply.
            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().ClearTeamApplyer();
        }


        /// <summary>
        /// fullId is sent as new_leader_full_id.
        /// </summary>
        public static void SetLeader(ulong fullId)
        {
            PBMsgTeamChangeLeaderRequest request = new PBMsgTeamChangeLeaderRequest();
            request.new_leader_full_id = fullId;
            SendToServer<PBMsgTeamChangeLeaderRequest>(EDalrotecMessageId.MSG_TeamChangeLeader_Request, request);
        }

        /// <summary>
        /// Only reports a non-success ret_code.
        /// </summary>
        public static void OnSetLeaderResponse(ref BitMemStream msg)
        {
            PBMsgTeamChangeLeaderResponse response = msg.ReadPB<PBMsgTeamChangeLeaderResponse>();

            if (response != null)
            {
                ShowErrorMsgIfErrorCode(response.ret_code);
            }
        }

        /// <summary>
        /// bForce is true only when ForceLeave runs after the leave opposite-tip window is
        /// confirmed.
        /// </summary>
        public static void Leave(bool bForce=false)
        {
            PBMsgTeamLeaveRequest request = new PBMsgTeamLeaveRequest();
            request.is_force = bForce;
            SendToServer<PBMsgTeamLeaveRequest>(EDalrotecMessageId.MSG_TeamLeave_Request, request);
        }
        /// <summary>
        /// Shows any error first, then on success shows the AllreadyLeaveTeam text and raises
        /// GERefreshMatchTeam so match-team views redraw.
        /// </summary>
        public static void OnLeaveResponse(ref BitMemStream msg)
        {
            PBMsgTeamLeaveResponse response = msg.ReadPB<PBMsgTeamLeaveResponse>();

            if (response != null)
            {
                ShowErrorMsgIfErrorCode(response.ret_code);
            }

            // The helper's bool result is discarded above, so success is tested again here;
            // AlreadyShowMessage is not Succeed and gets neither the tip nor the event.
            if (response != null && response.ret_code == (int)PBDalrotecErrorCode.enPBDalrotecErrorCode_Succeed)
            {
                MessageCodeMgr.GetInstance().ShowMsgText(GalsaTix.StringManagerParser.instance().GetStaticStringVal("AllreadyLeaveTeam"));
                T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshMatchTeam);
            }
        }

        /// <summary>
        /// fullId is sent as kicked_full_id.
        /// </summary>
        public static void KickMember(ulong fullId)
        {
            PBMsgTeamKickRequest request = new PBMsgTeamKickRequest();
            request.kicked_full_id = fullId;
            SendToServer<PBMsgTeamKickRequest>(EDalrotecMessageId.MSG_TeamKick_Request, request);
        }

        /// <summary>
        /// Only reports a non-success ret_code.
        /// </summary>
        public static void OnKickMemberResponce(ref BitMemStream msg)
        {
            PBMsgTeamKickResponse response = msg.ReadPB<PBMsgTeamKickResponse>();

            if (response != null)
            {
                ShowErrorMsgIfErrorCode(response.ret_code);
            }
        }


        /// <summary>
        /// Clears mInviteStatus before sending, so a later scene load cannot also refuse the same
        /// proposal. The team id comes from TeamManager.GetInviteTeamId rather than from a
        /// parameter.
        /// </summary>
        public static void JoinProposalAccept()
        {
            mInviteStatus = false;
            PBMsgTeamProposalAnswerRequest request = new PBMsgTeamProposalAnswerRequest();
            request.team_id = T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().GetInviteTeamId();
            request.answer_type = PBTeamAnswerType.enPBTeamAnswerType_Agree;

            SendToServer<PBMsgTeamProposalAnswerRequest>(EDalrotecMessageId.MSG_TeamProposalAnswer_Request, request);
        }

        /// <summary>
        /// Identical to JoinProposalAccept except for the Refuse answer type. It is also the method
        /// LoadSceneComplete calls for an unanswered invite.
        /// </summary>
        public static void JoinPropersalDecline()
        {
            mInviteStatus = false;
            PBMsgTeamProposalAnswerRequest request = new PBMsgTeamProposalAnswerRequest();
            request.team_id = T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().GetInviteTeamId();
            request.answer_type = PBTeamAnswerType.enPBTeamAnswerType_Refuse;

            SendToServer<PBMsgTeamProposalAnswerRequest>(EDalrotecMessageId.MSG_TeamProposalAnswer_Request, request);
         
        }

        /// <summary>
        /// Only reports a non-success ret_code.
        /// </summary>
        public static void OnJoinPropersalResponce(ref BitMemStream msg)
        {
            PBMsgTeamProposalAnswerResponse response = msg.ReadPB<PBMsgTeamProposalAnswerResponse>();

            if (response != null)
            {
                ShowErrorMsgIfErrorCode(response.ret_code);
            }
        }

        /// <summary>
        /// Sends a proposal naming charId as invatee_full_id. The target's reply arrives at that
        /// player's client as MSG_TeamProposal_Notice.
        /// </summary>
        public static void JoinOther(ulong charId)
        {
            PBMsgTeamProposalRequest request = new PBMsgTeamProposalRequest();
            request.invatee_full_id = charId;
            SendToServer<PBMsgTeamProposalRequest>(EDalrotecMessageId.MSG_TeamProposal_Request, request);
        }

        /// <summary>
        /// Errors are shown first; only Succeed shows the InviteSucceed text, and
        /// AlreadyShowMessage shows nothing.
        /// </summary>
        public static void OnJoinOtherResponce(ref BitMemStream msg)
        {

            PBMsgTeamProposalResponse response = msg.ReadPB<PBMsgTeamProposalResponse>();

            if (response != null)
            {
                ShowErrorMsgIfErrorCode(response.ret_code);
            }

            if (response != null && response.ret_code == (int)PBDalrotecErrorCode.enPBDalrotecErrorCode_Succeed)
            {
                MessageCodeMgr.GetInstance().ShowMsgText(GalsaTix.StringManagerParser.instance().GetStaticStringVal("InviteSucceed"));
            }
        }


        /// <summary>
        /// charId goes into member_full_id and isForce into is_force.
        /// </summary>
        public static void Apply(ulong charId, bool isForce = false)
        {
            PBMsgTeamApplyRequest request = new PBMsgTeamApplyRequest();
            request.member_full_id = charId;
            request.is_force = isForce;
            SendToServer<PBMsgTeamApplyRequest>(EDalrotecMessageId.MSG_TeamApply_Request, request);
        }

        /// <summary>
        /// Only reports a non-success ret_code.
        /// </summary>
        public static void OnApplyResponse(ref BitMemStream msg)
        {
            PBMsgTeamApplyResponse response = msg.ReadPB<PBMsgTeamApplyResponse>();

            if (response != null)
            {
                ShowErrorMsgIfErrorCode(response.ret_code);
            }

        }

        /// <summary>
        /// Sends the same request as ApplyDecline with answer type Agree.
        /// </summary>
        public static void ApplyAccept(ulong fullId)
        {
            PBMsgTeamApplyAnswerRequest request = new PBMsgTeamApplyAnswerRequest();
            request.applyer_full_id = fullId;
            request.answer_type = PBTeamAnswerType.enPBTeamAnswerType_Agree;
            SendToServer<PBMsgTeamApplyAnswerRequest>(EDalrotecMessageId.MSG_TeamApplyAnswer_Request, request);
        }

        /// <summary>
        /// Differs from ApplyAccept only in the Refuse answer type.
        /// </summary>
        public static void ApplyDecline(ulong fullId)
        {
            PBMsgTeamApplyAnswerRequest request = new PBMsgTeamApplyAnswerRequest();
            request.applyer_full_id = fullId;
            request.answer_type = PBTeamAnswerType.enPBTeamAnswerType_Refuse;
            SendToServer<PBMsgTeamApplyAnswerRequest>(EDalrotecMessageId.MSG_TeamApplyAnswer_Request, request);
        }

        /// <summary>
        /// This one handler serves both ApplyAccept and ApplyDecline and only reports errors.
        /// </summary>
        public static void OnApplyAcceptResponse(ref BitMemStream msg)
        {
            PBMsgTeamApplyAnswerResponse response = msg.ReadPB<PBMsgTeamApplyAnswerResponse>();

            if (response != null)
            {
                ShowErrorMsgIfErrorCode(response.ret_code);
            }
        }


        /// <summary>
        /// Ignores an undecodable payload; otherwise passes only act_sheet to
        /// TeamManager.MatchingEntryNotice.
        /// </summary>
        public static void MatchEnterNotice(ref BitMemStream msg)
        {
            PBMsgMatchEnterNotice response = msg.ReadPB<PBMsgMatchEnterNotice>();
            if (response == null)
            {
                return;
            }

            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().MatchingEntryNotice(response.act_sheet);
        }


        /// <summary>
        /// The flag is set before decoding, so it becomes true even if the payload does not decode.
        /// It stays true until the proposal is answered or auto-refused on scene load.
        /// </summary>
        public static void OnTeamSureNotify(ref BitMemStream msg)
        {
            mInviteStatus = true;
            PBMsgTeamProposalNotice response = msg.ReadPB<PBMsgTeamProposalNotice>();
            //show interface
            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().OnTeamSureNotify(response);
           
        }

        /// <summary>
        /// Returns true for every code other than Succeed and false for Succeed. AlreadyShowMessage
        /// counts as a failure but shows no popup. Any other failure shows the message keyed by the
        /// code's decimal string. Example: Succeed gives false and no popup; AlreadyShowMessage
        /// gives true and no popup; any other code gives true and ShowMessage(code.ToString()).
        /// </summary>
        static private bool ShowErrorMsgIfErrorCode(int code)
        {
            if (code != (int)PBDalrotecErrorCode.enPBDalrotecErrorCode_Succeed)
            {
                if (code != (int)PBDalrotecErrorCode.enPBDalrotecErrorCode_AlreadyShowMessage)
                {
                    MessageCodeMgr.GetInstance().ShowMessage(code.ToString());
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// Basic member data goes to TeamManager.OnUpdateMemberBasicNotify with no null or ret_code
        /// check.
        /// </summary>
        public static void OnUpdateMemberBasicDataNotify(ref BitMemStream msg)
        {
            PBMsgTeamBaseDataUpdateNotice response = msg.ReadPB<PBMsgTeamBaseDataUpdateNotice>();

            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().OnUpdateMemberBasicNotify(response);
        }

     
        /// <summary>
        /// HP/MP sync is forwarded as decoded.
        /// </summary>
        public static void OnUpdateMemberHpMpNotify(ref BitMemStream msg)
        {
            PBMsgTeamSyncHPMPUpdateNotice response = msg.ReadPB<PBMsgTeamSyncHPMPUpdateNotice>();

            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().OnUpdateMemberHpMpNotify(response);
        }

        /// <summary>
        /// Buff sync is forwarded as decoded.
        /// </summary>
        public static void OnUpdateMemberBuffNotify(ref BitMemStream msg)
        {
            PBMsgTeamSyncBuffInfoUpdateNotice response = msg.ReadPB<PBMsgTeamSyncBuffInfoUpdateNotice>();

            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().OnUpdateMemberBuffNotify(response);
        }


        /// <summary>
        /// Position sync is forwarded as decoded.
        /// </summary>
        public static void OnUpdateMemberPosNotify(ref BitMemStream msg)
        {
            PBMsgTeamSyncPosUpdateNotice response = msg.ReadPB<PBMsgTeamSyncPosUpdateNotice>();

            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().OnUpdateMemberPosNotify(response);
        }

        /// <summary>
        /// Team flag changes are forwarded as decoded.
        /// </summary>
        public static void OnUpdateTeamFlagNotify(ref BitMemStream msg)
        {
            PBMsgTeamFlagUpdateNotice response = msg.ReadPB<PBMsgTeamFlagUpdateNotice>();

            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().OnUpdateTeamFlagNotify(response);
        }

        /// <summary>
        /// Member-clear notices are forwarded as decoded.
        /// </summary>
        public static void OnUpdateMemberClearNotify(ref BitMemStream msg)
        {
            PBMsgTeamMemberClearNotice response = msg.ReadPB<PBMsgTeamMemberClearNotice>();

            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().OnUpdateMemberClearNotify(response);
        }

        /// <summary>
        /// Applicant data is forwarded as decoded.
        /// </summary>
        public static void OnUpdateApplyerBasicDataNotify(ref BitMemStream msg)
        {
            PBMsgTeamApplyerBaseDataNotice response = msg.ReadPB<PBMsgTeamApplyerBaseDataNotice>();

            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().OnUpdateApplyerBasicDataNotify(response);
        }

        /// <summary>
        /// Applicant-clear notices are forwarded as decoded.
        /// </summary>
        public static void OnUpdateApplyerClearNotify(ref BitMemStream msg)
        {
            PBMsgTeamApplyerClearNotice response = msg.ReadPB<PBMsgTeamApplyerClearNotice>();

            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().OnUpdateApplyerClearNotify(response);
        }

        /// <summary>
        /// An instance method because its confirm lambda calls the instance helper ForceBuild.
        /// notice_code is turned into a string key and looked up in StrMgrEx for the window text.
        /// Only a confirm callback is passed, so no request goes out unless that callback runs.
        /// </summary>
        public void OnBuildTeamNotify(ref BitMemStream msg)
        {
            PBMsgTeamBuildOppositeTipNotice response = msg.ReadPB<PBMsgTeamBuildOppositeTipNotice>();

            if (response == null)
            {
                return;
            }
            string content = string.Empty;
            T3GameClient.Singleton<StrMgrEx>.GetInstance().GetStrEx(response.notice_code.ToString(), out content);
            T3GameClient.Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(content, () => { ForceBuild(); });
        }

        /// <summary>
        /// Re-sends the build request with is_force = true.
        /// </summary>
        private void ForceBuild()
        {
            Build(true);
        }

        /// <summary>
        /// Same pattern as OnBuildTeamNotify, with confirmation leading to a forced dismiss.
        /// </summary>
        public void OnDismissTeamNotify(ref BitMemStream msg)
        {
            PBMsgTeamDismissOppositeTipNotice response = msg.ReadPB<PBMsgTeamDismissOppositeTipNotice>();

            if (response == null)
            {
                return;
            }
            string content = string.Empty;
            T3GameClient.Singleton<StrMgrEx>.GetInstance().GetStrEx(response.notice_code.ToString(), out content);
            T3GameClient.Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(content, () => { ForceDimiss(); });
          
        }

        /// <summary>
        /// Re-sends the dismiss request with is_force = true.
        /// </summary>
        private void ForceDimiss()
        {
            Dismiss(true);
        }

        /// <summary>
        /// Same pattern as OnBuildTeamNotify, with confirmation leading to a forced leave.
        /// </summary>
        public void OnLeaveTeamNotify(ref BitMemStream msg)
        {
            PBMsgTeamLeaveOppositeTipNotice response = msg.ReadPB<PBMsgTeamLeaveOppositeTipNotice>();

            if (response == null)
            {
                return;
            }
            string content = string.Empty;
            T3GameClient.Singleton<StrMgrEx>.GetInstance().GetStrEx(response.notice_code.ToString() ,out content);
            T3GameClient.Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(content, () => { ForceLeave(); });
        }

        /// <summary>
        /// Re-sends the leave request with is_force = true.
        /// </summary>
        private void ForceLeave()
        {
            Leave(true);
        }


        /// <summary>
        /// Skips undecodable payloads; otherwise TeamManager.OnTeamLeaderSureNotify presents the
        /// proposal awaiting the leader's decision.
        /// </summary>
        public static void OnTeamExamine(ref BitMemStream msg)
        {
            PBMsgTeamProposalExamineNotice response = msg.ReadPB<PBMsgTeamProposalExamineNotice>();

            if (response == null)
            {
                return;
            }
            //show interface
            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().OnTeamLeaderSureNotify(response);
        }

        /// <summary>
        /// invId is written as invatee_full_id and inaId as invater_full_id. The caller must keep
        /// this order, since swapping the ids changes which player the verdict refers to.
        /// </summary>
        public static void SendExamineAnswerRequest(PBTeamAnswerType type,ulong invId,ulong inaId)
        {
            PBMsgTeamProposalExamineAnswerRequest request = new PBMsgTeamProposalExamineAnswerRequest();
            request.answer_type = type;
            request.invatee_full_id = invId;
            request.invater_full_id = inaId;
            SendToServer<PBMsgTeamProposalExamineAnswerRequest>(EDalrotecMessageId.MSG_TeamProposalExamineAnswer_Request, request);
        }

        /// <summary>
        /// Only reports a non-success ret_code.
        /// </summary>
        public static void OnExamineAnswerResponse(ref BitMemStream msg)
        {
            PBMsgTeamProposalExamineAnswerResponse response = msg.ReadPB<PBMsgTeamProposalExamineAnswerResponse>();

            if (response == null)
            {
                return;
            }

            ShowErrorMsgIfErrorCode(response.ret_code);
        }

        /// <summary>
        /// The request carries no fields.
        /// </summary>
        public static void SendMatchListRequest()
        {
            PBMsgMatchListRequest request = new PBMsgMatchListRequest();
            SendToServer<PBMsgMatchListRequest>(EDalrotecMessageId.MSG_MatchList_Request, request);
        }


        /// <summary>
        /// 上线后需要的玩法信息
        /// </summary>
        public static void OnMatchListResponse(ref BitMemStream msg)
        {
            // Only ret_code is used here; the list contents are consumed by OnMatchListNotice from
            // its own notice.
            PBMsgMatchListResponse response = msg.ReadPB<PBMsgMatchListResponse>();

            if (response == null)
            {
                return;
            }

            ShowErrorMsgIfErrorCode(response.ret_code);
        }


        /// <summary>
        /// Skips undecodable payloads and passes the rest to TeamManager.TeamSureNotice.
        /// </summary>
        public static void OnMatchConfirmNotice(ref BitMemStream msg)
        {
            PBMsgMatchConfirmNotice response = msg.ReadPB<PBMsgMatchConfirmNotice>();

            if (response == null)
            {
                return;
            }

            //show
            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().TeamSureNotice(response);
        }

        /// <summary>
        /// funcId, funcType and the answer are copied straight into the request. The server's reply
        /// is handled by OnMatchConfirmAnswerResponse.
        /// </summary>
        public static void SendMatchConfirmAnswerRequest(uint funcId,uint funcType,PBMatchConfirmAnswerType type)
        {
            PBMsgMatchConfirmAnswerRequest request = new PBMsgMatchConfirmAnswerRequest();
            request.answer = type;
            request.func_id = funcId;
            request.func_type = funcType;

            SendToServer<PBMsgMatchConfirmAnswerRequest>(EDalrotecMessageId.MSG_MatchConfirmAnswer_Request, request);
        }

        public static void OnMatchConfirmAnswerResponse(ref BitMemStream msg)
        {
            PBMsgMatchConfirmAnswerResponse response = msg.ReadPB<PBMsgMatchConfirmAnswerResponse>();

            if (response == null)
            {
                return;
            }

            ShowErrorMsgIfErrorCode(response.ret_code);
        }

        /// <summary>
        /// Sign-up is keyed by funcId and funcType; its reply drives the tip and the activity UI in
        /// OnMatchSignedUpResponse.
        /// </summary>
        public static void SendMatchSignedUpRequest(uint funcId,uint funcType)
        {
            PBMsgMatchSignedUpRequest request = new PBMsgMatchSignedUpRequest();
            request.func_id = funcId;
            request.func_type = funcType;
            SendToServer<PBMsgMatchSignedUpRequest>(EDalrotecMessageId.MSG_MatchSignedUp_Request, request);
        }

        /// <summary>
        /// Three outcomes. A real failure shows a server message with code_param and stops. Succeed
        /// shows a success tip. AlreadyShowMessage skips the tip. Both Succeed and
        /// AlreadyShowMessage then open the activity panel or raise the refresh event.
        /// </summary>
        public static void OnMatchSignedUpResponse(ref BitMemStream msg)
        {
            PBMsgMatchSignedUpResponse response = msg.ReadPB<PBMsgMatchSignedUpResponse>();

            if (response == null)
            {
                return; 
            }

            // This check is written inline instead of using the helper because failures here go
            // through ShowServerMessageCode, which also receives code_param.
            if (response.ret_code != (int)PBDalrotecErrorCode.enPBDalrotecErrorCode_Succeed && response.ret_code != (int)PBDalrotecErrorCode.enPBDalrotecErrorCode_AlreadyShowMessage)
            {
                MessageCodeMgr.GetInstance().ShowServerMessageCode(response.ret_code.ToString(), response.code_param);
                return;
            }
            else if (response.ret_code == (int)PBDalrotecErrorCode.enPBDalrotecErrorCode_Succeed)
            {
                // func_id selects the tip. If a dungeon sheet exists, Sign_Success_Ex is formatted
                // with the dungeon name as {0}; otherwise the plain Sign_Success text is shown.
                DungeonSheet dungeonSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetDungeonSheet(response.func_id);
                string tips = string.Empty;
                if (dungeonSheet != null)
                {
                    T3GameClient.Singleton<StrMgrEx>.GetInstance().GetStrEx("Sign_Success_Ex", out tips);

                    tips = string.Format(tips, dungeonSheet.Name);

                    MessageCodeMgr.GetInstance().ShowClauseText(tips, string.Empty);
                }
                else
                {
                    T3GameClient.Singleton<StrMgrEx>.GetInstance().GetStrEx("Sign_Success", out tips);

                    MessageCodeMgr.GetInstance().ShowClauseText(tips, string.Empty);
                }
            }

            //队伍界面打开活动窗口
            if (T3GameClient.Singleton<ActivityManager>.GetInstance().IsMultiMatchRoomAct(response.func_type, 0))
            {
                int level;
                // Finds the activity entry that contains this dungeon. The level out-value is not
                // used afterwards.
                ActivityEntrySheet activitySheet = T3GameClient.Singleton<ActivityManager>.GetInstance().GetActivitySheetContainDungeon(response.func_id, out level);

                // Without an activity sheet or its sheetID there is no tab to select, so the panel
                // is not opened.
                if (activitySheet == null || activitySheet.sheetID == null)
                {
                    return;
                }

                // Both indices stay 0 unless GetActivityTabIndex writes them.
                int tabIndex = 0;
                int tabItemIndex = 0;

                T3GameClient.Singleton<ActivityManager>.GetInstance().GetActivityTabIndex(ref tabIndex, ref tabItemIndex, activitySheet.sheetID.Name);
                List<string> args = new List<string>();
                args.Add(tabIndex.ToString());  // tab index
                args.Add(tabItemIndex.ToString());  // tab item index
                // The window reads its arguments as strings in this order: tab index, then item
                // index.
                GameUIManager.instance.ShowWindow("activity_panel", true, args);
            }
            else
            {
                //发出刷新消息
                bool bShowRankBtn = true;
                // For non-room activities, listeners get the signed-up func_id and true for the
                // rank-button flag, in that parameter order.
                ClientEvent evt = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GERefreshMatchAct);
                if (null != evt)
                {
                    evt.AddParameter(response.func_id);
                    evt.AddParameter(bShowRankBtn);
                }

            }
        }

        /// <summary>
        /// Cancellation mirrors sign-up and uses the same funcId and funcType pair.
        /// </summary>
        public static void SendMatchCancelRequest(uint funcId,uint funcType)
        {
            PBMsgMatchCancelRequest request = new PBMsgMatchCancelRequest();
            request.func_id = funcId;
            request.func_type = funcType;
            SendToServer<PBMsgMatchCancelRequest>(EDalrotecMessageId.MSG_MatchCancel_Request, request);
        }

        /// <summary>
        /// Any error is shown, and Succeed adds an UnSign tip. The matching state tip is then
        /// cleared and GERefreshMatchAct raised for every decoded response, whatever its ret_code.
        /// </summary>
        public static void OnMatchCancelResponse(ref BitMemStream msg)
        {
            PBMsgMatchCancelResponse response = msg.ReadPB<PBMsgMatchCancelResponse>();

            if (response == null)
            {
                return;
            }

            ShowErrorMsgIfErrorCode(response.ret_code);

            if (response.ret_code == (int)PBDalrotecErrorCode.enPBDalrotecErrorCode_Succeed)
            {
                // func_id is cast to uint for the dungeon lookup; the tip choice mirrors the
                // sign-up path, using the UnSign_Success_Ex and UnSign_Success texts.
                DungeonSheet dungeonSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetDungeonSheet( (uint)response.func_id);
                string tips = string.Empty;
                if (dungeonSheet != null)
                {
                    T3GameClient.Singleton<StrMgrEx>.GetInstance().GetStrEx("UnSign_Success_Ex", out tips);

                    tips = string.Format(tips, dungeonSheet.Name);

                    MessageCodeMgr.GetInstance().ShowClauseText(tips, string.Empty);
                }
                else
                {
                    T3GameClient.Singleton<StrMgrEx>.GetInstance().GetStrEx("UnSign_Success", out tips);

                    MessageCodeMgr.GetInstance().ShowClauseText(tips, string.Empty);
                }

            }
            //退出匹配状态提示
            T3GameClient.Singleton<T3GameClient.StateTipManager>.GetInstance().ChangeState(false, Common.StateTipType.Pvp, Common.StateTipStatus.Matching);

            //发出刷新消息
            bool bShowRankBtn = false;
            // Raised with false for the rank-button flag, the reverse of the sign-up path.
            ClientEvent evt = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GERefreshMatchAct);
            if (null != evt)
            {
                // Passed as uint, the same cast used for the sheet lookup.
                evt.AddParameter((uint)response.func_id);
                evt.AddParameter(bShowRankBtn);
            }

        }


        /// <summary>
        /// TeamManager is refreshed before the two events are raised, so their listeners can read
        /// the new match list. ShowStateTip then updates the matching status tip.
        /// </summary>
        public static void OnMatchListNotice(ref BitMemStream msg)
        {
            PBMsgMatchListNotice response = msg.ReadPB<PBMsgMatchListNotice>();

            if (response == null)
            {
                return;
            }
            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().RefreshMacthList(response);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshMacth );

            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.GEActivityMatchChange);

            ActivityManager.GetInstance().ShowStateTip(); 
        }


        /// <summary>
        /// The server takes an empty body for this request.
        /// </summary>
        public static void SendMatchTeamRequire()
        {
            PBEmpty request = new PBEmpty();
            SendToServer<PBEmpty>(EDalrotecMessageId.MSG_MatchTeam_Request, request);
        }

        /// <summary>
        /// The decoded list goes to TeamManager.RefreshMathTeam with no null or ret_code check,
        /// then GERefreshMatchTeamList tells the UI to redraw.
        /// </summary>
        public static void OnMatchTeamResponse(ref BitMemStream msg)
        {
            PBActivityTeamListResponse response = msg.ReadPB<PBActivityTeamListResponse>();
            
            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().RefreshMathTeam(response);

            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshMatchTeamList);


        }



        /// <summary>
        /// funcId and funcType select which activity's team list the server returns.
        /// </summary>
        public static void SendActTeamListRequest(uint funcId,uint funcType)
        {
            PBMsgTeamListRequest request = new PBMsgTeamListRequest();
            request.func_id = funcId;
            request.func_type = funcType;
            SendToServer<PBMsgTeamListRequest>(EDalrotecMessageId.MSG_TeamList_Request, request);
        }

        /// <summary>
        /// Every non-Succeed code, including AlreadyShowMessage, shows a message and leaves
        /// mActivityTeamInfo untouched. On success a new ActivityTeamInfo replaces the old one
        /// before GEActivityTeamChange is raised.
        /// </summary>
        public static void OnTeamListResponse(ref BitMemStream msg)
        {
            PBMsgTeamListResponse response = msg.ReadPB<PBMsgTeamListResponse>();

            if (response == null)
            {
                return;
            }

            if (response.ret_code != (int)PBDalrotecErrorCode.enPBDalrotecErrorCode_Succeed)
            {
                MessageCodeMgr.GetInstance().ShowMessage(response.ret_code.ToString());
                return;
            }

            // A fresh object is built each time, so nothing from the previous activity's list
            // carries over.
            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().mActivityTeamInfo = new T3GameClient.TeamManager.ActivityTeamInfo();
            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().mActivityTeamInfo.m_ActParam = response.func_id;
            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().mActivityTeamInfo.m_ActType = response.func_type;
            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().mActivityTeamInfo.mActivityTeamInfoList = response.team;

            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.GEActivityTeamChange);
        }


        /// <summary>
        /// funcId and type fill func_id and func_type.
        /// </summary>
        public static void SendTeamCallFriendRequest(uint funcId, uint type)
        {
            PBMsgTeamCallFriendRequest request = new PBMsgTeamCallFriendRequest();
            request.func_id = funcId;
            request.func_type = type;
            // The request is sent under the call-friend request id.
            SendToServer<PBMsgTeamCallFriendRequest>(ZentaRix.EDalrotecMessageId.MSG_TeamCallFriend_Request, request);
        }

        /// <summary>
        /// A real failure shows a server message with code_param. Both Succeed and
        /// AlreadyShowMessage reach the CALL_FRIEND_SUCCESS message.
        /// </summary>
        public static void OnTeamCallFriendResponse(ref BitMemStream msg)
        {
            PBMsgTeamCallFriendResponse response = msg.ReadPB<PBMsgTeamCallFriendResponse>();

            if (response == null)
            {
                return;
            }

            if (response.ret_code != (int)PBDalrotecErrorCode.enPBDalrotecErrorCode_Succeed && response.ret_code != (int)PBDalrotecErrorCode.enPBDalrotecErrorCode_AlreadyShowMessage)
            {
                MessageCodeMgr.GetInstance().ShowServerMessageCode(response.ret_code.ToString(), response.code_param);
                return;
            }

            MessageCodeMgr.GetInstance().ShowMessage("CALL_FRIEND_SUCCESS");
        }



        /// <summary>
        /// teamId is sent as team_id.
        /// </summary>
        public static void SendTeamJoinCallRequest(int teamId)
        {
            PBMsgTeamJoinCallRequest request = new PBMsgTeamJoinCallRequest();
            request.team_id = teamId;
            SendToServer<PBMsgTeamJoinCallRequest>(ZentaRix.EDalrotecMessageId.MSG_TeamJoinCall_Request, request);
        }

        /// <summary>
        /// Only reports a non-success ret_code.
        /// </summary>
        public static void OnTeamJoinCallResponse(ref BitMemStream msg)
        {
            PBMsgTeamJoinCallResponse response = msg.ReadPB<PBMsgTeamJoinCallResponse>();

            if (response == null)
            {
                return;
            }

            ShowErrorMsgIfErrorCode(response.ret_code);
        }

        /// <summary>
        /// Collects the ids of player entities in EntityManager.entityList, skipping null slots and
        /// non-players and dropping duplicate ids. Example: slots [player 5, null, monster 9,
        /// player 5, player 7] give [5, 7]. With no players, an empty list is still sent.
        /// </summary>
        public static void SendScreenPlayerInfoRequest()
        {
            T3GameClient.EntityCL[] entityList = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().entityList;

            List<long> playerIdList = new List<long>();

            for (int i = 0; i < entityList.Length; ++i)
            {
                var entity = entityList[i];
                if (entity == null)
                {
                    continue;
                }

                if (entity.GetEntityType() != T3GameClient.EntityType.Player)
                {
                    continue;
                }

                if (!playerIdList.Contains(entity.mEntityID))
                    playerIdList.Add(entity.mEntityID);
            }

            PBMsgScreenPlayerInfoRequest request = new PBMsgScreenPlayerInfoRequest();
            request.player_id = playerIdList;
            SendToServer<PBMsgScreenPlayerInfoRequest>(EDalrotecMessageId.MSG_ScreenPlayerInfo_Request, request);
        }

        /// <summary>
        /// Skips undecodable payloads; otherwise TeamManager.OnOpenInvitUI receives the player
        /// data.
        /// </summary>
        public static void OnScreenPlayerInfoResponse(ref BitMemStream msg)
        {
            PBMsgScreenPlayerInfoResponse response = msg.ReadPB<PBMsgScreenPlayerInfoResponse>();

            if (response == null)
            {
                return;
            }

            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().OnOpenInvitUI(response);
        }


        /// <summary>
        /// A leader sends a follow order with is_follow = 1, and a member sends a bare follow
        /// request. SendTeamAIBreakToServer undoes either one.
        /// </summary>
        public static void SendTeamAIRequest(bool isLeader)
        {
            if (isLeader)
            {
                ZentaRix.PBMsgTeamFollowOrderRequest request = new ZentaRix.PBMsgTeamFollowOrderRequest();
                request.is_follow = 1;

                SendToServer<ZentaRix.PBMsgTeamFollowOrderRequest>(ZentaRix.EDalrotecMessageId.MSG_TeamLeaderFollowOrder_Request, request);

            }
            else
            {
                ZentaRix.PBMsgTeamMemberFollowRequest request = new ZentaRix.PBMsgTeamMemberFollowRequest();
                SendToServer<ZentaRix.PBMsgTeamMemberFollowRequest>(ZentaRix.EDalrotecMessageId.MSG_TeamMemberFollow_Request, request);

            }

            Common.DebugLog.Log((isLeader) ? "MSG_TeamMemberFollowOrder_Request" : "MSG_TeamMemberFollow_Request");
        }

        /// <summary>
        /// Only reports a non-success ret_code.
        /// </summary>
        public static void OnTeamLeaderFollowOrderResponse(ref BitMemStream msg)
        {
            ZentaRix.PBMsgTeamFollowOrderResponse response = msg.ReadPB<ZentaRix.PBMsgTeamFollowOrderResponse>();

            if (response != null)
            {
                ShowErrorMsgIfErrorCode(response.ret_code);
            }
        }

        /// <summary>
        /// Needs both the notice and its leader_info. The leader's server x/y (z = 0) is converted
        /// to client space for that map, stored in TeamAIController, and the AI moves to
        /// TeamAIBeginResponse.
        /// </summary>
        public static void OnTeamLeaderFollowOrderNotice(ref BitMemStream msg)
        {
            ZentaRix.PBMsgTeamFollowOrderNotice response = msg.ReadPB<ZentaRix.PBMsgTeamFollowOrderNotice>();



            if (response != null && response.leader_info != null)
            {
                // map_id is cast to ushort, so a value of 65536 would become 0. The same cast is
                // applied to line_id.
                ushort mapId = (ushort)response.leader_info.map_id;
                Vector3 curLeaderPosition = Vector3.zero;
                T3GameClient.GameClient.ServerPosToClientPos(response.leader_info.pos_x, response.leader_info.pos_y, 0,
                                                    ref curLeaderPosition.x, ref curLeaderPosition.y, ref curLeaderPosition.z, mapId);
                T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().UpdateTeamLeaderInfo(curLeaderPosition, Vector3.zero, mapId, (ushort)response.leader_info.line_id);
                T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().ChangeTeamAIType(T3GameClient.EmTeamAIType.TeamAIBeginResponse);

                Common.DebugLog.Log("OnTeamLeaderFollowOrderNotice");
            }
        }

        /// <summary>
        /// agree is sent as 1 and refusal as 0 in is_accept.
        /// </summary>
        public static void SendMemberTeamAIConfirmInfo(bool agree)
        {
            ZentaRix.PBMsgTeamMemberFollowOrderRequest request = new ZentaRix.PBMsgTeamMemberFollowOrderRequest();
            request.is_accept = agree ? 1 : 0;
            SendToServer<ZentaRix.PBMsgTeamMemberFollowOrderRequest>(ZentaRix.EDalrotecMessageId.MSG_TeamMemberFollowOrder_Request, request);

            Common.DebugLog.Log("MSG_TeamMemberFollowOrder_Request");
        }

        /// <summary>
        /// hasError starts true, so a null response skips the update. Because the helper treats
        /// AlreadyShowMessage as a failure, only Succeed with leader_info present stores the leader
        /// position and switches the AI to TeamAIMoveTo.
        /// </summary>
        public static void OnTeamMemberFollowOrderResponse(ref BitMemStream msg)
        {
            ZentaRix.PBMsgTeamMemberFollowOrderResponse response = msg.ReadPB<ZentaRix.PBMsgTeamMemberFollowOrderResponse>();

            bool hasError = true;
            if (response != null)
            {
                hasError = ShowErrorMsgIfErrorCode(response.ret_code);
            }
            if (!hasError && response.leader_info != null)
            {
                ushort mapId = (ushort)response.leader_info.map_id;
                Vector3 curLeaderPosition = Vector3.zero;
                T3GameClient.GameClient.ServerPosToClientPos(response.leader_info.pos_x, response.leader_info.pos_y, 0,
                                                    ref curLeaderPosition.x, ref curLeaderPosition.y, ref curLeaderPosition.z, mapId);
     
                T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().UpdateTeamLeaderInfo(curLeaderPosition, Vector3.zero, mapId, (ushort)response.leader_info.line_id);
                T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().ChangeTeamAIType(T3GameClient.EmTeamAIType.TeamAIMoveTo);
            }
        }


        /// <summary>
        /// The request carries no fields; the reply sets the follow index.
        /// </summary>
        public static void SendTeamMemberFollowEnterListRequest()
        {
            ZentaRix.PBMsgTeamMemberFollowEnterListRequest request = new ZentaRix.PBMsgTeamMemberFollowEnterListRequest();
            SendToServer<ZentaRix.PBMsgTeamMemberFollowEnterListRequest>(ZentaRix.EDalrotecMessageId.MSG_TeamMemberFollowEnterList_Request, request);

            Common.DebugLog.Log("MSG_TeamMemberFollowEnterList_Request");
        }

        /// <summary>
        /// Only Succeed reaches the update. list_index 0 is raised to 1 and other values pass
        /// through, e.g. 0 gives 1 and 3 gives 3. The index is set before the AI switches to
        /// FollowTeamLeader.
        /// </summary>
        public static void OnTeamMemberFollowEnterListResponse(ref BitMemStream msg)
        {
            ZentaRix.PBMsgTeamMemberFollowEnterListResponse response = msg.ReadPB<ZentaRix.PBMsgTeamMemberFollowEnterListResponse>();

            bool hasError = true;
            if (response != null)
            {
                hasError = ShowErrorMsgIfErrorCode(response.ret_code);
            }
            if (!hasError)
            {
                int index = response.list_index;
                if (index == 0)
                {
                    index = 1;
                }
               Common.DebugLog.Log("index = " + index);

                T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().SetTeamAIInfo(index);
                T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().ChangeTeamAIType(T3GameClient.EmTeamAIType.FollowTeamLeader);
            }
        }

        /// <summary>
        /// Same gating as OnTeamMemberFollowOrderResponse, with the same leader update and
        /// TeamAIMoveTo switch.
        /// </summary>
        public static void OnTeamMemberFollowResponse(ref BitMemStream msg)
        {
            ZentaRix.PBMsgTeamMemberFollowResponse response = msg.ReadPB<ZentaRix.PBMsgTeamMemberFollowResponse>();
            
            bool hasError=true;
            if (response != null)
            {
                hasError = ShowErrorMsgIfErrorCode(response.ret_code);
            }
            
            if (!hasError && response.leader_info != null)
            {
                ushort mapId = (ushort)response.leader_info.map_id;
                Vector3 curLeaderPosition = Vector3.zero;
                T3GameClient.GameClient.ServerPosToClientPos(response.leader_info.pos_x, response.leader_info.pos_y, 0,
                                                    ref curLeaderPosition.x, ref curLeaderPosition.y, ref curLeaderPosition.z, mapId);
                T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().UpdateTeamLeaderInfo(curLeaderPosition, Vector3.zero, mapId, (ushort)response.leader_info.line_id);
                T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().ChangeTeamAIType(T3GameClient.EmTeamAIType.TeamAIMoveTo);
            }
        }

        /// <summary>
        /// A leader resends the follow order with is_follow = 0. A member sends the cancel report
        /// instead.
        /// </summary>
        public static void SendTeamAIBreakToServer(bool isLeader)
        {
            if (isLeader)
            {       
                PBMsgTeamFollowOrderRequest requset = new PBMsgTeamFollowOrderRequest();
                requset.is_follow = 0;
                SendToServer<PBMsgTeamFollowOrderRequest>(ZentaRix.EDalrotecMessageId.MSG_TeamLeaderFollowOrder_Request, requset);
            }
            else
            {
                ZentaRix.PBMsgTeamMemberFollowCancelReport request = new ZentaRix.PBMsgTeamMemberFollowCancelReport();
                SendToServer<ZentaRix.PBMsgTeamMemberFollowCancelReport>(ZentaRix.EDalrotecMessageId.MSG_TeamMemberFollowCancel_Report, request);
            }

            Common.DebugLog.Log((isLeader) ? "MSG_TeamLeaderFollowOrder_Request is_Follow = 0" : "MSG_TeamMemberFollowCancel_Report");
        }

        /// <summary>
        /// type is a bit mask, and each flag is tested on its own in a fixed order: LeaderInfo,
        /// ListIndex, Mount, AutoFight, AutoFollow. One notice can therefore drive several blocks.
        /// Example: with the LeaderInfo and AutoFight bits set, the AI first switches to
        /// TeamAIMoveTo and then ends in MissTeamLeader.
        /// </summary>
        public static void OnTeamMemberFollowInfoNotice(ref BitMemStream msg)
        {
            ZentaRix.PBMsgTeamMemberFollowInfoNotice response = msg.ReadPB<ZentaRix.PBMsgTeamMemberFollowInfoNotice>();

            if (response == null)
            {
                return;
            }

            int index =0;
            int type = response.type;
            Common.DebugLog.Log("OnTeamMemberFollowInfoNotice type = " + type);
            // Masking with the flag and comparing to it is true only when all of that flag's bits
            // are set in type.
            ZentaRix.PBTeamFollowInfoType infoType = (PBTeamFollowInfoType)(type & (byte)ZentaRix.PBTeamFollowInfoType.enPBTeamFollowInfoType_LeaderInfo);
            if (infoType == ZentaRix.PBTeamFollowInfoType.enPBTeamFollowInfoType_LeaderInfo)
            {
                // The LeaderInfo bit alone is not enough; leader_info must also be present before
                // the position is converted and stored.
                if (response.leader_info != null)
                {
                    ushort mapId = (ushort)response.leader_info.map_id;
                    Vector3 curLeaderPosition = Vector3.zero;
                    T3GameClient.GameClient.ServerPosToClientPos(response.leader_info.pos_x, response.leader_info.pos_y, 0,
                                                        ref curLeaderPosition.x, ref curLeaderPosition.y, ref curLeaderPosition.z, mapId);
                    T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().UpdateTeamLeaderInfo(curLeaderPosition, Vector3.zero, mapId, (ushort)response.leader_info.line_id);
                    T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().ChangeTeamAIType(T3GameClient.EmTeamAIType.TeamAIMoveTo);
                    Common.DebugLog.Log("OnTeamMemberFollowInfoNotice type = " + type + " mapID = " + mapId);
                }
            }

            infoType = (PBTeamFollowInfoType)(type & (byte)ZentaRix.PBTeamFollowInfoType.enPBTeamFollowInfoType_ListIndex);
            if (infoType == ZentaRix.PBTeamFollowInfoType.enPBTeamFollowInfoType_ListIndex)
            {
                // Only is_following == 1 sets the index (0 raised to 1). Any other value stops the
                // team AI.
                if (response.is_following == 1)
                {
                    index = response.list_index;
                    if (index == 0)
                    {
                        index = 1;
                    }

                    Common.DebugLog.Log("index = " + index);

                    T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().SetTeamAIInfo(index);
                }
                else
                {
                    T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().StopTeamAI();
                }
                Common.DebugLog.Log("OnTeamMemberFollowInfoNotice type = " + type + " is_following = " + response.is_following);
            }

            infoType = (PBTeamFollowInfoType)(type & (byte)ZentaRix.PBTeamFollowInfoType.enPBTeamFollowInfoType_Mount);
            if (infoType == ZentaRix.PBTeamFollowInfoType.enPBTeamFollowInfoType_Mount)
            {
                // is_mount == 1 passes true. Only is_mount == 0 starts the rest timer, so a value
                // such as 2 passes false without starting it.
                T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().CheckMountState(response.is_mount ==1);
                if (response.is_mount == 0)
                { 
                    T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().StartMountRestTimer();
                }
                Common.DebugLog.Log("OnTeamMemberFollowInfoNotice type = " + type + " is_mount = " + response.is_mount);
            }

            infoType = (PBTeamFollowInfoType)(type & (byte)ZentaRix.PBTeamFollowInfoType.enPBTeamFollowInfoType_AutoFight);
            if (infoType == ZentaRix.PBTeamFollowInfoType.enPBTeamFollowInfoType_AutoFight)
            {
           
                // The AI type is changed before auto-fight is set, whatever is_autofight holds.
                T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().ChangeTeamAIType(T3GameClient.EmTeamAIType.MissTeamLeader);
                T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().SetTeamAIAutoFight(response.is_autofight == 1);
                 Common.DebugLog.Log("OnTeamMemberFollowInfoNotice type = " + type + " response.is_autofight = " + response.is_autofight);

            }

            infoType = (PBTeamFollowInfoType)(type & (byte)ZentaRix.PBTeamFollowInfoType.enPBTeamFollowInfoType_AutoFollow);
            if (infoType == ZentaRix.PBTeamFollowInfoType.enPBTeamFollowInfoType_AutoFollow)
            {
                // Only is_autofollow == 1 enables automatic follow; every other value disables it.
                T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().SetAutoTeamAI(response.is_autofollow == 1);
                Common.DebugLog.Log("OnTeamMemberFollowInfoNotice type = " + type + " response.is_autofollow = " + response.is_autofollow);
            }
        }

        /// <summary>
        /// isAuto is sent as 1 or 0 in is_auto.
        /// </summary>
        public static void SendTeamMemberAutoFollowRequest(bool isAuto)
        {
            ZentaRix.PBMsgTeamMemberAutoFollowRequest request = new ZentaRix.PBMsgTeamMemberAutoFollowRequest();
            request.is_auto = (isAuto) ? 1 : 0;
            SendToServer<ZentaRix.PBMsgTeamMemberAutoFollowRequest>(ZentaRix.EDalrotecMessageId.MSG_TeamMemberAutoFollow_Request, request);

            Common.DebugLog.Log("MSG_TeamMemberAutoFollow_Request");
        }
        
        /// <summary>
        /// Only reports a non-success ret_code.
        /// </summary>
        public static void OnTeamMemberAutoFollowResponse(ref BitMemStream msg)
        {
            ZentaRix.PBMsgTeamMemberAutoFollowResponse response = msg.ReadPB<ZentaRix.PBMsgTeamMemberAutoFollowResponse>();

            if (response != null)
            {
                ShowErrorMsgIfErrorCode(response.ret_code);
            }
     
        }


        /// <summary>
        /// Reports with an empty body that the member has lost the leader.
        /// </summary>
        public static void SendTeamLeaderMissRequest()
        {
            ZentaRix.PBMsgTeamMemberFollowLoseReport request = new ZentaRix.PBMsgTeamMemberFollowLoseReport();
            SendToServer<ZentaRix.PBMsgTeamMemberFollowLoseReport>(ZentaRix.EDalrotecMessageId.MSG_TeamMemberFollowLose_Report, request);

            Common.DebugLog.Log("MSG_TeamMemberFollowLose_Report");
        }

        /// <summary>
        /// isRun is sent as 1 or 0 in is_run.
        /// </summary>
        public static void SendTeamMemberSpeedChangeRequest(bool isRun)
        {
            ZentaRix.PBMsgTeamMemberFollowSpeedReport request = new ZentaRix.PBMsgTeamMemberFollowSpeedReport();
            request.is_run = (isRun) ? 1 : 0;
            SendToServer<ZentaRix.PBMsgTeamMemberFollowSpeedReport>(ZentaRix.EDalrotecMessageId.MSG_TeamMemberFollowSpeed_Report, request);
            Common.DebugLog.Log("MSG_TeamMemberFollowSpeed_Report is_run = " + isRun);
        }



    }
}
