/*
 * Holds an award name key and a retain percentage. Serial moves them in that order; AwardName
 * resolves the key through KeyToValue, and RemainTomorrowPercent is returned unchanged.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnActivityReward : SheetDfn
    {
        private string _AwardName;
        private uint _RemainTomorrowPercent;

        public DfnActivityReward()
        { }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _AwardName, true);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _RemainTomorrowPercent);
        }

        public string AwardName
        {
            get { return SheetSerialCommon.KeyToValue(_AwardName); }
        }

        // 保留至明日的百分比
        public uint RemainTomorrowPercent
        {
            get { return _RemainTomorrowPercent; }
        }
    }
}
