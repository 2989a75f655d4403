/*
 * Shows the guild building overview. On show it fills a list view with one GuildBuild item per
 * configured building, capped at six, and rebuilds that list on every GERefreshBuildOutTask event
 * while open. The level button opens the building level-up window, but only for members whose post
 * is not eGMP_Normal. OnClickEnterBtn routes the current building type to its window or to a
 * not-open message.
 */
using ZentaRix;
using T3GameClient;
using Common;
using UnityEngine;
using System.Collections.Generic;

internal class CGuildBuildingPanel : GameUIPanelBase
{
    private UILabel m_Details;
    private UIListView m_BuildingList;
    private List<GuildBuilding> m_GuildBuildingList = new List<GuildBuilding>();
    private PBEGuildingBuildingType m_CurBuildingType = PBEGuildingBuildingType.eGuildBuilding_SkillTower;

    private PBBuildingTask m_CurBuilding;

    void Awake()
    {
        GameObject trans = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (null != trans)
        {
            m_BuildingList = ObjectCommon.GetChildComponent<UIListView>(trans, "list/ListView");
            m_Details = ObjectCommon.GetChildUILabel(trans, "details");
            UIButton levelBtn = ObjectCommon.GetChildUIButton(trans, "btn4");
            if (null != levelBtn)
            {
                EventDelegate.Set(levelBtn.onClick, OnClickBuildLevel);
            }
        }
    }

    public override void OnShow(object showParam = null)
    {
        if (null != showParam)
        {
            m_CurBuildingType = (PBEGuildingBuildingType)(int)showParam;
        }
        // Passes null as the event, since PlushBuildingList reads only the config.
        PlushBuildingList(null);
        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        m_Details = null;
        m_BuildingList = null;
    }

    public override void GetRollbackdata(ref object data)
    {
    }

    /// <summary>
    /// Guards SetEventListen so the refresh handler is added or removed once per change of state.
    /// </summary>
    private bool mEveListen = false;
    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)//开启监听
        {
            // PlushBuildingList has the event-handler signature, so one method serves both the
            // first fill and later refreshes.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GERefreshBuildOutTask, PlushBuildingList);
            mEveListen = true;
        }
        else//关闭监听
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GERefreshBuildOutTask, PlushBuildingList);
            mEveListen = false;
        }
    }

    public void PlushBuildingList(ClientEvent eve)
    {
        if (null == m_BuildingList)
        {
            return;
        }
        var config = Singleton<GuildManager>.GetInstance().m_GuildConfig;
        if (null == config || null == config.guild_building || null == config.guild_building.building)
        {
            return;
        }
        m_BuildingList.Clear();
        // The item count is the smaller of the config count and 6: 4 buildings add 4 items, and 9
        // add 6.
        if (config.guild_building.building.Count < 6)
        {
            m_BuildingList.AddItem<GuildBuild>(config.guild_building.building.Count, false);
        }
        else
        {
            m_BuildingList.AddItem<GuildBuild>(6, false);
        }
    }

    void OnClickEnterBtn()
    {
        if (null == m_CurBuilding)
        {
            return;
        }

        var building = Singleton<GuildManager>.GetInstance().m_MyGuildBuilding;
        if (null == building || null == building.buildings)
        {
            return;
        }

        // Building types are matched here as raw ints.
        switch (m_CurBuilding.type)
        {
            case 1:
                {
                    for (int i = 0; i < building.buildings.Count; i++)
                    {
                        if (null == building.buildings[i])
                        {
                            continue;
                        }
                        // Any skill tower record above level 0 requests skill info and opens the
                        // study panel. If none qualifies, control reaches the break and nothing is
                        // shown.
                        if (building.buildings[i].type == PBEGuildingBuildingType.eGuildBuilding_SkillTower && building.buildings[i].level > 0)
                        {
                            LorvoNor.MsgGuild.SendGuildSkillInfoRequest();
                            GameUIManager.instance.ShowWindow("guild_skill_study_panel", true);
                            return;
                        }
                    }
                }
                break;
            case 2:
                {
                    Singleton<MessageCodeMgr>.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
                    return;
                }
            case 3:
                {
                    Singleton<MessageCodeMgr>.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
                    return;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// Needs the member record to exist. A normal member gets a permission message, and any other
    /// post opens the level-up panel.
    /// </summary>
    void OnClickBuildLevel()
    {
        if (null == Singleton<GuildManager>.GetInstance().m_MyGuildMember)
        {
            return;
        }
        if (Singleton<GuildManager>.GetInstance().m_MyGuildMember.post == PBEGuildMemberPost.eGMP_Normal)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("donthaveextentofpower");
            return;
        }
        GameUIManager.instance.ShowWindow("guild_building_levelup_panel", true);
    }
}
