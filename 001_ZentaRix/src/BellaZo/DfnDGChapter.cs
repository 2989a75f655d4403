/*
 * Describes one chapter row. Serial moves a name, a type, level text, two string lists and a
 * numeric id in that fixed order. The name and level text are resolved through KeyToValue when
 * read. The label arrays and numbers are returned as stored, and the arrays are the same instances
 * this row holds.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnDGChapter : SheetDfn
    {
        private string _ChapterName;
        private uint _ChapterType;
        private string _LevelDesc;
        private string[] _LabelList;
        private string[] _SeekLabelList;
        private int _ChapterId;

        public DfnDGChapter()
        {

        }

        /// <summary>
        /// Changing the order of these six calls changes which stream value lands in which field;
        /// for example, swapping the two SerialList calls would exchange LabelList and
        /// SeekLabelList.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _ChapterName, true);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _ChapterType);
            SheetSerialCommon.SerialString(ref memStream, ref _LevelDesc, true);
            SheetSerialCommon.SerialList(ref memStream, ref _LabelList);
            SheetSerialCommon.SerialList(ref memStream, ref _SeekLabelList);
            SheetSerialCommon.SerialInt32(ref memStream, ref _ChapterId);
        }

        public string ChapterName
        {
            get { return SheetSerialCommon.KeyToValue(_ChapterName); }
        }

        public uint ChapterType 
        {
            get { return _ChapterType; }
        }

        public string LevelDesc
        {
            get { return SheetSerialCommon.KeyToValue(_LevelDesc); }
        }

        /// <summary>
        /// LabelList and SeekLabelList return their strings as stored, with no KeyToValue
        /// conversion of the elements.
        /// </summary>
        public string[] LabelList
        {
            get { return _LabelList; }
        }

        public string[] SeekLabelList
        {
            get { return _SeekLabelList; }
        }

        public int ChapterId
        {
            get { return _ChapterId; }
        }

    }
}
