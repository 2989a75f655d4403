using System.Collections.Generic;
using T3GameClient;
using UnityEngine;

/// <summary>
/// The recharge window (recharge_panel, opened by ChargeManager.Go2Charge): one ChargeItem a
/// recharge offer of ChargeManager; an offer's button buys it through the platform's payment.
/// </summary>
class UIChargePanel : GameUIPanelBase
{
    private UIButton mQuitButton;
    private UIListView mChargeList;

    private void Awake()
    {
        mQuitButton = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (mQuitButton != null)
        {
            EventDelegate.Add(mQuitButton.onClick, OnButtonQuitClicked);
        }
        mChargeList = ObjectCommon.GetChildUIListView(gameObject, "Anchor/Window/ListView");
    }

    /// <summary>
    /// The list is refilled from the offers on every show, so offers renamed by the platform in the
    /// meantime show their new names.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        if (mChargeList == null)
        {
            return;
        }
        mChargeList.Clear();
        List<ChargeInfo> charges = Singleton<ChargeManager>.GetInstance().GetChargeInfoList();
        if (charges != null)
        {
            mChargeList.AddItem<ChargeItem>(charges.Count);
        }
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
        mQuitButton = null;
        mChargeList = null;
    }

    private void OnButtonQuitClicked()
    {
        if (GameUIManager.instance.IsPanelVisible("recharge_panel"))
        {
            GameUIManager.instance.CloseWindowToRollback("recharge_panel");
        }
    }
}
