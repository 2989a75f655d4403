/// <summary>
/// Plain data holder pairing a numeric ID with a name.
/// </summary>
public class GuildControl
{
    public int m_ID;

    public string m_Name;

    public GuildControl()
    {

    }

}
