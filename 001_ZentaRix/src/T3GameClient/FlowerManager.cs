/*
 * Holds the state of a flower-giving action: receiver short id, whether the gift goes to a friend,
 * and the inventory slot and quantity of flowers. SendGiveFlowerMsg forwards its own arguments to
 * the item message sender and does not read the stored fields.
 */
using System;
using ZentaRix;
using Common;

namespace T3GameClient
{
    public class FlowerManager : Singleton<FlowerManager>
    {
    
        private UInt64 mReceiverShortId = 0; //接受鲜花角色短ID
        /// <summary>
        /// Defaults to true until a caller sets IsGiveFriend.
        /// </summary>
        private bool mIsGiveFriend = true;

        private INVENTORY.TInvLocation mFlowerInvLoc;
        private int mFlowerNumber = 0;

        public bool IsGiveFriend
        {
            get { return mIsGiveFriend; }
            set { mIsGiveFriend = value;}
        }

        public UInt64 GetReceiverShortId()
        {
            return mReceiverShortId;
        }

        public void SetReceiverShortId(UInt64 shortId)
        {
            mReceiverShortId = shortId;
        }

        public void SendGiveFlowerMsg(UInt16 slot, Int16 num, UInt64 shortId)
        {
            // The slot, count and receiver come from the arguments, not from FlowerInvLoc,
            // FlowerNumber or mReceiverShortId.
            LorvoNor.MsgItem.SendUseFlower(slot, num, shortId);
        }

        public INVENTORY.TInvLocation FlowerInvLoc
        {
            get { return mFlowerInvLoc; }
            set { mFlowerInvLoc = value; }
        }

        public int FlowerNumber
        {
            get { return mFlowerNumber; }
            set { mFlowerNumber = value; }
        }


    }
}
