/*
 * Connects the cross-server group battle's network traffic to the CrossGroupManager singleton.
 * RegisterMessageHandler maps each incoming message id to a static handler. Each handler decodes a
 * protobuf payload from the stream and passes it unchanged to the manager method of the same name.
 * The Send methods go the other way: they fill a request protobuf from their arguments and hand it
 * to SendToServer under the matching request id. The class keeps no state of its own, so
 * everything received lives in CrossGroupManager.
 */
using System.Collections.Generic;
using ZenraLix;
using T3GameClient;
using ZentaRix;
namespace LorvoNor
{
    public class MsgGroupWar:MsgSuperFather
    {
        //{协议处理}
        public override void RegisterMessageHandler()
        {
            // These first five ids are server broadcasts (match basics, round state, score, end
            // and member sync), which can arrive without a client request.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SPImBattle_Impulse, new MsgHeaderDelegate(ImpulseSpanImBattle));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SPImBat_Round_Impulse, new MsgHeaderDelegate(ImpulseMatchRoundInfo));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SPImBat_Battle_Score_Imp, new MsgHeaderDelegate(ImpulseIMBattleScore));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SPImBat_Battle_End_Imp, new MsgHeaderDelegate(ImpulseImpBattleEnd));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SPImBat_Member_Info_Sync, new MsgHeaderDelegate(ImpluseImpBattleMemSyncInfo));

            // These ids are replies to the Send methods below; each request id has a paired
            // response id registered here.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SPImBat_SignInfo_Response, new MsgHeaderDelegate(OnSignInfoResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SPImBat_Sign_Response, new MsgHeaderDelegate(OnSignBattleResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SPImBat_Join_Response, new MsgHeaderDelegate(OnJoinBattleResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SPImBat_BetInfo_Response, new MsgHeaderDelegate(OnBetInfoResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SPImBat_Betting_Response, new MsgHeaderDelegate(OnBetInfoResponse));

        }

        /// <summary>
        /// {广播比赛基本信息}
        /// </summary>
        /// <param name="msg"></param>
        public static void ImpulseSpanImBattle(ref BitMemStream msg)
        {
            // The type given to ReadPB must match the payload the server sends under this id,
            // because the stream is decoded as exactly that message type.
            var retPainfo = msg.ReadPB<PBMatchBasic>();
            // Decoding stays here and all handling of the match data happens in the manager, so
            // the manager never reads raw streams.
            Singleton<CrossGroupManager>.GetInstance().ImpulseSpanImBattle(retPainfo);
        }

        /// {请求报名信息}
        public static void SendSignInfoRequest(ulong matchId, bool force)
        {
            // The force flag is copied into the request unchanged; how the server treats it is
            // decided on its side.
            PBRequireSignInfo retPainfo = new PBRequireSignInfo();
            retPainfo.match_id = matchId;
            retPainfo.force = force;
            // The reply comes back later through OnSignInfoResponse, which is registered for the
            // matching response id.
            SendToServer<PBRequireSignInfo>(EDalrotecMessageId.MSG_SPImBat_SignInfo_Request, retPainfo);
        }

        /// {请求报名信息}
        public static void OnSignInfoResponse(ref BitMemStream msg)
        {
            var retPainfo = msg.ReadPB<PBResponseSignInfo>();
            Singleton<CrossGroupManager>.GetInstance().OnSignInfoResponse(retPainfo);
        }

        //{请求报名}
        public static void SendSignBattleRequest(ulong matchId, int biddingCost)
        {
            PBRequireSignBattle retPainfo = new PBRequireSignBattle();
            retPainfo.match_id = matchId;
            // The biddingCost argument travels in the append_cost field of the sign request.
            retPainfo.append_cost = biddingCost;
            // The outcome of the sign request arrives asynchronously in OnSignBattleResponse.
            SendToServer<PBRequireSignBattle>(EDalrotecMessageId.MSG_SPImBat_Sign_Request, retPainfo);
        }
        /// <summary>
        ///{ 请求报名}
        /// </summary>
        /// <param name="msg"></param>
        public static void OnSignBattleResponse(ref BitMemStream msg)
        {
            var retPainfo = msg.ReadPB<PBResponseSignBattle>();
            Singleton<CrossGroupManager>.GetInstance().OnSignBattleResponse(retPainfo);
        }


        /// <summary>
        /// {广播比赛的状态}
        /// </summary>
        /// <param name="msg"></param>
        public static void ImpulseMatchRoundInfo(ref BitMemStream msg)
        {
            // Round-state broadcasts go straight to the manager, which decides what they change.
            var retPainfo = msg.ReadPB<PBMatchRound>();
            Singleton<CrossGroupManager>.GetInstance().ImpulseMatchRoundInfo(retPainfo);
        }

        /// <summary>
        /// {广播战场比赛的比分}
        /// </summary>
        /// <param name="msg"></param>
        public static void ImpulseIMBattleScore(ref BitMemStream msg)
        {
            // Score broadcasts are decoded as PBIMBattleScore and forwarded without any filtering
            // here.
            var retPainfo = msg.ReadPB<PBIMBattleScore>();
            Singleton<CrossGroupManager>.GetInstance().ImpulseIMBattleScore(retPainfo);
        }

        /// <summary>
        /// {广播跨服战场比赛结束胜利者 }
        /// </summary>
        /// <param name="msg"></param>
        public static void ImpulseImpBattleEnd(ref BitMemStream msg)
        {
            // The end-of-battle broadcast carries the winner data that the manager receives as
            // PBImpBattleEnd.
            var retPainfo = msg.ReadPB<PBImpBattleEnd>();
            Singleton<CrossGroupManager>.GetInstance().ImpulseImpBattleEnd(retPainfo);
        }

        /// <summary>
        /// {发送战场比赛成员信息 }
        /// </summary>
        /// <param name="msg"></param>
        public static void ImpluseImpBattleMemSyncInfo(ref BitMemStream msg)
        {
            // Member sync data is decoded and forwarded whole; any merging with earlier member
            // data happens in the manager.
            var retPainfo = msg.ReadPB<PBIMBattleMemberSync>();
            Singleton<CrossGroupManager>.GetInstance().ImpluseImpBattleMemSyncInfo(retPainfo);
        }

        /// <summary>
        /// { 请求加入跨服战场战场的阵营}
        /// </summary>
        /// <param name="matchId"></param>
        /// <param name="battleId"></param>
        public static void SendJoinBattleRequest(ulong matchId, ulong battleId)
        {
            PBRequireJoinBattle retPainfo = new PBRequireJoinBattle();
            retPainfo.match_id = matchId;
            // The request identifies the target battle by both matchId and battleId, and the
            // result is delivered to OnJoinBattleResponse.
            retPainfo.battle_id = battleId;
            SendToServer<PBRequireJoinBattle>(EDalrotecMessageId.MSG_SPImBat_Join_Request, retPainfo);
        }
        /// <summary>
        /// {请求加入战场阵营}
        /// </summary>
        /// <param name="msg"></param>
        public static void OnJoinBattleResponse(ref BitMemStream msg)
        {
            var retPainfo = msg.ReadPB<PBResponseJoinBattle>();
            Singleton<CrossGroupManager>.GetInstance().OnJoinBattleResponse(retPainfo);
        }

        /// <summary>
        /// {请求押注信息}
        /// </summary>
        /// <param name="matchId"></param>
        /// <param name="roundIndex"></param>
        public static void SendBetInfoRequest(ulong matchId, int roundIndex)
        {
            PBSpanbtlBetInfoRequest retPainfo = new PBSpanbtlBetInfoRequest();
            // Bet info is requested per round, so the same matchId can be queried once for each
            // roundIndex.
            retPainfo.round_index = roundIndex;
            retPainfo.match_id = matchId;
            SendToServer<PBSpanbtlBetInfoRequest>(EDalrotecMessageId.MSG_SPImBat_BetInfo_Request, retPainfo);
        }
        /// <summary>
        /// {请求押注信息}
        /// </summary>
        /// <param name="msg"></param>
        public static void OnBetInfoResponse(ref BitMemStream msg)
        {
            // The reply is decoded as PBSpanbtlBetInfoResponse before it is passed to the manager.
            var retPainfo = msg.ReadPB<PBSpanbtlBetInfoResponse>();
            Singleton<CrossGroupManager>.GetInstance().OnBetInfoResponse(retPainfo);
        }

        /// <summary>
        /// {请求押注}
        /// </summary>
        /// <param name="matchId"></param>
        /// <param name="roundIndex"></param>
        /// <param name="betList"></param>
        public static void SendConfirmBetRequest(ulong matchId, int roundIndex, List<PBSpanbtlBetBattle> betList)
        {
            PBSpanbtlBettingRequest retPainfo = new PBSpanbtlBettingRequest();
            // The match and round are set together with the bets so the server can tell which
            // round the bets belong to.
            retPainfo.match_id = matchId;
            retPainfo.round_index = roundIndex;
            // All entries of betList are placed into the request's bet_battle field, so one call
            // sends every bet for that round in a single message.
            retPainfo.bet_battle.AddRange(betList);
            SendToServer<PBSpanbtlBettingRequest>(EDalrotecMessageId.MSG_SPImBat_Betting_Request, retPainfo);
        }
    }
}
