/// <summary>
/// How a shop refreshes its goods.
/// </summary>
public enum RefreshType
{
}
