/*
 * Reads one child loot table record from the stream and exposes its rows. BuildSheet only tags the
 * sheet as loot-table data, and ChildLootTableRow hands back the record's row array as read.
 */
namespace BellaZo
{
    public class ChildLootTableSheet : EntitySheet
    {
         DfnChildLootTable mDfnChildLootTable = new DfnChildLootTable();

        public ChildLootTableSheet()
        {
        }

        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            mDfnChildLootTable.Serial(ref memStream);
            AfterSerial();
            return true;
        }


        protected override bool BuildSheet()
        {
            mSheetType = ESheetType.eST_LootTable;
            return true;
        }

        public DfnChildLootTableRow [] ChildLootTableRow
        {
            get 
            {
                return mDfnChildLootTable.ChildLootTableRows;
            }
        }


    }
}
