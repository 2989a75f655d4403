/*
 * Shows the guild's activity-open list. The panel builds one row for each entry of GuildManager's
 * m_GuildActiveOpenItemList by cloning a hidden template, and wraps each row in an ActiveOpenItem
 * that binds its labels, sprites, icon and open button. PlushActiveOpenList runs on show and again
 * on every guild boss open or end event. It reuses rows already built, clones extra ones and hides
 * surplus ones instead of destroying them. For boss entries, a row reads the first boss info and
 * first boss config from GuildManager to show the open cost and button sprite, and its button
 * sends an enter or open request depending on the boss status.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

/// <summary>
/// Awake must find both the scroll view and the template before OnShow, otherwise
/// PlushActiveOpenList returns without building any rows.
/// </summary>
class CGuildActiveOpenPanel : GameUIPanelBase
{
    /// <summary>
    /// Source object cloned for each row; the template itself stays inactive.
    /// </summary>
    private GameObject m_Template;//公会活动项
    private UIScrollView m_ActiveList;
    /// <summary>
    /// True while the two guild boss handlers are registered, so SetEventListen never adds or
    /// removes them twice.
    /// </summary>
    private bool mEveListen;
    /// <summary>
    /// Row wrappers in display order; index i matches activeList[i] for visible rows, and entries
    /// past the current data count stay here hidden for reuse.
    /// </summary>
    private List<ActiveOpenItem> m_ActiveOpenItemList = new List<ActiveOpenItem>();

    private void Awake()
    {
        // The list and the template are both looked up under Anchor/Window; if that node is
        // missing, both stay null and the panel shows nothing.
        GameObject obj = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if (obj != null)
        {
            m_ActiveList = ObjectCommon.GetChildUIScrollView(obj, "list");
            m_Template = ObjectCommon.GetChild(obj, "list/template");
            if (m_Template != null)
            {
                // The template sits inside the scroll view, so it is hidden to keep it from
                // appearing as an extra row; each clone is activated explicitly.
                m_Template.SetActive(false);
            }
        }
    }

    public override void OnShow(object showParam = null)
    {
        // Rebuilds first and then subscribes, so later boss open/end events refresh rows that
        // already exist.
        PlushActiveOpenList();

        SetEventListen(true);
    }

    public override void OnClose()
    {
        // Only unsubscribes; the rows and their icons stay until OnRemove.
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        // Releases each row's icon helper; the row objects and the list entries are left in place.
        if (null != m_ActiveOpenItemList)
        {
            for (int i = 0, count = m_ActiveOpenItemList.Count; i < count; i++)
            {
                if (m_ActiveOpenItemList[i] != null)
                {
                    m_ActiveOpenItemList[i].Clear();
                }
            }
        }
    }

    public override void GetRollbackdata(ref object data)
    {
    }

    private void SetEventListen(bool bListen)
    {
        // A call with the current value does nothing, which prevents double registration.
        if (bListen == mEveListen)
            return;

        if (bListen)
        {
            // Both events route to the same handler, which rebuilds the whole list.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEGuildBossOpen, OnUpdateActiveOpenList);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEGuildBossEnd, OnUpdateActiveOpenList);
            
            mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEGuildBossOpen, OnUpdateActiveOpenList);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEGuildBossEnd, OnUpdateActiveOpenList);

            mEveListen = false;
        }
    }

    //刷新公会活动开启列表
    public void PlushActiveOpenList()
    {
        // Needs the scroll view and template found in Awake; a null data list also leaves the rows
        // as they are.
        if (m_ActiveList == null || m_Template == null)
            return;
        List<GuildActiveOpenItem> activeList = Singleton<GuildManager>.GetInstance().m_GuildActiveOpenItemList;
        if (activeList == null)
            return;
        // Rows are never destroyed, so oldCount is the largest number of rows ever built, not the
        // number currently visible.
        int oldCount = m_ActiveOpenItemList.Count;
        // Growing case: refresh the existing rows, then clone one new row for each extra entry.
        // Example: with 2 rows built and 4 entries, rows 0–1 are reused and rows 2–3 are created.
        if (activeList.Count > oldCount)
        {
            for (int i = 0; i < oldCount; i++)
            {
                if (m_ActiveOpenItemList[i] == null || m_ActiveOpenItemList[i].m_Obj == null)
                    continue;
                m_ActiveOpenItemList[i].m_Obj.SetActive(true);
                m_ActiveOpenItemList[i].m_Obj.transform.localScale = Vector3.one;
                // Rows stack downward 125 units apart, starting at y=205: i=0 gives 205, i=1 gives
                // 80 and i=2 gives -45. Every row keeps z=-1.
                m_ActiveOpenItemList[i].m_Obj.transform.localPosition = new Vector3(0, i * -125 + 205, -1);
                m_ActiveOpenItemList[i].SetInfo(activeList[i]);
            }
            for (int i = oldCount; i < activeList.Count; i++)
            {
                GameObject obj = (GameObject)GameObject.Instantiate(m_Template);
                obj.SetActive(true);
                // Named by its index so clones can be told apart in the hierarchy.
                obj.name = string.Format("item{0}", i);
                // Parented directly to the scroll view, like every other row.
                obj.transform.parent = m_ActiveList.transform;
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = new Vector3(0, i * -125 + 205, -1);

                // Init must run before SetInfo so the labels and icon are bound when the data is
                // applied.
                ActiveOpenItem activeItem = new ActiveOpenItem();
                activeItem.Init(obj);
                activeItem.SetInfo(activeList[i]);

                // Added in index order, which keeps m_ActiveOpenItemList[i] paired with
                // activeList[i].
                m_ActiveOpenItemList.Add(activeItem);
            }
        }
        else
        {
            // Same or smaller count: every needed row already exists, so only the first
            // activeList.Count rows are refreshed and the rest are hidden. With 0 entries, every
            // row is hidden.
            for (int i = 0; i < activeList.Count; i++)
            {
                // A row whose object is gone is skipped, which leaves an empty slot at its
                // position.
                if (m_ActiveOpenItemList[i] == null || m_ActiveOpenItemList[i].m_Obj == null)
                    continue;
                m_ActiveOpenItemList[i].m_Obj.SetActive(true);
                m_ActiveOpenItemList[i].m_Obj.transform.localScale = Vector3.one;
                m_ActiveOpenItemList[i].m_Obj.transform.localPosition = new Vector3(0, i * -125 + 205, -1);
                m_ActiveOpenItemList[i].SetInfo(activeList[i]);
            }
            for (int i = activeList.Count; i < oldCount; i++)
            {
                if (m_ActiveOpenItemList[i] == null || m_ActiveOpenItemList[i].m_Obj == null)
                    continue;
                m_ActiveOpenItemList[i].m_Obj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The event payload is ignored; any boss open or end event rebuilds the list from
    /// GuildManager's current data.
    /// </summary>
    private void OnUpdateActiveOpenList(ClientEvent eve)
    {
        PlushActiveOpenList();
    }
}

/// <summary>
/// Wraps one cloned row. Init binds the child widgets once, SetInfo fills them from a
/// GuildActiveOpenItem, and a button click dispatches on that item's type.
/// </summary>
public class ActiveOpenItem
{
    /// <summary>
    /// Public so the panel can show, hide and position the row.
    /// </summary>
    public GameObject m_Obj;
    private UILabel m_Name;
    private UISprite m_OpenImg;
    private UISprite m_AwardImg0;
    private UISprite m_AwardImg1;
    private UILabel m_AwardValue0;
    private UILabel m_AwardValue1;
    //icon图标
    private UISlicedSprite m_Icon;
    /// <summary>
    /// Created together with the row; after Clear sets it to null, SetInfo no longer updates the
    /// icon.
    /// </summary>
    private UIIconBaseEx m_IconBase = new UIIconBaseEx();

    /// <summary>
    /// Last item applied by SetInfo; the click handler reads its type and does nothing until an
    /// item is set.
    /// </summary>
    private GuildActiveOpenItem m_OpenItem;

    public ActiveOpenItem()
    {
    }

    public void Init(GameObject obj)
    {
        // With a null object nothing is bound and m_Obj stays null, so the panel's loops skip this
        // row.
        if (obj == null)
            return;
        m_Obj = obj;
        m_Name = ObjectCommon.GetChildUILabel(obj, "l0");
        m_OpenImg = ObjectCommon.GetChildUISprite(obj, "btn0/img");
        m_AwardImg0 = ObjectCommon.GetChildUISprite(obj, "img0");
        m_AwardImg1 = ObjectCommon.GetChildUISprite(obj, "img1");
        m_AwardValue0 = ObjectCommon.GetChildUILabel(obj, "l2");
        m_AwardValue1 = ObjectCommon.GetChildUILabel(obj, "l3");
        UIButton btn = ObjectCommon.GetChildUIButton(obj, "btn0");
        if (btn != null)
        {
            // Set replaces any existing click handlers on the button instead of adding another
            // one.
            EventDelegate.Set(btn.onClick, OnClickOpenBtn);
        }

        // Binds the helper to the row's icon sprite before any SetIcon call.
        m_Icon = ObjectCommon.GetChildUISlicedSprite(obj, "it/ss_icon");
        if (m_Icon != null)
            m_IconBase.SetSprite(m_Icon);
    }

    public void Clear()
    {
        if (m_IconBase != null)
        {
            // Cleared only once; later calls find it null and do nothing.
            m_IconBase.Clear();
            m_IconBase = null;
        }
    }

    public void SetInfo(GuildActiveOpenItem item)
    {
        // A null item leaves the row showing its previous data.
        if (item == null)
            return;
        m_OpenItem = item;
        if (m_IconBase != null)
        {
            // DIT_Item is passed as the default icon type for every activity type.
            m_IconBase.SetIcon(item.m_AtlasName, item.m_SpriteName, DefaultIconType.DIT_Item);
        }
        if (m_Name != null)
        {
            m_Name.text = item.m_Name;
        }
        // Only boss entries fill the cost and button sprite; other types show just the name and
        // icon.
        switch (item.m_Type)
        {
            case GuildActiveType.GAT_Boss:
                {
                    SetGuildBossInfo();
                }
                break;
            default:
                break;
        }
    }

    private void SetGuildBossInfo()
    {
        // Only the first boss info entry and the first config entry are used, however many entries
        // exist.
        ZentaRix.PBGuildBoss guildBoss = Singleton<GuildManager>.GetInstance().m_PBGuildBoss;
        // If either is missing, the row keeps its previous cost and button sprite.
        if (guildBoss == null || guildBoss.info == null || guildBoss.info[0] == null)
            return;
        ZentaRix.PBGuildBossCfg cfg = Singleton<GuildManager>.GetInstance().m_PBGuildBossCfg;
        if (cfg == null || cfg.guild_boss == null || cfg.guild_boss[0] == null)
            return;
        if (m_AwardImg0 != null)
        {
            m_AwardImg0.spriteName = "banggong";
        }
        int costMoneyValue = 0;
        // The open cost depends on how many times the boss has been opened, capped at the last
        // configured step. Example: with 3 cost steps, open_count 1 uses step 1 and open_count 5
        // uses step 2, the last one.
        if (guildBoss.info[0].open_count >= cfg.guild_boss[0].open_cost.Count)
        {
            costMoneyValue = cfg.guild_boss[0].open_cost[cfg.guild_boss[0].open_cost.Count - 1].guild_money;
        }
        else
        {
            costMoneyValue = cfg.guild_boss[0].open_cost[guildBoss.info[0].open_count].guild_money;
        }
        ClientRTextSupport.SetPriceLabelText(Common.TConsumeType.GuildContribution, costMoneyValue, m_AwardValue0);

        // Boss rows show a single cost, so the second award slot is hidden and its text emptied.
        if (m_AwardImg1 != null)
        {
            m_AwardImg1.gameObject.SetActive(false);
        }
        if (m_AwardValue1 != null)
        {
            m_AwardValue1.text = string.Empty;
        }

        // The button sprite follows the boss status; any other status leaves the sprite as it was.
        if (guildBoss.info[0].boss_status == ZentaRix.PBEGuildBossStatus.eGuildBoss_Open)
        {
            if (m_OpenImg != null)
            {
                m_OpenImg.spriteName = "kaiqi";
            }
        }
        else if (guildBoss.info[0].boss_status == ZentaRix.PBEGuildBossStatus.eGuildBoss_Close)
        {
            if (m_OpenImg != null)
            {
                m_OpenImg.spriteName = "queding";
            }
        }
    }

    private void OnClickOpenBtn()
    {
        if (m_OpenItem == null)
            return;
        // Types other than boss do nothing on click.
        switch (m_OpenItem.m_Type)
        {
            case GuildActiveType.GAT_Boss:
                {
                    OnClickBoss();
                }
                break;
            default:
                break;
        }
    }

    private void OnClickBoss()
    {
        ZentaRix.PBGuildBoss guildBoss = Singleton<GuildManager>.GetInstance().m_PBGuildBoss;
        if (guildBoss == null || guildBoss.info == null || guildBoss.info[0] == null)
            return;
        // An open boss gets an enter report; a closed boss, or any other status, gets an open
        // request. Both send dungeon_sheet converted to a string.
        if (guildBoss.info[0].boss_status == ZentaRix.PBEGuildBossStatus.eGuildBoss_Open)
        {
            LorvoNor.MsgGuild.SendEnterGuildBossReport(guildBoss.info[0].dungeon_sheet.ToString());
        }
        else if (guildBoss.info[0].boss_status == ZentaRix.PBEGuildBossStatus.eGuildBoss_Close)
        {
            LorvoNor.MsgGuild.SendOpenGuildBossRequest(guildBoss.info[0].dungeon_sheet.ToString());
        }
        else
        {
            LorvoNor.MsgGuild.SendOpenGuildBossRequest(guildBoss.info[0].dungeon_sheet.ToString());
        }
    }
}
