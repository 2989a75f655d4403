/*
 * Describes one activity row. Serial moves every value through SheetSerialCommon in one fixed
 * sequence. Callers then read numbers and nested objects straight from public fields, and read
 * text through properties. Those properties pass the stored private string through
 * SheetSerialCommon.KeyToValue on every read, so the raw key is kept and the lookup is repeated
 * each time. Nested values go through SerialDfn and SerialList with their Dfn types, each of which
 * defines a Serial of its own.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnActivity : SheetDfn
    {
        /// <summary>
        /// Private strings hold the raw stored values; the matching public properties below convert
        /// them with KeyToValue.
        /// </summary>
        private string _Name;
        private string _Description;
        private string _Atlas;
        private string _Icon;
        /// <summary>
        /// Public fields are read and written directly. Serial writes into them by reference, so
        /// their declaration order here does not matter; only the call order in Serial does.
        /// </summary>
        public int OpenLevel;
        public int Energy;
        private string _Key;
        private string _Rewards;
        public DfnRecord Record;
        public DfnTime StartTime;
        public DfnTime EndTime;
        public int ActivityType;
        public int[] CostList;
        public int SortWeight;
        public int ActivityTypeEx;
        public DfnExpActivity ExpActivity;
        public uint ShowTab;
        public int ConsumeType;
        public int Id;
        public DfnCost[] CostListEx;
        public uint ShowSeekDgTab;
        private string _BackgroundPic;
        private string _MainRewardDes;
        public int Activity;
        public int RecommendPower;
        public int ClearanceExp;
        public DfnCost[] OpenCostList;
        private string _OpenTime;
        private string _OpenUIArgs;
        public int BattleShowType;
        private string _OpenWeekDay;
        public int IsCanSpan;


        public DfnActivity()
        { 

        }

        /// <summary>
        /// The call order is the stream layout, and it differs from the declaration order:
        /// ActivityType comes before Record, and _OpenWeekDay sits right after CostList. Adding,
        /// removing or moving a call shifts every field after it, so any change here has to match
        /// the layout of the stream being read.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _Name, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Description, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Atlas, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Icon, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref OpenLevel);
            SheetSerialCommon.SerialInt32(ref memStream, ref Energy);
            SheetSerialCommon.SerialString(ref memStream, ref _Key, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Rewards, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref ActivityType);
            SheetSerialCommon.SerialDfn<DfnRecord>(ref memStream, ref Record);
            SheetSerialCommon.SerialDfn<DfnTime>(ref memStream, ref StartTime);
            SheetSerialCommon.SerialDfn<DfnTime>(ref memStream, ref EndTime);
            // CostList is a plain int array, while CostListEx and OpenCostList carry DfnCost rows,
            // each with an item key and a count.
            SheetSerialCommon.SerialList(ref memStream, ref CostList);
            SheetSerialCommon.SerialString(ref memStream, ref _OpenWeekDay, true);

            SheetSerialCommon.SerialInt32(ref memStream, ref SortWeight);
            SheetSerialCommon.SerialInt32(ref memStream, ref ActivityTypeEx);
            // ExpActivity holds a single double, Factor, which its own Serial moves.
            SheetSerialCommon.SerialDfn<DfnExpActivity>(ref memStream, ref ExpActivity);
            SheetSerialCommon.SerialUInt32(ref memStream, ref ShowTab);
            SheetSerialCommon.SerialInt32(ref memStream, ref ConsumeType);
            SheetSerialCommon.SerialInt32(ref memStream, ref Id);
            SheetSerialCommon.SerialList<DfnCost>(ref memStream, ref CostListEx);
            SheetSerialCommon.SerialUInt32(ref memStream, ref ShowSeekDgTab);
            SheetSerialCommon.SerialString(ref memStream, ref _BackgroundPic, true);
            SheetSerialCommon.SerialString(ref memStream, ref _MainRewardDes, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref Activity);
            SheetSerialCommon.SerialInt32(ref memStream, ref RecommendPower);
            SheetSerialCommon.SerialInt32(ref memStream, ref ClearanceExp);
            SheetSerialCommon.SerialList<DfnCost>(ref memStream, ref OpenCostList);
            SheetSerialCommon.SerialString(ref memStream, ref _OpenTime, true);
            SheetSerialCommon.SerialString(ref memStream, ref _OpenUIArgs, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref BattleShowType);
            // IsCanSpan is the last value in the sequence, so a new call belongs after it only
            // where the stream places the new value at its end.
            SheetSerialCommon.SerialInt32(ref memStream, ref IsCanSpan);
            
        }

        /// <summary>
        /// Each text property below calls KeyToValue on the stored string at every read and caches
        /// nothing.
        /// </summary>
        public string Name
        {
            get { return SheetSerialCommon.KeyToValue(_Name); }
        }

        public string Description
        {
            get { return SheetSerialCommon.KeyToValue(_Description); }
        }

        public string OpenWeekDay
        {
            get { return SheetSerialCommon.KeyToValue(_OpenWeekDay); }
        }

        public string OpenUIArgs
        {
            get { return SheetSerialCommon.KeyToValue(_OpenUIArgs); }
        }

        public string OpenTime
        {
            get { return SheetSerialCommon.KeyToValue(_OpenTime); }
        }

        public string MainRewardDes
        {
            get { return SheetSerialCommon.KeyToValue(_MainRewardDes); }
        }

        public string BackgroundPic
        {
            get { return SheetSerialCommon.KeyToValue(_BackgroundPic); }
        }

        public string Rewards 
        {
            get { return SheetSerialCommon.KeyToValue(_Rewards); }
        }



        public string Key
        {
            get { return SheetSerialCommon.KeyToValue(_Key); }
        }

        public string Atlas
        {
            get { return SheetSerialCommon.KeyToValue(_Atlas); }
        }

        public string Icon
        {
            get { return SheetSerialCommon.KeyToValue(_Icon); }
        }
    }
}
