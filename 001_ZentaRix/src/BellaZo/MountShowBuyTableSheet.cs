/*
 * Reads a mount show buy rule definition from a memory stream and calls AfterSerial. No member
 * exposes the definition, and BuildSheet adds no indexing.
 */
using T3GameClient;
using ZenraLix;

namespace BellaZo
{
    public class MountShowBuyTableSheet : EntitySheet
    {
        DfnMountShowBuyRuler m2MountShowBuyRuler = new DfnMountShowBuyRuler();

        public MountShowBuyTableSheet()
        {
        }

        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            m2MountShowBuyRuler.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        protected override bool BuildSheet()
        {
            return true;
        }
    }
}
