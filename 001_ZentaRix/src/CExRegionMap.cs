/*
 * Shows a horizontally paged map of chapters, one page per chapter, plus the player's energy.
 * OnShow asks CRegionMapManager for the open chapter into the static m_ChapterIndex and then runs
 * FlushUI. FlushUI counts how many chapters are reached, adds one ExRegionMapList page for each,
 * and hands the pages to the centering component. It then scrolls to either the last open page or
 * the tracked chapter. ExRegionMapList reads the same static m_ChapterIndex to enable buttons; a
 * click records the tracked sub-chapter and raises a refresh event. The energy listener is added
 * in Awake and removed in OnRemove.
 */
using System;
using System.Collections.Generic;
using T3GameClient;
using UnityEngine;
using Common;

public class CExRegionMap : GameUIPanelBase
{
    //耗体力
    private UILabel m_PowerNum;
    private GameObject m_LeftArrow;
    private GameObject m_RightArrow;

    //for listview
    private ExUIListViewTest m_Listview;
    private UICenterOnChildEx m_UICenterOnChildEx;
    //云图
    private GameObject m_CloudWin;

    /// <summary>
    /// Static so that ExRegionMapList.SetBtnInfo can compare each sub-chapter index against it;
    /// OnShow overwrites it through a ref argument before every rebuild.
    /// </summary>
    public static int m_ChapterIndex = 0; // dungeon.csv 中的Chapter
    private int m_MapIndex;   // dungeon.csv 中的 MapIndex ，有时候章节名称相同，MapIndex 不同
    /// <summary>
    /// Number of pages built by the last FlushUI; CenterFinish reuses it when updating the arrows
    /// after a page turn.
    /// </summary>
    private int maxindex;
    private void Awake()
    {

        GameObject win = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        // Returning here skips the energy listener registration and leaves every widget field
        // null, which is why the other methods null-check them.
        if (null == win)
        {
            Debug.LogError("can't find win obj in RegionMap");
            return;
        }

        m_PowerNum = ObjectCommon.GetChildUILabel(win, "P1/l");
        UIButton addBtn = ObjectCommon.GetChildUIButton(win, "P1/Btn");
        if (null != addBtn)
        {
            EventDelegate.Set(addBtn.onClick, OnClickAddPower);
        }

        m_LeftArrow = ObjectCommon.GetChild(gameObject, "LeftAnchor/Arrow0");
        if (null != m_LeftArrow)
        {
            UIEventListener ell = UIEventListener.Get(m_LeftArrow);
            if(null != ell)
            {
                ell.onClick = OnClickLeft;
            }
        }

        m_RightArrow = ObjectCommon.GetChild(gameObject, "RightAnchor/Arrow1");
        if (null != m_RightArrow)
        {
            UIEventListener ell = UIEventListener.Get(m_RightArrow);
            if (null != ell)
            {
                ell.onClick = OnClickRight;
            }
        }

        GameObject closeBtn = ObjectCommon.GetChild(gameObject, "LeftAnchor/Btn0");
        if (null != closeBtn)
        {
            UIEventListener btl = UIEventListener.Get(closeBtn);
            if (null != btl)
            {
                btl.onClick = OnClickCloseBtn;
            }
        }
        m_Listview = ObjectCommon.GetChildExUIListViewTest(win, "List/sv/ExUIGrid/ExUIDragPanelContents/lv1");

        m_UICenterOnChildEx = ObjectCommon.GetChildComponent<UICenterOnChildEx>(win, "List/sv/ExUIGrid");

        m_UIGrid = ObjectCommon.GetChildComponent<ExUIGrid>(win, "List/sv/ExUIGrid");

        m_DraggablePanel = ObjectCommon.GetChildComponent<ExUIDraggablePanel>(win, "List/sv");
        m_DraggableObj = ObjectCommon.GetChild(win, "List/sv");

        m_CloudWin = ObjectCommon.GetChild(gameObject, "Anchor/cloud");
        if(m_CloudWin != null)
        {
            m_CloudWin.SetActive(false);
        }

        // Removed again only in OnRemove, so the label keeps updating while the panel is closed
        // but not removed.
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEEnergyChanged, OnEnergyChanged);
    }
    //scroll view
    private ExUIDraggablePanel m_DraggablePanel;
    private GameObject m_DraggableObj;
    private ExUIGrid m_UIGrid;  

    public override void OnShow(System.Object showParam = null)
    {
        // Must run before FlushUI, since both FlushUI and each page's SetBtnInfo read the chapter
        // index it writes.
        CRegionMapManager.GetInstance().GetOpenChapter(TDungeonGroupType.Normal, ref m_ChapterIndex, ref m_MapIndex);
        // The event argument is unused, so null just forces an immediate label refresh.
        OnEnergyChanged(null);
        FlushUI();
    }
    public override void OnClose()
    {

        // Clears the tracking state so that a later FlushUI does not center on a chapter chosen in
        // an earlier visit.
        DungeonManager.GetInstance().TrackingDunPage = -1;
        DungeonManager.GetInstance().TrakingList = -1;
        DungeonManager.GetInstance().TrakingIndex = -1;
        DungeonManager.GetInstance().IsDunSuccess = false;
        CRegionMapManager.GetInstance().m_StarNumList.Clear();
    }

    public override void OnRemove()
    {
        m_PowerNum = null;
        m_LeftArrow = null;
        m_RightArrow = null;

        m_Listview = null;
        m_UICenterOnChildEx = null;
        m_CloudWin = null;

        m_DraggablePanel = null;
        m_DraggableObj = null;
        m_UIGrid = null;

        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEEnergyChanged, OnEnergyChanged);
    }
    //界面刷新
    private void FlushUI()
    {

        // With no chapter list the old pages are left in place, because the list is cleared only
        // after this check.
        if (CRegionMapManager.GetInstance().m_ChapterList == null)
            return;

        if (null != m_Listview)
        {
            m_Listview.Clear();
        }

        //根据当前章节，算出要显示几个内容。
        int CurIndex = 0;// 从1开始。
        int CountNum = 0;// 统计计算 ChapterIndex

        List<GameObject> pages = new List<GameObject>();
        for (int i = 0; i < CRegionMapManager.GetInstance().m_ChapterList.Count; i++)
        {
            if (CRegionMapManager.GetInstance().m_ChapterList[i] == null)
                continue;

            CountNum = CountNum + CRegionMapManager.GetInstance().m_ChapterList[i].mSubChapter.Count;
            if (m_ChapterIndex <= CountNum - 1)
            {
                CurIndex = i + 1;
                break;
            }
        }

        if (null != m_Listview && null != m_DraggablePanel && null != m_DraggablePanel.panel && null != m_UIGrid)
        {
            // One cell, one row and the clip region are each a full screen wide in UI units, so
            // each page fills the view. The scroll offsets below are multiples of that width.
            m_UIGrid.cellWidth = UIRoot.mScale * Screen.width;
            m_Listview.RowSize = UIRoot.mScale * Screen.width;
            m_DraggablePanel.panel.baseClipRegion = new Vector4(0, 0, UIRoot.mScale * Screen.width, UIRoot.mScale * Screen.height);
        }

        for (int i = 0; i < CurIndex; i++)
        {
            ExRegionMapList phl = m_Listview.AddElmToList<ExRegionMapList>();
            if (phl != null)
            {
                phl.SetBtnInfo(CRegionMapManager.GetInstance().m_ChapterList[i]);

                // A page without an object is left out of the centering list, so pages.Count can
                // be less than CurIndex.
                GameObject pageObj = phl.GetMObj();
                if (null == pageObj)
                {
                    continue;
                }
                pages.Add(pageObj);
            }
        }

        //center to the tracking position.
        int CurChapter = CRegionMapManager.GetInstance().GetCurChapter(DungeonManager.GetInstance().TrakingList);

        if (null != m_UICenterOnChildEx)
        {
            maxindex = pages.Count;
            m_UICenterOnChildEx.SetPage(pages);
            // CurIndex is 1-based and pageIndex is 0-based, so CurIndex 2 centers on page 1, the
            // last built page.
            m_UICenterOnChildEx.pageIndex = CurIndex - 1;
            m_UICenterOnChildEx.onFinished = CenterFinish;
            if (CurChapter == -1)
            {
                SetArrowStatus(CurIndex, maxindex);
            }
            else
            {
                // A tracked chapter at or beyond the last built page falls back to the last page.
                // An earlier one becomes the centered page, and the arrows get its 1-based number.
                if (CurChapter >= CurIndex - 1)
                {
                    SetArrowStatus(CurIndex, maxindex);
                }
                else 
                {
                    SetArrowStatus(CurChapter + 1, maxindex);
                    m_UICenterOnChildEx.pageIndex = CurChapter;
                }
            }
        }

        //1.chapter not open 
        //2. chapter reset
        if (CurChapter == -1)
        {
            if (null != m_DraggablePanel && null != m_DraggableObj)
            {
                // The clip offset and the panel position move by the same amount in opposite
                // directions to show a page. With a width of 1280 and CurIndex 3, the offset is
                // 2560 and the position is -2560.
                m_DraggablePanel.panel.clipOffset = new Vector2((CurIndex-1) * m_DraggablePanel.panel.finalClipRegion.z, 0f);
                m_DraggableObj.transform.localPosition = new Vector3(-m_DraggablePanel.panel.finalClipRegion.z * (CurIndex - 1), 0f, 0f);
            }
        }
        else
        {
            if (null != m_DraggablePanel && null != m_DraggableObj)
            {
                // Mirrors the arrow logic above, so the scroll position and pageIndex point at the
                // same page.
                if (CurChapter >= (CurIndex - 1))
                {
                    m_DraggablePanel.panel.clipOffset = new Vector2((CurIndex-1) * m_DraggablePanel.panel.finalClipRegion.z, 0f);
                    m_DraggableObj.transform.localPosition = new Vector3(-m_DraggablePanel.panel.finalClipRegion.z * (CurIndex - 1), 0f, 0f);
                }
                else
                {
                    m_DraggablePanel.panel.clipOffset = new Vector2(CurChapter * m_DraggablePanel.panel.finalClipRegion.z, 0f);
                    m_DraggableObj.transform.localPosition = new Vector3(-m_DraggablePanel.panel.finalClipRegion.z * CurChapter, 0f, 0f);
                }               
            }
        }
    }

    private void CenterFinish()
    {
        if (null == m_UICenterOnChildEx)
        {
            return;
        }

        // Converts the 0-based page index back to the 1-based number that SetArrowStatus expects.
        SetArrowStatus(m_UICenterOnChildEx.pageIndex + 1, maxindex);
    }

    private void SetArrowStatus(int curIndex, int maxIndex)
    {
        if (null != m_LeftArrow && null != m_RightArrow)
        {
            // A single page hides both arrows. With zero pages neither branch runs, and the arrows
            // keep their previous state.
            if (maxIndex == 1)
            {
                m_LeftArrow.SetActive(false);
                m_RightArrow.SetActive(false);
            }
            else if (maxIndex > 1)
            {
                if (curIndex == 1)
                {
                    m_LeftArrow.SetActive(false);
                    m_RightArrow.SetActive(true);
                }
                else if (curIndex == maxIndex)
                {
                    m_LeftArrow.SetActive(true);
                    m_RightArrow.SetActive(false);
                }
                else
                {
                    m_LeftArrow.SetActive(true);
                    m_RightArrow.SetActive(true);
                }
            }
        }
    }

    private void OnEnergyChanged(ClientEvent eve)
    {
        UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return;
        }

        if (m_PowerNum != null)
        {
            // Shown as current over maximum, for example 35/120.
            m_PowerNum.text = string.Format("{0}/{1}", userEntity.GetEnergy(), userEntity.GetMaxEnergy());
        }
    }
    void OnClickAddPower()
    {
    }

    void OnClickLeft(GameObject button)
    {
        if (m_UICenterOnChildEx != null)
        {
            m_UICenterOnChildEx.TurnPreviousPage();
        }
    }
    void OnClickRight(GameObject button)
    {
        if (m_UICenterOnChildEx != null)
        {
            m_UICenterOnChildEx.TurnNextPage();
        }
    }


    void OnClickCloseBtn(GameObject button)
    {
        // Closes both this panel and the list panel opened from it.
        GameUIManager.instance.CloseWindowToRollback("region_map_panel");
        GameUIManager.instance.CloseWindowToRollback("region_maplist_panel");

    }
}
/// <summary>
/// One chapter page holding up to three sub-chapter buttons, named Btn1 to Btn3 in the prefab.
/// </summary>
class ExRegionMapList :EXUIListItemTest
{
    private const int MAXBTN = 3;
    /// <summary>
    /// Starts as an empty info so clicks before SetBtnInfo find no sub-chapters and do nothing;
    /// Release sets it to null, which OnClickBtn also checks.
    /// </summary>
    CChapterInfo m_node = new CChapterInfo();
    //获得每个按钮
    UISprite mMapSprite;
    UIButton[] mBtn = new UIButton[MAXBTN];
    UISprite[] mBg = new UISprite[MAXBTN];
    UISprite[] mTitle = new UISprite[MAXBTN];

    public override void Release()
    {
        m_node = null;
        mMapSprite = null;
        System.Array.Clear(mBtn, 0, MAXBTN);
        System.Array.Clear(mBg, 0, MAXBTN);
        System.Array.Clear(mTitle, 0, MAXBTN);
        base.Release();
    }


    public override void Init(GameObject obj)
    {
        if (null == obj)
        {
            return;
        }

        base.Init(obj);

        for (int i = 0; i < MAXBTN; i++)
        {
            // Child names are 1-based while slots are 0-based; each button's click is bound with
            // its slot index, which OnClickBtn receives.
            mBtn[i] = ObjectCommon.GetChildUIButton(obj, "Btn" + (i+1));
            if (null != mBtn[i])
            {
                mBg[i] = ObjectCommon.GetChildUISprite(mBtn[i].gameObject, "Background");
                if (null != mBg[i])
                {
                    mBg[i].MakePixelPerfect();
                }
                mTitle[i] = ObjectCommon.GetChildUISprite(mBtn[i].gameObject, "Title0");
                EventDelegate.Set(mBtn[i].onClick, OnClickBtn, i );
            }
        }

        mMapSprite = ObjectCommon.GetChildUISprite(obj, "map");
        if (null != mMapSprite)
        {
            // Sized to the full screen in UI units, which matches the cell width set by
            // CExRegionMap.FlushUI.
            mMapSprite.width = (int)(UIRoot.mScale * Screen.width);
            mMapSprite.height = (int)(UIRoot.mScale * Screen.height);
        }
    }
    public void SetBtnInfo(CChapterInfo node)
    {

        if (node == null || node.mSubChapter == null)
            return;
        m_node = node;

        // Sub-chapters beyond the third have no button and are skipped by the bounds checks. The
        // others are placed at their configured coordinates.
        for (int i = 0; i < node.mSubChapter.Count; i++)
        {
            if (node.mSubChapter[i] == null)
                continue;
            if (i < mBtn.Length && null != mBtn[i])
            {
                mBtn[i].transform.localPosition = new Vector3(node.mSubChapter[i].mPox, node.mSubChapter[i].mPoy, 0f);
            }
            // A button is clickable only when its sub-chapter index is at most the open chapter
            // index. With m_ChapterIndex 4, sub-index 4 is enabled and 5 is disabled.
            if (node.mSubChapter[i].mSubIndex > CExRegionMap.m_ChapterIndex)
            {
                if (i < mBtn.Length && null != mBtn[i])
                {
                    mBtn[i].collider.enabled = false;
                }
            }
            else
            {
                if (i < mBtn.Length && null != mBtn[i])
                {
                    mBtn[i].collider.enabled = true;
                }
            }
        }
    }
    void OnClickBtn(int index )
    {
        if (m_node == null || m_node.mSubChapter == null || index >= m_node.mSubChapter.Count)
            return;

        // index comes from the button slot bound in Init; a slot past the end of mSubChapter does
        // nothing. If no detail is found for the sub-chapter, nothing is tracked.
        CRegionChapterDetail ned = DungeonManager.GetInstance().GetRegionMapListbyType(TDungeonGroupType.Normal, m_node.mSubChapter[index].mSubIndex);

        if (ned == null)
        {
            return;
        }
        // The tracked sub-chapter, group type and current chapter are all set before the event is
        // raised, so listeners of GERefreshMapList see the new selection.
        DungeonManager.GetInstance().TrakingList = m_node.mSubChapter[index].mSubIndex;
        DungeonManager.GetInstance().SetDungeonGroupType( TDungeonGroupType.Normal);
        
        CRegionMapManager.GetInstance().SetCurChapter(ned);
        ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshMapList);
    }
}
