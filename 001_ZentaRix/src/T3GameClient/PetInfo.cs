using ZenraLix;

namespace T3GameClient
{
    /// <summary>
    /// One pet of a pet house as the pet house panel shows it: id and sheet, hatching state and
    /// the seconds of hatching left, level, score, and whether a visitor may play with it.
    /// </summary>
    public class PetInfo
    {
        public ulong PetId = 0;
        public uint PetSheetId = 0;
        public PetState PetState = PetState.Normal;
        // Seconds of hatching left, counted down by PetHouseManager.OnUpdate.
        public float PetHatchTimeLeft = 0f;
        public uint PetLevel = 0;
        public uint PetScore = 0;
        public bool CanPlay = false;

        /// <summary>
        /// Reads one pet in the server's write order: id, sheet id, state (one byte), hatch
        /// seconds left, level, score, can-play flag.
        /// </summary>
        public void Serial(ref BitMemStream impulse)
        {
            impulse.SerialUInt64(ref PetId);
            impulse.Serial(ref PetSheetId);
            byte state = 0;
            impulse.Serial(ref state);
            PetState = (PetState)state;
            uint hatchTime = 0;
            impulse.Serial(ref hatchTime);
            PetHatchTimeLeft = hatchTime;
            impulse.Serial(ref PetLevel);
            impulse.Serial(ref PetScore);
            impulse.Serial(ref CanPlay);
        }
    }
}
