/*
 * Holds mount level-up data. DfnMountLevelUp wraps a list of DfnMountLevelUpInfo rows, each giving
 * a level, the experience for the next level, a speed and a list of DfnProperty values. Both
 * classes only load and expose data; nothing here looks a row up by level.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnMountLevelUpInfo : SheetDfn
    {
        private int mLevel;
        private int mLevelUpExp;
        private int mSpeed;
        private DfnProperty[] mProperties;
        public DfnMountLevelUpInfo()
        {
        }

        /// <summary>
        /// Three Int32 values, then the property list. Level is taken from the stream, and nothing
        /// here ties a row's array index to its Level.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref mLevel);
            SheetSerialCommon.SerialInt32(ref memStream, ref mLevelUpExp);
            SheetSerialCommon.SerialInt32(ref memStream, ref mSpeed);
            SheetSerialCommon.SerialList<DfnProperty>(ref memStream, ref mProperties);
        }

        public int Level
        {
            get
            {
                return mLevel;
            }
        }

        public int LevelUpExp
        {
            get
            {
                return mLevelUpExp;
            }
        }

        public int Speed
        {
            get
            {
                return mSpeed;
            }
        }

        public DfnProperty[] Properties
        {
            get
            {
                return mProperties;
            }
        }

    }
    public class DfnMountLevelUp : SheetDfn
    {
        private DfnMountLevelUpInfo[] mLevelUpInfoList;//骑乘等级属性表
        public DfnMountLevelUp()
        {
        }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnMountLevelUpInfo>(ref memStream, ref mLevelUpInfoList);
        }

        public DfnMountLevelUpInfo[] LevelUpInfoList
        {
            get 
            {
                return mLevelUpInfoList;
            }
        }
    }
}
