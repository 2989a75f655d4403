/*
 * Singleton that holds the bag item list shown by the grid cells and the index of the cell last
 * clicked. SetItemList replaces that list with a sorted, filtered view of the bag for the chosen
 * tab, and cells read it by index when they refresh. ClearPackageRedIcon clears the new-item flag
 * on each occupied bag slot.
 */
using System.Collections.Generic;

using INVENTORY;
using Common;
using T3GameClient;


public class PackageManager : T3GameClient.Singleton<PackageManager>  {

	/// <summary>
	/// Written by the grid cells when clicked, so it holds a cell index, which can be past the end
	/// of the item list.
	/// </summary>
	public int m_SelectIndex = 0;
    /// <summary>
    /// Always replaced, never edited in place. Holders of an earlier reference keep seeing the old
    /// tab until they read it again.
    /// </summary>
    public List<TInvLocation> m_IvnLocationList = new List<TInvLocation>();

    /// <summary>
    /// The list starts with the whole bag, sorted, as the first tab shown.
    /// </summary>
    public PackageManager()
    {
        m_IvnLocationList.Clear();
        m_IvnLocationList = PlayerInvManager.Instance.GetSortedList(TItemAssemble.enBag);
    }

    public void SetItemList( TBagTabType type )
    {
        // Any tab value not handled below leaves the previous list in place.
        switch ( type )
        {
            case TBagTabType.EBT_All:
                {
                    m_IvnLocationList = PlayerInvManager.Instance.GetSortedList(TItemAssemble.enBag);
                }
                break;

            case TBagTabType.EBT_Equip:
                {
                    PlayerInvManager.CItemFilterParam itemFilter = PlayerInvManager.Instance.GetFormulaFilterParam(TItemSelectType.Equip);
                    m_IvnLocationList = PlayerInvManager.Instance.GetSortedList(itemFilter, TItemAssemble.enBag);
                }
                break;

            case TBagTabType.EBT_Pet:
                {
                    PlayerInvManager.CItemFilterParam itemFilter = PlayerInvManager.Instance.GetFormulaFilterParam(TItemSelectType.Pet);
                    m_IvnLocationList = PlayerInvManager.Instance.GetSortedList(itemFilter, TItemAssemble.enBag);
                }
                break;

            case TBagTabType.EBT_Gem:
                {
                    PlayerInvManager.CItemFilterParam itemFilter = PlayerInvManager.Instance.GetFormulaFilterParam(TItemSelectType.BagGem);
                    m_IvnLocationList = PlayerInvManager.Instance.GetSortedList(itemFilter, TItemAssemble.enBag);
                }
                break;

            case TBagTabType.EBT_Gift:
                {
                    PlayerInvManager.CItemFilterParam itemFilter = PlayerInvManager.Instance.GetFormulaFilterParam(TItemSelectType.Gift);
                    m_IvnLocationList = PlayerInvManager.Instance.GetSortedList(itemFilter, TItemAssemble.enBag);
                }
                break;

            case TBagTabType.EBT_Material:
                {
                    PlayerInvManager.CItemFilterParam itemFilter = PlayerInvManager.Instance.GetFormulaFilterParam(TItemSelectType.BagMaterial);
                    m_IvnLocationList = PlayerInvManager.Instance.GetSortedList(itemFilter, TItemAssemble.enBag);
                }
                break;

			case TBagTabType.EBT_New:
				{
                    if(null == m_IvnLocationList )
                    {
                        m_IvnLocationList = new List<TInvLocation>();
                    }

					// The list becomes the same object as PlayerInvManager's list of newly added
					// items, so changes made there show up here without another call.
					m_IvnLocationList = PlayerInvManager.Instance.mAddNewIvnList;
				}
				break;

            case TBagTabType.EBT_Others:
                {
                    // Builds the "others" tab: items of the four types listed below, plus
                    // everything that passes the equipment filter. The combined list then goes to
                    // the bag sort overload. If no type-list filter is returned, the previous list
                    // is kept.
                    PlayerInvManager.CItemFilterParam itemFilterType = PlayerInvManager.Instance.GetFilterParam(TItemFilterType.enTypeList);
                    if (null != itemFilterType)
                    {
                        List<TItemType> SelectTypeList = new List<TItemType>();
                        SelectTypeList.Add(TItemType.Designer);
                        SelectTypeList.Add(TItemType.Material);
                        SelectTypeList.Add(TItemType.Gem);
                        SelectTypeList.Add(TItemType.PetContainer);
                        // This sets the type list on the filter object returned above, not on a
                        // new copy made here.
                        itemFilterType.SetParam(TItemFilterType.enTypeList, SelectTypeList);

                        List<TInvLocation> othersList = PlayerInvManager.Instance.GetSortedList(itemFilterType, TItemAssemble.enBag);

                        PlayerInvManager.CItemFilterParam itemFilterEquip = PlayerInvManager.Instance.GetFormulaFilterParam(TItemSelectType.Equip);
                        // When the type filter finds nothing, the equipment results alone make up
                        // the list.
                        if (null == othersList)
                        {
                            othersList = PlayerInvManager.Instance.GetSortedList(itemFilterEquip, TItemAssemble.enBag);
                        }
                        else
                        {
                            othersList.AddRange(PlayerInvManager.Instance.GetSortedList(itemFilterEquip, TItemAssemble.enBag));
                        }

                        m_IvnLocationList = PlayerInvManager.Instance.GetSortedList(TItemAssemble.enBag, othersList);
                    }
                }
                break;

            default:
                break;
        }
    }

    public void ClearPackageRedIcon()
    {
        InvBase inventory = PlayerInvManager.Instance.GetInventory(TInventory.enBag);
        if (inventory == null)
        {
            return;
        }

        GameItemSlot slot = null;
        int slotCount = inventory.GetSlotCount();
        // Walks the bag by slot index up to its capacity, skipping missing or empty slots, so only
        // occupied slots have their new-item flag cleared.
        for (int index = 0; index < slotCount; index++)
        {
            slot = inventory.GetItemSlot(index);
            if (slot == null || slot.Empty())
            {
                continue;
            }
            slot.SetNewItem(false);
        }
    }
}
