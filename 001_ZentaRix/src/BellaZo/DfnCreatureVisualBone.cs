/*
 * Holds, for each named body part of a creature model, an array of DfnVector values read from
 * sheet data. Serial reads one list per part in a fixed order, from Head first to Tail last. Each
 * getter returns the stored array itself, so a caller that writes into it changes the shared
 * definition for every later reader.
 */
using ZenraLix;
using Common;

namespace BellaZo
{
    public class DfnCreatureVisualBone : SheetDfn
    {
        /// <summary>
        /// Each field holds whatever SerialList produced for that part. It stays null until Serial
        /// runs, and its length is whatever the sheet supplies, so callers should not assume a
        /// fixed count.
        /// </summary>
        private DfnVector[] _Head;
        private DfnVector[] _Chest;
        private DfnVector[] _LeftArm;
        private DfnVector[] _RightArm;
        private DfnVector[] _LeftHand;
        private DfnVector[] _RightHand;
        private DfnVector[] _RightLeg;
        private DfnVector[] _LeftFoot;
        private DfnVector[] _RightFoot;
        private DfnVector[] _LeftHorn;
        private DfnVector[] _RightHorn;
        private DfnVector[] _LeftEye;
        private DfnVector[] _RightEye;
        private DfnVector[] _Tail;

        public DfnCreatureVisualBone()
        {
            ;
        }

        /// <summary>
        /// The lists are read back to back with no other fields between them. An extra or missing
        /// call shifts every later part onto the wrong list, and the shared element type means no
        /// type mismatch would show it.
        /// </summary>
        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnVector>(ref memStream, ref _Head);
            SheetSerialCommon.SerialList<DfnVector>(ref memStream, ref _Chest);
            SheetSerialCommon.SerialList<DfnVector>(ref memStream, ref _LeftArm);
            SheetSerialCommon.SerialList<DfnVector>(ref memStream, ref _RightArm);
            SheetSerialCommon.SerialList<DfnVector>(ref memStream, ref _LeftHand);
            SheetSerialCommon.SerialList<DfnVector>(ref memStream, ref _RightHand);
            SheetSerialCommon.SerialList<DfnVector>(ref memStream, ref _RightLeg);
            SheetSerialCommon.SerialList<DfnVector>(ref memStream, ref _LeftFoot);
            SheetSerialCommon.SerialList<DfnVector>(ref memStream, ref _RightFoot);
            SheetSerialCommon.SerialList<DfnVector>(ref memStream, ref _LeftHorn);
            SheetSerialCommon.SerialList<DfnVector>(ref memStream, ref _RightHorn);
            SheetSerialCommon.SerialList<DfnVector>(ref memStream, ref _LeftEye);
            SheetSerialCommon.SerialList<DfnVector>(ref memStream, ref _RightEye);
            SheetSerialCommon.SerialList<DfnVector>(ref memStream, ref _Tail);
        }

        /// <summary>
        /// Returns the field's array reference, not a copy.
        /// </summary>
        public DfnVector[] Head
        {
            get { return _Head; }
        }

        public DfnVector[] Chest
        {
            get { return _Chest; }
        }

        public DfnVector[] LeftArm
        {
            get { return _LeftArm; }
        }

        public DfnVector[] RightArm
        {
            get { return _RightArm; }
        }

        public DfnVector[] LeftHand
        {
            get { return _LeftHand; }
        }

        public DfnVector[] RightHand
        {
            get { return _RightHand; }
        }

        public DfnVector[] RightLeg
        {
            get { return _RightLeg; }
        }

        public DfnVector[] LeftFoot
        {
            get { return _LeftFoot; }
        }

        public DfnVector[] RightFoot
        {
            get { return _RightFoot; }
        }

        public DfnVector[] LeftHorn
        {
            get { return _LeftHorn; }
        }

        public DfnVector[] RightHorn
        {
            get { return _RightHorn; }
        }

        public DfnVector[] LeftEye
        {
            get { return _LeftEye; }
        }

        public DfnVector[] RightEye
        {
            get { return _RightEye; }
        }

        public DfnVector[] Tail
        {
            get { return _Tail; }
        }

    }
}
