/*
 * Holds the member list of one camp in a battle. Serial reads a version byte and, for version 1,
 * two 64-bit ids, a 32-bit count and then that many IMBattleMemberInfo entries.
 */
using System.Collections.Generic;
using ZenraLix;

public class IMBattleCampMembers
{
    public System.Byte version;
    public System.UInt64 battleId;
    public System.UInt64 iuId;
    public List<IMBattleMemberInfo> members;
    public void Clear()
    {
        version = 0;
        battleId = 0;
        iuId = 0;
        if(members == null)
        {
            members = new List<IMBattleMemberInfo>();
        }
        members.Clear();
    }
    /// <summary>
    /// Entries are appended, not replaced, so Clear has to be called before an instance is reused
    /// or earlier members stay in the list.
    /// </summary>
    public void Serial(ref BitMemStream impulse)
    {
        impulse.Serial(ref version);
        if(version == 1) //当前版本
        {
            impulse.SerialUInt64(ref battleId);
            impulse.SerialUInt64(ref iuId);
            System.Int32 memberCount = 0;
            impulse.Serial(ref memberCount);
            for (int i = 0; i < memberCount; i++)
            {
                IMBattleMemberInfo memberInfo = new IMBattleMemberInfo();
                memberInfo.Serial(ref impulse);
                if (members == null)
                {
                    members = new List<IMBattleMemberInfo>();
                }
                members.Add(memberInfo);
            }
        }
    }
}
