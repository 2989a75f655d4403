/// <summary>
/// Shows one entry of the current mount's lottery rune list in a list row. Awake makes sure the row
/// has a UIGameItemEx2 and finds its "effect" child. OnInitItem looks up the mount in
/// MountManager's current slot and fills the row at mIndex, starting the effect when that entry is
/// non-null.
/// </summary>
internal class DrawRuneItem : UIListItem
{
    UIDynamicEffect m_Effect;

    private UIGameItemEx2 m_UIItem;
    private T3GameClient.MountUnit m_CurMountUnit;

    void Awake()
    {
        m_UIItem = gameObject.GetComponent<UIGameItemEx2>();
        if (m_UIItem == null)
            m_UIItem = gameObject.AddComponent<UIGameItemEx2>();

        m_Effect = ObjectCommon.GetChildComponent<UIDynamicEffect>(gameObject, "effect");
    }

    public override void OnInitItem()
    {
        if (m_UIItem == null)
            return;

        m_CurMountUnit = T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance()
            .GetMountUnitBySlotID(T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().m_CurMountSlotId);

        if (m_CurMountUnit == null)
            return;


        m_UIItem.Clear();
        System.Collections.Generic.List<BellaZo.ItemSheet> tList = m_CurMountUnit.m_LotteryRuneList;
        // When the list is null or too short the row stays cleared. With 3 entries, rows at mIndex
        // 3 and above only get SetLock(false) and show no sheet.
        if (tList == null || mIndex >= tList.Count)
        {
            m_UIItem.SetLock(false);
            return;
        }

        m_UIItem.SetSheet(tList[mIndex], false);

        if (m_Effect != null && tList[mIndex] != null)
        {
            m_Effect.gameObject.SetActive(true);
            m_Effect.OnPlay(-1);
        }
    }

    void OnDestroy()
    {
        if (m_UIItem != null)
        {
            m_UIItem.Clear();
        }

        m_UIItem = null;
    }
}
