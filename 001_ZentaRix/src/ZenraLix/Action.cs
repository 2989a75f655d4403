/*
 * Defines the base action record that travels inside bit streams, and a factory that frames, reads
 * and builds actions. Pack writes a short header, a flag bit plus a 2-bit or 8-bit type code, and
 * then lets the concrete action write its body. Unpack reads the same header, asks Create for a
 * matching instance and lets it read its body. Create hands out one shared static instance per
 * type and resets it on each call, so a returned action stays valid only until the next Create or
 * Unpack for the same type.
 */
using System;


namespace ZenraLix
{
    public class Action
    {
        /// <summary>
        /// Slot value meaning no slot; new actions start with it, and Unpack passes it to Create.
        /// </summary>
        public const byte INVALID_SLOT = 255;
        public const byte ACTION_POSITION_CODE = 0;
        public const byte ACTION_GENERIC_CODE = 1;
        public const byte ACTION_PROTO_CODE = 2;
        public const byte ACTION_SINT64 = 3;
        public const byte ACTION_RPC_CODE = 4;
        public const byte ACTION_NAME_STRING = 6;
        public const byte ACTION_DISCONNECTION_CODE = 11;
        public const byte ACTION_LOGIN_CODE = 13;
        public const byte ACTION_TARGET_SLOT_CODE = 40;
        public const byte ACTION_TARGET_POS = 50;
        public uint _Timeout;
        public uint _GameCycle;
        private byte _Code;
        protected byte _Slot = INVALID_SLOT;
        private uint _Priority = 1;

        public Action(byte typeCode)
        {
            _Code = typeCode;
        }

        public byte Code
        {
            set { _Code = value; }
            get { return _Code; }
        }

        public byte Slot
        {
            get { return _Slot; }
            set { _Slot = value; }
        }
        /// <summary>
        /// Body size in bits; the base writes no body, so it returns 0, and ActionFactory.Size adds
        /// the header bits.
        /// </summary>
        public virtual uint Size() 
        { 
            return 0; 
        }
        public uint Priority { get { return _Priority; } }

        public virtual void Reset()           { }
        public virtual void Serial(ref IStream stream) { }
        public virtual void Pack(ref BitMemStream to)       { }
        public virtual void Unpack(ref BitMemStream from) { }
        public virtual bool IsContinuous()      { return false; }
    }

    public class ActionFactory
    {
        static ActionGeneric  GenericAct  = new ActionGeneric();
        static ActionPosition PositionAct = new ActionPosition();
        static ActionSint64   Sint64Act   = new ActionSint64();
        static ActionString NameString = new ActionString();

        /// <summary>
        /// Header bits plus body: codes 0-3 use 1 flag bit and 2 code bits (3 in all), and other
        /// codes use 1 flag bit and a full byte (9). A generic action carrying 10 bytes gives 3 +
        /// (4 + 10) * 8 = 115 bits.
        /// </summary>
        public static uint Size(Action action)
        {
            uint size;
            if (action.Code < 4)
                size = 3;
            else
                size = 9;
            size += action.Size();
            return size;
        }

        public static void Pack(Action action, ref BitMemStream message)
        {
            // Codes below 4 fit in 2 bits, so a true flag marks the compact form; Unpack relies on
            // this same split.
            if ( action.Code < 4 ) // Position or generic
            {
                bool shortCode = true;
                uint code = action.Code;
                message.Serial(ref shortCode);
                message.SerialAndLog(ref code, 2);
            }
            else // Sint64 various size
            {
                bool shortCode = false;
                byte code = action.Code;
                message.Serial(ref shortCode);
                message.Serial(ref code);
            }

            action.Pack(ref message);
        }

        public static Action Unpack(ref BitMemStream message)
        {
            Action action = null;
            // Needs at least 8 unread bits before reading a header; with fewer, null is returned
            // and nothing is consumed.
            if (message.Length() * 8 - message.GetPosInBit() >= 8)
            {
                byte x = 0;
                bool shortCode = false;
                message.Serial(ref shortCode);
                if (shortCode)
                {
                    uint c = 0;
                    message.Serial(ref c, 2, true);
                    x = (byte)c;
                }
                else
                {
                    message.Serial(ref x);
                }
                action = ActionFactory.Create(Action.INVALID_SLOT, x);
                if (action != null)
                    action.Unpack(ref message);
            }
            return action;
        }

        public static Action Create(byte slot, byte code)
        {
            Action action = null;
            switch (code)
            {
			case ActionGeneric.ACTION_GENERIC_CODE:
				GenericAct.Reset();
				action = GenericAct;
				break;
            case ActionPosition.ACTION_POSITION_CODE:
                PositionAct.Reset();
                action = PositionAct;
                break;
            // Sint64 and every unmatched code, for example ACTION_LOGIN_CODE 13, share one
            // instance, which receives the code itself through SetNbBits.
            case Action.ACTION_SINT64:
                {
                    action = Sint64Act;
                    if (action != null)
                    {
                        (action as ActionSint64).Reset();
                        (action as ActionSint64).SetNbBits(code);
                    }
                    break;
                }
            case ActionString.ACTION_NAME_STRING:
                NameString.Reset();
                action = NameString;
                break;
            default:
                {
                    action = Sint64Act;
                    if (action != null)
                    {
                        (action as ActionSint64).Reset();
                        (action as ActionSint64).SetNbBits(code);
                    }
                    break;
                }
            }
            if (action != null)
                action.Slot = slot;
            return action;
        }
    }

}
