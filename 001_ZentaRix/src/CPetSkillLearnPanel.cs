/*
 * Shows the current pet's skills and lets the player pick a skill book, see its gold cost, and
 * send learn or replace-skill requests. Awake binds the widgets once. OnShow loads the pet sheet,
 * draws the panel and subscribes three client events, which OnClose removes again. Picking a book
 * in the select window reaches GemInlay, which raises GEBattlePetSkillBook; FlushSkillItem handles
 * that event and stores the book's sheet and ID. When the books run out, RefreshGameItemEx clears
 * them again. FlushUI rebuilds both skill rows from the pet's skill_list.
 */
using UnityEngine;
using T3GameClient;
using ZentaRix;
using Common;
using BattleModule;

// 宠物学习技能
public class CPetSkillLearnPanel : GameUIPanelBase
{
    /// <summary>
    /// Number of slots in each skill row; FlushUI stops filling a row at this count, so any skills
    /// beyond it are not shown.
    /// </summary>
    private const int MAXSKILL = 10;

    private UIGameItemEx2 mSkillBook;
    private UILabel mGoldLabel;
    /// <summary>
    /// Top row, filled from the skills the pet has now; the slot position is stored in each widget
    /// through SetUIIndex.
    /// </summary>
    private UIGameItemEx2[] mSkillItemOld = new UIGameItemEx2[MAXSKILL];
    /// <summary>
    /// Bottom row, filled from the pending replace_skill entries, using the same indexing as the
    /// top row.
    /// </summary>
    private UIGameItemEx2[] mSkillItemNew = new UIGameItemEx2[MAXSKILL];
    /// <summary>
    /// Set in OnShow from the current pet's sheet_id; FlushUI draws nothing while it is null.
    /// </summary>
    private BellaZo.PetSheet petSheet;
    /// <summary>
    /// Sheet ID of the chosen book item, which OnCliclLearn sends as the skill to learn;
    /// FlushSkillItem sets it and RefreshGameItemEx sets it back to 0 when no copies are left.
    /// </summary>
    private int mCurSkillId;
    private GameObject mTips;
    /// <summary>
    /// Sheet of the chosen book, kept so RefreshGameItemEx can count it again in the bag after a
    /// book is used.
    /// </summary>
    private BellaZo.ItemSheet bookSheet;

    #region 基本方法
    /// <summary>
    /// Every widget is looked up under "Anchor/learn"; if that node is missing, Awake returns and
    /// nothing is bound or wired.
    /// </summary>
    private void Awake()
    {
        GameObject tf = ObjectCommon.GetChild(base.gameObject, "Anchor/learn");
        if (null == tf)
        {
            return;
        }

        GameObject itmemTf = ObjectCommon.GetChild(tf, "skill/it0");
        if (null != itmemTf)
        {
            mSkillBook = itmemTf.AddComponent<UIGameItemEx2>();
            if (null != mSkillBook)
            {
                mSkillBook.SetOnClicked(OnButtonDrugClicked);
            }
            // Hint under the book slot, hidden while a book is shown and shown again when the slot
            // is empty.
            mTips = ObjectCommon.GetChild(itmemTf, "l_tip");
        }

        mGoldLabel = ObjectCommon.GetChildUILabel(tf, "skill/l1");

        // Btn0 learns the chosen book's skill at once, while Btn1 replaces skills only after a
        // confirmation dialog.
        UIButton btnL = ObjectCommon.GetChildUIButton(tf, "skill/Btn0");
        if (null != btnL)
        {
            EventDelegate.Set(btnL.onClick, OnCliclLearn);
        }

        UIButton btnL2 = ObjectCommon.GetChildUIButton(tf, "skill/Btn1");
        if (null != btnL2)
        {
            EventDelegate.Set(btnL2.onClick, OnSureChange);
        }

        UIButton btnClose = ObjectCommon.GetChildUIButton(tf, "btn");
        if (null != btnClose)
        {
            EventDelegate.Set(btnClose.onClick, OnCliclClose);
        }

        // Both rows expect children named it0 to it9; a missing child leaves a null entry in that
        // row's array.
        for (int i = 0; i < MAXSKILL; i++)
        {
            itmemTf = ObjectCommon.GetChild(tf, "skill0/it" + i);
            if (null != itmemTf)
            {
                mSkillItemOld[i] = itmemTf.AddComponent<UIGameItemEx2>();
                if (null != mSkillItemOld[i])
                {
                    mSkillItemOld[i].SetOnClicked(OnClickItemBtn);
                    // This index is what OnClickItemBtn compares with the lock threshold when an
                    // empty slot is clicked.
                    mSkillItemOld[i].SetUIIndex(i);
                }
            }

            itmemTf = ObjectCommon.GetChild(tf, "skill1/it" + i);
            if (null != itmemTf)
            {
                mSkillItemNew[i] = itmemTf.AddComponent<UIGameItemEx2>();
                if (null != mSkillItemNew[i])
                {
                    mSkillItemNew[i].SetOnClicked(OnClickItemBtn);
                    mSkillItemNew[i].SetUIIndex(i);
                }
            }
        }
    }

    /// <summary>
    /// If there is no current pet or no sheet for it, the method returns before drawing and before
    /// any event is subscribed.
    /// </summary>
    public override void OnShow( object showParam = null )
    {
        if (Singleton<PetManager>.GetInstance().m_CurPetInfo == null)
        {
            return;
        }

        petSheet = Singleton<SheetManager>.GetInstance().GetPetSheet(Singleton<PetManager>.GetInstance().m_CurPetInfo.sheet_id);
        if (petSheet == null)
        {
            return;
        }

        // The panel is drawn once here, before subscribing, so it shows the current state even if
        // none of the events fire.
        FlushUI(null);
        // Book picks, server skill refreshes and running out of books each redraw only the part
        // they change.
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEBattlePetSkillBook, new T3GameClient.ClientEventManager.VoidDelegate(FlushSkillItem));
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEPetLearnSkillRefresh, new T3GameClient.ClientEventManager.VoidDelegate(FlushUI));
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GERefreshSkillBookLose, new T3GameClient.ClientEventManager.VoidDelegate(RefreshGameItemEx));
    }

    public override void OnClose()
    {
        // A new delegate to the same method on the same instance equals the one added in OnShow,
        // so these calls match the earlier subscriptions.
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEBattlePetSkillBook, new T3GameClient.ClientEventManager.VoidDelegate(FlushSkillItem));
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEPetLearnSkillRefresh, new T3GameClient.ClientEventManager.VoidDelegate(FlushUI));
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GERefreshSkillBookLose, new T3GameClient.ClientEventManager.VoidDelegate(RefreshGameItemEx));
    }

    /// <summary>
    /// Empties the widgets and drops cached sheets and references when the panel is removed.
    /// </summary>
    public override void OnRemove()
    {
        bookSheet = null;
        mTips = null;
        petSheet = null;
        mGoldLabel = null;

        if (mSkillBook != null)
        {
            mSkillBook.Clear();
            mSkillBook = null;
        }

        for (int i = 0; i < MAXSKILL; i++)
        {
            if (mSkillItemOld[i] == null)
            {
                continue;
            }
            mSkillItemOld[i].Clear();

            if (mSkillItemNew[i] == null)
            {
                continue;
            }
            mSkillItemNew[i].Clear();
        }
    }
    #endregion

    #region 技能书物品操作

    /// <summary>
    /// 打开选择栏
    /// </summary>
    private void OnButtonDrugClicked(UIGameItemEx2 current)
    {
        // With no book list, the select window opens with a null list and no callback, so nothing
        // picked there can reach GemInlay.
        if (Singleton<PetManager>.GetInstance().GetPetSkillBookListBg() == null)
        {
            Singleton<ItemJewelSelectManager>.GetInstance().ShowItemSelect(ItemJewelSelectManager.TSelectUIType.enCommon, null, null, 1, true, GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetSkillBook"), CommonSelectType.CST_PetSkillLearn);
        }
        else
        {
            Singleton<ItemJewelSelectManager>.GetInstance().ShowItemSelect(ItemJewelSelectManager.TSelectUIType.enCommon, Singleton<PetManager>.GetInstance().GetPetSkillBookListBg(), GemInlay, 1, true, GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetSkillBook"), CommonSelectType.CST_PetSkillLearn);
        }
    }

    /// <summary>
    /// 道具按钮事件
    /// </summary>
    private void GemInlay(INVENTORY.TInvLocation firstSelectd)
    {
        // Turns the picked inventory location into a GEBattlePetSkillBook event; this panel
        // handles it in FlushSkillItem.
        if (firstSelectd == null)
        {
            return;
        }

        INVENTORY.TInventory srcInv = firstSelectd.InvType;
        int srcSlot = firstSelectd.Slot;

        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEBattlePetSkillBook);
        if (eve != null )
        {
            // The order matters: FlushSkillItem reads the inventory at index 0 and the slot at
            // index 1.
            eve.AddParameter(srcInv);
            eve.AddParameter(srcSlot);
        }
    }

    #endregion

    #region 刷新物品显示
    /// <summary>
    /// Rebuilds the picked location from the event and shows that item as the chosen book.
    /// </summary>
    private void FlushSkillItem(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        int slot = 0;
        // These defaults stay in place if the event does not carry the parameters.
        INVENTORY.TInventory inv = INVENTORY.TInventory.enBag;
        eve.GetParameter<INVENTORY.TInventory>(ref inv, 0);
        eve.GetParameterInt32(ref slot, 1);

        INVENTORY.TInvLocation loc = new INVENTORY.TInvLocation();
        loc.Slot = slot;
        loc.InvType = inv;
        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(loc);
        // If the slot is now empty or has no sheet, the book shown before is kept unchanged.
        if (item == null || item.GetSheet() == null)
        {
            return;
        }

        bookSheet = item.GetSheet();
        // The book item's own sheet ID is used as the skill ID for the learn request.
        mCurSkillId = (int)item.GetSheet().sheetID.ID;

        //赋icon
        if (null != mSkillBook && bookSheet != null)
        {
            // Only copies in the bag are counted, and that count is shown on the book slot.
            int count = Singleton<PlayerInvManager>.GetInstance().GetItemCount(item.GetSheet(), TItemAssemble.enBag, false);
            mSkillBook.SetSheet(bookSheet, count);
            if (mTips != null)
            {
                mTips.SetActive(false);
            }
        }

        if (null != mGoldLabel)
        {
            // Shows the learn cost and marks it red when bound money is short; for a cost of 500
            // and 300 bound money, the label turns red.
            mGoldLabel.text = item.GetSheet().PetSkillCost.ToString();
            int myGold = Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.BOUND_MONEY);
            if (myGold < item.GetSheet().PetSkillCost)
            {
                mGoldLabel.color = Color.red;
            }
            else
            {
                mGoldLabel.color = PkgSetting.MainText;
            }
        }
    }
    #endregion

    #region 学习 、替换技能

    #region 学习技能
    private void OnCliclLearn()
    {
        if (Singleton<PetManager>.GetInstance().m_CurPetInfo == null)
        {
            return;
        }

        // A zero id means no book has been picked since the panel was built, or the picked one ran
        // out; mCurSkillId is never reset on close, so a book from an earlier opening still counts
        // here.
        if (mCurSkillId == 0)
        {
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("PetSkillBookFull");
            return;
        }

        // The stored int ID is cast to uint for the request, together with the pet's entity_id.
        Singleton<PetManager>.GetInstance().SendLearnSkill(Singleton<PetManager>.GetInstance().m_CurPetInfo.entity_id, (uint)mCurSkillId);
    }
    #endregion

    #region 替换技能
    /// <summary>
    /// Asks for confirmation first; OnCliclChange runs only from that dialog.
    /// </summary>
    private void OnSureChange()
    {
        if (Singleton<PetManager>.GetInstance().m_CurPetInfo == null)
        {
            return;
        }

        Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetChangeSkill"), OnCliclChange, null, TConsumeFunction.None);
    }

    private void OnCliclChange()
    {
        // The pet is checked again because it can change while the dialog is open.
        if (Singleton<PetManager>.GetInstance().m_CurPetInfo == null)
        {
            return;
        }

        Singleton<PetManager>.GetInstance().SendChanageSkill(Singleton<PetManager>.GetInstance().m_CurPetInfo.entity_id);
    }
    #endregion

    #endregion

    #region 关闭面板
    private void OnCliclClose()
    {
        // Closes the panel through the window manager by its registered name instead of hiding it
        // directly.
        GameUIManager.instance.CloseWindowToRollback("pet_get_skill_panel");
    }
    #endregion

    #region 获取技能
    /// <summary>
    /// 技能按钮事件
    /// </summary>
    private void OnClickItemBtn(UIGameItemEx2 currentSelect)
    {
        if (null == currentSelect)
        {
            return;
        }

        // A slot without skill data is empty, so a lock or unlock message is shown instead of a
        // tooltip.
        BattleModule.SkillCfgData skillData = currentSelect.GetSkillData();
        if (skillData == null || skillData.m_UIInfoData == null)
        {
            // The threshold is the special-skill count plus the sheet's SkillNum; with 1 and 3 it
            // is 4, so empty slots 0 to 3 show PetSkillLock, slots from 4 show PetSkillUnLock, and
            // both messages are formatted with "4".
            int lockIndex = Singleton<PetManager>.GetInstance().GetSpSkillNum() + petSheet.SkillNum;

            if (currentSelect.GetUIIndex < lockIndex)
            {
                string msg = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetSkillLock"), lockIndex.ToString());
                T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMsgText(msg);
            }
            else
            {
                string msg = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetSkillUnLock"), lockIndex.ToString());
                T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMsgText(msg);
            }
            
            return;
        }

        // Filled slots show that skill's tooltip.
        T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowSkillToolTip(skillData);
    }
    #endregion

    /// <summary>
    /// 没材料了，特殊刷新技能书材料槽
    /// </summary>
    private void RefreshGameItemEx(ClientEvent eve)
    {
        // Without a book widget there is nothing to redraw, so only the hint is shown.
        if (null == mSkillBook)
        {
            if (mTips != null)
            {
                mTips.SetActive(true);
            }
            return;
        }
        else
        {
            if (mTips != null)
            {
                mTips.SetActive(false);
            }
        }

        // With no book chosen, bookSheet is null and the count stays 0, so the slot is cleared.
        int count = 0;
        if (bookSheet != null)
        {
            count = Singleton<PlayerInvManager>.GetInstance().GetItemCount(bookSheet, TItemAssemble.enBag, false);
        }

        if (count > 0)
        {
            if (null != mSkillBook)
            {
                // The widget's own sheet is reused so only the displayed count changes.
                mSkillBook.SetSheet(mSkillBook.GetSheet(), count);
            }
        }
        else
        {
            if (null != mSkillBook)
            {
                mSkillBook.Clear();
            }
            // Resetting the ID makes OnCliclLearn show a message instead of sending a request for
            // a book the player no longer has.
            mCurSkillId = 0;

            if (mTips != null)
            {
                mTips.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    private void FlushUI(ClientEvent eve)
    {
        int oldSkillIndex = 0;
        int newSkillIndex = 0;
        // FlushUI also runs from an event, so the pet, its skill list and the sheet are checked on
        // every call.
        if (Singleton<PetManager>.GetInstance().m_CurPetInfo == null || Singleton<PetManager>.GetInstance().m_CurPetInfo.skill_list == null || petSheet == null)
        {
            return;
        }

        // Every slot is reset first, so a skill that has gone since the last refresh leaves an
        // empty slot.
        for (int i = 0; i < MAXSKILL; i++)
        {
            if (mSkillItemOld[i] != null)
            {
                mSkillItemOld[i].Clear();
                mSkillItemOld[i].SetSkillType();
            }

            if (mSkillItemNew[i] != null)
            {
                mSkillItemNew[i].Clear();
                mSkillItemNew[i].SetSkillType();
            }
        }

        // 刷新技能书
        // 没技能书材料的时候，刷新一个空的物品Icon
        RefreshGameItemEx(null);

        // Only list entries 1 and 2 are read; entry 0 and any later ones are skipped.
        for (int i = 0; i < Singleton<PetManager>.GetInstance().m_CurPetInfo.skill_list.Count; i++)
        {
            PBPetSkillList skillList = Singleton<PetManager>.GetInstance().m_CurPetInfo.skill_list[i];
            if (null == skillList)
            {
                continue;
            }

            // Entry 1 supplies self skills; it is read before entry 2, so these take the first
            // slots of each row.
            if (i == 1)
            {
                // 特性技能
                for (int j = 0; j < skillList.skill.Count; j++)
                {
                    if (skillList.skill[j] == null)
                    {
                        continue;
                    }

                    // A skill whose config is missing is skipped without using a slot, so later
                    // skills move forward.
                    SkillCfgData data = Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(skillList.skill[j].skill_secial_id, skillList.skill[j].level);
                    if (data == null )
                    {
                        continue;
                    }

                    // Both rows keep shared counters across entries 1 and 2; with 2 self skills
                    // and 3 master skills, the top row fills slots 0 to 4.
                    if (oldSkillIndex < MAXSKILL)
                    {
                        mSkillItemOld[oldSkillIndex].SetSkill(data, EPetSkillType.e_PetSkill_Self);
                        mSkillItemOld[oldSkillIndex].SetSkillType();
                        mSkillItemOld[oldSkillIndex].SetLock(false);
                        oldSkillIndex++;
                    }
                }

                if (skillList.replace_skill != null)
                {
                    // 临时技能
                    for (int j = 0; j < skillList.replace_skill.Count; j++)
                    {
                        if (skillList.replace_skill[j] == null)
                        {
                            continue;
                        }

                        SkillCfgData data = Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(skillList.replace_skill[j].skill_secial_id, skillList.replace_skill[j].level);
                        if (data == null )
                        {
                            continue;
                        }

                        if (newSkillIndex < MAXSKILL)
                        {
                            mSkillItemNew[newSkillIndex].SetSkill(data, EPetSkillType.e_PetSkill_Self);
                            mSkillItemNew[newSkillIndex].SetSkillType();
                            mSkillItemNew[newSkillIndex].SetLock(false);
                            newSkillIndex++;
                        }
                    }
                }
            }
            else if (i == 2)
            {
                // 师门主动技能
                for (int j = 0; j < skillList.skill.Count; j++)
                {
                    if (skillList.skill[j] == null)
                    {
                        continue;
                    }

                    SkillCfgData data = Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(skillList.skill[j].skill_secial_id, skillList.skill[j].level);
                    if (data == null )
                    {
                        continue;
                    }

                    if (oldSkillIndex < MAXSKILL)
                    {
                        mSkillItemOld[oldSkillIndex].SetSkill(data, EPetSkillType.e_PetSkill_Master);
                        mSkillItemOld[oldSkillIndex].SetSkillType();
                        mSkillItemOld[oldSkillIndex].SetLock(false);
                        oldSkillIndex++;
                    }
                }

                if (skillList.replace_skill != null)
                {
                    // 临时技能
                    for (int j = 0; j < skillList.replace_skill.Count; j++)
                    {
                        if (skillList.replace_skill[j] == null)
                        {
                            continue;
                        }

                        SkillCfgData data = Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(skillList.replace_skill[j].skill_secial_id, skillList.replace_skill[j].level);
                        if (data == null )
                        {
                            continue;
                        }

                        if (newSkillIndex < MAXSKILL)
                        {
                            // Replacement skills from entry 2 are tagged as master skills, like
                            // the top row's entries from the same list.
                            mSkillItemNew[newSkillIndex].SetSkill(data, EPetSkillType.e_PetSkill_Master);
                            mSkillItemNew[newSkillIndex].SetSkillType();
                            mSkillItemNew[newSkillIndex].SetLock(false);
                            newSkillIndex++;
                        }
                    }
                }
            }
        }
    }
}
