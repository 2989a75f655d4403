/*
 * Describes one region map row. Serial moves a name, a type, level text, two string lists, an id,
 * an array of DfnDungeonChest and one more DfnDungeonChest, in that order. The name and level text
 * are resolved through KeyToValue on read. The lists, id, chest array and region chest are
 * returned as stored, and the arrays and objects are the same instances this row holds.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnRegionMap : SheetDfn
    {
        private string _RegionMapName;
        private uint _RegionMapType;
        private string _RegionMapLevelDesc;
        private string[] _SubList;
        private string[] _SeekSubList;
        private int _RegionMapId;
        private DfnDungeonChest[] _ChestList;
        private DfnDungeonChest _RegionChest; 

        public DfnRegionMap()
        {

        }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _RegionMapName, true);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _RegionMapType);
            SheetSerialCommon.SerialString(ref memStream, ref _RegionMapLevelDesc      , true);
            SheetSerialCommon.SerialList(ref memStream, ref _SubList);
            SheetSerialCommon.SerialList(ref memStream, ref _SeekSubList);
            SheetSerialCommon.SerialInt32(ref memStream, ref _RegionMapId);
            // _ChestList is an array and _RegionChest a single instance of the same type, read
            // through SerialList and SerialDfn respectively; swapping these two calls would change
            // how the stream is read.
            SheetSerialCommon.SerialList<DfnDungeonChest>(ref memStream, ref _ChestList);
            SheetSerialCommon.SerialDfn<DfnDungeonChest>(ref memStream, ref _RegionChest);

        }

        public string RegionMapName
        {
            get { return SheetSerialCommon.KeyToValue(_RegionMapName); }
        }

        public uint RegionMapType 
        {
            get { return _RegionMapType; }
        }

        public string RegionMapLevelDesc
        {
            get { return SheetSerialCommon.KeyToValue(_RegionMapLevelDesc); }
        }

        public string[] SubList
        {
            get { return _SubList; }
        }

        public string[] SeekSubList
        {
            get { return _SeekSubList; }
        }

        public int RegionMapId
        {
            get { return _RegionMapId; }
        }

        public DfnDungeonChest[] ChestList 
        {
            get { return _ChestList; }
        }

        public DfnDungeonChest RegionChest
        {
            get { return _RegionChest; }
        }

    }
}
