/*
 * Shows a team action popup for the team member at a given index. The buttons depend on whether
 * the local player leads the team and whether the chosen member is the local player. OnShow passes
 * the member index to SetData, which looks up that member, the local player's index and the leader
 * index through the TeamManager singleton, then stores a ViewEnum. RefreshUI turns that enum into
 * button labels, click handlers and a background height. Each button handler calls one TeamManager
 * or TeamAIController action and then Close, which resets the view to None and rolls back the
 * team_control_panel window.
 */
using UnityEngine;

public class CTeamCtrlPanel : GameUIPanelBase
{
    #region 枚举
    /// <summary>
    /// Selects the buttons RefreshUI shows. Close sets None, which falls into RefreshUI's default
    /// branch and hides both buttons.
    /// </summary>
    public enum ViewEnum
    {
        None,//隐藏
        Leader_Self,//队长点击自己
        Leader_Other,//队长点击其他
        TeamMember,//队员查看
    }
    #endregion
    
    #region 字段
    /// <summary>
    /// Layout numbers for SetBgHeight: the padding above and below the buttons, and the height of
    /// one button row.
    /// </summary>
    readonly int mBorderDistance = 30;
    readonly int mBtnHeight = 59;
    UISprite mBg;
    UIButton mBtn0;
    UIButton mBtn1;
    UILabel mLabel0;
    UILabel mLabel1;
    UIButton mCloseBtn;
    ViewEnum mCurrentEnum;
    /// <summary>
    /// Member chosen in SetData; OnSetLeader and OnKickClicked send its FullId.
    /// </summary>
    T3GameClient.CTeamMemberDataEx mData;
    #endregion

    #region 内建函数
    /// <summary>
    /// Caches the child widgets once. The bg sprite also carries the button that closes the panel,
    /// so a click outside the action buttons closes it. Both action buttons start disabled and
    /// hidden until RefreshUI sets them up.
    /// </summary>
    private void Awake()
    {
        mBg = ObjectCommon.GetChildUISprite(gameObject, "bg");
        if (mBg != null)
        {
            mCloseBtn = mBg.GetComponent<UIButton>();
            if (mCloseBtn != null)
            {
                EventDelegate.Add(mCloseBtn.onClick, Close);
            }
            // A Top pivot keeps the top edge fixed when SetBgHeight changes the height, so the
            // background grows downward.
            mBg.pivot = UIWidget.Pivot.Top;
        }
        mBtn0 = ObjectCommon.GetChildUIButton(gameObject, "btn0");
        if (mBtn0 != null)
        {
            mLabel0 = ObjectCommon.GetChildUILabel(mBtn0.gameObject, "Label");
            mBtn0.isEnabled = false;
            mBtn0.gameObject.SetActive(false);
        }
        mBtn1 = ObjectCommon.GetChildUIButton(gameObject, "btn1");
        if (mBtn1 != null)
        {
            mLabel1 = ObjectCommon.GetChildUILabel(mBtn1.gameObject, "Label");
            mBtn1.isEnabled = false;
            mBtn1.gameObject.SetActive(false);
        } 
    }

    public override void OnShow(System.Object showParam = null)
    {

        if(showParam == null)//防止重复打开
        {
            Close();
            return;
        }

        // showParam must be a boxed int member index; any other type makes this cast throw.
        SetData((int)showParam);
    }

    public override void OnRemove()
    {
       
    }

    public override void OnClose()
    {
       
    }

   

    #endregion


    #region 外部接口


    public void SetData(int index)
    {
        // If no member exists at the index, the panel keeps its previous view and RefreshUI is not
        // called.
        mData = T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().GetTeamMember(index);
        if (mData == null)
            return;
        int mIndex = T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().GetMIndex();
        T3GameClient.CTeamMemberDataEx mCTeamMemberData = T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().GetTeamMember(mIndex);
        int mLeaderIndex = T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().GetLeaderIndex();

        // If the local player's own entry is missing, mCurrentEnum keeps its earlier value (None
        // after Close) and RefreshUI draws that state.
        if (mData != null && mCTeamMemberData != null)
        {
            if (mIndex == mLeaderIndex)
            {
                // Example: the local index 0 is the leader. Tapping index 0 gives Leader_Self
                // (dismiss/leave), and tapping index 2 gives Leader_Other (kick/set leader). A
                // player who is not the leader always gets TeamMember.
                if (mIndex == index)
                    mCurrentEnum = ViewEnum.Leader_Self;
                else
                    mCurrentEnum = ViewEnum.Leader_Other;

            }
            else
            {
                mCurrentEnum = ViewEnum.TeamMember;
            }
        }
        RefreshUI();
    }

    void RefreshUI()
    {
        switch (mCurrentEnum)
        {
            case ViewEnum.Leader_Self:

                // Button names are string keys, which SetBtn0View and SetBtn1View localize.
                SetBgHeight(2);
                SetBtn0View(true, "DismissTeam", OnDisMissClicked);
                SetBtn1View(true, "LeaveTeam", OnLeaveClicked);
                break;
            case ViewEnum.Leader_Other:
                SetBgHeight(2);
                SetBtn0View(true, "KickMate", OnKickClicked);
                SetBtn1View(true, "SetLeader", OnSetLeader);
                break;
            case ViewEnum.TeamMember:
                // Only one row is shown: the leave action moves to btn0 and btn1 is hidden.
                SetBgHeight(1);
                SetBtn0View(true, "LeaveTeam", OnLeaveClicked);
                SetBtn1View(false, string.Empty);
                break;
            default:
                SetBgHeight(2);
                SetBtn0View(false, null);
                SetBtn1View(false, null);
                break;
        }
    }

    void SetBgHeight(int btnNum)
    {
        if (mBg != null)
        {
            // Example: two buttons give 30 * 2 + 2 * 59 = 178, and one button gives 60 + 59 = 119.
            int mHeight = mBorderDistance * 2 + btnNum * mBtnHeight;
            mBg.pivot = UIWidget.Pivot.Top;
            mBg.height = mHeight;
        }
    }

    void OnDisMissClicked()
    {
        T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().DisMissTeam();
        Close();
    }

    void OnLeaveClicked()
    {        
        // Team AI is broken off before the leave request is sent.
        T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().BreakTeamAI(true);
        T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().LeaveTeam();
        Close();
    }

    void OnSetLeader()
    {
        if (mData != null)
            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().SetLeader(mData.FullId);
        Close();
    }

    void OnKickClicked()
    {
        if (mData != null)
            T3GameClient.Singleton<T3GameClient.TeamManager>.GetInstance().KickMember(mData.FullId);
        Close();
    }

    /// <summary>
    /// Shows or hides btn0 with a localized label and one click handler. A null or empty name is
    /// written to the label as is, not looked up. onClick is cleared first, so repeated refreshes
    /// replace the handler instead of stacking it. The button is enabled even when it is hidden.
    /// </summary>
    void SetBtn0View(bool boo, string btnName, EventDelegate.Callback callback = null)
    {
        if (mBtn0 != null)
        {
            mBtn0.isEnabled = true;
            if (mLabel0 != null)
                mLabel0.text = string.IsNullOrEmpty(btnName) ? btnName : GalsaTix.StringManagerParser.instance().GetStaticStringVal(btnName);
            mBtn0.onClick.Clear();
            mBtn0.gameObject.SetActive(boo);
            EventDelegate.Add(mBtn0.onClick, callback);
        }
    }

    /// <summary>
    /// Same steps as SetBtn0View, applied to btn1.
    /// </summary>
    void SetBtn1View(bool boo, string btnName, EventDelegate.Callback callback = null)
    {
        if (mBtn1 != null)
        {
            mBtn1.isEnabled = true;
            if (mLabel1 != null)
                mLabel1.text = string.IsNullOrEmpty(btnName) ? btnName : GalsaTix.StringManagerParser.instance().GetStaticStringVal(btnName);
            mBtn1.onClick.Clear();
            mBtn1.gameObject.SetActive(boo);
            EventDelegate.Add(mBtn1.onClick, callback);
        }
    }

    public void Close()
    {
        // Reset here so that a later RefreshUI without a fresh SetData shows no buttons.
        mCurrentEnum = ViewEnum.None;
        GameUIManager.instance.CloseWindowToRollback("team_control_panel");
    }
    #endregion
}
