/*
 * Holds four public strings that Serial moves in declaration order. No KeyToValue conversion is
 * applied here, so callers get the values exactly as they came through SerialString.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnMagicWeaponDebris : SheetDfn
    {
        public string SheetName;
        public string Description;
        public string Atlas;
        public string Sprite;

        public DfnMagicWeaponDebris()
        {

        }
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref SheetName, true);
            SheetSerialCommon.SerialString(ref memStream, ref Description, true);
            SheetSerialCommon.SerialString(ref memStream, ref Atlas, true);
            SheetSerialCommon.SerialString(ref memStream, ref Sprite, true);
        }
    }
}
