/*
 * Shows one map marker, such as a portal or a quest NPC: an icon placed from the marker's world
 * position, an optional name label and a quest-state badge. SetInfo stores the CMarkInfo and the
 * shared UIAreaMapPosTool, then runs SetIcon, SetName and SetQuest in that order. SetQuest places
 * its badge relative to the icon, so the icon must be positioned first. The child sprites and the
 * label are found lazily by the child names icon, quest and name, then cached. Both sprites load
 * through SetSprite, which releases any previously held atlas and relies on the completion
 * callbacks when the atlas is still loading.
 */
using System;
using UnityEngine;
using T3GameClient;

/// <summary>
/// 传送门、任务npc等
/// </summary>
public class UIAreaMapMarkInfo : MonoBehaviour
{
    /// <summary>
    /// Set only by SetInfo and cleared by Clear; SetSprite and AtlasLoadComplete do nothing while
    /// it is null.
    /// </summary>
    protected CMarkInfo mInfo;

    protected UISprite mIconSprite;
    protected UISprite mQuestSprite;
    protected ExUIRichLabel mNameLabel;
    protected UIAreaMapPosTool mPosTool;

    protected string mQuestAtlasName = string.Empty;
    protected string mQuestSpriteName = string.Empty;

    public UISprite iconSprite
    {
        get
        {
            if (mIconSprite == null)
            {
                mIconSprite = ObjectCommon.GetChildUISprite(gameObject, "icon");
            }

            return mIconSprite;
        }
    }

    public UISprite questSprite
    {
        get
        {
            if (mQuestSprite == null)
            {
                mQuestSprite = ObjectCommon.GetChildUISprite(gameObject, "quest");
            }

            return mQuestSprite;
        }
    }

    public ExUIRichLabel nameLabel
    {
        get
        {
            if (mNameLabel == null)
            {
                mNameLabel = ObjectCommon.GetChildRichLabel(gameObject, "name");
            }

            return mNameLabel;
        }
    }

    /// <summary>
    /// Returns the marker to an unused state: releases the atlas references held by both sprites,
    /// empties the label and forgets the quest sprite names, so SetQuestPosition stops moving the
    /// badge.
    /// </summary>
    public void Clear()
    {
        mInfo = null;

        name = "-1";
        gameObject.SetActive(false);

        if (iconSprite != null && iconSprite.atlas != null)
        {
            UIResourceManager.instance.ReduceAtlasCount(iconSprite, iconSprite.atlas.name);
            iconSprite.atlas = null;
        }

        if (questSprite != null && questSprite.atlas != null)
        {
            UIResourceManager.instance.ReduceAtlasCount(questSprite, questSprite.atlas.name);
            questSprite.atlas = null;
        }

        if (nameLabel != null)
        {
            nameLabel.text = string.Empty;
        }

        mQuestAtlasName = string.Empty;
        mQuestSpriteName = string.Empty;
    }

    public void SetInfo(CMarkInfo info, UIAreaMapPosTool posTool)
    {
        if (info == null)
        {
            Clear();
            return;
        }

        mInfo = info;
        name = info.text;
        mPosTool = posTool;

        SetIcon();
        SetName();
        SetQuest();
    }

    protected void SetIcon()
    {
        if (mInfo != null && iconSprite != null && mPosTool != null)
        {
            Vector3 po = new Vector3(mInfo.mapX, mInfo.mapY, mInfo.mapZ);
            mPosTool.SetTranPosByWorld(iconSprite.transform, po);
        }

        SetSprite(iconSprite, mInfo.atlasName, mInfo.spriteName, AtlasLoadComplete);
    }

    /// <summary>
    /// The name is shown at once only when the first extra entry has forceShow set; any other name
    /// waits for an outside ShowName call.
    /// </summary>
    protected void SetName()
    {
        if (nameLabel == null || mInfo == null || mInfo.extraList == null || mInfo.extraList.Count < 1)
        {
            return;
        }

        if (mInfo.extraList[0].forceShow)
        {
            ShowName();
        }
    }

    public void ShowName()
    {
        if (nameLabel == null || mInfo == null || mInfo.extraList == null || mInfo.extraList.Count < 1)
        {
            return;
        }

        // Only extraList[0] is used: its text, a uniform scale, and a local offset from posX and
        // posY with z left at 0.
        nameLabel.text = mInfo.extraList[0].text;
        nameLabel.transform.localScale = Vector3.one * mInfo.extraList[0].scale;
        Vector3 position = new Vector3((float)mInfo.extraList[0].posX, (float)mInfo.extraList[0].posY);
        nameLabel.transform.localPosition = position;
    }

    public void ClearName()
    {
        // Force-shown names are never cleared, and in that case the badge is not repositioned
        // either.
        if (mInfo != null && mInfo.extraList != null && mInfo.extraList.Count > 0 && mInfo.extraList[0] != null && mInfo.extraList[0].forceShow)
        {
            return;
        }
        if (nameLabel != null)
        {         
            nameLabel.text = string.Empty;	
        }
        SetQuestPosition();
    }

    protected void SetQuest()
    {
        if (mInfo == null || questSprite == null)
        {
            return;
        }

        //判断任务状态
        uint questId = Singleton<SheetManager>.GetInstance().GetSheetIDByName(mInfo.sheetName);
        // With a sheet ID of 0, no quest state is looked up and the badge is left as it is.
        if (questId == 0)
        {
            return;
        }

        // Can-accept, can-commit and cannot-commit map to sprites S1, S3 and S4 of the shared
        // quest atlas. Any other state empties the names, so no badge sprite is loaded.
        Common.enQuestState questState = (Common.enQuestState)Singleton<QuestMgrEx>.GetInstance().GetQuestInfoBySheetId(questId);

        if(questState == Common.enQuestState.enCanAcc)
        {
            mQuestAtlasName = Singleton<MapMarkManager>.GetInstance().mapList.questAtlas;
            mQuestSpriteName = Singleton<MapMarkManager>.GetInstance().mapList.questSpriteS1;
        }
        else if (questState == Common.enQuestState.enCanCommit)
        {
            mQuestAtlasName = Singleton<MapMarkManager>.GetInstance().mapList.questAtlas;
            mQuestSpriteName = Singleton<MapMarkManager>.GetInstance().mapList.questSpriteS3;
        }
        else if (questState == Common.enQuestState.enCannotCommit)
        {
            mQuestAtlasName = Singleton<MapMarkManager>.GetInstance().mapList.questAtlas;
            mQuestSpriteName = Singleton<MapMarkManager>.GetInstance().mapList.questSpriteS4;
        }
        else
        {
            mQuestAtlasName = string.Empty;
            mQuestSpriteName = string.Empty;
        }

        if (!string.IsNullOrEmpty(mQuestAtlasName) && !string.IsNullOrEmpty(mQuestSpriteName))
        {
            SetSprite(mQuestSprite, mQuestAtlasName, mQuestSpriteName, QuestAtlasLoadComplete);

            SetQuestPosition();
        }
    }

    public void SetQuestPosition()
    {
        if (mQuestSprite == null || string.IsNullOrEmpty(mQuestAtlasName) || string.IsNullOrEmpty(mQuestSpriteName))
        {
            return;
        }

        if (iconSprite == null)
        {
            return;
        }

        Vector3 position = iconSprite.transform.localPosition;
        // The badge sits 10 local units above the icon; for example, an icon at (40, 20) puts the
        // badge at (40, 30).
        position.y += 10;
        mQuestSprite.transform.localPosition = position;
    }

    protected void SetSprite(UISprite sprite, string atlasName, string spriteName, WWWLoaderBatch.BatchComplete fun = null)
    {
        if (sprite == null || mInfo == null || string.IsNullOrEmpty(atlasName) || string.IsNullOrEmpty(spriteName))
        {
            return;
        }

        if (sprite.atlas != null)
        {
            UIResourceManager.instance.ReduceAtlasCount(sprite, sprite.atlas.name);
        }

        UIAtlas atlas = UIResourceManager.instance.GetAtlasResource(atlasName, sprite, fun);

        if (atlas != null)
        {
            sprite.atlas = atlas;
            sprite.spriteName = spriteName;
            // Both the icon and the badge take the marker's hex color from mInfo rather than a
            // per-sprite color.
            sprite.color = MapMarkManager.Get16Str2Color(mInfo.color);

            sprite.enabled = true;

            sprite.MakePixelPerfect();
        }
    }

    protected void AtlasLoadComplete(WWWLoaderBatch NullPointer)
    {
        if (mInfo == null)
        {
            return;
        }

        // Retries with the same names as SetIcon, this time passing no callback.
        SetSprite(iconSprite, mInfo.atlasName, mInfo.spriteName);
    }

    protected void QuestAtlasLoadComplete(WWWLoaderBatch NullPointer)
    {
        SetSprite(questSprite, mQuestAtlasName, mQuestSpriteName);
    }
}
