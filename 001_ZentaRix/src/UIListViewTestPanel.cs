/*
 * Fills a list view with one item per ListViewTestManager entry and preselects index 20. Each
 * ListViewTestItem shows its entry's name and icon, toggles a highlight sprite in SetSelect, and
 * asks its list view to select it when clicked.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIListViewTestPanel : MonoBehaviour
{
    public UIListView m_UIListView;
    private void Awake()
    {
        GameObject listView = null;
        // ListView is searched for from the panel's own object, and only after "Anchor/Window" is
        // found; otherwise m_UIListView keeps its inspector value.
        GameObject window = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if(window != null)
        {
            listView = ObjectCommon.GetChild(gameObject, "ListView", false);
            if(listView != null)
            {
                m_UIListView = listView.GetComponent<UIListView>();
            }
        }
    }
    // Use this for initialization
    void Start()
	{
        PlushUIListView();  
	}
    private void PlushUIListView()
    {
        if(m_UIListView == null)
        {
            return;
        }

        // Clears old items, then passes the entry count to AddItem. Each item reads its own entry
        // in OnInitItem.
        m_UIListView.Clear();
        int count = ListViewTestManager.GetInstance().m_ListViewTestDataList.Count;
        m_UIListView.AddItem<ListViewTestItem>(count);
        m_UIListView.SetSelectByIndex(20);
    }
}

class ListViewTestItem : UIListItem
{
    private UILabel m_Name;
    private UISprite m_Icon;
    private UISprite m_Select;
    public List<ListViewTestData> m_DataList;
    private string ss = string.Empty;
    private void Awake()
    {
        m_Name = ObjectCommon.GetChildUILabel(gameObject, "name");
        m_Icon = ObjectCommon.GetChildUISprite(gameObject, "icon");
        m_Select = ObjectCommon.GetChildUISprite(gameObject, "select");
        if(m_Select!=null)
        {
            m_Select.gameObject.SetActive(false);
        }
        UIButton uiBtn = gameObject.GetComponent<UIButton>();
        // Expects a UIButton on the same object to hook up the click handler.
        EventDelegate.Set(uiBtn.onClick, OnClickSelect);
    }
    public override void OnInitItem()
    {
        m_DataList = ListViewTestManager.GetInstance().m_ListViewTestDataList;
        if (m_DataList == null)
        {
            return;
        }
        // An mIndex outside 0 to Count-1 leaves the item's label and icon unchanged.
        if(mIndex > -1 && mIndex < m_DataList.Count)
        {
            ListViewTestData data = m_DataList[mIndex];
            if (data == null)
            {
                return;
            }
            if (m_Name != null)
            {
                m_Name.text = data.name;
                // ss keeps the shown name for the click log.
                ss = data.name;
            }
            if (m_Icon != null)
            {
                m_Icon.spriteName = data.icon;
            }
        }        
    }
    public override void SetSelect(bool state)
    {
        if(m_Select != null)
        {
            m_Select.gameObject.SetActive(state);
        }        
    }
    void OnClickSelect()
    {
        Debug.Log(ss);
        // listView and index are members inherited from UIListItem.
        listView.SetSelectByIndex(index);
    }
}
