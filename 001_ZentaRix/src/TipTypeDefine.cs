/// <summary>
/// Priority of a tip that TipManager shows; a notice raised by a server message is PRIOR_NET.
/// </summary>
public enum TipTypeDefine
{
    PRIOR_NET = 0,
}
