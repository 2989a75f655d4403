using ZenraLix;

namespace T3GameClient
{
    /// <summary>
    /// The player's own guild as the server's guild info message gives it: its level, the
    /// player's capital in it, the guild's whole capital and the PK value asked of applicants.
    /// The guild info and donate messages write these fields in this order.
    /// </summary>
    public class GroupInfo
    {
        public uint level = 0;
        // The player's own share (CHANGE_CAPITAL_PERSON sets it).
        public int capital = 0;
        // The guild's whole capital, shown as its fortune.
        public int capitalSum = 0;
        // PK value an applicant needs (the join condition).
        public int pkLimit = 0;

        public void SerialInfo(ref BitMemStream impulse)
        {
            impulse.Serial(ref level);
            impulse.Serial(ref capital);
            impulse.Serial(ref capitalSum);
            impulse.Serial(ref pkLimit);
        }

        /// <summary>
        /// A donation moves the player's capital and the guild's, and may raise the guild level.
        /// </summary>
        public void OnDonateInfoChanged(ref BitMemStream impulse)
        {
            impulse.Serial(ref level);
            impulse.Serial(ref capital);
            impulse.Serial(ref capitalSum);
        }
    }
}
