/*
 * Renders one region row of the current chapter and decides whether that row is highlighted.
 * OnInitItem reads the chapter's region list and fills a row only if its index is within the
 * regions that have stars, plus one more. It then picks the highlight from DungeonManager's
 * tracking and chapter/region indices, sets the star sprites and the level label, and shows the
 * effect on the highlighted row. When tracking is on, the highlighted row also selects its dungeon
 * and opens the battle info window. A click does the same selection through SelectRegion.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using T3GameClient;

class UIRegionItem : UIListItem
{
    const int MAXSTAR = 3;
    /// <summary>
    /// The chapter's region list, cached by OnInitItem. SelectRegion uses it to map the row index
    /// to a dungeon.
    /// </summary>
    List<DungeonDetail> sublsit;

    public UISprite[] mStar = new UISprite[MAXSTAR];

    UILabel mRegionName;
    UISprite mBtnBg;
    /// <summary>
    /// Makes the fallback "first region without stars" highlight fire only once for this item
    /// instance.
    /// </summary>
    bool mIsBook = false;
    UILabel mLevel;
    UIDynamicEffect mDynamicEffect;
    DungeonDetail mDungeon=null;

    void Awake()
    {
        UIButton btn = ObjectCommon.GetChildUIButton(gameObject, "btn0");
        if (null != btn)
        {
            EventDelegate.Set(btn.onClick, SelectRegion);

            mRegionName = ObjectCommon.GetChildUILabel(btn.gameObject, "l");
            mBtnBg = ObjectCommon.GetChildUISprite(btn.gameObject, "bg3");
            if (mBtnBg != null)
            {
                mBtnBg.spriteName = "bg1";
            }

            mDynamicEffect = ObjectCommon.GetChildComponent<UIDynamicEffect>(btn.gameObject, "effect");
        }

        // Binds children "s1".."s3" to mStar[0..2]. A missing child leaves that slot null, and
        // SetStarNum skips null slots.
        for (int i = 0; i < MAXSTAR; ++i)
        {
            mStar[i] = ObjectCommon.GetChildUISprite(gameObject, "s" + (i + 1));
        }

        mLevel = ObjectCommon.GetChildUILabel(gameObject, "l_lv");
    }

    void OnDestroy()
    {
        Array.Clear(mStar, 0, MAXSTAR);
        mRegionName = null;
        mBtnBg = null;
        mLevel = null;
        mDynamicEffect = null;
    }

    /// <summary>
    /// Selected shows "bg2" with the FubenSLabel colour, unselected shows "bg1" with FubenCLabel.
    /// Nothing changes when the background sprite was not found.
    /// </summary>
    public override void SetSelect(bool state)
    {
        if (mBtnBg != null)
        {
            if (state)
            {
                mBtnBg.spriteName = "bg2";
                if (mRegionName != null)
                {
                    mRegionName.color = PkgSetting.FubenSLabel;
                }
            }
            else
            {
                mBtnBg.spriteName = "bg1";
                if (mRegionName != null)
                {
                    mRegionName.color = PkgSetting.FubenCLabel;
                }
            }
        }
    }

    void SelectRegion()
    {
        // Marks this row selected in the list. It stores the dungeon only when the index is in
        // range and the entry is non-null, but opens the battle info window in every case.
        listView.SetSelectByIndex(index);
        if (index < sublsit.Count && sublsit[index] != null)
            DungeonManager.GetInstance().SetCurrentDungeonDetail(sublsit[index]);
        GameUIManager.instance.ShowWindow("battle_info_panel");
    }

    public override void OnInitItem()
    {
        bool isCurIndex = false;
        CRegionChapterDetail chapter = CRegionMapManager.GetInstance().GetCurChapter();
        if(chapter == null || chapter.RegionDetailList == null)
            return;

        // Counts regions that have at least one star, skipping null entries. If any region is
        // still unstarred, one extra row is allowed. For example, 5 regions with 3 starred give 3
        // + 1 = 4, so rows 0–3 are filled and row 4 is not.
        int count = 0;
        sublsit = chapter.RegionDetailList;
        for(int i =0;i <sublsit.Count;++i)
        {
            if(sublsit[i] == null)
                continue;
            if (sublsit[i].GetScoreStar() > 0)
            {
                count++;
            }
        }

        if(count < sublsit.Count)
            count++;

        if (mIndex > -1 && mIndex < count && mIndex < sublsit.Count)
        {
            if (sublsit[mIndex] == null)
                return;

            mDungeon = sublsit[mIndex];

            // The list's last row starts out counted as current. The branches below can override
            // this.
            if (mIndex == (listView.dataCount - 1))
            {
                isCurIndex = true;
            }

            if (null != mRegionName)
            {
                mRegionName.text = string.Format("[b]{0}[/b]", sublsit[mIndex].StaticSheet.Name);
            }

            if (mBtnBg != null)
            {
                // Each init starts from the unselected look, so the branches below only have to
                // apply the highlight.
                mBtnBg.spriteName = "bg1";
            }
            if (mRegionName != null)
            {
                mRegionName.color = PkgSetting.FubenCLabel;
            }

            // When TrakingList is -1, the highlight follows mCurRegionIndex, and only while the
            // selected chapter is the current chapter. Otherwise it follows TrakingIndex when the
            // selected chapter equals TrakingList.
            if (DungeonManager.GetInstance().TrakingList == -1)
            {
                if (DungeonManager.GetInstance().mCurSelectChapterIndex == DungeonManager.GetInstance().mCurChapterIndex)
                {
                    if (DungeonManager.GetInstance().mCurRegionIndex == mIndex)
                    {
                        if (mBtnBg != null)
                        {
                            isCurIndex = true;
                            mBtnBg.spriteName = "bg2";
                            if (mRegionName != null)
                            {
                                mRegionName.color = PkgSetting.FubenSLabel;
                            }
                        }
                    }
                    else
                    {
                        if (mBtnBg != null)
                        {
                            isCurIndex = false;
                            mBtnBg.spriteName = "bg1";
                            if (mRegionName != null)
                            {
                                mRegionName.color = PkgSetting.FubenCLabel;
                            }
                        }
                    }
                }
                else
                {
                    if (mBtnBg != null)
                    {
                        isCurIndex = false;
                        mBtnBg.spriteName = "bg1";
                        if (mRegionName != null)
                        {
                            mRegionName.color = PkgSetting.FubenCLabel;
                        }
                    }
                }
            }
            else
            {
                if (DungeonManager.GetInstance().mCurSelectChapterIndex == DungeonManager.GetInstance().TrakingList)
                {
                    if (DungeonManager.GetInstance().TrakingIndex == mIndex)
                    {
                        if (mBtnBg != null)
                        {
                            isCurIndex = true;
                            mBtnBg.spriteName = "bg2";
                            if (mRegionName != null)
                            {
                                mRegionName.color = PkgSetting.FubenSLabel;
                            }
                        }
                    }
                    else
                    {
                        if (mBtnBg != null)
                        {
                            isCurIndex = false;
                            mBtnBg.spriteName = "bg1";
                            if (mRegionName != null)
                            {
                                mRegionName.color = PkgSetting.FubenCLabel;
                            }
                        }
                    }
                }
                else
                {
                    // If the tracked chapter is not the selected one, the row whose region has no
                    // stars is highlighted the first time this item initialises.
                    if (sublsit[mIndex].GetScoreStar() <= 0 && !mIsBook)
                    {
                        if (mBtnBg != null)
                        {
                            isCurIndex = true;
                            mBtnBg.spriteName = "bg2";
                            if (mRegionName != null)
                            {
                                mRegionName.color = PkgSetting.FubenSLabel;
                            }
                        }
                        mIsBook = true;
                    }
                }
            }

            SetStarNum(sublsit[mIndex]);

            UserEntity user = EntityManager.GetInstance().GetUserEntity();
            // Without a user entity this returns early and skips the level label, the effect and
            // the auto-open below.
            if (null == user)
                return;

            if (null != mLevel && sublsit[mIndex].StaticSheet != null)
            {
                mLevel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuildLv"), sublsit[mIndex].StaticSheet.LevelValue);
                // The level text is tinted red when the player is below the region's required
                // level. For example, required 30 and player 28 gives red, while 30 or above keeps
                // FubenCLabel.
                if (user.GetLevelValue() >= sublsit[mIndex].StaticSheet.LevelValue)
                {
                    mLevel.color = PkgSetting.FubenCLabel;
                }
                else
                {
                    mLevel.color = Color.red;
                }
            }
        }

        if(mDynamicEffect != null)
        {
            // The effect is shown only on the row judged current, and it is started with -1 on
            // every init.
            mDynamicEffect.transform.localScale = new Vector3(360,360,360);
            mDynamicEffect.gameObject.SetActive(isCurIndex);
            mDynamicEffect.OnPlay(-1);
        }

        // With tracking on, the current row selects its dungeon and opens the battle info window
        // without a click.
        if (DungeonManager.GetInstance().mIsTrack && isCurIndex)
        {
            if (mDungeon != null)
            {
                DungeonManager.GetInstance().SetCurrentDungeonDetail(mDungeon);
            }
            GameUIManager.instance.ShowWindow("battle_info_panel");
        }
    }

    void SetStarNum(DungeonDetail mapInfo)
    {
        // Lights the first starValue sprites with "xing1" and the rest with "xing0". For example,
        // 2 gives xing1, xing1, xing0. Values above 3 light all three, and 0 or less lights none.
        int starValue = mapInfo.GetScoreStar();
        if (0 == starValue)
        {
            for (int i = 0; i < MAXSTAR; ++i)
            {
                if (mStar[i] != null)
                {
                    mStar[i].spriteName = "xing0";
                    mStar[i].gameObject.SetActive(true);
                }
            }
            return;
        }

        for (int j = 0; j < MAXSTAR; j++)
        {
            if (null == mStar[j])
            {
                continue;
            }

            if (j < starValue)
            {
                mStar[j].spriteName = "xing1";
            }
            else
            {
                mStar[j].spriteName = "xing0";
            }
            mStar[j].gameObject.SetActive(true);
        }
    }
}
