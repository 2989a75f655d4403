/*
 * Keeps a 64-bit set of role state flags and reports each flag that changes. SetValue saves the
 * current bits as the old set, loads a new 64-bit value, stamps the time and calls the handler for
 * every bit that differs. The query methods read single bits, such as attackable, stun, sleep or
 * knock-down. IsOutTime clears the upper 32 flags once 30 seconds pass without an update.
 */
namespace T3GameClient
{
    /// <summary>
    /// 角色属性
    /// </summary>
    public class Propertis
    {
        public delegate void PropertyChanged(TProperty property, bool value);

        /// <summary>
        /// Copy of mBitSet taken just before each SetValue, so UpdateChanged can compare old and
        /// new bits.
        /// </summary>
        ZenraLix.BitSet mOldBitSet;
        //标志位
        ZenraLix.BitSet mBitSet;
        /// <summary>
        /// Time of the last SetValue as realtimeSinceStartup. Zero means no update since creation
        /// or Reset, and IsOutTime treats zero as "no timer running".
        /// </summary>
        float mUpdateTime;

        public PropertyChanged OnPropertyChanged = null;


        public Propertis()
        {
            //64 是TPropertie的属性长度变量
            mOldBitSet = new ZenraLix.BitSet(64);
            mBitSet = new ZenraLix.BitSet(64);
            mUpdateTime = 0.0f;
        }

        //设置属性状态
        public void SetValue(long value)
        {
            // Saves the previous flags bit by bit, because mOldBitSet is overwritten in place on
            // every call.
            for (int iIndex = 0; iIndex < 64; iIndex++)
            {
                mOldBitSet.set(iIndex, mBitSet.Get(iIndex));
            }
            mUpdateTime = UnityEngine.Time.realtimeSinceStartup;

            // The long is split into two uints. The low 32 bits are written at position 0 and the
            // high 32 bits at position 32, covering all 64 flags.
            uint iLowBits = (uint)value, iHighBits = (uint)(value >> 32);
            mBitSet.SetUint(iLowBits, 0, 32);
            mBitSet.SetUint(iHighBits, 32, 32);

            UpdateChanged();
        }

        void UpdateChanged()
        {
            // With no handler attached, nothing is reported. The next SetValue still overwrites
            // mOldBitSet, so changes made while no handler is attached are never reported later.
            if (OnPropertyChanged == null)
            {
                return;
            }
            // Fires once per changed bit in ascending index order, passing the bit index cast to
            // TProperty.
            for (int iIndex = 0; iIndex < 64; iIndex++)
            {
                bool newValue = mBitSet.Get(iIndex);
                if (mOldBitSet.Get(iIndex) != newValue)
                {
                    OnPropertyChanged((TProperty)iIndex, newValue);
                }
            }
        }

        /// <summary>
        /// 还原标志位
        /// </summary>
        public void Reset()
        {
            mOldBitSet.ClearAll();
            mBitSet.ClearAll();
            mUpdateTime = 0.0f;
        }
        /// <summary>
        /// 是否是可以攻击
        /// </summary>
        /// <returns></returns>
        public bool IsAttackable()
        {
            return mBitSet.Get(6);			// 6 是否可攻击
        }

        /// <summary>
        /// 超时判断
        /// </summary>
        /// <returns></returns>
        public bool IsOutTime()
        {
            // Nothing to time out when no value has arrived since creation or Reset.
            if (mUpdateTime == 0.0f)
            {
                return true;
            }
            float seconds = UnityEngine.Time.realtimeSinceStartup - mUpdateTime;

            // Example: a SetValue at 100 s and a check at 131 s gives 31 > 30, so the flags are
            // cleared. A check at 125 s leaves them as they are.
            if (seconds > 30.0f)
            {
                // Only bits 32–63 are cleared, and the handler gets false for each of them even if
                // the bit was already false. mOldBitSet is not touched here, and mUpdateTime goes
                // back to zero so the clearing runs once.
                for (int i = 32; i < 64; i++)
                {
                    mBitSet.set(i, false);
                    if (OnPropertyChanged != null)
                    {
                        OnPropertyChanged((TProperty)i, false);
                    }
                }
                mUpdateTime = 0.0f;
            }
            return true;
        }
        /// <summary>
        /// 是否可以发射追踪弹
        /// </summary>
        /// <returns></returns>
        public bool IsWhirlWind()
        {
            // Either flag on its own is enough for a true result.
            bool onHold = mBitSet.Get(55);// 允许发射追踪弹
            bool isMove = mBitSet.Get(58);// 是否可发射追踪弹，用于客户端发射追踪弹
            return (onHold || isMove);
        }

        //眩晕状态
        public bool IsGiddyState()
        {
            bool isState = mBitSet.Get((int)TProperty.EPRO_STATE_GIDDY);  // 32 眩晕标志位
            return isState;
        }

        //沉睡状态
        public bool IsSleepState()
        {
            return mBitSet.Get((int)TProperty.EPRO_STATE_SLEEP);  // 33 沉睡状态
        }

        //混乱状态
        public bool IsConfusionState()
        {
            return mBitSet.Get((int)TProperty.EPRO_STATE_CONFUSION);	// 34 混乱标志位
        }
        //禁魔
        public bool IsSlientState()
        {
            return mBitSet.Get((int)TProperty.EPRO_STATE_SLIENT);		// 35 禁魔标志位
        }
        //定身
        public bool IsTieState()
        {
            return mBitSet.Get((int)TProperty.EPRO_STATE_RIVET);		// 36 定身标志位
        }
        public bool IsFastenState()
        {
            return mBitSet.Get((int)TProperty.EPRO_STATE_FASTEN);		// 37固定了标志位
        }
        public bool IsFoxState()
        {
            return mBitSet.Get((int)TProperty.EPRO_STATE_FOX);		    // 38 收到狐惑
        }
        public bool IsStoneState()
        {
            return mBitSet.Get((int)TProperty.EPRO_STATE_STONE);		// 39 伪装成石头
        }

        /// <summary>
        /// 受击击倒
        /// </summary>
        /// <returns></returns>
        public bool IsHitDown()
        {
            // The bit index here comes from the TPE_AnimalClass enum and not from TProperty, so
            // those enum values must stay within 0–63.
            return mBitSet.Get((int)TPE_AnimalClass.ANIMAL_CLASS_DOWN);		//	60 击倒
        }
        public bool IsHitFly()
        {
            return mBitSet.Get((int)TPE_AnimalClass.ANIMAL_CLASS_FLY);		//	62 击飞
        }
        public bool IsHitBack()
        {
            return mBitSet.Get((int)TPE_AnimalClass.ANIMAL_CLASS_HURL);		//	61 击退
        }
    }
};
