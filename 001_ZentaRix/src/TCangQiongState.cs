/// <summary>
/// State of the CangQiong PK activity as the server sends it.
/// </summary>
public enum TCangQiongState
{
    Unknown,
}
