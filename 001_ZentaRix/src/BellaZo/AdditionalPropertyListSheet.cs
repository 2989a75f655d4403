/*
 * Holds the deserialized additional-property list. Serial reads it and calls AfterSerial,
 * BuildSheet tags the type, and GetProps returns its array.
 */
using ZenraLix;

namespace BellaZo
{
    public class AdditionalPropertyListSheet : EntitySheet
    {
        /// <summary>
        /// Public, so outside code can replace it. GetProps then returns null if it was set to
        /// null.
        /// </summary>
        public DfnAddPropList m2AddPropList = new DfnAddPropList();

        public override bool Serial(ref MemStream memStream)
        {
            m2AddPropList.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        protected override bool BuildSheet()
        {
            mSheetType = ESheetType.eST_ItemAdditionalPropertyDfnList;
            return true;
        }
        public DfnItemAddProp[] GetProps()
        {
            if (m2AddPropList == null)
            {
                return null;
            }
            return m2AddPropList.AddPropList;
        }
    }
}
