/*
 * Builds and drives a selectable list of guild management entries. Each time the panel is shown,
 * PlushList rebuilds one GuildControlItem row for every non-null entry in GuildManager's
 * m_GuildControlList. When a row is clicked, the row calls back into OnClickTab, which records
 * that entry in m_GuildControl and moves the highlight to the row with the same m_ID. The
 * remembered entry survives closing and reopening, so the same row is selected again, until
 * OnRemove drops it.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;

class CGuildControlPanel : GameUIPanelBase
{
    private List<GuildControlItem> m_GuildControlItemList = new List<GuildControlItem>();

    /// <summary>
    /// Stays null if the anchor or list path is missing; PlushList then does nothing.
    /// </summary>
    private ExUIListViewTest m_List;
    /// <summary>
    /// Last entry clicked. It is compared by m_ID rather than by reference, so a rebuilt manager
    /// list still matches.
    /// </summary>
    private GuildControl m_GuildControl;
    private bool mEveListen = false;

    void Awake()
    {
        // Only the child lookup happens here; list contents are filled later by OnShow, once the
        // manager data is available.
        GameObject anchor = ObjectCommon.GetChild(this.gameObject, "Anchor/Window");
        if (anchor != null)
        {
            this.m_List = ObjectCommon.GetChildExUIListViewTest(anchor, "List/sv/ExUIGrid/ExUIDragPanelContents/lv1");
        }
    }

    public override void OnShow(object showParam = null)
    {
        this.PlushList();
        this.SetEventListen(true);
    }


    public override void OnClose()
    {
        this.SetEventListen(false);
    }

    public override void OnRemove()
    {
        this.m_List = null;
        this.m_GuildControl = null;
        // With m_GuildControl cleared, the next build falls back to selecting the first entry.
        this.m_GuildControlItemList.Clear();
    }

    public override void GetRollbackdata(ref object data)
    {
    }

    private void SetEventListen(bool bListen)
    {
        // Repeated calls with the same value return early, so the flag changes only on a real
        // transition.
        if (bListen == this.mEveListen)
        {
            return;
        }
        if (bListen)
        {
            this.mEveListen = true;
        }
        else
        {
            this.mEveListen = false;
        }
    }

    void PlushList()
    {

        if (this.m_List == null)
        {
            return;
        }

        // Both the view and the row cache are cleared together so that m_GuildControlItemList
        // indexes only the rows currently shown.
        this.m_List.Clear();
        this.m_GuildControlItemList.Clear();
        for (int i = 0, count = GuildManager.GetInstance().m_GuildControlList.Count; i < count; ++i)
        {
            GuildControl info = GuildManager.GetInstance().m_GuildControlList[i];
            if (info == null)
            {
                continue;
            }

            GuildControlItem item = m_List.AddElmToList<GuildControlItem>();
            if (item == null)
            {
                continue;
            }

            if (this.m_GuildControl != null)
            {
                if (this.m_GuildControl.m_ID == info.m_ID)
                {
                    item.SetItem(info, true, this.OnClickTab);
                }
                else
                {
                    item.SetItem(info, false, this.OnClickTab);
                }
            }
            else
            {
                // The default uses the source index, not the row count. For example, if entry 0 is
                // null, no row starts selected. The default is also not stored in m_GuildControl.
                if (i == 0)
                {
                    item.SetItem(info, true, this.OnClickTab);
                }
                else
                {
                    item.SetItem(info, false, this.OnClickTab);
                }
            }

            this.m_GuildControlItemList.Add(item);
        }

        this.m_List.Move2Top();
    }

    /// <summary>
    /// Only the highlight sprites are changed here; tab state was already set by SetItem. A null
    /// info with nothing remembered leaves the rows untouched.
    /// </summary>
    void OnClickTab(GuildControl info)
    {
        if (info != null)
        {
            this.m_GuildControl = info;
        }

        if (this.m_GuildControl == null)
        {
            return;
        }

        for (int i = 0; i < this.m_GuildControlItemList.Count; ++i)
        {
            if (this.m_GuildControlItemList[i] == null || this.m_GuildControlItemList[i].m_GuildControl == null)
            {
                continue;
            }

            // With IDs [0,1,2] and a click on ID 2, rows 0 and 1 are unhighlighted and row 2 is
            // highlighted.
            if (this.m_GuildControlItemList[i].m_GuildControl.m_ID == this.m_GuildControl.m_ID)
            {
                this.m_GuildControlItemList[i].SetSelect(true);
            }
            else
            {
                this.m_GuildControlItemList[i].SetSelect(false);
            }
        }
    }
}
