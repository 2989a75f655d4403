using T3GameClient;

/// <summary>
/// Teams of activities (team list): the last team list the server sent.
/// </summary>
public class ActivityTeamManager : Singleton<ActivityTeamManager>
{
    private ZentaRix.PBActivityTeamListResponse mTeamList = null;

    public void Init()
    {
        mTeamList = null;
    }

    /// <summary>
    /// Keeps the team list; the handler raises GETeamList after this, so listeners read the new list.
    /// </summary>
    public void OnTeamListResponse(ZentaRix.PBActivityTeamListResponse response)
    {
        mTeamList = response;
    }
}
