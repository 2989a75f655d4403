/*
 * Routes battle messages between client and server. RegisterMessageHandler sends fight report
 * notices to ActionReportManager and skill CD notices to SkillManager, whose times are first
 * scaled by 0.001. The static send methods fill one cached request object per message type and
 * send it, so each call overwrites the fields set by the previous call. Each fight request carries
 * only the first entry of its target list, or 0 when there is none.
 */
using T3GameClient;
using LorvoNor;
using ZenraLix;
using Common;
using BattleModule;
using ZentaRix;

namespace LorvoNor
{
    public class MsgBattle : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
            // Both handlers are static and read their notice payload from the stream before
            // forwarding it.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_FightReport_Notice, OnActionReport);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SkillCD_Notice, OnSkillCDNotify);
        }

        //处理技能请求
        private static PBMsgUseSkillRequest mSkillPB = null;
        /// <summary>
        /// Each request object is created on first send and then reused, so every send passes the
        /// same instance.
        /// </summary>
        private static PBMsgPetUseSkillRequest mPetSkillPB = null;
        public static void SendPlayerFightRequest(int suite_id, int skill_step, uint[] targetList,
                                                  int isUseMousePos, int mouseX, int mouseY, int mouseZ)
        {
            if (mSkillPB == null)
            {
                mSkillPB = new PBMsgUseSkillRequest();
            }

            mSkillPB.suite_id = suite_id;
            mSkillPB.skill_step = skill_step;
            // Only the first target id is sent; a null or empty list sends 0.
            if (targetList != null && targetList.Length > 0)
            {
                mSkillPB.entityid = targetList[0];
            }
            else
            {
                mSkillPB.entityid = 0; //null处理
            }
            mSkillPB.is_mouse_pos = isUseMousePos;
            // The position is written only when the flag is nonzero; its object is created once
            // and reused after that.
            if (isUseMousePos != 0)
            {
                if (mSkillPB.mouse_pos == null)
                {
                    mSkillPB.mouse_pos = new PBFightMousePos();
                }
                mSkillPB.mouse_pos.x_pos = mouseX;
                mSkillPB.mouse_pos.y_pos = mouseY;
                mSkillPB.mouse_pos.z_pos = mouseZ;
            }
            MsgSuperFather.SendToServer<PBMsgUseSkillRequest>(EDalrotecMessageId.MSG_UseSkill_Request, mSkillPB);
        }

        /// <summary>
        /// Same layout as the player request, sent under the pet skill message id.
        /// </summary>
        public static void SendPetFightRequest(int suite_id, int skill_step, uint[] targetList,
                                               int isUseMousePos, int mouseX, int mouseY, int mouseZ)
        {
            if (mPetSkillPB == null)
            {
                mPetSkillPB = new PBMsgPetUseSkillRequest();
            }

            mPetSkillPB.suite_id = suite_id;
            mPetSkillPB.skill_step = skill_step;

            if (targetList != null && targetList.Length > 0)
            {
                mPetSkillPB.entityid = targetList[0];
            }
            else
            {
                mPetSkillPB.entityid = 0; //null处理
            }
            mPetSkillPB.is_mouse_pos = isUseMousePos;
            if (isUseMousePos != 0)
            {
                if (mPetSkillPB.mouse_pos == null)
                {
                    mPetSkillPB.mouse_pos = new PBFightMousePos();
                }
                mPetSkillPB.mouse_pos.x_pos = mouseX;
                mPetSkillPB.mouse_pos.y_pos = mouseY;
                mPetSkillPB.mouse_pos.z_pos = mouseZ;
            }
            MsgSuperFather.SendToServer<PBMsgPetUseSkillRequest>(EDalrotecMessageId.MSG_PetUseSkill_Request, mPetSkillPB);
        }



        private static PBMsgMagicWeaponUseSkillRequest mMagicWeaponUseSkillRequest;
        /// <summary>
        /// Unlike the player and pet requests, this one carries no skill id or stage, only the
        /// target and an optional position.
        /// </summary>
        public static void SendMagicWeaponFightRequest(uint[] targetList,
                                                  int isUseMousePos, int mouseX, int mouseY, int mouseZ)
        {
            if (mMagicWeaponUseSkillRequest == null)
                mMagicWeaponUseSkillRequest = new PBMsgMagicWeaponUseSkillRequest();

            if (targetList != null && targetList.Length > 0)
                mMagicWeaponUseSkillRequest.entityid = targetList[0];
            else
                mMagicWeaponUseSkillRequest.entityid = 0;

            mMagicWeaponUseSkillRequest.is_mouse_pos = isUseMousePos;
            if (isUseMousePos != 0)
            {
                if (mMagicWeaponUseSkillRequest.mouse_pos == null)
                    mMagicWeaponUseSkillRequest.mouse_pos = new PBFightMousePos();

                mMagicWeaponUseSkillRequest.mouse_pos.x_pos = mouseX;
                mMagicWeaponUseSkillRequest.mouse_pos.y_pos = mouseY;
                mMagicWeaponUseSkillRequest.mouse_pos.z_pos = mouseZ;
            }

            MsgSuperFather.SendToServer<PBMsgMagicWeaponUseSkillRequest>(EDalrotecMessageId.MSG_MagicWeaponUseSkill_Request, mMagicWeaponUseSkillRequest);
        }

        //处理行为通知
        public static void OnActionReport(ref BitMemStream msg)
        {
			PBMsgFightReportNotice notify = msg.ReadPB<PBMsgFightReportNotice>();
			// A notice that cannot be read is dropped without reaching ActionReportManager.
			if (notify == null) {
                return;
            }

            Singleton<BattleModule.ActionReportManager>.GetInstance().ReceiveActionReport(notify.report);
        }



        //技能冷却
        public static void OnSkillCDNotify(ref BitMemStream msg)
        {
            PBSkillCDNotice notify = msg.ReadPB<PBSkillCDNotice>();
            if (notify == null)
            {
                return;
            }

            int skillID = notify.secialid;
            // The raw times are scaled by 0.001 before SkillManager receives them, so 2500 becomes
            // 2.5.
            float curCD = notify.curcdtime * 0.001f;
            float maxCD = notify.maxcdtime * 0.001f;

            Singleton<BattleModule.SkillManager>.GetInstance().FlushSingleSkillCDInfo(skillID, curCD, maxCD);
        }

        //自动战斗标记请求
        private static PBMsgClientAutoBattleFlagRequest mAutoBattlePB;
        public static void SendAutoBattleFlagRequest(bool isAutoBattle)
        {
            if (mAutoBattlePB == null)
            {
                mAutoBattlePB = new PBMsgClientAutoBattleFlagRequest();
            }

            // The flag goes out as an integer: 1 for on and 0 for off.
            mAutoBattlePB.is_auto_battle = isAutoBattle == true ? 1 : 0;

            MsgSuperFather.SendToServer<PBMsgClientAutoBattleFlagRequest>(EDalrotecMessageId.MSG_CLIENT_AUTOBATTLE_Request, mAutoBattlePB);
        }



        private static PBMsgCancelSpecialBattleStatusRequest mCancelSpecialBattleStatusRequest;
        public static void SendCancelSpecialBattleStatusRequest(int specialBattleStatus)
        {
            if (mCancelSpecialBattleStatusRequest == null)
            {
                mCancelSpecialBattleStatusRequest = new PBMsgCancelSpecialBattleStatusRequest();
            }

            // The status value is passed through unchanged in the single cached request object.
            mCancelSpecialBattleStatusRequest.specialBattleStatus = specialBattleStatus;

            MsgSuperFather.SendToServer<PBMsgCancelSpecialBattleStatusRequest>(EDalrotecMessageId.MSG_CancelSpecialBattleStatus_Request, mCancelSpecialBattleStatusRequest);
        }
    }
}
