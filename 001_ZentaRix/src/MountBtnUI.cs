/*
 * Handles the mount button, which tells a single click from a double click. While riding, a single
 * click is delayed by 0.25 seconds. A double click within that window cancels it and switches
 * between high and low flight. Update fires the delayed click once the deadline passes. When not
 * riding, a click sends the ride/rest request at once. A time of 0 means no click is pending.
 */
using UnityEngine;
using Common;

public class MountBtnUI : MonoBehaviour
{
    private float m_fMountClickExcuteTime = 0f;
    void Awake()
    {
        UIEventListener eventListener = UIEventListener.Get(this.gameObject);
        eventListener.onDoubleClick = OnDoubleClickMountFlyHeight;
        eventListener.onClick = OnClickMountBtn;

    }

    public void SetShowFlag(bool bShow)
    {
        this.gameObject.SetActive(bShow);
        // Showing or hiding the button drops any pending delayed click.
        m_fMountClickExcuteTime = 0f;
    }

    void OnClickMountBtn(GameObject go)
    {
        //点击 双击间隔0.25 如果点击不到0.25差双击，取消点击
        if (T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().IsRealRideMount())
        {
            // For example, a click at 10.0 sets the deadline to 10.25. A double click at 10.2
            // resets it to 0, so only the flight change runs. Without one, Update sends the
            // ride/rest request on the first frame at or after 10.25.
            m_fMountClickExcuteTime = RealTime.time + 0.25f;
        }
        else
        {
            ClickMountBtnLogic();
        }
    }

    void ClickMountBtnLogic()
    {
        T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().SendRideOrRestRequest(false);
        T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().BreakTeamAI(true);
    }

    void OnDoubleClickMountFlyHeight(GameObject go)
    {
        // The pending single click is cancelled before the riding check, so it is dropped even
        // when no flight change follows.
        m_fMountClickExcuteTime = 0f;
        if (!T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().IsRealRideMount())
        {
            return;
        }

        T3GameClient.UserEntity player = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();
        if (player == null)
        {
            return;
        }

        if (player.HighFlag)
        {
            T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().ChangeMountLowFly();
        }
        else
        {
            T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().ChangeMountHeightFly();
        }
    }

    void Update()
    {
        if (m_fMountClickExcuteTime == 0)
            return;

        if (m_fMountClickExcuteTime > RealTime.time)
            return;

        // The deadline is reset before the action runs, so the action fires only once.
        this.m_fMountClickExcuteTime = 0;
        ClickMountBtnLogic();
    }
}
