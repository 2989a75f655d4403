/*
 * Runs a pet experience panel. The player picks an experience item, chooses how many to use,
 * previews the level and bar that amount would reach, and sends the use request to PetManager.
 * OnShow subscribes to game events and redraws the panel, and OnClose unsubscribes. RefreshSavvy
 * and RefreshExpItemEx load the chosen item's sheet and bag count into m_DrugSheet and m_Max.
 * FlushLevel draws the pet's real level and experience, then RefreshItem resets the amount, and
 * ExpPreview overwrites the bar and labels with the projected result.
 */
using UnityEngine;
using T3GameClient;
using ZentaRix;
using Common;

public class CPetLevelPanel : GameUIPanelBase
{
    /// <summary>
    /// Root of every widget. If it is missing, Awake returns early and all other widget fields stay
    /// null, so each method null-checks them.
    /// </summary>
    UnityEngine.GameObject mLevelObj;

    UISlider mExpLevelBar;
    UIProgressBar mExpNewBar;
    UILabel mExpLevelNum;
    UILabel mExplevelLabel;

    UIGameItemEx2 mItemAy;
    UILabel mItemName;
    UILabel mItemDes;

    UIInput mInput;
    /// <summary>
    /// Amount of the item chosen; the add and max buttons keep it within 0..m_Max.
    /// </summary>
    int m_curNum = 0;
    /// <summary>
    /// Bag count of the selected item, read in RefreshSavvy and RefreshExpItemEx.
    /// </summary>
    int m_Max = 0;
    /// <summary>
    /// Experience the chosen amount adds, always m_curNum * m_DrugSheet.PetDrug; ExpPreview adds it
    /// to the pet's experience.
    /// </summary>
    int m_CurExp = 0;

    /// <summary>
    /// Null until a selection arrives through RefreshSavvy; the amount buttons do nothing while it
    /// is null.
    /// </summary>
    BellaZo.ItemSheet m_DrugSheet = null;
    UIGameItemEx2 m_CurGame = null;

    UnityEngine.GameObject m_Tips = null;
    /// <summary>
    /// Last selection read from a GERefreshPetSavvy event, kept so item add and remove events can
    /// re-read the count of the same item.
    /// </summary>
    SelectUnit Selectnode = null;

    /// <summary>
    /// Records whether the four handlers are registered, so SetEventListen adds or removes them
    /// only once.
    /// </summary>
    bool mEveListen = false;

    void Awake()
    {
        mLevelObj = ObjectCommon.GetChild(gameObject, "Anchor/levelup");
        if (null == mLevelObj)
        {
            return;
        }

        mExpLevelBar = ObjectCommon.GetChildComponent<UISlider>(mLevelObj, "Bar0");
        mExpLevelNum = ObjectCommon.GetChildUILabel(mLevelObj, "Bar0/Title");
        mExplevelLabel = ObjectCommon.GetChildUILabel(mLevelObj, "Bar0/Label");
        mExpNewBar = ObjectCommon.GetChildComponent<UIProgressBar>(mLevelObj, "Bar0/inner");

        UnityEngine.GameObject itobj0 = ObjectCommon.GetChild(mLevelObj, "it0");
        if(itobj0 != null)
        {
            // Added at runtime; clicking it opens the shared selection window.
            mItemAy = itobj0.AddComponent<UIGameItemEx2>();
            if (null != mItemAy)
            {
                mItemAy.SetOnClicked(OnButtonDrugClicked);
            }

            // Hint object, shown when no item is selected and hidden once one is.
            m_Tips = ObjectCommon.GetChild(itobj0, "l_tip");
        }

        mItemName = ObjectCommon.GetChildUILabel(mLevelObj, "l0");
        mItemDes = ObjectCommon.GetChildUILabel(mLevelObj, "l1");

        UIButton UseBtn = ObjectCommon.GetChildUIButton(mLevelObj, "btn1");
        if (null != UseBtn)
        {
            EventDelegate.Set(UseBtn.onClick, OnClickUseBtn);
        }

        mInput = ObjectCommon.GetChildComponent<UIInput>(mLevelObj, "Input");
        UIButton Add = ObjectCommon.GetChildUIButton(mLevelObj, "btn+");
        if (null != Add)
        {
            EventDelegate.Set(Add.onClick, OnClickAddBtn);
        }

        UIButton Des = ObjectCommon.GetChildUIButton(mLevelObj, "btn-");
        if (null != Des)
        {
            EventDelegate.Set(Des.onClick, OnClickDesBtn);
        }

        UIButton Max = ObjectCommon.GetChildUIButton(mLevelObj, "btn2");
        if (null != Max)
        {
            EventDelegate.Set(Max.onClick, OnClickMaxBtn);
        }

        UIButton Help = ObjectCommon.GetChildUIButton(mLevelObj, "b_t");
        if(null != Help)
        {
            // The help window is opened with this object's name and index 0.
            EventDelegate.Set(Help.onClick, delegate()
            {
                OnHelpBtnClick(0);
            });
        }

        UIButton CloseBtn = ObjectCommon.GetChildUIButton(mLevelObj, "btn");
        if(CloseBtn != null)
        {
            EventDelegate.Set(CloseBtn.onClick, OnClickClose);
        }
    }

    public override void OnShow(object showParam = null)
    {
        SetEventListen(true);
        FlushUI(null);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        Selectnode = null;
        m_Tips = null;
        mLevelObj = null;
        mExpLevelBar = null;
        mExpLevelNum = null;
        mExplevelLabel = null;
        mExpNewBar = null;
        mItemName = null;
        mItemDes = null;
        mInput = null;
        m_DrugSheet = null;
        m_CurGame = null;
        m_CurExp = 0;
        m_Max = 0;
        m_curNum = 0;

        if (null != mItemAy)
        {
            mItemAy.Clear();
            mItemAy = null;
        }


    }

    private void SetEventListen(bool bListen)
    {
        // Repeated OnShow calls return here, so handlers are never registered twice.
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEBattlePetExpRefresh, FlushUI);
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GERefreshPetSavvy, RefreshSavvy);
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.enGEItemRemove, RefreshExpItem);
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.enGEItemAdd, RefreshExpItemAdd);
            mEveListen = true;
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEBattlePetExpRefresh, FlushUI);
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GERefreshPetSavvy, RefreshSavvy);
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.enGEItemRemove, RefreshExpItem);
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.enGEItemAdd, RefreshExpItemAdd);
            mEveListen = false;
        }
    }

    /// <summary>
    /// On removal only the bag count and m_Max are re-read; m_curNum and the preview stay as they
    /// are.
    /// </summary>
    void RefreshExpItem(ClientEvent eve)
    {
        RefreshExpItemEx();
    }

    /// <summary>
    /// On addition the count is re-read first, then FlushLevel resets the amount and preview from
    /// it.
    /// </summary>
    void RefreshExpItemAdd(ClientEvent eve)
    {
        RefreshExpItemEx();
        FlushLevel();
    }

    void FlushUI(ClientEvent eve)
    {
        FlushLevel();
    }

    void OnClickClose()
    {
        GameUIManager.instance.CloseWindowToRollback("pet_level_panel");
    }

    void OnButtonDrugClicked(UIGameItemEx2 current)
    {
        // The selection type is set before the shared window opens, so it lists pet level items.
        CommonSelectManager.GetInstance().InitSelectInfo(CommonSelectType.CST_PetLevelItem);

        GameUIManager.instance.ShowWindow("skill_select_panel", true);
    }

    void OnClickUseBtn()
    {
        if (PetManager.GetInstance().m_CurPetInfo == null)
        {
            MessageCodeMgr.GetInstance().ShowMessage("PET_LEVEL_NULL");
            return;
        }

        // A zero amount sends nothing; the item's sheet name is passed to ShowMessage as the
        // message key.
        if (m_curNum == 0)
        {
            if (m_DrugSheet != null && m_DrugSheet.sheetID != null)
            {
                MessageCodeMgr.GetInstance().ShowMessage(m_DrugSheet.sheetID.Name);
            }
            return;
        }

        // Sends the pet's entity id, the item's sheet id and the chosen amount.
        PetManager.GetInstance().SendDrug(PetManager.GetInstance().m_CurPetInfo.entity_id, m_DrugSheet.sheetID.ID,(uint)m_curNum);
    }

    /// <summary>
    /// Shows the item's tooltip; it returns quietly on a null item or sheet.
    /// </summary>
    void OnClickItemBtn(UIGameItemEx2 currentSelect)
    {
        if (currentSelect == null)
        {
            return;
        }

        BellaZo.ItemSheet itemSheet = currentSelect.GetSheet();
        if (itemSheet == null)
        {
            return;
        }

        CommonTipsManager.GetInstance().ShowItemToolTip(itemSheet, ShowTipsType.STT_ItemSheet);
    }

    //增加经验药使用的数量；
    void OnClickAddBtn()
    {
        if (m_DrugSheet == null)
        {
            return;
        }
        m_curNum += 1;
        // Clamps to the bag count. With m_Max 3 and m_curNum 3, a press gives 4, then 3. With
        // m_Max 0 the result is 0.
        if (m_curNum >= m_Max)
        {
            m_curNum = m_Max;
        }

        // For example, 3 items with PetDrug 40 give m_CurExp 120.
        m_CurExp = m_curNum * m_DrugSheet.PetDrug;
        ExpPreview();
        if (null != mInput)
        {
            mInput.value = m_curNum.ToString();
        }
    }

    //扣除经验药使用的数量；
    void OnClickDesBtn()
    {
        if (m_DrugSheet == null)
        {
            return;
        }
        m_curNum -= 1;
        // Floors at zero, so pressing at 0 leaves 0.
        if (m_curNum <= 0)
        {
            m_curNum = 0;
        }
        m_CurExp = m_curNum * m_DrugSheet.PetDrug;
        if (null != mInput)
        {
            mInput.value = m_curNum.ToString();
        }

        ExpPreview();
    }

    //最大经验药使用的数量；
    void OnClickMaxBtn()
    {
        // Unlike add and subtract, this also needs the input field present.
        if (null != mInput && m_DrugSheet != null)
        {
            m_curNum = m_Max;
            m_CurExp = m_Max * m_DrugSheet.PetDrug;
            mInput.value = m_Max.ToString();
            ExpPreview();
        }
    }

    //帮助点击响应;
    void OnHelpBtnClick(int index)
    {
        HelpPanelManager.GetInstance().ShowHelpWindow(gameObject.name, index);
    }

    void RefreshSavvy(ClientEvent eve)
    {
        if(eve == null)
        {
            return;
        }
        // Parameter 0 is read into Selectnode; null means nothing was chosen.
        eve.GetParameter<SelectUnit>(ref Selectnode, 0);
        if(Selectnode == null)
        {
            // With no selection the hint shows, and the previous m_DrugSheet and m_Max are kept.
            if (m_Tips != null)
            {
                m_Tips.SetActive(true);
            }
            return;
        }

        if (m_Tips != null)
        {
            m_Tips.SetActive(false);
        }

        int itemnum = 0;
        BellaZo.ItemSheet itemSheet = SheetManager.GetInstance().GetItemSheet(Selectnode.mSheetID);
        // Without mItemAy, itemnum stays 0, so m_Max is 0 even for a valid sheet.
        if(null != mItemAy && itemSheet != null)
        {
            itemnum = PlayerInvManager.GetInstance().GetItemCount(itemSheet, TItemAssemble.enBag, false);
            mItemAy.SetSheet(itemSheet, itemnum, true);
        }

        // A failed sheet lookup sets m_DrugSheet to null, which disables the amount buttons.
        m_DrugSheet = itemSheet;
        m_Max = itemnum;

        //刷新UI;
        FlushLevel();
        
    }

    //流程上，RefreshExpItemEx要在FlushLevel之前执行，这样刷新数量才正确
    void RefreshExpItemEx()
    {
        // Does nothing until a selection has been received.
        if(Selectnode == null)
        {
            return;
        }
        int itemnum = 0;
        BellaZo.ItemSheet itemSheet = SheetManager.GetInstance().GetItemSheet(Selectnode.mSheetID);
        if (null != mItemAy && itemSheet != null)
        {
            itemnum = PlayerInvManager.GetInstance().GetItemCount(itemSheet, TItemAssemble.enBag, false);
            mItemAy.SetSheet(itemSheet, itemnum, true);
        }

        m_DrugSheet = itemSheet;
        m_Max = itemnum;
    }

    void FlushLevel()
    {
        // The amount is written before the pet check, so the field updates even with no current
        // pet.
        if (null != mInput)
        {
            mInput.value = m_curNum.ToString();
        }
        if (PetManager.GetInstance().m_CurPetInfo == null)
        {
            return;
        }

        //宠物等级经验;
        if (null != mExpLevelBar)
        {
            // Bar fraction is experience over the current level's maximum; for example, 50 of 200
            // gives 0.25.
            float fvalue = (float)PetManager.GetInstance().m_CurPetInfo.exp / (float)PetManager.GetInstance().GetCurMaxExp(PetManager.GetInstance().m_CurPetInfo.level);
            mExpLevelBar.value = fvalue;
        }

        if (null != mExpNewBar)
        {
            mExpNewBar.value = 0.0f;
        }

        if(null != mExplevelLabel)
        {
            mExplevelLabel.text = string.Format("{0}/{1}", PetManager.GetInstance().m_CurPetInfo.exp, PetManager.GetInstance().GetCurMaxExp(PetManager.GetInstance().m_CurPetInfo.level));
        }

        if (null != mExpLevelNum)
        {
            mExpLevelNum.text =  "Lv." + PetManager.GetInstance().m_CurPetInfo.level;
        }

        // Runs last, so its ExpPreview replaces the bar and labels set above with the projection
        // for the reset amount.
        RefreshItem();
    }

    /// <summary>
    /// isFool true skips the preview; the only caller here uses the default.
    /// </summary>
    void RefreshItem(bool isFool = false)
    {
        if (m_DrugSheet == null)
        {
            return;
        }

        // Each refresh discards the previous choice and resets the amount to 1 if the bag holds
        // any, else 0.
        if(m_Max > 0)
        {
            m_curNum = 1;
        }
        else
        {
            m_curNum = 0;
        }
        m_CurExp = m_curNum * m_DrugSheet.PetDrug;
        if (isFool == false)
        {
            ExpPreview();
        }

        if (null != mInput)
        {
            mInput.value = m_curNum.ToString();
        }
        if (null != mItemDes)
        {
            // The "PetEXP" static string is a format string that takes PetDrug as {0}.
            mItemDes.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetEXP"), m_DrugSheet.PetDrug);
        }
        if(null != mItemName)
        {
            mItemName.text = m_DrugSheet.m_Name;
        }

    }

    /// <summary>
    /// Finds the level the pet's experience plus m_CurExp lands in. It walks the xp table from the
    /// pet's current level and sums each level's requirement until the total is exceeded.
    /// </summary>
    void ExpPreview()
    {
        if (PetManager.GetInstance().m_CurPetInfo == null)
        {
            return;
        }

        // The pet sheet only gates the preview; without it nothing is redrawn.
        BellaZo.PetSheet petSheet = SheetManager.GetInstance().GetSheetByID(PetManager.GetInstance().m_CurPetInfo.sheet_id) as BellaZo.PetSheet;
        if (petSheet == null)
        {
            return;
        }

        BellaZo.XpTableSheet xpSheet = SheetManager.GetInstance().GetSheetByName("pet_levelup.xp_table") as BellaZo.XpTableSheet;
        if (xpSheet == null)
        {
            return;
        }

        if (xpSheet.Exp == null)
        {
            return;
        }

        long CalExp = 0;

        // buttonExp is the projected total. buttonExp2 and curNB snapshot the amount state on
        // entry.
        int buttonExp = m_CurExp + (int)PetManager.GetInstance().m_CurPetInfo.exp; 
        int buttonExp2 = m_CurExp;
        int curNB = m_curNum;

        UserEntity user = EntityManager.GetInstance().GetUserEntity();
        if(user == null)
        {
            return;
        }

        int userLevel = user.GetLevelValue();

        // Example: level 2, exp 30, Exp[2]=100, Exp[3]=150, m_CurExp 120. Total 150 passes i=2
        // (CalExp 100), then stops at i=3 (CalExp 250) with progress 50/150 and "Lv.3".
        for (int i = (int)PetManager.GetInstance().m_CurPetInfo.level; i  < xpSheet.Exp.Length; ++i)
        {
            CalExp += xpSheet.Exp[i];

            if(buttonExp < CalExp)
            {
                if (null != mExpLevelBar)
                {
                    if (buttonExp == 0)
                    {
                        mExpLevelBar.value = 0;
                    }
                    else
                    {
                        // Progress into level i is the total minus the cumulative requirement of
                        // the levels before it, divided by Exp[i].
                        float fvalue = (float)(buttonExp - (CalExp - xpSheet.Exp[i])) / xpSheet.Exp[i];
                        mExpLevelBar.value = fvalue;
                    }
                }

                if (null != mExplevelLabel)
                {
                    // A zero total shows "0/Exp[i]" and an empty bar.
                    if (buttonExp == 0)
                    {
                        mExplevelLabel.text = string.Format("{0}/{1}", 0, xpSheet.Exp[i]);
                    }
                    else
                    {
                        mExplevelLabel.text = string.Format("{0}/{1}", (buttonExp - (CalExp - xpSheet.Exp[i])), xpSheet.Exp[i]);
                    }
                    
                }

                if (null != mExpLevelNum)
                {
                    mExpLevelNum.text = "Lv." + i;
                }
                // Stays 0 when xyjClient.Setting is null, so the cap becomes the player's own
                // level.
                int petLevelConstValue = 0;
                if(xyjClient.Setting != null)
                {
                    petLevelConstValue = xyjClient.Setting.mPetLevelUpperLimit;
                }
                // When the projected level reaches the player's level plus the limit, the bar is
                // zeroed and the amount fields are set back to the entry snapshot; the labels keep
                // the projection.
                if (userLevel + petLevelConstValue <= i)
                {
                    m_CurExp = buttonExp2;
                    m_curNum = curNB;
                    if (null != mExpLevelBar)
                    {
                        mExpLevelBar.value = 0;
                    }
                }

                return;
            }
        }
        // A total beyond the table resets only the level label to the pet's current level; the bar
        // and experience label keep what they last showed.
        if (null != mExpLevelNum)
        {
            mExpLevelNum.text = "Lv." + PetManager.GetInstance().m_CurPetInfo.level;
        }

    }
}
