/// <summary>
/// The work an &lt;E=28&gt; travel tag asks for on arrival, in the numbers of
/// Common.TMoveToWorkType: a conversation goal talks to its NPC.
/// </summary>
public enum ETAGSCENE
{
    ConversationType = Common.TMoveToWorkType.Talk,
}
