/// <summary>
/// How the mini client fetches the rest of its resources, as the player chose it: not chosen
/// yet, in the background over any network, in the background over Wi-Fi only, or at once in the
/// foreground (forced).
/// </summary>
public enum T3_MINI_UPDATE_LIMIT_TYPE
{
    T3_UPDATE_NONE,
    T3_UPDATE_BACKGROUND,
    T3_UPDATE_ONLY_WIFI,
    T3_UPDATE_FORCE,
}
