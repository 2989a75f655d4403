/*
 * Shows one chapter's dungeons as a sliding list panel with Normal and Elite tabs, per-row stars,
 * chest rows and a chapter-wide star box. A tab click rebuilds the list through InitUIInfo,
 * looking the chapter up by group type in DungeonManager, while a GERefreshMapList event rebuilds
 * it through InitUIInfoEvet from the chapter already stored in CRegionMapManager. Both builders
 * total the stars in m_CurStar and m_CurAllStar, which IntBoxState and OnBoxTab read later. Each
 * row's SetStarNum adds into the shared CRegionMapManager.m_StarNumList, so that list is cleared
 * before a rebuild. Tapping empty screen space or the close button toggles the window's slide
 * tween instead of closing the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

/// <summary>
/// Panel controller: Awake wires controls and events, OnShow/OnClose add and remove the touch hook,
/// OnRemove drops references and event handlers.
/// </summary>
public class CRegionMapList : GameUIPanelBase
{
    private TweenPosition   m_TweenPosition;
    private UISprite        m_BoxSprite;
    private ExUIListViewTest m_Listview;
    /// <summary>
    /// Chapter last built or read, shared by the box sprite update and OnBoxTab.
    /// </summary>
    private T3GameClient.CRegionChapterDetail tempGroup;
    private Transform m_Trans;

    /// <summary>
    /// Filled by CRegionMapManager.GetOpenChapter when DungeonManager has no tracked chapter yet.
    /// </summary>
    private int m_ChapterIndex;
    private int m_MapIndex;
    private Common.TDungeonGroupType mDungeonType = Common.TDungeonGroupType.Normal;
    private ExUITab mCommonTab;
    private ExUITab mEliteTab;

    /// <summary>
    /// Sum of BestStar over the rows actually listed; m_CurAllStar is three per region in the
    /// chapter, including regions not listed.
    /// </summary>
    private int m_CurStar;
    private int m_CurAllStar;

    private ExUIDraggablePanel mDragPanel;

    public CRegionMapList()
    {
    }

    //---------------------------------------------------------
    private void Awake()
    {
        //获取面板控件

        GameObject obj = ObjectCommon.GetChild(gameObject, "Anchor/Window");

        // Without the window root nothing is wired, and no refresh events are registered either.
        if (obj == null)
            return;

        GameObject objAnchor = ObjectCommon.GetChild(gameObject, "Anchor");
        if (null != objAnchor)
        {
            objAnchor.transform.localPosition = Vector3.zero;
        }

        m_Trans = ObjectCommon.GetChild(gameObject, "Anchor/Window").transform;

        m_TweenPosition = obj.GetComponent<TweenPosition>();

        mCommonTab = ObjectCommon.GetChildComponent<ExUITab>(obj, "Tab0");
        if (null != mCommonTab)
        {
            mCommonTab.OnClickHandler = OnClickTab;
            // Tab data is cast to TDungeonGroupType in OnClickTab; a value matching no case falls
            // back to Normal.
            mCommonTab.data = 1;
        }

        mEliteTab = ObjectCommon.GetChildComponent<ExUITab>(obj, "Tab1");
        if (null != mEliteTab)
        {
            mEliteTab.OnClickHandler = OnClickTab;
            mEliteTab.data = 2;
        }

        UIButton boxButton = ObjectCommon.GetChildUIButton(obj, "Bigbox");

        if (null != boxButton)
        {
            EventDelegate.Set(boxButton.onClick, OnBoxTab);
            m_BoxSprite = ObjectCommon.GetChildUISprite(boxButton.gameObject, "img");
        }

        m_Listview = ObjectCommon.GetChildExUIListViewTest(obj, "List/sv/ExUIGrid/ExUIDragPanelContents/lv1");
        mDragPanel = ObjectCommon.GetChildComponent<ExUIDraggablePanel>(obj, "List/sv");
        UIButton closedBtn = ObjectCommon.GetChildUIButton(obj, "closebtn");

        if (null != closedBtn)
        {
            EventDelegate.Set(closedBtn.onClick, OnClickCloseBtn);
        }

        // Both handlers stay registered until OnRemove, so list and box refreshes can arrive while
        // the panel is hidden.
        Singleton<ClientEventManager>
            .GetInstance()
            .AddProcessFunction(Common.GameEventID.GERefreshMapList, InitUIInfoEvet);

        Singleton<ClientEventManager>
            .GetInstance()
            .AddProcessFunction(Common.GameEventID.GERefreshRegionBox, IntBoxState);
    }

    //--------------------------------------------
    public override void OnShow(object showParam = null)
    {
        EasyTouch.On_TouchDown += new EasyTouch.TouchDownHandler(On_TouchDown);

        // Presses the tab matching the group type DungeonManager already holds, so reopening keeps
        // the last choice.
        Common.TDungeonGroupType dungeonType = Singleton<DungeonManager>.GetInstance().GetDungeonGroupType();
        if (dungeonType == Common.TDungeonGroupType.Normal)
        {
            if (mCommonTab != null)
            {
                mCommonTab.pressed = true;
            }
        }
        else
        {
            if (mEliteTab != null)
            {
                mEliteTab.pressed = true;
            }
        }

        // Elite lookups in InitUIInfo use TrakingList minus one; while TrakingList is 0 the elite
        // tab is hidden.
        if (Singleton<DungeonManager>.GetInstance().TrakingList == 0)
        {
            // 没有精英副本的地图
            if (mEliteTab != null)
            {
                mEliteTab.gameObject.SetActive(false);
            }
        }
        else
        {
            if (mEliteTab != null)
            {
                mEliteTab.gameObject.SetActive(true);
            }
        }
    }

    //--------------------------------------------
    public override void OnClose()
    {
        // Removing a freshly built delegate works because delegates compare equal by target and
        // method, undoing the += from OnShow.
        EasyTouch.On_TouchDown -= new EasyTouch.TouchDownHandler(On_TouchDown);

        // A TrakingIndex of -1 makes the list builders mark unstarred rows instead of one tracked
        // row.
        Singleton<DungeonManager>
            .GetInstance()
            .TrakingIndex = -1;
    }

    //--------------------------------------------
    public override void OnRemove()
    {
        m_TweenPosition = null;
        m_BoxSprite = null;
        m_Listview = null;
        tempGroup = null;
        m_Trans = null;
        mCommonTab = null;
        mEliteTab = null;

        // Rows add their stars into this shared list; clearing it stops sums carrying into the
        // next time the panel is built.
        Singleton<CRegionMapManager>.GetInstance().m_StarNumList.Clear();

        Singleton<ClientEventManager>
            .GetInstance()
            .RemoveProcessFunction(Common.GameEventID.GERefreshMapList, InitUIInfoEvet);

        Singleton<ClientEventManager>
            .GetInstance()
            .RemoveProcessFunction(Common.GameEventID.GERefreshRegionBox, IntBoxState);
    }

    //--------------------------------------------
    private void OnClickTab(ExUIWidget sender)
    {
        if (null == sender)
        {
            return;
        }

        // The tab's data value set in Awake picks the group type.
        int type = sender.data;

        //清零
        Singleton<CRegionMapManager>.GetInstance().m_StarNumList.Clear();

        switch ((Common.TDungeonGroupType)type)
        {
            case Common.TDungeonGroupType.Normal:
                Singleton<DungeonManager>.GetInstance().SetDungeonGroupType(Common.TDungeonGroupType.Normal);
                break;
            case Common.TDungeonGroupType.Elite:
                Singleton<DungeonManager>.GetInstance().SetDungeonGroupType(Common.TDungeonGroupType.Elite);
                break;
            case Common.TDungeonGroupType.Seek:
                Singleton<DungeonManager>.GetInstance().SetDungeonGroupType(Common.TDungeonGroupType.Seek);
                break;
            default:
                Singleton<DungeonManager>.GetInstance().SetDungeonGroupType(Common.TDungeonGroupType.Normal);
                break;
        }

        // Reads the type back from DungeonManager so the builder uses what the manager accepted.
        mDungeonType = Singleton<DungeonManager>.GetInstance().GetDungeonGroupType();
        InitUIInfo(mDungeonType);

        // Must follow InitUIInfo, because the box sprite compares the star totals that call has
        // just recomputed.
        IntBoxState(null);
    }

    //
    private void InitUIInfo(Common.TDungeonGroupType type)
    {
        // With no tracked chapter, the first open Normal chapter is looked up and stored as
        // TrakingList, also for later elite lookups.
        if (Singleton<DungeonManager>.GetInstance().TrakingList == -1)
        {
            //没有记录 
            Singleton<CRegionMapManager>
                .GetInstance()
                .GetOpenChapter(Common.TDungeonGroupType.Normal, ref m_ChapterIndex, ref m_MapIndex);

            // 记录进度
            Singleton<DungeonManager>
                .GetInstance()
                .TrakingList = m_ChapterIndex;
        }

        // Elite chapter lists are looked up one index lower than TrakingList, e.g. TrakingList 3
        // reads elite index 2.
        if (type == Common.TDungeonGroupType.Elite)
        {
            // 索引做了偏移，减去
            tempGroup = Singleton<DungeonManager>.GetInstance().GetRegionMapListbyType(type, Singleton<DungeonManager>.GetInstance().TrakingList - 1);
        }
        else
        {
            tempGroup = Singleton<DungeonManager>.GetInstance().GetRegionMapListbyType(type, Singleton<DungeonManager>.GetInstance().TrakingList);
        }

        //播放动画
        if (null != m_TweenPosition && m_TweenPosition.direction == AnimationOrTween.Direction.Reverse)
        {
            m_TweenPosition.PlayForward();
        }

        // On a missing chapter the old rows and star totals stay as they were.
        if (tempGroup == null || tempGroup.RegionDetailList == null)
        {
            return;
        }

        // Stores the chapter so IntBoxState and InitUIInfoEvet can read it later.
        Singleton<CRegionMapManager>.GetInstance().SetCurChapter(tempGroup);

        if (null != m_Listview)
        {
            m_Listview.Clear();
        }

        m_CurStar = 0;
        // Example: a chapter with 6 regions gives a target of 18 stars.
        m_CurAllStar = tempGroup.RegionDetailList.Count * 3;
        for (int i = 0; i < tempGroup.RegionDetailList.Count; i++)
        {
            UIRegionMapList element = m_Listview.AddElmToList<UIRegionMapList>();
            if (element != null)
            {
                // SetInfo runs SetUI, which hides the marker, so the SetCurChapter calls must come
                // after it.
                element.SetInfo(tempGroup.RegionDetailList[i], i);
                
                // With no tracked row, any unstarred row gets the marker; since the loop stops at
                // the first unstarred region, only the last row listed can be marked.
                if (Singleton<DungeonManager>.GetInstance().TrakingIndex == -1)
                {
                    if (tempGroup.RegionDetailList[i].BestStar <= 0)
                    {
                        element.SetCurChapter(true);
                    }
                    else
                    {
                        element.SetCurChapter(false);
                    }
                }
                else
                {
                    if (Singleton<DungeonManager>.GetInstance().TrakingIndex == i)
                    {
                        element.SetCurChapter(true);
                    }
                    else
                    {
                        element.SetCurChapter(false);
                    }
                }

                // Chests are placed as extra rows right after the region whose sheet name equals
                // the chest's m_NeedPassedRegion.
                if (tempGroup.ChestList != null && tempGroup.ChestList.Count != 0)
                {
                    for (int z = 0; z < tempGroup.ChestList.Count; ++z )
                    {
                        if (tempGroup.ChestList[z] == null)
                        {
                            continue;
                        }

                        if (tempGroup.ChestList[z].m_NeedPassedRegion.Equals(tempGroup.RegionDetailList[i].StaticSheet.sheetID.Name))
                        {
                            UIRegionMapList box = m_Listview.AddElmToList<UIRegionMapList>();
                            if (box != null)
                            {
                                box.SetBox(tempGroup.ChestList[z], z, i);
                                // Stops after the first chest added, so a region gets at most one
                                // chest row.
                                break;
                            }
                        }
                    }
                }


                m_CurStar += tempGroup.RegionDetailList[i].BestStar;
                
                // From the sixth row on, the list is pushed to the bottom after each row so the
                // newest entry stays in view.
                if (i>=5 && null != mDragPanel)
                {
                    mDragPanel.MoveToBottom();
                }

                // The first region without stars ends the list; later regions are not shown and
                // add nothing to m_CurStar, though its chest row was already added.
                if (tempGroup.RegionDetailList[i].BestStar <= 0)
                {
                    if (Singleton<DungeonManager>.GetInstance().TrakingIndex == i)
                    {
                        element.SetCurChapter(true);
                    }
                    else
                    {
                        element.SetCurChapter(false);
                    }

                    // The no-tracking case overrides the line above, so this last row is marked
                    // whenever TrakingIndex is -1.
                    if (Singleton<DungeonManager>.GetInstance().TrakingIndex == -1)
                    {
                        element.SetCurChapter(true);
                    }
                    break;
                }
            }
        }

        // Lists of fewer than six rows never scroll inside the loop, so a panel still at its start
        // position is moved to the bottom here.
        bool isOriPos = false;
        if (null != mDragPanel)
        {
            if (true == mDragPanel.IsOriginePos())
            {
                isOriPos = true;
            }
        }

        if (null != mDragPanel && isOriPos)
        {
            mDragPanel.MoveToBottom();
        }
    }

    /// <summary>
    /// Event-driven rebuild using the chapter stored in CRegionMapManager, picking the tab from the
    /// chapter's own map type instead of the current group type.
    /// </summary>
    private void InitUIInfoEvet(ClientEvent eve)
    {
        if (Singleton<DungeonManager>.GetInstance().TrakingList == 0)
        {
            // 没有精英副本的地图
            if (mEliteTab != null)
            {
                mEliteTab.gameObject.SetActive(false);
            }
        }
        else
        {
            if (mEliteTab != null)
            {
                mEliteTab.gameObject.SetActive(true);
            }
        }
        
        //播放动画
        if (null != m_TweenPosition )
        {
            m_TweenPosition.PlayForward();
        }

        tempGroup = Singleton<CRegionMapManager>.GetInstance().GetCurChapter();

        if (tempGroup == null || tempGroup.RegionDetailList == null)
        {
            return;
        }

        // RegionMapType 0 presses the common tab; any other value presses the elite tab.
        if (tempGroup.StaticSheet.RegionMapType==0)
        {
            if (null != mCommonTab )
            {
                mCommonTab.pressed = true;
            }
        }
        else
        {
            if (null != mEliteTab)
            {
                mEliteTab.pressed = true;
            }
        }

        // Only this builder stores the sheet id; chest rows send it from OnMagBtn, so chest rows
        // built by InitUIInfo send whatever was last stored.
        Singleton<CRegionMapManager>.GetInstance().mRegionMapSheetId = tempGroup.RegionMapSheetId;

        if (null != m_Listview)
        {
            m_Listview.Clear();
        }

        // Unlike InitUIInfo, this builder clears the shared star list itself before rows add into
        // it.
        Singleton<CRegionMapManager>.GetInstance().m_StarNumList.Clear();

        m_CurStar = 0;
        m_CurAllStar = tempGroup.RegionDetailList.Count * 3;
        for (int i = 0; i < tempGroup.RegionDetailList.Count; i++)
        {
            UIRegionMapList element = m_Listview.AddElmToList<UIRegionMapList>();
            if (element != null)
            {
                element.SetInfo(tempGroup.RegionDetailList[i], i);

                // Only the row whose index equals TrakingList can get the marker here; every other
                // row is cleared, and the break block below may still mark the stopping row.
                if (i == Singleton<DungeonManager>.GetInstance().TrakingList)
                {
                    if (Singleton<DungeonManager>.GetInstance().TrakingIndex == -1)
                    {
                        if (tempGroup.RegionDetailList[i].BestStar <= 0)
                        {
                            element.SetCurChapter(true);
                        }
                        else
                        {
                            element.SetCurChapter(false);
                        }
                    }
                    else
                    {
                        if (Singleton<DungeonManager>.GetInstance().TrakingIndex == i)
                        {
                            element.SetCurChapter(true);
                        }
                        else
                        {
                            element.SetCurChapter(false);
                        }
                    }
                }
                else
                {
                    element.SetCurChapter(false);
                }

                if (tempGroup.ChestList != null && tempGroup.ChestList.Count != 0)
                {
                    for (int z = 0; z < tempGroup.ChestList.Count; ++z)
                    {
                        if (tempGroup.ChestList[z] == null)
                        {
                            continue;
                        }

                        if (tempGroup.ChestList[z].m_NeedPassedRegion.Equals(tempGroup.RegionDetailList[i].StaticSheet.sheetID.Name))
                        {
                            UIRegionMapList box = m_Listview.AddElmToList<UIRegionMapList>();
                            if (box != null)
                            {
                                box.SetBox(tempGroup.ChestList[z], z, i);
                                break;
                            }
                        }
                    }
                }

                m_CurStar += tempGroup.RegionDetailList[i].BestStar;
             
                if (i>=5 && null != mDragPanel  )
                {
                    mDragPanel.MoveToBottom();
                }

                if (tempGroup.RegionDetailList[i].BestStar <= 0)
                {
                    if (Singleton<DungeonManager>.GetInstance().TrakingIndex == i)
                    {
                        element.SetCurChapter(true);
                    }
                    else
                    {
                        element.SetCurChapter(false);
                    }

                    if (Singleton<DungeonManager>.GetInstance().TrakingIndex == -1)
                    {
                        element.SetCurChapter(true);
                    }
                    break;
                }
            }
        }
        
        bool isOriPos = false;
        if (null != mDragPanel)
        {
            if (true == mDragPanel.IsOriginePos())
            {
                isOriPos = true;
            }
        }

        if (null != mDragPanel && isOriPos)
        {
            mDragPanel.MoveToBottom();
        }
    }

    //
    private void IntBoxState(ClientEvent eve)
    {
        // Reads the stored chapter instead of tempGroup's prior value, so a refresh event works
        // after either builder.
        tempGroup = Singleton<CRegionMapManager>.GetInstance().GetCurChapter();
        if (tempGroup == null || tempGroup.RegionDetailList == null)
        {
            return;
        }

        // True when the chapter's star box has already been claimed, as reported by
        // CRegionMapManager.
        bool isGetted = Singleton<CRegionMapManager>.GetInstance().IsRegionChest(tempGroup.RegionMapSheetId);

        // Open once the listed stars reach the target, e.g. 12 of 12 opens and 11 of 12 does not;
        // an empty chapter gives 0 of 0, which counts as open.
        bool isOpen = m_CurStar < m_CurAllStar ? false : true;
        // The first sprite shows only for an unclaimed box with full stars; a claimed box or
        // missing stars shows the second.
        if (!isGetted && isOpen)
        {
            if (null != m_BoxSprite)
            {
                m_BoxSprite.spriteName = "jinxiangdakai";
            }
        }
        else
        {
            if (null != m_BoxSprite)
            {
                m_BoxSprite.spriteName = "jinxiangweikai";
            }
        }
    }

    //
    private void OnBoxTab()
    {
        // Arguments for the reward window: "0", the chapter sheet id, then "1" when stars are
        // short or "0" when full; chest rows send "1" first and five entries.
        List<string> smapids = new List<string>();
        smapids.Add("0");
        smapids.Add(tempGroup.RegionMapSheetId.ToString());

        if (m_CurStar < m_CurAllStar)
        {
            smapids.Add("1");
        }
        else
        {
            smapids.Add("0");
        }
        
        GameUIManager.instance.ShowWindow("star_award_panel", true, smapids);
         
    }

    /// <summary>
    /// Tap handler that slides the window out or back when the touch lands on no UI collider.
    /// </summary>
    private void On_TouchDown(Gesture gesture)
    {
        // Ignores touches while the panel object is inactive, since the hook is global.
        if (null == gameObject || false == gameObject.activeSelf)
        {
            return;
        }

        if (null == gesture ||
            null == UICamera.currentCamera ||
            null == UICamera.eventHandler)
        {
            return;
        }

        Vector2 pos = gesture.position;
       
        Vector3 currentPoint = UICamera.currentCamera.ScreenToViewportPoint(pos);
        // Touches outside the UI camera's viewport range of 0 to 1 are ignored.
        if (currentPoint.x < 0f || currentPoint.x > 1f || currentPoint.y < 0f || currentPoint.y > 1f)
        {
            return;
        }

        Camera cam = UICamera.currentCamera;
        UICamera eventHandler = UICamera.eventHandler;

        Ray ray = cam.ScreenPointToRay(pos);

        // Mirrors UICamera's own hit test: only layers the camera draws and the handler receives,
        // over rangeDistance if positive, else the clip range, e.g. near 0.1 and far 100 give
        // 99.9.
        int mask = cam.cullingMask & (int)eventHandler.eventReceiverMask;
        float dist = (eventHandler.rangeDistance > 0f) ? eventHandler.rangeDistance : (cam.farClipPlane - cam.nearClipPlane);

        RaycastHit hit;
        Physics.Raycast(ray, out hit, dist, mask);

        if (null == m_Trans)
        {
            return;
        }

        // Any collider hit means a widget was touched, which the widget handles; only taps on
        // empty space toggle the slide.
        if (hit.collider != null)
        {
            return;
        }

        //播放动画
        if (null != m_TweenPosition)
        {
            // Forward slides the window away and Reverse brings it back, so repeated taps
            // alternate.
            if (m_TweenPosition.direction == AnimationOrTween.Direction.Forward)
            {
                m_TweenPosition.PlayReverse();
            }
            else  if ( m_TweenPosition.direction == AnimationOrTween.Direction.Reverse)
            {
                m_TweenPosition.PlayForward();
            }
        }
    }
    
    //点击界面上的关闭按钮
    private void OnClickCloseBtn()
    {
        // The close button only toggles the slide like a tap on empty space; the panel itself
        // stays open.
        if (null != m_TweenPosition)
        {
            //播放动画
            if (m_TweenPosition.direction == AnimationOrTween.Direction.Forward)
            {
                m_TweenPosition.PlayReverse();
            }
            else if (m_TweenPosition.direction== AnimationOrTween.Direction.Reverse)
            {
                m_TweenPosition.PlayForward();
            }
        }
    }
}

/// <summary>
/// One list row used both as a dungeon entry and, after SetBox, as a chest entry; isBox chooses
/// what a click does.
/// </summary>
class UIRegionMapList : EXUIListItemTest
{
    private const int MAXSTAR = 3;
    private UILabel m_MapName;
    /// <summary>
    /// Sized to MAXSTAR; Init, Release and SetStarNum index it up to that count.
    /// </summary>
    private UISprite[] m_Star = new UISprite[3];
    private GameObject m_Suo;
    private UILabel m_SuoLabel;
    private GameObject m_CurMap;
    private GameObject m_Select;
    private GameObject m_Boxname;
    private GameObject m_BoxObj;
    private GameObject m_BoxGetObj;

    private UIButton m_MagBtn;
    /// <summary>
    /// The row's region index, set before SetStarNum uses it as the key into the shared star list.
    /// </summary>
    int mindex;
    T3GameClient.DungeonDetail m_Curnode;
    /// <summary>
    /// Set by SetBox and reset by SetInfo, which decides OnMagBtn's branch.
    /// </summary>
    bool isBox = false;
    /// <summary>
    /// Index into the chapter's ChestList, with boxMapIndex the region row it follows.
    /// </summary>
    int boxIndex;
    int boxMapIndex;
    T3GameClient.CRegionBoxReward maward;


    public override void Release()
    {
        m_MapName = null;
        m_Suo = null;
        m_SuoLabel = null;
        m_CurMap = null;
        m_Select = null;
        m_Boxname = null;
        m_BoxObj = null;
        m_BoxGetObj = null;
        m_Curnode = null;
        maward = null;
        // Drops the star sprite references while keeping the array for reuse.
        System.Array.Clear(m_Star, 0, MAXSTAR);
        base.Release();
    }

    //---------------------------------------------------------
    public override void Init(GameObject obj)
    {
        if (null == obj)
        {
            return;
        }

        base.Init(obj);

        // The button sits on the row root, so one click handler serves both row kinds.
        m_MagBtn = obj.GetComponent<UIButton>();
        if (null != m_MagBtn)
        {
            EventDelegate.Set(m_MagBtn.onClick, OnMagBtn);
        }

        m_MapName = ObjectCommon.GetChildUILabel(obj, "name");

        for (int i = 0; i < MAXSTAR; ++i)
        {
            // Children are named star1 to star3.
            m_Star[i] = ObjectCommon.GetChildUISprite(obj, "star" + (i + 1));
        }

        m_Suo = ObjectCommon.GetChild(obj, "suo");
        if (null != m_Suo)
        {
            m_Suo.SetActive(false);
        }

        m_SuoLabel = ObjectCommon.GetChildUILabel(obj, "suolabel");
        if (null != m_SuoLabel)
        {
            m_SuoLabel.text = string.Empty;
        }

        m_CurMap = ObjectCommon.GetChild(obj, "new");
        if (null != m_CurMap)
        {
            m_CurMap.SetActive(false);
        }

        m_Select = ObjectCommon.GetChild(obj, "selected");
        if (null != m_Select)
        {
            m_Select.SetActive(false);
        }

        m_Boxname = ObjectCommon.GetChild(obj, "boxname");
        if (null != m_Boxname)
        {
            m_Boxname.SetActive(false);
        }

        m_BoxObj = ObjectCommon.GetChild(obj, "box");
        if (null != m_BoxObj)
        {
            m_BoxObj.SetActive(false);
        }

        m_BoxGetObj = ObjectCommon.GetChild(obj, "boxgot");
        if (null != m_BoxGetObj)
        {
            m_BoxGetObj.SetActive(false);
        }
    }

    public void SetInfo(T3GameClient.DungeonDetail node, int index)
    {
        // On a null node or sheet the row keeps its earlier content, including isBox.
        if (node == null || node.StaticSheet == null)
        {
            return;
        }
        isBox = false;
        m_Curnode = node;
        mindex = index;

        // 设置星星
        SetStarNum(node);

        // 设置名字
        if (null != m_MapName)
        {
            m_MapName.text = node.StaticSheet.Name;
        }

        T3GameClient.UserEntity player = Singleton<EntityManager>.GetInstance().GetUserEntity();
        // Without a player the stars and name are set but the lock state stays as Init or an
        // earlier call left it.
        if (player == null)
        {
            return;
        }

        //等级不够
        if (player.GetLevelValue() < node.StaticSheet.LevelValue)
        {
            // A player below the required level sees the lock and a localized text with the
            // required level put into its format string.
            SetUI(false);
            if (null != m_SuoLabel)
            {
                m_SuoLabel.text = string.Format(
                                    GalsaTix.StringManagerParser.instance().GetStaticStringVal("GemOpenLock")
                                    , node.StaticSheet.LevelValue);
            }
        }
        else
        {
            SetUI(true);
        }
    }

    //设置宝箱状态
    public void SetBox(T3GameClient.CRegionBoxReward award, int index, int mapIndex)
    {
        isBox = true;
        // SetUI(false) shows the lock objects and hides the marker and box parts; the box parts
        // are then turned back on.
        SetUI(false);

        if (null != m_Boxname)
        {
            m_Boxname.SetActive(true);
        }

        if (null != m_BoxObj)
        {
            m_BoxObj.SetActive(true);
        }

        if (null != m_BoxGetObj)
        {
            m_BoxGetObj.SetActive(false);
        }

        //去掉星星
        for (int i = 0; i < MAXSTAR; ++i)
        {
            if (null == m_Star[i])
            {
                continue;
            }

            m_Star[i].gameObject.SetActive(false);
        }

        // Kept for OnMagBtn, which passes them to the reward window.
        maward = award;
        boxIndex = index;
        boxMapIndex = mapIndex;
    }

    public void SetCurChapter(bool state)
    {
        if (null != m_CurMap)
        {
            m_CurMap.SetActive(state);
        }
    }

    /// <summary>
    /// True means unlocked: lock icon and text are hidden; both states also clear the marker and
    /// all chest parts.
    /// </summary>
    private void SetUI(bool state)
    {
        if (null != m_Suo)
        {
            m_Suo.SetActive(!state);
        }

        if (null != m_SuoLabel)
        {
            m_SuoLabel.gameObject.SetActive(!state);
        }

        if (null != m_CurMap)
        {
            m_CurMap.SetActive(false);
        }
        
        if (null != m_Boxname)
        {
            m_Boxname.SetActive(false);
        }

        if (null != m_BoxObj)
        {
            m_BoxObj.SetActive(false);
        }

        if (null != m_BoxGetObj)
        {
            m_BoxGetObj.SetActive(false);
        }
    }

    //计算星星数量和奖励宝箱状态与位置
    private void SetStarNum(T3GameClient.DungeonDetail mapInfo)
    {
        // Row stars come from GetScoreStar, while the panel's chapter total sums BestStar.
        int starNum = mapInfo.GetScoreStar();

        bool isNoHasIndex = false;
        // Entries are keyed by group type and row index; a match adds to its StarNum, else a new
        // entry is appended, so building the same row twice without clearing doubles it, e.g. 2
        // stars becomes 4.
        for (int i = 0; i < Singleton<CRegionMapManager>.GetInstance().m_StarNumList.Count; ++i)
        {
            if (Singleton<CRegionMapManager>.GetInstance().m_StarNumList[i] == null)
            {
                continue;
            }

            if (Singleton<CRegionMapManager>.GetInstance().m_StarNumList[i].type == Singleton<DungeonManager>.GetInstance().GetDungeonGroupType())
            {
                if (mindex == Singleton<CRegionMapManager>.GetInstance().m_StarNumList[i].index)
                {
                    isNoHasIndex = true;
                    Singleton<CRegionMapManager>.GetInstance().m_StarNumList[i].StarNum += starNum;
                }
            }
        }

        if (!isNoHasIndex)
        {
            CStarNum cstarnum = new CStarNum();
            cstarnum.type = Singleton<DungeonManager>.GetInstance().GetDungeonGroupType();
            cstarnum.index = mindex;
            cstarnum.StarNum = starNum;
            Singleton<CRegionMapManager>.GetInstance().m_StarNumList.Add(cstarnum);
        }

        // Zero stars hides all three star sprites.
        if (starNum == 0)
        {
            //去掉星星
            for (int i = 0; i < MAXSTAR; ++i)
            {
                m_Star[i].gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < MAXSTAR; ++i)
            {
                if (null == m_Star[i])
                {
                    continue;
                }

                // The first starNum sprites get the first name, the rest the second, e.g. 2 stars
                // gives two of the first and one of the second; above 3 all get the first.
                if (i < starNum)
                {
                    m_Star[i].spriteName = "xing1";
                }
                else
                {
                    m_Star[i].spriteName = "xing2";
                }

                m_Star[i].gameObject.SetActive(true);
            }
        }
    }

    //点击进入战斗界面
    private void OnMagBtn()
    {
        // A dungeon row with no node ignores clicks; chest rows continue.
        if (!isBox && m_Curnode == null)
        {
            return;
        }

        if (!isBox)
        {
            // The selected dungeon is stored before the battle info window opens, so that window
            // can read it.
            Singleton<DungeonManager>.GetInstance().SetCurrentDungeonDetail(m_Curnode);
            GameUIManager.instance.ShowWindow("battle_info_panel", true);

        }
        else
        {
            if (maward == null)
            {
                return;
            }

            // Entries: "1", chest index, chapter sheet id stored by InitUIInfoEvet, the required
            // region name and the region row index.
            List<string> smapids = new List<string>();
            smapids.Add("1");
            smapids.Add(boxIndex.ToString());
            smapids.Add(Singleton<CRegionMapManager>.GetInstance().mRegionMapSheetId.ToString());
            smapids.Add(maward.m_NeedPassedRegion);
            smapids.Add(boxMapIndex.ToString());

            GameUIManager.instance.ShowWindow("star_award_panel", true, smapids);

        }
    }
}
