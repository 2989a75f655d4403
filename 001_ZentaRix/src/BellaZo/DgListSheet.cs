/*
 * Reads one dungeon list record in Serial and passes its name, level description, list description
 * and dungeon name array straight through read-only properties. Nothing is derived, cached or
 * checked, and Serial always reports success.
 */
namespace BellaZo
{
    public class DgListSheet : EntitySheet
    {
         DfnDGList m2Dglist = new DfnDGList();


        public DgListSheet()
        {
        }

        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            m2Dglist.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        public string ListName
        {
            get 
            {
                return m2Dglist.ListName;
            }
        }

        public string LevelDesc
        {
            get 
            {
                return m2Dglist.LevelDesc;
            }
        }

        public string []DungeonList
        {
            get 
            {
                return m2Dglist.DungeonList;
            }
        }

        public string ListDesc
        {
            get 
            {
                return m2Dglist.ListDesc;
            }
        }
    }
}
