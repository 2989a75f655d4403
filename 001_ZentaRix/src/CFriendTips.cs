/*
 * Shows a pop-up action menu for one friend-list entry and turns its button presses into friend,
 * team and guild requests. Awake looks up the background, separators, buttons and labels under
 * "Anchor/menu" and wires button i to OnClickBtn with i as its argument. OnShow stores the
 * FriendDate to act on. It then sizes the menu and shows or hides the last row through MyFriend,
 * fills the labels through InitLabel, and subscribes On_TouchDown, which OnClose unsubscribes. A
 * touch on the screen outside the menu closes the panel.
 */
using System;
using UnityEngine;

public class CFriendTips : GameUIPanelBase
{
    /// <summary>
    /// Values double as indexes into mBtnArray and mLabel, because Awake binds button "btn{i}" to
    /// OnClickBtn with argument i. EGang also indexes mLineArray in MyFriend. Renumbering a value
    /// moves its action to a different button.
    /// </summary>
    enum EBtnType
    {
        ESpace = 0, //空间
        EGive = 1,  //赠送
        ENews = 2,
        EDeleteOrAdd = 3, //删除或者添加
        ERanks = 4,
        EGang = 5, //帮派
        ERemove = 6, //移除
    }

    private const int MAXLINE = 6;
    private const int MAXBTN = 7;
    private UISprite mBg;
    GameObject[] mLineArray = new GameObject[MAXLINE];
    UIButton[] mBtnArray = new UIButton[MAXBTN];
    UILabel[] mLabel = new UILabel[MAXBTN];
    Transform m_Trans = null;

    /// <summary>
    /// Set by OnShow and read by OnClickBtn; while it is null every button press is ignored.
    /// </summary>
    T3GameClient.FriendDate nodeDate;

    void Awake()
    {
        GameObject anchor_menu = ObjectCommon.GetChild(gameObject, "Anchor/menu");
        if (null == anchor_menu)
        {
            return;
        }
        m_Trans = ObjectCommon.GetChild(gameObject, "Anchor/menu").transform;
        mBg = ObjectCommon.GetChildUISprite(anchor_menu, "bg");
        for (int i = 0; i < MAXLINE; ++i)
        {
            // A missing child leaves a null slot; MyFriend checks each slot before using it.
            mLineArray[i] = ObjectCommon.GetChild(anchor_menu, "line" + i);
        }
        for (int i = 0; i < MAXBTN; ++i)
        {
            mBtnArray[i] = ObjectCommon.GetChildUIButton(anchor_menu, "btn" + i);
            if (null != mBtnArray[i])
            {
                // Passing i makes btn3 call OnClickBtn(3), which is EDeleteOrAdd.
                EventDelegate.Set(mBtnArray[i].onClick, OnClickBtn, i);
                // mLabel[i] stays null for a missing button, and InitLabel skips null labels.
                mLabel[i] = ObjectCommon.GetChildUILabel(mBtnArray[i].gameObject, "Label");
            }
        }
    }

    public override void OnShow(object showParam = null)
    {
        if (null != showParam)
        {
            nodeDate = showParam as T3GameClient.FriendDate;
            // Layout is set before the labels, and both follow nodeDate.type. Positive and Normal
            // get the shorter menu and the delete label; any other type gets the taller menu and
            // the add label.
            MyFriend(nodeDate.type);
            if (nodeDate.type == ZentaRix.EFriendType.EFriendType_Positive || nodeDate.type == ZentaRix.EFriendType.EFriendType_Normal)
            {
                InitLabel();
            }
            else
            {
                InitLabel(true);
            }
        }
        else
        {
            // With no parameter, nodeDate keeps its previous value and the layout from the last
            // MyFriend call is left unchanged; only the labels are reset, using the add text.
            InitLabel(true);
        }
        // Paired with the removal in OnClose. Without that removal the handler would keep running
        // after the panel closes, and each later OnShow would add another copy.
        EasyTouch.On_TouchDown += On_TouchDown;
    }

    public override void OnClose()
    {
        EasyTouch.On_TouchDown -= On_TouchDown;
    }

    public override void OnRemove()
    {
        m_Trans = null;
        mBg = null;

        // Drops the references to looked-up children; only Awake fills these arrays.
        Array.Clear(mLineArray, 0, MAXLINE);
        Array.Clear(mBtnArray, 0, MAXBTN);
        Array.Clear(mLabel, 0, MAXBTN);
    }

    private void OnClickBtn(int index)
    {
        if (null == nodeDate)
        {
            return;
        }

        // index is the value bound in Awake, so it equals the EBtnType of the pressed button.
        switch (index)
        {
            case (int)EBtnType.ESpace:
                T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("FUNC_NOTOPEN");
                break;
            case (int)EBtnType.EGive:
                T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("FUNC_NOTOPEN");
                break;
            case (int)EBtnType.ENews:
                // Sends an add request with the Black add type for this character, the action that
                // InitLabel labels with the key "AddToIgnore".
                LorvoNor.MsgFriend.SendAddFriend(ZentaRix.EFriendAddType.EFriendAddType_Black,nodeDate.char_base.char_id);
                break;
            case (int)EBtnType.EDeleteOrAdd:
                // Only Negative is handled as not a friend here; Positive, Normal and every other
                // type send a remove request.
                if (nodeDate.type == ZentaRix.EFriendType.EFriendType_Negative)
                {

                    LorvoNor.MsgFriend.SendAddFriendWithAck(nodeDate.char_base.char_id);
                }
                else
                {
                    LorvoNor.MsgFriend.SendRemoveFriendWith(nodeDate.char_base.char_id);
                }
                break;
            case (int)EBtnType.ERanks:
                // Team state is read again at click time. Inside a team the friend is asked to
                // join through JoinOther; otherwise an application with false is sent to the
                // friend.
                if (T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().IsInTeam())
                {
                    LorvoNor.MsgTeam.JoinOther(nodeDate.char_base.char_id);
                }
                else
                {
                  	LorvoNor.MsgTeam.Apply(nodeDate.char_base.char_id, false);
                }
                break;
            case (int)EBtnType.EGang:
                // With m_MyGuildID 0 it applies to join nodeDate.guild_id; with any other id it
                // sends a guild invite to the friend's char id. InitLabel picks FriendApplyGang or
                // FriendInvitaGang by the same test when the menu opens.
                if (T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildID == 0)
                {
                    LorvoNor.MsgGuild.SendGuildApplyJoinRequest(nodeDate.guild_id);
                }
                else
                {
                    LorvoNor.MsgGuild.SendGuildInviteRequest(nodeDate.char_base.char_id);
                }
                break;
            case (int)EBtnType.ERemove:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Fills each label from a string key, and add picks FriendAdd over DeleteFriend for button 3.
    /// The team and guild labels use the same tests as OnClickBtn, evaluated when the menu is
    /// shown.
    /// </summary>
    void InitLabel(bool add = false)
    {
        // Each index is bounds- and null-checked, so a menu without some button still gets its
        // other labels.
        if ((int)EBtnType.ESpace < mLabel.Length && mLabel[(int)EBtnType.ESpace] != null)
        {
            mLabel[(int)EBtnType.ESpace].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FriendSpace");
        }
        if ((int)EBtnType.EGive < mLabel.Length && mLabel[(int)EBtnType.EGive] != null)
        {
            mLabel[(int)EBtnType.EGive].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FriendGive");
        }
        if ((int)EBtnType.ENews < mLabel.Length && mLabel[(int)EBtnType.ENews] != null)
        {
            mLabel[(int)EBtnType.ENews].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("AddToIgnore");
        }
        if ((int)EBtnType.EDeleteOrAdd < mLabel.Length && mLabel[(int)EBtnType.EDeleteOrAdd] != null)
        {
            if (add)
            {
                mLabel[(int)EBtnType.EDeleteOrAdd].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FriendAdd");
            }
            else
            {
                mLabel[(int)EBtnType.EDeleteOrAdd].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("DeleteFriend");
            }
        }
        if ((int)EBtnType.ERanks < mLabel.Length && mLabel[(int)EBtnType.ERanks] != null)
        {
            if (T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().IsInTeam())
            {
                mLabel[(int)EBtnType.ERanks].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FriendInvitaRank");
            }
            else
            {
                mLabel[(int)EBtnType.ERanks].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FriendApplyRank");
            }
        }
        if ((int)EBtnType.EGang < mLabel.Length && mLabel[(int)EBtnType.EGang] != null)
        {
            if (T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildID == 0)
            {
                mLabel[(int)EBtnType.EGang].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FriendApplyGang");
            }
            else
            {
                mLabel[(int)EBtnType.EGang].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FriendInvitaGang");
            }
        }
        if ((int)EBtnType.ERemove < mLabel.Length && mLabel[(int)EBtnType.ERemove] != null)
        {
            mLabel[(int)EBtnType.ERemove].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FriendRemove");
        }
    }

    /// <summary>
    /// Resizes the background and shows or hides line5 and btn6 (ERemove), depending on whether
    /// type counts as a friend.
    /// </summary>
    void MyFriend(ZentaRix.EFriendType type)
    {
        if (type == ZentaRix.EFriendType.EFriendType_Positive || type == ZentaRix.EFriendType.EFriendType_Normal)
        {
            //是我的好友
            if (null != mBg)
            {
                // The friend layout uses background height 439 with line5 and btn6 hidden; the
                // other branch uses 514 and shows both.
                mBg.height = 439;
            }

            if ((int)EBtnType.EGang < mLineArray.Length && null != mLineArray[(int)EBtnType.EGang])
            {
                mLineArray[(int)EBtnType.EGang].gameObject.SetActive(false);
            }

            if ((int)EBtnType.ERemove < mBtnArray.Length && null != mBtnArray[(int)EBtnType.ERemove])
            {
                mBtnArray[(int)EBtnType.ERemove].gameObject.SetActive(false);
            }
        }
        else
        {
            //不是我的好友
            if (null != mBg)
            {
                mBg.height = 514;
            }

            if ((int)EBtnType.EGang < mLineArray.Length && null != mLineArray[(int)EBtnType.EGang])
            {
                mLineArray[(int)EBtnType.EGang].gameObject.SetActive(true);
            }
            if ((int)EBtnType.ERemove < mBtnArray.Length && null != mBtnArray[(int)EBtnType.ERemove])
            {
                mBtnArray[(int)EBtnType.ERemove].gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Any touch inside the screen closes the menu when the menu exists. Touches that hit the
    /// menu's own colliders are ignored, so its buttons can receive the click.
    /// </summary>
    void On_TouchDown(Gesture gesture)
    {
        // Both the current NGUI camera and the event handler are needed to build and filter the
        // ray, so the touch is ignored without them.
        if (null == gesture || null == UICamera.currentCamera || null == UICamera.eventHandler)
        {
            return;
        }

        Vector2 pos = gesture.position;
        RaycastHit hit;

        //屏幕区域外面点击
        Vector3 viewPos = UICamera.currentCamera.ScreenToViewportPoint(pos);
        // Viewport coordinates run from 0 to 1 across the camera. A point at (-0.1, 0.5) lies left
        // of the view, so it is ignored and the panel stays open.
        if (viewPos.x < 0.0f || viewPos.x > 1.0f || viewPos.y < 0.0f || viewPos.y > 1.0f)
        {
            return;
        }
        Camera cam = UICamera.currentCamera;
        UICamera evt = UICamera.eventHandler;
        Ray ray = cam.ScreenPointToRay(pos);
        // Only layers that the camera renders and that the event handler listens to can be hit.
        int mask = cam.cullingMask & (int)evt.eventReceiverMask;
        // A rangeDistance of 0 or less falls back to the clip span; for example, near 0.3 and far
        // 1000 give 999.7.
        float dist = (evt.rangeDistance > 0.0f) ? evt.rangeDistance : (cam.farClipPlane - cam.nearClipPlane);
        bool hitAny = Physics.Raycast(ray, out hit, dist, mask);

        // Without the menu transform, inside and outside cannot be told apart, so nothing is
        // closed.
        if (null == m_Trans)
        {
            return;
        }

        // IsChildOf is also true for m_Trans itself, so a hit on the menu root or on any
        // descendant, such as a button, keeps the panel open for the button's own click.
        if (hitAny && null != hit.collider && hit.collider.transform.IsChildOf(m_Trans))
        {
            return;
        }

        // Any other touch on the screen, including one that hits no collider, closes the panel.
        GameUIManager.instance.CloseWindowToRollback("friend_tips_panel");
        return;
    }
}
