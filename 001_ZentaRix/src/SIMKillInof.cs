/*
 * Holds per-battle kill statistics read from a BitMemStream. SIMKillInfo carries the battle id,
 * your own kills and your rank, then a 32-bit count of SIMMemberKillInfo entries. Each entry holds
 * an IMBattleMemberInfo and that member's kill count. Every level reads its body only when its own
 * version byte matches: 1 for both wrappers and 2 for the member info.
 */
using System.Collections.Generic;
using ZenraLix;

public class SIMMemberKillInfo
{
    public System.Byte version;
    public IMBattleMemberInfo member;       // 成员名称
    public System.Int32 killCount;          // 击杀个数

    public void Clear()
    {
        version = 0;
        if (member == null)
        {
            member = new IMBattleMemberInfo();
        }
        member.Clear();
        killCount = 0;
    }

    public void Serial(ref BitMemStream impulse)
    {
        impulse.Serial(ref version);
        if (version == 1) // 当前版本
        {
            if (member == null)
            {
                member = new IMBattleMemberInfo();
            }
            // member is cleared first, so values from an earlier message don't survive when the
            // nested version is not 2.
            member.Clear();
            member.Serial(ref impulse);  
            impulse.Serial(ref killCount);
        }
    }
}

public class SIMKillInfo
{
    public System.Byte version;
    public System.UInt64 battleId;
    public System.Int32 myKill;                                     // 自己击杀人数
    public System.Int32 myRank;                                     // 排名
    public List<SIMMemberKillInfo> memberKillInof;

    public void Clear()
    {
        version = 0;
        battleId = 0;
        myKill = 0;
        myRank = 0;
        if (memberKillInof == null)
        {
            memberKillInof = new List<SIMMemberKillInfo>();
        }
        memberKillInof.Clear();
    }

    public void Serial(ref BitMemStream impulse)
    {
        impulse.Serial(ref version);
        if (version == 1)                                           // 当前版本
        {
			impulse.SerialUInt64(ref battleId);
            impulse.Serial(ref myKill);
            impulse.Serial(ref myRank);
            System.Int32 size = 0;
            impulse.Serial(ref size);
            if (memberKillInof == null)
            {
                memberKillInof = new List<SIMMemberKillInfo>();
            }
            // Unlike IMBattleCampMembers, this list is emptied before reading, so repeated Serial
            // calls replace the entries instead of adding to them. A size of zero or below leaves
            // the list empty.
            memberKillInof.Clear();
            for (int i = 0; i < size; i++)
            {
                SIMMemberKillInfo info = new SIMMemberKillInfo();
                info.Serial(ref impulse);
                memberKillInof.Add(info);
            }
        }
    }
}
