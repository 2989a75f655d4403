/*
 * Drives a pet training panel. On show it subscribes to three client events and redraws from the
 * current pet. The player picks a training item through a shared selection window, and the
 * savvy-refresh event delivers a SelectUnit that becomes the chosen item. FlushFoster finds the
 * savvy table row that matches the pet's current savvy (ttNode). It keeps the chosen item only if
 * that row lists it as a cost, then fills the cost, the success value and the current and
 * projected rows. The projected row (ttNextNode) is the table row whose SavvyLevel equals the
 * item's UpLevel. The train button sends a grow request for the current pet, using the item ID and
 * the count required by ttNode.
 */
using UnityEngine;
using Common;
using T3GameClient;
using BellaZo;


/// <summary>
/// Awake binds the widgets once, OnShow and OnClose toggle the event subscriptions, and OnRemove
/// drops the widget references.
/// </summary>
public class CPetGrowPanel : GameUIPanelBase
{
    //Game Object 
    private GameObject mTrainObj;

    private UIButton mTrainBtn;
    private UIGameItemEx2 mTrainItem;

    private UILabel mSuccesslv;
    /// <summary>
    /// This is the first savvy table row whose SavvyLevel equals the current pet's savvy, and
    /// FlushFoster sets it. If no row matches, the value from the previous refresh stays in place.
    /// </summary>
    private DfnPetSavvyItem ttNode = null;
    /// <summary>
    /// This is the row reached after training with the chosen item, found by SavvyLevel equal to
    /// the item's UpLevel. With no item chosen, the search uses level 0.
    /// </summary>
    private DfnPetSavvyItem ttNextNode = null;

    /// <summary>
    /// Count of the aptitude rows a0 to a5. Index 0 shows the Grow value, and indexes 1 to 5 each
    /// show one grow_pro property.
    /// </summary>
    private const int MAXGROW = 6;
    /// <summary>
    /// Holds the three labels of one aptitude row: the name (l0), the current value (l1) and the
    /// value after training (l2).
    /// </summary>
    private struct GrowAptitude
    {
        public UILabel mName;
        public UILabel mCurLabel;
        public UILabel mNewLabel;
    }

    /// <summary>
    /// Holds the chosen training item. Once a selection with a known sheet arrives, it refers to
    /// the same widget as mTrainItem. FlushFoster sets it back to null when the current row does
    /// not list the item.
    /// </summary>
    private UIGameItemEx2 m_CurGame = null;
    private UILabel mTrainLbl;
    private UILabel mNewUnder;
    private UILabel mCurUnder;
    private UILabel mFriendTips;

    /// <summary>
    /// Holds the last selection taken from the savvy-refresh event. Its skill cost is passed to the
    /// item widget on each redraw, and when it is null the panel shows the tip.
    /// </summary>
    private SelectUnit Selectnode;


    private GameObject mTipsObj;


    /// <summary>
    /// Records whether the three handlers are registered, so repeated show or close calls add or
    /// remove them only once.
    /// </summary>
    private bool mEveListen = false;

    private GrowAptitude[] mGrowInfo = new GrowAptitude[MAXGROW];

    void Awake()
    {
        // If Anchor/train is missing, the method returns early. All widget fields then stay null
        // and the grow rows stay as default structs, and later code skips each null widget.
        mTrainObj = ObjectCommon.GetChild(this.gameObject, "Anchor/train", false);
        if (null == mTrainObj) return;
        mTrainBtn = ObjectCommon.GetChildUIButton(mTrainObj, "btn1");
        if(null != mTrainBtn)
        {
            EventDelegate.Set(mTrainBtn.onClick, OnClickTrian);
        }
        UIButton thelpbtn = ObjectCommon.GetChildUIButton(mTrainObj, "b_t");
        if(null != thelpbtn)
        {
            // The trailing 0 is the index that OnHelpBtnClick receives and forwards, together with
            // the panel's object name, to the help window.
            EventDelegate.Set(thelpbtn.onClick, OnHelpBtnClick, 0);
        }

        GameObject tgame = ObjectCommon.GetChild(mTrainObj, "it0", false);
        if (null != tgame)
        {
            // The item widget is added at runtime on it0. Clicking it opens the selection window
            // rather than a tooltip.
            mTrainItem = tgame.AddComponent<UIGameItemEx2>();
            if (null != mTrainItem)
            {
                mTrainItem.SetOnClicked(OnClickItemBtn);
            }
            mTipsObj = ObjectCommon.GetChild(tgame, "l_tip", false);
        }

        string labelName = string.Empty;
        // Builds row i from the children a{i}/l0, l1 and l2. For example, i = 2 reads a2/l0, a2/l1
        // and a2/l2.
        for (int i = 0; i < MAXGROW; ++i)
        {
            GrowAptitude tinfo = new GrowAptitude();
            labelName = string.Format("a{0}/l0",i);
            tinfo.mName = ObjectCommon.GetChildUILabel(mTrainObj, labelName);
            labelName = string.Format("a{0}/l1",i);
            tinfo.mCurLabel = ObjectCommon.GetChildUILabel(mTrainObj, labelName);
            labelName = string.Format("a{0}/l2", i);
            tinfo.mNewLabel = ObjectCommon.GetChildUILabel(mTrainObj, labelName);

            // GrowAptitude is a value type, so the struct is filled completely before it is copied
            // into the array.
            mGrowInfo[i] = tinfo;
        }
        mNewUnder = ObjectCommon.GetChildUILabel(mTrainObj, "l3");
        mCurUnder = ObjectCommon.GetChildUILabel(mTrainObj, "l2");
        mTrainLbl = ObjectCommon.GetChildUILabel(mTrainObj, "l1");
        mSuccesslv = ObjectCommon.GetChildUILabel(mTrainObj, "l5");
 
        if (mSuccesslv != null)
        {
            // The success text stays blank until an item is chosen and FlushFoster writes it.
            mSuccesslv.text = string.Empty;
        }

        mFriendTips = ObjectCommon.GetChildUILabel(mTrainObj, "tip");
    }

    public override void OnShow(object showParam = null)
    {
        // Registers the handlers and then redraws from the current pet. Any selection from an
        // earlier show is kept and checked again by FlushFoster.
        SetEventListen(true);
        FlushUI(null);
    }
    public override void OnClose()
    {
        // Only unsubscribes; the widgets and the selection stay for the next OnShow.
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        mTipsObj = null;
        mFriendTips = null;
        mTrainObj = null;
        mTrainBtn = null;
        mSuccesslv = null;
        ttNode = null;
        if (m_CurGame != null)
        {
            m_CurGame.Clear();
        }
        m_CurGame = null;
        ttNextNode = null;
        mTrainLbl = null;
        mNewUnder = null;
        mCurUnder = null;
        if (null != mTrainItem)
        {
            mTrainItem.Clear();
            mTrainItem = null;
        }
        Selectnode = null;
        // Resets all six rows to default structs, which drops their label references.
        System.Array.Clear(mGrowInfo, 0, MAXGROW);

    }


    /// <summary>
    /// Adapts FlushFoster to the event handler signature. The event argument is not read, so a pet
    /// refresh or an item-add event redraws the whole panel.
    /// </summary>
    private void FlushUI(ClientEvent eve)
    {
        FlushFoster();
    }

     //帮助
    private void OnHelpBtnClick(int index)
    {
        Singleton<HelpPanelManager>.GetInstance().ShowHelpWindow(this.gameObject.name, index);
    }

    private void SetEventListen(bool bListen)
    {
        // Returns when the panel is already in the requested state, so each handler is added or
        // removed at most once per change.
        if (bListen == mEveListen)
            return;

        if (bListen)
        {
            // RefreshSavvy reads a SelectUnit from parameter 0 of this event and redraws.
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GERefreshPetSavvy, RefreshSavvy);
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEBattlePetRefresh, FlushUI);
            // An added item changes the bag count of the chosen item, so the panel is redrawn.
            ClientEventManager.Instance.AddProcessFunction(GameEventID.enGEItemAdd, FlushUI);
            mEveListen = true;
        }
        else
        {
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GERefreshPetSavvy, RefreshSavvy);
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEBattlePetRefresh, FlushUI);
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.enGEItemAdd, FlushUI);
            mEveListen = false;
        }
    }

    //培养
    private void OnClickTrian()
    {
        // Nothing is sent unless there is a current pet and a chosen item with a sheet ID.
        if (PetManager.Instance.m_CurPetInfo == null)
        {
            return;
        }
        if (m_CurGame == null || m_CurGame.GetSheet() == null || m_CurGame.GetSheet().sheetID == null)
        {
            return;
        }
        // The count comes from ttNode's cost entry whose ItemName equals the item name. If no
        // entry matches, the count sent is 0.
        PetManager.Instance.SendGrow(PetManager.Instance.m_CurPetInfo.entity_id, m_CurGame.GetSheet().sheetID.ID, (uint)GetUnderNum(m_CurGame.GetSheet().sheetID.Name));
    }
    //物品选择
    private void OnClickItemBtn(UIGameItemEx2 currentSelect)
    {
        // Opens the shared selection window set up for pet savvy items, with the default title
        // key.
        CommonSelectManager.Instance.InitSelectInfo(CommonSelectType.CST_PetSavvyItem, null, "cst_default_title");
        GameUIManager.instance.ShowWindow("skill_select_panel");
    }

    private void OnClickItemExBtn(UIGameItemEx2 currentSelect)
    {
         // Shows the tooltip for the sheet of the clicked widget. It returns without showing
         // anything when the widget or its sheet is null.
         if (currentSelect == null)
         {
             return;
         }
         ItemSheet sheet = currentSelect.GetSheet();
         if (sheet == null)
         {
             return;
         }
         //初始化Tips面板
         CommonTipsManager.Instance.ShowItemToolTip(sheet, ShowTipsType.STT_ItemSheet);
    }

    //刷新培养数据
    private void FlushFoster()
    {
        // The method needs the current pet with grow properties and a loaded savvy table;
        // otherwise the panel keeps what it showed before.
        if (PetManager.Instance.m_CurPetInfo == null || PetManager.Instance.m_CurPetInfo.grow_pro==null|| PetManager.Instance.m_CurPetInfo.grow_pro.property==null)
            return;


        if (PetManager.Instance.petsavvyTable == null || PetManager.Instance.petsavvyTable.Table == null)
            return;

        

        // Takes the first non-null row whose SavvyLevel equals the pet's savvy. For example, savvy
        // 20000 picks the row with SavvyLevel 20000.
        for (int i = 0; i < PetManager.Instance.petsavvyTable.Table.Length;++i)
        {
            if(PetManager.Instance.petsavvyTable.Table[i]==null)
                continue ;
            if (PetManager.Instance.petsavvyTable.Table[i].SavvyLevel == PetManager.Instance.m_CurPetInfo.savvy)
            {
                ttNode = PetManager.Instance.petsavvyTable.Table[i];
                break;
            }
        }

        // The cost of the chosen item is compared against this bound money.
        int ttmoney =   MoneyManger.Instance.GetMoneyValue(T3MoneyType.BOUND_MONEY);
        int tnewunder = 0;

        bool bshowIsexist = false;
        // Keeps the selection only if its item name appears among the current row's cost entries.
        // After the pet's savvy changes, an item that the old row listed but the new row does not
        // is dropped.
        if (null != m_CurGame && m_CurGame.GetSheet() != null && m_CurGame.GetSheet().sheetID!=null && ttNode!=null && ttNode.PetSavvyCost!=null)
        {
            for (int i = 0; i < ttNode.PetSavvyCost.Length; i++)
            {
                if (ttNode.PetSavvyCost[i] == null)
                    continue;
                //需求判断物品是否同类
                if (ttNode.PetSavvyCost[i].ItemName.Equals(m_CurGame.GetSheet().sheetID.Name))
                {
                    bshowIsexist = true;
                    break;
                }
            }
        }
        if(false == bshowIsexist)
        {
            // Clearing the selection makes the rest of the refresh show a cost of 0, blank
            // projected values and the tip.
            m_CurGame = null;
            if(null != mTrainItem)
            {
                mTrainItem.Clear();
            }
        }
        
        // Re-reads the bag count for the chosen item, or shows the tip when no item or selection
        // is present.
        RefreshGameItemEx();

        if (null != m_CurGame && m_CurGame.GetSheet() != null && m_CurGame.GetSheet().sheetID!=null)
        {
            tnewunder = GetNewUnderLevel(m_CurGame.GetSheet().sheetID.Name);
            if (mTrainLbl != null)
            {
                // The cost turns red when it exceeds the balance. For example, a cost of 500 with
                // 300 owned shows "500/300" in red.
                if (GetUnderMoney(m_CurGame.GetSheet().sheetID.Name) <= ttmoney)
                    mTrainLbl.color = PkgSetting.MainText;
                else
                    mTrainLbl.color = Color.red;
                mTrainLbl.text = string.Format("{0}/{1}", GetUnderMoney(m_CurGame.GetSheet().sheetID.Name), ttmoney.ToString());
            }

            if (mSuccesslv != null)
            {
                // UpProp is divided by 100 for display, so 2550 shows as 25.5.
                float tLv =  (((float)GetUnderLv(m_CurGame.GetSheet().sheetID.Name)) / 100f);
                mSuccesslv.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetChengZhang"), tLv.ToString());
            }
        }
        else
        {
            if (mTrainLbl != null)
            {
                // With no item chosen, the cost reads 0 in the normal color.
                mTrainLbl.text = "0";
                mTrainLbl.color = PkgSetting.MainText;
            }
        }
       

        // tnewunder holds the chosen item's UpLevel, or 0 without a selection, and this search
        // uses it to find the next row.
        ttNextNode = null;
        for (int i = 0; i < PetManager.Instance.petsavvyTable.Table.Length; ++i)
        {
            if (PetManager.Instance.petsavvyTable.Table[i].SavvyLevel == tnewunder)
            {
                ttNextNode = PetManager.Instance.petsavvyTable.Table[i];
                break;
            }
        }

        // Levels are shown divided by 10000, so SavvyLevel 30000 displays as 3. The next-level
        // label is blank when no row matches.
        float tMaxLv = (ttNextNode != null) ? ((float)ttNextNode.SavvyLevel) / 10000f : 0f;
        if (mNewUnder != null)
        {
            mNewUnder.text = (ttNextNode != null) ? string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetSavvyMaxLevel"),tMaxLv) : string.Empty;
        }
        // tMaxLv is reused for the pet's own savvy, with the same scaling.
        tMaxLv = ((float)PetManager.Instance.m_CurPetInfo.savvy) / 10000f;
        if (mCurUnder != null)
        {
            mCurUnder.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetSavvyLevel"),tMaxLv) ;
        }
        float temp = 0.0f;
        // Row 0 shows the Grow of the current row and of the next row, each divided by 100. For
        // example, Grow 1500 shows as 15.
        if (0 < mGrowInfo.Length)//成长
        {
            if (mGrowInfo[0].mCurLabel != null)
            {
                temp = (ttNode.Grow / 100f);
                mGrowInfo[0].mCurLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetChengZhang"), temp.ToString());
            }

            if (ttNextNode != null)
            {
                if (mGrowInfo[0].mNewLabel != null)
                {
                    temp = (ttNextNode.Grow / 100f);
                    mGrowInfo[0].mNewLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetChengZhang"), temp.ToString());
                }
            }
            else
            {
                if (mGrowInfo[0].mNewLabel != null)
                {
                    mGrowInfo[0].mNewLabel.text = string.Empty;
                }
            }
        }
       
        // Rows 1 to 5 use grow_pro property index i-1. Each row is written only when the property
        // list has that index, so a shorter list leaves the remaining rows unchanged.
        if ( 1 < mGrowInfo.Length && 0 < PetManager.Instance.m_CurPetInfo.grow_pro.property.Count )
        {
            if (mGrowInfo[1].mName != null)
            {
                mGrowInfo[1].mName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PetCon");
            }

            if (mGrowInfo[1].mCurLabel != null)
            {
                // The current value scales the base property by 1 + Grow/10000, truncates it and
                // divides by 10. For example, Grow 2000 and property 500 give 1.2 × 500 = 600,
                // which shows as 60.
                temp = (1f + ttNode.Grow / 10000f) * PetManager.Instance.m_CurPetInfo.grow_pro.property[0];
                mGrowInfo[1].mCurLabel.text = ((int)temp / 10).ToString();
            }

            if (m_CurGame != null && m_CurGame.GetSheet() != null)
            {

                if (mGrowInfo[1].mNewLabel != null)
                {
                    // The projected value uses the Grow of the row that this item leads to, from
                    // GetUnderItem. If that row's Grow is 0, the label shows the property divided
                    // by 10, for example 500 shows as 50.
                    temp = (1f + GetUnderItem(m_CurGame.GetSheet().sheetID.Name) / 10000f) * PetManager.Instance.m_CurPetInfo.grow_pro.property[0];
                    mGrowInfo[1].mNewLabel.text = ((int)temp / 10).ToString(); 
                }
            }
            else
            {
                if (mGrowInfo[1].mNewLabel != null)
                {
                    mGrowInfo[1].mNewLabel.text = string.Empty;
                }
            }
        }
        if (2 < mGrowInfo.Length && 1 < PetManager.Instance.m_CurPetInfo.grow_pro.property.Count)//灵动
        {
            if (mGrowInfo[2].mName != null)
            {
                mGrowInfo[2].mName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PetSpr");
            }

            if (mGrowInfo[2].mCurLabel != null)
            {
                temp = (1f + ttNode.Grow / 10000f) * PetManager.Instance.m_CurPetInfo.grow_pro.property[1];
                mGrowInfo[2].mCurLabel.text = ((int)temp / 10).ToString();
            }

            if (m_CurGame != null && m_CurGame.GetSheet() != null)
            {

                if (mGrowInfo[2].mNewLabel != null)
                {
                    temp = (1f + GetUnderItem(m_CurGame.GetSheet().sheetID.Name) / 10000f) * PetManager.Instance.m_CurPetInfo.grow_pro.property[1];
                    mGrowInfo[2].mNewLabel.text = ((int)temp / 10).ToString();
                }
            }
            else
            {
                if (mGrowInfo[2].mNewLabel != null)
                {
                    mGrowInfo[2].mNewLabel.text = string.Empty;
                }
            }
        }
        if (3 < mGrowInfo.Length && 2 < PetManager.Instance.m_CurPetInfo.grow_pro.property.Count)//力量
        {
            if (mGrowInfo[3].mName != null)
            {
                mGrowInfo[3].mName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PetStr");
            }

            if (mGrowInfo[3].mCurLabel != null)
            {
                temp = (1f + ttNode.Grow / 10000f) * PetManager.Instance.m_CurPetInfo.grow_pro.property[2];
                mGrowInfo[3].mCurLabel.text = ((int)temp / 10).ToString();
            }

            if (m_CurGame != null && m_CurGame.GetSheet() != null)
            {

                if (mGrowInfo[3].mNewLabel != null)
                {
                    temp = (1f + GetUnderItem(m_CurGame.GetSheet().sheetID.Name) / 10000f) * PetManager.Instance.m_CurPetInfo.grow_pro.property[2];
                    mGrowInfo[3].mNewLabel.text = ((int)temp / 10).ToString();
                }
            }
            else
            {
                if (mGrowInfo[3].mNewLabel != null)
                {
                    mGrowInfo[3].mNewLabel.text = string.Empty;
                }
            }
        }
        if (4 < mGrowInfo.Length && 3 < PetManager.Instance.m_CurPetInfo.grow_pro.property.Count)//智力
        {
            if (mGrowInfo[4].mName != null)
            {
                mGrowInfo[4].mName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PetWis");
            }

            if (mGrowInfo[4].mCurLabel != null)
            {
                temp = (1f + ttNode.Grow / 10000f) * PetManager.Instance.m_CurPetInfo.grow_pro.property[3];
                mGrowInfo[4].mCurLabel.text = ((int)temp / 10).ToString();
            }

            if (m_CurGame != null && m_CurGame.GetSheet() != null)
            {

                if (mGrowInfo[4].mNewLabel != null)
                {
                    temp = (1f + GetUnderItem(m_CurGame.GetSheet().sheetID.Name) / 10000f) * PetManager.Instance.m_CurPetInfo.grow_pro.property[3];
                    mGrowInfo[4].mNewLabel.text = ((int)temp / 10).ToString();
                }
            }
            else
            {
                if (mGrowInfo[4].mNewLabel != null)
                {
                    mGrowInfo[4].mNewLabel.text = string.Empty;
                }
            }
        }

        // The last row uses property index 4. A list with fewer than five entries leaves this
        // row's labels as they were.
        if (5 < mGrowInfo.Length && 4 < PetManager.Instance.m_CurPetInfo.grow_pro.property.Count)//体力
        {
            if (mGrowInfo[5].mName != null)
            {
                mGrowInfo[5].mName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PetSta");
            }

            if (mGrowInfo[5].mCurLabel != null)
            {
                temp = (1f + ttNode.Grow / 10000f) * PetManager.Instance.m_CurPetInfo.grow_pro.property[4];
                mGrowInfo[5].mCurLabel.text = ((int)temp / 10).ToString();
            }

            if (m_CurGame != null && m_CurGame.GetSheet() != null)
            {

                if (mGrowInfo[5].mNewLabel != null)
                {
                    temp = (1f + GetUnderItem(m_CurGame.GetSheet().sheetID.Name) / 10000f) * PetManager.Instance.m_CurPetInfo.grow_pro.property[4];
                    mGrowInfo[5].mNewLabel.text = ((int)temp / 10).ToString();
                }
            }
            else
            {
                if (mGrowInfo[5].mNewLabel != null)
                {
                    mGrowInfo[5].mNewLabel.text = string.Empty;
                }
            }
        }
    }
    

    private void RefreshSavvy(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        // Parameter 0 of the event replaces the stored selection.
        eve.GetParameter<SelectUnit>(ref Selectnode, 0);

        // A null selection shows the tip and returns without a redraw. m_CurGame still holds the
        // earlier item, but RefreshGameItemEx will treat the panel as having no selection.
        if (Selectnode == null)
        {
            if(null != mTipsObj)
                mTipsObj.SetActive(true);
            return ;
        }
        if (null != mTipsObj)
            mTipsObj.SetActive(false);
        // If the sheet lookup fails, the widget and m_CurGame keep their earlier item, and
        // FlushFoster still runs.
        ItemSheet sheet = SheetManager.Instance.GetItemSheet(Selectnode.mSheetID);
        
        if (null != mTrainItem && sheet != null)
        {
            // FlushFoster later replaces this selection count with the bag count through
            // RefreshGameItemEx.
            mTrainItem.SetSheet(sheet, Selectnode.mNum, Selectnode.mSkillCost);
            m_CurGame = mTrainItem; 
        }

        FlushFoster();
    }

    private void RefreshGameItemEx()
    {
        // The method needs both a chosen item and a selection; without both it shows the tip and
        // leaves the widget alone.
        if ( m_CurGame == null ||Selectnode == null)
        {
            if (null != mTipsObj)
                mTipsObj.SetActive(true);
            return;
        }
        if (null != mTipsObj)
            mTipsObj.SetActive(false);
        // Counts the item in the bag, so the widget reflects the inventory after item-add events.
        int count = PlayerInvManager.Instance.GetItemCount(m_CurGame.GetSheet(), TItemAssemble.enBag, false);
        if (null != mTrainItem)
        {
            mTrainItem.SetSheet(m_CurGame.GetSheet(), count, Selectnode.mSkillCost);
        }
    }

    /// <summary>
    /// Returns the UpLevel of the first cost entry in ttNode whose ItemName equals the sheet name.
    /// It returns 0 when ttNode or its cost list is missing, or when no entry matches. GetUnderNum,
    /// GetUnderMoney and GetUnderLv repeat this lookup for CostItem, CostMoney and UpProp.
    /// </summary>
    private int GetNewUnderLevel(string sheetName)
    {
        if (ttNode == null ||  ttNode.PetSavvyCost == null)
        {
            return 0;
        }

        for (int i = 0; i < ttNode.PetSavvyCost.Length;++i )
        {
            if (ttNode.PetSavvyCost[i] == null)
                continue;
            //需求判断物品是否同类
            if (ttNode.PetSavvyCost[i].ItemName.Equals(sheetName))
                return ttNode.PetSavvyCost[i].UpLevel;
                
        }

        return 0;
    }

    /// <summary>
    /// This is a two-step lookup: the matching cost entry's UpLevel picks a table row by
    /// SavvyLevel, and that row's Grow is returned. For example, UpLevel 30000 returns the Grow of
    /// the SavvyLevel 30000 row. With no matching entry, the search uses level 0.
    /// </summary>
    private int GetUnderItem(string sheetName)
    {
        if (ttNode == null || ttNode.PetSavvyCost == null || PetManager.Instance.petsavvyTable==null || PetManager.Instance.petsavvyTable.Table==null)
        {
            return 0;
        }
        int TEMPNEW = 0;
        for (int i = 0; i < ttNode.PetSavvyCost.Length; ++i)
        {
            if (ttNode.PetSavvyCost[i] == null)
                continue;
            //需求判断物品是否同类
            if (ttNode.PetSavvyCost[i].ItemName.Equals(sheetName))
            {
                TEMPNEW = ttNode.PetSavvyCost[i].UpLevel;
                break; 
            }
              
        }
        for (int i = 0; i < PetManager.Instance.petsavvyTable.Table.Length; ++i)
        {
            if (PetManager.Instance.petsavvyTable.Table[i] == null)
                continue;
            if (PetManager.Instance.petsavvyTable.Table[i].SavvyLevel == TEMPNEW)
                return PetManager.Instance.petsavvyTable.Table[i].Grow;
        }

        return 0;
    }

    /// <summary>
    /// Gives the item count sent by OnClickTrian with the grow request.
    /// </summary>
    private int GetUnderNum(string sheetName)
    {
        if (ttNode == null ||  ttNode.PetSavvyCost == null)
        {
            return 0;
        }
        for (int i = 0; i < ttNode.PetSavvyCost.Length; ++i)
        {
            if (ttNode.PetSavvyCost[i] == null)
                continue;
            //需求判断物品是否同类
            if (ttNode.PetSavvyCost[i].ItemName.Equals(sheetName))
                return ttNode.PetSavvyCost[i].CostItem;
        }

        return 0;
    }

    /// <summary>
    /// Gives the money cost that FlushFoster compares with bound money.
    /// </summary>
    private int GetUnderMoney(string sheetName)
    {
        if (ttNode == null ||  ttNode.PetSavvyCost == null)
        {
            return 0;
        }
        for (int i = 0; i < ttNode.PetSavvyCost.Length; ++i)
        {
            if (ttNode.PetSavvyCost[i] == null)
                continue;
            //需求判断物品是否同类
            if (ttNode.PetSavvyCost[i].ItemName.Equals(sheetName))
                return ttNode.PetSavvyCost[i].CostMoney;
        }

        return 0;
    }

    /// <summary>
    /// Gives the UpProp value that FlushFoster shows in the success label after dividing it by 100.
    /// </summary>
    private int GetUnderLv(string sheetName)
    {
        if (ttNode == null ||  ttNode.PetSavvyCost == null)
        {
            return 0;
        }
        for (int i = 0; i < ttNode.PetSavvyCost.Length; ++i)
        {
            if (ttNode.PetSavvyCost[i] == null)
                continue;
            //需求判断物品是否同类
            if (ttNode.PetSavvyCost[i].ItemName.Equals(sheetName))
                return ttNode.PetSavvyCost[i].UpProp;
        }

        return 0;
    }
}
