using BellaZo;
using T3GameClient;

/// <summary>
/// Pops up what the player has just been given: item icon, coloured name and count (the
/// RewardTipsLabelStyle text), each shown for RewardTipsShowTime seconds.
/// </summary>
public class RewardTipsManager : Singleton<RewardTipsManager>
{
    private const string RewardTipsKey = "RewardTips";

    /// <summary>
    /// Items unknown to the item sheets, and zero counts, show nothing.
    /// </summary>
    public void AddReward(uint sheetId, uint count)
    {
        ItemSheet sheet = Singleton<SheetManager>.GetInstance().GetItemSheet(sheetId);
        string text = ClientRTextSupport.GetRewardRTextEx(sheet, (int)count);
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        Singleton<MessagePromptMgr>.GetInstance().AddMessagePrompt(text, "Achievement", RewardTipsKey, null,
            EmMessagePopType.EmDonotAffectOthers, xyjClient.Setting.RewardTipsShowTime);
    }
}
