/*
 * Holds one effect definition read from a memory stream; unlike the sheets that set their type in
 * BuildSheet, it tags itself as an effect sheet inside Serial before reading.
 */
using ZenraLix;

namespace BellaZo
{
    public class FXSheet : EntitySheet
    {
        DfnFx m2Fx = new DfnFx();
        
        public FXSheet()
        {
        }

        public override bool Serial(ref MemStream memStream)
        {
            mSheetType = ESheetType.eST_Fx;

            m2Fx.Serial(ref memStream);

            AfterSerial();
            
            return true;
        }
    }
}
