using ZenraLix;

namespace T3GameClient
{
    /// <summary>
    /// One guild of the guild list: its id and whether the player has applied to it (1 when so).
    /// </summary>
    public class MyGroupInfo
    {
        public ulong groupId = 0;
        public byte hadAppliedFor = 0;

        public void SerialInfo(ref BitMemStream impulse)
        {
            impulse.SerialUInt64(ref groupId);
            impulse.Serial(ref hadAppliedFor);
        }
    }
}
