/*
 * Handles equipment-suggestion traffic. RegisterMessageHandler binds two text-named server
 * messages, one of which reads a reward type and value and records them in RewardTipsManager, and
 * SendClearEquip sends a header-only clear request through the shared MsgClient.mOutMsg buffer.
 */
namespace LorvoNor
{
    using T3GameClient;
    using ZenraLix;
    using ZentaRix;

    class MsgEquipSuggestion : MsgSuperFather
    {
        public MsgEquipSuggestion()
        {
        }

        public override void RegisterMessageHandler()
        {
            // GS返回ADD_EQUIP消息时， 主要是UserBag发送过来的，客户端刷新下背包数量就可以了
            AddMessageHandler("EQUIP_SUGGEST:ADD_EQUIP",new MsgHeaderDelegate(impulseAddEquip));
            // 消息推送被奖励的物品ID （在等级奖励页面显示红点）
            AddMessageHandler("EQUIP_SUGGEST:REWARD_TIPS_CHANGE",new MsgHeaderDelegate(impulseRewardTipsChange));

        }

        private void impulseAddEquip(ref BitMemStream stream)
        {
            uint itemidx = (uint)DBNodeCount.INVENTORY_BAG_INDEX__COUNT;

            stream.Serial(ref itemidx);
        }

        private void impulseRewardTipsChange(ref BitMemStream stream)
        {
            // A null stream returns before any read, so no reward is recorded.
            if (stream == null)
            {
                return;
            }
            uint rewardType = 0;
            // Type and value are read as two uints in that order, which must match the server's
            // write order.
            stream.Serial(ref rewardType);
            uint value = 0;
            stream.Serial(ref value);
            Singleton<RewardTipsManager>.GetInstance().AddReward(rewardType, value);
        }

        static public void SendClearEquip()
        {
            // Resetting the shared buffer discards earlier content; an unknown header name logs a
            // warning and nothing is sent.
            MsgClient.mOutMsg.Reset();
            BitMemStream bitMsg = MsgClient.mOutMsg;
            if (!Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("EQUIP_SUGGEST:CLEAR_EQUIP", ref bitMsg))
            {
                UnityEngine.Debug.LogWarning("SendMessageError：EQUIP_SUGGEST:CLEAR_EQUIP");
                return;
            }
            PushToServer(bitMsg, false);
        }
    }
}
