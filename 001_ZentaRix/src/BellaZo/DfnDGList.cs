/*
 * Describes a named group of dungeon entries. Serial moves three text keys and a string array in
 * that order. The properties resolve the three keys through KeyToValue at read time, while
 * DungeonList is returned as the stored array.
 */
using ZenraLix;
namespace BellaZo
{
    public class DfnDGList : SheetDfn
    {
        private string _ListName;
        private string _ListDesc;
        private string _LevelDesc;
        private string[] _DungeonList;


        public DfnDGList()
        {

        }
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _ListName, true);
            SheetSerialCommon.SerialString(ref memStream, ref _ListDesc, true);
            SheetSerialCommon.SerialString(ref memStream, ref _LevelDesc, true);
            // The dungeon list holds plain strings; no KeyToValue conversion is applied to its
            // elements.
            SheetSerialCommon.SerialList(ref memStream, ref _DungeonList);
        }

        public string ListName
        {
            get { return SheetSerialCommon.KeyToValue(_ListName); }
        }

        public string ListDesc
        {
            get { return SheetSerialCommon.KeyToValue(_ListDesc); }
        }

        public string LevelDesc
        {
            get { return SheetSerialCommon.KeyToValue(_LevelDesc); }
        }

        public string[] DungeonList
        {
            get { return _DungeonList; }
        }
    }
}
