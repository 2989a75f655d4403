/*
 * Reads a break-dungeon definition from a stream and hands out its item array itself, so callers
 * share the sheet's array.
 */
namespace BellaZo
{
	public class BreakDungeonSheet : EntitySheet
	{
        private DfnBreakDungeon mBreakDungeon = new DfnBreakDungeon();

        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            mBreakDungeon.Serial(ref memStream);
            AfterSerial();
            return true;
        }

		public DfnBreakItem[] GetBreakItemList()
		{
			return this.mBreakDungeon.DungeonList;
		}
	}
}
