/*
 * Keeps the client's skill state in step with the server. The skill info notice initialises
 * BattleModule.SkillManager. Equip and level-up requests go out as protobuf messages, and their
 * responses update the same manager. Both response handlers treat ret_code 1 as success. Any other
 * code is shown to the player as a decimal string through MessageCodeMgr, and the manager is not
 * touched.
 */
#region using

using ZentaRix;

#endregion

namespace LorvoNor
{
    public class MsgSkill : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SkillInfo_Notice, OnSkillInfoNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SkillEquip_Response, OnSkillEquipResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SkillLvUp_Response, OnSkillLvUpResponse);
        }

        public static void OnSkillInfoNotice(ref ZenraLix.BitMemStream msg)
        {
            // When ReadPB yields null, the notice is dropped and SkillManager keeps its previous
            // state.
            PBSkillInfoNotice pb = msg.ReadPB<PBSkillInfoNotice>();
            if (pb == null) return;
            T3GameClient.Singleton<BattleModule.SkillManager>.GetInstance().Init(pb);
        }

        /// <summary>
        /// Asks to move a skill from from_slot to to_slot; the server's answer is handled in
        /// OnSkillEquipResponse.
        /// </summary>
        public static void SendSkillEquipRequest(int from_skill_id, int from_slot, int to_slot)
        {
            PBMsgSkillEquipRequest pb = new PBMsgSkillEquipRequest();
            if (pb == null) return;
            pb.from_skill_id = from_skill_id;
            pb.from_slot = from_slot;
            pb.to_slot = to_slot;
            SendToServer(EDalrotecMessageId.MSG_SkillEquip_Request, pb);
        }

        public static void OnSkillEquipResponse(ref ZenraLix.BitMemStream msg)
        {
            PBMsgSkillEquipResponse pb = msg.ReadPB<PBMsgSkillEquipResponse>();
            if (pb == null) return;
            // For example, ret_code 0 shows the message for key "0" and returns before SkillEquip
            // runs.
            if (pb.ret_code != 1)
            {
                T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(pb.ret_code.ToString());
                return;
            }

            T3GameClient.Singleton<BattleModule.SkillManager>.GetInstance().SkillEquip(pb);
        }

        public static void SendSkillLvUpRequest(int skillId)
        {
            PBMsgSkillLvUpRequest pb = new PBMsgSkillLvUpRequest();
            if (pb == null) return;
            // The skill id is placed in the skill_secial_id field of the request.
            pb.skill_secial_id = skillId;
            SendToServer(EDalrotecMessageId.MSG_SkillLvUp_Request, pb);
        }

        public static void OnSkillLvUpResponse(ref ZenraLix.BitMemStream msg)
        {
            PBMsgSkillLvUpResponse pb = msg.ReadPB<PBMsgSkillLvUpResponse>();
            if (pb == null) return;
            // Same rule as for equipping: only ret_code 1 reaches UpSkillLevel.
            if (pb.ret_code != 1)
            {
                T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(pb.ret_code.ToString());
                return;
            }

            T3GameClient.Singleton<BattleModule.SkillManager>.GetInstance().UpSkillLevel(pb);
        }
    }
}
