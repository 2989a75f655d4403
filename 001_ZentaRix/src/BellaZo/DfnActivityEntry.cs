/*
 * Describes one activity entry row. Serial moves strings, numbers, nested weekday and time
 * definitions, liveness bands, reward multipliers and a cost item through SheetSerialCommon in one
 * fixed sequence, and the properties expose them read-only. Text properties resolve through
 * KeyToValue, and flag properties turn the stored string into a bool with Convert.ToBoolean.
 * Arrays and nested objects are returned as the same instances, so a caller that changes them
 * changes this row.
 */
using System;
using ZenraLix;

namespace BellaZo
{
    public class DfnActivityEntry : SheetDfn
    {
        private string _Name;
        private string _Description;
        private string _Atlas;
        private string _Icon;
        /// <summary>
        /// _Reward is a plain string array, and Reward returns it without any KeyToValue conversion
        /// of its elements.
        /// </summary>
        private string[] _Reward;
        private string _JoinParam;
        private uint _ActForm;
        private DfnActiveTime[] _ActiveOpenTime;
        private DfnOpenWeekDay _OpenWeedDay;
        private string _TagAtlas;
        private string _TagName;
        /// <summary>
        /// The _Is... strings and _ShowFinish hold flag text, which their bool properties convert
        /// again on every read.
        /// </summary>
        private string _IsShowMulti;
        private string _IsEscapeDone;
        private uint _EscapePlate;
        private string _IsStatePush;
        private uint _ID;
        private uint _SortWeight;
        private int _CounterType;
        private string _CounterParam;
        private DfnActiveLiveness[] _ActiveLivenessArray;
        private DfnMulAward[] _MulAwardArray;
        private uint _AwardAccumulation;
        private string _ShowFinish;
        private string _AwardName;
        private DfnMountCostItem _CostItem;
        private int _OpenLevel;
        private string _TipIcon;
        private uint _BtnNum;
        private string _IsFreshTime;
        public DfnActivityEntry()
        { }

        /// <summary>
        /// The layout order departs from the declarations: _IsEscapeDone, _EscapePlate and
        /// _IsStatePush come before _IsShowMulti. Each call takes the next value in the stream, so
        /// moving one shifts all that follow it.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        { 
            SheetSerialCommon.SerialString(ref memStream, ref _Name, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Description, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Atlas, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Icon, true);
            SheetSerialCommon.SerialList(ref memStream, ref _Reward);
            SheetSerialCommon.SerialString(ref memStream, ref _JoinParam, true);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _ActForm);
            SheetSerialCommon.SerialList<DfnActiveTime>(ref memStream, ref _ActiveOpenTime);
            SheetSerialCommon.SerialDfn<DfnOpenWeekDay>(ref memStream, ref _OpenWeedDay);
            SheetSerialCommon.SerialString(ref memStream, ref _TagAtlas, true);
            SheetSerialCommon.SerialString(ref memStream, ref _TagName, true);

            SheetSerialCommon.SerialString(ref memStream, ref _IsEscapeDone, true);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _EscapePlate);
            SheetSerialCommon.SerialString(ref memStream, ref _IsStatePush, true);
            SheetSerialCommon.SerialString(ref memStream, ref _IsShowMulti, true);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _ID);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _SortWeight);

            SheetSerialCommon.SerialInt32(ref memStream, ref _CounterType);
            SheetSerialCommon.SerialString(ref memStream, ref _CounterParam, true);
            // Each DfnActiveLiveness element carries a start and end level with two liveness
            // values. Each DfnMulAward carries a multiplier with its own weekday definition and
            // time pairs.
            SheetSerialCommon.SerialList<DfnActiveLiveness>(ref memStream, ref _ActiveLivenessArray);
            SheetSerialCommon.SerialList<DfnMulAward>(ref memStream, ref _MulAwardArray);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _AwardAccumulation);
            SheetSerialCommon.SerialString(ref memStream, ref _ShowFinish, true);

            SheetSerialCommon.SerialString(ref memStream, ref _AwardName, true);
            SheetSerialCommon.SerialDfn<DfnMountCostItem>(ref memStream, ref _CostItem);
            SheetSerialCommon.SerialInt32(ref memStream, ref _OpenLevel);
            SheetSerialCommon.SerialString(ref memStream, ref _TipIcon, true);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _BtnNum);
            SheetSerialCommon.SerialString(ref memStream, ref _IsFreshTime, true);
        }

        public string Name
        {
            get { return SheetSerialCommon.KeyToValue(_Name); }
        }

        public string Description
        {
            get { return SheetSerialCommon.KeyToValue(_Description); }
        }

        public string[] Reward
        {
            get { return _Reward; }
        }

        /// <summary>
        /// Exposes _OpenWeedDay under the name OpenWeekDay, returning the same DfnOpenWeekDay
        /// instance that Serial set.
        /// </summary>
        public DfnOpenWeekDay OpenWeekDay
        {
            get { return _OpenWeedDay; }
        }

        /// <summary>
        /// OpenTime returns the _ActiveOpenTime array of start and end time string pairs.
        /// </summary>
        public DfnActiveTime[] OpenTime
        {
            get { return _ActiveOpenTime; }
        }

        public DfnActiveLiveness[] ActiveLivenessArray
        {
            get { return _ActiveLivenessArray; }
        }

        public DfnMulAward[] MulAwardArray
        {
            get { return _MulAwardArray; }
        }

        public string Atlas
        {
            get { return SheetSerialCommon.KeyToValue(_Atlas); }
        }

        public string Icon
        {
            get { return SheetSerialCommon.KeyToValue(_Icon); }
        }

        public string JoinParam
        {
            get { return SheetSerialCommon.KeyToValue(_JoinParam); }
        }

        public string TagAtlas
        {
            get { return SheetSerialCommon.KeyToValue(_TagAtlas); }
        }

        public string TagName
        {
            get { return SheetSerialCommon.KeyToValue(_TagName); }
        }

        /// <summary>
        /// Convert.ToBoolean on a string returns false for null. It accepts "True" or "False" in
        /// any letter case, with surrounding spaces ignored. It throws FormatException for any
        /// other text, including an empty string. So an unexpected flag value fails when the
        /// property is read, not during Serial, and the same holds for each flag property below.
        /// </summary>
        public bool IsShowMulti
        {
            get { return Convert.ToBoolean(_IsShowMulti); }
        }

        public bool IsStatePush
        {
            get { return Convert.ToBoolean(_IsStatePush); }
        }

        public bool IsEscapeDone
        {
            get { return Convert.ToBoolean(_IsEscapeDone); }
        }

        public bool IsShowFinish
        {
            get { return Convert.ToBoolean(_ShowFinish); }
        }

        public bool IsFreshTime
        {
            get { return Convert.ToBoolean(_IsFreshTime); }
        }

        // 排序权重
        public uint SortWeight 
        {
            get { return _SortWeight; }
        }

        public uint ID
        {
            get { return _ID; }
        }

        public int CounterType
        {
            get { return _CounterType; }
        }

        /// <summary>
        /// CounterParam, AwardName and TipIcon return the stored string directly, without the
        /// KeyToValue lookup that Name or Atlas use.
        /// </summary>
        public string CounterParam
        {
            get { return _CounterParam; }
        }

        public uint EscapePlate
        {
            get { return _EscapePlate; }
        }

        public uint ActForm
        {
            get { return _ActForm; }
        }

        public string AwardName
        {
            get { return _AwardName; }
        }

        public int OpenLevel
        {
            get { return _OpenLevel; }
        }

        public string TipIcon
        {
            get { return _TipIcon; }
        }

        /// <summary>
        /// CostItem is the DfnMountCostItem handled by SerialDfn in Serial; it is returned as the
        /// same instance, not a copy.
        /// </summary>
        public DfnMountCostItem CostItem
        {
            get { return _CostItem; }
        }

        public uint BtnNum
        {
            get { return _BtnNum; }
        }
    }
}
