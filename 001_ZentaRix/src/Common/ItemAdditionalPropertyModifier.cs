/*
 * Decodes a packed 64-bit additional-property value into an ItemPropertyModifierValue keyed by an
 * ItemAdditionalPropID, and gets its display name from AdditionalPropertySheetManager.
 * SerialFromBinProperty is the only writer of the inner value. It creates the inner value the
 * first time it sees a non-zero ID, and after that it only overwrites its fields, so Clear zeroes
 * them but keeps the object. PropID, Quality and ShowName read through the inner value and return
 * 0 or an empty string while none exists.
 */
namespace Common
{
    public class ItemAdditionalPropID
    {
        public int ID;

        public ItemAdditionalPropID()
        {
        }

        public void Reset()
        {
            this.ID = 0;
        }

        /// <summary>
        /// Two IDs are equal when their ID numbers match; a null argument is never equal.
        /// </summary>
        public bool IsEqual(ItemAdditionalPropID id)
        {
            if (id == null)
            {
                return false;
            }
            if (id.ID == this.ID)
            {
                return true;
            }
            return false;
        }
    }

    public class ItemAdditionalPropertyModifierValue
    {
        //使用ItemPropertyModifierValue是为了方便与静态属性相统一
        public ItemPropertyModifierValue<ItemAdditionalPropID> mModifierValue  = null;
        public int m_IsFixed = 0;

        public ItemAdditionalPropertyModifierValue() { }

        public static ItemAdditionalPropertyModifierValue Empty = null;

        public int PropID
        {
            get
            {
                if (mModifierValue == null)
                    return 0;

                return mModifierValue.ID.ID;
            }
        }

        public string ShowName
        {
            get 
            {
                return TranslateIDToShowName();
            }
        }

        public int Quality
        {
            get
            {
                if (mModifierValue == null)
                    return 0;

                return mModifierValue.Quality;
            }
        }

        public void Clear()
        {
            SerialFromBinProperty(0);
        }

        /// <summary>
        /// The code reads bits 0-15 as the ID and bits 16-31 as the value. Bit 32 picks Modifier
        /// (1) or Multifier (0) for that value, and bits 33-40 are Quality. Example:
        /// (3&lt;&lt;33)|(1&lt;&lt;32)|(5&lt;&lt;16)|7 gives ID 7, Modifier 5, Multifier 0, Quality
        /// 3 and returns true. Any bit set above 40 makes it return false, and so does negative
        /// input, because &gt;&gt; keeps the sign; the fields are written before that check.
        /// </summary>
        public bool SerialFromBinProperty(long binProperty)
        {
            // 
            // 属性结构
            // --|Quality|--|Modifier|--|PropID|--
            // |Quality|占8bit
            // |PropID|占16bit
            // |Modifier|占16bit
            // 
            long localProperty = 0;

            localProperty = binProperty & 65535;
            // With a zero ID and no inner value yet, nothing is created and every later assignment
            // is skipped.
            if (localProperty != 0 && mModifierValue == null)
                mModifierValue = new ItemPropertyModifierValue<ItemAdditionalPropID>();

            if (mModifierValue != null)
                mModifierValue.ID.ID = (int)localProperty;

            //  属性有两个区段，两个区段只有一个有数值 modifer||Multifier
            //  modifier 16bit
            //  Multifier 16bit
            //  
            binProperty = binProperty >> 16;
            localProperty = binProperty & 65535;
            binProperty = binProperty >> 16;
            if ((binProperty & 0x1) != 0)
            {
                if (mModifierValue != null)
                    mModifierValue.Modifier = (int)localProperty;
                if (mModifierValue != null)
                    mModifierValue.Multifier = 0;
            }
            else
            {
                if (mModifierValue != null)
                    mModifierValue.Modifier = 0;
                if (mModifierValue != null)
                    mModifierValue.Multifier = (int)localProperty;
            }

            // 
            // 品质信息
            // 
            binProperty = binProperty >> 1;
            localProperty = binProperty & 255;
            if (mModifierValue != null)
                mModifierValue.Quality = (int)localProperty;

            binProperty = binProperty >> 8;
            if (binProperty != 0)
            {
                return false;
            }
            return true;
        }

        public string TranslateIDToShowName()
        {
            if (mModifierValue != null)
            {
                return T3GameClient.Singleton<BellaZo.AdditionalPropertySheetManager>.GetInstance().GetNameByID(mModifierValue.ID.ID);
            }

            return string.Empty;
        }

    }
}
