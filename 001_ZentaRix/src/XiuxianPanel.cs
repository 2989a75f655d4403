/*
 * Runs a cultivation panel with two views: an overview of up to eight channels with a breakthrough
 * cost, and a per-channel page of acupoints with an upgrade cost and a cooldown. Awake binds
 * widgets by child path, and OnShow registers three client event handlers and sends an info
 * request. Each handler reads state from the XiuxianManager singleton and repaints.
 * FlushSignleChannel, FlushRightUI and FlushMeridianUI each derive channel progress from the open
 * point index and the channel's point count. Repainting costs sets the sufficiency flags that gate
 * both action buttons, and Update counts the cooldown down once per second.
 */
using System.Text;
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using GalsaTix;

class XiuxianPanel : GameUIPanelBase
{
    public XiuxianPanel()
    {

    }

    //最大通道数量
    private const int MAX_CHANNEL_NUM = 8;

    //每个通道最大的穴数量
    private const int MAX_POINTS_NUM = 12;

    //修仙等级
    private UILabel m_TitleLabel;

    //修真阶段
    private UILabel m_XiuZhenStageLabel;

    //属性提升
    private UILabel m_PropertyUpLabel;
    private UILabel m_PropertyUpTitleLabel;

    //总属性
    private UILabel m_TotalPropertyTitleLabel;

    private UIRichLabel m_TotalPropertyLabel;

    //爱兰海的进度
    private UILabel m_AireSeaLabel;

    //穴位cd
    private UILabel m_PointUpCDLabel;

    //总属性
    private ExUIRichLabel m_ChannelTotalProLabel;

    //总属性值
    private UILabel m_ChannelTotalProValueLabel;

    //穴位总属性
    private UILabel m_PointTotalProTitleLabel;

    private ExUIRichLabel m_PointTotalProValueLabel;

    //材料消耗
    private UILabel m_CostZhenQiLabel;
    private UILabel m_CostMoneyLabel;

    //穴位进度
    private UILabel m_PointUpProcessLabel;

    private ExUIRichLabel m_CurPointUpProLabel;

    private UISlider m_AireSeaSlider;
    private GameObject m_ChannelsPicGo;
    private GameObject m_ChannelsUpGo;

    private ExUIListViewTest m_XiuXianPageItem;
    private XiuXianPageItem[] mPoints;
    private ChannelNode[] m_ChannelNodes = new ChannelNode[MAX_CHANNEL_NUM];

    //生成的穴位
    private GameObject m_PointsPrefabObj;
    private GameObject m_PointsPrefabParentObj;

    /// <summary>
    /// One detail item per channel, indexed by channel. Entry 0, added in OnShow, wraps the
    /// template object it0 itself, and later entries wrap clones. The list index matches the
    /// channel index only while channels are added in ascending order.
    /// </summary>
    private List<XiuxianDetailBallItem> mXiuxianDetailItemList = new List<XiuxianDetailBallItem>();

    //虚构拉的通道数量
    private int KINDS_OF_XIUXIAN;
    private UICenterOnChildEx mUICenterOnChild;
    private ExUIGrid m_ExUiGrid;

    //单一通道显示的背景
    private UISprite m_SingleChannelIconBase;

    //单一通道显示修炼值
    private UISlider m_SingleChannelSlider;
    private UILabel m_SingleChannelNameLabel;

    private System.Text.StringBuilderEx m_StringBuilder = new System.Text.StringBuilderEx(32);

    //当前经络
    int m_CurPageIndex;

    //冷却时间快于此值时,只是应该变红
    private int m_ShowRedTime = 7200;
    private Color m_TimeNormalColor = new Color(18 / 255f, 142 / 255f, 32 / 255f);

    float lastClickXiuanLianTime;

    //是否监听事件
    private bool mEveListen;

    private UIGameItemEx2 m_CostItem;
    private UILabel m_CoinCostLabel;
    private UILabel m_LingqiLabel;
    private GameObject m_CDTimeGo;
    private int m_SelectChannel;
    /// <summary>
    /// Seconds of cooldown left, refreshed from the manager by the event handlers and counted down
    /// by Update.
    /// </summary>
    private int m_LeftCDTime;
    /// <summary>
    /// Frame time accumulated since the last one-second tick.
    /// </summary>
    private float m_StartTime;
    /// <summary>
    /// Selected channel, taken from the centered page. FlushRightUI and SendXueweiUpRequest read
    /// it.
    /// </summary>
    private int m_CurSelectChannelIndex;
    private ExUITab m_SingleChannelTab;
    /// <summary>
    /// Set by the event handlers when m_DujieIndex equals 8; nothing in this class clears it. While
    /// it is set, every open channel is drawn as full.
    /// </summary>
    private bool m_ArriveMaxDujie;

    /// <summary>
    /// These flags start true, so the buttons work before any cost is drawn. A flag is rewritten
    /// only when a cost of its type appears in the array being drawn; otherwise it keeps its last
    /// value.
    /// </summary>
    private bool m_DujieItemCostEnough = true;
    private bool m_DujieMoneyEnough = true;
    private bool m_DujieLingqiEngough = true;
    private bool m_PointUpMoneyEnough = true;
    private bool m_PointUpZhenQiEnough = true;
    private Color m_NormalColor = Color.white;
    private Color m_NotEnoughColor = Color.red;

    void Awake()
    {
        // Cached before any widget lookup, so it is set even when the window root is missing and
        // Awake returns early.
        KINDS_OF_XIUXIAN = xyjClient.Setting.KindsOfXiuXian;

        GameObject rootGo = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if (rootGo == null)
        {
            return;
        }

        ExUITab tab = ObjectCommon.GetChildExUITab(rootGo, "Tab0");
        m_SingleChannelTab = ObjectCommon.GetChildExUITab(rootGo, "Tab1");
        m_ChannelsPicGo = ObjectCommon.GetChild(rootGo, "P0");
        if (m_ChannelsPicGo != null)
        {
            // P0, the channel overview, starts shown; P1, the acupoint page, starts hidden.
            NGUITools.SetActive(m_ChannelsPicGo, true);

            UIButton btn = ObjectCommon.GetChildUIButton(m_ChannelsPicGo, "Btn0");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickClassUpBtn);
            }

            GameObject channelGroup = ObjectCommon.GetChild(m_ChannelsPicGo, "Group");
            StringBuilderEx sb = new StringBuilderEx(32);
            if (channelGroup != null)
            {
                // Node i binds button Btn{i} and its children Bar, l0 (name), l1 (unlock text) and
                // icon. A missing child leaves its field null, and SetMeridianValueByIndex checks
                // for that.
                for (int i = 0; i < m_ChannelNodes.Length; i++)
                {
                    if (m_ChannelNodes[i] == null)
                    {
                        m_ChannelNodes[i] = new ChannelNode();
                    }

                    sb.Remove(0, sb.Length);
                    sb.AppendFormat("Btn{0}", i.ToString());
                    m_ChannelNodes[i].m_ChannelButton = ObjectCommon.GetChildUIButton(channelGroup, sb.ToString());
                    if (m_ChannelNodes[i].m_ChannelButton != null)
                    {
                        // This overload passes i to OnClickChannelNode, so each button reports its
                        // own channel.
                        EventDelegate.Set(m_ChannelNodes[i].m_ChannelButton.onClick, OnClickChannelNode, i);
                    }

                    m_ChannelNodes[i].m_ChannelSlider = ObjectCommon.GetChildUISlider(channelGroup, sb + "/Bar");
                    if (m_ChannelNodes[i].m_ChannelSlider != null)
                    {
                        m_ChannelNodes[i].m_ChannelSlider.value = 0;
                    }

                    m_ChannelNodes[i].m_ChannelNameLabel = ObjectCommon.GetChildUILabel(channelGroup, sb + "/l0");
                    m_ChannelNodes[i].m_OpenClassLabel = ObjectCommon.GetChildUILabel(channelGroup, sb + "/l1");
                    m_ChannelNodes[i].m_ChannelIcon = ObjectCommon.GetChild(channelGroup, sb + "/icon");
                }
            }

            m_TotalPropertyLabel = ObjectCommon.GetChildUIRichLabel(m_ChannelsPicGo, "propertyLabel");

            // Shows the item needed for a breakthrough; SetAdvanceCostLabel's default branch fills
            // it.
            m_CostItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(m_ChannelsPicGo, "it0");

            m_CoinCostLabel = ObjectCommon.GetChildUILabel(m_ChannelsPicGo, "coin/Label5");
            if (m_CoinCostLabel != null)
            {
                m_CoinCostLabel.text = String.Empty;
            }

            m_LingqiLabel = ObjectCommon.GetChildUILabel(m_ChannelsPicGo, "lingqi/Label4");
            if (m_LingqiLabel != null)
            {
                m_LingqiLabel.text = String.Empty;
            }
        }

        //所有穴位
        m_ChannelsUpGo = ObjectCommon.GetChild(rootGo, "P1");
        if (m_ChannelsUpGo != null)
        {
            NGUITools.SetActive(m_ChannelsUpGo, false);

            UIButton btnXuewei = ObjectCommon.GetChildUIButton(m_ChannelsUpGo, "Btn0");
            if (btnXuewei != null)
            {
                // Point-upgrade button; CheckPointUp gates it.
                EventDelegate.Set(btnXuewei.onClick, OnClickForgeBtn);
            }

            //消除cd
            m_CDTimeGo = ObjectCommon.GetChild(m_ChannelsUpGo, "cdtime");
            if (m_CDTimeGo != null)
            {
                m_PointUpCDLabel = ObjectCommon.GetChildUILabel(m_CDTimeGo, "Label0");

                UIButton btnTime = ObjectCommon.GetChildUIButton(m_CDTimeGo, "timebtn");
                if (btnTime != null)
                {
                    // Opens the cooldown-reset confirmation.
                    EventDelegate.Set(btnTime.onClick, OnClickResetTimeBtn);
                }
            }

            //穴位提升
            m_SingleChannelIconBase = ObjectCommon.GetChildUISprite(m_ChannelsUpGo, "pointPic/Background");
            m_SingleChannelSlider = ObjectCommon.GetChildUISlider(m_ChannelsUpGo, "pointPic/Bar");
            m_SingleChannelNameLabel = ObjectCommon.GetChildUILabel(m_ChannelsUpGo, "channelName");
            m_ChannelTotalProValueLabel = ObjectCommon.GetChildUILabel(m_ChannelsUpGo, "Label1");

            m_CostMoneyLabel = ObjectCommon.GetChildUILabel(m_ChannelsUpGo, "coin/Label10");
            if (m_CoinCostLabel != null)
            {
                m_CoinCostLabel.text = String.Empty;
            }

            if (m_CostMoneyLabel != null)
            {
                m_CostMoneyLabel.text = String.Empty;
            }

            m_CostZhenQiLabel = ObjectCommon.GetChildUILabel(m_ChannelsUpGo, "zhenqi/Label9");
            if (m_CostZhenQiLabel != null)
            {
                m_CostZhenQiLabel.text = String.Empty;
            }

            m_PropertyUpLabel = ObjectCommon.GetChildUILabel(m_ChannelsUpGo, "Label2");
            if (m_PropertyUpLabel != null)
            {
                m_PropertyUpLabel.text = String.Empty;
            }

            //穴位
            m_PointsPrefabParentObj = ObjectCommon.GetChild(m_ChannelsUpGo, "sv/ExUIGrid");
            if (m_PointsPrefabParentObj != null)
            {
                mUICenterOnChild = m_PointsPrefabParentObj.GetComponent<UICenterOnChildEx>();
                if (mUICenterOnChild != null)
                {
                    // OnCenterFinished runs when the grid finishes centering a page, and it is the
                    // only place that changes the selected channel.
                    mUICenterOnChild.onFinished = OnCenterFinished;
                }

                m_ExUiGrid = m_PointsPrefabParentObj.GetComponent<ExUIGrid>();

                // it0 is the template for acupoint pages. It is used as-is for channel 0 and
                // cloned for the other channels.
                m_PointsPrefabObj = ObjectCommon.GetChild(m_PointsPrefabParentObj, "it0");
            }

            m_PointUpProcessLabel = ObjectCommon.GetChildUILabel(m_ChannelsUpGo, "Label3");
            m_XiuXianPageItem = ObjectCommon.GetChildExUIListViewTest(m_ChannelsUpGo, "sv1/ExUIGrid/ExUIDragPanelContents/list");
            if (m_XiuXianPageItem != null)
            {
                // One page marker per configured channel. A marker whose mSprite is null leaves a
                // null slot here, and every loop over mPoints skips nulls.
                mPoints = new XiuXianPageItem[xyjClient.Setting.KindsOfXiuXian];
                for (int i = 0; i < xyjClient.Setting.KindsOfXiuXian; i++)
                {
                    XiuXianPageItem page = m_XiuXianPageItem.AddElmToList<XiuXianPageItem>();
                    if (page.mSprite != null)
                    {
                        mPoints[i] = page;
                        mPoints[i].SetActive(false);
                    }
                }
            }
        }
    }

    public override void OnShow(object showParam = null)
    {
        // Listening starts here and stops only in OnRemove, so a panel that is closed but not
        // removed still receives the events.
        SetEventListen(true);

        // Wrapping the template as channel 0 makes FlushSignleChannel reuse it instead of cloning
        // a copy for the first channel. The count check makes this happen once.
        if (mXiuxianDetailItemList != null && mXiuxianDetailItemList.Count == 0)
        {
            //第一个穴位显示用但是不显示穴位属性和进度
            XiuxianDetailBallItem item0 = new XiuxianDetailBallItem();
            item0.Init(m_PointsPrefabObj, 0);
            mXiuxianDetailItemList.Add(item0);
        }

        // Nothing is repainted yet; the first full repaint happens in OnXiuxianInfoReady on
        // GEXIUXIANINFOREADY.
        LorvoNor.MsgXiuxian.SendXiuxianInfoRequest();

        if (m_SingleChannelTab != null)
        {
            m_SingleChannelTab.pressed = true;
        }
    }

    public override void OnClose()
    {
        // Only the base OnClear runs here. Event handlers and widget references stay until
        // OnRemove.
        OnClear();
    }

    public override void OnRemove()
    {
        SetEventListen(false);

        m_TitleLabel = null;
        m_XiuZhenStageLabel = null;
        m_PropertyUpLabel = null;
        m_PropertyUpTitleLabel = null;
        m_TotalPropertyTitleLabel = null;
        m_TotalPropertyLabel = null;
        m_AireSeaLabel = null;
        m_PointUpCDLabel = null;
        m_ChannelTotalProLabel = null;
        m_ChannelTotalProValueLabel = null;
        m_PointTotalProTitleLabel = null;
        m_PointTotalProValueLabel = null;
        m_CostZhenQiLabel = null;
        m_PointUpProcessLabel = null;
        m_AireSeaSlider = null;
        m_ChannelsPicGo = null;
        m_ChannelsUpGo = null;

        if (m_ChannelNodes != null)
        {
            for (int i = 0; i < m_ChannelNodes.Length; i++)
            {
                if (m_ChannelNodes[i] == null)
                {
                    continue;
                }

                m_ChannelNodes[i].m_ChannelNameLabel = null;
                m_ChannelNodes[i].m_ChannelSlider = null;
            }
        }

        if (mXiuxianDetailItemList != null)
        {
            for (int i = 0; i < mXiuxianDetailItemList.Count; i++)
            {
                if (mXiuxianDetailItemList[i] == null)
                {
                    continue;
                }

                // Each detail item releases its own objects; null entries are skipped.
                mXiuxianDetailItemList[i].Release();
            }
        }

        if (m_CostItem != null)
        {
            m_CostItem.Clear();
        }

        m_CostItem = null;
    }

    //----------------------------------------------------------------
    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEXIUXIANINFOREADY, OnXiuxianInfoReady);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEXIUXIANPOINTUPOK, OnPointLevelUpOk);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEXiuxianResetCDTime, OnResetTimeCD);
        }
        else
        {
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEXIUXIANINFOREADY, OnXiuxianInfoReady);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEXIUXIANPOINTUPOK, OnPointLevelUpOk);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEXiuxianResetCDTime, OnResetTimeCD);
        }

        mEveListen = bListen;
    }

    void Update()
    {
        // Nothing runs while no cooldown is left, so the label is frozen at its last value.
        if (m_LeftCDTime <= 0)
        {
            return;
        }

        // Adds frame time until one second has passed, then takes one second off. Resetting to 0
        // drops the overshoot, so frames totalling 1.03 s lose 0.03 s, and the countdown can run
        // slightly slower than real time.
        m_StartTime += Time.deltaTime;
        if (m_StartTime >= 1)
        {
            m_StartTime = 0;
            m_LeftCDTime--;

            // Repaints every tick; when the count reaches 0, SetLeftCDTime hides the cooldown
            // group.
            SetLeftCDTime();
        }
    }

    //---------------------------------------------------------------
    //点击一阶突破
    void OnClickClassUpBtn()
    {
        // Uses the flags from the last FlushMeridianPro, so the check is only as current as the
        // last repaint.
        if (!CheckDujie())
        {
            return;
        }

        LorvoNor.MsgXiuxian.SendXiuDujieRequest();
    }

    void OnClickForgeBtn()
    {
        // Uses the flags from the last FlushRightUI for the selected channel.
        if (!CheckPointUp())
        {
            return;
        }

        SendXueweiUpRequest();
    }

    void SendXueweiUpRequest()
    {
        // The request carries the sheet ID of the centered channel; a missing sheet or ID sends
        // nothing.
        BellaZo.XiuxianChannelSheet sheet = T3GameClient.Singleton<XiuxianManager>.Instance.GetCurChannel(m_CurSelectChannelIndex);
        if (sheet == null || sheet.sheetID == null)
        {
            return;
        }

        LorvoNor.MsgXiuxian.SendXueweiUpRequest((int)sheet.sheetID.ID);
    }

    void OnCanNotAfford()
    {
        T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("XIUXIAN_BLUE_NOTENOUGH");
    }

    void OnClickResetTimeBtn()
    {
        //重置cd
        if (m_LeftCDTime > 0)
        {
            // Integer division rounds down: 125 seconds gives 2, and anything under 60 gives 0.
            // That value fills the SpendResetCD warning text.
            int leftMinutes = m_LeftCDTime / 60;
            // Confirming the dialog calls ResetCDResquest, which sends the reset request.
            T3GameClient.Singleton<AffrimManager>.GetInstance().OnAffirmed = ResetCDResquest;
            T3GameClient.Singleton<AffrimManager>.GetInstance().WarningWords = String.Format(StringManagerParser.instance().GetStaticStringVal("SpendResetCD"), leftMinutes);
            GameUIManager.instance.ShowWindow("affirm_panel");
        }
    }

    void ResetCDAffirm()
    {
        // Asks VItemManager to pay for ClearXiuxianCd with the rounded-down minute count. It calls
        // ResetCDResquest on success and OnCanNotAfford when the player is short.
        int leftMinutes = m_LeftCDTime / 60;
        T3GameClient.Singleton<VItemManager>.GetInstance().WantConsume(Common.TConsumeFunction.ClearXiuxianCd, leftMinutes, ResetCDResquest, null, OnCanNotAfford, false, null, 0);
    }

    void ResetCDResquest()
    {
        LorvoNor.MsgXiuxian.SendXiuxianResetCDRequest();
    }

    //---------------------------------------------------------------
    void OnClickChannelNode(int index)
    {
        if (mUICenterOnChild == null)
        {
            return;
        }

        // Channels at or past the open count are locked; clicking one only shows CHANNEL_NOT_OPEN.
        if (index >= T3GameClient.Singleton<XiuxianManager>.Instance.GetOpenChanneListCount())
        {
            T3GameClient.Singleton<Common.MessageCodeMgr>.Instance.ShowMessage("CHANNEL_NOT_OPEN");
            return;
        }

        if (m_SingleChannelTab != null)
        {
            m_SingleChannelTab.pressed = true;
        }

        // The selection changes only when centering finishes, in OnCenterFinished.
        mUICenterOnChild.TurnToPage(index);
    }

    void FlushPointUI()
    {
        // Redraws the acupoint pages before the right-hand detail of the selected channel.
        FlushPoints();

        FlushRightUI();
    }

    void FlushPoints()
    {
        int count = T3GameClient.Singleton<XiuxianManager>.GetInstance().GetOpenChanneListCount();
        // Runs in ascending order, so each newly created detail item lands at the list index equal
        // to its channel.
        for (int i = 0; i < count; i++)
        {
            FlushSignleChannel(i);
        }

        if (mUICenterOnChild != null)
        {
            // Refreshed after the pages exist, so centering and grid layout include any new
            // clones.
            mUICenterOnChild.SetPage();
        }

        if (m_ExUiGrid != null)
        {
            m_ExUiGrid.Reposition();
        }
    }

    //刷单一经络通道
    void FlushSignleChannel(int channelIndex)
    {
        BellaZo.XiuxianChannelSheet sheet = T3GameClient.Singleton<XiuxianManager>.Instance.GetCurChannel(channelIndex);
        if (sheet == null || sheet.GetPoints() == null || m_PointsPrefabParentObj == null || m_PointsPrefabObj == null)
        {
            return;
        }

        // Open point index across the channel's tiers; dividing by the point count splits it into
        // a tier and a position.
        int curPointIndex = T3GameClient.Singleton<XiuxianManager>.Instance.GetChannelOpenPointIndex(channelIndex);
        //每个通道的穴位数是否一样
        int XiuXianMaxNum = T3GameClient.Singleton<XiuxianManager>.GetInstance().GetPointsCount(channelIndex);
        if (XiuXianMaxNum == 0)
        {
            return;
        }

        // With 12 points and open index 17, xxd is 1 and curjd is 5, so the page shows 5 of 12.
        int xxd = curPointIndex / XiuXianMaxNum;
        int curjd = curPointIndex % XiuXianMaxNum;
        if (sheet == null)
        {
            return;
        }

        // On an exact multiple, such as 24 with 12 points (xxd 2, curjd 0), the remainder cannot
        // tell empty from full. If xxd plus the channel index equals m_DujieIndex the channel
        // shows 0; otherwise it shows all 12.
        if (xxd * XiuXianMaxNum == curPointIndex)
        {
            //如果进度正好是单个经络应有的量，那么假如修仙等级正好也是经络应有的，就将等级降一阶,进度为0
            //否则进度就是经脉一阶
            if (xxd + channelIndex == T3GameClient.Singleton<XiuxianManager>.Instance.m_DujieIndex)
            {
                curjd = 0;
            }
            else
            {
                curjd = XiuXianMaxNum;
            }
        }

        // Overrides the whole derivation: every channel draws full once the flag is set.
        if (m_ArriveMaxDujie)
        {
            curjd = XiuXianMaxNum;
        }

        XiuxianDetailBallItem xdbItem;
        //创建或用现有的点
        if (channelIndex >= mXiuxianDetailItemList.Count)
        {
            GameObject newGo = NGUITools.AddChild(m_PointsPrefabParentObj, m_PointsPrefabObj);
            if (newGo != null)
            {
                newGo.SetActive(true);
            }

            newGo.name = "it" + channelIndex.ToString();

            xdbItem = new XiuxianDetailBallItem();

            float posX = 0;
            if (m_ExUiGrid != null)
            {
                posX = m_ExUiGrid.cellWidth * channelIndex;
            }

            newGo.transform.localPosition = new Vector3(posX, newGo.transform.localPosition.y, 0);

            xdbItem.Init(newGo, channelIndex);

            mXiuxianDetailItemList.Add(xdbItem);
        }
        else
        {
            xdbItem = mXiuxianDetailItemList[channelIndex];
        }

        // Hands the tier, point count and position to the item, which draws its own balls.
        xdbItem.FlushSubShowinfo(xxd, XiuXianMaxNum, curjd);

    }

    void FlushRightUI()
    {
        // Repaints the detail view for m_CurSelectChannelIndex: total bonus, icon, name, progress,
        // next-point bonus and upgrade costs. It stops early when the sheet or user is missing.
        BellaZo.XiuxianChannelSheet sheet = T3GameClient.Singleton<XiuxianManager>.Instance.GetCurChannel(m_CurSelectChannelIndex);
        if (sheet == null)
        {
            return;
        }

        UserEntity user = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (user == null)
        {
            return;
        }

        if (m_ChannelTotalProValueLabel != null)
        {
            m_ChannelTotalProValueLabel.text = T3GameClient.Singleton<XiuxianManager>.Instance.GetSelChannelProStr(m_CurSelectChannelIndex);
        }

        if (m_SingleChannelIconBase != null && m_SingleChannelNameLabel != null)
        {
            m_SingleChannelIconBase.spriteName = T3GameClient.Singleton<XiuxianManager>.Instance.GetChannelShowSpName(m_CurSelectChannelIndex);
            m_SingleChannelNameLabel.text = sheet.GetChannelName();
        }

        //经络进度
        int curPointIndex = T3GameClient.Singleton<XiuxianManager>.Instance.GetChannelOpenPointIndex(m_CurSelectChannelIndex);

        // Same progress rule as FlushSignleChannel, applied to the selected channel.
        int XiuXianMaxNum = T3GameClient.Singleton<XiuxianManager>.GetInstance().GetPointsCount(m_CurSelectChannelIndex);

        if (XiuXianMaxNum == 0)
        {
            return;
        }

        int xxd = curPointIndex / XiuXianMaxNum;
        int curjd = curPointIndex % XiuXianMaxNum;

        if (xxd * XiuXianMaxNum == curPointIndex)
        {
            //如果进度正好是单个经络应有的量，那么假如修仙等级正好也是经络应有的，就将等级降一阶,进度为0
            //否则进度就是经脉一阶
            if (xxd + m_CurSelectChannelIndex == T3GameClient.Singleton<XiuxianManager>.Instance.m_DujieIndex)
            {
                curjd = 0;
            }
            else
            {
                curjd = XiuXianMaxNum;
            }
        }

        if (m_ArriveMaxDujie)
        {
            curjd = XiuXianMaxNum;
        }

        if (m_PointUpProcessLabel != null)
        {
            // Formats PointUpProcess with the position and the point count, for example 5 and 12.
            m_PointUpProcessLabel.text = string.Format(StringManagerParser.instance().GetStaticStringVal("PointUpProcess"), curjd, XiuXianMaxNum);
        }

        int nextPointIndex = curPointIndex + 1;
        // With no next point the channel is maxed. The slider is set and the method returns before
        // bonus and cost, so the cost labels and sufficiency flags keep earlier values.
        if (nextPointIndex >= sheet.GetPoints().Length)
        {
            if (m_PropertyUpLabel != null)
            {
                m_PropertyUpLabel.text = StringManagerParser.instance().GetStaticStringVal("XiuxianLevelUpEnough");
            }

            if (m_SingleChannelSlider != null)
            {
                m_SingleChannelSlider.value = (float)curjd / XiuXianMaxNum;
            }

            return;
        }

        //属性
        if (sheet.GetPoints()[nextPointIndex] == null || m_PropertyUpLabel == null)
        {
            return;
        }

        // The bonus shown is that of the next point, the one an upgrade would open.
        BellaZo.DfnProperty property = sheet.GetPoints()[nextPointIndex].GetProperty;
        if (property == null)
        {
            m_PropertyUpLabel.text = String.Empty;
        }
        else
        {
            m_PropertyUpLabel.text = T3GameClient.Singleton<XiuxianManager>.Instance.GetProperStr(
                (int)property.PropertyType, property.ProFuc, property.Value);
        }

        //如果进度正好是单个经络应有的量，那么假如修仙等级正好也是经络应有的，就将等级降一阶,进度为0
        //否则进度就是经脉一阶
        if (xxd * XiuXianMaxNum == curPointIndex)
        {
            if (xxd == T3GameClient.Singleton<XiuxianManager>.Instance.m_DujieIndex)
            {
                m_PropertyUpLabel.text = StringManagerParser.instance().GetStaticStringVal("XiuxianLevelUpEnough");
            }
        }
        //材料
        BellaZo.DfnAcupoint[] aParr = sheet.GetPoints();
        // After the increment, curPointIndex equals nextPointIndex, so costs also come from the
        // next point.
        ++curPointIndex;

        if (aParr == null || curPointIndex >= aParr.Length || aParr[curPointIndex] == null || aParr[curPointIndex].GetCostItem == null)
        {
            return;
        }

        BellaZo.DfnCostOne[] costItemArr = aParr[curPointIndex].GetCostItem;
        if (costItemArr == null)
        {
            return;
        }

        for (int i = 0; i < costItemArr.Length; i++)
        {
            if (costItemArr[i] == null)
            {
                continue;
            }

            // Each cost is routed by money type; types other than zhenqi and coin change nothing
            // in SetPointUpCostLabel.
            T3GameClient.EMoneyType emoneyType = T3GameClient.Singleton<XiuxianManager>.Instance.GetMoneyType(costItemArr[i].SheetName);
            SetPointUpCostLabel(emoneyType, costItemArr[i].Count);
        }

        if (m_SingleChannelSlider != null)
        {
            // Any early return above skips this slider update, leaving the previous fill.
            m_SingleChannelSlider.value = (float)curjd / XiuXianMaxNum;
        }
    }

    /// <summary>
    /// Shows one upgrade cost and records whether the player can pay it. Zhenqi is compared with
    /// the user's value and coin with unbound money. For example, a cost of 500 with 300 on hand
    /// turns the label red and makes CheckPointUp refuse.
    /// </summary>
    void SetPointUpCostLabel(T3GameClient.EMoneyType moneyType, int count)
    {
        if (m_CostMoneyLabel == null || m_CostZhenQiLabel == null)
        {
            return;
        }

        UserEntity user = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (user == null)
        {
            return;
        }

        switch (moneyType)
        {
            case T3GameClient.EMoneyType.ZhenQi:
                {
                    if (m_CostZhenQiLabel != null)
                    {
                        m_PointUpZhenQiEnough = user.GetZhenQiValue() >= count ? true : false;
                        m_CostZhenQiLabel.color = m_PointUpZhenQiEnough ? m_NormalColor : m_NotEnoughColor;
                        m_CostZhenQiLabel.text = count.ToString();
                    }
                }
                break;
            case T3GameClient.EMoneyType.Coin:
                {
                    if (m_CostMoneyLabel != null)
                    {
                        m_PointUpMoneyEnough = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetMoneyValue(Common.TConsumeType.UnBoundMoney) >= count ? true : false;
                        m_CostMoneyLabel.color = m_PointUpMoneyEnough ? m_NormalColor : m_NotEnoughColor;
                        m_CostMoneyLabel.text = count.ToString();
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Shows or hides the cooldown group and sets its colour and text from m_LeftCDTime. It does
    /// nothing if either widget is missing.
    /// </summary>
    void SetLeftCDTime()
    {
        if (m_CDTimeGo == null || m_PointUpCDLabel == null)
        {
            return;
        }

        if (m_LeftCDTime == 0)
        {
            m_CDTimeGo.SetActive(false);
        }
        else
        {
            m_CDTimeGo.SetActive(true);
        }

        if (m_LeftCDTime >= m_ShowRedTime)
        {
            m_PointUpCDLabel.color = Color.red;
        }
        else
        {
            m_PointUpCDLabel.color = m_TimeNormalColor;
        }

        // CountDownManager turns the seconds into display text.
        m_PointUpCDLabel.text = T3GameClient.Singleton<CountDownManager>.Instance.GetSecondMinuteHourStr(m_LeftCDTime);
    }

    //经脉
    void FlushMeridianUI()
    {
        if (m_ChannelNodes == null)
        {
            return;
        }

        int totalCurJD = 0;
        int totalMaxJD = 0;



        int curNum = T3GameClient.Singleton<XiuxianManager>.GetInstance().GetOpenChanneListCount();
        for (int j = 0; j < curNum; j++)
        {
            //已有输的
            BellaZo.XiuxianChannelSheet sheet = T3GameClient.Singleton<XiuxianManager>.Instance.GetCurChannel(j);

            // Skips channels with no sheet, no points, or an index past the eight nodes.
            if (sheet == null || j >= m_ChannelNodes.Length || sheet.GetPoints() == null)
            {
                continue;
            }

            int curPointIndex = T3GameClient.Singleton<XiuxianManager>.Instance.GetChannelOpenPointIndex(j);

            //每个通道的穴位数是否一样
            int XiuXianMaxNum = T3GameClient.Singleton<XiuxianManager>.GetInstance().GetPointsCount(j);
            if (XiuXianMaxNum == 0)
            {
                // A zero point count ends the whole method. Later channels, locked nodes,
                // breakthrough costs and markers keep their old state.
                return;
            }

            int xxd = curPointIndex / XiuXianMaxNum;
            int curjd = curPointIndex % XiuXianMaxNum;

            if (xxd * XiuXianMaxNum == curPointIndex)
            {
                //如果进度正好是单个经络应有的量，那么假如修仙等级正好也是经络应有的，就将等级降一阶,进度为0
                //否则进度就是经脉一阶
                if (xxd + j == T3GameClient.Singleton<XiuxianManager>.Instance.m_DujieIndex)
                {
                    curjd = 0;
                }
                else
                {
                    curjd = XiuXianMaxNum;
                }
            }

            if (m_ArriveMaxDujie)
            {
                curjd = XiuXianMaxNum;
            }

            totalCurJD += curjd;
            totalMaxJD += XiuXianMaxNum;
            SetMeridianValueByIndex(j, curjd, XiuXianMaxNum, sheet, null);
        }

        //接下来的
        for (int j = curNum; j < MAX_CHANNEL_NUM; j++)
        {
            int count = T3GameClient.Singleton<XiuxianManager>.Instance.GetPointsCount(j);
            // Passing a null sheet marks the node locked. Value 0 leaves the bar empty, and a zero
            // point count skips the node entirely.
            SetMeridianValueByIndex(j, 0, count, null, String.Format(StringManagerParser.instance().GetStaticStringVal("openJieNum"),
                    (T3GameClient.Singleton<XiuxianManager>.Instance.m_DujieIndex + j - curNum + 2)));
        }

        FlushMeridianPro();

        if (mPoints == null)
        {
            return;
        }

        for (int j = 0; j < mPoints.Length; j++)
        {
            if (mPoints[j] == null)
            {
                continue;
            }

            // With one open channel every marker is hidden. Otherwise only open channels show a
            // marker, and only the selected one has its sprite lit.
            if (curNum == 1)
            {
                mPoints[j].SetActive(false);
            }
            else
            {
                mPoints[j].SetActive(j >= curNum ? false : true);
                if (mPoints[j].mSprite == null)
                {
                    continue;
                }

                mPoints[j].mSprite.gameObject.SetActive(j == m_CurSelectChannelIndex ? true : false);
            }
        }
    }

    //经络属性
    void FlushMeridianPro()
    {
        if (m_TotalPropertyLabel == null || m_CostItem == null)
        {
            return;
        }

        m_TotalPropertyLabel.text = T3GameClient.Singleton<XiuxianManager>.Instance.GetTotalPropertyStr();

        UserEntity user = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (user == null)
        {
            return;
        }

        // Costs of the current breakthrough step come from the manager; a null array leaves the
        // labels as they were.
        BellaZo.DfnCostOne[] costItemArr = T3GameClient.Singleton<XiuxianManager>.GetInstance().GetCurDujieCost();
        if (costItemArr == null)
        {
            return;
        }

        for (int i = 0; i < costItemArr.Length; i++)
        {
            if (costItemArr[i] == null)
            {
                continue;
            }

            T3GameClient.EMoneyType emoneyType = T3GameClient.Singleton<XiuxianManager>.Instance.GetMoneyType(costItemArr[i].SheetName);

            SetAdvanceCostLabel(emoneyType, costItemArr[i].Count, costItemArr[i].SheetName);
        }
    }

    /// <summary>
    /// Zhenqi goes to m_LingqiLabel and coin to m_CoinCostLabel. Any other type is looked up as an
    /// item sheet, counted in the bag, and shown as owned against needed on m_CostItem. The zhenqi
    /// and coin branches write only when the page labels m_CostZhenQiLabel and m_CostMoneyLabel
    /// were found.
    /// </summary>
    void SetAdvanceCostLabel(T3GameClient.EMoneyType moneyType, int count, string sheetName)
    {
        if (m_LingqiLabel == null || m_CoinCostLabel == null)
        {
            return;
        }

        UserEntity user = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (user == null)
        {
            return;
        }

        switch (moneyType)
        {
            case T3GameClient.EMoneyType.ZhenQi:
                {
                    if (m_CostZhenQiLabel != null)
                    {
                        m_DujieLingqiEngough = user.GetZhenQiValue() >= count ? true : false;
                        m_LingqiLabel.color = m_DujieLingqiEngough ? m_NormalColor : m_NotEnoughColor;
                        m_LingqiLabel.text = count.ToString();
                    }
                }
                break;
            case T3GameClient.EMoneyType.Coin:
                {
                    if (m_CostMoneyLabel != null)
                    {
                        m_DujieMoneyEnough = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetMoneyValue(Common.TConsumeType.UnBoundMoney) >= count ? true : false;
                        m_CoinCostLabel.color = m_DujieMoneyEnough ? m_NormalColor : m_NotEnoughColor;
                        m_CoinCostLabel.text = count.ToString();
                    }
                }
                break;
            default:
                {
                    //判断所需物
                    BellaZo.ItemSheet sheet = T3GameClient.Singleton<SheetManager>.Instance.GetItemSheet(sheetName);

                    if (sheet != null && sheet.sheetID != null)
                    {
                        // Items are counted in the bag through PlayerInvManager; a missing sheet
                        // or ID leaves the item flag unchanged.
                        int haveCount = T3GameClient.Singleton<PlayerInvManager>.Instance.GetItemCount(sheet.sheetID.Name, TItemAssemble.enBagEquip, false);
                        m_CostItem.SetSheet(sheet, haveCount, count, true);

                        m_DujieItemCostEnough = haveCount >= count ? true : false;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Checks zhenqi before money, so when both are short the zhenqi message shows. Returns true
    /// when neither flag is false.
    /// </summary>
    private bool CheckDujie()
    {
        if (!m_DujieLingqiEngough)
        {
            T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("XIUXIAN_STUDY_FAILED_BECAUSEOF_ZHENQI");
            return false;
        }

        if (!m_DujieMoneyEnough)
        {
            T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("XIUXIAN_STUDY_FAILED_BECAUSEOF_MONEY");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Same order as CheckDujie, using the flags set by SetPointUpCostLabel.
    /// </summary>
    private bool CheckPointUp()
    {
        if (!m_PointUpZhenQiEnough)
        {
            T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("XIUXIAN_STUDY_FAILED_BECAUSEOF_ZHENQI");
            return false;
        }

        if (!m_PointUpMoneyEnough)
        {
            T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("XIUXIAN_STUDY_FAILED_BECAUSEOF_MONEY");
            return false;
        }

        return true;
    }

    int GetMeridianValueByIndex(int index)
    {
        return 0;
    }

    //设置通道显示，当sheet为空时表示未开放，此时显示name
    void SetMeridianValueByIndex(int index, int value, int maxValue, BellaZo.XiuxianChannelSheet sheet, string name)
    {
        // A zero max skips the node, which also prevents dividing by zero for the bar.
        if (m_ChannelNodes == null || index >= m_ChannelNodes.Length || m_ChannelNodes[index] == null || maxValue == 0)
        {
            return;
        }

        if (m_ChannelNodes[index].m_ChannelSlider != null)
        {
            // For example, 5 of 12 fills the bar to about 0.417.
            m_ChannelNodes[index].m_ChannelSlider.value = (float)value / (float)maxValue;
        }

        if (m_ChannelNodes[index].m_ChannelNameLabel == null || m_ChannelNodes[index].m_OpenClassLabel == null)
        {
            return;
        }

        // A locked node clears the name, shows the unlock text and hides the icon. An open node
        // does the reverse.
        if (sheet == null)
        {
            m_ChannelNodes[index].m_ChannelNameLabel.text = String.Empty;
            m_ChannelNodes[index].m_OpenClassLabel.text = name;

            if (m_ChannelNodes[index].m_ChannelIcon != null)
            {
                m_ChannelNodes[index].m_ChannelIcon.gameObject.SetActive(false);
            }
        }
        else
        {
            m_ChannelNodes[index].m_ChannelNameLabel.text = sheet.GetChannelName();
            m_ChannelNodes[index].m_OpenClassLabel.text = String.Empty;

            if (m_ChannelNodes[index].m_ChannelIcon != null)
            {
                m_ChannelNodes[index].m_ChannelIcon.gameObject.SetActive(true);
            }
        }
    }

    private void OnXiuxianInfoReady(ClientEvent eve)
    {
        // Reaching 8 sets the maxed flag before any repaint, so every flush below draws full
        // channels.
        if (T3GameClient.Singleton<XiuxianManager>.Instance.m_DujieIndex == 8)
        {
            m_ArriveMaxDujie = true;
        }

        // Channels are rebuilt for the current breakthrough index first, because every flush below
        // reads them from the manager.
        T3GameClient.Singleton<XiuxianManager>.Instance.InitXiuxianChannel(T3GameClient.Singleton<XiuxianManager>.Instance.m_DujieIndex);
        FlushPointUI();
        FlushMeridianUI();
        // The cooldown is reloaded last and painted at once, so Update resumes from the server's
        // value.
        m_LeftCDTime = T3GameClient.Singleton<XiuxianManager>.Instance.GetLeftCDTime();

        SetLeftCDTime();
    }

    private void OnPointLevelUpOk(ClientEvent eve)
    {
        if (T3GameClient.Singleton<XiuxianManager>.Instance.m_DujieIndex == 8)
        {
            m_ArriveMaxDujie = true;
        }

        // Repaints the selected channel's page, its detail and the overview. The channel index
        // here can exceed the detail list, and a new clone is then appended.
        FlushSignleChannel(m_CurSelectChannelIndex);
        FlushRightUI();
        FlushMeridianUI();

        // The label is not repainted here. Update repaints it on its next one-second tick if the
        // value is above zero.
        m_LeftCDTime = T3GameClient.Singleton<XiuxianManager>.Instance.GetLeftCDTime();
    }

    private void OnResetTimeCD(ClientEvent eve)
    {
        m_LeftCDTime = T3GameClient.Singleton<XiuxianManager>.Instance.GetLeftCDTime();

        // Repainting at once hides the cooldown group when the reset brings the value to 0.
        SetLeftCDTime();
    }

    void OnCenterFinished()
    {
        // A repeat callback for the same page does nothing.
        if (mUICenterOnChild == null || m_CurPageIndex == mUICenterOnChild.pageIndex)
        {
            return;
        }

        // The manager's level is the page index plus one, cast to a byte, so page 2 gives 3.
        T3GameClient.Singleton<XiuxianManager>.GetInstance().m_CurrentXiuxianLevel = (byte)(mUICenterOnChild.pageIndex + 1);

        m_CurSelectChannelIndex = mUICenterOnChild.pageIndex;
        FlushRightUI();

        // A page index equal to mPoints.Length passes this check; the next condition filters it
        // out.
        if (mPoints == null || mUICenterOnChild.pageIndex < 0 || mUICenterOnChild.pageIndex > mPoints.Length)
        {
            return;
        }

        if (mUICenterOnChild.pageIndex < mPoints.Length && mPoints[mUICenterOnChild.pageIndex] != null)
        {
            for (int i = 0; i < mPoints.Length; i++)
            {
                if (mPoints[i] == null || mPoints[i].mSprite == null)
                {
                    continue;
                }

                if (i == mUICenterOnChild.pageIndex)
                {
                    mPoints[i].mSprite.SetActive(true);
                }
                else
                {
                    mPoints[i].mSprite.SetActive(false);
                }
            }
        }

        // Recorded last, so an early return above lets the same page be handled again on the next
        // callback.
        m_CurPageIndex = (byte)mUICenterOnChild.pageIndex;
    }
}
