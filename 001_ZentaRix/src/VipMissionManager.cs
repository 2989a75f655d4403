/// <summary>
/// Singleton class that adds no members of its own to Singleton.
/// </summary>
class VipMissionManager : T3GameClient.Singleton<VipMissionManager>
{

}
