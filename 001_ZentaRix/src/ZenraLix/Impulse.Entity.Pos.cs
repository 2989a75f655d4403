/*
 * Pairs a plain slot-and-coordinates struct with an action that writes and reads the same three
 * values. ActionTargetPos copies an EntityPos through setValue and serializes slot, X and Y in
 * that fixed order on both sides.
 */
using System;


namespace ZenraLix
{
    public struct EntityPos
    {
        public byte Slot;
        public int XPos;
        public int YPos;

        public void clear()
        {
            // 255 matches Action.INVALID_SLOT, marking the position as unassigned.
            Slot = 255;
            XPos = 0;
            YPos = 0;
        }

        public void setValue(byte tmpSlot,int tmpXPos,int tmpYPos)
        {
            Slot = tmpSlot;
            XPos = tmpXPos;
            YPos = tmpYPos;
        }
    }
  
    class ActionTargetPos : Action
    {
        static Action Create() { return new ActionTargetPos(); }

        public ActionTargetPos() : base(Action.ACTION_TARGET_POS)
        {
        }

        //填充数据的大小大小
        public override uint Size() { return 9 * 8; }

        /// <summary>
        /// Pack and Unpack must keep this order; one byte plus two 32-bit ints makes the 9 bytes
        /// (72 bits) that Size reports.
        /// </summary>
        public override void Pack(ref BitMemStream to)
        {
            to.Serial(ref _Slot);
            to.Serial(ref XPos);
            to.Serial(ref YPos);
        }
        public override void Unpack(ref BitMemStream from)
        {
            from.Serial(ref _Slot);
            from.Serial(ref XPos);
            from.Serial(ref YPos);
        }

        public void setValue(ref EntityPos entityPos)
        {
            Slot = entityPos.Slot;
            XPos = entityPos.XPos;
            YPos = entityPos.YPos;
        }


        public int XPos;
        public int YPos;
    }
}
