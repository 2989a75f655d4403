/// <summary>
/// Story guides that code opens by name; the member name is the guide's key in the config.
/// </summary>
public enum StoryGuideKey
{
}
