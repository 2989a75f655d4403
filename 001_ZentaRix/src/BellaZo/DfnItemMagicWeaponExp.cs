/*
 * Reads three integers, the swallow experience, the swallow cost and a pet star level, in that
 * fixed order, and exposes them unchanged through read-only getters.
 */
using ZenraLix;
using Common;

namespace BellaZo
{
    public class DfnItemMagicWeaponExp : SheetDfn
    {
        private int _SwallowExp;
        private int _SwallowCost;
        private int _CallPetStarLevel;

        public DfnItemMagicWeaponExp()
        {
            ;
        }

        /// <summary>
        /// All three values are Int32, so swapping any two calls would exchange their values with
        /// no type mismatch to show it.
        /// </summary>
        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _SwallowExp);
            SheetSerialCommon.SerialInt32(ref memStream, ref _SwallowCost);
            SheetSerialCommon.SerialInt32(ref memStream, ref _CallPetStarLevel);
        }

        public int SwallowExp
        {
            get { return _SwallowExp; }
        }

        public int SwallowCost
        {
            get { return _SwallowCost; }
        }

        public int CallPetStarLevel
        {
            get { return _CallPetStarLevel; }
        }

    }
}
