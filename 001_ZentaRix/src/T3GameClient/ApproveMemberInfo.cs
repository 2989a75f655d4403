using ZenraLix;

namespace T3GameClient
{
    /// <summary>
    /// A player waiting for the guild to approve an application, named by player id.
    /// </summary>
    public class ApproveMemberInfo
    {
        public ulong playerId = 0;

        public void SerialInfo(ref BitMemStream impulse)
        {
            impulse.SerialUInt64(ref playerId);
        }
    }
}
