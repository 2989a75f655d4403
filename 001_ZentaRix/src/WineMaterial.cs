/*
 * Implements one selectable wine-type slot in the guild drunkery. Init binds a UI object to
 * position m_Index in the configured wine_type list and routes button clicks to OnClickItem.
 * OnClickItem flips m_Show and reports the index and the new state to the owner. SetInfo compares
 * a given drunkery level with the slot's required level: it locks the slot, shows the requirement
 * and hides the highlight, or it unlocks the slot. ShowSelect and HideSelect set the highlight and
 * m_Show together.
 */
using System;
using ZentaRix;
using T3GameClient;
using Common;
using UnityEngine;
using LorvoNor;

public class WineMaterial
{
    public delegate void DelegateOnClick(int index,bool show);

    private GameObject m_Select;
    private UILabel m_OpenLevel;
    private UIButton button;

    public DelegateOnClick OnClick;

    private int m_Index;
    /// <summary>
    /// Selection state that is reported on click; it can differ from the sprite after SetInfo hides
    /// it.
    /// </summary>
    private bool m_Show;

    public void Init(GameObject obj,int index ,DelegateOnClick onClick,bool show)
    {
        // A null object leaves every field at its default, so later calls skip the missing parts.
        if (obj == null) return;
        this.m_Show = show;
        this.m_Index = index;
        this.OnClick = onClick;

        m_Select = ObjectCommon.GetChild(obj,"ss_select");
        if (m_Select != null)
        {
            m_Select.SetActive(show);
        }
        m_OpenLevel = ObjectCommon.GetChildUILabel(obj,"Label");

        button = obj.GetComponent<UIButton>();

        if (button != null)
        {
            // EventDelegate.Set replaces any existing click handlers, so calling Init again does
            // not add a second handler.
            EventDelegate.Set(button.onClick,OnClickItem);
        }
    }

    public void SetInfo(int level)
    {
        GuildManager manager =  GuildManager.GetInstance();

        // If any config link is missing, the slot keeps its current look.
        if (manager.m_GuildConfig == null ||
            manager.m_GuildConfig.guild_building == null ||
            manager.m_GuildConfig.guild_building.drunkery == null ||
            manager.m_GuildConfig.guild_building.drunkery.wine_type == null)
        {
            return;
        }

        PBWineType item = null;
        // An index outside the wine_type list also leaves the slot unchanged.
        if (m_Index >= 0 && m_Index < manager.m_GuildConfig.guild_building.drunkery.wine_type.Count)
        {
            item = manager.m_GuildConfig.guild_building.drunkery.wine_type[m_Index];
        }

        if (item == null)
        {
            return;
        }

        // For example, with level 2 and drunkery_level 3, the button is disabled and the label
        // shows the formatted requirement with 3.
        if (level < item.drunkery_level)
        {
            if (button != null)
            {
                button.enabled = false;
            }

            if (m_OpenLevel != null)
            {
                m_OpenLevel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("WineMaterial"),item.drunkery_level);
            }

            if (m_Select != null)
            {
                // m_Show keeps its value here, so the next click flips from the old state.
                m_Select.SetActive(false);
            }
        }
        else
        {
            if (button != null)
            {
                button.enabled = true;
            }

            if (m_OpenLevel != null)
            {
                m_OpenLevel.text = string.Empty;
            }
        }
    }

    public void ShowSelect()
    {
        m_Show = true;
        if (m_Select != null)
        {
            m_Select.SetActive(true);
        }
    }

    public void HideSelect()
    {
        m_Show = false;
        if (m_Select != null)
        {
            m_Select.SetActive(false);
        }
    }

    void OnClickItem()
    {
        // Only the stored state changes here; the sprite changes only through ShowSelect or
        // HideSelect.
        m_Show = !m_Show;

        if (OnClick != null)
        {
            OnClick(m_Index,m_Show);
        }
    }
}
