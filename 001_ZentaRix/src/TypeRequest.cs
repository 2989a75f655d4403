/// <summary>
/// Kind of the request a message box waits on (its "type" parameter). The box reports 0 on its
/// buttons and time-out, and PvPManager then cancels the challenge request: the challenge is 0.
/// </summary>
public enum TypeRequest
{
    request_pk = 0,
}
