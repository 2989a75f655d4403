/*
 * Reads a dungeon activity record from the stream in Serial and exposes its seek-list name, its
 * two description strings and its activity list as read-only properties. Each returns the record's
 * value as it stands; nothing is derived from the record or checked for null, and Serial always
 * returns true.
 */
namespace BellaZo
{
    public class DgActivitySheet : EntitySheet
    {
         DfnDGActivity m2Dgactivity = new DfnDGActivity();

        public DgActivitySheet()
        {
        }

        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            m2Dgactivity.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        public string SeekListName
        {
            get
            {
                return m2Dgactivity.SeekListName;
            }
        }

        public string SeekListDesc
        {
            get
            {
                return m2Dgactivity.SeekListDesc;
            }
        }

        public string SeekLevelDesc
        {
            get
            {
                return m2Dgactivity.SeekLevelDesc;
            }
        }

        public string [] ActivityList
        {
            get
            {
                return m2Dgactivity.ActivityList;
            }
        }
    }
}
