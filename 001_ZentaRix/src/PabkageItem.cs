/*
 * Backs one cell of the bag grid: each cell reads the shared filtered list kept by PackageManager
 * at its own index and shows an item, an empty open slot, or a locked slot past the bag's current
 * capacity. Clicking an item opens its tooltip. Clicking a locked slot starts a paid bag
 * expansion, limited to one request per second, with a cost prompt that counts how many slots
 * would be added. It also records the clicked index in PackageManager and raises a package event
 * when an item's new state changes.
 */
using System.Collections.Generic;
using INVENTORY;
using UnityEngine;
class PabkageItem : UIListItem
{
    private UIGameItemEx2 m_UIItem;
    /// <summary>
    /// Minimum number of seconds between bag-expansion requests from this cell, checked against
    /// Time.time.
    /// </summary>
    private const float m_RequestInternelProtect = 1f;
    /// <summary>
    /// Set only in SendBagExpandRequest, so the throttle counts from the last request actually
    /// sent, not from the last click.
    /// </summary>
    private float m_LastRequireBagExpandTimeStamp;
    private List< TInvLocation > m_DataList = null;

    void Awake()
    {
        m_UIItem = this.gameObject.GetComponent<UIGameItemEx2>();
        if (null == m_UIItem )
        {
            m_UIItem = this.gameObject.AddComponent<UIGameItemEx2>();
        }
    }

    public override void OnInitItem()
    {
        if (null == m_UIItem)
        {
            return;
        }

        m_UIItem.Clear();
        // The list is read again on every refresh, because PackageManager.SetItemList replaces the
        // list object instead of changing it.
        m_DataList = PackageManager.Instance.m_IvnLocationList;
        if (null == m_DataList )
        {
            return;
        }

        m_UIItem.SetUIIndex(mIndex);

        m_UIItem.SetOnClicked(OnBagItemClicked);
		m_UIItem.SetOnNewChange( OnBagNewItemChange );

        InvBase inventory = PlayerInvManager.Instance.GetInventory(TInventory.enBag);
        int slotCount = inventory.GetSlotCount();

        if (mIndex < 0)
        {
            return;
        }

        // Three cases: with 10 listed items and 30 slots, index 5 shows an item, index 12 an empty
        // open slot, and index 35 a masked, locked slot.
        if (mIndex < m_DataList.Count)
        {
            TInvLocation location = m_DataList[mIndex];
            if (location == null)
            {
                return;
            }
            m_UIItem.SetMask(false);
            m_UIItem.SetLock(false);
            m_UIItem.SetInfo(location);
        }
        else
        {
            m_UIItem.Clear();

            if (mIndex < slotCount)
            {
                m_UIItem.SetMask(false);
                m_UIItem.SetLock(false);
            }
            else
            {
                m_UIItem.SetMask(true);
                m_UIItem.SetLock(true);
            }
        }
    }

    void OnBagItemClicked(UIGameItemEx2 currentSelect)
    {
        if (null == currentSelect)
        {
            return;
        }
        PackageManager.Instance.m_SelectIndex = mIndex;

        // An empty cell is either an open slot or a locked slot. Because the throttle check runs
        // first, clicking an open empty slot within a second of an expansion request also shows
        // the message.
        if (null == currentSelect.GetInfo())
        {
            float currentRequestTimeStamp = Time.time;
            if (currentRequestTimeStamp - m_LastRequireBagExpandTimeStamp < m_RequestInternelProtect)
            {
                Common.MessageCodeMgr.Instance.ShowMessage("CLIENT_REQUIRE_TOO_FREQUENCLY");
                return;
            }

            InvBase inventory = PlayerInvManager.Instance.GetInventory(TInventory.enBag);
            int slotCount = inventory.GetSlotCount();
            // Only slots at or past the current capacity can be bought, and only when the cost is
            // positive.
            if (mIndex >= slotCount)
            {
                int price = PlayerInvManager.Instance.CalcBagExpandCost(slotCount, mIndex);
                if (price > 0)
                {
                    VItemManager.Instance.WantConsume(
                        Common.TConsumeFunction.BagExpand,
                        price,
                        SendBagExpandRequest,
                        null,
                        null, false, HandleBagExpandConsumeTip, 0);
                }
            }
        }
        else
        {
            CommonTipsManager.Instance.ShowItemToolTip(UIToolTipManagerEx.TTipPlaceType.enBag, currentSelect.GetInfo());
        }
    }

	void OnBagNewItemChange( UIGameItemEx2 currentSelect )
	{
		if (null == currentSelect)
		{
			return;
		}

		ClientEvent ce = T3GameClient.ClientEventManager.Instance.AddEvent(
			Common.GameEventID.GEPackageNewChange);
	}


    void SendBagExpandRequest()
    {
        m_LastRequireBagExpandTimeStamp = Time.time;
        PlayerInvManager.Instance.BagExpand(mIndex, TInventory.enBag);
    }

    string HandleBagExpandConsumeTip(string content)
    {
        string tip = null;

        InvBase inventory = PlayerInvManager.Instance.GetInventory(TInventory.enBag);
        int slotCount = inventory.GetSlotCount();
        // Number of slots needed to reach the clicked cell. With 30 slots and index 32, the result
        // is 3. It returns null when the cell is already inside the bag.
        int expandSlotDist = mIndex - slotCount + 1;
        if (expandSlotDist > 0)
        {
            string tipKey = VItemManager.Instance.GetVitemConsumeTip(Common.TConsumeFunction.BagExpand);
            tip = string.Format(
                GalsaTix.StringManagerParser.instance().GetStaticStringVal(tipKey),
                expandSlotDist,
                content);
        }

        return tip;
    }

    void OnDestroy()
    {
        if ( m_UIItem != null)
        {
            m_UIItem.Clear();
        }
        m_UIItem = null;
        m_DataList = null;
    }
}
