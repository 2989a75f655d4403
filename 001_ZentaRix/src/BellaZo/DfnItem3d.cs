/*
 * Describes an item's 3D look with two classes. DfnItem3dFx holds trail, advantage and attack
 * effect settings, an offset and a rotation vector, an impact delay and a list of static effects.
 * DfnItem3d wraps one DfnItem3dFx together with two string settings. DfnItem3d.Serial reads the
 * nested DfnItem3dFx first through SerialDfn and then its two strings, so in the stream the nested
 * record comes before those strings.
 */
using ZenraLix;
using Common;

namespace BellaZo
{
    public class DfnItem3dFx : SheetDfn
    {
        private string _Trail;
        private double _TrailMinSliceTime;
        private double _TrailMaxSliceTime;
        private string _AdvantageFx;
        private string _AttackFx;
        private DfnVector _AttackFxOffset;
        private DfnVector _AttackFxRot;
        private double _ImpackFxDelay;
        private DfnItem3DFxStatic[] _StaticFxs;

        public DfnItem3dFx()
        {
            ;
        }

        /// <summary>
        /// Strings, doubles, two vectors and a list are interleaved here, and this order is the
        /// layout. The two vectors must stay between _AttackFx and _ImpackFxDelay.
        /// </summary>
        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _Trail, true);
            // The minimum and maximum slice times are read as separate doubles; nothing here
            // checks that the minimum is not above the maximum.
            SheetSerialCommon.SerialDouble(ref memStream, ref _TrailMinSliceTime);
            SheetSerialCommon.SerialDouble(ref memStream, ref _TrailMaxSliceTime);
            SheetSerialCommon.SerialString(ref memStream, ref _AdvantageFx, true);
            SheetSerialCommon.SerialString(ref memStream, ref _AttackFx, true);
            SheetSerialCommon.SerialDfn<DfnVector>(ref memStream, ref _AttackFxOffset);
            SheetSerialCommon.SerialDfn<DfnVector>(ref memStream, ref _AttackFxRot);
            SheetSerialCommon.SerialDouble(ref memStream, ref _ImpackFxDelay);
            SheetSerialCommon.SerialList<DfnItem3DFxStatic>(ref memStream, ref _StaticFxs);
        }

        /// <summary>
        /// The raw key stays in the field, and KeyToValue runs on every get.
        /// </summary>
        public string Trail
        {
            get { return SheetSerialCommon.KeyToValue(_Trail); }
        }

        public double TrailMinSliceTime
        {
            get { return _TrailMinSliceTime; }
        }

        public double TrailMaxSliceTime
        {
            get { return _TrailMaxSliceTime; }
        }

        public string AdvantageFx
        {
            get { return SheetSerialCommon.KeyToValue(_AdvantageFx); }
        }

        public string AttackFx
        {
            get { return SheetSerialCommon.KeyToValue(_AttackFx); }
        }

        /// <summary>
        /// Returns the DfnVector object read by SerialDfn. It is null if Serial has not run.
        /// </summary>
        public DfnVector AttackFxOffset
        {
            get { return _AttackFxOffset; }
        }

        public DfnVector AttackFxRot
        {
            get { return _AttackFxRot; }
        }

        public double ImpackFxDelay
        {
            get { return _ImpackFxDelay; }
        }

        public DfnItem3DFxStatic[] StaticFxs
        {
            get { return _StaticFxs; }
        }

    }

    public class DfnItem3d : SheetDfn
    {
        private DfnItem3dFx _Fx;
        /// <summary>
        /// Both of these are strings, not bools. Their getters return KeyToValue of the raw text,
        /// so callers compare text values.
        /// </summary>
        private string _HasFx;
        private string _NeverHideWhenEquip;

        public DfnItem3d()
        {
            ;
        }

        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            // The nested effect record is read before the two strings; moving it after them would
            // change the layout.
            SheetSerialCommon.SerialDfn<DfnItem3dFx>(ref memStream, ref _Fx);
            SheetSerialCommon.SerialString(ref memStream, ref _HasFx, true);
            SheetSerialCommon.SerialString(ref memStream, ref _NeverHideWhenEquip, true);
        }

        public DfnItem3dFx Fx
        {
            get { return _Fx; }
        }

        public string HasFx
        {
            get { return SheetSerialCommon.KeyToValue(_HasFx); }
        }

        public string NeverHideWhenEquip
        {
            get { return SheetSerialCommon.KeyToValue(_NeverHideWhenEquip); }
        }

    }
}
