/*
 * Describes a list of dungeon entries with difficulties, together with one DfnCounter. Serial
 * moves the list name, its description, a DfnDgWithDifficulty array and the counter, in that
 * order. The two text keys resolve through KeyToValue when read.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnDGShareTime : SheetDfn
    {
        private string _ListName;
        private string _ListDesc;
        private DfnDgWithDifficulty[] _DungeonList;
        private DfnCounter _Counter;

        public DfnDGShareTime()
        {

        }
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _ListName, true);
            SheetSerialCommon.SerialString(ref memStream, ref _ListDesc, true);
            SheetSerialCommon.SerialList<DfnDgWithDifficulty>(ref memStream, ref _DungeonList);
            SheetSerialCommon.SerialDfn<DfnCounter>(ref memStream, ref _Counter);
        }

        public string ListName
        {
            get { return SheetSerialCommon.KeyToValue(_ListName); }
        }

        public string ListDesc
        {
            get { return SheetSerialCommon.KeyToValue(_ListDesc); }
        }

        /// <summary>
        /// Counter and DungeonList return the nested objects themselves, so changes made through
        /// them alter this row as well.
        /// </summary>
        public DfnCounter Counter 
        {
            get { return _Counter; }
        }

        public DfnDgWithDifficulty[] DungeonList
        {
            get { return _DungeonList; }
        }
    }
}
