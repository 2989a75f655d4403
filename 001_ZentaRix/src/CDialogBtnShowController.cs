/*
 * Decides whether the talk button should be visible, and raises an event when that answer changes.
 * FlushStatus runs at most once per configured interval unless forced. It shows the button only
 * when the nearest friendly entity exists, is closer than the configured distance, and passes the
 * AI controller's NPC talk check. SetDialogBtnShowFlag stores the result and sends the talk-button
 * event only when the flag actually changes, so listeners are not notified on every flush.
 */
using T3GameClient;

public class CDialogBtnShowController : Singleton<CDialogBtnShowController>
{
    bool m_IsShowDialogBtn = false;
    public bool IsShowDialogBtn
    {
        get { return m_IsShowDialogBtn; }
        private set { m_IsShowDialogBtn = value; }
    }

    float m_FlushTime = 0;

    public void FlushStatus(bool force = false)
    {
        if (!force && UnityEngine.Time.time < m_FlushTime)
            return;

        // The next allowed time is set before any check runs, so a flush that ends early at a
        // failed check still waits the full interval before the next unforced check.
        m_FlushTime = UnityEngine.Time.time + xyjClient.Setting.DialogBtnShowFlushInterval;

        CharacterEntity nearestFriendlyEntity = Singleton<UserController>.GetInstance().GetNearFriendlyEntity();
        if (nearestFriendlyEntity == null)
        {
            SetDialogBtnShowFlag(false);
            return;
        }

        float distance = Singleton<UserController>.GetInstance().GetDistanceProx(nearestFriendlyEntity);
        if (distance >= xyjClient.Setting.DialogBtnShowDistance)
        {
            SetDialogBtnShowFlag(false);
            return;
        }

        if (!AIController.GetInstance().CheckNpcCanTalk(nearestFriendlyEntity as NPCEntity))
        {
            SetDialogBtnShowFlag(false);
            return;
        }

        SetDialogBtnShowFlag(true);
    }

    private void SetDialogBtnShowFlag(bool showFlag)
    {
        if (IsShowDialogBtn == showFlag)
            return;

        IsShowDialogBtn = showFlag;
        Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GETalkBtnShowFlag);
    }
}
