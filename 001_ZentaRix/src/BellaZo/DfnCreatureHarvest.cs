/*
 * Reads two integers from the stream, the mission-harvestable value and then the harvest time, and
 * returns them unchanged through read-only getters. The order of the two calls is the record
 * layout.
 */
using ZenraLix;
using Common;

namespace BellaZo
{
    public class DfnCreatureHarvest : SheetDfn
    {
        private int _MissionHarvestable;
        private int _HarvestTime;

        public DfnCreatureHarvest()
        {
            ;
        }

        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _MissionHarvestable);
            SheetSerialCommon.SerialInt32(ref memStream, ref _HarvestTime);
        }

        public int MissionHarverstable
        {
            get { return _MissionHarvestable; }
        }

        public int HarvestTime
        {
            get { return _HarvestTime; }
        }

    }
}
