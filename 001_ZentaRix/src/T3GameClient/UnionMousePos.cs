/*
 * Packs three values into MpValue: Pos1 in bits 0–15, Pos2 in bits 16–31 and CreateTime in bits
 * 32–63. Each setter masks out only its own bits and then adds the shifted value, which cannot
 * carry because those bits are already zero.
 */
namespace T3GameClient
{
    public struct UnionMousePos
    {
        public ulong MpValue;
        /// <summary>
        /// 鼠标坐标x
        /// </summary>
        public ushort Pos1
        {
            get { return (ushort)((MpValue)); }
            set
            {
                ulong val = value;
                MpValue &= 0xffffffffffff0000;
                MpValue += val;
            }
        }
        /// <summary>
        /// 鼠标坐标y
        /// </summary>
        public ushort Pos2
        {
            get { return (ushort)((MpValue) >> 16); }
            set
            {
                ulong val = value;
                MpValue &= 0xffffffff0000ffff;
                // For example, setting Pos1 = 5 and then Pos2 = 3 gives MpValue 0x30005.
                MpValue += (val << 16);
            }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public uint CreateTime
        {
            get { return (uint)((MpValue) >> 32); }
            set
            {
                ulong val = value;
                MpValue &= 0x00000000ffffffff;
                MpValue += (val << 32);
            }
        }

    }
}
