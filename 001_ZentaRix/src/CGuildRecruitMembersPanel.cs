/*
 * Manages the guild recruiting window. Its text input is pre-filled with a random entry from
 * GuildManager's m_RecruitMemberInfoList, and one button rerolls that text. The OK button sends
 * the current input text as a recruit ad request. The window closes itself when the
 * GEGuildRecruitAdResponse event arrives. The handler for that event is added in OnShow and
 * removed in OnClose, and mEveListen keeps it from being registered twice.
 */
using System;
using Common;
using UnityEngine;

class CGuildRecruitMembersPanel : GameUIPanelBase        
{
    /// <summary>
    /// Input box that holds the ad text; the player may edit it before sending.
    /// </summary>
    private UIInput m_Info = null;
    private bool mEveListen = false;

    void Awake()
    {
        UnityEngine.GameObject obj = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if(obj == null)
        {
            return;
        }

        UIButton btn = null;
        btn = ObjectCommon.GetChildUIButton(obj, "Btn1");
        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, OnClickWriteBtn);
        }

        btn = ObjectCommon.GetChildUIButton(obj, "Btn2");
        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, OnClickOKBtn);
        }

        var inputObj = ObjectCommon.GetChild(obj, "Input", false);
        if(inputObj != null)
        {
            // Holds null if the Input child has no UIInput, and every later use checks for that.
            m_Info = inputObj.GetComponent<UIInput>() as UIInput;
        }

        btn = ObjectCommon.GetChildUIButton(obj, "Btn0");
        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, OnClickCloseBtn);
        }
    }


    public override void OnShow(object showParam = null)
    {
        PlushInfo();
        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        m_Info = null;
    }

    public override void GetRollbackdata(ref object data)
    {

    }

    //添加事件监听
    private void SetEventListen(bool bListen)
    {
        // Same state means no change, so the handler is never added or removed twice in a row.
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildRecruitAdResponse, GuildRecruitAdResponse);
            mEveListen = true;
        }
        else
        {
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildRecruitAdResponse, GuildRecruitAdResponse);
            mEveListen = false;
        }

    }

    /// <summary>
    /// 刷新情报信息
    /// </summary>
    public void PlushInfo()
    {
        // A null or empty message list clears the input instead of picking an entry.
        if(T3GameClient.Singleton<GuildManager>.GetInstance().m_RecruitMemberInfoList == null ||
            T3GameClient.Singleton<GuildManager>.GetInstance().m_RecruitMemberInfoList.Count <= 0)
        {
            if (m_Info != null)
            {
                m_Info.value = string.Empty;
            }
            return;
        }
        // Seeded from a fresh Guid hash rather than the default clock-based seed, so quick
        // repeated clicks do not repeat the same pick.
        System.Random ltimeRand = new System.Random(Guid.NewGuid().GetHashCode());
        // The upper bound of Next is exclusive; with 3 entries, irand is 0, 1 or 2.
        int irand = ltimeRand.Next(0, T3GameClient.Singleton<GuildManager>.GetInstance().m_RecruitMemberInfoList.Count);

        if (m_Info != null)
        {
            m_Info.value = T3GameClient.Singleton<GuildManager>.GetInstance().m_RecruitMemberInfoList[irand];
        }
    }

    /* Event */
    void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("guild_recruit_members_panel");
    }

    void OnClickOKBtn()
    {
        // Sends whatever the input currently holds, including the player's edits.
        LorvoNor.MsgGuild.SendGuildRecruitAdRequest(m_Info.value);
    }

    void OnClickWriteBtn()
    {
        // Picks a new random entry, which replaces any text the player has typed.
        PlushInfo();
    }

    public void GuildRecruitAdResponse(ClientEvent eve)
    {
        // Any response event closes the window; the event's contents are not read.
        GameUIManager.instance.CloseWindowToRollback("guild_recruit_members_panel");
    }
}
