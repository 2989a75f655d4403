/*
 * Switches between the join subpanel on child "lv0" and the reward subpanel on child "lv1". Awake
 * attaches their panel components and hides both. On OnShow and on each GETreasureBowlChange
 * event, the manager is asked for a bowl in the HasPurchased state. If one exists, only the reward
 * subpanel shows; otherwise only the join subpanel shows.
 */
using UnityEngine;
using BellaZo;
using T3GameClient;
using Common;

class TreasureBowlPanel : TempPanelBase
{
    GameObject mObjJoinPanel;
    GameObject mObjRewardPanel;
    public TreasureBowlPanel() { }

    void Awake()
    {
        if (gameObject == null)
            return;
        mObjJoinPanel = ObjectCommon.GetChild(gameObject, "lv0", false);
        if (mObjJoinPanel != null)
        {
            mObjJoinPanel.SetActive(false);
            // The subpanel is hidden before its component is added, so it stays hidden until Flush
            // picks it.
            mObjJoinPanel.AddComponent(typeof(TBowlJoinPanel));
        }
        mObjRewardPanel = ObjectCommon.GetChild(gameObject, "lv1", false);
        if (mObjRewardPanel != null)
        {
            mObjRewardPanel.SetActive(false);
            mObjRewardPanel.AddComponent(typeof(TBowlRewardlPanel));
        }

        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GETreasureBowlChange, OnTreasureBowlChange);
    }

    public override void OnRemove()
    {
        mObjJoinPanel = null;
        mObjRewardPanel = null;


        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GETreasureBowlChange, OnTreasureBowlChange);
    }
    


    public override void OnShow(object showParam = null)
    {
        Flush();
    }

    public override void OnClose()
    { }

    void Flush()
    {
        bool hasJoin = false;
        // Any bowl found in the HasPurchased state counts as joined.
        if (Singleton<TreasureBowlManager>.GetInstance().GetPurchasedBowlByState(Common.TTBowlPurchaseState.TTBowl_HasPurchased) != null)
            hasJoin = true;
        mObjJoinPanel.SetActive(!hasJoin);
        mObjRewardPanel.SetActive(hasJoin);
    }

    void OnTreasureBowlChange(ClientEvent evt)
    {
        Flush();
    }
}
