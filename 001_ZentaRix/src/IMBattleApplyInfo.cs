/*
 * Holds one battle application record read from a BitMemStream. A version byte comes first, and
 * only version 1 goes on to read the battle id, imId, apply, index and a Unicode name. Any other
 * version leaves those fields as they were.
 */
using ZenraLix;

public class IMBattleApplyInfo
{
    private System.Byte version;
    public System.UInt64 battleId;
    public System.UInt64 imId;
    public System.UInt32 apply;
    public System.Byte index;
    public System.String iuName;
    public IMBattleApplyInfo()
    {
        version = 0;
        battleId = 0;
        imId = 0;
        apply = 0;
        index = 0;
        iuName = System.String.Empty;
    }
    public void Serial(ref BitMemStream impulse)
    {
        if (impulse == null)
        {
            return;
        }
        impulse.Serial(ref version);
        if (version == 1)
        {
            impulse.SerialUInt64(ref battleId);
            impulse.SerialUInt64(ref imId);
            impulse.Serial(ref apply);
            impulse.Serial(ref index);
            impulse.SerialUnicodeString(ref iuName);
        }
    }
}
