/// <summary>
/// Holds a reward name and number, both kept as strings.
/// </summary>
public class VipRewardInfo
{
    public string name;
    public string number;
}
