/*
 * Client side of the pet protocol: static Send methods each fill one protobuf request and pass it
 * to SendToServer under a request id, and RegisterMessageHandler binds the matching response or
 * notice ids to the static On handlers. Every handler first reads its protobuf with ReadPB and
 * drops the message when that gives null. Most then treat any ret_code other than 1 as failure,
 * showing the code as text through MessageCodeMgr. Successful responses update shared PetManager
 * state (active id, slot counts, reset flag), queue ClientEventManager events so pet views redraw,
 * or close a named UI panel. The delete handler reads the pet name from PetManager.mPetFreeName,
 * so that field must be set before the response arrives.
 */
using UnityEngine;
using T3GameClient;
using Common;
using ZenraLix;
using ZentaRix;

namespace LorvoNor
{
    public class MsgPet : MsgSuperFather
    {
        public MsgPet()
        {
        }
        /// <summary>
        /// Each id gets exactly one handler; MSG_PetGrow_Response is bound to OnPetGrowRequest,
        /// which reads a PBPetGrowResponse, so the handler name does not follow the
        /// Request/Response pattern of the ids.
        /// </summary>
        public override void RegisterMessageHandler()
        {
            // The position notice and the list notice are not replies to any Send method here; the
            // server pushes them on its own.
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_PetPosClient_Notice, OnPetClientPosNotice);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_PetAcitve_Response, OnPetActiveResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_PetDeacitve_Response, OnPetDeactiveResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_PetList_Notice, OnPetListResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_PetDelete_Response, OnPetDeleteResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_PetRelive_Response, OnPetReliveResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_PetRename_Response, OnPetRenameResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_PetGrow_Response, OnPetGrowRequest);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_PetSkillLearn_Response, OnPetSkillLearnResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_PetSkillForget_Response, OnPetSkillForgetResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_PetEvolve_Response, OnPetEvolveResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_PetDrug_Response, OnPetDrugResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_PetRenascence_Response, OnPetRenascenceResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_PetBuySlot_Response, OnPetBuySlotResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_PetContainer_Response, OnPetContainerResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_PetSkillReplace_Response, OnPetSkillReplaceResponse);
        }

        // 发送坐标位置更新
        public static void SendPetPosUpdateReport(int srcX, int srcY, int destX, int destY, float org, byte cause)
        {
            // Source and next positions, heading and a reason byte go out as a report; no response
            // id for it is registered, so nothing comes back through this class.
            PBPetPosUpdateReport msg = new PBPetPosUpdateReport();
            msg.pos_x = srcX;
            msg.pos_y = srcY;
            msg.pos_next_x = destX;
            msg.pos_next_y = destY;
            msg.head = org;
            msg.reason = cause;
            SendToServer<PBPetPosUpdateReport>(ZentaRix.EDalrotecMessageId.MSG_PetPosUpdate_Report, msg);
        }

        //宠物坐标
        public static void OnPetClientPosNotice(ref BitMemStream msg)
        {
            PBPetClientPosNotice posNotice = msg.ReadPB<PBPetClientPosNotice>();
            if (posNotice == null)
            {
                return;
            }
            // The map id is cast to ushort; in an unchecked context a value above 65535 wraps,
            // e.g. 70000 becomes 4464.
            GameClient.Singleton().SetPetReferencePosition(posNotice.x, posNotice.y, posNotice.z, posNotice.heading, (ushort)posNotice.map_id);
        }

        // 激活宠物
        public static void SendPetActiveRequest(ulong entityId)
        {
            PBPetActiveRequest msg = new PBPetActiveRequest();
            msg.entity_id = entityId;
            SendToServer<PBPetActiveRequest>(ZentaRix.EDalrotecMessageId.MSG_PetAcitve_Request, msg);
        }

        public static void OnPetActiveResponse(ref BitMemStream msg)
        {
            PBPetActiveResponse activeResp = msg.ReadPB<PBPetActiveResponse>();
            if (activeResp == null)
            {
                return;
            }
            // On any ret_code other than 1 the code is shown and the method returns, so the
            // previous active id and the pet views are left as they were.
            if (activeResp.ret_code != 1u)
            {
                MessageCodeMgr.Singleton().ShowMessage(activeResp.ret_code.ToString());
                return;
            }
            // The new active id is taken from the response, not from the id that was sent; after
            // Clear, both refresh events are queued so the battle-pet display and the pet list
            // redraw.
            PetManager.GetInstance().m_PetActiveId = activeResp.entity_id;
            PetManager.GetInstance().Clear();
            ClientEventManager.Instance.AddEvent(GameEventID.GEBattlePetRefresh);
            ClientEventManager.Instance.AddEvent(GameEventID.GEBattlePetListRefresh);
        }

        // 反激活宠物
        public static void SendPetDeactiveRequest(ulong entityId)
        {
            PBPetDeactiveRequest msg = new PBPetDeactiveRequest();
            msg.entity_id = entityId;
            SendToServer<PBPetDeactiveRequest>(ZentaRix.EDalrotecMessageId.MSG_PetDeacitve_Request, msg);
        }

        public static void OnPetDeactiveResponse(ref BitMemStream msg)
        {
            PBPetDeactiveResponse deactiveResp = msg.ReadPB<PBPetDeactiveResponse>();
            if (deactiveResp == null)
            {
                return;
            }
            // Here a failing ret_code is shown but the method does not return, so the steps below
            // still run.
            if (deactiveResp.ret_code != 1u)
            {
                MessageCodeMgr.Singleton().ShowMessage(deactiveResp.ret_code.ToString());
            }
            // Only reason 1 calls CreateBattlePetData, and it does so before the active id is
            // reset.
            if (deactiveResp.reason == 1u)
            {
                PetManager.GetInstance().CreateBattlePetData();
            }
            // The active id is reset to 0 and both refresh events are queued whatever ret_code
            // was.
            PetManager.GetInstance().m_PetActiveId = 0;
            ClientEventManager.Instance.AddEvent(GameEventID.GEBattlePetRefresh);
            ClientEventManager.Instance.AddEvent(GameEventID.GEBattlePetListRefresh);
        }

        //宠物列表返回
        public static void OnPetListResponse(ref BitMemStream msg)
        {
            PBPetListNotice listResp = msg.ReadPB<PBPetListNotice>();
            if (listResp == null)
            {
                return;
            }
            // All list parsing and storage is left to PetManager.OnPetListInfo.
            PetManager.GetInstance().OnPetListInfo(listResp);
        }

        // 删除宠物
        public static void SendPetDeleteRequest(ulong entityId)
        {
            PBPetDeleteRequest msg = new PBPetDeleteRequest();
            msg.entity_id = entityId;
            SendToServer<PBPetDeleteRequest>(ZentaRix.EDalrotecMessageId.MSG_PetDelete_Request, msg);
        }

        public static void OnPetDeleteResponse(ref BitMemStream msg)
        {
            PBPetDeleteResponse deleteResp = msg.ReadPB<PBPetDeleteResponse>();
            if (deleteResp == null)
            {
                return;
            }
            if (deleteResp.ret_code != 1u)
            {
                MessageCodeMgr.Singleton().ShowMessage(deleteResp.ret_code.ToString());
                return;
            }
            if (deleteResp.ret_code == 1u)
            {
                // The text for key PET_FREE_NULL gets PetManager.mPetFreeName as its {0} argument,
                // so that name must already be set when this response arrives.
                string strDialogMessage = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PET_FREE_NULL"), PetManager.GetInstance().mPetFreeName);
                MessageCodeMgr.Singleton().ShowMsgText(strDialogMessage);
            }
            // The free-pet tip panel is closed only after success, because every failure returns
            // earlier.
            GameUIManager.instance.CloseWindowToRollback("pet_free_tip_panel");

        }

        // 请求回复生命
        public static void SendPetReliveRequest()
        {
            // The relive request carries no pet id, only its message id.
            PBPetReliveRequest msg = new PBPetReliveRequest();
            SendToServer<PBPetReliveRequest>(ZentaRix.EDalrotecMessageId.MSG_PetRelive_Request, msg);
        }

        public static void OnPetReliveResponse(ref BitMemStream msg)
        {
            PBPetReliveResponse reliveResp = msg.ReadPB<PBPetReliveResponse>();
            if (reliveResp == null)
            {
                return;
            }
            if (reliveResp.ret_code != 1u)
            {
                MessageCodeMgr.Singleton().ShowMessage(reliveResp.ret_code.ToString());
            }
            // m_IsResetLife is set to true even after a failing ret_code, because the failure
            // branch above does not return.
            PetManager.GetInstance().m_IsResetLife = true;
        }

        // 宠物改名
        public static void SendPetRenameRequest(ulong entityId, string entityName)
        {
            PBPetRenameRequest msg = new PBPetRenameRequest();
            msg.entity_id = entityId;
            msg.rename = entityName;
            SendToServer<PBPetRenameRequest>(ZentaRix.EDalrotecMessageId.MSG_PetRename_Request, msg);
        }


        public static void OnPetRenameResponse(ref BitMemStream msg)
        {
            PBPetRenameResponse renameResp = msg.ReadPB<PBPetRenameResponse>();
            if (renameResp == null)
            {
                return;
            }
            if (renameResp.ret_code != 1u)
            {
                MessageCodeMgr.Singleton().ShowMessage(renameResp.ret_code.ToString());
                return;
            }
            // Only success closes the rename panel and refreshes the list; after a failure the
            // panel stays open, so the player can try another name.
            GameUIManager.instance.CloseWindowToRollback("pet_rename_panel");
            ClientEventManager.Instance.AddEvent(GameEventID.GEBattlePetListRefresh);
        }

        // 宠物成长
        public static void SendPetGrowRequest(ulong entityId, uint sheetId, uint num)
        {
            PBPetGrowRequest msg = new PBPetGrowRequest();
            msg.entity_id = entityId;
            msg.item_id = sheetId;
            msg.item_number = num;
            SendToServer<PBPetGrowRequest>(ZentaRix.EDalrotecMessageId.MSG_PetGrow_Request, msg);
        }

        public static void OnPetGrowRequest(ref BitMemStream msg)
        {
            PBPetGrowResponse growResp = msg.ReadPB<PBPetGrowResponse>();
            if (growResp == null)
            {
                return;
            }
            // Failure shows the code; success shows the PetTrainSuccess static text instead, and
            // no pet state is changed here either way.
            if (growResp.ret_code != 1u)
            {
                MessageCodeMgr.Singleton().ShowMessage(growResp.ret_code.ToString());
                return;
            }
            else
            {
                // 培养成功
                string responseMessage = GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetTrainSuccess");
                MessageCodeMgr.Singleton().ShowMsgText(responseMessage);
            }
        }

        // 宠物学习技能
        public static void SendPetSkillLearnRequest(ulong entityId, uint bookId)
        {
            PBPetSkillLearnRequest msg = new PBPetSkillLearnRequest();
            msg.entity_id = entityId;
            msg.book_id = bookId;
            SendToServer<PBPetSkillLearnRequest>(ZentaRix.EDalrotecMessageId.MSG_PetSkillLearn_Request, msg);
        }

        public static void OnPetSkillLearnResponse(ref BitMemStream msg)
        {
            PBPetSkillLearnResponse learnResp = msg.ReadPB<PBPetSkillLearnResponse>();
            if (learnResp == null)
            {
                return;
            }
            if (learnResp.ret_code != 1u)
            {
                MessageCodeMgr.Singleton().ShowMessage(learnResp.ret_code.ToString());
                // Failure also queues GERefreshSkillBookLose, so listeners hear of the failed
                // learn as well as the player seeing the code.
                ClientEventManager.Instance.AddEvent(GameEventID.GERefreshSkillBookLose);
                return;
            }
            // Success is shown as a prompt built from static string key learned_skill_suc, with
            // the normal prompt audio and pop type EmDonotAffectOthers.
            MessagePromptMgr.Singleton().AddMessagePromptByStaticString("learned_skill_suc", "Achievement",
                null, AudioConfigManager.GetInstance().GetAudioNameByType(ExAudioType.EAT_PROMPT_Normal), EmMessagePopType.EmDonotAffectOthers, 0.8f);
        }

        // 宠物遗忘技能
        public static void SendPetSkillForgetRequest(ulong entityId, uint book_sheet_id)
        {
            PBPetSkillForgetRequest msg = new PBPetSkillForgetRequest();
            msg.entity_id = entityId;
            msg.book_sheet_id = book_sheet_id;
            SendToServer<PBPetSkillForgetRequest>(ZentaRix.EDalrotecMessageId.MSG_PetSkillForget_Request, msg);
        }

        public static void OnPetSkillForgetResponse(ref BitMemStream msg)
        {
            PBPetSkillForgetResponse forgetResp = msg.ReadPB<PBPetSkillForgetResponse>();
            if (forgetResp == null)
            {
                return;
            }
            if (forgetResp.ret_code != 1u)
            {
                MessageCodeMgr.Singleton().ShowMessage(forgetResp.ret_code.ToString());
                // Failure also queues GERefreshPetSkillNullLose next to the code message.
                ClientEventManager.Instance.AddEvent(GameEventID.GERefreshPetSkillNullLose);
                return;
            }
            // Success uses the same prompt call as a learned skill, but with key picked_skill_suc.
            MessagePromptMgr.Singleton().AddMessagePromptByStaticString("picked_skill_suc", "Achievement",
                null, AudioConfigManager.GetInstance().GetAudioNameByType(ExAudioType.EAT_PROMPT_Normal), EmMessagePopType.EmDonotAffectOthers, 0.8f);
        }

        // 宠物进化
        public static void SendPetEvolveRequest(ulong entityId)
        {
            PBPetEvolveRequest msg = new PBPetEvolveRequest();
            msg.entity_id = entityId;
            SendToServer<PBPetEvolveRequest>(ZentaRix.EDalrotecMessageId.MSG_PetEvolve_Request, msg);
        }

        public static void OnPetEvolveResponse(ref BitMemStream msg)
        {
            PBPetEvolveResponse evolveResp = msg.ReadPB<PBPetEvolveResponse>();
            if (evolveResp == null)
            {
                return;
            }
            // Only failure is acted on; success changes no client state here.
            if (evolveResp.ret_code != 1u)
            {
                MessageCodeMgr.Singleton().ShowMessage(evolveResp.ret_code.ToString());
                return;
            }
        }

        // 宠物使用药水
        public static void SendPetDrugRequest(ulong entityId, uint itemId, uint itemNum)
        {
            PBPetDrugRequest msg = new PBPetDrugRequest();
            msg.entity_id = entityId;
            msg.item_id = itemId;
            msg.item_number = itemNum;
            SendToServer<PBPetDrugRequest>(ZentaRix.EDalrotecMessageId.MSG_PetDrug_Request, msg);
        }

        public static void OnPetDrugResponse(ref BitMemStream msg)
        {
            PBPetDrugResponse drugResp = msg.ReadPB<PBPetDrugResponse>();
            if (drugResp == null)
            {
                return;
            }
            // As with evolve, success changes no client state here and only failure is reported.
            if (drugResp.ret_code != 1u)
            {
                MessageCodeMgr.Singleton().ShowMessage(drugResp.ret_code.ToString());
                return;
            }
        }

        // 洗点
        public static void SendPetRenascenceRequest(ulong entityId)
        {
            PBPetRenascenceRequest msg = new PBPetRenascenceRequest();
            msg.entity_id = entityId;
            SendToServer<PBPetRenascenceRequest>(ZentaRix.EDalrotecMessageId.MSG_PetRenascence_Request, msg);
        }

        public static void OnPetRenascenceResponse(ref BitMemStream msg)
        {
            PBPetRenascenceResponse pResp = msg.ReadPB<PBPetRenascenceResponse>();
            if (pResp == null)
            {
                return;
            }
            // Failure shows the code; success shows the petbackSuccess static text.
            if (pResp.ret_code != 1u)
            {
                MessageCodeMgr.Singleton().ShowMessage(pResp.ret_code.ToString());
                return;
            }
            else
            {
                // 洗点成功
                string responseMessage = GalsaTix.StringManagerParser.instance().GetStaticStringVal("petbackSuccess");
                MessageCodeMgr.Singleton().ShowMsgText(responseMessage);
            }
        }

        // 增加驻守上限
        public static void SendPetBuySlotRequest()
        {
            // The request carries no pet id or count, only its message id.
            PBPetBuySlotRequest msg = new PBPetBuySlotRequest();
            SendToServer<PBPetBuySlotRequest>(ZentaRix.EDalrotecMessageId.MSG_PetBuySlot_Request, msg);
        }

        public static void OnPetBuySlotResponse(ref BitMemStream msg)
        {
            PBPetBuySlotResponse spResp = msg.ReadPB<PBPetBuySlotResponse>();
            if (spResp == null)
            {
                return;
            }
            if (spResp.ret_code != 1u)
            {
                MessageCodeMgr.Singleton().ShowMessage(spResp.ret_code.ToString());
                return;
            }
            PetManager.GetInstance().m_buySlot = spResp.buy_slot;
            // Total slots are the base m_MinSlot plus the bought count, e.g. base 5 and buy_slot 3
            // give m_SumSlot 8; buy_slot is also stored alone in m_buySlot.
            PetManager.GetInstance().m_SumSlot = PetManager.GetInstance().m_MinSlot + (int)spResp.buy_slot;
            ClientEventManager.Instance.AddEvent(GameEventID.GEBattlePetListRefresh);
            // After success the list is refreshed and the confirm panel is closed; failure leaves
            // it open.
            GameUIManager.instance.CloseWindowToRollback("affirm_panel");
        }

        // 查询噬魂灵石
        public static void SendPetContainerRequest(ulong entity_id)
        {
            PBPetContainerRequest msg = new PBPetContainerRequest();
            msg.entity_id = entity_id;
            SendToServer<PBPetContainerRequest>(ZentaRix.EDalrotecMessageId.MSG_PetContainer_Request, msg);
        }

        public static void OnPetContainerResponse(ref BitMemStream msg)
        {
            PBPetContainerResponse cResp = msg.ReadPB<PBPetContainerResponse>();
            if (cResp == null)
            {
                return;
            }
            // Only failure is acted on; success changes no client state here.
            if (cResp.ret_code != 1u)
            {
                MessageCodeMgr.Singleton().ShowMessage(cResp.ret_code.ToString());
                return;
            }
        }

        // 噬魂天赋技能替换
        public static void SendPetSkillReplaceRequest(ulong entity_id)
        {
            PBPetSkillRelpaceRequest msg = new PBPetSkillRelpaceRequest();
            msg.entity_id = entity_id;
            SendToServer<PBPetSkillRelpaceRequest>(ZentaRix.EDalrotecMessageId.MSG_PetSkillReplace_Request, msg);
        }

        public static void OnPetSkillReplaceResponse(ref BitMemStream msg)
        {
            PBPetSkillRelpaceResponse sResp = msg.ReadPB<PBPetSkillRelpaceResponse>();
            if (sResp == null)
            {
                return;
            }
            // Only failure is acted on; success changes no client state here.
            if (sResp.ret_code != 1u)
            {
                MessageCodeMgr.Singleton().ShowMessage(sResp.ret_code.ToString());
                return;
            }
        }
    }
}
