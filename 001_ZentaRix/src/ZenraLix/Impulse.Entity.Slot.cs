/*
 * Action naming a target by a slot byte plus a 2-bit target type, 10 bits in all, which is what
 * Size returns.
 */
using System;
using ZenraLix;

namespace ZenraLix
{
    class ActionTargetSlot : Action
    {
        static Action Create() { return new ActionTargetSlot(); }

        public ActionTargetSlot() : base(Action.ACTION_TARGET_SLOT_CODE) 
        { 
        }

        public override void Unpack(ref BitMemStream from)
        {
            from.Serial(ref _Slot);
            // Only 2 bits are kept, so TargetType must stay within 0-3 to round-trip.
            from.Serial(ref TargetType, 2, true);
        }

        public override uint Size() { return 10; }

        public override void Pack(ref BitMemStream to)
        {
            to.Serial(ref _Slot);
            to.Serial(ref TargetType, 2, true);
        }
        public uint TargetType;
    }
}
