/*
 * Radar marker for a quest-giving or teleport NPC, keyed by alias and a mission-giver state,
 * reused through IsFree, UnActive, ReActive and SetData. SetInfo parents and layers the object and
 * then calls AnchorIcon. AnchorIcon picks a sprite name and a pixel size from the state, stores
 * the size in localScale and looks the name up in the UIResourceManager sprite map.
 * UpdataSpriteIcon then assigns the atlas and sprite and moves the size from the scale into sprite
 * width and height. Callers place the marker through SetLocation, and the static temporaries are
 * shared by all instances.
 */
using System.Text;
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;
using BellaZo;

internal class RadarNPCInfo
{
    UIAtlas mAtlatResource;

    private uint npcAlias;
    /// <summary>
    /// Holds a TNPCMissionGiverState value that AnchorIcon casts back.
    /// </summary>
    private uint state;         //NPC 状态
    GameObject mGameObject;
    UISlicedSprite mIcon;
    UIResourceManager.SpriteSet mSpriteSet;

    /// <summary>
    /// True only after UnActive; Init, SetData and ReActive all clear it.
    /// </summary>
    private bool mIsFree = false;

    private static List<UIResourceManager.SpriteSet> tempSprite = new List<UIResourceManager.SpriteSet>();
    private static Vector3 mTempVct3Container = new Vector3();
    private static StringBuilderEx mStrBuilder = new StringBuilderEx(20);

    public RadarNPCInfo(uint alias, uint state)
    {
        Init(alias, state);
    }

    public void Init(uint alias, uint state)
    {
        mGameObject = new GameObject(alias.ToString());
        npcAlias = alias;
        this.state = state;
        mIsFree = false;
    }

    /// <summary>
    /// Does not refresh the icon; a following ChangeIcon or ReActive shows the new state.
    /// </summary>
    public void SetData(uint alias, uint state)
    {
        npcAlias = alias;
        this.state = state;
        mIsFree = false;
    }

    public bool IsFree()
    {
        return mIsFree;
    }

    public void SetLocation(Vector3 location)
    {
        if (mGameObject == null)
            return;

        mGameObject.transform.localPosition = location;
    }

    public void SetInfo(Transform parent)
    {
        if (mGameObject == null)
            return;

        // Sets the parent first, so the position and scale below are relative to the radar panel.
        mGameObject.transform.parent = parent;
        mTempVct3Container.Set(0, 0, -0.1f);
        mGameObject.transform.localPosition = mTempVct3Container;

        mTempVct3Container.Set(1, 1, 0.1f);
        mGameObject.transform.localScale = mTempVct3Container;
        mGameObject.layer = NGUIExTools.mUILayer;
        AnchorIcon();
    }

    public uint GetAlias()
    {
        return npcAlias;
    }

    public void ReActive()
    {
        mIsFree = false;
        if (mGameObject != null)
        {
            mGameObject.SetActive(true);
            AnchorIcon();
        }
    }

    public void UnActive()
    {
        mIsFree = true;
        if (mGameObject != null)
        {
            mGameObject.SetActive(false);
        }
    }

    public void ChangeIcon()
    {
        AnchorIcon();
    }

    /// <summary>
    /// Starts from a platform size (10x10 on platform 0, otherwise 4x4). Quest states use 16x14 or
    /// 16x16, teleport states use 16x16, and other states keep the platform size with the NPC icon.
    /// </summary>
    private void AnchorIcon()
    {
        if (xyjClient.Setting.Platform == 0)
        {
            mTempVct3Container.Set(10, 10, 1);
        }
        else
        {
            mTempVct3Container.Set(4, 4, 1);             // 双平台兼容图标大小
        }
        // The shared builder is emptied before the null check, so no earlier marker's name is
        // carried over.
        mStrBuilder.Length = 0;
        if (mGameObject == null)
            return;
        switch ((TNPCMissionGiverState)state)
        {
            case TNPCMissionGiverState.ListHasAlreadyTakenMissions:
            case TNPCMissionGiverState.ListHasAvailableMission:
            case TNPCMissionGiverState.ListHasAlreadyDoneMissions:
                // QuestIconManager supplies the sprite name for the quest state.
                mStrBuilder.Append(QuestIconManager.GetInstance().GetQuestSymbol((TNPCMissionGiverState)state));
                if (xyjClient.Setting.Platform == 0)
                {
                    mTempVct3Container.Set(16, 14, 1);            // 双平台兼容NPC任务图标大小
                }
                else
                {
                    mTempVct3Container.Set(16, 16, 1);            // 双平台兼容NPC任务图标大小
                }
                break;

            case TNPCMissionGiverState.NpcTeleportState:
            case TNPCMissionGiverState.EnterDgTpState:
            case TNPCMissionGiverState.LeaveDgTpState:
            case TNPCMissionGiverState.EnterWildTpState:
                mTempVct3Container.Set(16, 16, 1);
                mStrBuilder.Append("Radar_Icon_Teleport");
                break;

            default:
                mStrBuilder.Append("Radar_Icon_NPC");
                break;
        }

        if (mGameObject != null)
        {
            // The scale temporarily carries the pixel size; UpdataSpriteIcon converts it back to a
            // scale of 1.
            mGameObject.transform.localScale = mTempVct3Container;
        }

        // When the name has no entry, no sprite set is assigned and the icon is left unchanged.
        UIResourceManager.instance.mSpriteMap.TryGetValue(mStrBuilder.ToString(), out tempSprite);
        if (tempSprite != null && tempSprite.Count > 0)
        {
            mSpriteSet = tempSprite[0];
            // Called directly with null here; the same method is also the atlas load callback.
            UpdataSpriteIcon(null);
        }
    }

    /// <summary>
    /// Reruns as the load callback, so the atlas and sprite are assigned again once loading
    /// finishes; the sprite component is created on the first pass.
    /// </summary>
    private void UpdataSpriteIcon(WWWLoaderBatch NullPointer)
    {
        if (mSpriteSet == null || string.IsNullOrEmpty(mSpriteSet.atlas))
        {
            mAtlatResource = null;
        }
        else
        {
            mAtlatResource = UIResourceManager.instance.GetAtlasResource(mSpriteSet.atlas, mIcon,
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
            // Turns the scale set in AnchorIcon into pixel size, e.g. (16,14,1) gives a 16x14
            // sprite at scale 1; a second pass without AnchorIcon reads a scale of 1 and keeps the size.
            mTempVct3Container = mGameObject.transform.localScale;
            if (mIcon != null && mTempVct3Container != Vector3.one)
            {
                mIcon.width = (int)mTempVct3Container.x;
                mIcon.height = (int)mTempVct3Container.y;
                mTempVct3Container.Set(1, 1, 1);
                mGameObject.transform.localScale = mTempVct3Container;
            }
        }
    }
}
