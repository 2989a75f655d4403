/// <summary>
/// A soul ball's state (PBMsgVitBall.state) as CEquipUpgradeTipsPanel names the
/// Common.TItemSoulState numbers.
/// </summary>
public enum TVitaBallState
{
    VBALL_CLOSE = (int)Common.TItemSoulState.Empty,
    VBALL_OPEN = (int)Common.TItemSoulState.Valid,
    VBALL_LOCK = (int)Common.TItemSoulState.Invalid,
    VBALL_FULL = (int)Common.TItemSoulState.Full,
    VBALL_DISABLE = (int)Common.TItemSoulState.UnKnown,
}
