/*
 * Shared holder for the monthly sign-in rows read by SignInItem and the index of the last clicked
 * cell.
 */
using UnityEngine;
using System.Collections.Generic;
//ListView数据管理类
public class SignInItemListViewDataManager : T3GameClient.Singleton<SignInItemListViewDataManager>
{
    //----
    //===============
    public int mIndex;
    public List<ZentaRix.PBMonthsignReward> m_ListViewDataList = new List<ZentaRix.PBMonthsignReward>();
}
