/*
 * Serves as the base class for message handler groups. Each subclass registers callbacks in
 * RegisterMessageHandler. Outgoing traffic uses the static helpers here: named streams go out
 * through SendActionGeneric, and protobuf messages are wrapped in one shared GameplayMessage and
 * sent through SendProtoMessage. The start-play request is the only message that gets a special
 * flag on sending.
 */
#region using


using System.Collections.Generic;
using ZentaRix;
#endregion

namespace LorvoNor
{
/// <summary>
/// 所有MsgHandle处理的父类
/// </summary>

        public abstract class MsgSuperFather
        {
        /// <summary>
        /// Subclasses add their handlers here, either by name into _HandlerList or by id directly
        /// into DalrotecMessageManager.
        /// </summary>
        public abstract void RegisterMessageHandler();

        /// <summary>
        /// Filled only by AddMessageHandler. Duplicates are not checked, so adding the same name
        /// twice gives two entries.
        /// </summary>
        internal List<MsgAndHandler> _HandlerList = new List<MsgAndHandler>();

        /// <summary>
        /// A single static message is shared by every subclass. Each SendToServer call rebuilds it
        /// before sending, which overwrites the previous contents.
        /// </summary>
        protected static GameplayMessage m_DalrotecMessage = new GameplayMessage();

        protected void AddMessageHandler(string name, ZenraLix.MsgHeaderDelegate callback)
        {
            MsgAndHandler handler = new MsgAndHandler(name, callback);
            _HandlerList.Add(handler);
        }

        protected void AddDalrotecMessageHandler(EDalrotecMessageId msgId, ZenraLix.MsgHeaderDelegate callback)
        {
            // The enum value is cast to uint and used as the dispatch key.
            T3GameClient.Singleton<DalrotecMessageManager>.GetInstance().AddDalrotecMessageHandler((uint)msgId, callback);
        }

        protected int GetMessageCode()
        {
            return T3GameClient.Singleton<DalrotecMessageManager>.Instance.MessageCode;
        }

        protected static bool PushToServer(ZenraLix.BitMemStream outMsg, bool sendNow = false)
        {
            return T3GameClient.Singleton<T3GameClient.GameClient>.GetInstance().GetNetManager().SendActionGeneric(outMsg);
        }

        protected static bool SendToServer<T>(EDalrotecMessageId id, T pb) where T : class
        {
            m_DalrotecMessage.Build<T>(id, pb);
            // Only MSG_StartPlay_Request sets this flag; MSG_TowerRush_Request, for example, is
            // sent with false.
            bool isStartPlay = id == EDalrotecMessageId.MSG_StartPlay_Request;
            T3GameClient.Singleton<T3GameClient.GameClient>.GetInstance().GetNetManager().SendProtoMessage(m_DalrotecMessage, isStartPlay);
            // The result is true whatever SendProtoMessage does.
            return true;
        }

        /// <summary>
        /// This overload builds the message from the id alone, with no protobuf body.
        /// </summary>
        protected static bool SendToServer(EDalrotecMessageId id)
        {
            m_DalrotecMessage.Build(id);
            bool isStartPlay = id == EDalrotecMessageId.MSG_StartPlay_Request;
            T3GameClient.Singleton<T3GameClient.GameClient>.GetInstance().GetNetManager().SendProtoMessage(m_DalrotecMessage, isStartPlay);
            return true;
        }

		#region 内部类

        /// <summary>
        /// Pairs a message name with its callback for _HandlerList.
        /// </summary>
        public class MsgAndHandler
        {
            internal string Name;
            internal ZenraLix.MsgHeaderDelegate Callback;

            public MsgAndHandler(string name, ZenraLix.MsgHeaderDelegate callback)
            {
                Name = name;
                Callback = callback;
            }
        }

        /// <summary>
        /// 函数调用返回结果，用于处理网络送过来的结果
        /// </summary>
        public enum CallResult
        {
            /// <summary>
            /// Success equals 1, the same value the skill response handlers accept as ret_code.
            /// </summary>
            Fail = 0,
            Success = 1,
            FAILED_WITH_NOTIP = 4,

            enMount_FlyTypeError = 45217,
            enMount_IsRidingThisMount = 45010,
        }

        #endregion
    }
}
