/*
 * Runs a test panel that sends prepared or typed test orders as messages on the universe chat
 * channel and keeps a running log of what was sent. TestOrderPanel shows either the common or the
 * server order list from TestOrderManager, picked by two tabs. The chosen list type sits in the
 * static m_OrderType, so each OrderItem row reads the same list to fill itself. Clicking a row
 * raises a GETestOrder event, and the panel handles it by copying that order's value into the
 * input field. OnShow rebuilds the list, refreshes the balance display and subscribes to events;
 * OnClose unsubscribes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using T3GameClient;
using Common;
using ZentaRix;

class TestOrderPanel : GameUIPanelBase
{
    /// <summary>
    /// Static so that OrderItem.OnInitItem can read it without a panel reference. It also outlives
    /// the panel, so reopening the panel shows the last chosen tab.
    /// </summary>
    public static OrderType m_OrderType = OrderType.OT_Common;

    /// <summary>
    /// Log of every sent order, one per line, shown in m_Content. The clear button sets it to null,
    /// and the loop and send handlers create it again on demand.
    /// </summary>
    private StringBuilder m_OrderDesc = new StringBuilder();

    private ExUITab m_CommonTab = null;
    private ExUITab m_ServerTab = null;
    private UIInput m_InputOrder = null;
    private UIInput m_InputNum = null;
    private ExUIRichLabel m_Content = null;
    private UIListView m_ListView = null;
    private CUserBalancePanel m_UserBalancePanel = null;

    /// <summary>
    /// The order from the last GETestOrder event. PlushOrderList uses it to select that row again
    /// after a rebuild.
    /// </summary>
    private TestOrder m_CurTestOrder = null;
    /// <summary>
    /// How many times the send button repeats the typed order. OnChangeInputNum only ever stores a
    /// count of 1 or more.
    /// </summary>
    private int m_SendNum = 1;
    /// <summary>
    /// Looks up child widgets by fixed paths and wires their handlers. A widget that is not found
    /// is skipped, and every later use checks for null.
    /// </summary>
    void Awake()
    {
        UIButton btn = null;

        GameObject com0 = ObjectCommon.GetChild(this.gameObject, "Anchor" + "/" + "Window", false);
        if (null != com0)
        {
            btn = ObjectCommon.GetChildUIButton(com0, "Btn0");
            if (null != btn)
            {
                EventDelegate.Set(btn.onClick, OnClickLoopBtn);
            }

            btn = ObjectCommon.GetChildUIButton(com0, "Btn1");
            if (null != btn)
            {
                EventDelegate.Set(btn.onClick, OnClickClearBtn);
            }

            btn = ObjectCommon.GetChildUIButton(com0, "Btn2");
            if (null != btn)
            {
                EventDelegate.Set(btn.onClick, OnClickSendBtn);
            }

            btn = ObjectCommon.GetChildUIButton(com0, "Btn3");
            if (null != btn)
            {
                EventDelegate.Set(btn.onClick, OnClickRepeatBtn);
            }

            m_InputOrder = ObjectCommon.GetChildUIInput(com0, "Input");
            
            m_InputNum = ObjectCommon.GetChildUIInput(com0, "Input1");
            if (null != m_InputNum)
            {
                EventDelegate.Set(m_InputNum.onChange, OnChangeInputNum);
            }

            m_Content = ObjectCommon.GetChildExUIRichLabel(com0, "content");
        }
       
        m_ListView = ObjectCommon.GetChildUIListView(this.gameObject, "Anchor" + "/" + "listview" + "/" + "ListView");

        m_CommonTab = ObjectCommon.GetChildExUITab(this.gameObject, "rAnchor" + "/" + "Tab0");
        if (null != m_CommonTab)
        {
            m_CommonTab.OnClickHandler = OnClickCommonTab;
        }

        m_ServerTab = ObjectCommon.GetChildExUITab(this.gameObject, "rAnchor" + "/" + "Tab1");
        if (null != m_ServerTab)
        {
            m_ServerTab.OnClickHandler = OnClickServerTab;
        }

        GameObject user = ObjectCommon.GetChild(this.gameObject, "trAnchor", false);
        if (null != user)
        {
            // The balance display is added as a component if the object lacks one, so PlushMoney
            // has something to refresh.
            m_UserBalancePanel = user.GetComponent<CUserBalancePanel>();
            if (null == m_UserBalancePanel)
            {
                m_UserBalancePanel = user.AddComponent<CUserBalancePanel>();
            }
        }

        btn = ObjectCommon.GetChildUIButton(this.gameObject, "trAnchor" + "/" + "Btn0");
        if (null != btn)
        {
            EventDelegate.Set(btn.onClick, OnClickCloseBtn);
        }
    }

    public override void OnShow(object showParam = null)
    {
        PlushOrderList(m_OrderType);
        PlushMoney();

        // Subscribing last means money and order events only reach the panel once the list and
        // balance are already drawn.
        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        m_CommonTab = null;
        m_ServerTab = null;
        m_InputOrder = null;
        m_InputNum = null;
        m_Content = null;
        m_ListView = null;
        m_OrderDesc = null;
        m_UserBalancePanel = null;
    }

    public override void GetRollbackdata(ref object data)
    {
    }

    #region Event
    private bool mEveListen = false;
    /// <summary>
    /// The mEveListen guard keeps repeated OnShow or OnClose calls from adding handlers twice or
    /// removing handlers that were never added.
    /// </summary>
    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
            return;

        if (bListen)
        {
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GETestOrder, OnClickOrderItem);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);

            mEveListen = true;
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GETestOrder, OnClickOrderItem);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);

            mEveListen = false;
        } 
    }
    #endregion

    #region Interface

    void PlushMoney()
    {
        if (null != m_UserBalancePanel)
        {
            m_UserBalancePanel.RefreshBalanceInfo();
        }
    }

    /// <summary>
    /// Rows are created only as a count; each OrderItem then fetches its own TestOrder by index
    /// from the list that m_OrderType selects. If the chosen data or list is null or empty, the
    /// method returns before Clear, so the rows already shown stay as they were.
    /// </summary>
    void PlushOrderList(OrderType type)
    {
        if (null == m_ListView)
            return;

        List<TestOrder> mTestOrderList = null;
        if (type == OrderType.OT_Common)
        {
            TestOrderData dataTemp = TestOrderManager.GetInstance().m_CommonOrderData;
            if (null == dataTemp)
                return;

            mTestOrderList = TestOrderManager.GetInstance().m_CommonOrderData.m_TestOrderList;
        }
        else if (type == OrderType.OT_Server)
        {
            TestOrderData dataTemp = TestOrderManager.GetInstance().m_ServerOrderData;
            if (null == dataTemp)
                return;

            mTestOrderList = TestOrderManager.GetInstance().m_ServerOrderData.m_TestOrderList;
        }

        if (null == mTestOrderList || mTestOrderList.Count == 0)
            return;

        m_ListView.Clear();
        m_ListView.AddItem<OrderItem>(mTestOrderList.Count, false); 
        if (null != m_CurTestOrder)
        {
            // The row kept selected is the one whose name and value both match m_CurTestOrder. The
            // loop does not stop at a match, so with duplicates the last match wins. With no
            // match, no selection is set.
            for (int i = 0; i < mTestOrderList.Count; i++)
            {
                if (null == mTestOrderList[i])
                    continue;

                if (mTestOrderList[i].name == m_CurTestOrder.name && mTestOrderList[i].value == m_CurTestOrder.value)
                {
                    m_ListView.SetSelectByIndex(i);
                }
            }
        }
        else
        {
            // With no remembered order, the first row is selected.
            m_ListView.SetSelectByIndex(0);
        }
    }

    void OnClickCommonTab(ExUIWidget sender)
    {
        m_OrderType = OrderType.OT_Common;
        PlushOrderList(m_OrderType);
    }

    void OnClickServerTab(ExUIWidget sender)
    {
        m_OrderType = OrderType.OT_Server;
        PlushOrderList(m_OrderType);
    }

    /// <summary>
    /// Sends every non-null order of the current list in list order, one chat message each, and
    /// adds each value to the log. With three orders, three messages go out and the log gains three
    /// lines.
    /// </summary>
    void OnClickLoopBtn()
    {
        if (null == m_OrderDesc)
        {
            m_OrderDesc = new StringBuilder();
        }

        List<TestOrder> mTestOrderList = null;
        if (m_OrderType == OrderType.OT_Common)
        {
            TestOrderData dataTemp = TestOrderManager.GetInstance().m_CommonOrderData;
            if (null == dataTemp)
                return;

            mTestOrderList = TestOrderManager.GetInstance().m_CommonOrderData.m_TestOrderList;
        }
        else if (m_OrderType == OrderType.OT_Server)
        {
            TestOrderData dataTemp = TestOrderManager.GetInstance().m_ServerOrderData;
            if (null == dataTemp)
                return;

            mTestOrderList = TestOrderManager.GetInstance().m_ServerOrderData.m_TestOrderList;
        }

        if (null == mTestOrderList || mTestOrderList.Count == 0)
            return;

        for (int i = 0; i < mTestOrderList.Count; i++)
        {
            if (null == mTestOrderList[i])
                continue;

            m_OrderDesc.Append(mTestOrderList[i].value);
            m_OrderDesc.Append("\n");

            ChatManager.GetInstance().SendChannelChat(TChatChannel.universe, mTestOrderList[i].value, true);
        }

        if (null != m_Content)
        {
            m_Content.text = m_OrderDesc.ToString();
        }
    }

    /// <summary>
    /// Resets the repeat field to "1" and drops the log. The next send or loop starts a fresh log.
    /// </summary>
    void OnClickClearBtn()
    {
        if (null != m_Content)
        {
            m_Content.text = string.Empty;
        }

        if (null != m_InputNum)
        {
            m_InputNum.value = "1";
            m_SendNum = 1;
        }

        m_OrderDesc = null;
    }

    /// <summary>
    /// Sends the typed text m_SendNum times and logs every send. For example, with m_SendNum = 3
    /// and the text "abc", three identical chat messages go out and three "abc" lines are added to
    /// the log.
    /// </summary>
    void OnClickSendBtn()
    {
        if (null == m_InputOrder)
            return;

        if (null == m_OrderDesc)
        {
            m_OrderDesc = new StringBuilder();
        }

        if (m_SendNum > 1)
        {
            for (int i = 0; i < m_SendNum; i++)
            {
                m_OrderDesc.Append(m_InputOrder.value);
                m_OrderDesc.Append("\n");

                ChatManager.GetInstance().SendChannelChat(TChatChannel.universe, m_InputOrder.value, true);
            }
        }
        else
        {
            m_OrderDesc.Append(m_InputOrder.value);
            m_OrderDesc.Append("\n");

            ChatManager.GetInstance().SendChannelChat(TChatChannel.universe, m_InputOrder.value, true);
        }
            
        if (null != m_Content)
        {
            m_Content.text = m_OrderDesc.ToString();
        }
    }

    /// <summary>
    /// Calls Init on TestOrderManager again and rebuilds the current list with whatever data it now
    /// holds.
    /// </summary>
    void OnClickRepeatBtn()
    {
        TestOrderManager.GetInstance().Init();
        PlushOrderList(m_OrderType);
    }

    /// <summary>
    /// UIInput.current is the input that fired onChange. Text that is not a number, or is zero or
    /// negative, such as "abc" or "0", is replaced with "1". Valid text such as "5" becomes the new
    /// repeat count.
    /// </summary>
    void OnChangeInputNum()
    {
        int count = 0;
        bool parsed = int.TryParse(UIInput.current.value, out count);
        if (!parsed || count <= 0)
        {
            UIInput.current.value = "1";
            count = 1;
            return;
        }

        if (null != m_InputNum)
        {
            m_InputNum.value = UIInput.current.value;
        }

        m_SendNum = count;
    }

    void OnClickCloseBtn()
    {
    }

    /// <summary>
    /// Parameter 0 is the TestOrder that OrderItem.OnClickOrderTab added. A null order still
    /// overwrites m_CurTestOrder but leaves the input field unchanged.
    /// </summary>
    void OnClickOrderItem(ClientEvent eve)
    {
        if (null == eve || eve.GetParametersCout() < 1)
            return;

        TestOrder sheet = null;
        eve.GetParameter<TestOrder>(ref sheet, 0);
        m_CurTestOrder = sheet;

        if (null != m_CurTestOrder && null != m_InputOrder)
        {
            m_InputOrder.value = m_CurTestOrder.value;
        }
    }

    void RefreshMoneyInfo(ClientEvent eve)
    {
        PlushMoney();
    }
    #endregion
}

/// <summary>
/// A row in the order list. It fills itself from TestOrderManager by its index and reports clicks
/// through the GETestOrder event.
/// </summary>
class OrderItem : UIListItem
{
    private UILabel m_Name = null;
    private UISprite m_Select = null;
    private ExUITab m_OrderTab;
    private TestOrder data = null;

    void Awake()
    {
        // The label that shows the order name is the child named "empty". The "select" sprite is
        // toggled by SetSelect.
        m_Name = ObjectCommon.GetChildUILabel(this.gameObject, "empty");
        m_Select = ObjectCommon.GetChildUISprite(this.gameObject, "select");

        m_OrderTab = this.gameObject.GetComponent<ExUITab>();
        if (null != m_OrderTab)
        {
            m_OrderTab.OnClickHandler = OnClickOrderTab;
        }
    }

    void OnDestroy()
    {
        m_Name = null;
        m_Select = null;
        m_OrderTab = null;
    }

    override public void OnInitItem()
    {
        // Reads the panel's static list type, so the rows always index the same list the panel
        // counted when it created them.
        OrderType type = TestOrderPanel.m_OrderType;

        List<TestOrder> mTestOrderList = null;
        if (type == OrderType.OT_Common)
        {
            if (null == TestOrderManager.GetInstance().m_CommonOrderData)
                return;

            mTestOrderList = TestOrderManager.GetInstance().m_CommonOrderData.m_TestOrderList;
        }
        else if (type == OrderType.OT_Server)
        {
            if (null == TestOrderManager.GetInstance().m_ServerOrderData)
                return;

            mTestOrderList = TestOrderManager.GetInstance().m_ServerOrderData.m_TestOrderList;
        }

        if (null == mTestOrderList || mTestOrderList.Count == 0)
            return;

        if (mIndex > -1 && mIndex < mTestOrderList.Count)
        {
            data = mTestOrderList[mIndex];

            if (null == data)
                return;

            // An order with no name is shown by its row index instead. For example, the row at
            // index 4 reads "4".
            if (string.IsNullOrEmpty(data.name))
            {
                if (null != m_Name)
                    m_Name.text = mIndex.ToString();
            }
            else
            {
                if (null != m_Name)
                    m_Name.text = data.name;
            }

            // The row that is already selected runs the same path as a click, so the panel
            // receives the GETestOrder event and fills its input with this row's value.
            if (mIndex == mSelectIndex)
            {
                SetSelect(true);
                if (null != m_OrderTab)
                {
                    OnClickOrderTab(m_OrderTab);
                }
            }
            else
            {
                SetSelect(false);
            }
        }
    }

    override public void SetSelect(bool state)
    {
        if (null != m_Select)
            m_Select.gameObject.SetActive(state);
    }

    /// <summary>
    /// Marks this row as selected in its list view, then queues a GETestOrder event carrying this
    /// row's TestOrder for the panel's OnClickOrderItem.
    /// </summary>
    private void OnClickOrderTab(ExUIWidget sender)
    {
        listView.SetSelectByIndex(mIndex);

        ClientEvent eve = ClientEventManager.GetInstance().AddEvent(GameEventID.GETestOrder);
        if (null != eve)
        {
            eve.AddParameter(data);
        }
    }
}
