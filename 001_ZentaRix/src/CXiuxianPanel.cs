/*
 * Drives a two-page cultivation panel: page P0 shows up to eight channel nodes with progress bars,
 * the total property text and the cost of the next dujie, and page P1 shows one selected channel
 * as a carousel of ball items with its point-up cost and a cooldown countdown. Awake binds the
 * widgets once. OnShow subscribes to client events and asks the server for data, and the
 * data-ready event runs the flush methods, which read XiuxianManager and redraw both pages. The
 * flush methods cache affordability in boolean flags that the button handlers read later. Paging
 * the carousel sets the selected channel used by the right-side UI and the point-up request.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Text;
using T3GameClient;
using BellaZo;
using UnityEngine;

/// <summary>
/// Widgets come from the panel's child hierarchy; all game state is read from singleton managers on
/// each flush, so the panel holds only display state and cached results.
/// </summary>
internal class CXiuxianPanel : GameUIPanelBase
{
    private const int MAX_CHANNEL_NUM = 8;
    /// <summary>
    /// One node per channel button Btn0..Btn7 under P0/Group. Awake fills each slot and
    /// SetMeridianValueByIndex writes to it.
    /// </summary>
    private ChannelNode[] m_ChannelNodes = new ChannelNode[8];
    /// <summary>
    /// Ball items for the P1 carousel, indexed by channel. OnShow seeds entry 0 with the template
    /// object itself and FlushSignleChannel appends clones, so entry i belongs to channel i only
    /// while channels are added in ascending order.
    /// </summary>
    private System.Collections.Generic.List<XiuxianDetailBallItem> mXiuxianDetailItemList = new System.Collections.Generic.List<XiuxianDetailBallItem>();
    private const int MAX_POINTS_NUM = 12;
    private System.Text.StringBuilderEx m_StringBuilder = new System.Text.StringBuilderEx(0x20);
    private UILabel m_TitleLabel;
    private UILabel m_XiuZhenStageLabel;
    private UILabel m_PropertyUpLabel;
    private UILabel m_PropertyUpTitleLabel;
    /// <summary>
    /// Countdown threshold in seconds (0x1c20 is 7200); at or above it SetLeftCDTime draws the
    /// cooldown in red instead of m_TimeNormalColor.
    /// </summary>
    private int m_ShowRedTime = 0x1c20;
    private UnityEngine.Color m_TimeNormalColor = new UnityEngine.Color(0.07058824f, 0.5568628f, 0.1254902f);
    private UILabel m_TotalPropertyTitleLabel;
    private UIRichLabel m_TotalPropertyLabel;
    private UILabel m_AireSeaLabel;
    private UILabel m_PointUpCDLabel;
    private ExUIRichLabel m_ChannelTotalProLabel;
    private UILabel m_ChannelTotalProValueLabel;
    private UILabel m_PointTotalProTitleLabel;
    private ExUIRichLabel m_PointTotalProValueLabel;
    private UILabel m_CostZhenQiLabel;
    private UILabel m_CostMoneyLabel;
    private UILabel m_PointUpProcessLabel;
    private ExUIRichLabel m_CurPointUpProLabel;
    private UISlider m_AireSeaSlider;
    private UnityEngine.GameObject m_ChannelsPicGo;
    private UnityEngine.GameObject m_ChannelsUpGo;
    private ExUIListViewTest m_XiuXianPageItem;
    private XiuXianPageItem[] mPoints;
    private UnityEngine.GameObject m_PointsPrefabObj;
    private UnityEngine.GameObject m_PointsPrefabParentObj;
    /// <summary>
    /// Number of carousel page dots, read from client settings in Awake.
    /// </summary>
    private int KINDS_OF_XIUXIAN;
    private UICenterOnChildEx mUICenterOnChild;
    private ExUIGrid m_ExUiGrid;
    private UISprite m_SingleChannelIconBase;
    private UISlider m_SingleChannelSlider;
    private UILabel m_SingleChannelNameLabel;
    /// <summary>
    /// The affordability flags start true and stay true until a flush compares a cost with the
    /// player's holdings. CheckDujie and CheckPointUp read them, so a button acts on the figures
    /// from the last redraw, not on the current balance.
    /// </summary>
    private bool m_DujieItemCostEnough = true;
    private UnityEngine.GameObject m_LevelUpCoinGo;
    private UnityEngine.GameObject m_LevelUpZhenQiGo;
    private bool m_DujieMoneyEnough = true;
    private bool m_DujieLingqiEngough = true;
    private bool m_PointUpMoneyEnough = true;
    private bool m_PointUpZhenQiEnough = true;
    private UnityEngine.Color m_NormalColor = PkgSetting.MainText;
    private UnityEngine.Color m_NotEnoughColor = UnityEngine.Color.red;
    /// <summary>
    /// Item requirement for the next dujie, stored by SetAdvanceCostLabel so that FlushCostItem can
    /// redraw it when an item is added to the bag.
    /// </summary>
    private string m_ClassUpCostSheetName;
    private int m_ClassUpCostNum;
    /// <summary>
    /// Last carousel page handled by OnCenterFinished; a page change is processed only when the
    /// centered page differs from it.
    /// </summary>
    private int m_CurPageIndex;
    private float lastClickXiuanLianTime = 0f;
    /// <summary>
    /// True while the four event handlers are registered; SetEventListen compares against it so
    /// handlers are never added or removed twice.
    /// </summary>
    private bool mEveListen;
    private UIGameItemEx2 m_CostItem;
    private UnityEngine.GameObject m_CostLingQiGo;
    private UnityEngine.GameObject m_CostCoinGo;
    private UILabel m_CoinCostLabel;
    private UILabel m_LingqiLabel;
    private UnityEngine.GameObject m_CDTimeGo;
    private int m_SelectChannel;
    /// <summary>
    /// Remaining cooldown in whole seconds. Update counts it down and m_StartTime collects the
    /// frame time toward the next second.
    /// </summary>
    private int m_LeftCDTime;
    private float m_StartTime = 0f;
    /// <summary>
    /// Channel shown on P1; it drives FlushRightUI, SendXueweiUpRequest and the highlighted page
    /// dot.
    /// </summary>
    private int m_CurSelectChannelIndex;
    private ExUITab m_SingleChannelTab;
    /// <summary>
    /// Set once the dujie index reaches 8 and never cleared in this class; while set, every channel
    /// is drawn with all of its points filled.
    /// </summary>
    private bool m_ArriveMaxDujie;
    public CXiuxianPanel()
    {
    }

    private void Awake()
    {
        this.KINDS_OF_XIUXIAN = xyjClient.Setting.KindsOfXiuXian;
        // All lookups are relative to Anchor/Window; if it is missing, Awake binds nothing and the
        // fields stay null.
        UnityEngine.GameObject window = ObjectCommon.GetChild(base.gameObject, "Anchor/Window", false);
        if (window == null)
        {
            return;
        }
        ExUITab tab = ObjectCommon.GetChildExUITab(window, "Tab0");
        this.m_SingleChannelTab = ObjectCommon.GetChildExUITab(window, "Tab1");
        this.m_ChannelsPicGo = ObjectCommon.GetChild(window, "P0", false);
        if (this.m_ChannelsPicGo != null)
        {
            // The overview page starts visible; the single-channel page P1 is hidden further down.
            NGUITools.SetActive(this.m_ChannelsPicGo, true);
            UIButton childUIButton = ObjectCommon.GetChildUIButton(this.m_ChannelsPicGo, "Btn0");
            if (childUIButton != null)
            {
                EventDelegate.Set(childUIButton.onClick, new EventDelegate.Callback(this.OnClickClassUpBtn));
            }
            UnityEngine.GameObject groupGo = ObjectCommon.GetChild(this.m_ChannelsPicGo, "Group", false);
            int index = 0;
            System.Text.StringBuilderEx TempStrBuilder = new System.Text.StringBuilderEx(0x20);
            if (groupGo != null)
            {
                // Builds or reuses a ChannelNode for each of the eight slots and binds Btn{index}
                // with its Bar, l0, l1 and icon children.
                while (index < this.m_ChannelNodes.Length)
                {
                    if (this.m_ChannelNodes[index] == null)
                    {
                        this.m_ChannelNodes[index] = new ChannelNode();
                    }
                    // Clears the shared builder instead of allocating a new one on each pass; pass
                    // 3, for example, yields "Btn3" and then "Btn3/Bar".
                    TempStrBuilder.Remove(0, TempStrBuilder.Length);
                    TempStrBuilder.AppendFormat("Btn{0}", index.ToString());
                    this.m_ChannelNodes[index].m_ChannelButton = ObjectCommon.GetChildUIButton(groupGo, TempStrBuilder.ToString());
                    if (this.m_ChannelNodes[index].m_ChannelButton != null)
                    {
                        // CallbackByParameter passes the loop index, so OnClickChannelNode
                        // receives the channel number of the button that was pressed.
                        EventDelegate.Set(this.m_ChannelNodes[index].m_ChannelButton.onClick, new EventDelegate.CallbackByParameter(this.OnClickChannelNode), index);
                    }
                    this.m_ChannelNodes[index].m_ChannelSlider = ObjectCommon.GetChildUISlider(groupGo, TempStrBuilder.ToString() + "/Bar");
                    if (this.m_ChannelNodes[index].m_ChannelSlider != null)
                    {
                        // Bars start empty until FlushMeridianUI fills them from server data.
                        this.m_ChannelNodes[index].m_ChannelSlider.value = 0f;
                    }
                    this.m_ChannelNodes[index].m_ChannelNameLabel = ObjectCommon.GetChildUILabel(groupGo, TempStrBuilder.ToString() + "/l0");
                    this.m_ChannelNodes[index].m_OpenClassLabel = ObjectCommon.GetChildUILabel(groupGo, TempStrBuilder.ToString() + "/l1");
                    this.m_ChannelNodes[index].m_ChannelIcon = ObjectCommon.GetChild(groupGo, TempStrBuilder.ToString() + "/icon", false);
                    index++;
                }
            }
            this.m_TotalPropertyLabel = ObjectCommon.GetChildUIRichLabel(this.m_ChannelsPicGo, "propertyLabel");
            this.m_CostLingQiGo = ObjectCommon.GetChild(this.m_ChannelsPicGo, "lingqi", false);
            this.m_CostCoinGo = ObjectCommon.GetChild(this.m_ChannelsPicGo, "coin", false);
            // Attaches the item display used for the dujie item cost; clicking it opens the obtain
            // tooltip through ClickCostItem.
            this.m_CostItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(this.m_ChannelsPicGo, "it0");
            if (this.m_CostItem != null)
            {
                this.m_CostItem.SetOnClicked(new UIGameItemEx2.HandleItemClicked(this.ClickCostItem));
            }
            this.m_CoinCostLabel = ObjectCommon.GetChildUILabel(this.m_ChannelsPicGo, "coin/Label5");
            if (this.m_CoinCostLabel != null)
            {
                this.m_CoinCostLabel.text = string.Empty;
            }
            this.m_LingqiLabel = ObjectCommon.GetChildUILabel(this.m_ChannelsPicGo, "lingqi/Label4");
            if (this.m_LingqiLabel != null)
            {
                this.m_LingqiLabel.text = string.Empty;
            }
        }
        this.m_ChannelsUpGo = ObjectCommon.GetChild(window, "P1", false);
        if (this.m_ChannelsUpGo != null)
        {
            NGUITools.SetActive(this.m_ChannelsUpGo, false);
            UIButton forgeBtn = ObjectCommon.GetChildUIButton(this.m_ChannelsUpGo, "Btn0");
            if (forgeBtn != null)
            {
                EventDelegate.Set(forgeBtn.onClick, new EventDelegate.Callback(this.OnClickForgeBtn));
            }
            this.m_CDTimeGo = ObjectCommon.GetChild(this.m_ChannelsUpGo, "top/cdtime", false);
            if (this.m_CDTimeGo != null)
            {
                this.m_PointUpCDLabel = ObjectCommon.GetChildUILabel(this.m_CDTimeGo, "Label0");
                UIButton button2 = ObjectCommon.GetChildUIButton(this.m_CDTimeGo, "timebtn");
                if (button2 != null)
                {
                    EventDelegate.Set(button2.onClick, new EventDelegate.Callback(this.OnClickResetTimeBtn));
                }
            }
            this.m_SingleChannelIconBase = ObjectCommon.GetChildUISprite(this.m_ChannelsUpGo, "pointPic/Background");
            this.m_SingleChannelSlider = ObjectCommon.GetChildUISlider(this.m_ChannelsUpGo, "pointPic/Bar");
            this.m_SingleChannelNameLabel = ObjectCommon.GetChildUILabel(this.m_ChannelsUpGo, "top/channelName");
            this.m_ChannelTotalProValueLabel = ObjectCommon.GetChildUILabel(this.m_ChannelsUpGo, "Label1");
            this.m_LevelUpCoinGo = ObjectCommon.GetChild(this.m_ChannelsUpGo, "coin", false);
            this.m_LevelUpZhenQiGo = ObjectCommon.GetChild(this.m_ChannelsUpGo, "zhenqi", false);
            this.m_CostMoneyLabel = ObjectCommon.GetChildUILabel(this.m_ChannelsUpGo, "coin/Label10");
            if (this.m_CoinCostLabel != null)
            {
                this.m_CoinCostLabel.text = string.Empty;
            }
            if (this.m_CostMoneyLabel != null)
            {
                this.m_CostMoneyLabel.text = string.Empty;
            }
            this.m_CostZhenQiLabel = ObjectCommon.GetChildUILabel(this.m_ChannelsUpGo, "zhenqi/Label9");
            if (this.m_CostZhenQiLabel != null)
            {
                this.m_CostZhenQiLabel.text = string.Empty;
            }
            this.m_PropertyUpLabel = ObjectCommon.GetChildUILabel(this.m_ChannelsUpGo, "Label2");
            if (this.m_PropertyUpLabel != null)
            {
                this.m_PropertyUpLabel.text = string.Empty;
            }
            // sv/ExUIGrid hosts the ball carousel. Its centering component reports each finished
            // page turn to OnCenterFinished, which is how the selected channel changes.
            this.m_PointsPrefabParentObj = ObjectCommon.GetChild(this.m_ChannelsUpGo, "sv/ExUIGrid", false);
            if (this.m_PointsPrefabParentObj != null)
            {
                this.mUICenterOnChild = this.m_PointsPrefabParentObj.GetComponent<UICenterOnChildEx>();
                if (this.mUICenterOnChild != null)
                {
                    this.mUICenterOnChild.onFinished = new SpringExPanel.OnFinished(this.OnCenterFinished);
                }
                this.m_ExUiGrid = this.m_PointsPrefabParentObj.GetComponent<ExUIGrid>();
                // it0 is the ball template: OnShow uses it directly as channel 0, and
                // FlushSignleChannel clones it for later channels.
                this.m_PointsPrefabObj = ObjectCommon.GetChild(this.m_PointsPrefabParentObj, "it0", false);
            }
            this.m_PointUpProcessLabel = ObjectCommon.GetChildUILabel(this.m_ChannelsUpGo, "top/Label3");
            this.m_XiuXianPageItem = ObjectCommon.GetChildExUIListViewTest(this.m_ChannelsUpGo, "sv1/ExUIGrid/ExUIDragPanelContents/list");
            if (this.m_XiuXianPageItem != null)
            {
                // One page dot per setting entry. Entries whose item has no sprite stay null, and
                // all of them are hidden until FlushMeridianUI decides which to show.
                this.mPoints = new XiuXianPageItem[xyjClient.Setting.KindsOfXiuXian];
                int step = 0;
                while (step < xyjClient.Setting.KindsOfXiuXian)
                {
                    XiuXianPageItem item = this.m_XiuXianPageItem.AddElmToList<XiuXianPageItem>();
                    if (item.mSprite != null)
                    {
                        this.mPoints[step] = item;
                        this.mPoints[step].SetActive(false);
                    }
                    step++;
                }
            }
        }
    }

    public override void OnShow(object showParam = null)
    {
        // Handlers are registered before the info request is sent, so the GEXIUXIANINFOREADY reply
        // finds OnXiuxianInfoReady listening.
        this.SetEventListen(true);
        // On the first show only, the template object becomes ball item 0 so that the carousel
        // list lines up with channel indices.
        if ((this.mXiuxianDetailItemList != null) && (this.mXiuxianDetailItemList.Count == 0))
        {
            XiuxianDetailBallItem item = new XiuxianDetailBallItem();
            item.Init(this.m_PointsPrefabObj, 0);
            this.mXiuxianDetailItemList.Add(item);
        }
        // The reply arrives as GEXIUXIANINFOREADY, which triggers the full redraw in
        // OnXiuxianInfoReady.
        LorvoNor.MsgXiuxian.SendXiuxianInfoRequest();
        if (this.m_SingleChannelTab != null)
        {
            // Presses Tab1 so the panel opens on the single-channel tab.
            this.m_SingleChannelTab.pressed = true;
        }
    }

    public override void OnClose()
    {
        base.OnClear();
    }

    public override void OnRemove()
    {
        // Unsubscribes first so the singleton event manager stops calling into this panel once its
        // references are cleared below.
        this.SetEventListen(false);
        this.m_TitleLabel = null;
        this.m_XiuZhenStageLabel = null;
        this.m_PropertyUpLabel = null;
        this.m_PropertyUpTitleLabel = null;
        this.m_TotalPropertyTitleLabel = null;
        this.m_TotalPropertyLabel = null;
        this.m_AireSeaLabel = null;
        this.m_PointUpCDLabel = null;
        this.m_ChannelTotalProLabel = null;
        this.m_ChannelTotalProValueLabel = null;
        this.m_PointTotalProTitleLabel = null;
        this.m_PointTotalProValueLabel = null;
        this.m_CostZhenQiLabel = null;
        this.m_PointUpProcessLabel = null;
        this.m_AireSeaSlider = null;
        this.m_ChannelsPicGo = null;
        this.m_ChannelsUpGo = null;
        this.m_CostItem = null;
        this.m_LevelUpCoinGo = null;
        this.m_LevelUpZhenQiGo = null;
        this.m_CostLingQiGo = null;
        this.m_CostCoinGo = null;
        if (this.m_ChannelNodes != null)
        {
            int index = 0;
            int length = this.m_ChannelNodes.Length;
            while (index < length)
            {
                if (this.m_ChannelNodes[index] != null)
                {
                    this.m_ChannelNodes[index].m_ChannelNameLabel = null;
                    this.m_ChannelNodes[index].m_ChannelSlider = null;
                }
                index++;
            }
        }
        // Releases every ball item, including entry 0 built on the template object.
        if (this.mXiuxianDetailItemList != null)
        {
            for (int i = 0; i < this.mXiuxianDetailItemList.Count; i++)
            {
                if (this.mXiuxianDetailItemList[i] != null)
                {
                    this.mXiuxianDetailItemList[i].Release();
                }
            }
        }
        if (this.m_CostItem != null)
        {
            this.m_CostItem.Clear();
        }
        this.m_CostItem = null;
    }

    private void SetEventListen(bool bListen)
    {
        // Acts only on a real change of state, so calling it with the current value does nothing.
        if (bListen != this.mEveListen)
        {
            if (bListen)
            {
                ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEXIUXIANINFOREADY, new ClientEventManager.VoidDelegate(this.OnXiuxianInfoReady));
                ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEXIUXIANPOINTUPOK, new ClientEventManager.VoidDelegate(this.OnPointLevelUpOk));
                ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEXiuxianResetCDTime, new ClientEventManager.VoidDelegate(this.OnResetTimeCD));
                ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.enGEItemAdd, new ClientEventManager.VoidDelegate(this.OnItemAdd));
            }
            else
            {
                ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEXIUXIANINFOREADY, new ClientEventManager.VoidDelegate(this.OnXiuxianInfoReady));
                ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEXIUXIANPOINTUPOK, new ClientEventManager.VoidDelegate(this.OnPointLevelUpOk));
                ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEXiuxianResetCDTime, new ClientEventManager.VoidDelegate(this.OnResetTimeCD));
                ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.enGEItemAdd, new ClientEventManager.VoidDelegate(this.OnItemAdd));
            }
            this.mEveListen = bListen;
        }
    }

    private void Update()
    {
        // The countdown runs only while time remains. Frame time accumulates until it reaches one
        // second, then the accumulator resets to zero (the overshoot is dropped) and one second is
        // taken off. For example, frames of 0.6 s and 0.5 s give a single tick and lose 0.1 s.
        if (this.m_LeftCDTime > 0)
        {
            this.m_StartTime += Time.deltaTime;
            if (this.m_StartTime >= 1f)
            {
                this.m_StartTime = 0f;
                this.m_LeftCDTime--;
                this.SetLeftCDTime();
            }
        }
    }

    private void OnClickClassUpBtn()
    {
        // The dujie request is sent only when the cached ZhenQi and coin flags from the last
        // FlushMeridianPro both allow it.
        if (this.CheckDujie())
        {
            LorvoNor.MsgXiuxian.SendXiuDujieRequest();
        }
    }

    private void OnClickForgeBtn()
    {
        // Same gate for point-up, using the flags written by SetPointUpCostLabel during
        // FlushRightUI.
        if (this.CheckPointUp())
        {
            this.SendXueweiUpRequest();
        }
    }

    private void ClickCostItem(UIGameItemEx2 info)
    {
        // Shows the obtain tooltip for the dujie cost item so the player can see where to get it.
        if (info != null)
        {
            ItemSheet sheet = info.GetSheet();
            if (sheet != null)
            {
                Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(sheet, ShowTipsType.STT_Obtain);
            }
        }
    }

    private void SendXueweiUpRequest()
    {
        // The request carries the sheet ID of the channel currently centered on P1.
        XiuxianChannelSheet curChannel = Singleton<XiuxianManager>.GetInstance().GetCurChannel(this.m_CurSelectChannelIndex);
        if ((curChannel != null) && (curChannel.sheetID != null))
        {
            LorvoNor.MsgXiuxian.SendXueweiUpRequest((int) curChannel.sheetID.ID);
        }
    }

    private void OnCanNotAfford()
    {
        Singleton<MessageCodeMgr>.GetInstance().ShowMessage("XIUXIAN_BLUE_NOTENOUGH");
    }

    private void OnClickResetTimeBtn()
    {
        // Does nothing while no cooldown is running.
        if (this.m_LeftCDTime > 0)
        {
            // Month users reset straight away. Everyone else gets the affirm panel, whose confirm
            // callback is ResetCDResquest and whose text shows the cost from GetClearCDConsumeStr.
            if (Singleton<XiuxianManager>.GetInstance().IsMonthUser())
            {
                this.ResetCDResquest();
            }
            else
            {
                Singleton<AffrimManager>.GetInstance().OnAffirmed = new VoidDelegate(this.ResetCDResquest);
                Singleton<AffrimManager>.GetInstance().WarningWords = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("SpendResetCD"), this.GetClearCDConsumeStr());
                GameUIManager.instance.ShowWindow("affirm_panel", true, null, null);
            }
        }
    }

    private string GetClearCDConsumeStr()
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        // Cost is one unit per started minute plus one: 125 s gives 125/60 = 2, plus 1 = 3.
        int count = (this.m_LeftCDTime / 0x3c) + 1;
        TConsumeType type = Singleton<VItemManager>.GetInstance().GetConsumeReplaceType(TConsumeFunction.ClearXiuxianCd);
        int moneyValue = Singleton<MoneyManger>.GetInstance().GetMoneyValue(type);
        // When the balance of the replacement currency is below the count, the number is wrapped
        // in the SLackRed style markup.
        if (moneyValue < count)
        {
            builder.AppendFormat("[S=SLackRed]{0}[/S]", count);
        }
        else
        {
            builder.Append(count);
        }
        // Appends the currency icon markup for the two yuanbao types; any other type gets the bare
        // number.
        switch (type)
        {
            case TConsumeType.UnBoundYuanBao:
                builder.Append("<I=1,34,34>#ui_icon_1:xianyu</I>");
                break;

            case TConsumeType.BoundYuanBao:
                builder.Append("<I=1,34,34>#ui_icon_1:jinyuanbao</I>");
                break;
        }
        return builder.ToString();
    }

    private void ResetCDAffirm()
    {
        int count = this.m_LeftCDTime / 60;
        Singleton<VItemManager>.GetInstance().WantConsume(TConsumeFunction.ClearXiuxianCd, count, new VoidDelegate(this.ResetCDResquest), null, new VoidDelegate(this.OnCanNotAfford), false, null, 0);
    }

    /// <summary>
    /// The server answers with GEXiuxianResetCDTime, which OnResetTimeCD uses to reread the
    /// cooldown.
    /// </summary>
    private void ResetCDResquest()
    {
        LorvoNor.MsgXiuxian.SendXiuxianResetCDRequest();
    }

    private void OnClickChannelNode(int index)
    {
        if (this.mUICenterOnChild != null)
        {
            // Indexes at or beyond the open channel count are locked; the player sees
            // CHANNEL_NOT_OPEN and the page does not move.
            if (index >= Singleton<XiuxianManager>.GetInstance().GetOpenChanneListCount())
            {
                Singleton<Common.MessageCodeMgr>.Instance.ShowMessage("CHANNEL_NOT_OPEN");
            }
            else
            {
                if (this.m_SingleChannelTab != null)
                {
                    this.m_SingleChannelTab.pressed = true;
                }
                // Only the page turn happens here; the selection itself changes in
                // OnCenterFinished once centering completes.
                this.mUICenterOnChild.TurnToPage(index);
            }
        }
    }

    /// <summary>
    /// Balls are flushed before the right-side UI so that a newly cloned ball exists before the
    /// centered page is read.
    /// </summary>
    private void FlushPointUI()
    {
        this.FlushPoints();
        this.FlushRightUI();
    }

    private void FlushPoints()
    {
        int openChanneListCount = Singleton<XiuxianManager>.GetInstance().GetOpenChanneListCount();
        int index = 0;
        // Ascending order matters: each pass may append the next ball item, which keeps list index
        // and channel index equal.
        while (index < openChanneListCount)
        {
            this.FlushSignleChannel(index);
            index++;
        }
        // After balls may have been added, the pager and the grid are refreshed so that the new
        // children get pages and positions.
        if (this.mUICenterOnChild != null)
        {
            this.mUICenterOnChild.SetPage();
        }
        if (this.m_ExUiGrid != null)
        {
            this.m_ExUiGrid.Reposition();
        }
    }

    /// <summary>
    /// Redraws or creates the carousel ball for one channel from its open point index. It returns
    /// silently when the channel sheet, its points, the template or the grid is missing, or when
    /// the channel has no points.
    /// </summary>
    private void FlushSignleChannel(int channelIndex)
    {
        XiuxianChannelSheet curChannel = Singleton<XiuxianManager>.GetInstance().GetCurChannel(channelIndex);
        if (((curChannel != null) && (curChannel.GetPoints() != null)) && ((this.m_PointsPrefabParentObj != null) && (this.m_PointsPrefabObj != null)))
        {
            int channelOpenPointIndex = Singleton<XiuxianManager>.GetInstance().GetChannelOpenPointIndex(channelIndex);
            int pointsCount = Singleton<XiuxianManager>.GetInstance().GetPointsCount(channelIndex);
            if (pointsCount != 0)
            {
                // The open point index splits into completed classes and the point within the
                // current class: with 12 points per class, index 26 gives fullClassNum 2 and
                // pointIndex 2.
                int fullClassNum = channelOpenPointIndex / pointsCount;
                int pointIndex = channelOpenPointIndex % pointsCount;
                if (curChannel == null)
                {
                    return;
                }
                // On an exact multiple, for example index 24 with 12 points, the class is either
                // just starting or waiting for dujie. If fullClassNum plus the channel index
                // equals the dujie index, the bar shows 0; otherwise it shows 12 of 12.
                if ((fullClassNum * pointsCount) == channelOpenPointIndex)
                {
                    if ((fullClassNum + channelIndex) == Singleton<XiuxianManager>.GetInstance().m_DujieIndex)
                    {
                        pointIndex = 0;
                    }
                    else
                    {
                        pointIndex = pointsCount;
                    }
                }
                // After the final dujie every channel is drawn full regardless of the arithmetic
                // above.
                if (this.m_ArriveMaxDujie)
                {
                    pointIndex = pointsCount;
                }
                XiuxianDetailBallItem item = null;
                // The ball does not exist yet, so the template is cloned under the grid, activated
                // and named "it" plus the channel index.
                if (channelIndex >= this.mXiuxianDetailItemList.Count)
                {
                    float posX;
                    UnityEngine.GameObject ballGo = NGUITools.AddChild(this.m_PointsPrefabParentObj, this.m_PointsPrefabObj);
                    if (ballGo != null)
                    {
                        ballGo.SetActive(true);
                    }
                    // ballGo is checked for null above, but it is used here without that check.
                    ballGo.name = "it" + channelIndex.ToString();
                    item = new XiuxianDetailBallItem();
                    if (this.m_ExUiGrid != null)
                    {
                        // Places the clone one cell per channel along x, keeping the template's y.
                        // With cellWidth 200, channel 3 sits at x 600.
                        posX = this.m_ExUiGrid.cellWidth * channelIndex;
                    }
                    else
                    {
                        posX = 0f;
                    }
                    ballGo.transform.localPosition = new UnityEngine.Vector3(posX, ballGo.transform.localPosition.y, 0f);
                    item.Init(ballGo, channelIndex);
                    this.mXiuxianDetailItemList.Add(item);
                }
                else
                {
                    item = this.mXiuxianDetailItemList[channelIndex];
                }
                // The ball receives class count, points per class and filled points to draw its
                // detail.
                item.FlushSubShowinfo(fullClassNum, pointsCount, pointIndex);
                return;
            }
        }
    }

    private void FlushRightUI()
    {
        // Redraws P1 for the selected channel: property totals, icon, name, progress text, next
        // point's property gain and the point-up cost.
        XiuxianChannelSheet curChannel = Singleton<XiuxianManager>.GetInstance().GetCurChannel(this.m_CurSelectChannelIndex);
        if (curChannel != null)
        {
            UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (userEntity != null)
            {
                if (this.m_ChannelTotalProValueLabel != null)
                {
                    this.m_ChannelTotalProValueLabel.text = Singleton<XiuxianManager>.GetInstance().GetSelChannelProStr(this.m_CurSelectChannelIndex);
                }
                if ((this.m_SingleChannelIconBase != null) && (this.m_SingleChannelNameLabel != null))
                {
                    this.m_SingleChannelIconBase.spriteName = Singleton<XiuxianManager>.GetInstance().GetChannelShowSpName(this.m_CurSelectChannelIndex);
                    this.m_SingleChannelNameLabel.text = curChannel.GetChannelName();
                }
                int channelOpenPointIndex = Singleton<XiuxianManager>.GetInstance().GetChannelOpenPointIndex(this.m_CurSelectChannelIndex);
                int pointsCount = Singleton<XiuxianManager>.GetInstance().GetPointsCount(this.m_CurSelectChannelIndex);
                if (pointsCount != 0)
                {
                    // Uses the same class and point split and the same dujie and max overrides as
                    // FlushSignleChannel, so the label matches the ball.
                    int fullClassNum = channelOpenPointIndex / pointsCount;
                    int pointIndex = channelOpenPointIndex % pointsCount;
                    if ((fullClassNum * pointsCount) == channelOpenPointIndex)
                    {
                        if ((fullClassNum + this.m_CurSelectChannelIndex) == Singleton<XiuxianManager>.GetInstance().m_DujieIndex)
                        {
                            pointIndex = 0;
                        }
                        else
                        {
                            pointIndex = pointsCount;
                        }
                    }
                    if (this.m_ArriveMaxDujie)
                    {
                        pointIndex = pointsCount;
                    }
                    if (this.m_PointUpProcessLabel != null)
                    {
                        // The PointUpProcess format receives filled and total points, for example
                        // 5 and 12.
                        this.m_PointUpProcessLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PointUpProcess"), pointIndex, pointsCount);
                    }
                    // The next point to open follows the current open index. If it is past the
                    // last point, the channel is maxed: the property label shows
                    // XiuxianLevelUpEnough and the cost widgets are hidden.
                    int index = channelOpenPointIndex + 1;
                    if (index >= curChannel.GetPoints().Length)
                    {
                        if (this.m_PropertyUpLabel != null)
                        {
                            this.m_PropertyUpLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("XiuxianLevelUpEnough");
                        }
                        this.SetPointUpCostActive(false);
                        return;
                    }
                    if ((curChannel.GetPoints()[index] == null) || (this.m_PropertyUpLabel == null))
                    {
                        return;
                    }
                    DfnProperty getProperty = curChannel.GetPoints()[index].GetProperty;
                    if (getProperty == null)
                    {
                        this.m_PropertyUpLabel.text = string.Empty;
                    }
                    else
                    {
                        this.m_PropertyUpLabel.text = Singleton<XiuxianManager>.GetInstance().GetProperStr((int) getProperty.PropertyType, getProperty.ProFuc, getProperty.Value);
                    }
                    // A full class, including the waiting-for-dujie case, replaces the property
                    // gain with XiuxianLevelUpEnough.
                    if (pointIndex == pointsCount)
                    {
                        this.m_PropertyUpLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("XiuxianLevelUpEnough");
                    }
                    DfnAcupoint[] points = curChannel.GetPoints();
                    // Steps to the same next-point index used above in order to read its cost
                    // list.
                    channelOpenPointIndex++;
                    DfnCostOne[] one = null;
                    if (((points != null) && (channelOpenPointIndex < points.Length)) && ((points[channelOpenPointIndex] != null) && (points[channelOpenPointIndex].GetCostItem != null)))
                    {
                        one = points[channelOpenPointIndex].GetCostItem;
                        if (one == null)
                        {
                            this.SetPointUpCostActive(false);
                        }
                        else
                        {
                            // Each cost entry is mapped to a money type and drawn; entries that
                            // are neither ZhenQi nor coin are ignored by SetPointUpCostLabel.
                            this.SetPointUpCostActive(true);
                            for (int i = 0; i < one.Length; i++)
                            {
                                if (one[i] != null)
                                {
                                    EMoneyType moneyTypeBySheetName = Singleton<XiuxianManager>.GetInstance().GetMoneyType(one[i].SheetName);
                                    this.SetPointUpCostLabel(moneyTypeBySheetName, one[i].Count);
                                }
                            }
                            // The P1 bar is updated only on this path, where the next point has a
                            // cost list.
                            if (this.m_SingleChannelSlider != null)
                            {
                                this.m_SingleChannelSlider.value = ((float) pointIndex) / ((float) pointsCount);
                            }
                            return;
                        }
                        return;
                    }
                    this.SetPointUpCostActive(false);
                    return;
                }
            }
            return;
        }
    }

    private void SetPointUpCostActive(bool active)
    {
        // Shows or hides both point-up cost groups together.
        if (this.m_LevelUpCoinGo != null)
        {
            this.m_LevelUpCoinGo.SetActive(active);
        }
        if (this.m_LevelUpZhenQiGo != null)
        {
            this.m_LevelUpZhenQiGo.SetActive(active);
        }
    }

    private void SetPointUpCostLabel(EMoneyType moneyType, int count)
    {
        // Compares each cost with the player's holdings, colours the label and records the result
        // in the flag that CheckPointUp reads. ZhenQi is checked against the user entity and coin
        // against unbound money.
        if ((this.m_CostMoneyLabel != null) && (this.m_CostZhenQiLabel != null))
        {
            UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (userEntity != null)
            {
                switch (moneyType)
                {
                    case EMoneyType.ZhenQi:
                        if (this.m_CostZhenQiLabel == null)
                        {
                            break;
                        }
                        this.m_PointUpZhenQiEnough = userEntity.GetZhenQiValue() >= count;
                        this.m_CostZhenQiLabel.color = this.m_PointUpZhenQiEnough ? this.m_NormalColor : this.m_NotEnoughColor;
                        this.m_CostZhenQiLabel.text = count.ToString();
                        break;

                    case EMoneyType.Coin:
                        if (this.m_CostMoneyLabel != null)
                        {
                            this.m_PointUpMoneyEnough = Singleton<MoneyManger>.GetInstance().GetMoneyValue(TConsumeType.UnBoundMoney) >= count;
                            this.m_CostMoneyLabel.color = this.m_PointUpMoneyEnough ? this.m_NormalColor : this.m_NotEnoughColor;
                            this.m_CostMoneyLabel.text = count.ToString();
                        }
                        break;
                }
            }
        }
    }

    private void SetLeftCDTime()
    {
        if ((this.m_CDTimeGo != null) && (this.m_PointUpCDLabel != null))
        {
            // The cooldown group is visible only while seconds remain.
            if (this.m_LeftCDTime == 0)
            {
                this.m_CDTimeGo.SetActive(false);
            }
            else
            {
                this.m_CDTimeGo.SetActive(true);
            }
            if (this.m_LeftCDTime >= this.m_ShowRedTime)
            {
                this.m_PointUpCDLabel.color = UnityEngine.Color.red;
            }
            else
            {
                this.m_PointUpCDLabel.color = this.m_TimeNormalColor;
            }
            // Seconds are formatted by CountDownManager into the label text.
            this.m_PointUpCDLabel.text = Singleton<CountDownManager>.GetInstance().GetSecondMinuteHourStr(this.m_LeftCDTime);
        }
    }

    private void FlushMeridianUI()
    {
        // Redraws P0: a bar and name for each open channel, a lock hint for each remaining slot up
        // to 8, the dujie cost, and the carousel page dots.
        if (this.m_ChannelNodes != null)
        {
            int maxValue = 0;
            int value = 0;
            int openChanneListCount = Singleton<XiuxianManager>.GetInstance().GetOpenChanneListCount();
            int index = 0;
            while (index < openChanneListCount)
            {
                XiuxianChannelSheet curChannel = Singleton<XiuxianManager>.GetInstance().GetCurChannel(index);
                if (((curChannel != null) && (index < this.m_ChannelNodes.Length)) && (curChannel.GetPoints() != null))
                {
                    int channelOpenPointIndex = Singleton<XiuxianManager>.GetInstance().GetChannelOpenPointIndex(index);
                    int pointsCount = Singleton<XiuxianManager>.GetInstance().GetPointsCount(index);
                    // A zero point count ends the whole method. The remaining nodes, the lock
                    // hints, FlushMeridianPro and the page dots are then left as they were.
                    if (pointsCount == 0)
                    {
                        return;
                    }
                    int fullClassNum = channelOpenPointIndex / pointsCount;
                    int pointIndex = channelOpenPointIndex % pointsCount;
                    if ((fullClassNum * pointsCount) == channelOpenPointIndex)
                    {
                        if ((fullClassNum + index) == Singleton<XiuxianManager>.GetInstance().m_DujieIndex)
                        {
                            pointIndex = 0;
                        }
                        else
                        {
                            pointIndex = pointsCount;
                        }
                    }
                    if (this.m_ArriveMaxDujie)
                    {
                        pointIndex = pointsCount;
                    }
                    value += pointIndex;
                    maxValue += pointsCount;
                    // Passing the sheet marks the node as open, so it shows the channel name and
                    // icon.
                    this.SetMeridianValueByIndex(index, pointIndex, pointsCount, curChannel, null);
                }
                index++;
            }
            // Slots past the open channels are locked, and each hint names the dujie needed to
            // open it: with dujie index 2 and 3 open channels, slot 3 shows 2+0+2 = 4 and slot 4
            // shows 5.
            for (int i = openChanneListCount; i < 8; i++)
            {
                int pointsCount = Singleton<XiuxianManager>.GetInstance().GetPointsCount(i);
                this.SetMeridianValueByIndex(i, 0, pointsCount, null, string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("openJieNum"), (Singleton<XiuxianManager>.GetInstance().m_DujieIndex + (i - openChanneListCount)) + 2));
            }
            this.FlushMeridianPro();
            if (this.mPoints != null)
            {
                for (int j = 0; j < this.mPoints.Length; j++)
                {
                    if (this.mPoints[j] != null)
                    {
                        // With a single open channel there is nothing to page between, so every
                        // dot is hidden. Otherwise the dots for open channels are shown and only
                        // the selected one has its sprite active.
                        if (openChanneListCount == 1)
                        {
                            this.mPoints[j].SetActive(false);
                        }
                        else
                        {
                            this.mPoints[j].SetActive((j >= openChanneListCount) ? false : true);
                            if (this.mPoints[j].mSprite != null)
                            {
                                this.mPoints[j].mSprite.gameObject.SetActive((j == this.m_CurSelectChannelIndex) ? true : false);
                            }
                        }
                    }
                }
            }
        }
    }

    private void FlushMeridianPro()
    {
        // Needs both the property label and the cost item. Without a user entity or a dujie cost,
        // all cost widgets are hidden.
        if ((this.m_TotalPropertyLabel != null) && (this.m_CostItem != null))
        {
            this.m_TotalPropertyLabel.text = Singleton<XiuxianManager>.GetInstance().GetTotalPropertyStr();
            UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (userEntity == null)
            {
                this.SetCostActive(false);
                return;
            }
            DfnCostOne[] curDujieCost = Singleton<XiuxianManager>.GetInstance().GetCurDujieCost();
            if (curDujieCost == null)
            {
                this.SetCostActive(false);
            }
            else
            {
                this.SetCostActive(true);
                // Each dujie cost entry goes to SetAdvanceCostLabel, which routes it to the ZhenQi
                // label, the coin label or the item display by money type.
                for (int i = 0; i < curDujieCost.Length; i++)
                {
                    if (curDujieCost[i] != null)
                    {
                        EMoneyType costItemTypeBySheetName = Singleton<XiuxianManager>.GetInstance().GetMoneyType(curDujieCost[i].SheetName);
                        this.SetAdvanceCostLabel(costItemTypeBySheetName, curDujieCost[i].Count, curDujieCost[i].SheetName);
                    }
                }
                return;
            }
            return;
        }
    }

    private void SetCostActive(bool active)
    {
        // Shows or hides the cost item, ZhenQi group and coin group together.
        if (this.m_CostItem != null)
        {
            this.m_CostItem.gameObject.SetActive(active);
        }
        if (this.m_CostLingQiGo != null)
        {
            this.m_CostLingQiGo.SetActive(active);
        }
        if (this.m_CostCoinGo != null)
        {
            this.m_CostCoinGo.SetActive(active);
        }
    }

    private void SetAdvanceCostLabel(EMoneyType moneyType, int count, string sheetName)
    {
        if ((this.m_LingqiLabel != null) && (this.m_CoinCostLabel != null))
        {
            UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (userEntity != null)
            {
                switch (moneyType)
                {
                    case EMoneyType.ZhenQi:
                        if (this.m_CostZhenQiLabel == null)
                        {
                            break;
                        }
                        // ZhenQi cost is compared with the user's ZhenQi, and the result is cached
                        // for CheckDujie and shown on the lingqi label.
                        this.m_DujieLingqiEngough = userEntity.GetZhenQiValue() >= count;
                        this.m_LingqiLabel.color = this.m_DujieLingqiEngough ? this.m_NormalColor : this.m_NotEnoughColor;
                        this.m_LingqiLabel.text = count.ToString();
                        break;

                    case EMoneyType.Coin:
                        if (this.m_CostMoneyLabel != null)
                        {
                            // Coin cost is compared with unbound money and drawn on the coin
                            // label.
                            this.m_DujieMoneyEnough = Singleton<MoneyManger>.GetInstance().GetMoneyValue(TConsumeType.UnBoundMoney) >= count;
                            this.m_CoinCostLabel.color = this.m_DujieMoneyEnough ? this.m_NormalColor : this.m_NotEnoughColor;
                            this.m_CoinCostLabel.text = count.ToString();
                        }
                        break;

                    // Any other money type is treated as an item requirement. Its sheet name and
                    // count are stored so that FlushCostItem can redraw them again when items
                    // arrive.
                    default:
                        this.m_ClassUpCostSheetName = sheetName;
                        this.m_ClassUpCostNum = count;
                        this.FlushCostItem();
                        break;
                }
            }
        }
    }

    private void FlushCostItem()
    {
        if (this.m_CostItem != null)
        {
            // Looks up the item sheet by the stored name and counts the player's copies in the bag
            // and equipment. The display shows owned against needed, and m_DujieItemCostEnough
            // records whether owned covers the requirement.
            ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(this.m_ClassUpCostSheetName);
            if ((itemSheet != null) && (itemSheet.sheetID != null))
            {
                int itemCount = Singleton<PlayerInvManager>.GetInstance().GetItemCount(itemSheet.sheetID.Name, TItemAssemble.enBagEquip, false);
                this.m_CostItem.SetSheet(itemSheet, itemCount, this.m_ClassUpCostNum, true);
                this.m_DujieItemCostEnough = itemCount >= this.m_ClassUpCostNum;
            }
        }
    }

    private void OnXiuxianInfoReady(ClientEvent eve)
    {
        // Dujie index 8 means the final dujie has been reached, which switches every channel
        // display to full.
        if (Singleton<XiuxianManager>.GetInstance().m_DujieIndex == 8)
        {
            this.m_ArriveMaxDujie = true;
        }
        // Channels are initialised for the current dujie index before any flush, because every
        // flush reads those channels.
        Singleton<XiuxianManager>.GetInstance().InitXiuxianChannel(Singleton<XiuxianManager>.GetInstance().m_DujieIndex);
        this.FlushPointUI();
        this.FlushMeridianUI();
        this.m_LeftCDTime = Singleton<XiuxianManager>.GetInstance().GetLeftCDTime();
        // The cooldown label is redrawn immediately, and Update then keeps counting it down.
        this.SetLeftCDTime();
    }

    private void OnPointLevelUpOk(ClientEvent eve)
    {
        // Same max-dujie check as the info reply, since a point-up can complete the final stage.
        if (Singleton<XiuxianManager>.GetInstance().m_DujieIndex == 8)
        {
            this.m_ArriveMaxDujie = true;
        }
        // Only the selected channel's ball is redrawn, because only that channel changed.
        this.FlushSignleChannel(this.m_CurSelectChannelIndex);
        this.FlushRightUI();
        this.FlushMeridianUI();
        // Only the seconds are refreshed here; the label is redrawn by Update's next tick while
        // the value is positive.
        this.m_LeftCDTime = Singleton<XiuxianManager>.GetInstance().GetLeftCDTime();
    }

    private void OnResetTimeCD(ClientEvent eve)
    {
        this.m_LeftCDTime = Singleton<XiuxianManager>.GetInstance().GetLeftCDTime();
        this.SetLeftCDTime();
    }

    private void OnItemAdd(ClientEvent eve)
    {
        // New items can change the owned count of the dujie cost item, so its display and its
        // enough flag are recomputed.
        this.FlushCostItem();
    }

    private void OnCenterFinished()
    {
        // Acts only when centering lands on a page other than the last one handled.
        if ((this.mUICenterOnChild != null) && (this.m_CurPageIndex != this.mUICenterOnChild.pageIndex))
        {
            // The manager's current level is one-based, so page 2 becomes level 3.
            Singleton<XiuxianManager>.GetInstance().m_CurrentXiuxianLevel = (byte) (this.mUICenterOnChild.pageIndex + 1);
            this.m_CurSelectChannelIndex = this.mUICenterOnChild.pageIndex;
            this.FlushRightUI();
            if (this.mPoints != null)
            {
                if (this.mUICenterOnChild.pageIndex < 0)
                {
                    return;
                }
                // The dot highlight needs a page inside mPoints that has an entry; m_CurPageIndex
                // is recorded for any page from 0 to mPoints.Length.
                if (this.mUICenterOnChild.pageIndex <= this.mPoints.Length)
                {
                    if ((this.mUICenterOnChild.pageIndex < this.mPoints.Length) && (this.mPoints[this.mUICenterOnChild.pageIndex] != null))
                    {
                        for (int i = 0; i < this.mPoints.Length; i++)
                        {
                            if ((this.mPoints[i] != null) && (this.mPoints[i].mSprite != null))
                            {
                                if (i == this.mUICenterOnChild.pageIndex)
                                {
                                    this.mPoints[i].mSprite.SetActive(true);
                                }
                                else
                                {
                                    this.mPoints[i].mSprite.SetActive(false);
                                }
                            }
                        }
                    }
                    this.m_CurPageIndex = (byte) this.mUICenterOnChild.pageIndex;
                }
            }
        }
    }

    private bool CheckDujie()
    {
        // ZhenQi is checked before coin, so a player short of both sees only the ZhenQi message.
        if (!this.m_DujieLingqiEngough)
        {
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("XIUXIAN_STUDY_FAILED_BECAUSEOF_ZHENQI");
            return false;
        }
        if (!this.m_DujieMoneyEnough)
        {
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("XIUXIAN_STUDY_FAILED_BECAUSEOF_MONEY");
            return false;
        }
        return true;
    }

    private bool CheckPointUp()
    {
        // Same order and messages as CheckDujie, but against the point-up flags.
        if (!this.m_PointUpZhenQiEnough)
        {
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("XIUXIAN_STUDY_FAILED_BECAUSEOF_ZHENQI");
            return false;
        }
        if (!this.m_PointUpMoneyEnough)
        {
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("XIUXIAN_STUDY_FAILED_BECAUSEOF_MONEY");
            return false;
        }
        return true;
    }

    private int GetMeridianValueByIndex(int index)
    {
        return 0;
    }

    private void SetMeridianValueByIndex(int index, int value, int maxValue, XiuxianChannelSheet sheet, string name)
    {
        // A zero maxValue skips the node entirely, which keeps the bar from being set to NaN by
        // 0/0.
        if (((this.m_ChannelNodes != null) && (index < this.m_ChannelNodes.Length)) && ((this.m_ChannelNodes[index] != null) && (maxValue != 0)))
        {
            if (this.m_ChannelNodes[index].m_ChannelSlider != null)
            {
                this.m_ChannelNodes[index].m_ChannelSlider.value = ((float) value) / ((float) maxValue);
            }
            if ((this.m_ChannelNodes[index].m_ChannelNameLabel != null) && (this.m_ChannelNodes[index].m_OpenClassLabel != null))
            {
                // A null sheet marks a locked slot: the name is cleared, the open label shows the
                // unlock hint and the icon is hidden. An open channel shows its name and icon and
                // clears the hint.
                if (sheet == null)
                {
                    this.m_ChannelNodes[index].m_ChannelNameLabel.text = string.Empty;
                    this.m_ChannelNodes[index].m_OpenClassLabel.text = name;
                    if (this.m_ChannelNodes[index].m_ChannelIcon != null)
                    {
                        this.m_ChannelNodes[index].m_ChannelIcon.gameObject.SetActive(false);
                    }
                }
                else
                {
                    this.m_ChannelNodes[index].m_ChannelNameLabel.text = sheet.GetChannelName();
                    this.m_ChannelNodes[index].m_OpenClassLabel.text = string.Empty;
                    if (this.m_ChannelNodes[index].m_ChannelIcon != null)
                    {
                        this.m_ChannelNodes[index].m_ChannelIcon.gameObject.SetActive(true);
                    }
                }
            }
        }
    }
}
