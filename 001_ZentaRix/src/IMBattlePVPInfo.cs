/*
 * Holds the result of a successful PvP match: battle and camp ids, your own camp index, both
 * scores and both camp names. Serial fills these from a BitMemStream, but only for version 1.
 */
using ZenraLix;

//pvp战斗匹配成功信息
public class IMBattlePVPInfo
{
    private System.Byte version;
    public System.UInt64 battleId;  //战场ID
    public System.UInt64 campAId;  //阵营Aid
    public System.UInt64 campBId;  //阵营Bid
    public System.Byte myCampIndex; //自己的阵营Index（2，4，6，8，自己阵营）
    public System.Int32 campAScore; //A阵营分数
    public System.Int32 campBScore; //B阵营分数
    public string campAName; //A阵营组名
    public string campBName; //B阵营组名
    public bool hasMember;  //是否有战场组队玩家数据
    public IMBattlePVPInfo()
    {
        version = 0;
        battleId = 0;
        campAId = 0;
        campBId = 0;
        // The constructor and Clear both start the camp index at 8 rather than 0.
        myCampIndex = 8;
        campAScore = 0;
        campBScore = 0;
        campAName = System.String.Empty;
        campBName = System.String.Empty;
    }
    public void Clear()
    {
        version = 0;
        battleId = 0;
        campAId = 0;
        campBId = 0;
        myCampIndex = 8;
        campAScore = 0;
        campBScore = 0;
        campAName = System.String.Empty;
        campBName = System.String.Empty;
    }
    public void Serial(ref BitMemStream impulse)
    {
        if(impulse == null)
        {
            return;
        }
        // Fields are read in exactly this order, so adding or dropping one read would shift every
        // field after it.
        impulse.Serial(ref version);
        if(version == 1)
        {
            impulse.SerialUInt64(ref battleId);
            impulse.SerialUInt64(ref campAId);
            impulse.SerialUInt64(ref campBId);
            impulse.Serial(ref myCampIndex);
            impulse.Serial(ref campAScore);
            impulse.Serial(ref campBScore);
            impulse.SerialUnicodeString(ref campAName);
            impulse.SerialUnicodeString(ref campBName);
            // The member block is optional and comes last. When the flag is set, a 32-bit count
            // and that many IMBattleMemberInfo entries follow.
            bool hasMembers = false;
            impulse.Serial(ref hasMembers);
            if(hasMembers)
            {
                System.Int32 memberCount = 0;
                impulse.Serial(ref memberCount);
                for (int i = 0; i < memberCount; i++)
                {
                    IMBattleMemberInfo memberInfo = new IMBattleMemberInfo();
                    // Each entry is decoded so the stream advances past it. The decoded object is
                    // then dropped rather than stored on this instance.
                    memberInfo.Serial(ref impulse);
                }
            }
        }
    }
}
