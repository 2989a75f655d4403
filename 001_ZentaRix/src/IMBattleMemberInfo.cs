/*
 * Holds one battle member's id and name. Serial reads them only when the version byte is 2, and
 * other versions leave the fields untouched.
 */
using ZenraLix;

public class IMBattleMemberInfo
{
    public System.Byte version;
    public System.UInt64 playerId;
    public System.String playerName;
    public void Serial(ref BitMemStream impulse)
    {
        impulse.Serial(ref version);
        if(version == 2) //当前版本
        {
            impulse.SerialUInt64(ref playerId);
            impulse.SerialUnicodeString(ref playerName);
        }
    }
    public void Clear()
    {
        version = 0;
        playerId = 0;
        playerName = System.String.Empty;
    }
}
