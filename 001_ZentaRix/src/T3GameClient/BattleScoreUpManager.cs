using T3GameClient;

namespace T3GameClient
{
    /// <summary>
    /// Whether the rise of the battle score is shown to the player.
    /// </summary>
    public class BattleScoreUpManager : Singleton<BattleScoreUpManager>
    {
        private bool mShow = false;

        public void Init()
        {
            mShow = false;
        }

        public void SetShowState(bool show)
        {
            mShow = show;
        }
    }
}
