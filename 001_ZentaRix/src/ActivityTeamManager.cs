using T3GameClient;

/// <summary>
/// Teams of activities (team list). No panel shows the team list, so none is kept; the handler
/// raises GETeamList after each answer.
/// </summary>
public class ActivityTeamManager : Singleton<ActivityTeamManager>
{
    public void Init()
    {
    }

    public void OnTeamListResponse(ZentaRix.PBActivityTeamListResponse response)
    {
    }
}
