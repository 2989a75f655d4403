/*
 * Named-message traffic for skill phrases, melee validation, collecting and buffs: incoming
 * messages are registered by string name, and outgoing ones reuse the shared MsgClient.mOutMsg
 * stream, which is reset first and then given a name through
 * GenericXmlMsgHeaderManager.PushNameToStream. A body is written and sent only when that name call
 * succeeds; if it fails, the Send method returns without sending or logging. Because every Send
 * method writes into the same shared stream, each must finish building and pushing its message
 * before another Send starts.
 */
using System;
using UnityEngine;
using System.Net.Sockets;
using T3GameClient;
using Common;
using ZenraLix;

namespace LorvoNor {
    public class MsgPhrase : MsgSuperFather {

        /// <summary>
        /// MsgPhrase临时组装消息包
        /// </summary>
        public static System.Text.StringBuilderEx mTempMsgText = new System.Text.StringBuilderEx(32);

        public MsgPhrase()
        {
        }
        public override void RegisterMessageHandler()
        {
            AddMessageHandler("PHRASE:DOWNLOAD", impulsePhraseDownLoad);
            AddMessageHandler("PHRASE:DOWNLOADXP", impulsePhraseDownLoadXP);
            AddMessageHandler("PHRASE:CDTIME", impulsePhraseCDTime);
            AddMessageHandler("PHRASE:ANSLEARN", impulsePhraseAnsLearn);
            AddMessageHandler("PHRASE:BUFFSUCCESS", impulsePhraseBuffSuccess);
        }

        private void impulsePhraseDownLoad(ref BitMemStream stream)
        {
        }

        private void impulsePhraseDownLoadXP(ref BitMemStream stream)
        {
        }

        private void impulsePhraseCDTime(ref BitMemStream stream)
        {
        }

        private void impulsePhraseAnsLearn(ref BitMemStream stream)
        {
        }

        /// <summary>
        /// BUFF加成成功返回
        /// </summary>
        /// <param name="stream"></param>
        private void impulsePhraseBuffSuccess(ref BitMemStream stream)
        {
            // A null stream is ignored; otherwise one string, the buff name, is read and placed as
            // {0} in the BuffSuccessInfo text.
            if (stream != null)
            {
                string buffName = string.Empty;
                stream.Serial(ref buffName);
                string content = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuffSuccessInfo"), buffName);
                MessageCodeMgr.Singleton().ShowClauseText(content, string.Empty);
            }
        }

        //-------------- Client 端的消息 ---------------//
        public static void SendExecuteToServer(uint memoryLine, uint memorySlot, int hitLevel, ref QuickList<uint> targetIDSet, bool cyclic,
            bool bSendMousePosFlag, int x, int y, int z)
        {            
            // The name carries the target count as a suffix, e.g. 3 targets give
            // PHRASE:EXECUTE_TARGET_3, or PHRASE:EXECUTE_TARGET_MOUSEPOS_3 with the mouse flag, so
            // each count is its own message definition; the shared builder is emptied first so an
            // earlier name does not remain.
            mTempMsgText.Length = 0;
            if (!bSendMousePosFlag)
            {
                mTempMsgText.AppendFormat("{0}_{1}", "PHRASE:EXECUTE_TARGET", targetIDSet.Count);
            }
            else
            {
                mTempMsgText.AppendFormat("{0}_{1}", "PHRASE:EXECUTE_TARGET_MOUSEPOS", targetIDSet.Count);
            }

            MsgClient.mOutMsg.Reset();
            BitMemStream stream = MsgClient.mOutMsg;
            string msgName = mTempMsgText.ToString();
            if (GenericXmlMsgHeaderManager.Instance.PushNameToStream(msgName, ref stream))
            {                
                // Line, slot and level are cast to single bytes; in an unchecked context 300 would
                // be sent as 44.
                byte whichLine = (byte)memoryLine;
                byte whichSlot = (byte)memorySlot;
                byte level = (byte)hitLevel;
                stream.Serial(ref whichLine);
                stream.Serial(ref whichSlot);
                stream.Serial(ref level);
                // The mouse position is written only with the flag, matching the MOUSEPOS name,
                // and comes before the target ids.
                if (bSendMousePosFlag)
                {
                    stream.Serial(ref x);
                    stream.Serial(ref y);
                    stream.Serial(ref z);
                }

                // Each target id in targetIDSet is written after the count carried in the name.
                for (int i = 0; i < targetIDSet.Count; i++)
                {
                    uint targetID = targetIDSet[i];
                    stream.Serial(ref targetID);
                }
                // This is the only send in this file that passes true to PushToServer.
                PushToServer(stream, true);                
            }
        }         

        /// <summary>
        /// 发送玩家执向服务器的消息是否是近身武器的消息
        /// </summary>
        public static void SendValidateMeleeCombat(byte flag)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream stream = MsgClient.mOutMsg;            
            if (GenericXmlMsgHeaderManager.Instance.PushNameToStream("COMBAT:VALIDATE_MELEE", ref stream))
            {                
                // The single flag byte is the whole body.
                stream.Serial(ref flag);                
                PushToServer(stream, false);
            }
            
        }

        public static void SendCollect(uint dataSetIndex)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream stream = MsgClient.mOutMsg;
            if (GenericXmlMsgHeaderManager.Instance.PushNameToStream("PHRASE:COLLECT", ref stream))
            {
                // A failed write is logged and the method returns, so the half-built message is
                // never pushed.
                if (!stream.Serial(ref dataSetIndex))
                {                    
                    Log.ErrorLine(MsgLogTag.NETWORK, "error caused during the process of Serializing COLLECT MSG");
                    return;                    
                }
                PushToServer(stream, false);
            }
        }

        public static void SendLearnSkillToServer(ushort intSkillID)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream stream = MsgClient.mOutMsg;

            if (GenericXmlMsgHeaderManager.Instance.PushNameToStream("PHRASE:LEARN", ref stream))
            {
                // As in SendCollect, a failed write of the skill id is logged with the id and the
                // message is dropped.
                if (!stream.Serial(ref intSkillID))
                {
                    Log.ErrorLine(MsgLogTag.NETWORK, "error caused during the process of Serialize learning skill:SkillID" + intSkillID);
                    return;
                }
                PushToServer(stream, false);
            }
        }
         
        /// <summary>
        /// 发送向服务器请求取消Buff
        /// </summary>
        /// <param name="buffID"></param>
        public static void SendCancelBuff(ushort buffID)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream stream = MsgClient.mOutMsg;

            if (GenericXmlMsgHeaderManager.Instance.PushNameToStream("PHRASE:CANCELBUFF", ref stream))
            {
                // A failed write of the buff id is logged with the id and the message is not sent.
                if (!stream.Serial(ref buffID))
                {
                    Log.ErrorLine(MsgLogTag.NETWORK, "error caused during the process of Serialize cancel buff:" + buffID);
                    return;
                }
                PushToServer(stream, false);
            }
        }
    }
}
