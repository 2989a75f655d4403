using T3GameClient;

/// <summary>
/// Shows short tips on the screen: each tip is a message prompt of MessagePromptMgr, written in
/// the given rich text style, that stays for the given seconds beside the other prompts.
/// </summary>
public class TipManager
{
    public static readonly TipManager Instance = new TipManager();

    public void AddTip(string text, TipTypeDefine prior, float stayTime, string styleName)
    {
        Singleton<MessagePromptMgr>.GetInstance().AddMessagePrompt(text, styleName, text, null, EmMessagePopType.EmDonotAffectOthers, stayTime);
    }
}
