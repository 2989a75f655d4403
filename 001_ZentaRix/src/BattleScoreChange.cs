using T3GameClient;

/// <summary>
/// Change of the battle score shown to the player: CUserBattleScore reports each new score with
/// the one before it (after the first report of a session); the change stays here until the
/// session data is dropped.
/// </summary>
public class BattleScoreChange : Singleton<BattleScoreChange>
{
    private int mOldScore = 0;
    private int mNewScore = 0;

    public void SetBattleScore(int newScore, int oldScore)
    {
        mOldScore = oldScore;
        mNewScore = newScore;
    }

    public void Clear()
    {
        mOldScore = 0;
        mNewScore = 0;
    }
}
