/*
 * Reads a dungeon shared-time record in Serial and passes its list name, description, dungeons
 * with their difficulty entries and its counter straight through read-only properties. Nothing is
 * derived or checked, so a property hands back whatever the read left in the record. Serial always
 * returns true.
 */
namespace BellaZo
{
    public class DgShareTimeSheet : EntitySheet
    {
        DfnDGShareTime mDgShareTime = new DfnDGShareTime();


        public DgShareTimeSheet()
        {
        }

        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            mDgShareTime.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        public string ListName
        {
            get
            {
                return mDgShareTime.ListName;
            }
        }

        public DfnDgWithDifficulty[] DungeonList
        {
            get
            {
                return mDgShareTime.DungeonList;
            }
        }

        public string ListDesc
        {
            get
            {
                return mDgShareTime.ListDesc;
            }
        }

        public DfnCounter Counter
        {
            get 
            {
                return mDgShareTime.Counter;
            }
        }
    }
}
