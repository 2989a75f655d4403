/*
 * Wraps a mount class-up definition read from a memory stream and exposes its class-up entries,
 * its rune slot entries, and its enchant lock and unlock cost arrays. Serial reads the definition
 * and then calls AfterSerial, and BuildSheet adds no indexing.
 */
using System.Security.Cryptography;

using T3GameClient;
using ZenraLix;

namespace BellaZo
{
    public class MountClassUpSheet : EntitySheet
    {
        DfnMountClassUp m2MountClassUp = new DfnMountClassUp();

        public MountClassUpSheet()
        {
        }

        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            m2MountClassUp.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        public DfnMountClassUpInfo[] ClassUpInfoList
        {
            get
            {
                return m2MountClassUp.ClassUpInfoList;
            }
        }

        public DfnRuneSlotInfo[] RuneSlotInfoList
        {
            get
            {
                // The rune slot list comes from the definition's DfnRuneSlotInfoArray member.
                return m2MountClassUp.DfnRuneSlotInfoArray; 
            }
        }

		public DfnCost[] EnchantLockCostArray
		{
			get
			{
				return m2MountClassUp.EnchantLockCostArray;
			}
		}

		public DfnCost[] EnchantUnLockCostArray
		{
			get
			{
				return m2MountClassUp.EnchantUnLockCostArray;
			}
		}

        protected override bool BuildSheet()
        {
            return true;
        }
    }
}
