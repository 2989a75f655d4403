/*
 * Builds one page of the bag grid from a hidden template object. Each filled cell shows an
 * inventory item, and empty cells are masked or locked according to how many slots are open.
 * Clicking an item shows its tooltip. Clicking an empty cell past the current bag size asks the
 * player to pay for expanding the bag up to that cell. AddPageItem stores the page that the click
 * handler uses to find absolute slot indexes. The click handler, the cost-tip text and the request
 * sender share m_WantBugSlotIndex.
 */
using Common;
using System.Collections.Generic;
using UnityEngine;

#region Page

class PabkagePageItem : EXUIListItemTest
{
    public GameObject mSprite;
    public override void Init(GameObject obj)
    {
        base.Init(obj);
        this.mObj = obj;
        // The child found at "t1/ss2" is kept in mSprite until Release clears it.
        mSprite = ObjectCommon.GetChild(obj, "t1/ss2", false);
    }

    public override void Reset(GameObject parent)
    {
        base.Reset(parent);
    }

    public override void Release()
    {
        mSprite = null;
        base.Release();
    }
}

class PabkagePage : EXUIListItemTest
{
    #region property
    /// <summary>
    /// Cells are laid out four per row, so the 20 cells of a page fill five rows.
    /// </summary>
    const int m_BagUICountPerPage = 20;         // 页面上对应的背包控件数量
    const float m_RequestInternelProtect = 1f;  //1秒钟之内不能重复请求

    private GameObject m_TemplateObj = null; // 页的预制物
    private GameObject m_List = null; // 页的列表
    /// <summary>
    /// Set only when an expansion request is sent. An empty-slot click is refused while less than
    /// one second has passed since this stamp, and the stamp starts from 0 before any request.
    /// </summary>
    private float m_LastRequireBagExpandTimeStamp = 0f;
    /// <summary>
    /// Each AddPageItem call overwrites this value, so the last call decides which page the clicks
    /// are counted against.
    /// </summary>
    private int m_curPage = 0;
    /// <summary>
    /// Written by the click handler, then read by both the cost tip and the expansion request.
    /// </summary>
    private int m_WantBugSlotIndex = 0;
    private List<GameObject> mUIItemObjList = new List<GameObject>();
    #endregion

    public override void Init(GameObject obj)
    {
        base.Init(obj);
        this.mObj = obj;
        m_List = ObjectCommon.GetChild(obj, "list", false);
        // The template is hidden so that only its clones appear in the list.
        m_TemplateObj = ObjectCommon.GetChild(obj, "list/template", false);
        if (m_TemplateObj != null)
            m_TemplateObj.SetActive(false);
    }

    public override void Reset(GameObject parent)
    {
        base.Reset(parent);
    }

    public override void Release()
    {
        base.Release();
    }

    public override void DataClear()
    {
        base.DataClear();

        for (int i = 0; i < mUIItemObjList.Count; i++)
        {
            if (mUIItemObjList[i] != null)
                NGUITools.DestroyImmediate(mUIItemObjList[i]);
        }
    }

    #region AddPageItem
    /// <summary>
    /// The index i is used directly into list, so list holds this page's items. The page number is
    /// stored before the null checks.
    /// </summary>
    public void AddPageItem(int i, int curPage, int openCount, TBagTabType mBagTabType, List<INVENTORY.TInvLocation> list)
    {
        m_curPage = curPage;
        if (m_TemplateObj == null || m_List == null || list == null)
        {
            return;
        }
        GameObject item = UnityEngine.GameObject.Instantiate(m_TemplateObj) as GameObject;
        item.SetActive(true);
        item.name = string.Format("it{0}", i);
        item.transform.parent = m_List.transform;
        item.transform.localScale = Vector3.one;
        // For example, i = 6 gives column 2 and row 1, which places the cell at (194, -92, -1).
        item.transform.localPosition = new Vector3(i % 4 * 97, i / 4 * -92, -1f);
        mUIItemObjList.Add(item);
        UIGameItemEx2 p_UIItem2 = item.AddComponent<UIGameItemEx2>();
        if (p_UIItem2 == null)
            return;

        if (i < list.Count)
        {
            INVENTORY.TInvLocation p_Item = list[i];
            if (p_Item == null)
                return;
            p_UIItem2.SetMask(false);
            p_UIItem2.SetLock(false);
            p_UIItem2.SetInfo(p_Item);
            p_UIItem2.SetUIIndex(i);
            p_UIItem2.SetOnClicked(OnBagItemClicked);
        }
        else // 设置UIGameItemEx2中已经没有道具属性了，处理一下上面的遮挡控件
        {
            p_UIItem2.SetUIIndex(i);
            p_UIItem2.SetOnClicked(OnBagItemClicked);
            // Example: page 1, cell 3 gives slot 23. If openCount is 22, the cell is both masked
            // and locked.
            int realSlotIndex = curPage * m_BagUICountPerPage + i;
            if (realSlotIndex < openCount)
            {
                // 如果时临时标签就挡上遮罩（和功能异常的遮罩背景不一样）
                if (mBagTabType != TBagTabType.enNomal)
                    p_UIItem2.SetMask(true);
            }
            else if (realSlotIndex >= openCount)
            {
                p_UIItem2.SetMask(true);
                p_UIItem2.SetLock(true);
            }
        }
    }
    #endregion

    #region  UI events

    private void OnBagItemClicked(UIGameItemEx2 currentSelect)
    {
        if (currentSelect == null)
        {
            return;
        }

        // An empty cell may start a bag expansion.
        if (currentSelect.GetInfo() == null)
        {
            float curTime = Time.time;
            if ((curTime - m_LastRequireBagExpandTimeStamp) < m_RequestInternelProtect)
            {
                T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage("CLIENT_REQUIRE_TOO_FREQUENCLY");
                return;
            }
            int lCurPage = m_curPage;
            int spacel = currentSelect.GetUIIndex;
            // This is the absolute slot index across pages, built the same way as in AddPageItem.
            int slotIndex = lCurPage * m_BagUICountPerPage + spacel;
            int curBagSlots = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetInventory(INVENTORY.TInventory.enBag).GetSlotCount();
            // An empty cell inside the current bag size does nothing.
            if (slotIndex >= curBagSlots)
            {
                m_WantBugSlotIndex = slotIndex;
                // Only a positive cost brings up the consume prompt. The request is sent later
                // through the callback, and the tip handler builds the prompt text.
                int consumeNum = T3GameClient.Singleton<PlayerInvManager>.GetInstance().CalcBagExpandCost(curBagSlots, slotIndex);
                if (consumeNum > 0)
                {
                    T3GameClient.Singleton<VItemManager>.GetInstance().WantConsume(TConsumeFunction.BagExpand, consumeNum, new VoidDelegate(SendBagExpandRequest), null, null, false, new VItemManager.HandleGetConsumeTip(HandleBagExpandConsumeTip), 0);
                }
            }
        }
        else
        {
            T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(UIToolTipManagerEx.TTipPlaceType.enBag, currentSelect.GetInfo());
        }
    }
    private void SendBagExpandRequest()
    {
        // The stamp is taken at send time, so the throttle counts from the last request actually
        // sent.
        m_LastRequireBagExpandTimeStamp = Time.time;

        T3GameClient.Singleton<PlayerInvManager>.GetInstance().BagExpand(m_WantBugSlotIndex, INVENTORY.TInventory.enBag);
    }

    private string HandleBagExpandConsumeTip(string content)
    {
        string retContent = null;
        InvBase bagInv = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetInventory(INVENTORY.TInventory.enBag);
        int oldBagSlotCount = bagInv.GetSlotCount();
        // Example: wanted slot 25 with 22 current slots opens 25 - 22 + 1 = 4 slots.
        int opendNumSlot = (m_WantBugSlotIndex - oldBagSlotCount) + 1;
        if (opendNumSlot > 0)
        {
            string vitemKey = T3GameClient.Singleton<VItemManager>.GetInstance().GetVitemConsumeTip(TConsumeFunction.BagExpand);
            // The format string gets the slot count and the content that was passed in. If no slot
            // would open, null is returned.
            retContent = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal(vitemKey), opendNumSlot, content);
        }

        return retContent;
    }
    #endregion
}
#endregion
