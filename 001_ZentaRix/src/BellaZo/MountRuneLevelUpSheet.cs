/*
 * Wraps a rune level-up definition read from a memory stream. Serial fills it and calls
 * AfterSerial, and GetLevelUpInfoList returns its rune level-up entries.
 */
using System.Security.Cryptography;

using T3GameClient;
using ZenraLix;

namespace BellaZo
{
    public class MountRuneLevelUpSheet : EntitySheet
    {
        DfnRuneLevelUp m2MountLevelUp = new DfnRuneLevelUp();

        public MountRuneLevelUpSheet()
        {
        }

        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            m2MountLevelUp.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        protected override bool BuildSheet()
        {
            return true;
        }

        /// <summary>
        /// Returns the definition's RuneLevelUpInfo array, or null when the definition field is
        /// null.
        /// </summary>
        public DfnRuneLevelUpInfo[] GetLevelUpInfoList()
        {
            if (null != m2MountLevelUp)
            {
                return m2MountLevelUp.RuneLevelUpInfo;
            }

            return null;
        }
    }
}
