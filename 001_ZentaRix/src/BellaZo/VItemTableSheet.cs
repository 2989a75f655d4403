/*
 * Wraps a DfnVItemTable and offers two lookups into its List array: by position through
 * GetVItemRecord, and by ConsumeFunction value through GetVItemRecordBy.
 */
using System.Collections.Generic;
using ZenraLix;

namespace BellaZo
{
    public class VItemTableSheet : EntitySheet
    {
        private DfnVItemTable m2VitemTable = new DfnVItemTable();

        public VItemTableSheet()
        {
        }

        /// <summary>
        /// Read sheet data from the stream.
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            m2VitemTable.Serial(ref memStream);
            AfterSerial();

            return true;
        }

        /// <summary>
        /// Build categorized sheet information.
        /// </summary>
        protected override bool BuildSheet()
        {
            return true;
        }

        public int GetVItemCount()
        {
            // A missing list counts as empty, so every GetVItemRecord call at index 0 or above
            // returns null.
            if (m2VitemTable.List == null)
            {
                return 0;
            }

            return m2VitemTable.List.Length;
        }

        public DfnVItemRecord GetVItemRecord(int index)
        {
            if (GetVItemCount() <= index)
            {
                return null;
            }

            return m2VitemTable.List[index];
        }

        public DfnVItemRecord GetVItemRecordBy(int id)
        {
            if (m2VitemTable == null || m2VitemTable.List == null)
            {
                return null;
            }

            // A linear scan that returns the first record whose ConsumeFunction equals id,
            // skipping null entries. The id is compared with that field rather than used as an
            // array index, so duplicates after the first are never returned.
            for (int i = 0; i < m2VitemTable.List.Length; i++)
            {
                if (m2VitemTable.List[i] == null)
                {
                    continue;
                }

                if (m2VitemTable.List[i].ConsumeFunction == id)
                {
                    return m2VitemTable.List[i];
                }
            }

            return null;
        }
    }
}
