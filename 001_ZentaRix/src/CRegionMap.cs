/*
 * Shows a paged map of dungeon regions, with tabs that switch between dungeon group types and
 * arrows that page through the regions. Awake finds the child widgets, wires the tab, arrow and
 * close handlers, and subscribes to energy changes. OnShow optionally passes its parameter to
 * DungeonManager, presses the tab for the stored group type and slides in the cloud tween.
 * OnClickTab stores the chosen type in DungeonManager and calls InitUIInfo, which rebuilds the
 * list and picks a start page from DungeonManager's tracking fields. CenterFinish then keeps the
 * title, current chapter and arrows in step with the page; OnClose sets those tracking fields back
 * to -1.
 */
using UnityEngine;
using Common;
using System.Collections.Generic;
using T3GameClient;
public class CRegionMap : GameUIPanelBase
{
    private ExUITab m_StoryTab;
    private ExUITab m_TrialTab;
    private ExUITab m_SomeoneTab;

    private UILabel m_TitleLabel;
    private UILabel m_PowerNum;

    private ExUIListViewTest m_Listview;

    private UICenterOnChildEx m_UICenterOnChildEx;
    private ExUIDraggablePanel m_DraggablePanel;
    private GameObject m_DraggableObj;
    /// <summary>
    /// Region list for the current group type; page index i in the centring component is read as
    /// tempGroup[i] by CenterFinish.
    /// </summary>
    private List<CRegionChapterDetail> tempGroup;

    private UITexture m_MapTex;

    private GameObject m_LeftArrow;
    private GameObject m_RightArrow;

    /// <summary>
    /// Number of pages actually handed to the centring component; the upper bound used for the
    /// arrow state.
    /// </summary>
    private int maxindex;

    //temp sprite
    private UIAtlas m_temAltas;
    private UISprite m_temSprite;

    private GameObject m_Window;

    private GameObject m_CloudWin;
    private UITweenEffect m_Effect;
    private GameObject m_MaskPanel;
    private UISprite m_CloudImg;

    /// <summary>
    /// Group type last read back from DungeonManager; DungeonManager holds the real selection and
    /// this copy is refreshed from it.
    /// </summary>
    private TDungeonGroupType mDungeonType = TDungeonGroupType.Normal;
   

    private void Awake()
    {
        m_Window = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (null == m_Window)
        {
            Debug.LogError("can't find win obj in PetMainWindow");
            return;
        }
       
        m_StoryTab = ObjectCommon.GetChildExUITab(m_Window, "Tab0");
        if (null != m_StoryTab)
        {
            m_StoryTab.OnClickHandler = OnClickTab;
            // The tab's data carries the group type as an int; OnClickTab casts it back to choose
            // the type.
            m_StoryTab.data = (int)TDungeonGroupType.Normal;
        }

        m_TrialTab = ObjectCommon.GetChildExUITab(m_Window, "Tab1");
        if ( null != m_TrialTab )
        {
            m_TrialTab.OnClickHandler = OnClickTab;
            m_TrialTab.data = (int)TDungeonGroupType.Elite;
        }

        m_SomeoneTab = ObjectCommon.GetChildExUITab(m_Window, "Tab2");
        if ( null != m_SomeoneTab )
        {
            m_SomeoneTab.OnClickHandler = OnClickTab;
            m_SomeoneTab.data = (int)TDungeonGroupType.Seek;
            // The Seek tab is hidden but still wired, so DefaultDungeon can still press it when
            // the stored type is neither Normal nor Elite.
            m_SomeoneTab.gameObject.SetActive(false);
        }

        m_TitleLabel = ObjectCommon.GetChildUILabel(m_Window, "Title");

        m_PowerNum = ObjectCommon.GetChildUILabel(m_Window, "P1/l");

        GameObject  btnAddPower = ObjectCommon.GetChild(m_Window, "P1/Btn", false);
        if( null != btnAddPower )
        {
            UIEventListener listener = UIEventListener.Get(btnAddPower);
            if( null != listener )
            {
                listener.onClick = OnClickAddPower;
            }
        }

        GameObject btnGetAward = ObjectCommon.GetChild(m_Window, "P2/Btn", false);
        if( null != btnGetAward )
        {
            UIEventListener listener = UIEventListener.Get(btnGetAward);
            if( null != listener )
            {
                listener.onClick = OnClickGetAward;
            }
        }

        m_LeftArrow = ObjectCommon.GetChild(gameObject,"LeftAnchor/Arrow0", false);
        if( null != m_LeftArrow )
        {
            UIEventListener listener = UIEventListener.Get(m_LeftArrow);
            if( null != listener )
            {
                listener.onClick = OnClickLeft;
            }
        }

        m_RightArrow = ObjectCommon.GetChild(gameObject, "RightAnchor/Arrow1", false);
        if( null != m_RightArrow )
        {
            UIEventListener listener = UIEventListener.Get(m_RightArrow);
            if( null != listener )
            {
                listener.onClick = OnClickRight;
            }
        }

        GameObject  btnClose = ObjectCommon.GetChild(gameObject, "LeftAnchor/Btn0", false);
        if( null != btnClose )
        {
            UIEventListener listener = UIEventListener.Get(btnClose);
            if( null != listener )
            {
                listener.onClick = OnClickCloseBtn;
            }
        }

        m_Listview = ObjectCommon.GetChildExUIListViewTest(m_Window, "List/sv/ExUIGrid/ExUIDragPanelContents/lv1");
        m_temSprite = ObjectCommon.GetChildUISprite(m_Window, "List/sv/ExUIGrid/ExUIDragPanelContents/lv1/template/Pot/Img");
        if (null != m_temSprite)
        {
            // Requests the map atlas with a callback; the value returned here may be replaced when
            // IconLoadComplete runs.
            m_temAltas = UIResourceManager.instance.GetAtlasResource("2.0_ui_map",m_temSprite,IconLoadComplete);
        }

        m_UICenterOnChildEx = ObjectCommon.GetChildComponent<UICenterOnChildEx>(m_Window, "List/sv/ExUIGrid");
        m_DraggablePanel = ObjectCommon.GetChildComponent<ExUIDraggablePanel>(m_Window, "List/sv");
        m_DraggableObj = ObjectCommon.GetChild(m_Window,"List/sv",false);
        m_MapTex = ObjectCommon.GetChildComponent<UITexture>(m_Window,"List/sv/ExUIGrid/ExUIDragPanelContents/lv1/template/Map");

        m_CloudWin = ObjectCommon.GetChild(gameObject,"Anchor/cloud",false);
        if( m_CloudWin != null)
        {
            m_Effect = m_CloudWin.GetComponent<UITweenEffect>();
        }
        m_MaskPanel = ObjectCommon.GetChild(gameObject, "Anchor/cloud/cloud3", false);
        if (null != m_MaskPanel)
        {
            // The mask is stretched to 1.2 screen widths and placed one stretched width to the
            // right; for a 1280-pixel-wide screen both the x scale and the x position are 1536.
            m_MaskPanel.transform.localScale = new Vector3(Screen.width * 1.2F, Screen.height, 0.0F);
            m_MaskPanel.transform.localPosition = new Vector3(Screen.width * 1.2F, 0, -2F);
        }
        m_CloudImg = ObjectCommon.GetChildUISprite(gameObject, "Anchor/cloud/cloud0");
        if (m_CloudImg != null)
        {
            m_CloudImg.type = UIBasicSprite.Type.Simple;
            m_CloudImg.MakePixelPerfect();
            // MakePixelPerfect sets native size first, so these multiply the native size; a 100x80
            // sprite becomes 500 wide and 560 high. OnShow later uses this width as the tween end
            // point.
            m_CloudImg.height = m_CloudImg.height*7;
            m_CloudImg.width = m_CloudImg.width*5;
        }
        // Keeps the energy label current; OnRemove removes the same handler.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEEnergyChanged,OnEnergyChanged);
	}

    private void IconLoadComplete(WWWLoaderBatch loaderBatch)
    {
        // Ignores callbacks for missing or unfinished batches and does nothing once the template
        // sprite is gone.
        if (null == loaderBatch || loaderBatch.IsBatchLoadCompleted == false || null == m_temSprite)
            return;
        // Asks for the atlas again, this time without a callback, now that the batch has loaded.
        m_temAltas = UIResourceManager.instance.GetAtlasResource("2.0_ui_map", m_temSprite, null);
        if (null != m_temAltas)
        {
            m_temSprite.atlas = m_temAltas;
            m_temSprite.spriteName = "flag1";
        }
    }

    public override void OnRemove()
    {
        m_StoryTab = null;
        m_TrialTab = null;
        m_SomeoneTab = null;
        m_TitleLabel = null;
        m_PowerNum = null;
        m_UICenterOnChildEx = null;
        m_DraggablePanel = null;
        m_MapTex = null;
        m_LeftArrow = null;
        m_RightArrow = null;
        m_Window = null;
        m_CloudWin = null;
        m_Effect = null;
        m_MaskPanel = null;
        m_CloudImg = null;
        // Star counts belong to the shown chapter list, so they are cleared when the panel goes
        // away.
        Singleton<CRegionMapManager>.GetInstance().m_StarNumList.Clear();
        // Resets the flag that InitUIInfo checks before adding each chapter.
        Singleton<DungeonManager>.GetInstance().m_IsContinue = true;
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEEnergyChanged,OnEnergyChanged);
    }

    public override void OnShow(object showParam = null)
    {
        // Any parameter that is not a List<string> is handled like no parameter: the stored
        // dungeon and group type are used as they are.
        List<string> param = showParam as List<string>;
        if( null == param)
        {
            DefaultDungeon();
        }
        else
        {
            // The current dungeon is set before DefaultDungeon reads the group type, so the
            // parameter can decide which tab is pressed.
            Singleton<DungeonManager>.GetInstance().SetCurrentDungeon(param);
            DefaultDungeon();
        }

        UIPanel draggablePanle = m_DraggableObj.GetComponent<UIPanel>();
        // The draggable list panel's depth is set to 15 on every show.
        draggablePanle.depth = 15;

        // Passing null fills the energy label at once; the handler never reads its event argument.
        OnEnergyChanged(null);

        if (null != m_Effect && null != m_CloudImg)
        {
            // The clouds slide from one and a half screen widths left of centre to the enlarged
            // cloud width over 1.7 seconds.
            m_Effect.ShowPositionFrom = new Vector3(-Screen.width * 1.5F, 0, 0);
            m_Effect.ShowPositionTo = new Vector3(m_CloudImg.width, 0, 0);
            m_Effect.ShowPositionDuration = 1.7F;
            m_Effect.OnShow();
        }
    }

    private void OnEnergyChanged(ClientEvent eve)
    {
        //energy
        UserEntity player = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (player == null)
        {
            return;
        }
        if (null != m_PowerNum)
        {
            // Shows current over maximum energy, e.g. "35/120".
            m_PowerNum.text = string.Format("{0}/{1}", player.GetEnergy(), player.GetMaxEnergy());
        }
    }

    public GameObject GetSelectObj()
    {
        if (null == m_Listview)
        {
            return null;
        }
        // Looks up the list element at slot TrakingIndex and returns its tab object, or null if
        // the list, element or tab is missing.
        DungeonElementItem temp = m_Listview.GetElmBySlot(Singleton<DungeonManager>.GetInstance().TrakingIndex) as DungeonElementItem;
        if( null == temp)
        {
            return null;
        }
        if( null == temp.uiTab)
        {
            return null;
        }
        return temp.uiTab.gameObject;
    }

    private void DefaultDungeon()
    {
        mDungeonType = Singleton<DungeonManager>.GetInstance().GetDungeonGroupType();
        // Normal and Elite press their own tabs; Seek and any other value press the hidden third
        // tab.
        switch( mDungeonType )
        {
            case TDungeonGroupType.Normal:
                if( null != m_StoryTab )
                {
                    m_StoryTab.pressed = true;
                }
                break;
            case TDungeonGroupType.Elite:
                if (null != m_TrialTab)
                {
                    m_TrialTab.pressed = true;
                }
                break;
            default:
                if (null != m_SomeoneTab)
                {
                    m_SomeoneTab.pressed = true;
                }
                break;
        }
    }

    public override void OnClose() 
    {
        // -1 marks "no tracked chapter"; InitUIInfo then opens on the last chapter added.
        Singleton<DungeonManager>.GetInstance().TrackingDunPage = -1;
        Singleton<DungeonManager>.GetInstance().TrakingList = -1;
        Singleton<DungeonManager>.GetInstance().TrakingIndex = -1;
        Singleton<DungeonManager>.GetInstance().IsDunSuccess = false;
        Singleton<CRegionMapManager>.GetInstance().m_StarNumList.Clear();
    }

    private void OnClickTab(ExUIWidget sender)
    {
        if( null == sender)
        {
            return;
        }
        // Star counts from the previous group are dropped before the list is rebuilt.
        Singleton<CRegionMapManager>.GetInstance().m_StarNumList.Clear();
        int index = sender.data;
        // Unknown data values fall back to Normal.
        switch( (TDungeonGroupType)index)
        {
            case TDungeonGroupType.Normal:
                Singleton<DungeonManager>.GetInstance().SetDungeonGroupType(TDungeonGroupType.Normal);
                break;
            case TDungeonGroupType.Elite:
                Singleton<DungeonManager>.GetInstance().SetDungeonGroupType(TDungeonGroupType.Elite);
                break;
            case TDungeonGroupType.Seek:
                Singleton<DungeonManager>.GetInstance().SetDungeonGroupType(TDungeonGroupType.Seek);
                break;
            default:
                Singleton<DungeonManager>.GetInstance().SetDungeonGroupType(TDungeonGroupType.Normal);
                break;
        }
        // The type is read back from DungeonManager, so the panel shows whatever the manager holds
        // after the set call.
        mDungeonType = Singleton<DungeonManager>.GetInstance().GetDungeonGroupType();
        // Set to true so the building loop in InitUIInfo starts adding chapters; if it becomes
        // false during the loop, the loop stops before the next chapter.
        Singleton<DungeonManager>.GetInstance().m_IsContinue = true;
        InitUIInfo(mDungeonType);
    }

    private void OnClickCloseBtn(GameObject button)
    {
        // Closes the panel by its registered name with rollback.
        GameUIManager.instance.CloseWindowToRollback("region_map_panel");
    }

    
    private void OnClickAddPower(GameObject button)
    {

    }

    private void OnClickGetAward(GameObject button)
    {

    }

    private void OnClickLeft( GameObject button)
    {
        if( null != m_UICenterOnChildEx)
        {
            m_UICenterOnChildEx.TurnPreviousPage();
        }
    }

    private void OnClickRight(GameObject button)
    {
        if (null != m_UICenterOnChildEx)
        {
            m_UICenterOnChildEx.TurnNextPage();
        }
    }

    /// <summary>
    /// Init UI info
    /// </summary>
    /// <param name="type"> chapter type id 1,2,3</param>
    void InitUIInfo(TDungeonGroupType type)
    {
        // A null list leaves the current entries in place; a missing list view also returns before
        // anything is cleared.
        tempGroup = Singleton<DungeonManager>.GetInstance().GetRegionListbyType(type);

        if ( null == tempGroup)
        {
            return;
        }
        if( null == m_Listview)
        {
            return;
        }
        m_Listview.Clear();
        
        int count = tempGroup.Count;
        int showpage = 0;

        if (null != m_Listview && null != m_DraggablePanel && null != m_DraggablePanel.panel)
        {
             // One row is made as wide as the visible clip region, so each chapter fills one page.
             m_Listview.RowSize = m_DraggablePanel.panel.finalClipRegion.z;
        }

        List<GameObject> tempGameObjectList = new List<GameObject>();
        // showpage ends as the last index reached. With 4 regions and no stop it is 3; if
        // m_IsContinue is false before index 2, the loop breaks there and showpage stays 1.
        for (int index = 0; index < count; ++index)
        {
            if (Singleton<DungeonManager>.GetInstance().m_IsContinue == false)
                break;
            showpage = index;
            RegionMapList temp = m_Listview.AddElmToList<RegionMapList>();
            if ( null != temp)
            {
                temp.InitRegionInfo(tempGroup[index],index);
                temp.InitMapTex(m_MapTex.mainTexture);
            }
            GameObject tempObj = temp.GetMObj();
            if (null == tempObj)
            {
                // Entries without a map object are left out of the page list, so maxindex can be
                // smaller than the number of entries added.
                continue;
            }
            tempGameObjectList.Add(tempObj);
        }
        
        if ( null != m_UICenterOnChildEx)
        {
            maxindex = tempGameObjectList.Count;
            m_UICenterOnChildEx.SetPage(tempGameObjectList);
            // onFinished is set each rebuild so CenterFinish runs when centring completes.
            m_UICenterOnChildEx.pageIndex = showpage;
            m_UICenterOnChildEx.onFinished = CenterFinish;
            Singleton<CRegionMapManager>.GetInstance().SetCurChapter(tempGroup[showpage]);
            if( null != m_TitleLabel && tempGroup[showpage].StaticSheet != null)
            {
                m_TitleLabel.text = tempGroup[showpage].StaticSheet.RegionMapName;
            }
            // With no tracked chapter, or a tracked chapter at or past showpage, the last chapter
            // added is used; otherwise the tracked chapter is used. For example, showpage 3 and
            // TrakingList 1 give page 1, title and chapter from tempGroup[1], and arrow index 2.
            if (Singleton<DungeonManager>.GetInstance().TrakingList == -1)
            {
                SetArrowStatus(showpage + 1, maxindex);
            }
            else
            {
                if (Singleton<DungeonManager>.GetInstance().TrakingList >= showpage)
                {
                    SetArrowStatus(showpage + 1,maxindex);
                }
                else
                {
                    SetArrowStatus(Singleton<DungeonManager>.GetInstance().TrakingList + 1,maxindex);
                    if (null != m_TitleLabel && tempGroup[Singleton<DungeonManager>.GetInstance().TrakingList].StaticSheet != null)
                    {
                        m_TitleLabel.text = tempGroup[Singleton<DungeonManager>.GetInstance().TrakingList].StaticSheet.RegionMapName;
                    }
                    m_UICenterOnChildEx.pageIndex = Singleton<DungeonManager>.GetInstance().TrakingList;
                    Singleton<CRegionMapManager>.GetInstance().SetCurChapter(tempGroup[Singleton<DungeonManager>.GetInstance().TrakingList]);
                }
            }
        }
        
        // Scrolls the panel straight to the chosen page by one clip width per page; with a width
        // of 960 and page 2, the clip offset x is 1920 and the panel's x position is -1920. The
        // two values cancel so the page stays in view.
        if (Singleton<DungeonManager>.GetInstance().TrakingList == -1)
        {
            if (null != m_DraggablePanel && null != m_DraggableObj)
            {
                m_DraggablePanel.panel.clipOffset = new Vector2(showpage * m_DraggablePanel.panel.finalClipRegion.z, 0);
                m_DraggableObj.transform.localPosition = new Vector3(-m_DraggablePanel.panel.finalClipRegion.z * showpage, 0, 0);
            }
        }
        else
        {
            if (null != m_DraggablePanel && null != m_DraggableObj)
            {
                // Uses the same page choice as the arrow logic above, so the scroll position
                // matches the title and arrows.
                if (Singleton<DungeonManager>.GetInstance().TrakingList >= showpage)
                {
                    m_DraggablePanel.panel.clipOffset = new Vector2(showpage * m_DraggablePanel.panel.finalClipRegion.z, 0);
                    m_DraggableObj.transform.localPosition = new Vector3(-m_DraggablePanel.panel.finalClipRegion.z * showpage, 0, 0);
                }
                else
                {
                    m_DraggablePanel.panel.clipOffset = new Vector2(Singleton<DungeonManager>.GetInstance().TrakingList * m_DraggablePanel.panel.finalClipRegion.z, 0);
                    m_DraggableObj.transform.localPosition = new Vector3(-m_DraggablePanel.panel.finalClipRegion.z * Singleton<DungeonManager>.GetInstance().TrakingList, 0, 0);
                }
            }
        }

    }

    private void CenterFinish()
    {
        if( null == tempGroup || null == m_UICenterOnChildEx)
        {
            return;
        }
        // The page index doubles as the index into tempGroup, so the title follows whichever page
        // is centred.
        if( null != m_TitleLabel && tempGroup[m_UICenterOnChildEx.pageIndex].StaticSheet != null)
        {
   
            m_TitleLabel.text = tempGroup[m_UICenterOnChildEx.pageIndex].StaticSheet.RegionMapName;
        }

        // Page indices start at 0 and SetArrowStatus counts from 1, hence the +1.
        SetArrowStatus(m_UICenterOnChildEx.pageIndex + 1 ,maxindex);

        // Keeps the manager's current chapter on the centred page.
        Singleton<CRegionMapManager>.GetInstance().SetCurChapter(tempGroup[m_UICenterOnChildEx.pageIndex]);
    }


    /// <summary>
    /// curIndex counts from 1 up to maxIndex. With maxIndex 3: index 1 shows only the right arrow,
    /// 3 only the left, 2 both. One page hides both, and a maxIndex of 0 or less leaves the arrows
    /// as they are.
    /// </summary>
    private void SetArrowStatus(int curIndex, int maxIndex)
    {
        if( null != m_LeftArrow && null != m_RightArrow)
        {
            if ( maxIndex == 1 )
            {
                m_LeftArrow.SetActive(false);
                m_RightArrow.SetActive(false);
            }
            else if ( maxIndex > 1 )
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
}
