/*
 * Holds one price grade record: Serial fills it from a MemStream, BuildSheet only sets the sheet
 * type, and GetDfnPriceGrade returns the record object itself.
 */
using ZenraLix;
using UnityEngine;

namespace BellaZo
{
    public class PriceGradeTableSheet : EntitySheet
    {
        DfnPriceGrade m_DfnPriceGrade = new DfnPriceGrade();
        public PriceGradeTableSheet()
        {}
        public override bool Serial(ref MemStream memStream)
        {
            m_DfnPriceGrade.Serial(ref memStream);
            return true;
        }
        protected override bool BuildSheet()
        {
            mSheetType = ESheetType.eST_PriceGradeTable;
            return true;
        }
        public DfnPriceGrade GetDfnPriceGrade()
        {
            return m_DfnPriceGrade;
        }
    }
}
