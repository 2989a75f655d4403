using T3GameClient;

/// <summary>
/// Change of the battle score shown to the player.
/// Holds only what the start and T3MemoryManager call (Init at start, the clears when
/// session data is dropped); the members its panels and message handlers use come with them.
/// </summary>
public class BattleScoreChange : Singleton<BattleScoreChange>
{
    public void Clear()
    {
    }
}
