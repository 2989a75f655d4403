/*
 * Runs the guild drink panel. A wine button opens the P0 sub-panel, which lists four DrinkWine
 * items. Clicking an item records its index through the OnClickItem callback and moves the
 * selection marker. The drink button then sends that index's configured wine type through
 * MsgGuild.SendGuildDrinkRequest. A go button formats an E tag from the drunkery map and point in
 * the guild config and hands it to ClientCommon.parseETag. The panel listens for drink responses
 * only while it is shown.
 */
using UnityEngine;
using T3GameClient;
using System;
using ZentaRix;

internal class CGuildDrinkPanel : GameUIPanelBase
{
    private GameObject m_P0;
    private ExUICheckbox m_Checkbox;
    
    private UIButton m_DrinkBtn;
    
    private UIButton m_CloseBtn;
    private UIButton m_WineBtn;
    private UIButton m_GoBtn;

    /// <summary>
    /// Index of the selected item and also an index into the drunkery wine_type list. It starts at
    /// 0, matching item 0, whose marker Awake shows.
    /// </summary>
    private int m_Index;
    
    /// <summary>
    /// One slot for each item child it0 to it3; a slot stays null when its child is missing.
    /// </summary>
    DrinkWine[] m_DrinkWine = new DrinkWine[4];

    /// <summary>
    /// Flipped by the checkbox; it starts as true.
    /// </summary>
    private bool m_IsAuto = true;

	private bool mEveListen = false;
    private void Awake()
    {
        GameObject window = ObjectCommon.GetChild(this.gameObject, "Anchor/Window0", false);
        if (window != null)
        {
            m_P0 = ObjectCommon.GetChild(window, "P0", false);
            if (m_P0 != null)
            {
                // The sub-panel starts hidden; OnClickWineBtn opens it and OnClickCloseBtn hides
                // it again.
                m_P0.SetActive(false);
                m_CloseBtn = ObjectCommon.GetChildUIButton(m_P0, "btn0");
                if (m_CloseBtn != null)
                {
                    EventDelegate.Set(m_CloseBtn.onClick, new EventDelegate.Callback(OnClickCloseBtn));
                }
                m_DrinkBtn = ObjectCommon.GetChildUIButton(m_P0, "btn1");
                if (m_DrinkBtn != null)
                {
                    EventDelegate.Set(m_DrinkBtn.onClick, new EventDelegate.Callback(OnClickDrinkBtn));
                }

                m_Checkbox = ObjectCommon.GetChildCheckBox(m_P0, "cb1");
                if (m_Checkbox != null)
                {
                    m_Checkbox.onClickEvent = OnClickCheckbox;
                }
                
                GameObject itemObj = null;
                for (int i = 0; i < 4; ++i)
                {
                    // The path starts from window, so it reaches the same item children that sit
                    // under m_P0.
                    itemObj = ObjectCommon.GetChild(window, "P0/it" + i, false);
                    if (itemObj != null)
                    {
                        m_DrinkWine[i] = new DrinkWine();
                        // Only the first item is created with its selection marker visible, in
                        // line with m_Index starting at 0.
                        if (i == 0)
                        {
                            m_DrinkWine[i].Init(itemObj, i, OnClickItem, true);
                        }
                        else
                        {
                            m_DrinkWine[i].Init(itemObj, i, OnClickItem, false);
                        }
                    }
                }
            }

            m_WineBtn = ObjectCommon.GetChildUIButton(window, "btn2");
            if (m_WineBtn != null)
            {
                EventDelegate.Set(m_WineBtn.onClick, new EventDelegate.Callback(OnClickWineBtn));
            }
            m_GoBtn = ObjectCommon.GetChildUIButton(window, "btn3");
            if (m_GoBtn != null)
            {
                EventDelegate.Set(m_GoBtn.onClick, new EventDelegate.Callback(OnClickGoBtn));
            }
        }
    }
     
    public override void OnShow(System.Object showParam = null)
    {
        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
    }

    public override void GetRollbackdata(ref object data)
    {
       
    }

    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
            return;

        if (bListen == true)
        {
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEGuildDrinkResponse, OnGuildDrinkResponse);
            mEveListen = true;
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEGuildDrinkResponse, OnGuildDrinkResponse);
            mEveListen = false;
        }
    }

    /// <summary>
    /// Returns to the closed layout: sub-panel hidden, wine button shown, go button hidden.
    /// </summary>
    private void PlushInfo()
    {
        if (m_P0 != null)
        {
            m_P0.SetActive(false);
        }

        if(m_WineBtn != null)
        {
            m_WineBtn.gameObject.SetActive(true);
        }

        if (m_GoBtn != null)
        {
            m_GoBtn.gameObject.SetActive(false);
        }
    }

    private void OnClickCloseBtn()
    {
        if (m_P0 != null)
        {
            m_P0.SetActive(false);
        } 
    }

    /// <summary>
    /// Sends nothing when any level of the drunkery config is missing, or when m_Index is outside
    /// the wine_type list or points at a null entry.
    /// </summary>
    private void OnClickDrinkBtn()
    { 
        PBConfigGuild guildConfig = GuildManager.GetInstance().m_GuildConfig;
        if (guildConfig == null || guildConfig.guild_building == null || guildConfig.guild_building.drunkery == null || guildConfig.guild_building.drunkery.wine_type == null)
            return;

        if (m_Index < guildConfig.guild_building.drunkery.wine_type.Count && m_Index >= 0 && guildConfig.guild_building.drunkery.wine_type[m_Index] != null)
        {
            LorvoNor.MsgGuild.SendGuildDrinkRequest(guildConfig.guild_building.drunkery.wine_type[m_Index].type);
        }
    }

    private void OnClickCheckbox()
    {
        m_IsAuto = !m_IsAuto;
    }

    private void OnClickWineBtn()
    {
        if (m_P0 != null)
        {
            m_P0.SetActive(true);
        }
    }

    private void OnClickGoBtn()
    {
        PBConfigGuild guildConfig = GuildManager.GetInstance().m_GuildConfig;
        if (guildConfig == null || guildConfig.guild_building == null || guildConfig.guild_building.drunkery == null)
            return;

        // Map id and coordinates come from the drunkery config; the other fields of the tag are
        // fixed.
        string url = string.Format("<E=28,{0},{1},{2},0,0,0>", guildConfig.guild_building.drunkery.mapId, guildConfig.guild_building.drunkery.pointX, guildConfig.guild_building.drunkery.pointY);
        ClientCommon.parseETag(url);
    }

	/// <summary>
	/// Marks only the clicked item as selected and clears the marker on every other item, skipping
	/// empty slots.
	/// </summary>
	private void OnClickItem(int index)
	{
	    m_Index = index;
		if (m_DrinkWine == null)
		    return;
		
		for (int i = 0; i < m_DrinkWine.Length; ++i)
		{
            if (m_DrinkWine[i] == null)
                continue;
            if (m_Index == i)
            {
                m_DrinkWine[i].ShowSelect();
            }
            else
            {
                m_DrinkWine[i].HideSelect();
            }
		}
	}

    //请求饮用美酒
    private void OnGuildDrinkResponse(ClientEvent eve)
    {
        // Only reads the first event parameter as PBDrinkeResponse; the panel does not change on a
        // response.
        if (eve == null)
            return;
        
        PBDrinkeResponse res = eve.GetParameter<PBDrinkeResponse>(0);
        if (res == null)
            return;
    }
}
//神龙酒
public class DrinkWine  
{    
    /// <summary>
    /// Selection marker child; ShowSelect and HideSelect toggle it, and SetInfo hides it for a
    /// locked item.
    /// </summary>
    private GameObject m_Select;
    private UILabel m_OpenLevel;
    /// <summary>
    /// Set by Init and called with m_Index when the item's button is clicked.
    /// </summary>
    public DelegateOnClick OnClick;
    private UIButton button;
    public delegate void DelegateOnClick(int index);
    private int m_Index;
	/// <summary>
	/// Wires one item: stores its index and callback, sets the marker from show, and hooks the
	/// item's own UIButton. With a null object nothing is stored, and clicks do nothing.
	/// </summary>
	public void Init(GameObject obj, int index, DelegateOnClick onClick, bool show)
    {        
        if(obj == null)
            return;
        m_Index = index;
        OnClick = onClick;
        m_Select = ObjectCommon.GetChild(obj, "ss_select", false);
        if(m_Select != null)
        {
            m_Select.SetActive(show);
        }
        
        m_OpenLevel = ObjectCommon.GetChildUILabel(obj, "Label");
        button = obj.GetComponent<UIButton>();
        if(button != null)
        {
            EventDelegate.Set(button.onClick, OnClickItem);
        }        
        
    }

    /// <summary>
    /// Locks or unlocks the item for a given level. Below the wine type's drunkery_level, the
    /// button is disabled, the label shows the WineMaterial text with that level, and the marker is
    /// hidden; otherwise the button is enabled and the label is cleared. Example: level 2 with
    /// drunkery_level 3 locks the item, and level 3 unlocks it. Missing config or an out-of-range
    /// index leaves the item as it was.
    /// </summary>
    public void SetInfo(int level)
    {
        PBConfigGuild guildConfig = GuildManager.GetInstance().m_GuildConfig;
        if (guildConfig == null || guildConfig.guild_building == null || guildConfig.guild_building.drunkery == null || guildConfig.guild_building.drunkery.wine_type == null)
            return;
        PBWineType type = null;
        if (m_Index >= 0 && m_Index < guildConfig.guild_building.drunkery.wine_type.Count)
        {
            type = guildConfig.guild_building.drunkery.wine_type[m_Index];
        }
        if (type == null)
            return;
        
        if (level < type.drunkery_level)
        {
            if(button != null)
            {
                button.enabled = false;
            }
            if(m_OpenLevel != null)
            {
                m_OpenLevel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("WineMaterial"), type.drunkery_level);
            }
            if(m_Select != null)
            {
                m_Select.SetActive(false);
            }
        }
        else
        {
            if(button != null)
            {
                button.enabled = true;
            }
            if(m_OpenLevel != null)
            {
                m_OpenLevel.text = string.Empty;
            }
        }
    }
   
    public void ShowSelect()
    {
        if(m_Select != null)
        {
            m_Select.SetActive(true);
        }
    }
    public void HideSelect()
    {
        if(m_Select != null)
        {
            m_Select.SetActive(false);
        }
    }
    
    /// <summary>
    /// Forwards the stored index rather than a sender, so the panel knows which of the four items
    /// was clicked.
    /// </summary>
    void OnClickItem()
    {
        if(OnClick != null)
        {
            OnClick(m_Index);
        }
    }
}
