/*
 * Keeps one radar marker in step with a game entity: a GameObject under the radar panel that
 * carries a sliced sprite whose look depends on what kind of entity it follows. The constructor
 * builds, parents and layers the object. FlushIconInfo then picks an icon type from the entity
 * kind, and SetSpriteIconData looks that type up in RadarIconManager to set the atlas, sprite,
 * colour and size. Each OnUpdate hides the marker unless the entity is a living, active character
 * shown on radar, re-picks player icons and asks the radar singleton for the marker's local
 * position. ReActive and UnActive let a pooled marker follow another entity, while Clear destroys
 * it.
 */
using UnityEngine;
using T3GameClient;

/// <summary>
/// 用于NGUI标记的类
/// </summary>
public class NewRadarObjectInfo
{
    /// <summary>
    /// Entity being followed; null after ClearIconInfo, which makes FlushIconInfo return early and
    /// RefreshView hide the object.
    /// </summary>
    private EntityCL mRelateEntity;
    private GameObject mGameObj;
    private UIAtlas mAtlas;
    private UISlicedSprite mIcon;
    private RadarIconInfo mRadarIconInfo;

    /// <summary>
    /// Kept between flushes, so the non-monster early return in SetNpcDate leaves whatever type the
    /// previous flush chose.
    /// </summary>
    private RadarIconType mIconType = RadarIconType.RadarIconNeutral;
    private Vector3 mEntityPos = Vector3.zero;

    /// <summary>
    /// Init sets this to false before the first flush, so a SetTokenPlayer(true) right after
    /// construction does trigger a refresh.
    /// </summary>
    private bool mTokenPlayer = true;

    private int mIconDepth;
    /// <summary>
    /// Base for GetDepth: with a base of 10, teammates draw at 9, players at 8 and every other icon
    /// at 7.
    /// </summary>
    private int mBaseDepth;

    private CUINewOverAllRadar radarIns;

    /// <summary>
    /// The base depth and radar instance are stored before Init and SetIconInfo, because the first
    /// flush already reads both.
    /// </summary>
    public NewRadarObjectInfo(byte slot, EntityCL entity, Transform parent, int depth)
    {
        mBaseDepth = depth;
        radarIns = CUINewOverAllRadar.GetInstance();
        Init(slot);
        SetIconInfo(entity, parent, depth);
    }

    /// <summary>
    /// Static, so every marker shares it; each use sets it immediately before reading it within the
    /// same call.
    /// </summary>
    private static Vector3 mTempVector3 = Vector3.zero;

    private void Init(byte slot)
    {
        // The object is named after the slot number, e.g. slot 3 gives "3".
        mGameObj = new GameObject(slot.ToString());
        mEntityPos = Vector3.zero;
        mTokenPlayer = false;
    }

    /// <summary>
    /// A null entity leaves mRelateEntity unset, so the flush at the end returns early; a null
    /// parent leaves the object at the scene root.
    /// </summary>
    private void SetIconInfo(EntityCL entity, Transform parent, int depth)
    {
        if (mGameObj != null)
        {
            Transform transform = mGameObj.transform;
            if (entity != null)
            {
                mRelateEntity = entity;
            }
            if (parent != null)
            {
                transform.parent = parent.transform;
            }
            // Places the marker 0.1 toward negative z from its parent, with a z scale of 0.1.
            mTempVector3.Set(0, 0, -0.1f);
            transform.localPosition = mTempVector3;

            mTempVector3.Set(1, 1, 0.1f);
            transform.localScale = mTempVector3;

            mGameObj.layer = NGUIExTools.mUILayer;

            FlushIconInfo();
        }
    }

    /// <summary>
    /// Clearing first drops the old entity and resets the token flag to false; a null entity leaves
    /// the marker empty, so OnUpdate hides it.
    /// </summary>
    public void ReActive(EntityCL entity)
    {
        ClearIconInfo();

        if (entity != null)
        {
            mRelateEntity = entity;
        }
        if (mGameObj != null)
        {
            FlushIconInfo();
            // Positions the marker at once instead of waiting for the next update; OnUpdate does
            // not read its three arguments.
            OnUpdate(0, 0, 0);
        }
    }

    /// <summary>
    /// Unlike Clear, the object is kept for reuse, only hidden and detached from its entity.
    /// </summary>
    public void UnActive()
    {
        if (mGameObj != null)
        {
            mGameObj.SetActive(false);
            ClearIconInfo();
        }
    }

    /// <summary>
    /// The arguments are unused; RefreshView both decides and applies visibility, so a hidden
    /// marker returns before any repositioning.
    /// </summary>
    public void OnUpdate(float scanRadius, float mapOriSize, float currentZoom)
    {
        if (mGameObj == null || radarIns == null || !RefreshView())
        {
            return;
        }
        // Player icons are re-picked on every update, so a change in team or hostility shows at
        // the next update.
        RefreshIcon();
        Vector3 vct3 = mRelateEntity.GetPosition();

        // The radar writes the position into the shared static vector by ref, which then becomes
        // the local position.
        radarIns.ComputeEntityLocalPos(ref mTempVector3, mRelateEntity);
        mGameObj.transform.localPosition = mTempVector3;
        mEntityPos = vct3;
    }

    void RefreshIcon()
    {
        if (mRelateEntity != null && mRelateEntity.IsPlayer())
        {
            ChangeIcon();
        }
    }

    public void ChangeIcon()
    {
        FlushIconInfo();
    }

    /// <summary>
    /// Flushes only on a real change; repeating the same value does nothing.
    /// </summary>
    public void SetTokenPlayer(bool isTokenPlayer)
    {
        if (mTokenPlayer != isTokenPlayer)
        {
            mTokenPlayer = isTokenPlayer;
            FlushIconInfo();
        }
    }

    void FlushIconInfo()
    {
        if (mGameObj == null || mRelateEntity == null)
        {
            return;
        }
        // Visibility is set before the type is chosen, and the icon is updated even while hidden,
        // so it is ready when the marker reappears.
        RefreshView();

        EntityType type = mRelateEntity.GetEntityType();
        switch (type)
        {
            case EntityType.SimpleNpc:
                SetTeleportData();
                break;
            case EntityType.NPC:
                SetNpcDate();
                break;
            case EntityType.Player:
                SetPlayerData();
                break;
            default:
                SetDefaultData();
                break;
        }
        SetSpriteIconData();
    }

    /// <summary>
    /// 刷新移动对象的显示
    /// </summary>
    bool RefreshView()
    {
        bool visible = false;
        if (mRelateEntity != null)
        {
            CharacterEntity character = mRelateEntity as CharacterEntity;
            // A non-CharacterEntity is always hidden, even when DisplayInRadar is true.
            visible = mRelateEntity.DisplayInRadar && mRelateEntity.IsActive() && (character != null && character.IsActive() && !character.EntityIsDead());
        }

        ShowIcon(visible);

        return visible;
    }

    private void SetTeleportData()
    {
        mIconType = RadarIconType.RadarIconTeleport;
    }

    /// <summary>
    /// Monsters are enemies, except in an SPIMBattle dungeon, where a guardian whose camp ID equals
    /// the user's mPvpClamp shows as neutral: camp 2 with mPvpClamp 2 gives Neutral, and camp 2
    /// with mPvpClamp 1 stays Enemy.
    /// </summary>
    private void SetNpcDate()
    {
        if (mRelateEntity == null)
        {
            return;
        }

        if (mRelateEntity.IsMonster())
        {
            mIconType = RadarIconType.RadarIconEnemy;

            if (DungeonManager.GetInstance().GetDunType() == Common.TDungeonType.SPIMBattle)
            {
                BellaZo.NpcSheet sheet = mRelateEntity.GetEntitySheet() as BellaZo.NpcSheet;
                if (sheet == null)
                    return;

                UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
                if (userEntity == null)
                    return;

                if (sheet.mGuardianStatus)
                {
                    uint factionID = (uint)sheet.mGuardianCampID;
                    uint addtionID = userEntity.mPvpClamp;
                    if (factionID == addtionID)
                    {
                        mIconType = RadarIconType.RadarIconNeutral;
                    }
                }
            }
        }
        else
        {
            NPCEntity npc = mRelateEntity as NPCEntity;
            if (npc == null)
            {
                return;
            }


            // Quest states win over hostility: an enemy NPC with a quest to accept still shows the
            // quest icon.
            Common.enQuestState state = QuestMgrEx.GetInstance().GetNPCIconState(npc.GetNpcAlias());
            if (state == Common.enQuestState.enCanAcc || state == Common.enQuestState.enCanCommit || state == Common.enQuestState.enCannotCommit)
            {
                mIconType = GetQuestIconState(QuestMgrEx.GetInstance().GetNPCIconState(npc.GetNpcAlias()));
            }
            else if (npc.FriendShipType == BattleModule.EmFriendShipType.EmEnemy)
            {
                mIconType = RadarIconType.RadarIconEnemy;
            }
            else
            {
                mIconType = RadarIconType.RadarIconNpc;
            }
        }
    }

    /// <summary>
    /// Priority is token, then teammate, then enemy, then ordinary player; an entity that is not a
    /// PlayerEntity falls back to neutral.
    /// </summary>
    private void SetPlayerData()
    {
        if (mTokenPlayer)
        {
            mIconType = RadarIconType.RadarIconToken;
        }
        else
        {
            PlayerEntity player = mRelateEntity as PlayerEntity;
            if (player != null)
            {
                if (TeamManager.GetInstance().IsTeammate(player.mEntityID))
                {
                    mIconType = RadarIconType.RadarIconTeamMate;
                }
                else if (player.FriendShipType == BattleModule.EmFriendShipType.EmEnemy)
                {
                    mIconType = RadarIconType.RadarIconEnemy;
                }
                else
                {
                    mIconType = RadarIconType.RadarIconPlayer;
                }
            }
            else
            {
                SetDefaultData();
            }
        }
    }

    /// <summary>
    /// Maps an enemy to the enemy icon and every other friendship type to the NPC icon.
    /// </summary>
    private RadarIconType GetRadarIconTypeBy(BattleModule.EmFriendShipType friendShipType)
    {
        switch (friendShipType)
        {
            case BattleModule.EmFriendShipType.EmEnemy:
                return RadarIconType.RadarIconEnemy;
        }

        return RadarIconType.RadarIconNpc;
    }
    private void SetDefaultData()
    {
        mIconType = RadarIconType.RadarIconNeutral;
    }

    private void SetSpriteIconData()
    {
        // Null when the loaded config has no icon of the mapped name; the sprite then keeps its
        // previous look.
        mRadarIconInfo = RadarIconManager.Instance.GetRadarIconInfoByType(mIconType);
        if (mRadarIconInfo == null)
        {
            return;
        }

        SetSpriteIcon();
    }


    /// <summary>
    /// Also stores the result in mIconDepth; it is only applied when the sprite is first added, so
    /// the type at the first flush fixes the depth.
    /// </summary>
    private int GetDepth()
    {
        switch (mIconType)
        {
            case RadarIconType.RadarIconTeamMate:
                mIconDepth = mBaseDepth - 1;
                break;
            case RadarIconType.RadarIconPlayer:
                mIconDepth = mBaseDepth - 2;
                break;
            default:
                mIconDepth = mBaseDepth - 3;
                break;
        }
        return mIconDepth;
    }

    private void SetSpriteIcon()
    {
        if (mIcon == null && mGameObj != null)
        {
            // The sprite component is added once and reused by every later flush.
            mIcon = mGameObj.AddComponent<UISlicedSprite>();
            if (mIcon != null)
            {
                mIcon.depth = GetDepth();
            }
        }
        if (mIcon == null)
        {
            return;
        }

        if (mRadarIconInfo == null)
        {
            mIcon.spriteName = string.Empty;
            mIcon.atlas = null;
            return;
        }

        if (mRadarIconInfo != null)
        {
            // The load callback UpdateSpriteIcon reruns this method when the batch completes, so
            // the atlas is applied again after loading.
            mAtlas = UIResourceManager.instance.GetResource<UIAtlas>(mRadarIconInfo.mAtlas,
                                        new WWWLoaderBatch.BatchComplete(UpdateSpriteIcon));

            mIcon.atlas = mAtlas;
            mIcon.spriteName = mRadarIconInfo.mSprite;
            // Colour comes from the config colour string, and size comes from the config width and
            // height.
            mIcon.color = MapMarkManager.Get16Str2Color(mRadarIconInfo.mColor);
            mIcon.enabled = true;
            mIcon.SetDimensions(mRadarIconInfo.mWidth, mRadarIconInfo.mHeight);
        }
    }

    private void UpdateSpriteIcon(WWWLoaderBatch assetDep)
    {
        // A null batch is ignored and the sprite is left as it is.
        if (assetDep == null)
            return;

        SetSpriteIcon();
    }

    /// <summary>
    /// NPC 的任务头顶图片
    /// </summary>
    private RadarIconType GetQuestIconState(Common.enQuestState state)
    {
        if (state == Common.enQuestState.enCannotCommit)
        {
            return RadarIconType.Questing;
        }
        else if (state == Common.enQuestState.enCanAcc)
        {
            return RadarIconType.QuestCanPick;
        }
        else if (state == Common.enQuestState.enCanCommit)
        {
            return RadarIconType.QuestCanCommit;
        }

        return RadarIconType.RadarIconNeutral;
    }

    /// <summary>
    /// Removes the marker for good: its object is destroyed and its entity forgotten.
    /// </summary>
    public void Clear()
    {
        // Clears the entity first, then destroys the object and nulls it so every later call
        // returns early.
        ClearIconInfo();
        if (mGameObj != null)
        {
            Object.Destroy(mGameObj);
            mGameObj = null;
        }
    }

    private void ClearIconInfo()
    {
        // Also resets the token flag, so a reused marker starts as a non-token marker.
        mTempVector3 = Vector3.zero;
        mEntityPos = Vector3.zero;
        mRelateEntity = null;
        mTokenPlayer = false;
    }

    private void ShowIcon(bool show)
    {
        if (mGameObj != null)
        {
            mGameObj.SetActive(show);
        }
    }

    public EntityCL GetRelateEntity()
    {
        return mRelateEntity;
    }
}
