/*
 * Holds a mount item's five attribute values (constitution, energy, strength, intelligence and
 * dexterity) and an experience value. All six are read as integers in that order and returned
 * unchanged.
 */
using ZenraLix;
using Common;

namespace BellaZo
{
    public class DfnItemMount : SheetDfn
    {
        private int _MountConstitution;
        private int _MountEnergy;
        private int _MountStrength;
        private int _MountIntelligence;
        private int _MountDexterity;
        private int _ItemMountExp;

        public DfnItemMount()
        {
            ;
        }

        /// <summary>
        /// Because all six fields share one type, the call order alone decides which stream value
        /// lands in which attribute. Reordering these lines would mislabel the stats without any
        /// type mismatch.
        /// </summary>
        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _MountConstitution);
            SheetSerialCommon.SerialInt32(ref memStream, ref _MountEnergy);
            SheetSerialCommon.SerialInt32(ref memStream, ref _MountStrength);
            SheetSerialCommon.SerialInt32(ref memStream, ref _MountIntelligence);
            SheetSerialCommon.SerialInt32(ref memStream, ref _MountDexterity);
            SheetSerialCommon.SerialInt32(ref memStream, ref _ItemMountExp);

        }

        public int MountConstitution
        {
            get { return _MountConstitution; }
        }

        public int MountEnergy
        {
            get { return _MountEnergy; }
        }

        public int MountStrength
        {
            get { return _MountStrength; }
        }

        public int MountIntelligence
        {
            get { return _MountIntelligence; }
        }

        public int MountDexterity
        {
            get { return _MountDexterity; }
        }

        public int ItemMountExp
        {
            get { return _ItemMountExp; }
        }

    }
}
