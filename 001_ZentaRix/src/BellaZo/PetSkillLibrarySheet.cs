/*
 * Reads one pet skill library record from a MemStream and then calls AfterSerial; SkillItem
 * returns the record's array itself, not a copy.
 */
using ZenraLix;

namespace BellaZo
{
    public class PetSkillLibrarySheet : EntitySheet
    {
        DfnPetSkillLibrary m2Pet = new DfnPetSkillLibrary();

        public override bool Serial(ref MemStream memStream)
        {
            m2Pet.Serial(ref memStream);

            AfterSerial();

            return true;
        }

        public DfnPetSkillLibraryItem[] SkillItem
        {
            get 
            {
                return null == m2Pet ? null : m2Pet.SkillItem;
            }
        }
    }
}
