/*
 * Reads a DfnXpTable whose Exp entries are strings. In BuildSheet it parses them into a long
 * array, which the Exp property exposes.
 */
using ZenraLix;

namespace BellaZo
{
    public class XpTableSheet : EntitySheet
    {
        private long[] mExp;
        private DfnXpTable m2XpTable = new DfnXpTable();

        public XpTableSheet()
        {
        }

        /// <summary>
        /// Read sheet data from the stream.
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            m2XpTable.Serial(ref memStream);
            AfterSerial();

            return true;
        }

        /// <summary>
        /// Build categorized sheet information.
        /// </summary>
        protected override bool BuildSheet()
        {
            mSheetType = ESheetType.eST_XpTable;

            int expBound = 0;
            if (m2XpTable.Exp != null)
            {
                expBound = m2XpTable.Exp.Length;
            }
            
            // With no entries, mExp is not allocated and Exp keeps returning null.
            if (expBound > 0)
            {
                mExp = new long[expBound];
                
                for (int i = 0; i < expBound; i++)
                {
                    // long.TryParse writes 0 when a string fails to parse, so "1200" becomes 1200,
                    // while "abc", an empty string or null becomes 0 at that position, and no
                    // error is reported.
                    long.TryParse(m2XpTable.Exp[i], out mExp[i]);
                }    
            }
            
            return true;
        }

        public long[] Exp
        {
            get { return mExp; }
        }
    }
}
