/*
 * Holds the battle state that is broadcast when the token moves: battle id, the holding player's
 * id, both camp scores and which camp holds the token. Serial reads these from a BitMemStream
 * after a version byte, and only for version 1.
 */
using ZenraLix;

//pvp 广播占领水晶的战场信息
public class IMSyncBattlePVPInfo
{
    private System.Byte version;
    public System.UInt64 battleId;  //战场ID
    public System.UInt64 tokenPlayer;  //占领的玩家ID
    public System.Int32 campAScore; //A阵营分数
    public System.Int32 campBScore; //B阵营分数
    public bool tokenCampA; //是否令牌在A阵营
    public bool tokenCampB; //是否令牌在B阵营
    public IMSyncBattlePVPInfo()
    {
        version = 0;
        battleId = 0;
        tokenPlayer = 0;
        campAScore = 0;
        campBScore = 0;
        tokenCampA = false;
        tokenCampB = false;
    }
    public void Clear()
    {
        version = 0;
        battleId = 0;
        tokenPlayer = 0;
        campAScore = 0;
        campBScore = 0;
        tokenCampA = false;
        tokenCampB = false;
    }
    public void Serial(ref BitMemStream impulse)
    {
        impulse.Serial(ref version);
        if (version == 1)
        {
            impulse.Serial(ref battleId);
            impulse.SerialUInt64(ref tokenPlayer);
            impulse.Serial(ref campAScore);
            impulse.Serial(ref campBScore);
            // The two flags are read independently, so a message can set either one, both or
            // neither.
            impulse.Serial(ref tokenCampA);
            impulse.Serial(ref tokenCampB);
        }
    }
}
