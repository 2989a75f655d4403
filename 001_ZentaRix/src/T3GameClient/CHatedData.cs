/*
 * Holds one hate entry that stays valid for 8 seconds after its latest AddHateValue while Update
 * counts that time down; values accumulate across calls, and the comparison operators order
 * entries by value.
 */
namespace T3GameClient
{
    public class CHatedData
    {
        private const float m_cfHateLastTime = 8.0f;            //8秒仇恨消失
        public uint m_uDatasetID;
        public int m_nHateValue;
        private float m_fExistTime;
        public void AddHateValue(int hateValue)
        {
            m_nHateValue += hateValue;
            m_fExistTime = m_cfHateLastTime;
        }

        public void Update(float deltaTime)
        {
            m_fExistTime -= deltaTime;
        }

        public bool IsValid()
        {
            return m_fExistTime > 0;
        }

        /// <summary>
        /// A null operand makes both &gt; and &lt; return false, so null is neither above nor below
        /// any entry.
        /// </summary>
        public static bool operator >(CHatedData a, CHatedData b)
        {
            if (null == a || null == b)
            {
                return false;
            }
            return a.m_nHateValue > b.m_nHateValue;
        }

        public static bool operator <(CHatedData a, CHatedData b)
        {
            if (null == a || null == b)
            {
                return false;
            }
            return a.m_nHateValue < b.m_nHateValue;
        }

    }
}
