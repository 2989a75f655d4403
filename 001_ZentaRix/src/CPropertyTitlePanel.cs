/*
 * Shows a window that lists the titles of one category at a time, with a details pane and a use
 * button for the chosen title. The panel's Awake loads the per-category sheet lists into the
 * PropertyTitleManager singleton, and OnReflectionInit replaces them with a sorted copy. That
 * singleton also holds the current category and the selected row, which every list row reads.
 * Opening the panel builds one UIPropertyTitleItem per sheet, and the selected row posts
 * GEPropertyTitleItemChanged with its sheet. The panel's handler for that event, registered from
 * OnShow until OnClose, sets the button text and fills the details, and a GETitleStateChange for
 * the shown title refreshes both.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataSheet = BellaZo.TitleSheet;
using BellaZo;
using T3GameClient;
using System.Timers;
using Common;

class CPropertyTitlePanel : GameUIPanelBase
{
    /// <summary>
    /// Seconds per day and per hour, used to turn a title's TitleTime into a whole number of days
    /// or hours for titles the player does not hold.
    /// </summary>
    private const int ONE_DAY_SECOND_TIME = 24 * 60 * 60;
    private const int ONE_HOUR_SECOND_TIME = 60 * 60;

    /// <summary>
    /// One row of the title list. The list view creates it and fills it through OnInitItem, with
    /// mIndex as its position in the current category's sheet list.
    /// </summary>
    public class UIPropertyTitleItem : UIListItem
    {
        /// <summary>
        /// Names longer than this many characters are cut and get NAME_SUFFIX, so "ABCDEFG" shows
        /// as "ABCD...".
        /// </summary>
        const int                       MAX_NAME_LENGTH = 4;
        const string                    NAME_SUFFIX = "...";

        private DataSheet               mTitleSheet;
        private int                     m_SelectedSheetIndex;
        private UIButton                m_Btn;
        private ExUIRichLabel           mNameLabel;

        void Awake()
        {
            if (gameObject == null)
                return;
            // Set replaces any earlier delegates in onClick, so a row never holds two click
            // handlers.
            m_Btn = gameObject.GetComponent<UIButton>();
            if (m_Btn != null)
                EventDelegate.Set(m_Btn.onClick, OnBtnClicked);

            mNameLabel = ObjectCommon.GetChildRichLabel(this.gameObject, "name");
            // The label stays empty until SetItemState writes the name.
            if (mNameLabel != null)
                mNameLabel.text = string.Empty;
        }

        void OnDestroy()
        {
            m_Btn = null;
            mNameLabel = null;
        }

        private void OnBtnClicked()
        {
            // The row clicked becomes the one a rebuild of the list selects again.
            PropertyTitleManager.GetInstance().CurIndex = mIndex;
            // The event carries the row's sheet as its only parameter, which the panel's handler
            // requires. If AddEvent returns null, nothing is sent, but CurIndex has already been
            // updated.
            ClientEvent eve = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEPropertyTitleItemChanged);
            if(eve != null)
            {
                eve.SetID(GameEventID.GEPropertyTitleItemChanged);
                eve.AddParameter(mTitleSheet);
            }
        }

        override public void OnInitItem()
        {
            // The current category, as an int, picks the sheet list, and a category past the end
            // of TypeSheetsMap leaves the row unfilled.
            int index = (int)PropertyTitleManager.GetInstance().EPropertyTitleType;
            if (index >= PropertyTitleManager.GetInstance().TypeSheetsMap.Length)
                return;
            List<DataSheet> sheetList = PropertyTitleManager.GetInstance().TypeSheetsMap[index];

            // mIndex indexes the same list that PlushItems counted, so each row from 0 to Count-1
            // gets its own sheet.
            InitTitleInfo(sheetList[mIndex], mIndex);

            int curIndex = PropertyTitleManager.GetInstance().CurIndex;
            // The row matching CurIndex raises its own click event, so the details pane is filled
            // without the player clicking. CurIndex is the row last clicked, the first row after a
            // change of category, so a rebuild keeps the chosen title selected.
            if(mIndex == curIndex)
            {
                OnBtnClicked();
            }
        }

        private void InitTitleInfo(DataSheet sheet, int sheetIndex)
        {
            mTitleSheet = sheet;
            m_SelectedSheetIndex = sheetIndex;
            SetItemState();
        }
        
        private void SetItemState()
        {
            // Without a sheet id no state can be looked up, so the label keeps its last text.
            if(mTitleSheet == null || mTitleSheet.sheetID == null)
            {
                return;
            }

            // A non-null state record marks a title the player holds, and null marks a locked one.
            TitleStateInfo stateInfo = TitleManager.GetInstance().GetTitleStateInfoBySheetId(mTitleSheet.sheetID.ID);

            string name = mTitleSheet.GetTitleInfo().TitleName;
            if(name.Length > MAX_NAME_LENGTH)
            {
                name = name.Substring(0, MAX_NAME_LENGTH) + NAME_SUFFIX;
            }

            if(stateInfo != null)
            {
                // active
                if(mNameLabel != null)
                {
                    mNameLabel.color = Color.white;
                }
                
                // The style tag follows the title class plus one, so TitleClass 0 gives
                // "<S=TipNameLv1>" around the already shortened name.
                string nameStr = string.Format("<S=TipNameLv{0}>{1}</S>", mTitleSheet.GetTitleInfo().TitleClass + 1, name);
                // A title in use gets the localized "chat_logo_present" text appended after its
                // styled name.
                if(stateInfo.mIsUse)
                {
                    // using
                    if (mNameLabel != null)
                        mNameLabel.text = nameStr + GalsaTix.StringManagerParser.instance().GetStaticStringVal("chat_logo_present");
                }
                else
                {
                    // no using
                    if (mNameLabel != null)
                        mNameLabel.text = nameStr;
                }
            }
            else
            {
                // lock
                if (mNameLabel != null)
                {
                    // Locked titles are grey and show the shortened name without a style tag.
                    mNameLabel.color = Color.grey;
                    mNameLabel.text = name;
                }
            }
        }

    }
    
    public UIButton m_CloseBtn;								//关闭
    public UIButton m_UseBtn;								//使用
    public UILabel m_UseValue;
    public ExUITab [] m_UITabs;
    public UIListView m_InfoListView;
    public UILabel m_TitleLabel;
    public ExUIRichLabel m_TJLabel;
    public ExUIRichLabel m_TimeLabel;
    public ExUIRichLabel m_XGLabel;

    /// <summary>
    /// The sheet shown in the details pane. The use button sends its id, and OnStateChange compares
    /// incoming ids against it.
    /// </summary>
    private DataSheet               m_SelectedSheet;
    /// <summary>
    /// True when the selected title has a state record. SetButtonState sets it, and
    /// SetTitleRemainingTime reads it to choose between a countdown and a fixed duration.
    /// </summary>
    private bool                    m_IsActive;
    /// <summary>
    /// Remaining seconds of the selected title, as last read from TitleManager.
    /// </summary>
    private float remainTime;
    /// <summary>
    /// Records whether the two event handlers are registered, so SetEventListen never adds or
    /// removes them twice.
    /// </summary>
    private bool                    mEveListen;

    void Awake()
    {
        // The title manager is initialized before its per-category map is read and stored in the
        // shared singleton.
        T3GameClient.TitleManager.GetInstance().InitTitleManager();
        PropertyTitleManager.GetInstance().TypeSheetsMap = TitleManager.GetInstance().GetTypeSheetsMap();
    }
    
    public override void OnReflectionInit()
    {
        base.OnStart();
        if(m_UITabs != null)
        {
            ExUITab tab = null;
            // Tabs are bound by position: 0 shows the OTHER category, 1 CZ, 2 CJ and 3 RY, and
            // tabs past index 3 get no click handler.
            for (int i = 0, max = m_UITabs.Length; i < max; ++i)
            {
                tab = m_UITabs[i];
                if(tab != null)
                {
                    UILabel label = ObjectCommon.GetChildUILabel(tab.gameObject, "Label");

                    if (i == 1)
                    {
                        tab.OnClickHandler = OnCZTabClicked;
                    }
                    else if (i == 2)
                    {
                        tab.OnClickHandler = OnCJTabClicked;
                    }
                    else if (i == 3)
                    {
                        tab.OnClickHandler = OnRYTabClicked;
                    }
                    else if (i == 0)
                    {
                        tab.OnClickHandler = OnOTHERTabClicked;
                    }
                }
            }
        }
        
        if(m_CloseBtn != null)
        {
            EventDelegate.Set(m_CloseBtn.onClick, OnClickCloseBtn);
        }

        if(m_UseBtn != null)
        {
            EventDelegate.Set(m_UseBtn.onClick, OnClickUseBtn);
        }

        // The map stored in Awake is replaced by the sorted lists, so row positions and CurIndex
        // refer to the sorted order.
        PropertyTitleManager.GetInstance().TypeSheetsMap = PropertyOperateManager.GetInstance().GetSortedSheetList(PropertyTitleManager.GetInstance().TypeSheetsMap);
    }
    public override void OnShow(System.Object showParam = null)
    {
        // Rebuilding the list makes the row at CurIndex post its selection event, which is what
        // fills the details pane.
        PlushItems();
        SetEventListen(true);
    }
    public override void OnClose()
    {
        // Removing the handlers on close stops a hidden panel from reacting to title events.
        SetEventListen(false);
    }
    /// <summary>
    /// Drops the references to the scene widgets and to the selected sheet.
    /// </summary>
    public override void OnRemove()
    {
        m_CloseBtn = null;
        m_UseBtn = null;
        m_UseValue = null;
        if(m_UITabs != null)
        {
            Array.Clear(m_UITabs, 0, m_UITabs.Length);
        }
        m_UITabs = null;
        m_InfoListView = null;
        m_TitleLabel = null;
        m_TJLabel = null;
        m_TimeLabel = null;
        m_XGLabel = null;
        m_SelectedSheet = null;
    }
    public override void GetRollbackdata(ref System.Object data) { }
    
    private void SetEventListen(bool bListen)
    {
        // Repeated calls with the same value do nothing, so showing the panel twice still
        // registers each handler only once.
        if(bListen == mEveListen)
        {
            return;
        }

        if(bListen)
        {
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GETitleStateChange, OnStateChange);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEPropertyTitleItemChanged, OnPropertyTitleItemChanged);
            mEveListen = true;
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GETitleStateChange, OnStateChange);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEPropertyTitleItemChanged, OnPropertyTitleItemChanged);
            mEveListen = false;
        }
    }

    private void PlushSheetInfo(DataSheet sheet)
    {
        // Sheets without an id or title info leave both the details pane and m_SelectedSheet
        // unchanged.
        if (sheet.sheetID == null)
            return;
        DfnTitle titleSheet = sheet.GetTitleInfo();
        if (titleSheet == null)
            return;
        m_SelectedSheet = sheet;

        if(m_TitleLabel != null)
        {
            m_TitleLabel.text = sheet.GetTitleInfo().TitleName;
        }

        if(m_TJLabel != null)
        {
            m_TJLabel.text = titleSheet.TitleDes;
        }

        if(m_XGLabel != null)
        {
            // An empty property description shows the localized "NoProperty" text instead of a
            // blank.
            if (String.IsNullOrEmpty(titleSheet.TitlePropertyDes))
                m_XGLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("NoProperty");//无属性加成
            else
                m_XGLabel.text = titleSheet.TitlePropertyDes;
        }

        SetTitleRemainingTime(sheet);
    }

    private void PlushItems()
    {
        if(m_InfoListView != null)
        {
            int index = (int)PropertyTitleManager.GetInstance().EPropertyTitleType;
            // An out-of-range category leaves the old rows in place, because the clear below is
            // skipped.
            if (index >= PropertyTitleManager.GetInstance().TypeSheetsMap.Length)
                return;
            List<DataSheet> list = PropertyTitleManager.GetInstance().TypeSheetsMap[index];
            int itemCount = list.Count;
            // Clearing first drops all old rows. AddItem then creates itemCount new rows, and each
            // fills itself in OnInitItem.
            m_InfoListView.Clear();
            m_InfoListView.AddItem<UIPropertyTitleItem>(itemCount, false);
        }
    }

    // time is counted in seconds
    private void SetTitleRemainingTime(DataSheet sheet)
    {
        if (m_TimeLabel == null)
            return;
        if (sheet == null || sheet.sheetID == null)
        {
            m_TimeLabel.text = string.Empty;
            return;
        }
        DfnTitle titleInfo = sheet.GetTitleInfo();
        if (titleInfo == null)
        {
            m_TimeLabel.text = string.Empty;
            return;
        }

        // TimeType 0 shows the localized "forever" text, whether or not the title is held.
        if(titleInfo.TimeType == 0)
        {
            // forever
            m_TimeLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("forever");
        }
        else if(m_IsActive)
        {
            // Held titles read their remaining seconds. Only TimeType 2 and 3 show them, as a
            // green countdown string, and other types show nothing.
            remainTime = (float)TitleManager.GetInstance().GetRemainTime(sheet.sheetID.ID);

            if (titleInfo.TimeType == 3 || titleInfo.TimeType == 2)
                m_TimeLabel.text = string.Format("<S=TextGreen>{0}</S>", CountDownManager.GetInstance().GetSecondMinuteHourStr(remainTime));
            else
                m_TimeLabel.text = string.Empty;
        }
        else
        {
            // Unheld titles show fixed text: TimeType 3 shows the "DayTime23" string, TimeType 2
            // shows the length of TitleTime, and other types show nothing.
            if (titleInfo.TimeType == 3)
                m_TimeLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("DayTime23");
            else if (titleInfo.TimeType == 2)
            {
                // Integer division drops the remainder, so 172800 seconds gives "2" plus the day
                // text, 7200 gives "2" plus the hour text, and 3599 gives "0" hours.
                if (titleInfo.TitleTime >= ONE_DAY_SECOND_TIME)
                {
                    m_TimeLabel.text = (titleInfo.TitleTime / ONE_DAY_SECOND_TIME).ToString() + GalsaTix.StringManagerParser.instance().GetStaticStringVal("day");
                }
                else
                {
                    m_TimeLabel.text = (titleInfo.TitleTime / ONE_HOUR_SECOND_TIME).ToString() + GalsaTix.StringManagerParser.instance().GetStaticStringVal("hour");
                }
            }
            else
                m_TimeLabel.text = string.Empty;
        }
    }

    /// <summary>
    /// Sets the use button text and m_IsActive from the title's state record. A held title in use
    /// gets "Hide", a held and active title not in use gets "StartUsing", and every other case gets
    /// "Deactive".
    /// </summary>
    private void SetButtonState(uint sheetId, bool isMsg)
    {
        TitleStateInfo stateInfo = TitleManager.GetInstance().GetTitleStateInfoBySheetId(sheetId);
        if(stateInfo != null)
        {
            // m_IsActive follows whether a record exists, not the record's mIsActive flag, so a
            // held but inactive title still gets the countdown time text.
            m_IsActive = true;
            // is active
            if (stateInfo.mIsActive)
            {
                //using
                if (stateInfo.mIsUse)
                {
                    if (m_UseValue != null)
                        m_UseValue.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Hide");
                }
                else     // no using
                {
                    if (m_UseValue != null)
                        m_UseValue.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("StartUsing");
                }
            }
            else
            {
                if (m_UseValue != null)
                    m_UseValue.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Deactive");
            }
        }
        else
        {
            m_IsActive = false;
            // no active
            if (m_UseValue != null)
                m_UseValue.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Deactive");
        }
    }

    /// <summary>
    /// Each tab handler sets the category, which resets CurIndex to 0 when it changes, and then
    /// rebuilds the list, so the first row becomes selected.
    /// </summary>
    private void OnCZTabClicked(ExUIWidget sender)
    {
        PropertyTitleManager.GetInstance().EPropertyTitleType = EPropertyTitleType.EPropertyTitleType_CZ;
        PlushItems();
    }

    private void OnCJTabClicked(ExUIWidget sender)
    {
        PropertyTitleManager.GetInstance().EPropertyTitleType = EPropertyTitleType.EPropertyTitleType_CJ;
        PlushItems();
    }

    private void OnRYTabClicked(ExUIWidget sender)
    {
        PropertyTitleManager.GetInstance().EPropertyTitleType = EPropertyTitleType.EPropertyTitleType_RY;
        PlushItems();
    }

    private void OnOTHERTabClicked(ExUIWidget sender)
    {
        PropertyTitleManager.GetInstance().EPropertyTitleType = EPropertyTitleType.EPropertyTitleType_OTHER;
        PlushItems();
    }

    private void OnClickCloseBtn()
    {
        // Closes the window by its "property_title_panel" name through the rollback path.
        GameUIManager.instance.CloseWindowToRollback("property_title_panel");
    }

    private void OnClickUseBtn()
    {
        // Only the id is sent here. The button text and the list change later, when a
        // GETitleStateChange event arrives.
        if (m_SelectedSheet != null && m_SelectedSheet.sheetID != null)
        {
            TitleManager.GetInstance().SendMsg(m_SelectedSheet.sheetID.ID);
        }
    }


    private void OnStateChange(ClientEvent eve)
    {
        if (eve == null)
            return;
        UInt32 sheetId = 0;   
        // The changed title's sheet id is read from parameter 0, and events for other titles are
        // ignored.
        eve.GetParameterUInt32(ref sheetId, 0);
        if(m_SelectedSheet != null && m_SelectedSheet.sheetID != null && m_SelectedSheet.sheetID.ID == sheetId)
        {
            SetButtonState(sheetId, true);
            // The rebuild reselects the CurIndex row, which posts the item event again and
            // refreshes the details pane with the new state.
            PlushItems();
        }
    }

    /// <summary>
    /// Expects exactly one parameter, the sheet sent by a list row. SetButtonState runs before the
    /// details are filled, so the time label reads this title's m_IsActive.
    /// </summary>
    private void OnPropertyTitleItemChanged(ClientEvent eve)
    {
        if (eve.GetParametersCout() != 1)
            return;

        TitleSheet sheet = null;
        eve.GetParameter<TitleSheet>(ref sheet, 0);
        if (sheet != null)
        {
            m_SelectedSheet = sheet;
            SetButtonState(sheet.sheetID.ID, true);
            PlushSheetInfo(sheet);
        }
    }
}
