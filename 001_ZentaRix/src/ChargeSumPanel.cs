/// <summary>
/// Cumulative recharge page ("leiji") of the pay award window: the recharge panel's layout and
/// list (one ChargePerDayItem per reward tier, and the activity's time range) for the
/// cumulative recharge activity.
/// </summary>
internal class ChargeSumPanel : ChargePerDayPanel
{
    public void ShowActivityItem(IEventBase iEventBase)
    {
        ShowInfo(iEventBase);
    }
}
