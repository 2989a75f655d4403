namespace ZenraLix
{
    /// <summary>
    /// Fixed number of bits, bit 0 being the lowest bit of the first 32-bit word.
    /// </summary>
    public class BitSet
    {
        private uint[] mWords;
        private int mBitCount;

        public BitSet(int bitCount)
        {
            mBitCount = bitCount;
            mWords = new uint[(bitCount + 31) / 32];
        }

        public bool Get(int index)
        {
            if (index < 0 || index >= mBitCount)
            {
                return false;
            }
            return (mWords[index >> 5] & (1u << (index & 31))) != 0;
        }

        public void set(int index, bool value)
        {
            if (index < 0 || index >= mBitCount)
            {
                return;
            }
            if (value)
            {
                mWords[index >> 5] |= 1u << (index & 31);
            }
            else
            {
                mWords[index >> 5] &= ~(1u << (index & 31));
            }
        }

        /// <summary>
        /// Writes the low count bits of value into bits start .. start + count - 1.
        /// </summary>
        public void SetUint(uint value, int start, int count)
        {
            for (int i = 0; i < count; ++i)
            {
                set(start + i, ((value >> i) & 1u) != 0);
            }
        }

        public void ClearAll()
        {
            for (int i = 0; i < mWords.Length; ++i)
            {
                mWords[i] = 0;
            }
        }
    }
}
