/*
 * Shows the newcomer purchase window: a countdown label for how long buying stays open, a charge
 * button, and three item cards built on children named baibaoxia0 to baibaoxia2, each bound to the
 * catalogue entry at its index. The label is refreshed on show, whenever GENewComerFoundation
 * fires, and each time a countdown taken from a client setting runs out in Update. The event
 * handler is registered in Awake and must be removed in OnRemove.
 */
using System.Text;
using System;
using T3GameClient;
using UnityEngine;
using Common;

class NewComerFoundationJoinPanel : TempPanelBase {
    const int MAX_BOW_COUNT = 3;
    StringBuilderEx mStrBuilder = new StringBuilderEx(32);

    ExUIRichLabel mLabelPurchasePeriod = null;
    /// <summary>
    /// Seconds until Update calls FlushPanel again. FlushPanel resets it from the setting only
    /// after finding the label, so without the label it stays at or below zero and FlushPanel runs
    /// every frame.
    /// </summary>
    float mFlushShowTime = 0.0f;

    void Awake() {
        mLabelPurchasePeriod = ObjectCommon.GetChildRichLabel(gameObject, "rl1");
        if (mLabelPurchasePeriod != null) {
            mLabelPurchasePeriod.text = string.Empty;
        }
        var btnCharge = ObjectCommon.GetChildUIButton(gameObject, "b1");
        if (btnCharge != null) {
            EventDelegate.Set(btnCharge.onClick, OnChargeClick);
        }

        for (int i = 0; i < MAX_BOW_COUNT; ++i) {
            mStrBuilder.Length = 0;
            mStrBuilder.AppendFormat("baibaoxia{0}", i);

            UINewComerFoundationItem snitem = ObjectCommon.AddChildComponent<UINewComerFoundationItem>(gameObject, mStrBuilder.ToString());
            if (snitem != null) {
                snitem.SetActive(true);
                snitem.SetIndex(i);
            }
        }

        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GENewComerFoundation, OnNewComerFoundationChange);
    }

    public override void OnRemove() {
        mLabelPurchasePeriod = null;

        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GENewComerFoundation, OnNewComerFoundationChange);
    }

    public override void OnShow(object showParam = null) {
        FlushPanel();
    }

    public override void OnClose() {
    }

    private void FlushPanel() {
        if (mLabelPurchasePeriod == null) {
            return;
        }
        mFlushShowTime = xyjClient.Setting.NewComerFoundationFlushTime;
        DateTime endChargeTime = ClientTime.GetDataTime(Singleton<NewComerFoundationManager>.GetInstance().GetEndChargeSecondsFrom197011());
        DateTime nowTime = ClientTime.GetCurDataTime();
        // The end time is the activity start plus its buy window. For example, 1 day 3 hours 20
        // minutes left passes Days 1, Hours 3 and Minutes 20 to the format, and seconds are
        // dropped.
        TimeSpan timeDiff = endChargeTime - nowTime;
        if (timeDiff.TotalSeconds <= 0) {
            mLabelPurchasePeriod.text = string.Empty;
            return;
        }
        mLabelPurchasePeriod.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("LeftTime"), timeDiff.Days, timeDiff.Hours, timeDiff.Minutes);
    }

    void Update() {
        mFlushShowTime -= Time.deltaTime;

        if (mFlushShowTime <= 0.0f) {
            FlushPanel();
        }
    }

    void OnChargeClick() {
        if (Singleton<ChargeManager>.GetInstance() != null) {
            Singleton<ChargeManager>.GetInstance().Go2Charge();
        }
    }

    private void OnNewComerFoundationChange(ClientEvent evt) {
        FlushPanel();
    }
}
