/// <summary>
/// Sign-in state of one day of the month as SignInItem reads it from
/// WelfareManager.GetDailySignStatusById; the numbers are the server's ZentaRix.eDailySignState
/// (6, a day not reached yet, is also what the manager returns for a day without an entry).
/// </summary>
public enum SIGN_STATE
{
    HAS_NOT_SIGN = ZentaRix.eDailySignState.eDailySign_Retroactive,
    CAN_RESIGN = ZentaRix.eDailySignState.eDailySign_VipReplace,
    HAS_CAN_SIGN = ZentaRix.eDailySignState.eDailySign_CanSign,
    OUT_OF_DATE = ZentaRix.eDailySignState.eDailySign_HasSignNotVip,
    SIGNED = ZentaRix.eDailySignState.eDailySign_AllSign,
    CAN_NOT_SIGN = ZentaRix.eDailySignState.eDailySign_NotDate,
}
