/// <summary>
/// How a new message pops up against the messages already shown.
/// </summary>
public enum EmMessagePopType
{
    EmDonotAffectOthers,
    EmRemoveAllAndShow,
    EmInsteadRecentMessage,
}
