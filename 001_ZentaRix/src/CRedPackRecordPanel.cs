/*
 * Lists red-pack exchange records and shows a localized description beneath them. Awake finds the
 * close button, the list view under "list0/ListView" and the rich label "rl". Each OnShow rebuilds
 * the list through FlushUI, adding one RedRecordItem row per entry in
 * RedPackManager.m_ExchangeRecordList. Rows are created from the count alone, and what each row
 * displays is left to RedRecordItem.
 */
using UnityEngine;
using T3GameClient;
using ZentaRix;
using Common;

public class CRedPackRecordPanel : GameUIPanelBase
{
    private UIListView mRecordListView;
    private ExUIRichLabel mExchangeDesLabel;

    public CRedPackRecordPanel()
    {

    }

    void Awake()
    {
        GameObject window = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if (window == null)
        {
            return;
        }

        UIButton closeBtn = ObjectCommon.GetChildUIButton(window, "b_close");
        if (closeBtn != null)
        {
            EventDelegate.Set(closeBtn.onClick, this.OnClickCloseBtn);
        }

        GameObject uiGrid = ObjectCommon.GetChild(window, "list0/ListView");
        if (uiGrid != null)
        {
            mRecordListView = uiGrid.GetComponent<UIListView>();
        }

        mExchangeDesLabel = ObjectCommon.GetChildRichLabel(window, "rl");
    }

    public override void OnShow(object showParam = null)
    {
        FlushUI();
    }

    public override void OnRemove()
    {
        if (mRecordListView != null)
        {
            // Rows are cleared before the reference is dropped.
            mRecordListView.Clear();
        }
        mRecordListView = null;
    }

    public override void OnClose()
    {

    }

    void FlushUI()
    {
        if (mRecordListView == null)
        {
            return;
        }

        // Clearing first stops rows from an earlier show from adding up; if the record list is
        // null, the list stays empty.
        mRecordListView.Clear();
        if (mRecordListView != null&& Singleton<RedPackManager>.GetInstance().m_ExchangeRecordList!=null)
        {
            mRecordListView.AddItem<RedRecordItem>(Singleton<RedPackManager>.GetInstance().m_ExchangeRecordList.Count, false);
        }

        if(mExchangeDesLabel != null)
        {
            // The description is set even when the record list is null.
            mExchangeDesLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("RedPackRecordeDes");
        }
    }

    void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("redpack_record_panel");
    }
}
