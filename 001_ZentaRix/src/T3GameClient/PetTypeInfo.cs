using System.Collections.Generic;

namespace T3GameClient
{
    /// <summary>
    /// One pet type of the pet config (a "MagicWeaponType" element): its id, its name and the
    /// names of the pet sheets that belong to it.
    /// </summary>
    public class PetTypeInfo
    {
        public string mTypeId = string.Empty;
        public string mTypeName = string.Empty;
        public List<string> mPetSheet = new List<string>();
    }
}
