using ZenraLix;
using ZentaRix;

namespace T3GameClient
{
    /// <summary>
    /// One member of the player's guild: the member's player id and title. Titles are numbered as
    /// the guild posts (PBEGuildMemberPost: 0 leader, 1 deputy, 2 member).
    /// </summary>
    public class MemberInfo
    {
        public ulong playerId = 0;
        public uint title = (uint)PBEGuildMemberPost.eGMP_Normal;

        public void SerialInfo(ref BitMemStream impulse)
        {
            impulse.SerialUInt64(ref playerId);
            impulse.Serial(ref title);
        }

        public void LoadMemberInfoFromPB(PBMsgImmortalMember member)
        {
            if (member == null)
            {
                return;
            }
            playerId = member.player_id;
            title = member.title;
        }
    }
}
