/*
 * Reads a dungeon chapter record from the stream and exposes its name, type, id, level description
 * and two label lists as read-only properties. Each property returns the record's value directly
 * with no caching or null handling, so values reflect the last Serial call. Serial returns true
 * regardless of what the read produced.
 */
namespace BellaZo
{
    public class DgChapterSheet : EntitySheet
    {
         DfnDGChapter m2Dgchapter = new DfnDGChapter();

        public DgChapterSheet()
        {
        }

        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            m2Dgchapter.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        public string ChapterName
        {
            get
            {
                return m2Dgchapter.ChapterName;
            }
        }

        public uint ChapterType
        {
            get
            {
                return m2Dgchapter.ChapterType;
            }
        }

        public string LevelDesc
        {
            get
            {
                return m2Dgchapter.LevelDesc;
            }
        }

        public string [] LabelList
        {
            get
            {
                return m2Dgchapter.LabelList;
            }
        }

        public string[] SeekLabelList
        {
            get
            {
                return m2Dgchapter.SeekLabelList;
            }
        }

        public int ChapterId
        {
            get
            {
                return m2Dgchapter.ChapterId;
            }
        }
    }
}
