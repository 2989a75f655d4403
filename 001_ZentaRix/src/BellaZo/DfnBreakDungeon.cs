/*
 * Wraps a single list of DfnBreakItem rows. Serial moves the array through SerialList, and
 * DungeonList returns that same array instance.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnBreakDungeon : SheetDfn
    {
        private DfnBreakItem[] _DungeonList;

        public DfnBreakDungeon()
        {

        }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnBreakItem>(ref memStream, ref _DungeonList);
        }

        public DfnBreakItem[] DungeonList
        {
            get { return _DungeonList; }
        }
    }
}
