/*
 * Runs a quick purchase window for the gem material needed to combine a gem into the next level.
 * OnShow takes a gem sheet name, finds the nearest matching goods from two shop lists, and
 * SetUIValues shows the owned count, the suggested quantity and the cost. The quantity label is
 * the shared state: the +/- buttons, the keypad panel (through emNumChange) and OnBuyBtn all read
 * or write it, and UpdateCostLabel parses it back into m_BuyNum. Buying checks the bound currency
 * balance and then requests the goods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using BellaZo;
using T3GameClient;

public class CSpeedyBuyPanel : GameUIPanelBase
{
    /// <summary>
    /// OnBuyBtn sends a purchase only for quantities in this range; the +/- buttons clamp to it.
    /// </summary>
    private const int mMinBuyQuantity = 1;
    private const int mMaxBuyQuantity = 99;

    private UIGameItemEx2 m_GemGameItem;
    private UILabel m_GemNameLabel;
    private UILabel m_AlearyHaveNumLabel;
    private UILabel m_BuyNumLabel;
    private UILabel m_BuyCostLabel;

    private System.Text.StringBuilder m_StrBuilder = new System.Text.StringBuilder(32);

    private ItemSheet m_PriceSheet;
    private int m_Price;

    private int m_GoodsId;

    /// <summary>
    /// Mirrors the number in m_BuyNumLabel; UpdateCostLabel and OnBuyBtn re-parse the label, so the
    /// label's text is the value that counts.
    /// </summary>
    private int m_BuyNum;

    void Awake()
    {
        GameObject windowObj = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (windowObj != null)
        {
            UIButton backBtn = ObjectCommon.GetChildUIButton(windowObj, "Btn0");
            if (backBtn != null)
            {
                EventDelegate.Set(backBtn.onClick, OnCloseBtn);
            }

            m_GemGameItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(windowObj, "it");
            m_GemNameLabel = ObjectCommon.GetChildUILabel(windowObj, "l0");
            m_AlearyHaveNumLabel = ObjectCommon.GetChildUILabel(windowObj, "l1value");

            UIButton reduce = ObjectCommon.GetChildUIButton(windowObj, "b-");
            if (reduce != null)
            {
                EventDelegate.Set(reduce.onClick, OnClickReduceBtn);
            }

            UIButton add = ObjectCommon.GetChildUIButton(windowObj, "b+");
            if (add != null)
            {
                EventDelegate.Set(add.onClick, OnClickAddBtn);
            }

            m_BuyNumLabel = ObjectCommon.GetChildUILabel(windowObj, "Input/l1");

            GameObject inputBtnObj = ObjectCommon.GetChild(windowObj, "Input/ss1", false);
            if (inputBtnObj != null)
            {
                UIEventListener btnEnentLister = UIEventListener.Get(inputBtnObj);
                if (btnEnentLister != null)
                {
                    btnEnentLister.onClick = OnClickShowNumPanelBtn;
                }
            }

            m_BuyCostLabel = ObjectCommon.GetChildUILabel(windowObj, "l3value");

            UIButton buyBtn = ObjectCommon.GetChildUIButton(windowObj, "Btn1");
            if (buyBtn != null)
            {
                EventDelegate.Set(buyBtn.onClick, OnBuyBtn);
            }
        }

        // The keypad panel raises this event with the typed number as text.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.emNumChange, OnNumChange);
    }

    public override void OnShow(object showParam = null)
    {
        string sheetName = string.Empty;

        // Only the first string of the list is used; any other parameter leaves the name empty and
        // the panel unchanged.
        List<string> list = showParam as List<string>;
        if (list != null && list.Count > 0)
        {
            sheetName = list[0];
        }
        
        SetUIValues(sheetName);
    }

    private void SetUIValues(string sheetName)
    {
        if (string.IsNullOrEmpty(sheetName))
            return;

        ItemSheet tSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(sheetName);
        if (tSheet == null)
            return;

        // From here on sheetName refers to the goods' own sheet, which may be a different level
        // from the gem passed in.
        CSuperGoods goods = GetNearSuperGoodsBySheetId(sheetName);
        if (goods == null)
            return;

        sheetName = Singleton<SheetManager>.GetInstance().GetSheetNameByID(goods._GoodsSheet);

        int ahaveNum = Singleton<PlayerInvManager>.GetInstance().GetItemCount(sheetName, TItemAssemble.enBagEquip, false);
        if (m_AlearyHaveNumLabel != null)
        {
            m_AlearyHaveNumLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("AlreadyHave"), ahaveNum);
        }
        
        PlayerInvManager.CItemFilterParam tParam = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.EnchaseGem);
        // Prefers the sheet of a matching gem in the bag; if none is found, the sheet is looked up
        // by name instead.
        List<INVENTORY.TInvLocation> gemList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(tParam, TItemAssemble.enBag);
        ItemSheet currentSheet = null;
        ItemSheet tempSheet = null;
        for (int index=0;index<gemList.Count;index++)
        {
            if (gemList[index] == null)
                continue;

            tempSheet = Singleton<PlayerInvManager>.GetInstance().GetItemSheet(gemList[index]);
            if (tempSheet == null)
                continue;

            if (tempSheet.sheetID.Name == sheetName)
            {
                currentSheet = tempSheet;
                break;
            }
        }

        GemRuleSheet gemRuleSheet = Singleton<SheetManager>.GetInstance().GetGemRuleSheet();
        if (gemRuleSheet == null)
            return;

        if (currentSheet == null)
        {
            currentSheet = Singleton<SheetManager>.GetInstance().GetSheetByName(sheetName) as ItemSheet;
        }
        m_GoodsId = goods._ID;

        if (m_GemGameItem != null)
        {
            m_GemGameItem.SetSheet(currentSheet, false);
        }
        if (m_GemNameLabel != null)
        {
            m_GemNameLabel.text = currentSheet.m_Name;
        }

        DfnGemCompose tDfnGemCompose = gemRuleSheet.GetGemCompose(currentSheet.gemLevel + 1);
        if (tDfnGemCompose == null)
        {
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
        // Suggested quantity is the material count for the next level minus what is owned: needing
        // 3 and owning 1 gives 2; owning 5 gives 0.
        m_BuyNum = tDfnGemCompose.materialCount - ahaveNum;
        if (m_BuyNum <= 0)
        {
            m_BuyNum = 0;
        }
        if (m_BuyNumLabel != null)
        {
            m_BuyNumLabel.text = m_BuyNum.ToString();
        }

        if (goods == null)
            return;
        m_PriceSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(goods._PriceSheet);
        if (m_PriceSheet == null)
            return;

        m_Price = goods._Price;
        UpdateCostLabel();
    }

    /// <summary>
    /// Reads the level from characters 5–7 of the sheet name: a name with "012" there gives 12.
    /// Names shorter than 8 characters or not found give -1, and non-numeric digits give 0 because
    /// TryParse then sets level to 0.
    /// </summary>
    private int GetSheetLevel(uint sheetId)
    {
        int level = -1;

        string sheetName = Singleton<SheetManager>.GetInstance().GetSheetNameByID(sheetId);

        if (string.IsNullOrEmpty(sheetName))
            return level;

        if (sheetName.Length < 8)
            return level;

        int.TryParse(sheetName.Substring(5, 3), out level);

        return level;
    }

    /// <summary>
    /// Bubble sort by level, highest first; each pass moves the lowest remaining level to the end.
    /// </summary>
    private void SortSuperGoodsList(List<CSuperGoods> goodsList)
    {
        if (goodsList == null)
            return;

        CSuperGoods temp = null;
        for (int i = 0; i < goodsList.Count; i++)
        {
            for (int j = 0; j < goodsList.Count - 1 - i; j++)
            {
                if (goodsList[j] == null)
                    continue;

                int j_Level = GetSheetLevel(goodsList[j]._GoodsSheet);
                int j_1_Level = GetSheetLevel(goodsList[j + 1]._GoodsSheet);
                if (j_Level < j_1_Level)
                {
                    temp = goodsList[j];
                    goodsList[j] = goodsList[j + 1];
                    goodsList[j + 1] = temp;
                }
            }
        }
    }

    /// <summary>
    /// Merges the two shop tabs, keeps goods whose sheet name contains the gem's first four
    /// characters, sorts them by level descending, and returns the first one whose level is not
    /// above the current gem's level.
    /// </summary>
    private CSuperGoods GetNearSuperGoodsBySheetId(string sheetName)
    {
        if (string.IsNullOrEmpty(sheetName))
            return null;

        List<CSuperGoods> goodsList1 = Singleton<SuperTradeManager>.Instance.GetShop(TSHOPTYPE.RedDiamond, GoodsSubTab.Tab2);
        List<CSuperGoods> goodsList2 = Singleton<SuperTradeManager>.Instance.GetShop(TSHOPTYPE.ShopBegin, GoodsSubTab.Tab2);

        if (goodsList1 == null)
            return null;

        if (goodsList2 == null)
            return null;

        goodsList1.AddRange(goodsList2);

        if (sheetName.Length <= 4)
            return null;

        // The first four characters act as the gem family key matched against goods sheet names.
        string gemName = sheetName.Substring(0, 4);

        string superGoodsSheetName = string.Empty;

        List<CSuperGoods> goodsList3 = new List<CSuperGoods>();

        for (int i=0;i<goodsList1.Count;i++)
        {
            if (goodsList1[i] == null)
                continue;

            superGoodsSheetName= Singleton<SheetManager>.GetInstance().GetSheetNameByID(goodsList1[i]._GoodsSheet);

            if (string.IsNullOrEmpty(superGoodsSheetName))
                continue;

            if (!superGoodsSheetName.Contains(gemName))
                continue;

            if (sheetName.Length <= 8)
                continue;

            goodsList3.Add(goodsList1[i]);
        }

        SortSuperGoodsList(goodsList3);

        if (goodsList3 == null)
            return null;

        uint sheetId = Singleton<SheetManager>.GetInstance().GetSheetIDByName(sheetName);
       
        int currentGemlevel = GetSheetLevel(sheetId);

        for (int i = 0; i < goodsList3.Count; i++)
        {
            if (goodsList3[i] == null)
                continue;

            // Example: goods of levels 5, 3 and 1 with a current gem of level 4 return the level 3
            // goods.
            if(currentGemlevel >= GetSheetLevel(goodsList3[i]._GoodsSheet))
            {
                return goodsList3[i];
            }
        }

        return null;
    }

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

    private void OnNumChange(ClientEvent eve)
    {
        if (eve == null)
            return;

        string numStr = string.Empty;
        eve.GetParameterString(ref numStr, 0);

        if (m_BuyNumLabel != null)
        {
            m_BuyNumLabel.text = numStr;
        }

        // Recomputes the cost, which reads the quantity from the label just set.
        UpdateCostLabel();
    }

    private void OnCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("speedy_buy_panel");
        // The keypad may still be open when this window closes, so it is closed with it.
        if (GameUIManager.instance.IsPanelVisible("num_panel"))
        {
            GameUIManager.instance.CloseWindowToRollback("num_panel");
        }
    }

    private void OnBuyBtn()
    {
        if (m_BuyNumLabel != null)
        {
            // Re-parsed because the keypad changes only the label text; a failed parse sets
            // m_BuyNum to 0, which the range check then rejects.
            int.TryParse(m_BuyNumLabel.text, out m_BuyNum);
        }

        if (!CheckOk())
            return;

        if (m_BuyNum >= mMinBuyQuantity && m_BuyNum <= mMaxBuyQuantity)
        {
            Singleton<SuperTradeManager>.GetInstance().BuyGoods(TSHOPTYPE.NewShop, m_GoodsId, (uint)m_BuyNum);
        }

        // Reached only when CheckOk passes; the window closes even when the quantity was out of
        // range and nothing was bought.
        GameUIManager.instance.CloseWindowToRollback("speedy_buy_panel");
    }

    private void OnClickReduceBtn()
    {
        m_BuyNum -= 1;
        // Stepping down from 0 gives 1, since the floor is the minimum quantity.
        if (m_BuyNum < mMinBuyQuantity)
        {
            m_BuyNum = mMinBuyQuantity;
        }
        if (m_BuyNumLabel != null)
        {
            m_BuyNumLabel.text = m_BuyNum.ToString();
        }

        UpdateCostLabel();
    }

    private void OnClickAddBtn()
    {
        m_BuyNum += 1;
        if (m_BuyNum > mMaxBuyQuantity)
        {
            m_BuyNum = mMaxBuyQuantity;
        }
        if (m_BuyNumLabel != null)
        {
            m_BuyNumLabel.text = m_BuyNum.ToString();
        }

        UpdateCostLabel();
    }

    private void OnClickShowNumPanelBtn(GameObject gameObj)
    {
        // CNumPanel.OnShow reads the first entry as the local position of its window.
        List<Vector3> pos = new List<Vector3>();
        pos.Add(new Vector3(-57, 90, 0));
        GameUIManager.instance.ShowWindow("num_panel", true, pos);
    }

    private void UpdateCostLabel()
    {
        if (m_BuyCostLabel != null && m_PriceSheet != null)
        {
            if (m_BuyNumLabel != null)
            {
                // Keeps m_BuyNum in step with keypad input before the total is computed.
                int.TryParse(m_BuyNumLabel.text, out m_BuyNum);
            }

            int totalCost = m_BuyNum * m_Price;

            m_StrBuilder.Length = 0;
            // SetUIValues sets m_PriceSheet only when a goods and price sheet exist; without it the
            // label is left as it is.
            m_StrBuilder.AppendFormat("{0}<I=100,25,25,0>#{1}:{2}</I>", totalCost.ToString(), m_PriceSheet.m_Atlas, m_PriceSheet.m_SmallIcon);
            m_BuyCostLabel.text = m_StrBuilder.ToString();
        }
    }

    private bool CheckOk()
    {
        if (m_PriceSheet == null)
            return false;

        int blueStoneNum = Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.BOUND_YUANBAO);
        // Integer division gives how many units the balance covers: 250 at a price of 100 gives 2,
        // so buying 3 fails here.
        int redStoneNum = blueStoneNum / m_Price;
        if (redStoneNum < m_BuyNum)
        {
            // The message shown depends on the price sheet's currency; for any other currency no
            // dialog appears, but the purchase is still refused.
            if (m_PriceSheet.sheetID.Name == "bangdingyuanbao.sitem")
            {
                Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("No_Red_Stone"), OnShowChargePanel, null);
            }
            else if (m_PriceSheet.sheetID.Name == "yuanbao.sitem")
            {
                Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("No_Blue_Stone"), OnShowChargePanel, null);
            }
            return false;
        }

        return true;
    }

    private void OnShowChargePanel()
    {
        Singleton<ChargeManager>.Instance.Go2Charge();
    }

}
