/// <summary>
/// The name most files give the shared client helpers of Common.Utility.
/// </summary>
public class ClientCommon : Common.Utility
{
}
