/*
 * Holds the parameters of one hit: intensities, body part, hit type, damage type and side.
 */
namespace T3GameClient
{
    public struct CAttackInfo
    {
        public uint Intensity;             // 打击强度
        public uint PhysicalImpactIntensity;//  物理殴打强度；
        public BODY.TBodyPart Localisation;      // damage localisation
        public HITTYPE.THitType HitType;
        public DMGTYPE.EDamageType DamageType;
        public BODY.TSide Side;

        /// <summary>
        /// Zeroes both intensities and sets the enum fields to their undefined or default members.
        /// </summary>
        public void Reset()
        {
            Intensity = 0;
            PhysicalImpactIntensity = 0;
            Localisation = BODY.TBodyPart.NbBodyParts;
            HitType = HITTYPE.THitType.Undefined;
            DamageType = DMGTYPE.EDamageType.UNDEFINED;
            Side = BODY.TSide.Left;
        }
    }
}
