/// <summary>
/// The work an &lt;E=28&gt; travel tag asks for on arrival, in the numbers of
/// Common.TMoveToWorkType: the tag to the NPC who gives or takes a quest, and the tag of a
/// conversation goal, both talk to their NPC.
/// </summary>
public enum ETAGSCENE
{
    TundraType = Common.TMoveToWorkType.Talk,
    ConversationType = Common.TMoveToWorkType.Talk,
}
