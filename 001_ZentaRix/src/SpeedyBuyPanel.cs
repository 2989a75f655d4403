/*
 * Quick-buy window for gem materials. OnShow takes a gem sheet name, and SetUIValues picks a shop
 * entry from the combined red-diamond and ShopBegin Tab2 lists. It then shows how many of that
 * goods item the player has and suggests buying the shortfall for the next composition. The
 * quantity lives in m_BuyNumLabel's text and is re-parsed into m_BuyNum before each cost refresh
 * and purchase, so the +/- buttons, the keypad's emNumChange event and the first suggestion all
 * feed one value. OnBuyBtn checks the balance with CheckOk, then buys through SuperTradeManager
 * only for 1 to 99 items.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Common;
using BellaZo;
using INVENTORY;

/// <summary>
/// <windowparam>NEW:1</windowparam>
/// <windowgoup>BASE</windowgoup>
/// <windowlayer>UI_LAYER_NORMAL</windowlayer>
/// </summary>
public class SpeedyBuyPanel : GameUIPanelBase
{
    /// <summary>
    /// 购买数量限制为1到99
    /// </summary>
    private const int mMinBuyQuantity = 1;
    /// <summary>
    /// The +/- buttons and the purchase keep to these bounds, but SetUIValues can still display 0
    /// when the player already has enough.
    /// </summary>
    private const int mMaxBuyQuantity = 99;

    /// <summary>
    /// 宝石图标
    /// </summary>
    private UIGameItemEx2 m_GemGameItem;

    /// <summary>
    /// 宝石名称
    /// </summary>
    private UILabel m_GemNameLabel;

    /// <summary>
    /// 表示已经有的宝石数量
    /// </summary>
    private UILabel m_AlearyHaveNumLabel;

    /// <summary>
    /// 购买宝石数量控件
    /// </summary>
    private UILabel m_BuyNumLabel;

    /// <summary>
    /// 购买所费现货控件
    /// </summary>
    private UILabel m_BuyCostLabel;

    /// <summary>
    /// 购买货币
    /// </summary>
    private ItemSheet m_PriceSheet;

    /// <summary>
    /// 价格
    /// </summary>
    private int m_Price;

    /// <summary>
    /// 商品ID
    /// </summary>
    private int m_GoodsId;

    /// <summary>
    /// 购买数量
    /// </summary>
    private int m_BuyNum;

    /// <summary>
    /// 字符串处理
    /// </summary>
    private StringBuilder m_StrBuilder = new StringBuilder(32);

    public SpeedyBuyPanel()
    {

    }

    /// <summary>
    /// MonoBehaviour method.
    /// </summary>
    void Awake()
    {
        GameObject window = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (window != null)
        {
            UIButton btn = ObjectCommon.GetChildUIButton(window, "Btn0");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnCloseBtn);
            }

            m_GemGameItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(window, "it");

            m_GemNameLabel = ObjectCommon.GetChildUILabel(window, "l0");

            m_AlearyHaveNumLabel = ObjectCommon.GetChildUILabel(window, "l1value");

            // -
            UIButton reduceBtn = ObjectCommon.GetChildUIButton(window, "b-");
            if (reduceBtn != null)
            {
                EventDelegate.Set(reduceBtn.onClick, OnClickReduceBtn);
            }

            //+
            UIButton addBtn = ObjectCommon.GetChildUIButton(window, "b+");
            if (addBtn != null)
            {
                EventDelegate.Set(addBtn.onClick, OnClickAddBtn);
            }

            // 购买宝石数量
            this.m_BuyNumLabel = ObjectCommon.GetChildUILabel(window, "Input/l1");

            // 弹出数字键盘
            GameObject showNumPanelObj = ObjectCommon.GetChild(window, "Input/ss1", false);
            // ss1 is a plain GameObject rather than a UIButton, so its click comes through a
            // UIEventListener and opens the keypad.
            if (showNumPanelObj != null)
            {
                UIEventListener listener = UIEventListener.Get(showNumPanelObj);
                if (listener != null)
                {
                    listener.onClick = OnClickShowNumPanelBtn;
                }
            }

            // 价格
            this.m_BuyCostLabel = ObjectCommon.GetChildUILabel(window, "l3value");

            // 购买按钮
            UIButton buyBtn = ObjectCommon.GetChildUIButton(window, "Btn1");
            if (buyBtn != null)
            {
                EventDelegate.Set(buyBtn.onClick, OnBuyBtn);
            }
        }

        // Keypad presses reach this panel through the client event rather than a direct call, and
        // OnNumChange copies their text into the quantity label.
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.emNumChange, OnNumChange);
    }

    public override void OnShow(object showParam = null)
    {
        string sheetName = string.Empty;
        List<string> param = showParam as List<string>;
        // A missing or empty list gives an empty name, and SetUIValues then returns at once,
        // leaving the previous contents.
        if (param != null && param.Count > 0)
        {
            sheetName = param[0];
        }

        SetUIValues(sheetName);
    }

    /// <summary>
    /// 设置UI初值以及物品
    /// </summary>
    private void SetUIValues(string sheetName)
    {
        if (string.IsNullOrEmpty(sheetName))
        {
            return;
        }

        // The requested gem's sheet is only checked for existence; the goods sheet chosen next
        // drives everything else.
        ItemSheet tempSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(sheetName);
        if (tempSheet == null)
        {
            return;
        }

        CSuperGoods superData = GetNearSuperGoodsBySheetId(sheetName);
        if (superData == null)
        {
            return;
        }

        // 购买商品表名
        sheetName = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetNameByID(superData._GoodsSheet);

        // 获取拥有的数量
        int count = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemCount(sheetName, TItemAssemble.enBagEquip, false);
        // From here sheetName is the goods sheet, which can be a lower-level gem than the one
        // requested. The owned count covers enBagEquip, while the search below walks only the
        // bag's enchase-gem list.
        if (m_AlearyHaveNumLabel != null)
        {
            m_AlearyHaveNumLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("AlreadyHave"), count);
        }

        PlayerInvManager.CItemFilterParam param = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.EnchaseGem);
        List<TInvLocation> itemList = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBag, null);

        ItemSheet findSheet = null;
        ItemSheet itemSheet = null;
        // The sheet object is taken from a held bag item when one matches the goods name;
        // otherwise the sheet manager lookup after the loop supplies it.
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i] == null)
            {
                continue;
            }

            itemSheet = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemSheet(itemList[i]);
            if (itemSheet == null)
            {
                continue;
            }

            if (itemSheet.sheetID.Name == sheetName)
            {
                findSheet = itemSheet;
                break;
            }
        }

        GemRuleSheet gemRuleSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetGemRuleSheet();
        if (gemRuleSheet == null)
        {
            return;
        }

        if (findSheet == null)
        {
            findSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(sheetName) as ItemSheet;
        }

        // m_GoodsId is stored before any later early return, so a purchase always targets the
        // entry chosen on this show.
        m_GoodsId = superData._ID;

        // 宝石图标
        if (m_GemGameItem != null)
        {
            m_GemGameItem.SetSheet(findSheet);
        }

        // 宝石名称
        if (m_GemNameLabel != null)
        {
            m_GemNameLabel.text = findSheet.m_Name;
        }

        // The suggestion is based on composing the goods gem into the next level, not the
        // requested gem.
        DfnGemCompose dfnGemCompose = gemRuleSheet.GetGemCompose(findSheet.gemLevel + 1);
        if (dfnGemCompose == null)
        {
            // Without a compose rule the quantity and cost labels are blanked, while m_PriceSheet
            // and m_Price keep values from an earlier show.
            if (m_BuyNumLabel != null)
            {
                m_BuyNumLabel.text = string.Empty;
            }

            if (m_BuyCostLabel != null)
            {
                m_BuyCostLabel.text = string.Empty;
            }
            return;
        }

        // 购买数量
        m_BuyNum = dfnGemCompose.materialCount - count;
        // For example, materialCount 3 with 1 held suggests 2, and holding 5 gives -2, which is
        // clamped to 0.
        if (m_BuyNum <= 0)
        {
            m_BuyNum = 0;
        }
        if (m_BuyNumLabel != null)
        {
            m_BuyNumLabel.text = m_BuyNum.ToString();
        }

        if (superData == null)
        {
            return;
        }

        // The price currency's sheet supplies the atlas and icon used in the cost label and the
        // name CheckOk compares.
        m_PriceSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(superData._PriceSheet);
        if (m_PriceSheet == null)
        {
            return;
        }

        // m_Price is the unit price; UpdateCostLabel multiplies it by the quantity.
        m_Price = superData._Price;

        // 购买货币
        UpdateCostLabel();
    }

    /// <summary>
    /// 根据物品表名字中第5到7位的数据表示物品等级
    /// </summary>
    private int GetSheetLevel(uint sheetId)
    {
        // The level is three characters from index 5 of the sheet name, so a name whose characters
        // 5 to 7 are "012" gives 12. An unknown ID or a name shorter than 8 returns -1, while
        // non-numeric characters return 0 because TryParse overwrites level with 0 on failure.
        int level = -1;
        string sheetName = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetNameByID(sheetId);
        if (string.IsNullOrEmpty(sheetName) || sheetName.Length < 8)
        {
            return level;
        }

        int.TryParse(sheetName.Substring(5, 3), out level);
        return level;
    }

    /// <summary>
    /// 超级商店的数据进行交换
    /// </summary>
    private void SortSuperGoodsList(List<CSuperGoods> goodsList)
    {
        // Bubble sort by level, highest first: each pass moves the lowest-level entry toward the
        // end, and ties keep their order. For example, levels [2, 5, 3] become [5, 2, 3], then [5,
        // 3, 2].
        if (goodsList == null)
        {
            return;
        }

        CSuperGoods tempData = null;
        for (int i = 0; i < goodsList.Count; ++i)
        {
            for (int j = 0; j < goodsList.Count - 1 - i; j++)
            {
                if (goodsList[j] == null)
                {
                    continue;
                }

                int back = GetSheetLevel(goodsList[j]._GoodsSheet);
                int next = GetSheetLevel(goodsList[j + 1]._GoodsSheet);
                if (back < next)
                {
                    tempData = goodsList[j];
                    goodsList[j] = goodsList[j + 1];
                    goodsList[j + 1] = tempData;
                }
            }
        }
    }

    /// <summary>
    /// 找到最接近宝石最低级别的那个的商品数据
    /// </summary>
    private CSuperGoods GetNearSuperGoodsBySheetId(string sheetName)
    {
        // Keeps shop entries whose goods name contains the first four characters of the request,
        // sorts them highest level first, and returns the first one whose level is at or below the
        // requested gem's. With a request at level 4 and goods at 6, 3 and 1, the level-3 entry is
        // chosen; if every entry is higher, null is returned.
        if (string.IsNullOrEmpty(sheetName))
        {
            return null;
        }

        List<CSuperGoods> redShopList = T3GameClient.Singleton<SuperTradeManager>.Instance.GetShop(TSHOPTYPE.RedDiamond, GoodsSubTab.Tab2);
        List<CSuperGoods> blueShopList = T3GameClient.Singleton<SuperTradeManager>.Instance.GetShop(TSHOPTYPE.ShopBegin, GoodsSubTab.Tab2);
        if (redShopList == null || blueShopList == null)
        {
            return null;
        }

        redShopList.AddRange(blueShopList);

        // 拿到前四位字符，看是不是宝石的表名
        if (sheetName.Length <= 4)
        {
            // Names of four characters or fewer cannot yield a prefix longer than themselves, so
            // no entry is chosen.
            return null;
        }

        string name = sheetName.Substring(0, 4);
        string tempName = string.Empty;
        List<CSuperGoods> tempList = new List<CSuperGoods>();
       foreach (CSuperGoods item in redShopList)
        {
            if (item == null)
            {
                continue;
            }

            tempName = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetNameByID(item._GoodsSheet);
            if (string.IsNullOrEmpty(tempName) == false && tempName.Contains(name) == true && sheetName.Length > 8)
            {
                tempList.Add(item);
            }
        }

        SortSuperGoodsList(tempList);

        if (tempList == null)
        {
            return null;
        }

        uint sheetId = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetIDByName(sheetName);
        // The requested gem's level uses the same name rule as the goods, so both compare on one
        // scale.
        int formulaLevel = this.GetSheetLevel(sheetId);
        foreach (CSuperGoods item in tempList)
        {
            if (item == null)
            {
                continue;
            }

            if (formulaLevel >= GetSheetLevel(item._GoodsSheet))
            {
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// 清理数据
    /// </summary>
    public override void OnClose()
    {

    }

    public override void OnRemove()
    {
        m_GemGameItem = null;

        m_GemNameLabel = null;

        m_AlearyHaveNumLabel = null;

        m_BuyNumLabel = null;

        m_BuyCostLabel = null;
    }

    /// <summary>
    /// 当购买数量的时候触发的事件
    /// </summary>
    /// <param name="eve"></param>
    private void OnNumChange(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        string numString = string.Empty;
        // Parameter 0 is the keypad's current text, "0" to "99".
        eve.GetParameterString(ref numString, 0);

        if (this.m_BuyNumLabel != null)
        {
            // The label text becomes the quantity directly, and UpdateCostLabel re-parses it, so a
            // keypad value replaces whatever the +/- buttons set.
            this.m_BuyNumLabel.text = numString;
        }

        // 更新花费
        this.UpdateCostLabel();
    }

    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    private void OnCloseBtn()
    {
        // The keypad is closed as well when it is showing, so it is not left open without this
        // panel.
        GameUIManager.instance.CloseWindowToRollback("speedy_buy_panel");

        // 如果数字键盘面板是打开的，则关闭
        if(GameUIManager.instance.IsPanelVisible("num_panel") == true)
        {
            GameUIManager.instance.CloseWindowToRollback("num_panel");
        }
    }

    /// <summary>
    /// 进行购买操作
    /// </summary>
    private void OnBuyBtn()
    {
        if (this.m_BuyNumLabel != null)
        {
            // Re-reading the label picks up keypad input. Text that does not parse sets m_BuyNum
            // to 0, which then fails the range check.
            int.TryParse(this.m_BuyNumLabel.text, out this.m_BuyNum);
        }

        // On a shortfall CheckOk may show a recharge prompt, and the window stays open.
        if (!this.CheckOk())
        {
            return;
        }

        // An out-of-range count such as 0 skips the purchase, but the window still closes below.
        if (this.m_BuyNum >= mMinBuyQuantity && this.m_BuyNum <= mMaxBuyQuantity)
        {
            T3GameClient.Singleton<SuperTradeManager>.GetInstance().BuyGoods(TSHOPTYPE.NewShop, m_GoodsId, (uint)this.m_BuyNum);
        }

        GameUIManager.instance.CloseWindowToRollback("speedy_buy_panel");
    }

    private void OnClickReduceBtn()
    {
        // m_BuyNum was last synced from the label, so this steps from the shown value; 1 stays at
        // 1.
        --m_BuyNum;

        if (m_BuyNum < mMinBuyQuantity)
        {
            m_BuyNum = mMinBuyQuantity;
        }

        if (m_BuyNumLabel != null)
        {
            m_BuyNumLabel.text = m_BuyNum.ToString();
        }

        // 更新花费
        UpdateCostLabel();
    }

    private void OnClickAddBtn()
    {
        // At 99 the value stays at 99.
        ++m_BuyNum;

        if (m_BuyNum > mMaxBuyQuantity)
        {
            m_BuyNum = mMaxBuyQuantity;
        }

        if (m_BuyNumLabel != null)
        {
            m_BuyNumLabel.text = m_BuyNum.ToString();
        }

        // 更新花费
        UpdateCostLabel();
    }

    /// <summary>
    /// 弹出数字键盘
    /// </summary>
    private void OnClickShowNumPanelBtn(GameObject gameObj)
    {
        List<Vector3> _param = new List<Vector3>();

        // A fixed local position for the keypad window, applied by NumPanel.OnShow.
        _param.Add(new Vector3(-57, 90, 0));

        GameUIManager.instance.ShowWindow("num_panel", true, _param);
    }

    /// <summary>
    /// 刷新费用
    /// </summary>
    private void UpdateCostLabel()
    {
        if (this.m_BuyCostLabel != null && this.m_PriceSheet != null)
        {
            if (this.m_BuyNumLabel != null)
            {
                // For example, label "4" and price 30 give 120, followed by an icon tag built from
                // the price sheet's atlas and small icon.
                int.TryParse(this.m_BuyNumLabel.text, out this.m_BuyNum);
            }

            int cost = this.m_BuyNum * this.m_Price;
            // The builder is reused by resetting its length instead of allocating a new one on
            // each refresh.
            m_StrBuilder.Length = 0;
            m_StrBuilder.AppendFormat("{0}<I=100,25,25,0>#{1}:{2}</I>", cost.ToString(), m_PriceSheet.m_Atlas, m_PriceSheet.m_SmallIcon);
            this.m_BuyCostLabel.text = this.m_StrBuilder.ToString();
        }
    }

    /// <summary>
    /// money是否够
    /// </summary>
    private bool CheckOk()
    {
        if (this.m_PriceSheet == null)
        {
            return false;
        }

        int money = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetMoneyValue(T3GameClient.T3MoneyType.BOUND_YUANBAO);
        // Integer division gives how many units the balance covers: 250 at price 30 covers 8, so
        // buying 9 fails.
        int haveCanCount = money / this.m_Price;

        if (haveCanCount < this.m_BuyNum)
        {
            // Only the two currency sheet names shown get a recharge prompt; for any other price
            // sheet the check fails without a message.
            if (m_PriceSheet.sheetID.Name == "bangdingyuanbao.sitem")
            {
                T3GameClient.Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("No_Red_Stone"), OnShowChargePanel);
            }
            else if (m_PriceSheet.sheetID.Name == "yuanbao.sitem")
            {
                T3GameClient.Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("No_Blue_Stone"), OnShowChargePanel);
            }
            return false;
        }

        return true;
    }

    /// <summary>
    /// 弹出充值面板
    /// </summary>
    private void OnShowChargePanel()
    {
        // Reached only when the player accepts the prompt opened by CheckOk.
        T3GameClient.Singleton<T3GameClient.ChargeManager>.Instance.Go2Charge();
    }

}
