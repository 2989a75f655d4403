/*
 * Announcement dialog with a list of title tabs and a title label and rich-text body for the
 * selected entry. OnShow empties the list, can seed one entry from a title/content pair passed in,
 * then parses the text from AnnouncementManager into entries and binds each one to a list slot.
 * Each AnnouncementItem sends its click, with its struct and index, back to the panel. The panel
 * then shows that entry and highlights only that tab. A GEAnnounceResponse event, subscribed in
 * Awake and removed in OnRemove, parses newer text the same way.
 */
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using Common;

public class CAnnouncementPanel : GameUIPanelBase
{
	private ExUIRichLabel mAnnouncementText;

	private UILabel m_TitleLabel;

	private ExUIListViewTest m_AccountmentItemListView;

	private int m_CurCount;

    private string m_AnnouncementTitle;

    private System.Collections.Generic.List<AnnouncementStruct> m_AnnounceStruList = new System.Collections.Generic.List<AnnouncementStruct>();

    /// <summary>
    /// Makes the lottery-state request and the guide flag in OnQuitClicked happen only on the first
    /// close; OnRemove sets it back to true.
    /// </summary>
    private bool mFirstClose = true;        

    void Awake()
    {   
		GameObject dialog = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
		if (dialog == null)
		   return;
		mAnnouncementText = ObjectCommon.GetChildRichLabel(dialog, "rl1");
        if (mAnnouncementText != null)
        {
            mAnnouncementText.text = string.Empty;
        }

        m_TitleLabel = ObjectCommon.GetChildUILabel(dialog, "title");
        if (m_TitleLabel != null)
        {
            m_TitleLabel.text = string.Empty;
        }

        UIButton close_btn = ObjectCommon.GetChildUIButton(dialog, "b_close");
        if (close_btn != null)
        {
            EventDelegate.Set(close_btn.onClick, OnQuitClicked);
        }

        m_AccountmentItemListView = ObjectCommon.GetChildExUIListViewTest(dialog, "List0/sv/ExUIGrid/ExUIDragPanelContents/lv1");
        ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEAnnounceResponse, OnAnnounceResponse);
    }

    public override void OnShow(object showParam = null)
    {      
        if (this.m_AnnounceStruList == null)
        {
            this.m_AnnounceStruList = new System.Collections.Generic.List<AnnouncementStruct>();
        }

        if (this.m_AccountmentItemListView != null)
        {
            this.m_AccountmentItemListView.Clear();
        }

        this.m_AnnounceStruList.Clear();
        System.Collections.Generic.List<string> strArray = new System.Collections.Generic.List<string>();
        // A leading entry is added only when showParam is a List<string> with the title at index 0
        // and the content at index 1. Anything else is ignored, and so are strings after the
        // second.
        strArray = showParam as System.Collections.Generic.List<string>;

        if (strArray != null && strArray.Count >= 2)
        {
            AnnouncementStruct announcementStruct = new AnnouncementStruct();
            announcementStruct.m_Title = strArray[0];
            announcementStruct.m_Content = strArray[1];

            this.m_AnnounceStruList.Add(announcementStruct);
        }

        ShowAnnouncement(AnnouncementManager.GetInstance().GetAnnouncement());
    }

    /// <summary>
    /// Gives the tab at index the pressed sprites and every other slot the normal ones, so only one
    /// tab looks selected.
    /// </summary>
    void SetTabClick(int index)
    {
        if (m_AccountmentItemListView == null)
            return;
        for (int i = 0; i < m_AccountmentItemListView.GetCount(); ++i)
        {
            AnnouncementItem tmp = m_AccountmentItemListView.GetElmBySlot(i) as AnnouncementItem;
			if (tmp == null)
				continue;
            if (i == index)
            {
                tmp.OnTab();
            }
            else
            {
                tmp.UnTab();
            }
        }
    }

    /// <summary>
    /// Entries are split on '&amp;', and each entry's title and body on '^'; blank entries are
    /// skipped. "News^Hello&amp;Patch" gives (News, Hello) plus an entry with the localized
    /// AnnoncementTest title and body "Patch". "A^b^c" keeps only "b" as the body. Parsed entries
    /// are appended after whatever m_AnnounceStruList already holds.
    /// </summary>
    void ShowAnnouncement(string announceContent)
    {
        if (m_AccountmentItemListView == null)
            return;

        string[] contentArr = announceContent.Split('&');
        if (contentArr == null)
            return;
        for (int i = 0; i < contentArr.Length; ++i)
        {
            string contentStr = contentArr[i].Trim();
            if (string.IsNullOrEmpty(contentStr) || contentStr == "\n")
            {
                continue;
            }

            // Only the emptiness test uses the trimmed text; the title and body keep any
            // surrounding whitespace.
            string[] titltArr = contentArr[i].Split('^');
            if (titltArr == null || titltArr.Length < 2)
            {
                AnnouncementStruct announcementStruct = new AnnouncementStruct();
                announcementStruct.m_Title = GalsaTix.StringManagerParser.instance().GetStaticStringVal("AnnoncementTest");
                announcementStruct.m_Content = contentArr[i];

                m_AnnounceStruList.Add(announcementStruct);
            }
            else
            {
                AnnouncementStruct announcementStruct = new AnnouncementStruct();
                announcementStruct.m_Title = titltArr[0];
                announcementStruct.m_Content = titltArr[1];

                m_AnnounceStruList.Add(announcementStruct);
            }
        }

        AnnouncementItem tmpItem;
        // Binds entries to slots by index, reusing existing slots and adding a new one when the
        // index reaches the slot count.
        for (int count = 0; count < m_AnnounceStruList.Count; count++)
        {
            if (m_AnnounceStruList[count] == null)
            {
                continue;
            }

            if (count >= m_AccountmentItemListView.GetCount())
            {
                tmpItem = m_AccountmentItemListView.AddElmToList<AnnouncementItem>();
            }
            else
            {
                tmpItem = m_AccountmentItemListView.GetElmBySlot(count) as AnnouncementItem;
            }
            if (tmpItem == null)
                continue;
            tmpItem.SetItemData(m_AnnounceStruList[count], OnClickItemTab, count);

            // Clicking the first entry in code fills the title and body labels from it and
            // highlights its tab.
            if (count == 0)
            {
                tmpItem.OnClickAnnounceItem();
                tmpItem.OnTab();
            }
            else
            {
                tmpItem.UnTab();
            }           
        }
    }

    /// <summary>
    /// A null entry blanks both labels; in both cases the tab at index becomes the highlighted one.
    /// </summary>
    void OnClickItemTab(AnnouncementStruct announceContent, int index)
    {
        if (announceContent == null)
        {
            if (m_TitleLabel != null)
            {
                m_TitleLabel.text = string.Empty;
            }

            if (mAnnouncementText != null)
            {
                mAnnouncementText.text = string.Empty;
            }
        }
        else
        {
            if (m_TitleLabel != null)
            {
                m_TitleLabel.text = announceContent.m_Title;
            }

            if (mAnnouncementText != null)
            {
                mAnnouncementText.text = announceContent.m_Content;
            }
        }

        SetTabClick(index);
    }

	void OnQuitClicked() 
	{
		if (GameUIManager.instance == null)
            return;       

        // Runs only when the login panel is not visible. The present list is requested on every
        // such close, while the lottery-state request and the forFuncGuide flag happen only on the
        // first close.
        if (!GameUIManager.instance.IsPanelVisible("login_panel"))
		{
            if (mFirstClose)
            {
                LorvoNor.MsgMission.SendRequireLotteryState();
                SignUpManager.GetInstance().forFuncGuide = true;
                mFirstClose = false;
            }

			PresentManager.GetInstance().WantGetPresentListFromServer();
		}

        GameUIManager.instance.CloseWindowToRollback("service_bulletins_panel");
	}

    /// <summary>
    /// Needs at least one string parameter. An empty message, or one equal to the body now shown,
    /// is ignored; any other message is parsed and bound.
    /// </summary>
    void OnAnnounceResponse(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }

        if (mAnnouncementText == null)
        {
            return;
        }

        string strMsg = string.Empty;
        eve.GetParameterString(ref strMsg, 0);
        if (string.IsNullOrEmpty(strMsg))
        {
            return;
        }

        if (strMsg == mAnnouncementText.text)
        {
            return;
        }

        ShowAnnouncement(strMsg);
    }

    /// <summary>
    /// Every close sets LoginManager's m_ShowClause and asks it to show the user clause.
    /// </summary>
    public override void OnClose()
    {
        LoginManager.GetInstance().m_ShowClause = true;
        LoginManager.GetInstance().ShowUserClause();
    }

	/// <summary>
	/// Removes the event handler added in Awake and re-arms the first-close requests.
	/// </summary>
	public override void OnRemove()
	{
		mAnnouncementText = null;
        mFirstClose = true;
		m_AccountmentItemListView = null;
        ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEAnnounceResponse, OnAnnounceResponse);
	}   
}

/// <summary>
/// One tab in the announcement list. The UIButton on its root calls OnClickAnnounceItem, which
/// passes the bound struct and slot index to the callback set in SetItemData.
/// </summary>
public class AnnouncementItem : EXUIListItemTest
{
    public delegate void VoidDelegate(AnnouncementStruct content, int index);

    private UILabel m_AnnoucementLabel;
    private GameObject m_AnnounceGo;
    private UIButton m_Tab;
    /// <summary>
    /// Sprite names for the unselected and selected looks. OnTab and UnTab set all three button
    /// states to one name, so the look does not change on hover or press.
    /// </summary>
    private string m_NormalSpName = "anniu2";
    private string m_PressSpName = "anniu1";
    private AnnouncementItem.VoidDelegate onAnnounceItemClick;
    private AnnouncementStruct m_AnnouncementStruct;
    private int mIndex;

    public override void Init(GameObject obj)
    {
        base.Init(obj);
        if (obj == null)
            return;

        m_AnnounceGo = obj;
        m_AnnoucementLabel = ObjectCommon.GetChildUILabel(m_AnnounceGo, "name");

        m_Tab = m_AnnounceGo.GetComponent<UIButton>();
        if (m_Tab != null)
        {
            EventDelegate.Set(m_Tab.onClick, OnClickAnnounceItem);
        }
    }

    /// <summary>
    /// A null struct returns early and leaves the item's previous title, callback and index in
    /// place.
    /// </summary>
    public void SetItemData(AnnouncementStruct announcementStruct, VoidDelegate announceItemClick, int index)
    {
        if (announcementStruct == null)
            return;
        m_AnnouncementStruct = announcementStruct;

        if (m_AnnoucementLabel != null)
        {
            m_AnnoucementLabel.text =  announcementStruct.m_Title;
        }
       
        this.onAnnounceItemClick = announceItemClick;

        this.mIndex = index;
    }
        
    public void OnTab()
    {
        if (m_Tab != null)
        {
            m_Tab.normalSprite = m_PressSpName;
            m_Tab.hoverSprite = m_PressSpName;
            m_Tab.pressedSprite = m_PressSpName;
        }
    }

    public void ClickAnnounceItem()
    {
        OnClickAnnounceItem();
    }

    public void UnTab()
    {
        if (m_Tab != null)
        {
            m_Tab.normalSprite = m_NormalSpName;
            m_Tab.hoverSprite = m_NormalSpName;
            m_Tab.pressedSprite = m_NormalSpName;
        }
    }

    public string GetTitle()
    {
        if (m_AnnouncementStruct == null)
            return string.Empty;
        return m_AnnouncementStruct.m_Title;
    }

    /// <summary>
    /// Writes into the same AnnouncementStruct object the panel keeps in its list, so the panel
    /// sees the change too.
    /// </summary>
    public void SetContent(string content)
    {
        if (m_AnnouncementStruct == null)
            return;
        m_AnnouncementStruct.m_Content = content;
    }	
    /// <summary>
    /// SetItemData sets the struct and the callback together, so an item clicked before binding
    /// returns here.
    /// </summary>
    public void OnClickAnnounceItem()
    {
        if (m_AnnouncementStruct == null)
            return;
        onAnnounceItemClick.Invoke(m_AnnouncementStruct, mIndex);
    }
}

/// <summary>
/// Title and body of one announcement, shared by reference between the panel's list and its tab
/// items.
/// </summary>
public class AnnouncementStruct
{
    public string m_Title;
    public string m_Content;
}
