/// <summary>
/// Local (client-side) messages of the login screens, sent with GameEventID.GELoginLocalChanged as
/// the message type followed by its flag.
/// </summary>
public class LoginMsgManager
{
    public enum LocalMsgTyp
    {
        ClickCancelAgreement,
    }
}
