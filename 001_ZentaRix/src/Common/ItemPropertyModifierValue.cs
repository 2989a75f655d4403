/*
 * Holds one item property: an ID object of type T, a quality, a flat Modifier and a scaled
 * Multifier, with flags that say which of the two values is non-zero. The wrapper classes fill it
 * by decoding packed values; this class only stores them and scales Multifier for display.
 */
namespace Common
{
    public class ItemPropertyModifierValue<T> where T : class,new()
    {
        public bool HasModifierValue
        {
            get
            {
                // Any non-zero value counts, negatives included; HasAnyValue combines this check
                // with the Multifier one.
                if (_Modifier != 0)
                    return true;

                return false;
            }
        }
        public bool HasMultifierValue
        {
            get
            {
                if (_Multifier != 0)
                    return true;

                return false;
            }
        }
        public bool HasAnyValue
        {
            get
            {
                return HasModifierValue || HasMultifierValue;
            }
        }
        public T ID
        {
            get
            {
                return _ID;
            }
        }
        public int Modifier
        {
            get
            {
                return _Modifier;
            }
            set
            {
                _Modifier = value;
            }
        }
        public int Quality
        {
            get
            {
                return _Quality;
            }
            set
            {
                _Quality = value;
            }
        }
        public int Multifier
        {
            get
            {
                return _Multifier;
            }
            set
            {
                _Multifier = value;
            }
        }

        public float PercentMultifier
        {
            get
            {
                // Example: Multifier 250 gives 2.5 here and 0.025 from RatioMultifier.
                return (_Multifier / 100.0f);
            }
        }

        public float RatioMultifier
        {
            get
            {
                return (_Multifier / 10000.0f);
            }
        }

        /// <summary>
        /// The new() constraint lets ID be created here, so ID is never null and callers reach into
        /// it without a null check.
        /// </summary>
        public ItemPropertyModifierValue()
        {
            _Quality = 0;
            _Modifier = 0;
            _Multifier = 0;
            _ID = new T();
        }


        protected virtual bool SerialFromBinProperty(long binProperty)
        {
            return false;
        }


        //属性显示用的多语言本地化
        /// <summary>
        /// 将属性中 类型与索引转换为文本提示再返回
        /// </summary>
        public virtual string TranslateIDToShowName()
        {
            return string.Empty;
        }
        int _Quality;
        int _Modifier;
        int _Multifier;
        T _ID;
    }
}
