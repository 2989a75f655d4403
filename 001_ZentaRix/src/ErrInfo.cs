/// <summary>
/// Messages UIController.ShowMesage shows for a feature that is not open yet. The number is the
/// Common.Window id whose open-level message is shown.
/// </summary>
public enum ErrInfo
{
    /// <summary>
    /// The trade (consign) window, as the mall's trade tab reports it (ShowMesage(6)).
    /// </summary>
    UN_OPEN_MOUR = Common.Window.Consign,
}
