/*
 * Drives the dungeon chapter screen: a chapter list, the region list of the chosen chapter, a star
 * tally with a reward box, an energy bar and Normal/Elite tabs. Awake binds widgets and subscribes
 * handlers to client events, and OnRemove unsubscribes them. OnShow picks the dungeon group and
 * rebuilds the chapter list. Its UIChpterItem entries store the chosen chapter and star totals in
 * CRegionMapManager and raise GERefreshMapList. That event reaches PlushTemListView, which fills
 * the region list and then calls IntBoxState to set the box. Most state lives in the
 * DungeonManager and CRegionMapManager singletons, which this panel and UIChpterItem both read and
 * write.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;

public class CFubenPanel : GameUIPanelBase
{
    private UIListView mChpterList;
    private UILabel mRegionName;
    private UILabel mRegionNameInfo;
    private UILabel mStarNum;
    private UISlider mBar;
    private UILabel mBarNum;
    private ExUITab mCommonBtn;
    private ExUITab mEliteBtn;
    private UIListView mRegionList;
    /// <summary>
    /// Chapter last read from CRegionMapManager.GetCurChapter by PlushTemListView or IntBoxState;
    /// IntBoxStateEx and OnBoxTab read it and depend on one of those having run first.
    /// </summary>
    private T3GameClient.CRegionChapterDetail tempGroup;

    private UISlicedSprite m_AvatarSprite;

    private UIDynamicEffect meffect;

    private UISprite m_BoxSprite;
    private UIButton mBoxbtn;
    private UIDynamicEffect mDynamicEffect;
	/// <summary>
	/// Each anchor lookup returns early when the anchor is missing. Widgets under later anchors
	/// then stay null and the four event subscriptions at the end are skipped, which is why most
	/// methods below null-check widgets before use.
	/// </summary>
	void Awake()
	{
        GameObject modelObj = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (null != modelObj)
        {
            m_AvatarSprite = ObjectCommon.AddChildComponent<UISlicedSprite>(modelObj, "Show/Renwuguadian");
            T3GameClient.Singleton<T3GameClient.AvatarManager>.GetInstance().AddUserAvatarSprite(m_AvatarSprite, "fuben_panel");
        }
        UIButton mClostBtn = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (null != mClostBtn)
        {
            EventDelegate.Set(mClostBtn.onClick, OnClickClose);
        }
        GameObject lChapter = ObjectCommon.GetChild(gameObject, "bAnchor/window", false);
        if (null == lChapter)
            return;

        UIButton lLeftBtn = ObjectCommon.GetChildUIButton(lChapter, "btn_l");
        if (null != lLeftBtn)
        {
            EventDelegate.Set(lLeftBtn.onClick, OnClickLeft);
        }
        UIButton lRightBtn = ObjectCommon.GetChildUIButton(lChapter, "btn_r");
        if (null != lRightBtn)
        {
            EventDelegate.Set(lRightBtn.onClick, OnClickRight);
        }
        mChpterList = ObjectCommon.GetChildComponent<UIListView>(lChapter, "list1/ListView");

        GameObject lRightBottom = ObjectCommon.GetChild(gameObject, "tlAnchor/window", false);
        if (null == lRightBottom)
            return;

        UIButton btn1 = ObjectCommon.GetChildUIButton(lRightBottom, "btn_+");
        if (null != btn1)
        {
            EventDelegate.Set(btn1.onClick, OnClickAddPower);
        }
        mRegionName = ObjectCommon.GetChildUILabel(lRightBottom, "l1");
        mRegionNameInfo = ObjectCommon.GetChildUILabel(lRightBottom, "l3");
        mStarNum = ObjectCommon.GetChildUILabel(lRightBottom, "l2");
        mBoxbtn = ObjectCommon.GetChildUIButton(lRightBottom, "ss3");
        if (null != mBoxbtn)
        {
            mDynamicEffect = ObjectCommon.GetChildComponent<UIDynamicEffect>(mBoxbtn.gameObject, "effect");
            EventDelegate.Set(mBoxbtn.onClick, OnBoxTab);
        }
        m_BoxSprite = ObjectCommon.GetChildUISprite(lRightBottom, "ss3");
        mBar = ObjectCommon.GetChildComponent<UISlider>(lRightBottom, "bar");
        mBarNum = ObjectCommon.GetChildUILabel(lRightBottom, "bar/l");

        GameObject group1 = ObjectCommon.GetChild(gameObject, "blAnchor/window", false);
        if (null == group1)
            return;

        mCommonBtn = ObjectCommon.GetChildExUITab(group1, "btn1");
        if (null != mCommonBtn)
        {
            mCommonBtn.OnClickHandler = OnClickCommon;
        }
        mEliteBtn = ObjectCommon.GetChildExUITab(group1, "btn2");
        if (null != mEliteBtn)
        {
            mEliteBtn.OnClickHandler = OnClickElite;
        }

        GameObject list = ObjectCommon.GetChild(gameObject, "rAnchor/window", false);
        if (null == list)
            return;

        mRegionList = ObjectCommon.GetChildComponent<UIListView>(list, "list/ListView");
        meffect = ObjectCommon.GetChildComponent<UIDynamicEffect>(modelObj, "Show/fight");

        // These registrations must match the removals in OnRemove; GERefreshMapList is raised by
        // UIChpterItem whenever a chapter becomes the chosen one.
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEEnergyChanged, OnEnergyChanged);
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GERefreshMapList, PlushTemListView);
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GERefreshRegionBox, IntBoxState);
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GERefreshRegionBoxEx, IntBoxStateEx);
    }
    /// <summary>
    /// showParam is honoured only as a List&lt;string&gt; with exactly one entry naming a
    /// TDungeonGroupType member, such as "Elite". Any other shape, or a name that fails to parse
    /// (the failure is logged), leaves the group type already stored in DungeonManager unchanged.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        if(meffect != null)
        {
            meffect.OnPlay();
        }
        TDungeonGroupType lDungeonGroupType = TDungeonGroupType.Unknow;

        var lParamList = showParam as List<string>;
        if (lParamList != null)
        {
            if (lParamList.Count == 1)
            {
                try
                {
                    lDungeonGroupType = (TDungeonGroupType)System.Enum.Parse(typeof(TDungeonGroupType), lParamList[0]);
                }
                catch (System.Exception lException)
                {
                    DebugLog.LogException(lException.Message);
                }
            }
            lParamList = null;
        }

        if (TDungeonGroupType.Unknow != lDungeonGroupType)
        {
            T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().SetDungeonGroupType(lDungeonGroupType);
        }
		
		// Energy is drawn first, then the chapter list is rebuilt for the active group, then the
		// matching tab is pressed; any type other than Normal presses the Elite tab.
		OnEnergyChanged(null);
        PlushUIListView();
        if (T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().GetDungeonGroupType() == TDungeonGroupType.Normal)
        {
            if(mCommonBtn != null)
            {
                mCommonBtn.pressed = true;
            }
        }else
        {
            if(mEliteBtn != null)
            {
                mEliteBtn.pressed = true;
            }
        }
    }
    /// <summary>
    /// Resets chapter and region tracking to -1, so the next opening selects by the unlocked
    /// chapter rather than a tracked one, and drops the boss NPC avatar created in
    /// PlushTemListView.
    /// </summary>
    public override void OnClose()
    {
        T3GameClient.Singleton<T3GameClient.AvatarManager>.GetInstance().ClearNpc();
        T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().TrakingList = -1;
        T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().TrakingIndex = -1;
        T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().mIsTrack = false;
    }
    /// <summary>
    /// Clears widget references and removes the same four handlers Awake added, so events raised
    /// after removal no longer reach this panel.
    /// </summary>
    public override void OnRemove()
    {
        m_AvatarSprite = null;
        mChpterList = null;
        mRegionName = null;
        mRegionNameInfo = null;
        mStarNum = null;
        mBar = null;
        mBarNum = null;
        mCommonBtn = null;
        mEliteBtn = null;
        mRegionList = null;
        tempGroup = null;
        m_BoxSprite = null;
        meffect = null;
        mBoxbtn = null;
        mDynamicEffect = null;
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEEnergyChanged, OnEnergyChanged);
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GERefreshMapList, PlushTemListView);
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GERefreshRegionBox, IntBoxState);
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GERefreshRegionBoxEx, IntBoxStateEx);

    }

    /// <summary>
    /// The chapter list holds mCurChapterIndex + 1 items, the chapters up to and including the
    /// current one; index 3 gives 4 items. It scrolls to the end when the tracked chapter, or
    /// without tracking the current chapter, is above 5, and otherwise scrolls to the start.
    /// </summary>
    void PlushUIListView()
    {
        if (mChpterList == null)
        {
            return;
        }
        mChpterList.Clear();
        List<T3GameClient.CRegionChapterDetail> mRegionList = T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().GetRegionListbyType(T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().GetDungeonGroupType());
        if (mRegionList == null)
        {
            mChpterList.Clear();
            return;
        }

		// Called before mCurChapterIndex is read below; its return value is discarded.
		T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().GetCurChapterIndex();
        mChpterList.AddItem<UIChpterItem>(T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().mCurChapterIndex + 1, false);
        if (T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().TrakingList != -1)
        {
            if (T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().TrakingList > 5)
            {
                mChpterList.MoveToEnd(true);
            }
            else
            {
                mChpterList.MoveToStart(true);
            }
        }
        else
        {
            if (T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().mCurChapterIndex > 5)
            {
                mChpterList.MoveToEnd(true);
            }
            else
            {
                mChpterList.MoveToStart(true);
            }
        }
    }
    /// <summary>
    /// Handler for GERefreshMapList. Rebuilds the region list for CRegionMapManager's current
    /// chapter and updates the name, info and star labels and the boss avatar. It then refreshes
    /// the box through IntBoxState.
    /// </summary>
    void PlushTemListView(ClientEvent eve)
    {
        if (mRegionList == null)
        {
            return;
        }
        mRegionList.Clear();
        tempGroup = T3GameClient.Singleton<T3GameClient.CRegionMapManager>.GetInstance().GetCurChapter();
        if (tempGroup == null || tempGroup.RegionDetailList == null)
        {
            mRegionList.Clear();
            return;
        }
        int open_Chapter_SheetId = 0, before_Chapter_SheetId = 0;

        if (tempGroup.StaticSheet.RegionMapType == 0 && T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().GetDungeonGroupType() == TDungeonGroupType.Elite)
        {
            T3GameClient.Singleton<T3GameClient.CRegionMapManager>.GetInstance().GetOpenChapter(TDungeonGroupType.Elite, ref open_Chapter_SheetId, ref before_Chapter_SheetId);
        }
        if (tempGroup.StaticSheet.RegionMapType == 1 && T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().GetDungeonGroupType() == TDungeonGroupType.Normal)
        {
            T3GameClient.Singleton<T3GameClient.CRegionMapManager>.GetInstance().GetOpenChapter(TDungeonGroupType.Normal, ref open_Chapter_SheetId, ref before_Chapter_SheetId);
        }
        // Number of region items to show. A chapter before the current one shows all its regions.
        // Otherwise regions with at least one star are counted, and one more is added for the next
        // playable region, capped at the total: 8 regions with 3 starred gives 4, and 8 with 8
        // starred gives 8.
        int showRegion = 0;
        if (T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().mCurSelectChapterIndex < T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().mCurChapterIndex)
        {
            showRegion = tempGroup.RegionDetailList.Count;
        }
        else
        {
            for (int i = 0; i < tempGroup.RegionDetailList.Count; i++)
            {
                if (tempGroup.RegionDetailList[i] == null)
                {
                    continue;
                }
                if (tempGroup.RegionDetailList[i].GetScoreStar() > 0)
                {
                    showRegion++;
                }
            }
            if (showRegion < tempGroup.RegionDetailList.Count)
            {
                showRegion++;
            }
        }
        tempGroup = T3GameClient.Singleton<T3GameClient.CRegionMapManager>.GetInstance().GetCurChapter();
        if (null != mRegionName)
        {
            // [b]...[/b] is NGUI label markup that renders the chapter name in bold.
            mRegionName.text = string.Format("[b]{0}[/b]",T3GameClient.Singleton<T3GameClient.CRegionMapManager>.GetInstance().GetChapterStr(tempGroup.StaticSheet.RegionMapId));
        }

        if (null != mRegionNameInfo)
        {
            mRegionNameInfo.text = T3GameClient.Singleton < T3GameClient.CRegionMapManager>.GetInstance().GetChapterInfoStr(tempGroup.StaticSheet.RegionMapId);
        }

        if (null != mStarNum)
        {
            // Shows earned over possible stars, such as 12/24, using totals that UIChpterItem
            // writes when a chapter is chosen.
            mStarNum.text = string.Format("{0}/{1}",T3GameClient.Singleton<T3GameClient.CRegionMapManager>.GetInstance().mCurStar.ToString(),T3GameClient.Singleton<T3GameClient.CRegionMapManager>.GetInstance().mCurAllStar.ToString());
        }
        string avatarName = T3GameClient.Singleton<T3GameClient.CRegionMapManager>.GetInstance().GetBossStr(tempGroup.StaticSheet.RegionMapId);
        T3GameClient.Singleton<T3GameClient.AvatarManager>.GetInstance().CreateNpcAvatarbyName(m_AvatarSprite, avatarName, CameraRender.ERenderTargetType.EFullRenderTarget);
        if(m_AvatarSprite != null)
        {
            m_AvatarSprite.depth = 0;
        }

        T3GameClient.Singleton<T3GameClient.CRegionMapManager>.GetInstance().SetCurChapter(tempGroup);
        mRegionList.AddItem<UIRegionItem>(showRegion, false);
        
        if (mRegionList != null)
        {
            // A tracked region index above 5 scrolls to the end and any other tracked index to the
            // start. Without tracking, 7 or more shown regions scroll to the end so the last shown
            // region comes into view.
            if (T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().TrakingIndex != -1)
            {
                if (T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().TrakingIndex > 5)
                {
                    mRegionList.MoveToEnd(true);
                }
                else
                {
                    mRegionList.MoveToStart(true);
                }
            }
            else
            {
                if (showRegion >= 7)
                {
                    mRegionList.MoveToEnd(true);
                }
            }
        }

        // Box state depends on mCurStar and mCurAllStar, so it is refreshed after the chapter
        // change.
        IntBoxState(null);
    }

    /// <summary>
    /// Closes this panel and the battle info panel through the UI manager's rollback path.
    /// </summary>
    void OnClickClose()
    {
        GameUIManager.instance.CloseWindowToRollback("fuben_panel");
        GameUIManager.instance.CloseWindowToRollback("battle_info_panel");
    }

    /// <summary>
    /// isTell is true once mCurStar reaches mCurAllStar, such as 24/24 but not 23/24. When
    /// IsRegionChest is true, every button state uses the "boxkai" sprite instead of "box". The
    /// effect is shown only when all stars are earned and IsRegionChest is false. The manager's
    /// rewardList is emptied on each call.
    /// </summary>
    void IntBoxState(ClientEvent eve)
    {
        tempGroup = T3GameClient.Singleton<T3GameClient.CRegionMapManager>.GetInstance().GetCurChapter();
        if (tempGroup == null || tempGroup.RegionDetailList == null)
        {
            return;
        }
        bool isChest = T3GameClient.Singleton<T3GameClient.CRegionMapManager>.GetInstance().IsRegionChest(tempGroup.RegionMapSheetId);
        bool isTell = T3GameClient.Singleton<T3GameClient.CRegionMapManager>.GetInstance().mCurStar < T3GameClient.Singleton<T3GameClient.CRegionMapManager>.GetInstance().mCurAllStar ? false : true;

        if (isChest)
        {
            if (m_BoxSprite != null && mBoxbtn != null)
            {
                m_BoxSprite.spriteName = "boxkai";
                mBoxbtn.normalSprite = "boxkai";
                mBoxbtn.hoverSprite = "boxkai";
                mBoxbtn.pressedSprite = "boxkai";
                mBoxbtn.disabledSprite = "boxkai";
            }
        }
        else
        {
            if (m_BoxSprite != null && mBoxbtn != null)
            {
                m_BoxSprite.spriteName = "box";
                mBoxbtn.normalSprite = "box";
                mBoxbtn.hoverSprite = "box";
                mBoxbtn.pressedSprite = "box";
                mBoxbtn.disabledSprite = "box";
            }
        }

        // The effect is rescaled, toggled and restarted on every call, including when it ends up
        // hidden.
        if (mDynamicEffect != null)
        {
            mDynamicEffect.gameObject.transform.localScale = new UnityEngine.Vector3(360, 360, 360);
            mDynamicEffect.gameObject.SetActive(isTell && !(isChest));
            mDynamicEffect.OnPlay(-1); 
        }

        if (T3GameClient.Singleton < T3GameClient.CRegionMapManager>.GetInstance().rewardList != null)
        {
            T3GameClient.Singleton<T3GameClient.CRegionMapManager>.GetInstance().rewardList.Clear();
        }
    }
    /// <summary>
    /// Finds the position of tempGroup in the active group's chapter list by RegionMapSheetId and
    /// asks mChpterList to redraw that item; if nothing matches, index 0 is redrawn. Does nothing
    /// until PlushTemListView or IntBoxState has set tempGroup.
    /// </summary>
    void IntBoxStateEx(ClientEvent eve)
    {
        if (tempGroup == null)
        {
            return;
        }

        List<T3GameClient.CRegionChapterDetail> mRegionList = T3GameClient.Singleton <T3GameClient.DungeonManager>.GetInstance().GetRegionListbyType(T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().GetDungeonGroupType());
        if (mRegionList == null)
        {
            return;
        }
        int temIndex = 0;
        for (int i = 0; i < mRegionList.Count; i++)
        {
            if (mRegionList[i] == null)
            {
                continue;
            }
            if (mRegionList[i].RegionMapSheetId == tempGroup.RegionMapSheetId)
            {
                temIndex = i;
                break;
            }
        }
        if (null != mChpterList)
        {
            mChpterList.ChangeItem(temIndex);
        }
    }

    #region onclick

    /// <summary>
    /// Moves the selection one chapter back by invoking that item's OnClickChapter, so selection,
    /// star totals and GERefreshMapList go through the same path as a tap. Nothing happens at index
    /// 0 or when no item instance exists for the target index.
    /// </summary>
    void OnClickLeft()
    {
        if (mChpterList == null)
        {
            return;
        }
        if (T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().mCurSelectChapterIndex == 0)
        {
            return;
        }
        int chapterIndex = T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().mCurSelectChapterIndex;
        chapterIndex--;
        var lItem = mChpterList.GetInstance<UIChpterItem>(chapterIndex);
        if (lItem == null)
            return;

        lItem.OnClickChapter();
    }

    /// <summary>
    /// Stops when the selected index is already at or past dataCount; otherwise a missing item
    /// instance for index + 1 ends it at the null check below.
    /// </summary>
    void OnClickRight()
    {
        if (mChpterList == null || T3GameClient.Singleton < T3GameClient.DungeonManager>.GetInstance().mCurSelectChapterIndex >= mChpterList.dataCount)
        {
            return;
        }
        int chapterIndex = T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().mCurSelectChapterIndex;
        chapterIndex++;
        var lItem = mChpterList.GetInstance<UIChpterItem>(chapterIndex);
        if (lItem == null)
            return;

        lItem.OnClickChapter();
    }
    /// <summary>
    /// Opens the star award window with three strings: "0", the chapter's RegionMapSheetId, and
    /// then "1" while stars are still missing or "0" once mCurStar reaches mCurAllStar.
    /// </summary>
    void OnBoxTab()
    {
        List<string> mShowList = new List<string>();
        mShowList.Add("0");
        mShowList.Add( tempGroup.RegionMapSheetId.ToString());
        if (T3GameClient.Singleton<T3GameClient.CRegionMapManager>.GetInstance().mCurStar < T3GameClient.Singleton<T3GameClient.CRegionMapManager>.GetInstance().mCurAllStar)
        {
            mShowList.Add("1");
        }
        else
        {
            mShowList.Add("0");
        }

        GameUIManager.instance.ShowWindow("star_award_panel", true, mShowList);
    }
    void OnClickAddPower()
    {
        T3GameClient.Singleton<T3GameClient.WelfareManager>.GetInstance().AddEnergy();
    }
    /// <summary>
    /// Switches to Normal, recomputes the current chapter index for that group and rebuilds the
    /// chapter list; the region list follows through the GERefreshMapList raised by the chosen
    /// item.
    /// </summary>
    void OnClickCommon(ExUIWidget sender)
    {
        T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().SetDungeonGroupType(TDungeonGroupType.Normal);
        T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().GetCurChapterIndex();
        PlushUIListView();
    }
    /// <summary>
    /// Same flow as OnClickCommon for the Elite group.
    /// </summary>
    void OnClickElite(ExUIWidget sender)
    {
        T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().SetDungeonGroupType(TDungeonGroupType.Elite);
        T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().GetCurChapterIndex();
        PlushUIListView();
    }

    /// <summary>
    /// Shows energy as current/max and sets the bar to their ratio, so 30 of 120 gives 0.25, then
    /// raises GERefreshPower. OnShow also calls it directly with a null event, which is never read.
    /// </summary>
    void OnEnergyChanged(ClientEvent eve)
    {
        T3GameClient.UserEntity lUserEntity = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();
        if (lUserEntity == null)
        {
            return;
        }
        if (null != mBarNum)
        {
            mBarNum.text = string.Format("{0}/{1}",lUserEntity.GetEnergy(),lUserEntity.GetMaxEnergy());
        }
        if (null != mBar)
        {
            float value = (float)lUserEntity.GetEnergy() / (float)lUserEntity.GetMaxEnergy();
            mBar.value = value;
        }
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GERefreshPower);
    }
#endregion
}
