using System.Collections.Generic;
using T3GameClient;

/// <summary>
/// Shared state between the friend panel and its energy rows: the panel writes the friends of the
/// energy page (FriendManager.GetFriendEnergyList) and each row reads the entry at its index.
/// </summary>
public class FriendEnergyListViewDataManager : Singleton<FriendEnergyListViewDataManager>
{
    public List<FriendDate> m_ListViewDataList = new List<FriendDate>();
}
