/*
 * Base class for the select-window rows. Awake finds the shared child widgets by name, clears
 * their text, and routes clicks to virtual handlers that subclasses fill in. SetSelect keeps both
 * the "ss1" highlight and the mIsSelect flag. IsSelected exposes that flag to subclasses deciding
 * whether a click counts.
 */
using UnityEngine;

internal class CSelectItemParent : UIListItem
{
    protected UIButton m_Button;
    protected UISprite m_Select;
    protected UILabel m_Name;
    protected UILabel m_Level;
    protected ExUIRichLabel m_Cost;
    protected GameObject m_Item;
    protected UIGameItemEx2 m_UIItem;
	
	protected ExUICheckbox m_CheckBox;

    /// <summary>
    /// Written only by SetSelect; starts false.
    /// </summary>
    protected bool mIsSelect;
    private void Awake()
    {
        m_Select = ObjectCommon.GetChildUISprite(gameObject, "ss1");

        m_Button = gameObject.GetComponent<UIButton>();
        if (null != m_Button)
        {
            // Clicks on the row root go to OnClickSelectItem, which subclasses override.
            EventDelegate.Set(m_Button.onClick, OnClickSelectItem);
        }

        m_Name = ObjectCommon.GetChildUILabel(gameObject, "l_name");
        if (null != m_Name)
        {
            m_Name.text = string.Empty;
        }

        m_Level = ObjectCommon.GetChildUILabel(gameObject, "l_lv");
        if (null != m_Level)
        {
            m_Level.text = string.Empty;
        }

        m_Cost = ObjectCommon.GetChildRichLabel(gameObject, "cost");
        if (null != m_Cost)
        {
            m_Cost.text = string.Empty;
        }

        m_Item = ObjectCommon.GetChild(gameObject, "it", false);
        if (null != m_Item)
        {
            m_UIItem = m_Item.GetComponent<UIGameItemEx2>();
            // The click handler is registered only when the component is added here; a
            // UIGameItemEx2 already on "it" gets no handler from this code.
            if (null == m_UIItem)
            {
                m_UIItem = m_Item.AddComponent<UIGameItemEx2>();
                m_UIItem.SetOnClicked(new UIGameItemEx2.HandleItemClicked(OnClickGameItemEx2));
            }
        }
		
		m_CheckBox = ObjectCommon.GetChildCheckBox(gameObject, "ch_select");
        if (m_CheckBox != null)
        {
            m_CheckBox.isChecked = false;
			m_CheckBox.onClickEvent = OnCheckBoxClicked;
			// The checkbox starts unchecked and hidden, with clicks routed to OnCheckBoxClicked.
			m_CheckBox.gameObject.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        m_Button = null;
        m_Select = null;
        m_Name = null;
        m_Level = null;
        m_Cost = null;
        m_Item = null;
        // The item widget is cleared before its reference is dropped.
        if (null != m_UIItem)
        {
            m_UIItem.Clear();
        }
        m_UIItem = null;
		m_CheckBox = null;
    }

    public override void OnInitItem()
    {
        Common.DebugLog.Log("OnInitItem");
    }

    public virtual void OnClickGameItemEx2(UIGameItemEx2 currentSelect)
    { }

    public virtual void OnClickSelectItem()
    { }

	public virtual void OnCheckBoxClicked()
	{}

    public override void SetSelect(bool state)
    {
        if (null != m_Select)
        {
            m_Select.gameObject.SetActive(state);
        }
        mIsSelect = state;
    }

    public bool IsSelected()
    {
        return mIsSelect;
    }
}
