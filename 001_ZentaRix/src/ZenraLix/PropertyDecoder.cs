namespace ZenraLix
{
    /// <summary>
    /// Keeps, for each entity slot, whether an entity is in it, its sheet id and the association
    /// bits of the last record, and turns the 16-bit coordinates the server sends into absolute
    /// ones. A 16-bit coordinate is the absolute one (in millimetres) shifted right by 4, so it
    /// covers 16 mm steps; it is read relative to the reference position, which gives the right
    /// value within about 524 m of it.
    /// </summary>
    public class PropertyDecoder
    {
        private const int POS_SHIFT = 4;

        private struct TEntityEntry
        {
            public bool Used;
            public uint SheetId;
            public ushort AssociationBits;
        }

        private TEntityEntry[] _Entities = new TEntityEntry[0];

        private int _RefPosX;
        private int _RefPosY;
        private int _RefPosZ;
        private ushort _RefBitsX;
        private ushort _RefBitsY;
        private ushort _RefBitsZ;

        public void Init(int maxNbEntities)
        {
            _Entities = new TEntityEntry[maxNbEntities];
        }

        /// <summary>
        /// The reference position, in metres.
        /// </summary>
        public void SetReferencePosition(float x, float y, float z)
        {
            _RefPosX = (int)(x * 1000.0f);
            _RefPosY = (int)(y * 1000.0f);
            _RefPosZ = (int)(z * 1000.0f);
            _RefBitsX = (ushort)(_RefPosX >> POS_SHIFT);
            _RefBitsY = (ushort)(_RefPosY >> POS_SHIFT);
            _RefBitsZ = (ushort)(_RefPosZ >> POS_SHIFT);
        }

        public ushort GetAssociationBits(byte slot)
        {
            return _Entities[slot].AssociationBits;
        }

        public void SetAssociationBits(byte slot, ushort associationBits)
        {
            _Entities[slot].AssociationBits = associationBits;
        }

        public bool IsUsed(byte slot)
        {
            return _Entities[slot].Used;
        }

        public void AddEntity(byte slot, uint sheetId)
        {
            _Entities[slot].Used = true;
            _Entities[slot].SheetId = sheetId;
        }

        /// <summary>
        /// Frees the slot; its association bits stay, as they belong to the record that reassigned
        /// it.
        /// </summary>
        public void RemoveEntity(byte slot)
        {
            _Entities[slot].Used = false;
            _Entities[slot].SheetId = 0;
        }

        /// <summary>
        /// Decodes the absolute position of a received position action.
        /// </summary>
        public void Receive(int receivedNumber, ActionPosition action)
        {
            DecodePossition(ref action.Position[0], ref action.Position[1], ref action.Position[2],
                action.Position16[0], action.Position16[1], action.Position16[2]);
        }

        public void DecodeAbsPos2D(ref int x, ref int y, ushort x16, ushort y16)
        {
            x = Decode(_RefPosX, _RefBitsX, x16);
            y = Decode(_RefPosY, _RefBitsY, y16);
        }

        public void DecodePossition(ref int x, ref int y, ref int z, ushort x16, ushort y16, ushort z16)
        {
            x = Decode(_RefPosX, _RefBitsX, x16);
            y = Decode(_RefPosY, _RefBitsY, y16);
            z = Decode(_RefPosZ, _RefBitsZ, z16);
        }

        /// <summary>
        /// The 16-bit difference to the reference, taken as signed, is the step count from the
        /// reference position.
        /// </summary>
        private static int Decode(int refPos, ushort refBits, ushort bits16)
        {
            return refPos + ((int)(short)(ushort)(bits16 - refBits) << POS_SHIFT);
        }

        public void Clear()
        {
            for (int i = 0; i < _Entities.Length; i++)
            {
                _Entities[i] = new TEntityEntry();
            }
        }
    }
}
