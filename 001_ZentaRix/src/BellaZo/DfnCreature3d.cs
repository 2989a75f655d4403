/*
 * Holds a creature's 3D presentation settings read from sheet data: a scale, a list of ground
 * effects, effect keys for the normal, birth and destroy effects, display flags kept as integers,
 * and a name height. Serial fills every field from the stream in one fixed order, and the getters
 * expose the fields afterward. The string getters pass the stored key through
 * SheetSerialCommon.KeyToValue on every read rather than keeping the result.
 */
using ZenraLix;
using Common;

namespace BellaZo
{
    public class DfnCreature3d : SheetDfn
    {
        private double _Scale;
        private DfnCreature3dGroundFx[] _GroundFx;
        private string _Fx;
        /// <summary>
        /// Display settings are kept as int, not bool, and returned exactly as read, so callers
        /// decide what a nonzero value means.
        /// </summary>
        private int _DisplayInRadar;
        private int _DisplayName;
        private int _DisplayBar;
        private int _DisplayAlwaysNameOver;
        private int _ForceDisplayCreatureName;
        private double _NamePosZNormal;
        private string _BirthFx;
        private string _DestroyFx;

        /// <summary>
        /// Nothing is set here: fields keep their defaults (0, 0.0, null) until Serial runs, so any
        /// getter read before that returns those defaults.
        /// </summary>
        public DfnCreature3d()
        {
            ;
        }

        /// <summary>
        /// The order of calls is the record layout, and each call takes the next value from
        /// memStream. Inserting, removing or swapping a line shifts every later field; for example,
        /// swapping the two SerialDouble calls would put the name height into _Scale.
        /// </summary>
        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialDouble(ref memStream, ref _Scale);
            // The ground effect list sits between two scalars, so its length, as read by
            // SerialList, decides where _Fx starts.
            SheetSerialCommon.SerialList<DfnCreature3dGroundFx>(ref memStream, ref _GroundFx);
            SheetSerialCommon.SerialString(ref memStream, ref _Fx, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _DisplayInRadar);
            SheetSerialCommon.SerialInt32(ref memStream, ref _DisplayName);
            SheetSerialCommon.SerialInt32(ref memStream, ref _DisplayBar);
            SheetSerialCommon.SerialInt32(ref memStream, ref _DisplayAlwaysNameOver);
            SheetSerialCommon.SerialInt32(ref memStream, ref _ForceDisplayCreatureName);
            SheetSerialCommon.SerialDouble(ref memStream, ref _NamePosZNormal);
            SheetSerialCommon.SerialString(ref memStream, ref _BirthFx, true);
            SheetSerialCommon.SerialString(ref memStream, ref _DestroyFx, true);
        }

        public double Scale
        {
            get { return _Scale; }
        }

        public DfnCreature3dGroundFx[] GroundFx
        {
            get { return _GroundFx; }
        }

        public string Fx
        {
            get { return SheetSerialCommon.KeyToValue(_Fx); }
        }

        public int DisplayInRadar
        {
            get { return _DisplayInRadar; }
        }

        public int DisplayName
        {
            get { return _DisplayName; }
        }

        public int DisplayBar
        {
            get { return _DisplayBar; }
        }

        public int DisplayAlwaysNameOver
        {
            get { return _DisplayAlwaysNameOver; }
        }

        public int ForceDisplayCreatureName
        {
            get { return _ForceDisplayCreatureName; }
        }

        public double NamePosZNormal
        {
            get { return _NamePosZNormal; }
        }

        public string BirthFx
        {
            get { return SheetSerialCommon.KeyToValue(_BirthFx); }
        }

        public string DestroyFx
        {
            get { return SheetSerialCommon.KeyToValue(_DestroyFx); }
        }

    }
}
