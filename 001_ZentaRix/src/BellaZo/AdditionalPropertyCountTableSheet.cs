/*
 * Holds one deserialized additional-property count table. Serial reads it and calls AfterSerial,
 * BuildSheet sets the sheet type, and GetTable returns the record's array, or null if the record
 * field is null.
 */
using ZenraLix;

namespace BellaZo
{
    public class AdditionalPropertyCountTableSheet : EntitySheet
    {
        DfnAddPropCountTable m2AddPropCountTable = new DfnAddPropCountTable();
        public override bool Serial(ref MemStream memStream)
        {
            m2AddPropCountTable.Serial(ref memStream);
            AfterSerial();
            return true;
        }
        protected override bool BuildSheet()
        {
            mSheetType = ESheetType.eST_ItemAdditionalPropertyCountTable;
            return true;
        }

        public DfnItemAddPropCount[] GetTable()
        {
            if (m2AddPropCountTable == null)
            {
                return null;
            }
            return m2AddPropCountTable.AddPropCountTable;
        }
    }
}
