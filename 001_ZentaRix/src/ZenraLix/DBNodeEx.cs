/*
 * Sequential layout with 8-byte packing fixes field order and offsets: five longs take 40 bytes,
 * the int and uint 8, three shorts 6 and two bytes 2, 56 in all. Reordering or adding fields
 * changes that layout.
 */
using System;
using System.Runtime.InteropServices;

namespace ZenraLix
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 8)]
    public struct DBNodeEx
    {
        public long mVerity;
        public long mParentIndex;
        public long mFirstChildIndex;
        public long mProperty;
        public long mOldProperty;
        public int mLeavesCount;
        public UInt32 mLastChangeGC;
        public Int16 mName;
        public Int16 mChildCount;
        public Int16 mType;
        public Byte mIsLeaf;
        public Byte mAtomic;

    }
}
