/*
 * Wraps a mount level-up definition read from a memory stream and exposes its level-up entry
 * array. BuildSheet adds no indexing, so the array comes straight from the definition.
 */
using System.Security.Cryptography;

using T3GameClient;
using ZenraLix;

namespace BellaZo
{
    public class MountLevelUpSheet : EntitySheet
    {
        DfnMountLevelUp m2MountLevelUp = new DfnMountLevelUp();

        public MountLevelUpSheet()
        {
        }

        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            m2MountLevelUp.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        public DfnMountLevelUpInfo[] LevelUpInfoList
        {
            get
            {
                return m2MountLevelUp.LevelUpInfoList;
            }
        }

        protected override bool BuildSheet()
        {
            return true;
        }
    }
}
