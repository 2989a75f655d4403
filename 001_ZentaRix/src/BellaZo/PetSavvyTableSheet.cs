/*
 * Reads one pet savvy table record from a MemStream and then calls AfterSerial; Table returns the
 * record's List array itself, not a copy.
 */
using ZenraLix;

namespace BellaZo
{
    public class PetSavvyTableSheet : EntitySheet
    {
        DfnPetSavvyTable m2PetSavvyTable = new DfnPetSavvyTable();

        public override bool Serial(ref MemStream memStream)
        {
            m2PetSavvyTable.Serial(ref memStream);

            AfterSerial();

            return true;
        }

        public DfnPetSavvyItem[] Table
        {
            get
            {
                return m2PetSavvyTable.List;
            }
        }
    }
}
