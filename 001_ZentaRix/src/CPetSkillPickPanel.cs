/*
 * Runs a Unity panel where the player picks a skill book for the current pet and sends a
 * forget-skill request, beside a fixed grid of the pet's skills. Awake finds child widgets under
 * "Anchor/learn" and wires the buttons. OnShow fills the grid and subscribes three client events,
 * and OnClose unsubscribes them. Choosing a book in the item selector calls GemInlayT, which
 * raises GEBattleNullSkillBook. FlushNullSkillItem handles that event by showing the book, its bag
 * count and its gold cost. ClearPetSkillNull re-reads the bag count, so the shown book is cleared
 * once none remain.
 */
using UnityEngine;
using Common;
using ZentaRix;
using BattleModule;
using INVENTORY;
using T3GameClient;

public class CPetSkillPickPanel : GameUIPanelBase
{
    UIListView mSkillList;
    UIGameItemEx2 mPickSkillBook;
    GameObject mAddObj;
    UILabel mPickGold;

    public CPetSkillPickPanel()
    {
    }

    void Awake()
    {
        // If "Anchor/learn" is missing, every field stays null; the methods below check the fields
        // they use, so the panel then shows nothing instead of throwing.
        GameObject viewPanel = ObjectCommon.GetChild(gameObject, "Anchor/learn", false);
        if (null == viewPanel)
        {
            return;
        }
        mSkillList = ObjectCommon.GetChildComponent<UIListView>(viewPanel, "skill/listview/ListView");
        UIButton btnPick = ObjectCommon.GetChildUIButton(viewPanel, "skill/Btn0");
        if (null != btnPick)
        {
            // NGUI's EventDelegate.Set replaces any delegates already on onClick, so running Awake
            // again cannot stack duplicate handlers.
            EventDelegate.Set(btnPick.onClick, new EventDelegate.Callback(OnClickPickSkill));
        }
        GameObject GO = ObjectCommon.GetChild(viewPanel, "it0", false);
        if (null != GO)
        {
            // The item component is added at runtime, so mPickSkillBook exists only when the child
            // "it0" exists.
            mPickSkillBook = GO.AddComponent<UIGameItemEx2>();
            if (null != mPickSkillBook)
            {
                mPickSkillBook.SetOnClicked(OnButtonPickClicked);
            }
            // This hint is hidden in FlushNullSkillItem once a book has been chosen.
            mAddObj = ObjectCommon.GetChild(GO, "l_tip", false);
        }
        mPickGold = ObjectCommon.GetChildUILabel(viewPanel, "skill/l1");

        UIButton btnClose = ObjectCommon.GetChildUIButton(viewPanel, "btn");
        if (null != btnClose)
        {
            EventDelegate.Set(btnClose.onClick, OnCliclClose);
        }
    }

    public override void OnShow(object showParam = null)
    {
        // FlushUI ignores its event argument, so null is accepted here.
        FlushUI(null);

        // Each subscription is paired with a RemoveProcessFunction on the same method in OnClose;
        // without that pairing, events would still reach a closed panel.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEBattleNullSkillBook, FlushNullSkillItem);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEPetLearnSkillRefresh, FlushUI);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GERefreshPetSkillNullLose, ClearPetSkillNull);
    }

    public override void OnClose()
    {
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEBattleNullSkillBook, FlushNullSkillItem);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEPetLearnSkillRefresh, FlushUI);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GERefreshPetSkillNullLose, ClearPetSkillNull);
    }

    /// <summary>
    /// Drops widget references; the book slot is also cleared so it shows no stale item.
    /// </summary>
    public override void OnRemove()
    {
        {
            mPickGold = null;
            mSkillList = null;
            mAddObj = null;
        }

        if (mPickSkillBook != null)
        {
            mPickSkillBook.Clear();
            mPickSkillBook = null;
        }
    }
    void OnCliclClose()
    {
        GameUIManager.instance.CloseWindowToRollback("pet_pick_skill_panel");
    }
    /// <summary>
    /// Sends the current pet's entity_id with the chosen book's sheet ID; it shows
    /// "PetSkillBookNull" when no book is set and returns quietly when there is no current pet.
    /// </summary>
    void OnClickPickSkill()
    {
        if(Singleton<PetManager>.GetInstance().m_CurPetInfo == null)
        {
            return;
        }
        if(mPickSkillBook == null || mPickSkillBook.GetSheet() == null)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("PetSkillBookNull");
            return;
        }
        Singleton<PetManager>.GetInstance().SendForgetSkill(Singleton<PetManager>.GetInstance().m_CurPetInfo.entity_id, mPickSkillBook.GetSheet().sheetID.ID);
    }

    /// <summary>
    /// Sends the same request as OnClickPickSkill, but returns without a message when no book is
    /// chosen.
    /// </summary>
    void OnSureBtn()
    {
        if(Singleton<PetManager>.GetInstance().m_CurPetInfo == null )
        {
            return;
        }
        if(mPickSkillBook == null|| mPickSkillBook.GetSheet() == null)
        {
            return;
        }
        Singleton<PetManager>.GetInstance().SendForgetSkill(Singleton<PetManager>.GetInstance().m_CurPetInfo.entity_id,mPickSkillBook.GetSheet().sheetID.ID);
    }
    
    /// <summary>
    /// When GetNullSkillBg returns null, the selector opens with no candidate list and no callback
    /// from this panel; otherwise that list is passed and GemInlayT receives the selection.
    /// </summary>
    void OnButtonPickClicked(UIGameItemEx2 current)
    {
        if (Singleton<PetManager>.GetInstance().GetNullSkillBg() == null)
        {
            Singleton<ItemJewelSelectManager>.GetInstance().ShowItemSelect(ItemJewelSelectManager.TSelectUIType.enCommon, null, null, 1, true, GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetSkillBook"), CommonSelectType.CST_PetSkillPick);
        }
        else
        {
            Singleton<ItemJewelSelectManager>.GetInstance().ShowItemSelect(ItemJewelSelectManager.TSelectUIType.enCommon, Singleton<PetManager>.GetInstance().GetNullSkillBg(), GemInlayT, 1, true, GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetSkillBook"), CommonSelectType.CST_PetSkillPick);
        }
    }

    /// <summary>
    /// Raises an event instead of updating the UI directly; the inventory type goes in as parameter
    /// 0 and the slot as parameter 1, the order FlushNullSkillItem reads them back.
    /// </summary>
    void GemInlayT(INVENTORY.TInvLocation firstSelectd)
    {
        if (firstSelectd == null)
        {
            return;
        }
        INVENTORY.TInventory invType = firstSelectd.InvType;
        int Slot = firstSelectd.Slot;
        ClientEvent gieEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEBattleNullSkillBook);
        if (null != gieEvent)
        {
            gieEvent.AddParameter(invType);
            gieEvent.AddParameter(Slot);
        }
    }

    /// <summary>
    /// Runs on GERefreshPetSkillNullLose and from FlushUI and ignores its argument. For example, if
    /// the shown book's bag count falls from 1 to 0 after a forget request, the slot is cleared; if
    /// 3 remain, it is redrawn with a count of 3.
    /// </summary>
    void ClearPetSkillNull(ClientEvent eve)
    {
        if ( mPickSkillBook == null )
        {
            return;
        }
        if( mPickSkillBook.GetSheet() == null)
        {
            if (mPickSkillBook != null)
            {
                mPickSkillBook.Clear();
            }
            return;
        }
        int bookCount = Singleton<PlayerInvManager>.GetInstance().GetItemCount(mPickSkillBook.GetSheet(), TItemAssemble.enBag, false);
        if (bookCount > 0)
        {
            if (mPickSkillBook != null)
            {
                mPickSkillBook.SetSheet(mPickSkillBook.GetSheet(), bookCount, 1, true);
            }
        }
        else
        {
            if (mPickSkillBook != null)
            {
                mPickSkillBook.Clear();
            }
        }
    }

    /// <summary>
    /// Rebuilds the chosen book's location from the event, then stops when that inventory slot
    /// holds no item.
    /// </summary>
    void FlushNullSkillItem(ClientEvent eve)
    {
        if(eve == null)
        {
            return;
        }
        int itemslotID = 0;
        TInventory invType = TInventory.enBag;
        eve.GetParameter<TInventory>(ref invType,0);
        eve.GetParameterInt32(ref itemslotID,1);
        TInvLocation objLoc = new TInvLocation();
        objLoc.Slot = itemslotID;
        objLoc.InvType = invType;
        GameItemSlot itemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(objLoc);
        if( itemSlot == null || itemSlot.GetSheet() == null)
        {
            return;
        }
        if(null != mPickSkillBook)
        {
            // The count comes from the bag only, whatever inventory the event named.
            int bookCount = Singleton<PlayerInvManager>.GetInstance().GetItemCount(itemSlot.GetSheet(), TItemAssemble.enBag, false);
            mPickSkillBook.SetSheet(itemSlot.GetSheet(), bookCount, 1, true);
            if(mAddObj != null)
            {
                mAddObj.SetActive(false);
            }
        }
        // Keeps the last position in m_skill_itemList whose entry equals the book's m_Name, and
        // uses it to index mCostSkill; with no match it stays 0, so the first cost is shown.
        int index = 0;
        for (int i = 0; i < Singleton<PetManager>.GetInstance().m_skill_itemList.Count;i++ )
        {
            if (Singleton<PetManager>.GetInstance().m_skill_itemList[i] == null)
                continue;
            if(itemSlot.GetSheet().m_Name.Equals(Singleton<PetManager>.GetInstance().m_skill_itemList[i]))
            {
                index = i;
            }
        }
        // The bounds check skips the cost display when mCostSkill is too short. For example, a
        // cost of 5000 against 3000 bound money turns the label red.
        if(index < Singleton<PetManager>.GetInstance().mCostSkill.Count && null != mPickGold)
        {
            mPickGold.text = Singleton<PetManager>.GetInstance().mCostSkill[index].ToString();
            int totalMoney = Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.BOUND_MONEY);
            if(totalMoney < Singleton<PetManager>.GetInstance().mCostSkill[index])
            {
                mPickGold.color = Color.red;
            }
            else
            {
                mPickGold.color = PkgSetting.MainText;
            }
        }
    }

    /// <summary>
    /// Rebuilds the grid, then fills slots in order from skill_list entries 1 and 2 only; entry 0
    /// and any entries past 2 are never shown.
    /// </summary>
    void FlushUI(ClientEvent eve)
    {
        if(mSkillList == null)
        {
            return;
        }
        mSkillList.Clear();
         // The grid always has 12 slots; skills beyond the twelfth are not shown.
         mSkillList.AddItem<SkillListItem>(12 , false);

        // The 12 empty slots are created even when there is no current pet or skill list.
        if (Singleton<PetManager>.GetInstance().m_CurPetInfo == null || Singleton<PetManager>.GetInstance().m_CurPetInfo.skill_list == null || mSkillList == null)
            return;
        //技能格子

        ClearPetSkillNull(null);
     
        SkillListItem item = null;
        // Every slot is cleared first, so slots left over from a pet with more skills do not keep
        // old entries.
        for (int i = 0; i < mSkillList.GetChildInstanceCount(); i++)
         {
             item = mSkillList.GetInstance<SkillListItem>(i);
             if(null != item && null != item.skillItem)
             {
                item.skillItem.Clear();
             }
             
         }

        int itemCount = 0;
        for (int mindex = 0; mindex < Singleton<PetManager>.GetInstance().m_CurPetInfo.skill_list.Count; mindex++)
        {
            PBPetSkillList pBPetSkillList = Singleton<PetManager>.GetInstance().m_CurPetInfo.skill_list[mindex];

            if (pBPetSkillList == null)
                continue;
            // Entry 1 skills are drawn as e_PetSkill_Self.
            if (mindex == 1)
            {
                for (int i = 0; i < pBPetSkillList.skill.Count; i++)
                {
                    if (pBPetSkillList.skill[i] == null)
                        continue;
                    SkillCfgData skillCfg = Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(pBPetSkillList.skill[i].skill_secial_id, pBPetSkillList.skill[i].level);
                    if (skillCfg == null)
                        continue;
                    // A skill with no config data is skipped and uses no slot.
                    if (itemCount < mSkillList.GetChildInstanceCount())
                    {
                        item = mSkillList.GetInstance<SkillListItem>(itemCount);
                        if (null != item && null != item.skillItem)
                        {
                            item.skillItem.SetSkill(skillCfg, EPetSkillType.e_PetSkill_Self);
                            item.skillItem.SetSkillType(false);
                            // itemCount advances only when a slot is filled and is shared by both
                            // entries; for example, 3 self skills fill slots 0–2, and master
                            // skills start at slot 3.
                            itemCount ++;
                        }
                    }
                }
            }
            else if (mindex == 2)
            {
                // Entry 2 skills are drawn as e_PetSkill_Master, continuing after the self skills.
                for (int i = 0; i < pBPetSkillList.skill.Count; i++)
                {
                    if (pBPetSkillList.skill[i] == null)
                        continue;
                    SkillCfgData skillCfg = Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(pBPetSkillList.skill[i].skill_secial_id, pBPetSkillList.skill[i].level);
                    if (skillCfg == null)
                        continue;
                    if (itemCount < mSkillList.GetChildInstanceCount())
                    {
                        item = mSkillList.GetInstance<SkillListItem>(itemCount);
                        if (null != item && null != item.skillItem)
                        {
                            item.skillItem.SetSkill(skillCfg, EPetSkillType.e_PetSkill_Master);
                            item.skillItem.SetSkillType(false);
                            itemCount ++;
                        }
                    }
                }
            }
        }
    }
}
