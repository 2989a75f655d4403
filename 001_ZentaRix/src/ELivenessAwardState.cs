/// <summary>
/// State of one liveness reward box: claimable, not enough liveness yet, or already claimed.
/// </summary>
public enum ELivenessAwardState
{
    e_Reward_Normal,
    e_Reward_NotEnough,
    e_Reward_Received,
}
