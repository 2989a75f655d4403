/*
 * Drives a pet skill panel with three sections under one root: a main grid of twelve skill slots,
 * a learn section where a skill book is chosen and taught, and a take-off section where a book is
 * chosen to remove a skill. Awake finds the child objects and wires button and slot callbacks.
 * OnShow shows only the main section, fills it through FlushUI and subscribes three client events,
 * which OnClose unsubscribes. Picking an item in the shared selector posts an event carrying an
 * inventory type and slot, and the matching handler reads that item back to fill the learn or
 * take-off details. The confirm buttons then send learn or forget requests through PetManager for
 * the current pet, using petSheet and mCurSkillId carried between these calls.
 */
using UnityEngine;
using System.Collections.Generic;

using ZentaRix;
using INVENTORY;
using T3GameClient;
using BellaZo;
using GalsaTix;
using Common;
using BattleModule;

/// <summary>
/// Keeps only petSheet, mCurSkillId and nCount as its own state; the pet, its skills, costs and
/// inventory are read from the PetManager, PlayerInvManager and MoneyManger singletons on each
/// refresh.
/// </summary>
public class CPetSkillPanel : GameUIPanelBase
{
    /// <summary>
    /// Number of slot widgets looked up per grid (children it0 to it11). Skill filling stops at
    /// MAXSKILL - 2, so at most ten slots, indices 0 to 9, ever receive a skill.
    /// </summary>
    private const int MAXSKILL = 12;
    private GameObject mSkillObj = null;
    private UISlicedSprite mAvatarSprite = null;
    private GameObject mLearnObj = null;
    private GameObject mSkillInfoObj = null;
    private UILabel mSkillName = null;
    private UILabel mSkillType = null;
    private ExUIRichLabel mSkillDes = null;
    /// <summary>
    /// Learn section slot showing the skill taught by the chosen book; FlushUI clears it and
    /// FlushSkillItem sets it.
    /// </summary>
    private UIGameItemEx2 mCurSkillItem = null;
    /// <summary>
    /// Learn section slot for the chosen skill book; clicking it opens the book selector through
    /// OnButtonSkillClicked.
    /// </summary>
    private UIGameItemEx2 mCurSkillBookItem = null;
    private UILabel mSkillLearnLabel = null;
    /// <summary>
    /// Tip under the learn book slot: FlushUI shows it, and FlushSkillItem hides it once the chosen
    /// book's skill config is found.
    /// </summary>
    private GameObject mBookTips = null;
    private GameObject mPickObj = null;
    private GameObject mPickSkillObj = null;
    /// <summary>
    /// Take-off section item slot; it shares OnClickItemBtn with the grids for tooltips.
    /// </summary>
    private UIGameItemEx2 mPickItem = null;
    /// <summary>
    /// Take-off book slot; its sheet is what OnClickPickSkill checks and OnSureBtn sends, so it
    /// must hold a sheet before a forget request can go out.
    /// </summary>
    private UIGameItemEx2 mPickSkillBook = null;
    /// <summary>
    /// Take-off cost label, filled from PetManager.mCostSkill by FlushNullSkillItem.
    /// </summary>
    private UILabel mPickGold = null;
    /// <summary>
    /// Add marker on the take-off book slot: FlushUI shows it, and FlushNullSkillItem hides it once
    /// a book is set.
    /// </summary>
    private GameObject mAddObj = null;

    /// <summary>
    /// Main grid. Only these widgets get SetUIIndex, which OnClickItemBtn compares with the
    /// unlocked count.
    /// </summary>
    private UIGameItemEx2[] mSkillItem = new UIGameItemEx2[MAXSKILL];
    /// <summary>
    /// Learn and take-off grids follow the same it0 to it11 layout; an entry stays null wherever
    /// its child is missing.
    /// </summary>
    private UIGameItemEx2[] mLearnSkillItem = new UIGameItemEx2[MAXSKILL];
    private UIGameItemEx2[] mPickSkillItem = new UIGameItemEx2[MAXSKILL];

    /// <summary>
    /// Number of slots filled by the latest grid flush. Each flush resets it to zero and uses it as
    /// the next free slot index, shared by all three flush methods.
    /// </summary>
    private int nCount = 0;
    /// <summary>
    /// Sheet of the current pet, cached by InitAvater and read for SkillNum by the grid flushes and
    /// OnClickItemBtn. It keeps its previous value when InitAvater returns early.
    /// </summary>
    private PetSheet petSheet = null;
    /// <summary>
    /// Sheet ID of the book chosen for learning. Zero means none chosen, which OnClickLearnSure
    /// turns into a message instead of a request.
    /// </summary>
    private int mCurSkillId = 0;

    void Awake()
    {
        // Everything else hangs off this section; if it is missing, Awake stops here and no
        // button, slot or other section is wired.
        mSkillObj = ObjectCommon.GetChild(gameObject, "Anchor/Skill");
        if ((null == mSkillObj))
        {
            return;
        }

        // Registers the avatar sprite under the key pet_skill_panel so InitAvater can later render
        // the pet into it.
        mAvatarSprite = ObjectCommon.AddChildComponent<UISlicedSprite>(gameObject, "Anchor/Show/Renwuguadian");
        AvatarManager.Instance.AddUserAvatarSprite(mAvatarSprite, "pet_skill_panel");

        // btn0 opens the pet_pick_skill_panel window and btn1 the pet_get_skill_panel window; both
        // are separate windows, not this panel's own sections.
        UIButton learnBtn = ObjectCommon.GetChildUIButton(mSkillObj, "btn0");
        if (null != learnBtn)
        {
            EventDelegate.Set(learnBtn.onClick, OnClickOpenPick);
        }

        UIButton PickBtn = ObjectCommon.GetChildUIButton(mSkillObj, "btn1");
        if (null != PickBtn)
        {
            EventDelegate.Set(PickBtn.onClick, OnClickOpenLearn);
        }

        UIButton helpButton = ObjectCommon.GetChildUIButton(mSkillObj, "b_t");
        if (null != helpButton)
        {
            // The trailing 0 reaches OnHelpBtnClick as the help index; all three help buttons pass
            // the same value.
            EventDelegate.Set(helpButton.onClick, OnHelpBtnClick, 0);
        }

        UIButton mSkillBtn = ObjectCommon.GetChildUIButton(mSkillObj, "btn2");
        if ((null != mSkillBtn))
        {
            EventDelegate.Set(mSkillBtn.onClick, OnSkillAtlasBtnClick);
        }

        GameObject mSkillItemObj = null;
        // A missing child leaves its array entry null, which every later loop checks before using
        // the entry.
        for (int i = 0; i < MAXSKILL; ++i)
        {
            mSkillItemObj = ObjectCommon.GetChild(mSkillObj, ("it" + i));
            if (null != mSkillItemObj)
            {
                mSkillItem[i] = mSkillItemObj.AddComponent<UIGameItemEx2>();

                if (null != mSkillItem[i])
                {
                    mSkillItem[i].SetOnClicked(OnClickItemBtn);
                    // Only main grid slots carry their index; OnClickItemBtn uses it to choose
                    // between the locked and unlocked message on an empty slot.
                    mSkillItem[i].SetUIIndex(i);
                }
            }
        }

        //----------------------------------learn-------------------------------------

        mLearnObj = ObjectCommon.GetChild(gameObject, "Anchor/learn");
        // A missing learn section also skips wiring of the take-off section further down.
        if ((null == mLearnObj))
        {
            return;
        }

        for (int i = 0; i < MAXSKILL; ++i)
        {
            mSkillItemObj = ObjectCommon.GetChild(mLearnObj, ("it" + i));
            if (null != mSkillItemObj)
            {
                mLearnSkillItem[i] = mSkillItemObj.AddComponent<UIGameItemEx2>();

                if (null != mLearnSkillItem[i])
                {
                    // Learn grid slots share OnClickItemBtn, so an empty one shows the same lock
                    // messages as the main grid.
                    mLearnSkillItem[i].SetOnClicked(OnClickItemBtn);
                }
            }
        }

        UIButton learnHelpButton = ObjectCommon.GetChildUIButton(mLearnObj, "b_t");
        if (null != learnHelpButton)
        {
            EventDelegate.Set(learnHelpButton.onClick, OnHelpBtnClick, 0);
        }

        UIButton learnCloseBtn = ObjectCommon.GetChildUIButton(mLearnObj, "btn0");
        if (null != learnCloseBtn)
        {
            // btn0 inside the learn section returns to the main section through OnClickCloseLearn.
            EventDelegate.Set(learnCloseBtn.onClick, OnClickCloseLearn);
        }

        mSkillInfoObj = ObjectCommon.GetChild(mLearnObj, "skill");
        if (null != mSkillInfoObj)
        {
            mSkillName = ObjectCommon.GetChildUILabel(mSkillInfoObj, "l0");
            mSkillType = ObjectCommon.GetChildUILabel(mSkillInfoObj, "l1");
            mSkillDes = ObjectCommon.GetChildExUIRichLabel(mSkillInfoObj, "l2");
            if (mSkillDes != null)
            {
                // Removes any UIPanel component on the rich label's Nodes child; the same removal
                // follows every later assignment to mSkillDes.text in FlushSkillItem and
                // ClearInfo.
                UIPanel panel = ObjectCommon.GetChildComponent<UIPanel>(mSkillDes.gameObject, "Nodes");
                if (panel != null)
                {
                    Object.Destroy(panel);
                }
            }
            UIButton mBuyBtn = ObjectCommon.GetChildUIButton(mSkillInfoObj, "Btn0");
            if ((null != mBuyBtn))
            {
                // Btn0 confirms learning; OnClickLearnSure sends the request only after a book has
                // set mCurSkillId.
                EventDelegate.Set(mBuyBtn.onClick, OnClickLearnSure);
            }

            GameObject itObj = ObjectCommon.GetChild(mSkillInfoObj, "it0");
            if (null != itObj)
            {
                mCurSkillItem = itObj.AddComponent<UIGameItemEx2>();
                if (mCurSkillItem != null)
                {
                    mCurSkillItem.SetOnClicked(OnClickItemBtn);
                }
            }

            itObj = ObjectCommon.GetChild(mSkillInfoObj, "it1");
            if (null != itObj)
            {
                mCurSkillBookItem = itObj.AddComponent<UIGameItemEx2>();
                if (mCurSkillBookItem != null)
                {
                    // Clicking the book slot opens the selector, and the chosen item comes back
                    // through GemInlay and the GEBattlePetSkillBook event.
                    mCurSkillBookItem.SetOnClicked(OnButtonSkillClicked);
                }
                mBookTips = ObjectCommon.GetChild(itObj, "l_tip");
            }

            // Cost label nested in the book slot; FlushSkillItem writes the book's PetSkillCost
            // here.
            mSkillLearnLabel = ObjectCommon.GetChildUILabel(mSkillInfoObj, "it1/l1");
        }

        //------------------------------take off-----------------------------------------

        mPickObj = ObjectCommon.GetChild(gameObject, "Anchor/takeoff");
        // If the take-off section is missing, Awake stops with only the main and learn sections
        // wired.
        if ((null == mPickObj))
        {
            return;
        }

        for (int i = 0; i < MAXSKILL; ++i)
        {
            mSkillItemObj = ObjectCommon.GetChild(mPickObj, ("it" + i));
            if (null != mSkillItemObj)
            {
                mPickSkillItem[i] = mSkillItemObj.AddComponent<UIGameItemEx2>();
                if (null != mPickSkillItem[i])
                {
                    // Take-off grid slots use OnButtonSkillPickClicked, which only shows a tooltip
                    // and never reports lock state.
                    mPickSkillItem[i].SetOnClicked(OnButtonSkillPickClicked);
                }
            }
        }

        UIButton PickHelpButton = ObjectCommon.GetChildUIButton(mPickObj, "b_t");
        if (null != PickHelpButton)
        {
            EventDelegate.Set(PickHelpButton.onClick, OnHelpBtnClick, 0);
        }

        UIButton PickCloseBtn = ObjectCommon.GetChildUIButton(mPickObj, "btn0");
        if (null != PickCloseBtn)
        {
            EventDelegate.Set(PickCloseBtn.onClick, OnClickClosePick);
        }

        mPickSkillObj = ObjectCommon.GetChild(mPickObj, "skill");
        if (null != mPickSkillObj)
        {
            UIButton mPickSkillBtn = ObjectCommon.GetChildUIButton(mPickSkillObj, "Btn0");
            if ((null != mPickSkillBtn))
            {
                // Btn0 starts the forget flow: OnClickPickSkill asks for confirmation, and
                // OnSureBtn sends the request.
                EventDelegate.Set(mPickSkillBtn.onClick, OnClickPickSkill);
            }

            GameObject mPickItemObj = ObjectCommon.GetChild(mPickSkillObj, "it0");
            if (null != mPickItemObj)
            {
                mPickItem = mPickItemObj.AddComponent<UIGameItemEx2>();
                if (mPickItem != null)
                {
                    mPickItem.SetOnClicked(OnClickItemBtn);
                }
            }

            mPickItemObj = ObjectCommon.GetChild(mPickSkillObj, "it1");
            if (null != mPickItemObj)
            {
                mPickSkillBook = mPickItemObj.AddComponent<UIGameItemEx2>();
                if (mPickSkillBook != null)
                {
                    // Clicking opens the selector through OnButtonPickClicked; the result returns
                    // via GemInlayT and the GEBattleNullSkillBook event.
                    mPickSkillBook.SetOnClicked(OnButtonPickClicked);
                }
                mAddObj = ObjectCommon.GetChild(mPickItemObj, "add");
            }

            mPickGold = ObjectCommon.GetChildUILabel(mPickSkillObj, "it1/l1");
        }
    }


    /// <summary>
    /// Resets to the main section each time the panel opens, so a learn or take-off section left
    /// visible earlier is hidden again.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        if (mSkillObj != null)
        {
            mSkillObj.SetActive(true);
        }
        if (mLearnObj != null)
        {
            mLearnObj.SetActive(false);
        }
        if (mPickObj != null)
        {
            mPickObj.SetActive(false);
        }
        // Fills the panel once before subscribing, so the first view does not wait for a
        // GEBattlePetRefresh event.
        FlushUI(null);

        // Each of these three subscriptions has a matching removal in OnClose; a handler added
        // here without a removal there would stay registered after the panel closes.
        ClientEventManager.Instance.AddProcessFunction(GameEventID.GEBattlePetRefresh, FlushUI);
        ClientEventManager.Instance.AddProcessFunction(GameEventID.GEBattlePetSkillBook, FlushSkillItem);
        ClientEventManager.Instance.AddProcessFunction(GameEventID.GEBattleNullSkillBook, FlushNullSkillItem);
    }

    public override void OnClose()
    {
        // Releases the pet avatar created by InitAvater.
        AvatarManager.Instance.ClearPet();

        ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEBattlePetRefresh, FlushUI);
        ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEBattlePetSkillBook, FlushSkillItem);
        ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEBattleNullSkillBook, FlushNullSkillItem);
    }
    public override void OnRemove()
    {
        // Drops references and clears each slot widget so the panel holds no item or skill data
        // after removal.
        mBookTips = null;
        mAddObj = null;
        mSkillObj = null;
        mLearnObj = null;
        mSkillName = null;
        mSkillType = null;

        mPickObj = null;
        if (mPickItem != null)
        {
            mPickItem.Clear();
        }
        mPickItem = null;
        if (mPickSkillBook != null)
        {
            mPickSkillBook.Clear();
        }
        mPickSkillBook = null;
        mPickSkillObj = null;

        mSkillInfoObj = null;
        mAvatarSprite = null;

        if (mCurSkillItem != null)
        {
            mCurSkillItem.Clear();
        }
        mCurSkillItem = null;
        if (mCurSkillBookItem != null)
        {
            mCurSkillBookItem.Clear();
        }
        mCurSkillBookItem = null;

        petSheet = null;
        mPickGold = null;
        mSkillLearnLabel = null;
        mSkillDes = null;
        mCurSkillId = 0;
        // A null main grid entry skips the Clear calls for the learn and take-off entries at that
        // index, and a null learn entry skips the take-off one; the Array.Clear calls below still
        // null every entry of all three arrays.
        for (int i = 0; i < MAXSKILL; ++i)
        {
            if (mSkillItem[i] == null)
            {
                continue;
            }
            mSkillItem[i].Clear();

            if (mLearnSkillItem[i] == null)
            {
                continue;
            }
            mLearnSkillItem[i].Clear();

            if (mPickSkillItem[i] == null)
            {
                continue;
            }
            mPickSkillItem[i].Clear();
        }
        System.Array.Clear(mSkillItem, 0, MAXSKILL);
        System.Array.Clear(mLearnSkillItem, 0, MAXSKILL);
        System.Array.Clear(mPickSkillItem, 0, MAXSKILL);

    }

    /// <summary>
    /// Handler for GEBattlePetRefresh and the first fill from OnShow; the event argument is not
    /// read, so null is accepted. It discards any book chosen for learning or take-off, then
    /// rebuilds the avatar and main grid.
    /// </summary>
    private void FlushUI(ClientEvent eve)
    {
        // With the ID back at zero, OnClickLearnSure refuses to send until a new book is chosen.
        mCurSkillId = 0;
        if (mCurSkillBookItem != null)
        {
            mCurSkillBookItem.Clear();
        }
        if (mBookTips != null)
        {
            mBookTips.SetActive(true);
        }

        if (mCurSkillItem != null)
        {
            mCurSkillItem.Clear();
        }
        if (mAddObj != null)
        {
            mAddObj.SetActive(true);
        }

        if (mPickSkillBook != null)
        {
            mPickSkillBook.Clear();
        }
        // InitAvater must run first: it sets petSheet, and FlushSkill returns without filling
        // anything while petSheet is null.
        InitAvater();
        FlushSkill();
    }

    private void OnClickOpenPick()
    {
        GameUIManager.instance.ShowWindow("pet_pick_skill_panel");
    }

    private void OnClickOpenLearn()
    {
        GameUIManager.instance.ShowWindow("pet_get_skill_panel");
    }

    /// <summary>
    /// Opens skill_select_panel in pet skill atlas mode with the UI info of each main grid slot, in
    /// slot order; slots whose GetSkillData or m_UIInfoData is null are left out, so empty slots
    /// add nothing.
    /// </summary>
    private void OnSkillAtlasBtnClick()
    {
        CommonSelectManager.Instance.InitSelectInfo(CommonSelectType.CST_PetSkillAtlas, null, "cst_petskillatlas_title");
        List<BattleModule.SkillUIInfoData> skillsList = new List<BattleModule.SkillUIInfoData>();
        if (mSkillItem != null)
        {
            BattleModule.SkillUIInfoData skillInfo = null;
            int count = mSkillItem.Length;
            for (int i = 0; i < count; ++i)
            {
                if (mSkillItem[i] == null || mSkillItem[i].GetSkillData() == null)
                {
                    continue;
                }
                skillInfo = mSkillItem[i].GetSkillData().m_UIInfoData;
                if (skillInfo == null)
                {
                    continue;
                }
                skillsList.Add(skillInfo);
            }
        }
        GameUIManager.instance.ShowWindow("skill_select_panel", true, skillsList);
    }

    /// <summary>
    /// Looks up help by this panel's GameObject name and the index bound to the button delegate in
    /// Awake.
    /// </summary>
    private void OnHelpBtnClick(int index)
    {
        HelpPanelManager.Instance.ShowHelpWindow(gameObject.name, index);
    }

    /// <summary>
    /// Shared click for the main grid, the learn grid and the learn and take-off item slots. It
    /// needs petSheet, so it does nothing before InitAvater has found a sheet.
    /// </summary>
    private void OnClickItemBtn(UIGameItemEx2 currentSelect)
    {
        if (currentSelect == null || petSheet == null)
        {
            return;
        }

        BattleModule.SkillCfgData  data = currentSelect.GetSkillData();
        if (data == null || data.m_UIInfoData == null)  //没设置图素或者tooltip数据
        {
            // Example: 2 special slots plus a sheet SkillNum of 4 gives count 6, so empty slot 3
            // shows PetSkillLock and empty slot 8 shows PetSkillUnLock, each formatted with 6.
            int count = PetManager.Instance.GetSpSkillNum() + petSheet.SkillNum;
            if (currentSelect.GetUIIndex < count)
            {
                string message = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetSkillLock"), count.ToString());
                MessageCodeMgr.Instance.ShowMsgText(message);
            }
            else
            {
                string message = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetSkillUnLock"), count.ToString());
                MessageCodeMgr.Instance.ShowMsgText(message);
            }

            return;
        }
        else
        {
            CommonTipsManager.Instance.ShowSkillToolTip(data);
        }


    }

    /// <summary>
    /// Resolves the current pet's sheet, renders the pet into mAvatarSprite and stores the
    /// resulting entity back on PetManager. With no current pet, or no sheet for its sheet_id, it
    /// returns early and leaves petSheet and the avatar as they were.
    /// </summary>
    private void InitAvater()
    {
        if (PetManager.Instance.m_CurPetInfo == null)
        {
            return;
        }
        petSheet = SheetManager.Instance.GetPetSheet(PetManager.Instance.m_CurPetInfo.sheet_id);
        if (petSheet == null)
        {
            return;
        }
        AvatarManager.Instance.CreatePetAvatar(mAvatarSprite, petSheet.sheetID.ID);
        PetManager.Instance.m_CurPetEntity = AvatarManager.Instance.GetPetEntity();
    }

    /// <summary>
    /// Rebuilds the main grid from the current pet's skill_list. Every slot is first cleared and
    /// marked by its position against the unlocked count, then skills are placed into consecutive
    /// slots from 0, so group boundaries have no fixed slot positions.
    /// </summary>
    private void FlushSkill()
    {
        nCount = 0;
        if (PetManager.Instance.m_CurPetInfo == null || PetManager.Instance.m_CurPetInfo.skill_list == null || petSheet == null)
        {
            return;
        }
        //解锁的技能个数
        int count = PetManager.Instance.GetSpSkillNum() + petSheet.SkillNum;
        // Slots below the count get SetLock(true) and SetHui(false), the rest the reverse; count 6
        // marks slots 0 to 5 one way and 6 to 11 the other. A slot that then receives a skill gets
        // SetLock(false).
        for (int i = 0; i < MAXSKILL; ++i)
        {
            if (mSkillItem[i] != null)
            {
                mSkillItem[i].Clear();
                mSkillItem[i].SetSkillType(false);
                if (i < count)
                {
                    mSkillItem[i].SetLock(true);
                    mSkillItem[i].SetHui(false);
                }
                else
                {
                    mSkillItem[i].SetLock(false);
                    mSkillItem[i].SetHui(true);
                }
            }
        }
        // The group index picks the type: 0 gives e_PetSkill_Sp with SetSkillType(true), 1 gives
        // e_PetSkill_Self and 2 gives e_PetSkill_Master; groups past index 2 are ignored. A skill
        // whose config lookup by id and level fails takes no slot.
        for (int i = 0; i < PetManager.Instance.m_CurPetInfo.skill_list.Count; ++i)
        {
            PBPetSkillList data = PetManager.Instance.m_CurPetInfo.skill_list[i];
            if (data == null)
            {
                continue;
            }
            if (i == 0)
            {
                // Group 0 has no per-group cap in this grid, unlike the learn and take-off grids,
                // which take at most two.
                for (int j = 0; j < data.skill.Count; ++j)
                {
                    if (data.skill[j] == null)
                    {
                        continue;
                    }
                    BattleModule.SkillCfgData uiInfo = BattleDataManager.Instance.GetSkillCfgData(data.skill[j].skill_secial_id, data.skill[j].level);
                    if (uiInfo == null)
                    {
                        continue;
                    }
                    // Stops at ten filled slots and drops the rest; 3 special and 8 own skills
                    // fill slots 0 to 9 and the eleventh skill is not shown.
                    if (nCount < MAXSKILL - 2)
                    {
                        if (mSkillItem != null && mSkillItem[nCount] != null)
                        {
                            mSkillItem[nCount].SetSkill(uiInfo, EPetSkillType.e_PetSkill_Sp);
                            mSkillItem[nCount].SetSkillType(true);
                            mSkillItem[nCount].SetLock(false);
                        }
                        ++nCount;
                    }
                }
            }
            else if (i == 1)
            {
                for (int j = 0; j < data.skill.Count; ++j)
                {
                    if (data.skill[j] == null)
                    {
                        continue;
                    }
                    BattleModule.SkillCfgData uiInfo = BattleDataManager.Instance.GetSkillCfgData(data.skill[j].skill_secial_id, data.skill[j].level);
                    if (uiInfo == null)
                    {
                        continue;
                    }
                    if (nCount < MAXSKILL - 2)
                    {
                        mSkillItem[nCount].SetSkill(uiInfo, EPetSkillType.e_PetSkill_Self);
                        mSkillItem[nCount].SetSkillType(false);
                        mSkillItem[nCount].SetLock(false);
                        ++nCount;
                    }
                }
            }
            else if (i == 2)
            {
                for (int j = 0; j < data.skill.Count; ++j)
                {
                    if (data.skill[j] == null)
                    {
                        continue;
                    }
                    BattleModule.SkillCfgData uiInfo = BattleDataManager.Instance.GetSkillCfgData(data.skill[j].skill_secial_id, data.skill[j].level);
                    if (uiInfo == null)
                    {
                        continue;
                    }
                    if (nCount < MAXSKILL - 2)
                    {
                        mSkillItem[nCount].SetSkill(uiInfo, EPetSkillType.e_PetSkill_Master);
                        mSkillItem[nCount].SetSkillType(false);
                        mSkillItem[nCount].SetLock(false);
                        ++nCount;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handler for GEBattlePetSkillBook, posted by GemInlay. Parameter 0 is the inventory type and
    /// parameter 1 the slot, the order GemInlay adds them, and the pair is resolved back to the
    /// inventory item.
    /// </summary>
    private void FlushSkillItem(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        int slot = 0;
        TInventory invtype = TInventory.enBag;
        eve.GetParameter<TInventory>(ref invtype, 0);
        eve.GetParameterInt32(ref slot, 1);
        TInvLocation loc = new TInvLocation();
        loc.Slot = slot;
        loc.InvType = invtype;
        GameItemSlot itemSlot = PlayerInvManager.Instance.GetItem(loc);
        if (itemSlot == null || itemSlot.GetSheet() == null)
        {
            return;
        }
        // Stored before the skill lookup, so OnClickLearnSure can send this book even when its
        // skill has no config to display.
        mCurSkillId = (int)itemSlot.GetSheet().sheetID.ID;
        BattleModule.SkillCfgData uiInfo = BattleDataManager.Instance.GetSkillCfgData(itemSlot.GetSheet().PetSkillId, itemSlot.GetSheet().PetSkillLevel);
        // Only when the book's PetSkillId and PetSkillLevel map to a skill config are the name,
        // type, description and skill slot filled and the tip hidden.
        if (uiInfo != null)
        {
            if (null != mSkillName)
            {
                mSkillName.text = uiInfo.m_UIInfoData.m_sSkillName;
            }
            if (null != mSkillType)
            {
                mSkillType.text = uiInfo.m_UIInfoData.m_sSkillTypeDes;
            }
            if (null != mSkillDes)
            {
                mSkillDes.text = uiInfo.m_UIInfoData.m_sDescription;
                UIPanel panel = ObjectCommon.GetChildComponent<UIPanel>(mSkillDes.gameObject, "Nodes");
                if (panel != null)
                {
                    Object.Destroy(panel);
                }
            }
            if (mCurSkillItem != null)
            {
                mCurSkillItem.SetSkill(uiInfo, EPetSkillType.e_AutoBattle_Skill);
            }
            if (mBookTips != null)
            {
                mBookTips.SetActive(false);
            }
        }

        if (null != mCurSkillBookItem)
        {
            // The book slot is set from the chosen location with the count PlayerInvManager
            // reports for the book's sheet.
            int count = PlayerInvManager.Instance.GetItemCount(itemSlot.GetSheet());
            mCurSkillBookItem.SetInfo(loc, count);
        }
        if (null != mSkillLearnLabel)
        {
            // The cost turns red when bound money is below it: cost 500 with 300 bound money is
            // red, while 500 or more uses PkgSetting.MainText.
            mSkillLearnLabel.text = itemSlot.GetSheet().PetSkillCost.ToString();
            int bondMoney = MoneyManger.Instance.GetMoneyValue(T3MoneyType.BOUND_MONEY);
            if (bondMoney < itemSlot.GetSheet().PetSkillCost)
            {
                mSkillLearnLabel.color = Color.red;
            }
            else
            {
                mSkillLearnLabel.color = PkgSetting.MainText;
            }
        }
    }

    /// <summary>
    /// Handler for GEBattleNullSkillBook, posted by GemInlayT with the same type-then-slot
    /// parameter order. It shows the chosen book in the take-off slot and looks up its price.
    /// </summary>
    private void FlushNullSkillItem(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        int slot = 0;
        TInventory invtype = TInventory.enBag;
        eve.GetParameter<TInventory>(ref invtype, 0);
        eve.GetParameterInt32(ref slot, 1);
        TInvLocation loc = new TInvLocation();
        loc.Slot = slot;
        loc.InvType = invtype;
        GameItemSlot itemSlot = PlayerInvManager.Instance.GetItem(loc);
        if (itemSlot == null || itemSlot.GetSheet() == null)
        {
            return;
        }
        if (null != mPickSkillBook)
        {
            int count = PlayerInvManager.Instance.GetItemCount(itemSlot.GetSheet());
            mPickSkillBook.SetSheet(itemSlot.GetSheet(), count);
            if (mAddObj != null)
            {
                mAddObj.SetActive(false);
            }
        }
        // Finds the book's position in m_skill_itemList by name; the last match wins and no match
        // leaves index 0, so the first cost entry is used. Example: a list A, B, C with the book
        // named B gives index 1 and shows mCostSkill[1].
        int index = 0;
        for (int i = 0; i < PetManager.Instance.m_skill_itemList.Count; ++i)
        {
            if (PetManager.Instance.m_skill_itemList[i] == null)
            {
                continue;
            }
            if (itemSlot.GetSheet().m_Name.Equals(PetManager.Instance.m_skill_itemList[i]))
            {
                index = i;
            }
        }
        // The bounds check skips the cost label when mCostSkill has no entry at the matched index;
        // colouring follows the same bound money rule as the learn cost.
        if (index < PetManager.Instance.mCostSkill.Count && null != mPickGold)
        {
            mPickGold.text = PetManager.Instance.mCostSkill[index].ToString();
            int bondMoney = MoneyManger.Instance.GetMoneyValue(T3MoneyType.BOUND_MONEY);
            if (bondMoney < PetManager.Instance.mCostSkill[index])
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
    /// Sends the learn request for the current pet with the book sheet ID saved by FlushSkillItem;
    /// with no book chosen it shows the PetSkillBookFull message instead.
    /// </summary>
    private void OnClickLearnSure()
    {
        if (PetManager.Instance.m_CurPetInfo == null)
        {
            return;
        }
        if (mCurSkillId == 0)
        {
            MessageCodeMgr.Instance.ShowMessage("PetSkillBookFull");
            return;
        }
        PetManager.Instance.SendLearnSkill(PetManager.Instance.m_CurPetInfo.entity_id, (uint)mCurSkillId);
    }

    /// <summary>
    /// Returns to the main section, rebuilds the avatar and shows the background panel's list
    /// again; the grids themselves are not refreshed here.
    /// </summary>
    private void OnClickCloseLearn()
    {
        if (mSkillObj != null)
        {
            mSkillObj.SetActive(true);
        }
        if (mLearnObj != null)
        {
            mLearnObj.SetActive(false);
        }
        if (mPickObj != null)
        {
            mPickObj.SetActive(false);
        }
        InitAvater();
        if (CPetBackgroundPanel._Instance != null)
        {
            CPetBackgroundPanel._Instance.SetListActive(true);
        }
    }

    /// <summary>
    /// Opens the item selector for one pick, titled with the PetSkillBook string. When PetManager
    /// has no book list, it passes null for both the list and the callback, so no selection reaches
    /// GemInlay.
    /// </summary>
    private void OnButtonSkillClicked(UIGameItemEx2 current)
    {
        if (PetManager.Instance.GetPetSkillBookListBg() == null)
        {
            ItemJewelSelectManager.Instance.ShowItemSelect(ItemJewelSelectManager.TSelectUIType.enCommon, null, null, 1, true, GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetSkillBook"));
        }
        else
        {
            ItemJewelSelectManager.Instance.ShowItemSelect(
            ItemJewelSelectManager.TSelectUIType.enCommon,
            PetManager.Instance.GetPetSkillBookListBg(),
            GemInlay,
            1,
            true,
            GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetSkillBook"));
        }

    }
    /// <summary>
    /// Selector callback that turns the chosen location into a GEBattlePetSkillBook event, so
    /// FlushSkillItem, subscribed in OnShow, fills the learn details. Parameters go in as inventory
    /// type then slot, the order FlushSkillItem reads them.
    /// </summary>
    private void GemInlay(INVENTORY.TInvLocation firstSelectd)
    {
        if (firstSelectd == null)
            return;

        INVENTORY.TInventory invType = firstSelectd.InvType;
        int itemSloc = firstSelectd.Slot;

        ClientEvent eve = ClientEventManager.Instance.AddEvent(GameEventID.GEBattlePetSkillBook);
        if (eve != null)
        {
            eve.AddParameter(invType);
            eve.AddParameter(itemSloc);
        }
    }

    /// <summary>
    /// Same selector flow as OnButtonSkillClicked, but fed by GetNullSkillBg and returning through
    /// GemInlayT.
    /// </summary>
    private void OnButtonPickClicked(UIGameItemEx2 current)
    {
        if (PetManager.Instance.GetNullSkillBg() == null)
        {
            ItemJewelSelectManager.Instance.ShowItemSelect(ItemJewelSelectManager.TSelectUIType.enCommon, null, null, 1, true, GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetSkillBook"));

        }
        else
        {

            ItemJewelSelectManager.Instance.ShowItemSelect(
           ItemJewelSelectManager.TSelectUIType.enCommon,
           PetManager.Instance.GetNullSkillBg(),
           GemInlayT,
           1,
           true,
           GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetSkillBook"));
        }

    }
    /// <summary>
    /// Posts GEBattleNullSkillBook with inventory type then slot for FlushNullSkillItem to read
    /// back.
    /// </summary>
    private void GemInlayT(INVENTORY.TInvLocation firstSelectd)
    {
        if (firstSelectd == null)
            return;

        INVENTORY.TInventory invType = firstSelectd.InvType;
        int itemSloc = firstSelectd.Slot;

        ClientEvent eve = ClientEventManager.Instance.AddEvent(GameEventID.GEBattleNullSkillBook);
        if (eve != null)
        {
            eve.AddParameter(invType);
            eve.AddParameter(itemSloc);
        }
    }

    /// <summary>
    /// Fills the learn grid with the same lock marking as FlushSkill, after resetting the detail
    /// labels, but takes at most 2 skills from group 0 and 4 each from groups 1 and 2, a total of
    /// exactly the ten slots the nCount limit allows.
    /// </summary>
    private void FlushLearnSkill()
    {
        nCount = 0;
        if (PetManager.Instance.m_CurPetInfo == null || PetManager.Instance.m_CurPetInfo.skill_list == null || petSheet == null)
        {
            return;
        }
        // ClearInfo runs only when a pet and sheet exist; otherwise the labels keep their previous
        // text.
        ClearInfo();
        //解锁的技能个数
        int count = PetManager.Instance.GetSpSkillNum() + petSheet.SkillNum;
        for (int i = 0; i < MAXSKILL; ++i)
        {
            if (mLearnSkillItem[i] != null)
            {
                mLearnSkillItem[i].Clear();
                mLearnSkillItem[i].SetSkillType(false);
                if (i < count)
                {
                    mLearnSkillItem[i].SetLock(true);
                    mLearnSkillItem[i].SetHui(false);
                }
                else
                {
                    mLearnSkillItem[i].SetLock(false);
                    mLearnSkillItem[i].SetHui(true);
                }
            }
        }
        for (int i = 0; i < PetManager.Instance.m_CurPetInfo.skill_list.Count; ++i)
        {
            PBPetSkillList data = PetManager.Instance.m_CurPetInfo.skill_list[i];
            if (data == null)
            {
                continue;
            }
            if (i == 0)
            {
                for (int j = 0; j < data.skill.Count && j < 2; ++j)
                {
                    if (data.skill[j] == null)
                    {
                        continue;
                    }
                    BattleModule.SkillCfgData uiInfo = BattleDataManager.Instance.GetSkillCfgData(data.skill[j].skill_secial_id, data.skill[j].level);
                    if (uiInfo == null)
                    {
                        continue;
                    }
                    if (nCount < MAXSKILL - 2)
                    {
                        mLearnSkillItem[nCount].SetSkill(uiInfo, EPetSkillType.e_PetSkill_Sp);
                        mLearnSkillItem[nCount].SetSkillType(true);
                        mLearnSkillItem[nCount].SetLock(false);
                        ++nCount;
                    }
                }
            }
            else if (i == 1)
            {
                for (int j = 0; j < data.skill.Count && j < 4; ++j)
                {
                    if (data.skill[j] == null)
                    {
                        continue;
                    }
                    BattleModule.SkillCfgData uiInfo = BattleDataManager.Instance.GetSkillCfgData(data.skill[j].skill_secial_id, data.skill[j].level);
                    if (uiInfo == null)
                    {
                        continue;
                    }
                    if (nCount < MAXSKILL - 2)
                    {
                        mLearnSkillItem[nCount].SetSkill(uiInfo, EPetSkillType.e_PetSkill_Self);
                        mLearnSkillItem[nCount].SetSkillType(false);
                        mLearnSkillItem[nCount].SetLock(false);
                        ++nCount;
                    }
                }
            }
            else if (i == 2)
            {
                for (int j = 0; j < data.skill.Count && j < 4; ++j)
                {
                    if (data.skill[j] == null)
                    {
                        continue;
                    }
                    BattleModule.SkillCfgData uiInfo = BattleDataManager.Instance.GetSkillCfgData(data.skill[j].skill_secial_id, data.skill[j].level);
                    if (uiInfo == null)
                    {
                        continue;
                    }
                    if (nCount < MAXSKILL - 2)
                    {
                        mLearnSkillItem[nCount].SetSkill(uiInfo, EPetSkillType.e_PetSkill_Master);
                        mLearnSkillItem[nCount].SetSkillType(false);
                        mLearnSkillItem[nCount].SetLock(false);
                        ++nCount;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Empties the skill name and type labels and puts the DefaultSkillNotice string in the
    /// description.
    /// </summary>
    private void ClearInfo()
    {
        if (null != mSkillName)
        {
            mSkillName.text = string.Empty;
        }
        if (null != mSkillType)
        {
            mSkillType.text = string.Empty;
        }
        if (null != mSkillDes)
        {
            mSkillDes.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("DefaultSkillNotice");
            UIPanel panel = ObjectCommon.GetChildComponent<UIPanel>(mSkillDes.gameObject, "Nodes");
            if (panel != null)
            {
                Object.Destroy(panel);
            }
        }
    }

    /// <summary>
    /// Same steps as OnClickCloseLearn: main section visible, the other two hidden, avatar rebuilt
    /// and background list shown.
    /// </summary>
    private void OnClickClosePick()
    {
        if (mSkillObj != null)
        {
            mSkillObj.SetActive(true);
        }
        if (mLearnObj != null)
        {
            mLearnObj.SetActive(false);
        }
        if (mPickObj != null)
        {
            mPickObj.SetActive(false);
        }
        InitAvater();
        if (CPetBackgroundPanel._Instance != null)
        {
            CPetBackgroundPanel._Instance.SetListActive(true);
        }
    }

    /// <summary>
    /// Checks that a pet is current and a book sits in the take-off slot, then asks for
    /// confirmation with the PetPickBaBy text; the request itself goes out from OnSureBtn.
    /// </summary>
    private void OnClickPickSkill()
    {
        if (PetManager.Instance.m_CurPetInfo == null)
        {
            return;
        }
        if (mPickSkillBook == null || mPickSkillBook.GetSheet() == null)
        {
            MessageCodeMgr.Instance.ShowMessage("PetSkillBookNull");
            return;
        }
        AffrimManager.Instance.ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetPickBaBy"), OnSureBtn);
    }

    /// <summary>
    /// Re-checks the pet and book because either can change while the confirmation window is open,
    /// then sends the forget request with the pet's entity id and the book's sheet ID.
    /// </summary>
    private void OnSureBtn()
    {
        if (PetManager.Instance.m_CurPetInfo == null)
        {
            return;
        }
        if (mPickSkillBook == null || mPickSkillBook.GetSheet() == null)
        {
            return;
        }
        PetManager.Instance.SendForgetSkill(PetManager.Instance.m_CurPetInfo.entity_id, mPickSkillBook.GetSheet().sheetID.ID);
    }

    /// <summary>
    /// Shows the sheet named first in m_skill_itemList in the take-off slot, with the quantity of
    /// the first sorted bag entry holding that sheet. The count stays 0 when no bag entry matches,
    /// and a missing list or sheet leaves the slot unchanged.
    /// </summary>
    private void RefreshItem()
    {
        if (PetManager.Instance.m_skill_itemList == null || PetManager.Instance.m_skill_itemList.Count == 0)
        {
            return;
        }
        BellaZo.ItemSheet skillBookSheet = SheetManager.Instance.GetItemSheet(PetManager.Instance.m_skill_itemList[0]);
        if (skillBookSheet == null)
        {
            return;
        }
        int count = 0;
        List<TInvLocation> itemList = PlayerInvManager.Instance.GetSortedList(TItemAssemble.enBag);
        for (int i = 0; i < itemList.Count; ++i)
        {
            if (itemList[i] == null)
            {
                continue;
            }
            GameItemSlot itemSlot = PlayerInvManager.Instance.GetItem(itemList[i]);
            if (itemSlot == null)
            {
                continue;
            }
            ItemSheet sheet = itemSlot.GetSheet();
            if (sheet == null)
            {
                continue;
            }
            if (skillBookSheet == sheet)
            {
                count = itemSlot.GetQuantity();
                break;
            }
        }

        if (null != mPickSkillBook)
        {
            mPickSkillBook.SetSheet(skillBookSheet, count);
        }
    }

    /// <summary>
    /// Fills the take-off grid with the same lock marking and 2, 4, 4 group caps as
    /// FlushLearnSkill; unlike it, it does not reset the detail labels.
    /// </summary>
    private void FlushPickSkill()
    {
        nCount = 0;
        if (PetManager.Instance.m_CurPetInfo == null || PetManager.Instance.m_CurPetInfo.skill_list == null)
        {
            return;
        }
        //解锁的技能个数
        int count = PetManager.Instance.GetSpSkillNum() + petSheet.SkillNum;
        for (int i = 0; i < MAXSKILL; ++i)
        {
            if (mPickSkillItem[i] != null)
            {
                mPickSkillItem[i].Clear();
                mPickSkillItem[i].SetSkillType(false);
                if (i < count)
                {
                    mPickSkillItem[i].SetLock(true);
                    mPickSkillItem[i].SetHui(false);
                }
                else
                {
                    mPickSkillItem[i].SetLock(false);
                    mPickSkillItem[i].SetHui(true);
                }
            }
        }
        for (int i = 0; i < PetManager.Instance.m_CurPetInfo.skill_list.Count; ++i)
        {
            PBPetSkillList data = PetManager.Instance.m_CurPetInfo.skill_list[i];
            if (data == null)
            {
                continue;
            }
            if (i == 0)
            {
                for (int j = 0; j < data.skill.Count && j < 2; ++j)
                {
                    if (data.skill[j] == null)
                    {
                        continue;
                    }
                    BattleModule.SkillCfgData uiInfo = BattleDataManager.Instance.GetSkillCfgData(data.skill[j].skill_secial_id, data.skill[j].level);
                    if (uiInfo == null)
                    {
                        continue;
                    }
                    if (nCount < MAXSKILL - 2)
                    {
                        mPickSkillItem[nCount].SetSkill(uiInfo, EPetSkillType.e_PetSkill_Sp);
                        mPickSkillItem[nCount].SetSkillType(true);
                        mPickSkillItem[nCount].SetLock(false);
                        ++nCount;
                    }
                }
            }
            else if (i == 1)
            {
                for (int j = 0; j < data.skill.Count && j < 4; ++j)
                {
                    if (data.skill[j] == null)
                    {
                        continue;
                    }
                    BattleModule.SkillCfgData uiInfo = BattleDataManager.Instance.GetSkillCfgData(data.skill[j].skill_secial_id, data.skill[j].level);
                    if (uiInfo == null)
                    {
                        continue;
                    }
                    if (nCount < MAXSKILL - 2)
                    {
                        mPickSkillItem[nCount].SetSkill(uiInfo, EPetSkillType.e_PetSkill_Self);
                        mPickSkillItem[nCount].SetSkillType(false);
                        mPickSkillItem[nCount].SetLock(false);
                        ++nCount;
                    }
                }
            }
            else if (i == 2)
            {
                for (int j = 0; j < data.skill.Count && j < 4; ++j)
                {
                    if (data.skill[j] == null)
                    {
                        continue;
                    }
                    BattleModule.SkillCfgData uiInfo = BattleDataManager.Instance.GetSkillCfgData(data.skill[j].skill_secial_id, data.skill[j].level);
                    if (uiInfo == null)
                    {
                        continue;
                    }
                    if (nCount < MAXSKILL - 2)
                    {
                        mPickSkillItem[nCount].SetSkill(uiInfo, EPetSkillType.e_PetSkill_Master);
                        mPickSkillItem[nCount].SetSkillType(false);
                        mPickSkillItem[nCount].SetLock(false);
                        ++nCount;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Take-off grid click: shows the skill tooltip when the slot has skill data and otherwise does
    /// nothing, with no lock message.
    /// </summary>
    private void OnButtonSkillPickClicked(UIGameItemEx2 current)
    {
        if (current == null)
        {
            return;
        }

        BattleModule.SkillCfgData data = current.GetSkillData();
        if (data == null || data.m_UIInfoData == null)
        {
            return;
        }
        else
        {
            CommonTipsManager.Instance.ShowSkillToolTip(data);
        }
    }
}
