/*
 * Hosts the newcomer foundation's two sub-panels. Children lv1 and lv2 receive the join and reward
 * panel components, and Flush shows the join panel before purchase and the reward panel after it,
 * never both. The GENewComerFoundation handler is registered in Awake and removed in OnRemove, so
 * it stays active while the panel is closed, and every change re-runs Flush.
 */
using Common;
using T3GameClient;
using ZentaRix;
using UnityEngine;

class NewComerFoundationPanel : TempPanelBase
{
    private GameObject mObjJoinPanel;
    private GameObject mObjRewardPanel;

    void Awake()
    {
        // Both children start hidden; the first Flush in OnShow decides which one appears.
        mObjJoinPanel = ObjectCommon.GetChild(gameObject, "lv1");
        if (mObjJoinPanel != null)
        {
            mObjJoinPanel.SetActive(false);
            mObjJoinPanel.AddComponent(typeof(NewComerFoundationJoinPanel));
        }

        mObjRewardPanel = ObjectCommon.GetChild(gameObject, "lv2");
        if (mObjRewardPanel != null)
        {
            mObjRewardPanel.SetActive(false);
            mObjRewardPanel.AddComponent(typeof(NewComerFoundationRewardlPanel));
        }

        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GENewComerFoundation, OnNewComerFoundationChange);

    }

    public override void OnRemove()
    {
        mObjJoinPanel = null;
        mObjRewardPanel = null;
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GENewComerFoundation, OnNewComerFoundationChange);
    }

    public override void OnShow(object showParam = null)
    {
        Flush();
    }

    public override void OnClose()
    {

    }

    private void Flush()
    {
        bool purchased = Singleton<NewComerFoundationManager>.GetInstance().IsPurchased();
        if (mObjJoinPanel != null)
        {
            mObjJoinPanel.SetActive(!purchased);
        }
        if (mObjRewardPanel != null)
        {
            mObjRewardPanel.SetActive(purchased);
        }
    }

    private void OnNewComerFoundationChange(ClientEvent evt)
    {
        Flush();
    }
}
