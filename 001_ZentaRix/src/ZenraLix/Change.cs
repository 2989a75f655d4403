/*
 * Defines the value records the property decoder queues for each entity update. Change carries the
 * slot, property code, game cycle and optional extras. Its Reset overloads overwrite only the
 * fields they name, so string, position and new-entity data from earlier use stay in place.
 */
namespace ZenraLix
{
    public struct TNewEntityInfo
    {
        public uint DataSetIndex;
        public uint Alias;

        public void reset()
        {
            DataSetIndex = 0xFFFFF;
            Alias = 0;
        }
    }

    public struct Change
    {
        public uint SheetId;
        public byte ShortId;
        public byte Property;
        public uint GameCycle;
        public string mStrValue;
        public TPositionInfo PositionInfo;
        public TNewEntityInfo NewEntityInfo;

        public void Reset()
        {
            SheetId = 0;
            ShortId = 0;
            Property = 255;
            GameCycle = 0;
        }

        public void Reset(byte id, byte prop, uint gc)
        {
            SheetId = 0;
            ShortId = id;
            Property = prop;
            GameCycle = gc;
        }

        public void Reset(byte id, byte prop, uint gc, string strValue)
        {
            SheetId = 0;
            ShortId = id;
            Property = prop;
            GameCycle = gc;
            mStrValue = strValue;
        }

        /// <summary>
        /// This is the only overload that sets SheetId; every other Reset zeroes it.
        /// </summary>
        public void Reset(uint sheet, byte id, byte prop, uint gc)
        {
            SheetId = sheet;
            ShortId = id;
            Property = prop;
            GameCycle = gc;
        }
    }
}
