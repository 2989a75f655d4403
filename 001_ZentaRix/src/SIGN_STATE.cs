/// <summary>
/// Sign-in state of one day of the month as SignInItem reads it from
/// WelfareManager.GetDailySignStatusById; the numbers are the server's ZentaRix.eDailySignState
/// (6, a day not reached yet, is also what the manager returns for a day without an entry).
/// </summary>
public enum SIGN_STATE
{
    HAS_NOT_SIGN = (int)ZentaRix.eDailySignState.eDailySign_Retroactive,
    CAN_RESIGN = (int)ZentaRix.eDailySignState.eDailySign_VipReplace,
    HAS_CAN_SIGN = (int)ZentaRix.eDailySignState.eDailySign_CanSign,
    OUT_OF_DATE = (int)ZentaRix.eDailySignState.eDailySign_HasSignNotVip,
    SIGNED = (int)ZentaRix.eDailySignState.eDailySign_AllSign,
    CAN_NOT_SIGN = (int)ZentaRix.eDailySignState.eDailySign_NotDate,
}
