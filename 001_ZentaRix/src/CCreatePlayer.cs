using UnityEngine;
using System.Collections.Generic;
using T3GameClient;
using Common;

/// <summary>
/// Script of char_create_panel: the roles open for creation (CreatePlayerManager's open_role
/// config, in its order; the role button steps to the next one) and the name input. The create
/// button sends them through CreatePlayerManager.SendCreateRole; an empty name is refused, as a
/// rename refuses it, and nothing is sent. The back button returns as
/// CreatePlayerManager.BackToScene does.
/// </summary>
public class CCreatePlayer : GameUIPanelBase
{
    private UIInput mNameInput;
    private UILabel mRoleLabel;
    private ExUIButton mBtnCreate;
    private ExUIButton mBtnBack;
    private ExUIButton mBtnRole;
    private int mRoleIndex = 0;

    void Awake()
    {
        GameObject objWindow = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (null == objWindow)
            return;

        GameObject uiInputObj = ObjectCommon.GetChild(objWindow, "Input0", false);
        if (null != uiInputObj)
            mNameInput = uiInputObj.GetComponent<UIInput>();
        mRoleLabel = ObjectCommon.GetChildUILabel(objWindow, "l1");

        mBtnCreate = ObjectCommon.GetChildExUIButton(objWindow, "b1");
        if (null != mBtnCreate)
            mBtnCreate.OnButtonClick = OnCreateClicked;
        mBtnBack = ObjectCommon.GetChildExUIButton(objWindow, "b2");
        if (null != mBtnBack)
            mBtnBack.OnButtonClick = OnBackClicked;
        mBtnRole = ObjectCommon.GetChildExUIButton(objWindow, "b3");
        if (null != mBtnRole)
            mBtnRole.OnButtonClick = OnRoleClicked;
    }

    public override void OnShow(object showParam = null)
    {
        mRoleIndex = 0;
        FlushRole();
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
        mNameInput = null;
        mRoleLabel = null;
    }

    /// <summary>
    /// The chosen role, or null when no role is open.
    /// </summary>
    private RoleConfig GetCurRole()
    {
        List<RoleConfig> roleList = Singleton<CreatePlayerManager>.GetInstance().GetRoleConfigList();
        if (null == roleList || mRoleIndex >= roleList.Count)
            return null;
        return roleList[mRoleIndex];
    }

    private void FlushRole()
    {
        RoleConfig role = GetCurRole();
        if (null == mRoleLabel || null == role)
            return;
        mRoleLabel.text = Singleton<CreatePlayerManager>.GetInstance().GetRoleName((byte)role.m_Type);
    }

    /// <summary>
    /// Steps to the next open role, after the last back to the first.
    /// </summary>
    private void OnRoleClicked()
    {
        List<RoleConfig> roleList = Singleton<CreatePlayerManager>.GetInstance().GetRoleConfigList();
        if (null == roleList || roleList.Count == 0)
            return;
        mRoleIndex = (mRoleIndex + 1) % roleList.Count;
        FlushRole();
    }

    private void OnCreateClicked()
    {
        RoleConfig role = GetCurRole();
        if (null == role)
            return;

        string roleName = null != mNameInput ? mNameInput.value : string.Empty;
        if (string.IsNullOrEmpty(roleName))
        {
            MessageCodeMgr.GetInstance().ShowMessage("RENAME_NULL_NAME");
            return;
        }

        Singleton<CreatePlayerManager>.GetInstance().SendCreateRole(role.m_Sex, role.m_Type, roleName, 0, ESSCampType.ESSCampType_None,
            new VisualPropertyInfo.UnionVPA(), new VisualPropertyInfo.UnionVPB(), new VisualPropertyInfo.UnionVPC());
    }

    private void OnBackClicked()
    {
        Singleton<CreatePlayerManager>.GetInstance().BackToScene();
    }
}
