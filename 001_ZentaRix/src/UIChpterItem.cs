/*
 * One entry in the chapter list: it shows a chapter's name, head sprite, earned over possible
 * stars and a red dot, and marks itself selected. OnInitItem fills the entry from DungeonManager's
 * region list for the active group. For the item matching the tracked or current chapter, it also
 * writes the chosen chapter and star totals to CRegionMapManager and raises GERefreshMapList.
 * OnClickChapter does the same for a tap or for the panel's arrow buttons, so both paths leave the
 * same shared state behind.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;

class UIChpterItem : UIListItem
{
    private UIButton mChapterBtn;
    private UILabel mChapterName;
    private UISprite mChapterHead;
    private UILabel mStarNum;
    /// <summary>
    /// Chapter list cached by OnInitItem; OnClickChapter does nothing until it is set.
    /// </summary>
    List<T3GameClient.CRegionChapterDetail> subList;
    private UISprite mSelectBg;
    private GameObject mDot;
    /// <summary>
    /// The dot starts hidden; OnInitItem later shows or hides it from GetAwardCountFlag.
    /// </summary>
    void Awake()
    {
        mChapterBtn = ObjectCommon.GetChildUIButton(gameObject, "btn0");
        if (null != mChapterBtn)
        {
            EventDelegate.Set(mChapterBtn.onClick, OnClickChapter);
            mChapterName = ObjectCommon.GetChildUILabel(mChapterBtn.gameObject, "l");
            mChapterHead = ObjectCommon.GetChildUISprite(mChapterBtn.gameObject, "ss"); 
            mSelectBg = ObjectCommon.GetChildUISprite(mChapterBtn.gameObject, "bg3");
        }
        mStarNum = ObjectCommon.GetChildUILabel(gameObject, "l1");
        mDot = ObjectCommon.GetChild(gameObject, "dot", false);
        if (mDot != null)
        {
            mDot.SetActive(false);
        }
    }
    void OnDestroy()
    {
        mChapterBtn = null;
        mChapterName = null;
        mChapterHead = null;
        mStarNum = null;
        mSelectBg = null;
        mDot = null;
    }
    /// <summary>
    /// "headselect" marks the selected chapter and "head" all others; OnInitItem sets the same
    /// sprites directly.
    /// </summary>
    public override void SetSelect(bool state)
    {
        if (mSelectBg != null)
        {
            if(state)
            {
                mSelectBg.spriteName = "headselect";
            }
            else
            {
                mSelectBg.spriteName = "head";
            }
        }
    }

    /// <summary>
    /// Only indexes from 0 through mCurChapterIndex that also exist in subList are filled; other
    /// items keep whatever they showed before.
    /// </summary>
    public override void OnInitItem()
    {
        subList = T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().GetRegionListbyType(
                T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().GetDungeonGroupType());
        if (subList == null)
            return;
        if (mIndex > -1 && mIndex <= T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().mCurChapterIndex && mIndex < subList.Count)
        {
            T3GameClient.CRegionChapterDetail subfubenArr;
            subfubenArr = subList[mIndex];
            if (subfubenArr == null)
            {
                return;
            }
            // When mIsResetRed is set, the item only refreshes its red dot and clears the flag.
            // Only the first item to reach this point takes the short path; later items run the
            // full update.
            if (T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().mIsResetRed)
            {
                bool isRedPoint = T3GameClient.Singleton < T3GameClient.CRegionMapManager>.GetInstance().GetAwardCountFlag(subfubenArr.RegionMapSheetId);
                if (mDot != null)
                {
                    mDot.SetActive(isRedPoint);
                }
                T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().mIsResetRed = false;
                return;
            }
            if (mSelectBg != null)
            {
                mSelectBg.spriteName = "head";
            }

            if (null != mChapterName)
            {
                mChapterName.text = string.Format("[b]{0}[/b]",subfubenArr.StaticSheet.RegionMapName);
            }
            if (null != mChapterHead)
            {
                mChapterHead.spriteName = T3GameClient.Singleton < T3GameClient.CRegionMapManager>.GetInstance().GetHeadStr(subfubenArr.StaticSheet.RegionMapId);
            }
            if (subfubenArr.RegionDetailList == null)
            {
                return;
            }
            // Each region is worth 3 stars, so 8 regions give nbest 24. BestStar values 3, 2 and 0
            // sum to a tempStar of 5. Null regions still count toward nbest but add nothing.
            int nbest = subfubenArr.RegionDetailList.Count * 3;
            int tempStar = 0;
            for (int i = 0; i < subfubenArr.RegionDetailList.Count; i++)
            {
                if (subfubenArr.RegionDetailList[i] == null)
                {
                    continue;
                }
                tempStar += subfubenArr.RegionDetailList[i].BestStar;
            }

            if (null != mStarNum)
            {
                mStarNum.text = string.Format("{0}/{1}",tempStar.ToString(),nbest.ToString());
            }

            // With no tracked chapter (-1), the current chapter's item is chosen. A tracked
            // chapter chooses its own item, and a tracked index beyond mCurChapterIndex, which has
            // no item, falls back to the current chapter. A chosen item stores its chapter and
            // star totals in CRegionMapManager, sets mCurSelectChapterIndex and raises
            // GERefreshMapList, making the panel rebuild its region list.
            if (T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().TrakingList == -1)
            {
                if (T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().mCurChapterIndex == mIndex)
                {
                    if (mSelectBg != null)
                    {
                        mSelectBg.spriteName = "headselect";
                    }

                    if (index < subList.Count && subList[index] != null)
                    {
                        T3GameClient.Singleton < T3GameClient.CRegionMapManager>.GetInstance().SetCurChapter(subList[index]);
                    }
                    T3GameClient.Singleton < T3GameClient.CRegionMapManager>.GetInstance().mCurStar = tempStar;
                    T3GameClient.Singleton < T3GameClient.CRegionMapManager>.GetInstance().mCurAllStar = nbest;

                    T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().mCurSelectChapterIndex = mIndex;
                    T3GameClient.Singleton < T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshMapList);
                }

            }else if(T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().TrakingList == mIndex)
            {
                if (mSelectBg != null)
                {
                    mSelectBg.spriteName = "headselect";
                }

                if (index < subList.Count && subList[index] != null)
                {
                    T3GameClient.Singleton < T3GameClient.CRegionMapManager>.GetInstance().SetCurChapter(subList[index]);
                }
                T3GameClient.Singleton < T3GameClient.CRegionMapManager>.GetInstance().mCurStar = tempStar;
                T3GameClient.Singleton < T3GameClient.CRegionMapManager>.GetInstance().mCurAllStar = nbest;

                T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().mCurSelectChapterIndex = mIndex;
                T3GameClient.Singleton < T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshMapList);

            }else if (T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().TrakingList > T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().mCurChapterIndex)
            {
                if (T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().mCurChapterIndex == mIndex)
                {
                    if (mSelectBg != null)
                    {
                        mSelectBg.spriteName = "headselect";
                    }

                    if (index < subList.Count && subList[index] != null)
                    {
                        T3GameClient.Singleton < T3GameClient.CRegionMapManager>.GetInstance().SetCurChapter(subList[index]);
                    }
                    T3GameClient.Singleton < T3GameClient.CRegionMapManager>.GetInstance().mCurStar = tempStar;
                    T3GameClient.Singleton < T3GameClient.CRegionMapManager>.GetInstance().mCurAllStar = nbest;

                    T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().mCurSelectChapterIndex = mIndex;
                    T3GameClient.Singleton < T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshMapList);
                }

            }else
            {
                // Another unlocked chapter is tracked, so this item is drawn unselected.
                if (mSelectBg != null)
                {
                    mSelectBg.spriteName = "head";
                }
            }
            // The red dot is refreshed on every full update, whether or not this item was chosen.
            bool isCount = T3GameClient.Singleton < T3GameClient.CRegionMapManager>.GetInstance().GetAwardCountFlag(subfubenArr.RegionMapSheetId);
            if (mDot != null)
            {
                mDot.SetActive(isCount);
            }
        }
    }
    /// <summary>
    /// Selects this item in the list view and recomputes mCurAllStar as 3 per region and mCurStar
    /// as the sum of BestStar. mCurSelectChapterIndex is written and GERefreshMapList raised even
    /// when the index has no valid chapter, in which case the previous current chapter stays set.
    /// </summary>
    public void OnClickChapter()
    {
        if (listView == null || subList == null)
            return;
        listView.SetSelectByIndex(index);
        if (index < subList.Count && subList[index] != null && subList[index].RegionDetailList != null)
        {
            T3GameClient.Singleton < T3GameClient.CRegionMapManager>.GetInstance().SetCurChapter(subList[index]);
            T3GameClient.Singleton < T3GameClient.CRegionMapManager>.GetInstance().mCurAllStar = subList[index].RegionDetailList.Count * 3;
            T3GameClient.Singleton < T3GameClient.CRegionMapManager>.GetInstance().mCurStar = 0;

            for (int i = 0; i < subList[index].RegionDetailList.Count; i++)
            {
                if (subList[index].RegionDetailList[i] == null)
                {
                    continue;
                }
                T3GameClient.Singleton < T3GameClient.CRegionMapManager>.GetInstance().mCurStar += subList[index].RegionDetailList[i].BestStar;
            }
            
        }
        T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().mCurSelectChapterIndex = index;
        T3GameClient.Singleton < T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshMapList);
        
    }
}
