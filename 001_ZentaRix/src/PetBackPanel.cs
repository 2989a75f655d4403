/*
 * Shows the pet currently held in PetManager.m_CurPetInfo in a panel with five growth bars, a
 * sixth bar for grow_battle against grow_battle_max, a grade label, the cost of the btn1 action
 * (an item and bound money) and a twelve-slot skill grid. Awake looks up every widget under
 * Anchor/huantong once. OnShow subscribes FlushUI to the GEBattlePetRefresh and enGEItemAdd events
 * and OnClose unsubscribes, so the panel redraws whenever either event fires while it is shown.
 * Each redraw first resets the widgets in ClearInfo. FlushBack then rebuilds the list, fills the
 * bars through InitBaseBar, checks the costs against the bag and money, locks surplus skill slots
 * and lets FlushSkill place the skills. Pressing btn1 asks for confirmation and then passes the
 * current pet's entity_id to PetManager.SendChild.
 */
using Common;
using ZentaRix;
using System.Collections.Generic;
using T3GameClient;
using BellaZo;
using UnityEngine;

public class CPetBackPanel : GameUIPanelBase
{
    /// <summary>
    /// Sheet found for the current pet's sheet_id on the last refresh that got that far; OnRemove
    /// sets it back to null.
    /// </summary>
    private BellaZo.PetSheet m_petSheet = null;
    private const int MAXGROW = 6;
    private GameObject mBackObj = null;

    private UIButton mBackChildBtn = null;
    private UILabel mBackGold = null;
    private UIGameItemEx2 mBackItem = null;

    private UIListView mSkillList = null;
    private UILabel mPetBaby = null;

    /// <summary>
    /// Slots 0 to 4 show grow_pro.property entries 0 to 4, and slot 5 shows grow_battle against
    /// grow_battle_max.
    /// </summary>
    private AptitudeBar[] mChildBar = new AptitudeBar[MAXGROW];
    /// <summary>
    /// True while FlushUI is registered for both events, so SetEventListen never registers or
    /// removes the handlers twice.
    /// </summary>
    private bool mEveListen = false;

    /// <summary>
    /// Widgets of one bar; Title and Label are looked up only when the slider itself exists,
    /// otherwise they stay null.
    /// </summary>
    private struct AptitudeBar
    {
        public UISlider mAptitude;
        public UILabel mAptitudeTitle;
        public UILabel mAptitudeNum;
    }

    private void Awake()
    {
        // If this child is missing, Awake stops here and every widget field stays null; every
        // later use checks for null, so the panel then shows nothing.
        mBackObj = ObjectCommon.GetChild(gameObject, "Anchor/huantong");

        if (null == mBackObj)
        {
            return;
        }

        mBackChildBtn = ObjectCommon.GetChildUIButton(mBackObj, "btn1");
        if (null != mBackChildBtn)
        {
            EventDelegate.Set(mBackChildBtn.onClick, OnClickBackChild);
        }

        UIButton btn = ObjectCommon.GetChildUIButton(mBackObj, "b_t");
        if (null != btn)
        {
            // The trailing 0 becomes the index argument of OnHelpBtnClick.
            EventDelegate.Set(btn.onClick, OnHelpBtnClick, 0);
        }

        for (int i = 0; i < MAXGROW; i++)
        {
            AptitudeBar bar = new AptitudeBar();
            // Bars are named Bar0 to Bar5, matching the index used in mChildBar and in FlushBack.
            bar.mAptitude = ObjectCommon.GetChildComponent<UISlider>(mBackObj, ("Bar" + i));
            bar.mAptitudeTitle = null;
            bar.mAptitudeNum = null;

            if (null != bar.mAptitude)
            {
                bar.mAptitudeTitle = ObjectCommon.GetChildUILabel(bar.mAptitude.gameObject, "Title");
                bar.mAptitudeNum = ObjectCommon.GetChildUILabel(bar.mAptitude.gameObject, "Label");
            }

            mChildBar[i] = bar;
        }

        mBackGold = ObjectCommon.GetChildUILabel(mBackObj, "l1");

        GameObject itBackObj = ObjectCommon.GetChild(mBackObj, "it0");
        if (null != itBackObj)
        {
            // The component is added at runtime; its click shows the tooltip for whatever item
            // sheet FlushBack later assigns.
            mBackItem = itBackObj.AddComponent<UIGameItemEx2>();
            if (null != mBackItem)
            {
                mBackItem.SetOnClicked(OnClickItemExBtn);
            }
        }

        mPetBaby = ObjectCommon.GetChildUILabel(mBackObj, "l2");

        mSkillList = ObjectCommon.GetChildComponent<UIListView>(mBackObj, "listview/ListView");
    }

    public override void OnShow(object showParam = null)
    {
        SetEventListen(true);
        // Draws at once rather than waiting for the first event, because the handlers only fire on
        // later changes.
        FlushUI(null);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        mBackObj = null;
        mBackGold = null;

        if (mBackItem != null)
        {
            mBackItem.Clear();
        }
        mBackItem = null;

        mSkillList = null;
        mBackChildBtn = null;
        mPetBaby = null;
        m_petSheet = null;

        // Resets every AptitudeBar to its default, so all three widget references become null.
        System.Array.Clear(mChildBar, 0, MAXGROW);
    }

    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEBattlePetRefresh, FlushUI);
            // Item additions trigger a full redraw, which recounts how many cost items the bag
            // holds.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.enGEItemAdd, FlushUI);
            mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEBattlePetRefresh, FlushUI);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.enGEItemAdd, FlushUI);
            mEveListen = false;
        }
    }

    /// <summary>
    /// The event argument is ignored; OnShow calls this with null and event dispatch calls it with
    /// the event.
    /// </summary>
    private void FlushUI(ClientEvent eve)
    {
        ClearInfo();
        FlushBack();
    }

    private void ClearInfo()
    {
        // Titles are left alone here; FlushBack rewrites the title of each bar whose data is
        // present.
        for (int i = 0; i < mChildBar.Length; i++)
        {
            if (mChildBar[i].mAptitude != null)
            {
                // Bars start full with "00" text, so if FlushBack returns early because of missing
                // pet data, this reset state is what stays on screen.
                mChildBar[i].mAptitude.value = 1f;
            }

            if (mChildBar[i].mAptitudeNum != null)
            {
                mChildBar[i].mAptitudeNum.text = "00";
            }
        }

        if (mSkillList != null)
        {
            mSkillList.Clear();
        }
    }

    private void OnHelpBtnClick(int index)
    {
        // The panel object's name serves as the help key, with the index wired up in Awake (0 for
        // b_t).
        Singleton<HelpPanelManager>.GetInstance().ShowHelpWindow(gameObject.name, index);
    }

    private void OnClickItemExBtn(UIGameItemEx2 currentSelect)
    {
        if (currentSelect == null)
        {
            return;
        }

        // A click does nothing if FlushBack has not yet set a sheet on the slot.
        BellaZo.ItemSheet sheet = currentSelect.GetSheet();
        if (sheet == null)
        {
            return;
        }

        Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(sheet, ShowTipsType.STT_ItemSheet);
    }
    #region 幻童

    void OnClickBackChild()
    {
        // The static string PetSureBack is the prompt; OnSureBtn runs on confirm, and null means
        // no cancel callback.
        Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetSureBack"), OnSureBtn, null, Common.TConsumeFunction.None);
    }

    void OnSureBtn()
    {
        if (Singleton<PetManager>.GetInstance().m_CurPetInfo == null)
        {
            return;
        }

        // The panel does not redraw here; it only updates when one of the listened events arrives.
        Singleton<PetManager>.GetInstance().SendChild(Singleton<PetManager>.GetInstance().m_CurPetInfo.entity_id);
    }

    void FlushBack()
    {
        // Without growth data nothing below runs, so the skill list stays empty after ClearInfo
        // instead of holding twelve empty slots.
        if (Singleton<PetManager>.GetInstance().m_CurPetInfo == null
            || Singleton<PetManager>.GetInstance().m_CurPetInfo.grow_pro == null
            || Singleton<PetManager>.GetInstance().m_CurPetInfo.grow_pro.property == null)
        {
            return;
        }

        // Rebuilds the twelve empty slots before any bar or skill work, so the locking and
        // FlushSkill below always see fresh items.
        PlushUIListView();

        // Each of bars 0 to 4 is filled only when grow_pro.property has an entry at that index,
        // e.g. with three entries bars 3 and 4 keep the full-bar "00" state.
        if (0 < mChildBar.Length
            && 0 < Singleton<PetManager>.GetInstance().m_CurPetInfo.grow_pro.property.Count)
        {
            if (mChildBar[0].mAptitudeTitle != null)
            {
                mChildBar[0].mAptitudeTitle.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PetCon");
            }

            if (mChildBar[0].mAptitude != null)
            {
                InitBaseBar(Singleton<PetManager>.GetInstance().m_CurPetInfo.grow_pro.property[0], mChildBar[0].mAptitude, 0, mChildBar[0].mAptitudeNum);
            }
        }

        if (1 < mChildBar.Length
            && 1 < Singleton<PetManager>.GetInstance().m_CurPetInfo.grow_pro.property.Count)
        {
            if (mChildBar[1].mAptitudeTitle != null)
            {
                mChildBar[1].mAptitudeTitle.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PetSpr");
            }

            if (mChildBar[1].mAptitude != null)
            {
                InitBaseBar(Singleton<PetManager>.GetInstance().m_CurPetInfo.grow_pro.property[1], mChildBar[1].mAptitude, 1, mChildBar[1].mAptitudeNum);
            }
        }

        if (2 < mChildBar.Length
            && 2 < Singleton<PetManager>.GetInstance().m_CurPetInfo.grow_pro.property.Count)
        {
            if (mChildBar[2].mAptitudeTitle != null)
            {
                mChildBar[2].mAptitudeTitle.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PetStr");
            }

            if (mChildBar[2].mAptitude != null)
            {
                InitBaseBar(Singleton<PetManager>.GetInstance().m_CurPetInfo.grow_pro.property[2], mChildBar[2].mAptitude, 2, mChildBar[2].mAptitudeNum);
            }
        }

        if (3 < mChildBar.Length
            && 3 < Singleton<PetManager>.GetInstance().m_CurPetInfo.grow_pro.property.Count)
        {
            if (mChildBar[3].mAptitudeTitle != null)
            {
                mChildBar[3].mAptitudeTitle.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PetWis");
            }

            if (mChildBar[3].mAptitude != null)
            {
                InitBaseBar(Singleton<PetManager>.GetInstance().m_CurPetInfo.grow_pro.property[3], mChildBar[3].mAptitude, 3, mChildBar[3].mAptitudeNum);
            }
        }

        if (4 < mChildBar.Length
            && 4 < Singleton<PetManager>.GetInstance().m_CurPetInfo.grow_pro.property.Count)
        {
            if (mChildBar[4].mAptitudeTitle != null)
            {
                mChildBar[4].mAptitudeTitle.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PetSta");
            }

            if (mChildBar[4].mAptitude != null)
            {
                InitBaseBar(Singleton<PetManager>.GetInstance().m_CurPetInfo.grow_pro.property[4], mChildBar[4].mAptitude, 4, mChildBar[4].mAptitudeNum);
            }
        }

        if (5 < mChildBar.Length)
        {
            if (mChildBar[5].mAptitudeTitle != null)
            {
                mChildBar[5].mAptitudeTitle.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PetZha");
            }

            // Stored values are scaled by 10000 for the text, e.g. grow_battle 12500 and max 15000
            // give the label "1.25/1.5".
            float curNum = Singleton<PetManager>.GetInstance().m_CurPetInfo.grow_battle / 10000.0f;
            float maxyNum = Singleton<PetManager>.GetInstance().m_CurPetInfo.grow_battle_max / 10000.0f;

            if (mChildBar[5].mAptitudeNum != null)
            {
                mChildBar[5].mAptitudeNum.text = string.Format("{0}/{1}", curNum.ToString(), maxyNum.ToString());
            }

            // The slider uses the unscaled ratio instead, e.g. 12500 / 15000 ≈ 0.833.
            curNum = (float)(Singleton<PetManager>.GetInstance().m_CurPetInfo.grow_battle) / (float)Singleton<PetManager>.GetInstance().m_CurPetInfo.grow_battle_max;

            if (mChildBar[5].mAptitude != null)
            {
                mChildBar[5].mAptitude.value = curNum;
            }
        }

        // If the sheet cannot be found, the grade, the costs, the slot locking and the skills are
        // all left unset, while the twelve empty slots from PlushUIListView remain.
        BellaZo.PetSheet sheet = Singleton<SheetManager>.GetInstance().GetSheetByID(Singleton<PetManager>.GetInstance().m_CurPetInfo.sheet_id) as BellaZo.PetSheet;
        if (sheet == null)
        {
            return;
        }
        m_petSheet = sheet;

        if (mPetBaby != null && m_petSheet != null)
        {
            mPetBaby.text = Singleton<PetManager>.GetInstance().GetPetGrade(m_petSheet.PetGrade);
        }

        // The cost item comes from the pet sheet's RenaCostItem; if it has no item sheet, the gold
        // text and the skill grid are not refreshed either.
        ItemSheet dic_backSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(sheet.RenaCostItem);
        if (dic_backSheet == null)
        {
            return;
        }

        int itemNum = 0;
        // Scans the sorted bag and takes the quantity of the first slot whose sheet is the cost
        // sheet, then stops, so only that one slot's quantity is counted.
        List<INVENTORY.TInvLocation> itemList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(TItemAssemble.enBag);
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i] == null)
            {
                continue;
            }

            GameItemSlot itemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(itemList[i]);
            if (itemSlot == null)
            {
                continue;
            }

            ItemSheet itemSheet = itemSlot.GetSheet();
            if (itemSheet == null)
            {
                continue;
            }

            if (dic_backSheet == itemSheet)
            {
                if (null != mBackItem)
                {
                    itemNum = itemSlot.GetQuantity();
                }
                break;
            }
        }

        if (mBackItem != null)
        {
            // Passes the owned count (0 if none was found) together with the required RenaCostNum.
            mBackItem.SetSheet(dic_backSheet, itemNum, sheet.RenaCostNum, true);
        }

        if (null != mBackGold)
        {
            int gold = T3GameClient.Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.BOUND_MONEY);

            // Bound money below the cost turns the text red, e.g. 500 held against a cost of 800;
            // equal or more uses PkgSetting.MainText.
            if (gold < sheet.RenaCostMoney)
            {
                mBackGold.color = Color.red;
            }
            else
            {
                mBackGold.color = PkgSetting.MainText;
            }

            mBackGold.text = sheet.RenaCostMoney.ToString();
        }

        SkillListItem item = null;
        // Number of usable slots, e.g. 2 special skills plus SkillNum 4 gives 6, so slots 0 to 5
        // are unlocked and 6 to 11 are locked.
        int skillSize = Singleton<PetManager>.GetInstance().GetSpSkillNum() + sheet.SkillNum;
        if (mSkillList == null)
        {
            return;
        }

        for (int i = 0; i < mSkillList.GetChildInstanceCount(); i++)
        {
            item = mSkillList.GetInstance<SkillListItem>(i);
            if (null != item && null != item.skillItem)
            {
                item.skillItem.Clear();

                if (i < skillSize)
                {
                    item.skillItem.SetLock(false);
                }
                else
                {
                    item.skillItem.SetLock(true);
                }
            }
        }

        FlushSkill();
    }

    /// <summary>
    /// 属性初始化
    /// 0元素，1速度，2力量，3智力，4体力,5资质
    /// </summary>
    private void InitBaseBar(int baseValue, UISlider proBar, int index, UILabel mLabel)
    {
        if (Singleton<PetManager>.GetInstance().m_CurPetInfo == null)
        {
            return;
        }

        // Looks the pet sheet up again instead of using m_petSheet, because FlushBack only sets
        // that field after the bars are drawn.
        BellaZo.PetSheet sheet = Singleton<SheetManager>.GetInstance().GetSheetByID(Singleton<PetManager>.GetInstance().m_CurPetInfo.sheet_id) as BellaZo.PetSheet;
        if (sheet == null)
        {
            return;
        }

        if (sheet.BaseProperty == null)
        {
            return;
        }

        int maxValue = 0;
        // The first BaseProperty whose GrowType equals the bar index supplies the maximum, cast
        // from GrowIninMax to int.
        for (int i = 0; i < sheet.BaseProperty.Length; i++)
        {
            if (sheet.BaseProperty[i] == null)
            {
                continue;
            }

            if (index == sheet.BaseProperty[i].GrowType)
            {
                maxValue = (int)(sheet.BaseProperty[i].GrowIninMax);
                break;
            }
        }

        if (proBar != null)
        {
            // E.g. baseValue 1234 with maxValue 2000 gives a slider value of about 0.617.
            float cur = (float)baseValue / (float)maxValue;
            proBar.value = cur;
        }

        if (mLabel != null)
        {
            // Both numbers are shown with integer division by 10, so the example above reads
            // "123/200".
            mLabel.text = System.String.Format("{0}/{1}", (baseValue / 10).ToString(), (maxValue / 10).ToString());
        }
    }

    private void PlushUIListView()
    {
        if(mSkillList == null)
        {
            return;
        }

        mSkillList.Clear();
        // The grid always holds twelve slots, whatever the pet's skill count; the locking in
        // FlushBack decides how many are usable.
        mSkillList.AddItem<SkillListItem>(12, false);
    }

    void FlushSkill()
    {
        if (Singleton<PetManager>.GetInstance().m_CurPetInfo == null
            || Singleton<PetManager>.GetInstance().m_CurPetInfo.skill_list == null
            || mSkillList == null)
        {
            return;
        }

        // One running slot index is shared by all groups, so special skills fill the first slots,
        // own skills follow, and master skills come after them.
        int index = 0;
        SkillListItem item = null;

        for (int i = 0; i < Singleton<PetManager>.GetInstance().m_CurPetInfo.skill_list.Count; i++)
        {
            PBPetSkillList skillList = Singleton<PetManager>.GetInstance().m_CurPetInfo.skill_list[i];

            if (skillList == null)
            {
                continue;
            }

            //特技

            if (i == 0)
            {
                for (int j = 0; j < skillList.skill.Count; j++)
                {
                    if (skillList.skill[j] == null)
                    {
                        continue;
                    }

                    BattleModule.SkillCfgData cfg = T3GameClient.Singleton<BattleModule.BattleDataManager>.GetInstance().GetSkillCfgData(skillList.skill[j].skill_secial_id, skillList.skill[j].level);

                    if (cfg == null)
                    {
                        // A skill with no config data is skipped without using up a slot, so the
                        // next valid skill takes its place.
                        continue;
                    }

                    // Once all twelve slots are used, the remaining skills are dropped.
                    if (index < mSkillList.GetChildInstanceCount())
                    {
                        item = mSkillList.GetInstance<SkillListItem>(index);

                        if (null != item && null != item.skillItem)
                        {
                            item.skillItem.SetSkill(cfg, EPetSkillType.e_PetSkill_Sp);
                            item.skillItem.SetSkillType(true);

                            index++;
                        }
                    }
                }
            }
            //自带技能
            else if (i == 1)
            {
                for (int j = 0; j < skillList.skill.Count; j++)
                {
                    if (skillList.skill[j] == null)
                    {
                        continue;
                    }

                    BattleModule.SkillCfgData cfg = Singleton<BattleModule.BattleDataManager>.GetInstance().GetSkillCfgData(skillList.skill[j].skill_secial_id, skillList.skill[j].level);

                    if (cfg == null)
                    {
                        continue;
                    }

                    if (index < mSkillList.GetChildInstanceCount())
                    {
                        item = mSkillList.GetInstance<SkillListItem>(index);

                        if (null != item && null != item.skillItem)
                        {
                            item.skillItem.SetSkill(cfg, EPetSkillType.e_PetSkill_Self);
                            item.skillItem.SetSkillType(false);

                            index++;
                        }
                    }
                }
            }
            // 主人技能
            else if (i == 2)
            {
                for (int j = 0; j < skillList.skill.Count; j++)
                {
                    if (skillList.skill[j] == null)
                    {
                        continue;
                    }

                    BattleModule.SkillCfgData cfg = T3GameClient.Singleton<BattleModule.BattleDataManager>.GetInstance().GetSkillCfgData(skillList.skill[j].skill_secial_id, skillList.skill[j].level);

                    if (cfg == null)
                    {
                        continue;
                    }

                    if (index < mSkillList.GetChildInstanceCount())
                    {
                        item = mSkillList.GetInstance<SkillListItem>(index);

                        if (null != item && null != item.skillItem)
                        {
                            item.skillItem.SetSkill(cfg, EPetSkillType.e_PetSkill_Master);
                            item.skillItem.SetSkillType(false);

                            index++;
                        }
                    }
                }
            }
        }
    }
    #endregion
}

class SkillListItem : UIListItem
{
    public UIGameItemEx2 skillItem = null;
    private void Awake()
    {
        GameObject itemObj = ObjectCommon.GetChild(gameObject, "it0");

        if (null != itemObj)
        {
            // The component is added at runtime on the it0 child; FlushSkill later fills it
            // through SetSkill.
            skillItem = itemObj.AddComponent<UIGameItemEx2>();
            if (null != skillItem)
            {
                skillItem.SetOnClicked(OnClickItemBtn);
            }
        }
    }

    void OnDestroy()
    {
        if (skillItem != null)
        {
            // Clears the added component before the list item is destroyed, in the same way
            // OnRemove clears mBackItem.
            skillItem.Clear();
            skillItem = null;
        }
    }

    public override void OnInitItem()
    {

    }

    void OnClickItemBtn(UIGameItemEx2 currentSelect)
    {
        if (currentSelect == null)
        {
            return;
        }

        BattleModule.SkillCfgData data = currentSelect.GetSkillData();
        // No tooltip is shown unless the slot holds skill data that carries UI info.
        if (data == null || data.m_UIInfoData == null)
        {
            return;
        }

        Singleton<CommonTipsManager>.GetInstance().ShowSkillToolTip(data);
    }
}

/// <summary>
/// Holds a pet tab type together with a show parameter.
/// </summary>
public class PetBackgroundData
{
    public EmPetTabType m_OperateType;
    public object m_ShowParam;
}
