/// <summary>
/// A soul ball's state (PBMsgVitBall.state) as CEquipUpgradeTipsPanel names the
/// Common.TItemSoulState numbers.
/// </summary>
public enum TVitaBallState
{
    VBALL_CLOSE = Common.TItemSoulState.Empty,
    VBALL_OPEN = Common.TItemSoulState.Valid,
    VBALL_LOCK = Common.TItemSoulState.Invalid,
    VBALL_FULL = Common.TItemSoulState.Full,
    VBALL_DISABLE = Common.TItemSoulState.UnKnown,
}
