/// <summary>
/// Singleton that holds the rune selection state shared by the rune UI cells: the selected bag
/// cell, the equipped slot chosen for a tip, the empty slot that can take a rune, and the rune
/// picked for leveling. m_OwenRuneList is the sorted owned-rune list taken from MountManager in the
/// constructor and again in SortRuneList. InlayRuneItem reads this list to fill bag cells, and
/// SwallowRuneList filters it for the inlay picker. SetSelectGameSlot records a pick from the bag
/// or from an equipped slot, and GetSelectRuneUnit resolves that pick into a RuneUnit.
/// </summary>
public class RuneManager : T3GameClient.Singleton<RuneManager>
{
    public int m_SelectIndex = 0;
    public int m_SelectRuneSlotIndex = -1;
    /// <summary>
    /// Written by RuneSlotItem.FillGem for each enabled empty socket it fills, so after a refresh
    /// it holds the last such socket.
    /// </summary>
    public int m_CanEquipRuneSlotIndex = 0;
    public System.Collections.Generic.List<INVENTORY.TInvLocation> m_OwenRuneList = new System.Collections.Generic.List<INVENTORY.TInvLocation>();
    /// <summary>
    /// A value of -1 means the selection is the bag rune held in m_SelectLvPackRune. Any other
    /// value is a slot index that is looked up in the current mount's m_RuneList.
    /// </summary>
    public int m_SelectLvRuneSlotIndex = -1;
    private T3GameClient.RuneUnit m_SelectLvPackRune;

    public RuneManager()
    {
        if (m_OwenRuneList != null)
            m_OwenRuneList.Clear();

        // The cleared initial list is replaced by the reference that GetSortedList returns.
        m_OwenRuneList = T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().GetSortedList();
    }

    public T3GameClient.RuneUnit GetSelectRuneUnit()
    {
        // This can return null if no bag rune has been picked yet.
        if (m_SelectLvRuneSlotIndex == -1)
            return m_SelectLvPackRune;

        T3GameClient.MountUnit tmu = T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().GetMountUnitBySlotID(T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().m_CurMountSlotId);
        if (tmu == null || null == tmu.m_RuneList)
            return null;

        T3GameClient.RuneUnit retUnit = null;

        // Linear search that skips null entries. The first unit whose m_SlotIndex matches is
        // tagged enRuneEquip before it is returned. If no unit matches, or there is no mount or
        // rune list, the result is null.
        for (int i = 0; i < tmu.m_RuneList.Count; i++)
        {
            retUnit = tmu.m_RuneList[i];
            if (retUnit == null)
                continue;

            if (retUnit.m_SlotIndex == m_SelectLvRuneSlotIndex)
            {
                retUnit.m_BagType = INVENTORY.TInventory.enRuneEquip;
                return retUnit;
            }

        }

        return null;
    }

    public void SetSelectGameSlot(GameItemSlot itemSlot, int runeIndex, INVENTORY.TInventory runeType)
    {
        switch (runeType)
        {
            case INVENTORY.TInventory.enRune:
                // A null slot returns early and leaves the previous selection as it was.
                if (itemSlot == null)
                    return;

                // One RuneUnit is created the first time and then reused; each later bag pick
                // overwrites its fields.
                if (m_SelectLvPackRune == null)
                    m_SelectLvPackRune = new T3GameClient.RuneUnit();

                m_SelectLvPackRune.m_BagType = INVENTORY.TInventory.enRune;
                m_SelectLvPackRune.m_RuneExp = itemSlot.GetRuneExp();
                m_SelectLvPackRune.m_Sheet = itemSlot.GetSheet();
                m_SelectLvPackRune.m_SlotIndex = itemSlot.GetSlot();
                m_SelectLvRuneSlotIndex = -1;
                break;
            case INVENTORY.TInventory.enRuneEquip:
                // Only the equipped path sets a slot index; picking a bag rune resets it to -1,
                // so GetSelectRuneUnit returns the bag pick.
                m_SelectLvRuneSlotIndex = runeIndex;
                // Only the equipped path sets a slot index. Picking a bag rune resets it to -1, so
                // GetSelectRuneUnit then returns the bag pick.
                break;
            default:
                break;

        }
    }

    public int GetMountLevel()
    {
        T3GameClient.MountUnit mount = T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().GetMountUnitBySlotID(T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().m_CurMountSlotId);
        if (mount == null)
            return 0;

        return mount.m_level;
    }

    /// <summary>
    /// 挑选符文列表,首先符文未装备，其次有可吞噬的属性
    /// </summary>
    public System.Collections.Generic.List<INVENTORY.TInvLocation> SwallowRuneList()
    {
        // Returns null only when the owned list is null. Otherwise it returns a new list that may
        // be empty.
        if (m_OwenRuneList == null)
            return null;

        System.Collections.Generic.List<INVENTORY.TInvLocation> swallowRuneList = new System.Collections.Generic.List<INVENTORY.TInvLocation>();

        for (int i = 0; i < m_OwenRuneList.Count; i++)
        {
            BellaZo.ItemSheet itemsheet = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemSheet(m_OwenRuneList[i]);
            // Keeps only locations whose sheet has at least one rune property, in the order of
            // m_OwenRuneList. A location with no sheet or an empty property array is left out.
            if (itemsheet == null || itemsheet.GetRunePropertys() == null || itemsheet.GetRunePropertys().Length == 0)
                continue;

            swallowRuneList.Add(m_OwenRuneList[i]);
        }

        return swallowRuneList;
    }

    public void SortRuneList()
    {
        m_OwenRuneList = T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().GetSortedList();
    }
}
