/*
 * Holds an opaque byte payload, written as a length prefix followed by the bytes, so a nested
 * message can ride inside an action. A single internal BitMemStream is reused across calls, and
 * Set, Unpack and Get flip it between modes with Invert before touching it.
 */
using System;

namespace ZenraLix
{
    public class ActionGeneric : Action
    {
        public static bool ServerSide = false;
        public BitMemStream _Message;
        uint _MessageLength;

        public ActionGeneric() : base(ACTION_GENERIC_CODE) { _Message = new BitMemStream(false); AllowExceedingMaxSize=false; _MessageLength = 0; }
        public bool AllowExceedingMaxSize;

        /// <summary>
        /// Bits for a 32-bit length prefix plus the payload bytes; a 20-byte payload gives (4 + 20)
        /// * 8 = 192.
        /// </summary>
        public override uint Size() { return (4 + _MessageLength) * 8; }

        public virtual void Set(BitMemStream message) 
        {
            _MessageLength = message.Length();
            _Message.Reset();
            if (!_Message.IsReading)
                _Message.Invert();
            _Message.LoadBytes(message.Buffer(), 4, (int)message.Length());
        }

		public static Action create() { return new ActionGeneric(); }
        public override void Pack(ref BitMemStream to)
        {
            byte[] buf = _Message.Buffer();
            to.SerialBufferWithSize(ref buf, 4, ref _MessageLength);
        }
        public override void Unpack(ref BitMemStream from)
        {
            _Message.Clear();
            if (!_Message.IsReading) _Message.Invert();
            uint msgLength = 0;
            from.Serial(ref msgLength);//这里是把数据的长度 serial 出来
            // Computed in long so a large declared length cannot overflow before the comparison. A
            // declared 100 bytes needs 800 bits, and the method throws if fewer remain.
            long remainingBits = (long)from.Length() * 8 - (long)from.GetPosInBit();
            if ((long)msgLength * 8 > remainingBits)
                throw new InvalidOperationException("Generic action length exceeds remaining stream data");
            
            byte[] buf = _Message.BufferToFill(msgLength);
            from.SerialBuffer(ref buf, 4, msgLength);
            _Message.Invert();
            _MessageLength = msgLength;
        }

        public override void Reset()
        { 
            AllowExceedingMaxSize = false;
            _Message.Reset(); 
        }

        /// <summary>
        /// Returns the shared stream itself, not a copy; its contents change when this instance is
        /// next reset or unpacked.
        /// </summary>
        public BitMemStream Get()
        {
            if (!_Message.IsReading) _Message.Invert();
            _Message.Clear();
            return _Message;
        }
    }

    /// Abstraction for action with a value inside, any size.
    public class ContinuousAction : Action
    {
        public ContinuousAction(byte typeCode) : base(typeCode) {}
        public override bool IsContinuous() { return true; }
        public virtual long GetValue() { return 0; }
        
    }
}
