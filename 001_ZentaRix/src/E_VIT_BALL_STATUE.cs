/// <summary>
/// A soul ball's state (PBMsgVitBall.state) as CEquipUpgradePanel names the Common.TItemSoulState
/// numbers: ready is an empty ball, unlock one that can be vitalized, lock-got a full one.
/// </summary>
public enum E_VIT_BALL_STATUE
{
    enBS_READY = Common.TItemSoulState.Empty,
    enBS_UNLOCK = Common.TItemSoulState.Valid,
    enBS_LOCK_GOT = Common.TItemSoulState.Full,
}
