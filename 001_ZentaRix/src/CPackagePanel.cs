using Common;
using T3GameClient;
using UnityEngine;

/// <summary>
/// The bag window (package_panel, opened from the main screen's bag button): a grid of
/// PabkageItem cells over PackageManager's list, one a slot up to the bag's most slots, the ones
/// past the open slots locked. A cell opens its item's tip, or offers to buy the slots up to it.
/// </summary>
class CPackagePanel : GameUIPanelBase
{
    private UIButton mQuitButton;
    private UIListView mBagList;
    private bool mEveListen = false;

    private void Awake()
    {
        mQuitButton = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (mQuitButton != null)
        {
            EventDelegate.Add(mQuitButton.onClick, OnButtonQuitClicked);
        }
        mBagList = ObjectCommon.GetChildUIListView(gameObject, "Anchor/Window/ListView");
    }

    public override void OnShow(object showParam = null)
    {
        FlushBag();
        SetEventListen(true);
    }

    /// <summary>
    /// The new-item marks are cleared once the bag has been seen.
    /// </summary>
    public override void OnClose()
    {
        SetEventListen(false);
        PackageManager.Instance.ClearPackageRedIcon();
    }

    public override void OnRemove()
    {
        SetEventListen(false);
        mQuitButton = null;
        mBagList = null;
    }

    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.enGEInvInfo, OnBagChanged);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.enGEItemAdd, OnBagChanged);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.enGEItemRemove, OnBagChanged);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEFlushBagPage, OnBagChanged);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEPackageNewChange, OnBagChanged);
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.enGEInvInfo, OnBagChanged);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.enGEItemAdd, OnBagChanged);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.enGEItemRemove, OnBagChanged);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEFlushBagPage, OnBagChanged);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEPackageNewChange, OnBagChanged);
        }
        mEveListen = bListen;
    }

    private void OnBagChanged(ClientEvent eve)
    {
        FlushBag();
    }

    /// <summary>
    /// Rebuilds the grid from the whole bag: the items in PackageManager's order, then the empty
    /// open slots, then the locked ones.
    /// </summary>
    private void FlushBag()
    {
        if (mBagList == null)
        {
            return;
        }
        mBagList.Clear();
        PackageManager.Instance.SetItemList(TBagTabType.EBT_All);
        InvBase inventory = PlayerInvManager.Instance.GetInventory(INVENTORY.TInventory.enBag);
        if (inventory == null)
        {
            return;
        }
        mBagList.AddItem<PabkageItem>(inventory.GetSlotMaxCount());
    }

    private void OnButtonQuitClicked()
    {
        if (GameUIManager.instance.IsPanelVisible("package_panel"))
        {
            GameUIManager.instance.CloseWindowToRollback("package_panel");
        }
    }
}
