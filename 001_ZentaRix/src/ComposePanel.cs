/*
 * Shows the quick-compose window for one gem. OnShow takes a list of strings: the gem sheet name,
 * then a slot id and a slot index parsed as unsigned integers. SetUIValues uses them to fill the
 * before/after item views, the material count and the two speed-up cost labels from the gem rule
 * sheet. Awake must run first, because it caches the child widgets SetUIValues writes into and
 * wires the close, compose and item-click handlers. Pressing compose asks VItemManager to approve
 * spending m_CostCoin, and its callback sends the quick-compose message with the stored slot id
 * and index.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using BellaZo;
using INVENTORY;

/// <summary>
/// <windowparam>NEW:1</windowparam>
/// <windowgoup>BASE</windowgoup>
/// <windowlayer>UI_LAYER_NORMAL</windowlayer>
/// </summary>
public class ComposePanel : GameUIPanelBase
{
    /// <summary>
    /// 合成前的物品
    /// </summary>
    private UIGameItemEx2 m_BeforGameItem;

    /// <summary>
    /// 合成后的物品
    /// </summary>
    private UIGameItemEx2 m_AfterGameItem;

    /// <summary>
    /// 加急合成 - 消耗灵气
    /// </summary>
    private ExUIRichLabel m_SpeedLingQiLabel;

    /// <summary>
    /// 加急合成 - 消耗金币
    /// </summary>
    private ExUIRichLabel m_SpeedCoinLabel;

    /// <summary>
    /// 合成前的数量
    /// </summary>
    private UILabel m_BeforeGemNumLabel;

    /// <summary>
    /// 宝石的名称
    /// </summary>
    private UILabel m_BeforeGemNameLabel;

    /// <summary>
    /// 合成后的数量
    /// </summary>
    private UILabel m_AfterGemNumLabel;

    /// <summary>
    /// 合成后的宝石名称
    /// </summary>
    private UILabel m_AfterGemNameLabel;

    /// <summary>
    /// 合成消耗灵气
    /// </summary>
    private int m_CostLQ;

    /// <summary>
    /// 合成消耗金币
    /// </summary>
    private int m_CostCoin;

    /// <summary>
    /// 宝石合成规则表
    /// </summary>
    private DfnGemCompose m_DfnGemCompose;

    /// <summary>
    /// 合成后的物品信息
    /// </summary>
    private ItemSheet m_AfterItemsheet;

    /// <summary>
    /// 合成前的物品信息
    /// </summary>
    private ItemSheet m_BeforeItemSheet;

    /// <summary>
    /// 在仓库中的唯一id
    /// </summary>
    private uint m_SlotId;

    /// <summary>
    /// 目标格子id
    /// </summary>
    private uint m_SlotIndex;

    public ComposePanel()
    {

    }

    /// <summary>
    /// MonoBehaviour method.
    /// </summary>
    void Awake()
    {
        // windows
        GameObject window = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        // Every lookup in Awake is null-checked, so a prefab missing a child leaves that field
        // null and every later writer skips it.
        if (window != null)
        {
            // close btn
            UIButton closeBtn = ObjectCommon.GetChildUIButton(window, "Btn0");
            if (closeBtn != null)
            {
                // NGUI's EventDelegate.Set replaces the delegates already on the button rather
                // than adding to them, so wiring twice does not fire the handler twice.
                EventDelegate.Set(closeBtn.onClick, OnClickCloseBtn);
            }

            UIButton composeBtn = ObjectCommon.GetChildUIButton(window, "Btn1");
            if (composeBtn != null)
            {
                EventDelegate.Set(composeBtn.onClick, OnClickComposeBtn);
            }

            // 合成的宝石
            GameObject jo = ObjectCommon.GetChild(window, "J0", false);
            if (jo != null)
            {
                // 物品icon
                m_BeforGameItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(jo, "it0");
                if (m_BeforGameItem != null)
                {
                    // Both item views route to the same handler, which reads the sheet from
                    // whichever view was clicked and shows its tooltip.
                    m_BeforGameItem.SetOnClicked(OnClickItemBtn);
                }

                // 宝石名称
                m_BeforeGemNameLabel = ObjectCommon.GetChildUILabel(jo, "Label0");
                if (m_BeforeGemNameLabel != null)
                {
                    // Labels start blank so no template text shows when the panel opens without
                    // usable parameters.
                    m_BeforeGemNameLabel.text = string.Empty;
                }

                // 合成物品的数量
                m_BeforeGemNumLabel = ObjectCommon.GetChildUILabel(jo, "Label1");
                if (m_BeforeGemNumLabel != null)
                {
                    m_BeforeGemNumLabel.text = string.Empty;
                }
            }

            //合成后的宝石
            jo = ObjectCommon.GetChild(window, "J1", false);
            if (jo != null)
            {
                // 物品icon
                m_AfterGameItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(jo, "it0");
                if (m_AfterGameItem != null)
                {
                    m_AfterGameItem.SetOnClicked(OnClickItemBtn);
                }

                // 宝石名称
                m_AfterGemNameLabel = ObjectCommon.GetChildUILabel(jo, "Label0");
                if (m_AfterGemNameLabel != null)
                {
                    m_AfterGemNameLabel.text = string.Empty;
                }

                // 合成后的数量
                m_AfterGemNumLabel = ObjectCommon.GetChildUILabel(jo, "Label1");
                if (m_AfterGemNumLabel != null)
                {
                    m_AfterGemNumLabel.text = string.Empty;
                }
            }

            m_SpeedLingQiLabel = ObjectCommon.GetChildRichLabel(window, "rl1");
            if (m_SpeedLingQiLabel != null)
            {
                m_SpeedLingQiLabel.text = string.Empty;
                // The spirit cost label is deactivated here; SetUIValues later writes its text but
                // never changes its active state.
                m_SpeedLingQiLabel.gameObject.SetActive(false);
            }

            m_SpeedCoinLabel = ObjectCommon.GetChildRichLabel(window, "rl0");
            if (m_SpeedCoinLabel != null)
            {
                m_SpeedCoinLabel.text = string.Empty;
            }
        }
    }

    public override void OnShow(object showParam = null)
    {
        string sheetName = string.Empty;
        List<string> param = showParam as List<string>;
        // A showParam that is not a List<string> returns before anything is touched, so the panel
        // keeps whatever the previous show displayed, slot ids included.
        if (param == null)
        {
            return;
        }

        if (param.Count > 0)
        {
            sheetName = param[0];
        }

        if (param.Count > 1)
        {
            // TryParse writes 0 into m_SlotId when the text is not a valid uint. With fewer than
            // two entries the old value from an earlier show stays, e.g. ["name"] alone keeps the
            // last slot id and index.
            uint.TryParse(param[1], out m_SlotId);
        }

        if (param.Count > 2)
        {
            uint.TryParse(param[2], out m_SlotIndex);
        }

        SetUIValues(sheetName);
    }

    public override void OnClose()
    {
       
    }

    public override void OnRemove()
    {
        // Only widget references are dropped; the cost totals, sheets and slot ids are not reset
        // here.
        m_BeforGameItem = null;

        m_AfterGameItem = null;

        m_SpeedLingQiLabel = null;

        m_SpeedCoinLabel = null;

        m_BeforeGemNumLabel = null;

        m_BeforeGemNameLabel = null;

        m_AfterGemNumLabel = null;

        m_AfterGemNameLabel = null;
    }

    /// <summary>
    /// 设置UI显示的数值
    /// </summary>
    private void SetUIValues(string sheetName)
    {
        // The result is cast with as, so a sheet of another type counts as missing and every label
        // keeps its earlier text.
        this.m_BeforeItemSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(sheetName) as ItemSheet;
        if (m_BeforeItemSheet == null)
        {
            return;
        }

        GemRuleSheet gemRuleSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetGemRuleSheet();
        if (gemRuleSheet == null)
        {
            return;
        }

        // Compose rules are keyed by the level being produced: a level-3 gem reads entry 4, and
        // that entry's materialCount becomes the before-side quantity.
        m_DfnGemCompose = gemRuleSheet.GetGemCompose(m_BeforeItemSheet.gemLevel + 1);
        if (m_DfnGemCompose == null)
        {
            return;
        }

        if (m_BeforeGemNumLabel != null)
        {
            m_BeforeGemNumLabel.text = string.Format("x {0}", m_DfnGemCompose.materialCount);
        }
            

        if (m_AfterGemNumLabel != null)
        {
            // One composition always yields a single item, so the after side is fixed at one.
            m_AfterGemNumLabel.text = "x 1";
        }

        if (m_BeforGameItem != null)
        {
            m_BeforGameItem.SetSheet(m_BeforeItemSheet);
        }

        if (m_BeforeGemNameLabel != null)
        {
            m_BeforeGemNameLabel.text = m_BeforeItemSheet.m_Name;
        }
        

        // The target sheet is named by the source gem's gemTarget field; if it cannot be found,
        // the after icon and name keep their previous content while the rest is still refreshed.
        m_AfterItemsheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(m_BeforeItemSheet.gemTarget) as ItemSheet;
        if (m_AfterGameItem != null && m_AfterItemsheet != null)
        {
            m_AfterGameItem.SetSheet(m_AfterItemsheet);
        }

        if (m_AfterGemNameLabel != null && m_AfterItemsheet != null)
        {
            m_AfterGemNameLabel.text = m_AfterItemsheet.m_Name;
        }

        // 玩家身上的灵气
        int lingqi = 0;
        // The spirit balance is read only when entity 0 is a UserEntity; otherwise lingqi stays 0
        // and any positive compose cost is styled as unaffordable.
        T3GameClient.UserEntity mainUser = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetEntity(0) as T3GameClient.UserEntity;
        if (mainUser != null)
        { 
            lingqi = T3GameClient.Singleton<Riches>.GetInstance().GetRiches(TRichesType.LingQi);
        }

        if (m_DfnGemCompose == null)
        {
            return;
        }
        // Totals add the compose rule plus the remove and enchase rules for the current level. For
        // example, compose 100 spirit and 2000 coin, remove 10 and 50, enchase 20 and 100 give
        // m_CostLQ 130 and m_CostCoin 2150. A missing remove or enchase rule contributes nothing.
        m_CostLQ = m_DfnGemCompose.lingQi;
        m_CostCoin = m_DfnGemCompose.cost;
        // 查找卸下宝石需要的费用
        DfnGemRemove gemRemoveRule = gemRuleSheet.GetDfnGemRemove(m_BeforeItemSheet.gemLevel);
        if (gemRemoveRule != null)
        {
            m_CostLQ += gemRemoveRule.lingQi;
            m_CostCoin += gemRemoveRule.cost;
        }

        // 查找镶嵌宝石要的费用
        DfnGemEnchase gemEnchaseRule = gemRuleSheet.GetDfnGemEnchase(m_BeforeItemSheet.gemLevel);
        if (gemEnchaseRule != null)
        {
            m_CostLQ += gemEnchaseRule.lingQi;
            m_CostCoin += gemEnchaseRule.cost;
        }

        // 显示加急灵气费用
        if (m_SpeedLingQiLabel != null)
        {
            // When the balance is below the compose rule's lingQi, the amount is wrapped in the
            // TextDecrease style tag instead of plain text.
            if (lingqi >= m_DfnGemCompose.lingQi)
            {
                m_SpeedLingQiLabel.text = string.Format("{0}：{1}{2}", GalsaTix.StringManagerParser.instance().GetStaticStringVal("GemSpeedLingqi"), m_CostLQ, "<I=1,34,34>#ui_icon_1:lingqi</I>");
            }
            else
            {
                // 灵气不够显示红色
                m_SpeedLingQiLabel.text = string.Format("{0}：<S=TextDecrease>{1}</S>{2}", GalsaTix.StringManagerParser.instance().GetStaticStringVal("GemSpeedLingqi"), m_CostLQ, "<I=1,34,34>#ui_icon_1:lingqi</I>");
            }
        }

        // 显示加急金币费用
        if (m_SpeedCoinLabel != null)
        {
            // The currency icon comes from GemSlotManager for the rule's moneyType, so the coin
            // label shows whichever money the rule charges in.
            m_SpeedCoinLabel.text = string.Format("{0}：{1}{2}", GalsaTix.StringManagerParser.instance().GetStaticStringVal("GemSpeedLingqi"), m_CostCoin, T3GameClient.Singleton<T3GameClient.GemSlotManager>.Instance.GetMoneyImage(m_DfnGemCompose.moneyType));
        }
    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    private void OnClickCloseBtn()
    {
        // Closing goes through the window manager by the registered name, not by hiding this
        // GameObject.
        GameUIManager.instance.CloseWindowToRollback("compose_panel");
    }

    /// <summary>
    /// 确认合成
    /// </summary>
    private void OnClickComposeBtn()
    {
        // WantConsume receives only the coin total. OnComposeGem is passed as its callback, so the
        // compose message is sent only when that call invokes it.
        T3GameClient.Singleton<VItemManager>.GetInstance().WantConsume(TConsumeFunction.GemCompose, m_CostCoin, OnComposeGem);
    }

    /// <summary>
    /// 合成宝石
    /// </summary>
    private void OnComposeGem()
    {
        // The slot id and index come from the latest OnShow that supplied them; before any were
        // supplied both are 0.
        LorvoNor.MsgGem.SendGemQuickCompose(m_SlotId, m_SlotIndex);
    }

    /// <summary>
    /// 显示道具tips
    /// </summary>
    private void OnClickItemBtn(UIGameItemEx2 currentSel)
    {
        // An item view with no sheet set, for example the after view when gemTarget was not found,
        // shows no tooltip.
        if (currentSel == null || currentSel.GetSheet() == null)
        {
            return;
        }

        T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(currentSel.GetSheet(), ShowTipsType.STT_ItemSheet);
    }
}
