namespace ZenraLix
{
    /// <summary>
    /// Position of an entity as the server packs it: x, y and z in 16 bits each, relative to the
    /// client's reference position (see PropertyDecoder), then one bit telling whether the entity
    /// is indoors. Position holds the absolute coordinates once PropertyDecoder.Receive has
    /// decoded Position16.
    /// </summary>
    public class ActionPosition : Action
    {
        public ushort[] Position16 = new ushort[3];
        public int[] Position = new int[3];
        public bool Interior;

        public ActionPosition() : base(ACTION_POSITION_CODE) { }

        /// <summary>
        /// Three 16-bit coordinates and the interior bit.
        /// </summary>
        public override uint Size() { return 3 * 16 + 1; }

        public override void Pack(ref BitMemStream to)
        {
            to.Serial(ref Position16[0]);
            to.Serial(ref Position16[1]);
            to.Serial(ref Position16[2]);
            to.Serial(ref Interior);
        }

        public override void Unpack(ref BitMemStream from)
        {
            from.Serial(ref Position16[0]);
            from.Serial(ref Position16[1]);
            from.Serial(ref Position16[2]);
            from.Serial(ref Interior);
        }

        public override void Reset()
        {
            Position16[0] = Position16[1] = Position16[2] = 0;
            Position[0] = Position[1] = Position[2] = 0;
            Interior = false;
        }
    }
}
