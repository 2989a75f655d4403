/*
 * Drives one slot in a team list. SetData(index) reads the member at that index from TeamManager.
 * It either blanks the slot and shows the nearby label, or it fills name, power, class, level, the
 * leader flag and a 3D preview. The local player's slot (GetMIndex) renders its preview through
 * AvatarManager into mRoleSprite. Every other member gets a PlayerEntity built from its sheet, and
 * the loaded model is handed to CAvatarManager under m_RoleModel. mData keeps the member last
 * shown, so a repeat SetData for the same FullId skips rebuilding the preview.
 */
using UnityEngine; 
using System.Collections.Generic;
using T3GameClient;
using ZentaRix;

public class UITeamMemberNode : MonoBehaviour
{
    private UILabel mPowerLabel;
    private UILabel mNameLabel;
    private UILabel mJobLabel;
    private UILabel mNearbyLabel;
    private UILabel mLvLabel;
    private UISprite mFlag;
    private GameObject mSelect;
    private UISlicedSprite mRoleSprite;
    private GameObject m_RoleModel;
    private UISprite mBg;
    private UIButton mIconButton;
    private UISprite mIconBg;

    /// <summary>
    /// Created along with the node, so it stays non-null until OnDestroy clears and drops it.
    /// </summary>
    private HeadIconBase mHeadIcon = new HeadIconBase();

    /// <summary>
    /// Stays -1 until SetData runs; it is also the index passed to team_detail_panel.
    /// </summary>
    private int mTeamMemberIndex = -1;
    /// <summary>
    /// Holds the member last shown, or null for an empty slot. SetData compares it with the new
    /// member before overwriting it.
    /// </summary>
    private CTeamMemberDataEx mData;

    /// <summary>
    /// Used only for members other than the local player. EntityClear removes it when the slot
    /// switches to the local player or is cleared.
    /// </summary>
    private PlayerEntity mPlayerEntity;

    private System.Action<GameObject> mCachedCallback;

    private void Awake()
    {
        mIconButton = ObjectCommon.GetChildUIButton(gameObject,"head");
        if (mIconButton != null)
        {
            EventDelegate.Add(mIconButton.onClick, ShowPlayerInfo);
        }
        mIconBg = ObjectCommon.GetChildUISprite(gameObject, "head/bg");
        UISprite itemSprite = ObjectCommon.GetChildUISlicedSprite(gameObject, "head/ss3");
        UITexture itemTexture = ObjectCommon.GetChildUITexture(gameObject, "head/head_tex");
        if (mHeadIcon != null) { 
            mHeadIcon.SetIcon(itemSprite, itemTexture);
        }

        UIButton belongButton = gameObject.GetComponent<UIButton>();
        if (belongButton != null)
        {
            EventDelegate.Add(belongButton.onClick, OnNodeClick);
        }

        mPowerLabel = ObjectCommon.GetChildUILabel(gameObject,"l_pwr");
        if (mPowerLabel != null)
        {
            mPowerLabel.text = string.Empty;
        }

        mNameLabel = ObjectCommon.GetChildUILabel(gameObject,"l_name");
        if (mNameLabel != null)
        {
            mNameLabel.text = string.Empty;
        }

        mJobLabel = ObjectCommon.GetChildUILabel(gameObject,"l_class");
        if (mJobLabel != null)
        {
            mJobLabel.text = string.Empty;
        }

        mLvLabel = ObjectCommon.GetChildUILabel(gameObject,"l_lv");
        if (mLvLabel != null)
        {
            mLvLabel.text = string.Empty;
        }

        mNearbyLabel = ObjectCommon.GetChildUILabel(gameObject,"l_nearby");

        mSelect = ObjectCommon.GetChild(gameObject,"select");
        if (mSelect != null)
        {
            mSelect.SetActive(false);
        }

        mFlag = ObjectCommon.GetChildUISprite(gameObject,"img");
        mRoleSprite = ObjectCommon.GetChildUISlicedSprite(gameObject,"Renwuguadian");
        if (mRoleSprite != null)
        {
            // Registers the preview sprite with AvatarManager under playerAvatar once, before
            // SetData creates any preview into it.
            Singleton<AvatarManager>.GetInstance().AddUserAvatarSprite(mRoleSprite, "playerAvatar");
        }
        m_RoleModel = ObjectCommon.GetChild(gameObject, "user_guadian");

        mBg = ObjectCommon.GetChildUISprite(gameObject, "bg");
    }

    public void SetData(int index)
    {
        mTeamMemberIndex = index;
        CTeamMemberDataEx data = Singleton<TeamManager>.GetInstance().GetTeamMember(mTeamMemberIndex);
        // Empty slot: mData becomes null, so SetBgStatus picks the normal background, and the
        // nearby label is shown instead of member details.
        if(null == data)
        {
            mData = data;
            Clear();
            HeadClear();
            SetBgStatus(false);
            if (mNearbyLabel != null)
            {
                mNearbyLabel.gameObject.SetActive(true);
            }
            return;
        }
        // InternalClear hides the nearby label, the leader flag and the selection marker before
        // the member's details are written.
        InternalClear();
        SetBgStatus(false);
        if (mHeadIcon != null)
        {
            mHeadIcon.SetIconData(data.Sex, data.Role, data.CustomIcon);
        }
        
        if (mIconBg != null)
        {
            mIconBg.gameObject.SetActive(true);
        }
        
        // mData still holds the previous member at this point, so the leader check uses the new
        // member data directly.
        CTeamMemberDataEx leader = Singleton<TeamManager>.GetInstance().GetTeamMember(Singleton<TeamManager>.GetInstance().GetLeaderIndex());
        bool bIsLeader = Singleton<TeamManager>.GetInstance().IsInTeam() && leader != null && leader.FullId == data.FullId;
        if (mFlag != null)
        {
            mFlag.gameObject.SetActive(bIsLeader);
        }
        if (mNameLabel != null)
        {
            mNameLabel.text = data.Name;
        }
        if (mPowerLabel != null)
        {
            mPowerLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("TeamMemberPower"), data.Power);
        }
        if (mJobLabel != null)
        {
            // Each of the four known roles maps to a string-table key of the same name; any other
            // role leaves the class label empty.
            switch (data.Role)
            {
                case Common.ERole.MiaoYin:
                    mJobLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("MiaoYin");
                    break;
                case Common.ERole.TianMen:
                    mJobLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("TianMen");
                    break;
                case Common.ERole.BaiCao:
                    mJobLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BaiCao");
                    break;
                case Common.ERole.LingYun:
                    mJobLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("LingYun");
                    break;       
                default:
                    mJobLabel.text = string.Empty;
                    break;
            }
        }
        if (mLvLabel != null)
        {
            // BuildLv is a format string from the string table, and the level is inserted into it
            // as text.
            mLvLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuildLv"), data.Level.ToString());
        }
       
        // Local player's slot: any PlayerEntity left from a previous member is removed first,
        // because this slot uses the AvatarManager sprite preview instead.
        if (mTeamMemberIndex == Singleton<TeamManager>.GetInstance().GetMIndex())
        {
            EntityClear();
            // The same member with a sprite that already has an atlas and sprite name means a
            // preview exists, so only mData is refreshed.
            if (mData != null && mData.FullId == data.FullId
                && mRoleSprite.atlas != null && !string.IsNullOrEmpty(mRoleSprite.spriteName))
            {
                mData = data;
                return;
            }
            mData = data;
            if (mRoleSprite != null)
            {
                Singleton<AvatarManager>.GetInstance().InitAvatar(CameraRender.ERenderTargetType.EFullRenderTarget);
                Singleton<AvatarManager>.GetInstance().CreateUserAvatarPreview(mRoleSprite);
            }
        }
        else
        {
            // Another member's slot: the local-player sprite preview is cleared, and an existing
            // entity for the same FullId is kept rather than rebuilt.
            AvatarClear();
            if (mData != null && mData.FullId == data.FullId
                && mPlayerEntity != null)
            {
                mData = data;
                return;
            }
            mData = data;
            OnCharacterGenerate();
        }
    }

    public void OnCharacterGenerate()
    {
        if (mData == null)
        {
            return;
        }
        // Reuses an existing entity, so a slot that changes member rebuilds into the same
        // PlayerEntity instead of allocating a new one.
        if (mPlayerEntity == null)
        {
            mPlayerEntity = new PlayerEntity();
        }
        BellaZo.CharacterSheet sheet = Singleton<SheetManager>.GetInstance().GetSheetByID(mData.SheetId) as BellaZo.CharacterSheet;
        // If no CharacterSheet exists for SheetId, the entity stays allocated but unbuilt, and no
        // load callback is registered.
        if (sheet == null)
        {
            return;
        }
        mPlayerEntity.LoadLight = false;
        mPlayerEntity.BuildEntity(254, sheet);
        mPlayerEntity.SetMode(MBEHAV.EMode.NORMAL);
       
        PlayerSpawn charSpawn = mPlayerEntity.EntitySpawn as PlayerSpawn;
        if (charSpawn == null)
        {
            return ;
        }
        // Registered before the visual properties are applied. If the spawn is not a PlayerSpawn,
        // the method returns above and those updates are skipped too.
        charSpawn.RegisterLoadCompleteEvent(OnPlayerSpawnComplete);
       
        // Each of the three visual property sets is passed as its 64-bit value cast to long.
        mPlayerEntity.UpdateVisualPropertyVpa(0, (long)mData.VisualPropA.VProperty64, 0);
        mPlayerEntity.UpdateVisualPropertyVpb(0, (long)mData.VisualPropB.VProperty64, 0);
        mPlayerEntity.UpdateVisualPropertyVpc(0, (long)mData.VisualPropC.VProperty64, 0);
    }

    private void OnPlayerSpawnComplete(int result)
    {
        // Runs first so that an entity whose spawn is READY but has no instance yet gets
        // OnCharacterCreated called before InstanceObject is read below.
        UpdateUserStatus();
        if (mPlayerEntity == null)
        {
            return;
        }
        mPlayerEntity.SetActive(true);
        GameObject avatar = mPlayerEntity.GetInstance().InstanceObject;
        if (avatar == null)
        {
            return;
        }
        if (m_RoleModel != null)
        {
            // The loaded model goes to CAvatarManager with m_RoleModel as the mount and the User
            // layer. Without m_RoleModel, the entity is activated but not attached here.
            Singleton<CAvatarManager>.GetInstance().CreateMultiModelAvatar(
                m_RoleModel, avatar,
                LayerMask.NameToLayer("User"));
        }
    }

    /// <summary>
    /// 更新玩家状态，实例尚未创建且加载已就绪时调用OnCharacterCreated
    /// </summary>
    private void UpdateUserStatus()
    {
        if (mPlayerEntity == null)
        {
            return;
        }
        if(mPlayerEntity.GetInstance() == null ||
            mPlayerEntity.GetInstance().InstanceObject == null)
        {
            if (mPlayerEntity.EntitySpawn != null && mPlayerEntity.EntitySpawn.Status == SpawnData.SpawnStatus.READY)
            {
                // Unregistering keeps this spawn from calling OnPlayerSpawnComplete again.
                mPlayerEntity.EntitySpawn.UnRegisterLoadCompleteEvent(OnPlayerSpawnComplete);
                mPlayerEntity.OnCharacterCreated();
            }
        } 
    }

    private void SetBgStatus(bool isSelect = false)
    {
        if (isSelect)
        {
            ClientCommon.SetBgColorByType(mBg, Common.ItemBgColorType.IBCT_Selected);
        }
        else
        {
            if (mData != null)
            {
                // When not selected, the local player's slot is blue and other members are yellow;
                // an empty slot (mData null) gets the normal color.
                ClientCommon.SetBgColorByType(mBg, Singleton<TeamManager>.GetInstance().GetMIndex() == mTeamMemberIndex
                    ? Common.ItemBgColorType.IBCT_Blue : Common.ItemBgColorType.IBCT_Yellow);    
            }
            else
            {
                ClientCommon.SetBgColorByType(mBg, Common.ItemBgColorType.IBCT_Normal);
            }
        }
    }

    private void InternalClear()
    {
        if (mIconBg != null)
        {
            mIconBg.gameObject.SetActive(false);
        }
        if (mPowerLabel != null)
        {
            mPowerLabel.text = string.Empty;
        }
        if (mNameLabel != null)
        {
            mNameLabel.text = string.Empty;
        }
        if (mJobLabel != null)
        {
            mJobLabel.text = string.Empty; 
        }
        if (mNearbyLabel != null)
        {
            mNearbyLabel.gameObject.SetActive(false);
        }
        if (mLvLabel != null)
        {
            mLvLabel.text = string.Empty;
        }
        if (mSelect != null)
        {
            mSelect.SetActive(false);
        }
        if (mFlag != null)
        {
            mFlag.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Blanks the labels and removes both kinds of preview; the head icon is left to HeadClear or
    /// OnDestroy.
    /// </summary>
    public void Clear()
    {
        InternalClear();
        AvatarClear();
        EntityClear();
    }

    private void AvatarClear()
    {
        if (mRoleSprite != null)
        {
            // Dropping the atlas and sprite name also fails SetData's already-previewed check, so
            // the next local-player SetData rebuilds the preview.
            mRoleSprite.atlas = null;
        }
        if (mRoleSprite != null)
        {
            mRoleSprite.spriteName = string.Empty;
        }
    }

    private void EntityClear()
    {
        if(mPlayerEntity != null)
        {
            // OnRemoveOldEntity runs before the reference is dropped; a later OnCharacterGenerate
            // then creates a fresh PlayerEntity.
            mPlayerEntity.OnRemoveOldEntity();
            mPlayerEntity = null;
        }
    }

    private void OnDestroy()
    {
        Clear();
        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
            mHeadIcon = null;
        }
    }

    //是不是队长
    public bool IsLeader()
    {
        // Uses the same FullId comparison as SetData's leader flag, but against mData, so it
        // reflects the member last shown. Returns false for an empty slot or when not in a team.
        if(mData == null || !Singleton<TeamManager>.GetInstance().IsInTeam())
        {
           return false; 
        }
        CTeamMemberDataEx leader = Singleton<TeamManager>.GetInstance().GetTeamMember(Singleton<TeamManager>.GetInstance().GetLeaderIndex());
        if ( leader != null && mData != null && leader.FullId == mData.FullId)
        {
            return true;
        }
        return false;
    }

    private void ShowPlayerInfo()
    {
        if (mData == null)
        {
            // An empty slot opens team_panel with the argument list {"2"}; a filled slot opens
            // team_detail_panel for this index.
            GameUIManager.instance.ShowWindow("team_panel", true, new List<string> { "2" });
        }
        else
        { 
            GameUIManager.instance.ShowWindow("team_detail_panel",true, mTeamMemberIndex);
        }
    }

    private void HeadClear()
    {
        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
        } 
    }

    #region 响应上级UI传过来的事件

    private void OnNodeClick()
    {
        if(mCachedCallback != null)
        {
            // Passes this node's GameObject so that one callback shared by several nodes can tell
            // which one was clicked.
            mCachedCallback(gameObject);
        }
    }

    /// <summary>
    /// Selection changes both the background color, through SetBgStatus, and the select marker.
    /// Passing false restores the member or empty color.
    /// </summary>
    public void SetSelect(bool boo)
    {
        SetBgStatus(boo);
        if (mSelect != null)
        {
            mSelect.SetActive(boo);
        }
    }

    public void SetCallback(System.Action<GameObject> callback)
    {
        // Holds a single callback: a later call replaces it, and null disables node clicks.
        mCachedCallback = callback;
    }
    #endregion
}

/// <summary>
/// Singleton exposing a shared list of ints as m_ListViewDataList, created once with the instance.
/// </summary>
public class UITeamMemberNodeData : Singleton<UITeamMemberNodeData>
{
    public List<int> m_ListViewDataList = new List<int>();
}
