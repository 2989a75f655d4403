/*
 * Older radar marker that follows an EntityCL, reused through slots, IsFree, ReActive and
 * UnActive. AnchorIcon picks a sprite name and pixel size from the entity type, quest state, token
 * flag, attackability and platform, then stores the size in localScale. It looks the name up in
 * the UIResourceManager sprite map, and SetSpriteIcon applies the atlas and sprite and converts
 * the scale into sprite dimensions with a scale of 1. OnUpdate only toggles visibility, from
 * IsUserCanSee and a living-character check; it never moves the marker. The static temporaries are
 * shared by every instance.
 */
using System.Text;
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using T3GameClient;
using BellaZo;
using BattleModule;

public class RadarObjectInfo
{
    private UIAtlas mAtlatResource;
    /// <summary>
    /// Public, and cleared by UnActive through ClearInfo.
    /// </summary>
    public EntityCL mLinkedEntity;
    GameObject mGameObject;
    UISlicedSprite mIcon;
    UIResourceManager.SpriteSet mSpriteSet;
    bool mIsFree;

    private Vector3 mEntityPos;

    /// <summary>
    /// Set through SetTokenPlayer and reset to false when the marker is released.
    /// </summary>
    private bool mTokenPlayer;

    public RadarObjectInfo(byte slot)
    {
        Init(slot);
    }

    private static List<UIResourceManager.SpriteSet> tempSprite = new List<UIResourceManager.SpriteSet>();
    private static Vector3 mTempVct3Container = new Vector3();
    private static StringBuilderEx mStrBuilder = new StringBuilderEx(20);

    /// <summary>
    /// Re-anchors only when the flag actually changes.
    /// </summary>
    public void SetTokenPlayer(bool isTokenPlayer)
    {
        if (mTokenPlayer != isTokenPlayer)
        {
            mTokenPlayer = isTokenPlayer;
            AnchorIcon();
        }
    }

    public void Init(byte slot)
    {
        mGameObject = new GameObject(slot.ToString());
        mIsFree = false;
        mEntityPos = Vector3.zero;
        mTokenPlayer = false;
    }

    public bool IsFree()
    {
        return mIsFree;
    }

    /// <summary>
    /// Neither the parent nor the object is null-checked here, so both must exist; frameCount is
    /// not read.
    /// </summary>
    public void SetInfo(EntityCL entity, Transform parent, int frameCount)
    {
        Transform transform = mGameObject.transform;
        mLinkedEntity = entity;
        transform.parent = parent.transform;
        mTempVct3Container.Set(0, 0, -0.1f);
        transform.localPosition = mTempVct3Container;

        mTempVct3Container.Set(1, 1, 0.1f);
        transform.localScale = mTempVct3Container;
        mGameObject.layer = NGUIExTools.mUILayer;
        AnchorIcon();
    }

    /// <summary>
    /// A null entity makes AnchorIcon return early, leaving the previous sprite and scale in place.
    /// </summary>
    public void ReActive(EntityCL entity)
    {
        mLinkedEntity = entity;
        mIsFree = false;
        if (mGameObject != null)
        {
            mGameObject.SetActive(true);
            AnchorIcon();
        }
    }

    /// <summary>
    /// Hides the object first, then drops the entity and the token flag so the slot can be reused.
    /// </summary>
    public void UnActive()
    {
        mIsFree = true;
        if (mGameObject != null)
        {
            mGameObject.SetActive(false);
            ClearInfo();
        }
    }

    /// <summary>
    /// Only the scan radius is read; a marker stays hidden while out of range, not a
    /// CharacterEntity, or dead.
    /// </summary>
    public void OnUpdate(float scanRadius, float mapOriSize, float currentZoom)
    {
        if (mGameObject == null)
            return;

        if (!IsUserCanSee(scanRadius))
        {
            mGameObject.SetActive(false);
            return;
        }

        CharacterEntity character = mLinkedEntity as CharacterEntity;
        if (character == null || character.EntityIsDead())
        {
            mGameObject.SetActive(false);
            return;
        }

        if (!mGameObject.activeSelf)
        {
            mGameObject.SetActive(true);
        }
    }

    public void ChangeIcon()
    {
        AnchorIcon();
    }

    /// <summary>
    /// Starts from a platform size (10x10 on platform 0, otherwise 4x4), which monsters and
    /// attackable players keep. For example, an NPC with a quest to accept on another platform gets
    /// "Quest_Icon_canpick" at 20x20.
    /// </summary>
    private void AnchorIcon()
    {
        if (xyjClient.Setting.Platform == 0)
        {
            mTempVct3Container.Set(10, 10, 1);                      // PC保持原始作者定义的大小
        }
        else
        {
            mTempVct3Container.Set(4, 4, 1);                        // 双平台兼容手机版大小
        }
        // Cleared before the early returns, so a stale name from another marker is never used.
        mStrBuilder.Length = 0;
        if (mGameObject == null)
            return;

        if (mLinkedEntity == null)
        {
            return;
        }

        // Entity types without a case, and an NPC that is not an NPCEntity, add no sprite name.
        switch (mLinkedEntity.GetEntityType())
        {
            case EntityType.SimpleNpc:
                mTempVct3Container.Set(8, 8, 1);
                mStrBuilder.Append("Radar_Icon_Teleport");
                break;
            case EntityType.NPC:
                if (mLinkedEntity.GetNPCType() == NPCType.Monster)
                {
                    mStrBuilder.Append("Radar_Icon_Monster");
                }
                else
                {
                    NPCEntity npc = mLinkedEntity as NPCEntity;
                    if (npc == null)
                    {
                        break;
                    }

                    switch (QuestMgrEx.GetInstance().GetNPCIconState(npc.GetNpcAlias()))
                    {
                        case enQuestState.enCanAcc:
                        case enQuestState.enCannotCommit:
                        case enQuestState.enCanCommit:
                            mStrBuilder.Append(QuestStateStr(QuestMgrEx.GetInstance().GetNPCIconState(npc.GetNpcAlias())));
                            if (xyjClient.Setting.Platform == 0)
                            {
                                mTempVct3Container.Set(16, 14, 1);            // 双平台兼容NPC任务图标大小
                            }
                            else
                            {
                                mTempVct3Container.Set(20, 20, 1);
                            }
                            break;
                        default:
                            mStrBuilder.Append("Radar_Icon_NPC");
                            mTempVct3Container.Set(8, 8, 1);
                            break;
                    }

                }
                break;
            case EntityType.Player:
                if (mTokenPlayer)
                {
                    mTempVct3Container.Set(16, 16, 1);
                    mStrBuilder.Append("Radar_Icon_Token");
                }
                else
                {
                    PlayerEntity player = mLinkedEntity as PlayerEntity;
                    if (player == null)
                    {
                        mStrBuilder.Append("Radar_Icon_NPC");
                        break;
                    }

                    // Players the user can attack share the monster icon; all others use the NPC
                    // icon.
                    if (player.UserCanAttack())
                    {
                        mStrBuilder.Append("Radar_Icon_Monster");
                    }
                    else
                    {
                        mStrBuilder.Append("Radar_Icon_NPC");
                    }
                }
                break;
            default:
                break;
        }

        if (mGameObject != null)
        {
            mGameObject.transform.localScale = mTempVct3Container;
        }

        // A name with no entry sets mSpriteSet to null, and SetSpriteIcon then clears the sprite.
        UIResourceManager.instance.mSpriteMap.TryGetValue(mStrBuilder.ToString(), out tempSprite);
        if (tempSprite != null && tempSprite.Count > 0)
        {
            mSpriteSet = tempSprite[0];
            SetSpriteIcon(mSpriteSet);
        }
        else
        {
            mSpriteSet = null;
            SetSpriteIcon(mSpriteSet);
        }
    }

    /// <summary>
    /// Any other state gives an empty name.
    /// </summary>
    string QuestStateStr(enQuestState state)
    {
        string result = string.Empty;

        if (state == enQuestState.enCannotCommit)
        {
            result = "Quest_Icon_ing";
        }
        else if (state == enQuestState.enCanAcc)
        {
            result = "Quest_Icon_canpick";
        }
        else if (state == enQuestState.enCanCommit)
        {
            result = "Quest_Icon_cancommit";
        }
        return result;
    }

    /// <summary>
    /// Converts the scale left by AnchorIcon into sprite dimensions and then resets the scale to
    /// one: a scale of (20,20,1) gives a 20x20 sprite at scale 1.
    /// </summary>
    private void SetSpriteIcon(UIResourceManager.SpriteSet spriteSet)
    {
        if (spriteSet == null || string.IsNullOrEmpty(mSpriteSet.atlas))
        {
            mAtlatResource = null;
        }
        else
        {
            // The load callback UpdataSpriteIcon reapplies the sprite once the atlas batch
            // completes.
            mAtlatResource = UIResourceManager.instance.GetResource<UIAtlas>(mSpriteSet.atlas,
                new WWWLoaderBatch.BatchComplete(UpdataSpriteIcon));
        }
        
        if (mIcon == null && mGameObject != null)
        {
            mIcon = mGameObject.AddComponent<UISlicedSprite>();
        }
        if (mSpriteSet != null)
        {
            mIcon.atlas = mAtlatResource;
            mIcon.spriteName = mSpriteSet.sprite;
            mIcon.enabled = true;
        }
        else
        {
            mIcon.spriteName = string.Empty;
            mIcon.atlas = null;
        }

        if (mGameObject != null)
        {
            mTempVct3Container = mGameObject.transform.localScale;
            if (mIcon != null)
            {
                mIcon.width = 6;
                mIcon.height = 6;
                mIcon.SetDimensions((int)mTempVct3Container.x, (int)mTempVct3Container.y);
                mTempVct3Container.Set(1, 1, 1);
                mGameObject.transform.localScale = mTempVct3Container;
            }
        }
    }

    /// <summary>
    /// Copies the current sprite size back into the scale so that SetSpriteIcon's conversion keeps
    /// it: a 20x20 sprite becomes scale (20,20,1) and stays 20x20 instead of shrinking to 1x1.
    /// </summary>
    private void UpdataSpriteIcon(WWWLoaderBatch assetDep)
    {
        if (mIcon != null && mGameObject != null)
        {
            mTempVct3Container.Set(mIcon.width, mIcon.height, 1);
            mGameObject.transform.localScale = mTempVct3Container;
        }
        SetSpriteIcon(mSpriteSet);
    }

    /// <summary>
    /// The entity's instance object must exist and be active, and DisplayInRadar must be set. Only
    /// platform 0 adds a range test around entity 0 on the x/z plane: with radius 10, offsets 6 and
    /// 8 give 100 and pass, while 8 and 8 give 128 and fail.
    /// </summary>
    private bool IsUserCanSee(float scanRadius)
    {
        if (mLinkedEntity == null)
            return false;
        if (mLinkedEntity.GetInstance() == null)
            return false;
        if (mLinkedEntity.GetInstance().InstanceObject == null)
            return false;
        if (!mLinkedEntity.GetInstance().InstanceObject.activeSelf)
            return false;

        if (!mLinkedEntity.DisplayInRadar)
            return false;

        if (xyjClient.Setting.Platform == 0)
        {
            float scanRadius2 = scanRadius * scanRadius;
            if (mLinkedEntity == null || mLinkedEntity.GetInstance() == null)
            {
                return false;
            }
            //裁剪掉圆角
            float userPositionX, userPositionZ, soundX, soundZ, length2;

            EntityCL userEntity = EntityManager.GetInstance().GetEntity(0);
            if (userEntity != null)
            {
                userPositionX = userEntity.GetPosition().x;
                userPositionZ = userEntity.GetPosition().z;
            }
            else
            {
                return false;
            }
            soundX = Math.Abs(userPositionX - mLinkedEntity.GetPosition().x);
            // The per-axis checks reject far entities before the squared distance is computed.
            if (soundX > scanRadius)
            {
                return false;
            }

            soundZ = Math.Abs(userPositionZ - mLinkedEntity.GetPosition().z);
            if (soundZ > scanRadius)
            {
                return false;
            }

            length2 = soundZ * soundZ + soundX * soundX;
            if (length2 > scanRadius2)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Leaves the GameObject and sprite in place for the next entity.
    /// </summary>
    private void ClearInfo()
    {
        mLinkedEntity = null;
        mTokenPlayer = false;
    }
}
