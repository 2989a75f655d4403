/// <summary>
/// Activity tab types of the daily activity panel. Tab type 4 is the tab of activities above
/// the player's level (CDailyActivityPanel.GetUnOpenActiveIndex).
/// </summary>
public enum ActivityType
{
    AT_APPOINTED_TIME,
    AT_DARE_LIST,
    AT_LEVEL_LIMIT = 4,
}
