/*
 * Drives a fashion advance panel: the player picks a main and a vice fashion from the bag, and the
 * panel shows the resulting fashion, material counts and costs. A button then sends the advance
 * request. Selection goes out through the GEClickFashionItem event and comes back in through the
 * GEFlushMainFashionInfo and GEFlushViceFashionInfo handlers. Those handlers read the chosen
 * locations and sheets from the FashionAdvanceManager singleton and cache them in mMainInvLoc and
 * mViceInvLoc, which decide whether a slot click opens the selector or empties the slot. An
 * advance runs CheckCorrectly, then a consume prompt, then a confirm window, then SendAdvance.
 */
using System.Text;
using System;
using System.Collections.Generic;
using T3GameClient;
using BellaZo;
using UnityEngine;
using Object = System.Object;

class FashionAdvancePanel : TempPanelBase
{
    private const int MaterialCount = 3;
    /// <summary>
    /// Reused for the low-level message in CheckCorrectly; its length is reset to zero before each
    /// use so earlier text does not carry over.
    /// </summary>
    private StringBuilderEx mStrBuilder = new StringBuilderEx(32);
    private UILabel mLabPriceXQ;//灵气价格
    private UILabel mLabPriceTQ;//铜钱价格
    private UILabel mLabPriceYB;//仙玉价格
    /// <summary>
    /// Icon beside mLabPriceYB; FlushMoney shows or hides both together, following the checkbox
    /// state.
    /// </summary>
    private UISprite mSpriteYB;//仙玉价格
    private ExUIRichLabel mMainRichLabel;
    private ExUIRichLabel mPreLookRichLabel;
    private UIButton mAdvanceBtn;//超级强化按钮
    private UIGameItemEx2 mPreLookIcon;//预览的时装
    private UIGameItemEx2 mMainFashionIcon;//主时装
    private UIGameItemEx2 mViceFashionIcon;//副时装
    private ExUIButton mSelectMainFashionBtn;
    private ExUIButton mSelectViceFashionBtn;
    private UIGameItemEx2 mItemOne;//材料一
    private UIGameItemEx2 mItemTwo;//材料二
    /// <summary>
    /// When checked, the legacy option is on: FlushMoney adds the legacy costs, FashionComsume
    /// takes the legacy consume path, mEffect plays, and OnRealAdvance sends true to SendAdvance.
    /// </summary>
    private ExUICheckbox mFashionProChkBox;
    /// <summary>
    /// Null means the main slot is empty, so a click on it opens the selector; non-null means a
    /// click empties it. Set by OnMainFashSelectd and FlushMainFashionInfo.
    /// </summary>
    private INVENTORY.TInvLocation mMainInvLoc; //主时装位置
    /// <summary>
    /// Same role for the vice slot; set only by FlushViceFashionInfo, from the manager's
    /// ViceInvLoc.
    /// </summary>
    private INVENTORY.TInvLocation mViceInvLoc; //副时装位置
    private AudioSource mSuccessAudio;//时装提升成功
    /// <summary>
    /// Effect under the checkbox node, started and stopped by ChangeEffectStatus.
    /// </summary>
    private UIDynamicEffect mEffect;
    private UILabel mMainFashionLabel;
    private UILabel mViceFashionLabel;

    /// <summary>
    /// Looks up child widgets by node name; any lookup may yield null, which is why every later use
    /// is null-checked. ClearPrice runs after the three price labels are bound so they start at 0.
    /// </summary>
    void Awake()
    {
        mAdvanceBtn = ObjectCommon.GetChildUIButton(gameObject, "b1");
        if (mAdvanceBtn != null)
        {
            EventDelegate.Set(mAdvanceBtn.onClick, OnAdvanceClick);
        }
        mSuccessAudio = ObjectCommon.GetChildComponent<AudioSource>(gameObject, "music/m_monster");
        mPreLookIcon = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject, "it0");
        mMainFashionIcon = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject, "it1");
        if (mMainFashionIcon != null)
        {
            mMainFashionIcon.SetOnClicked(OnSelectMainFashionClick);
        }
        mMainFashionLabel = ObjectCommon.GetChildUILabel(gameObject, "l_tips1");
        mViceFashionIcon = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject, "it2");
        if (mViceFashionIcon != null)
        {
            mViceFashionIcon.SetOnClicked(OnSelectViceFashionClick);
        }
        mViceFashionLabel = ObjectCommon.GetChildUILabel(gameObject, "l_tips2");
        mMainRichLabel = ObjectCommon.GetChildExUIRichLabel(gameObject, "rl5");
        mPreLookRichLabel = ObjectCommon.GetChildExUIRichLabel(gameObject, "rl4");
        mLabPriceTQ = ObjectCommon.GetChildUILabel(gameObject, "Label1");
        mLabPriceYB = ObjectCommon.GetChildUILabel(gameObject, "Label2");
        mLabPriceXQ = ObjectCommon.GetChildUILabel(gameObject, "Label3");
        mSpriteYB = ObjectCommon.GetChildUISprite(gameObject, "Img2");
        ClearPrice();
        mItemOne = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject, "it3");
        if (mItemOne != null)
        {
            mItemOne.SetOnClicked(OnClickItem);
        }
        mItemTwo = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject, "it4");
        if (mItemTwo != null)
        {
            mItemTwo.SetOnClicked(OnClickItem);
        }
        mFashionProChkBox = ObjectCommon.GetChildCheckBox(gameObject, "cb");
        if (mFashionProChkBox != null)
        {
            mFashionProChkBox.onClickEvent = OnClickFashionProChkBox;
        }
        mEffect = ObjectCommon.GetChildComponent<UIDynamicEffect>(gameObject, "cb/effect");
        // The six handlers registered here are the same six that OnRemove detaches.
        // GEFlushFashionMoney maps to FlushMoney, and FlushMainFashionInfo posts that event after
        // filling the materials.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEFlushMainFashionInfo, FlushMainFashionInfo);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEFlushViceFashionInfo, FlushViceFashionInfo);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEMoneyChanged, OnAdvancedInfoChanged);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GERichesChanged, OnAdvancedInfoChanged);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEClearFashionInfo, ClearFashionInfo);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEFlushFashionMoney, FlushMoney);
    }

    //强化操作
    void OnAdvanceClick()
    {
        // All validation and user messages happen in CheckCorrectly; nothing is consumed or sent
        // if it fails. Either value of the FashionPropertySwap setting leads to FashionComsume.
        if (!CheckCorrectly()) return;

        if (xyjClient.Setting.FashionPropertySwap == 1)
        {
            FashionComsume();
        }
        else
        {
            FashionComsume();
        }
    }

    /// <summary>
    /// Hands the spirit cost to VItemManager.WantConsume, with a callback chosen by the checkbox.
    /// The legacy path passes the legacy premium-currency cost and PropopertyCheck; the plain path
    /// passes 0 and PropopertyNoneCheck. Each callback opens a confirm window whose callback is
    /// OnRealAdvance.
    /// </summary>
    void FashionComsume()
    {
        bool legacyPro = false;
        if (mFashionProChkBox != null)
        {
            legacyPro = mFashionProChkBox.isChecked;
        }

        if (legacyPro)
        {
            Singleton<VItemManager>.GetInstance().WantConsume(Common.TConsumeFunction.FashionAdvance, Singleton<FashionAdvanceManager>.GetInstance().GetComsumeLingQi(), PropopertyCheck,
                null, null, false, null, Singleton<FashionAdvanceManager>.GetInstance().GetLegacyUBYBCost());
        }
        else
        {
            Singleton<VItemManager>.GetInstance()
                .WantConsume(Common.TConsumeFunction.FashionAdvance, Singleton<FashionAdvanceManager>.GetInstance().GetComsumeLingQi(), PropopertyNoneCheck,
                    null, null, false, null, 0);
        }
    }

    /// <summary>
    /// Confirm prompt for the legacy path, with OnRealAdvance as its callback.
    /// </summary>
    void PropopertyCheck()
    {
        Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("FashionAdvancePropertyTips"), OnRealAdvance);
    }

    /// <summary>
    /// Same as PropopertyCheck but with the tip text for the non-legacy path.
    /// </summary>
    void PropopertyNoneCheck()
    {
        Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("FashionAdvanceProNoneTips"), OnRealAdvance);
    }

    /// <summary>
    /// Reads the checkbox again instead of reusing the value seen in FashionComsume, so the flag
    /// sent is the state at the time this callback runs.
    /// </summary>
    void OnRealAdvance()
    {
        bool legacyPro = false;
        if (mFashionProChkBox != null)
        {
            legacyPro = mFashionProChkBox.isChecked;
        }
        Singleton<FashionAdvanceManager>.GetInstance().SendAdvance(legacyPro);
    }

    //检查超级强化
    private bool CheckCorrectly()
    {
        if (!Singleton<FashionAdvanceManager>.GetInstance().MainFashionFilled)
        {
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("PUT_MAINFASHION_FIRST");
            return false;
        }
        // Only the manager's vice sheet is checked here; the local mViceInvLoc is not consulted.
        ItemSheet viceFashion = Singleton<FashionAdvanceManager>.GetInstance().ViceFashionSheet;
        if (viceFashion == null)
        {
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("FASHION_TRANS_EMPTY");
            return false;
        }

        // int.MaxValue is the not-found value for the spirit cost; this returns false without a
        // message.
        int shardCost = Singleton<FashionAdvanceManager>.GetInstance().GetComsumeLingQi();
        if (shardCost == int.MaxValue)
        {
            return false;//灵气未找到，需要检查时装强化表
        }

        // A failed checkSameSheet also returns false without a message.
        if (!Singleton<FashionAdvanceManager>.GetInstance().checkSameSheet())
        {
            return false;
        }

        ItemSheet mainFashion = Singleton<FashionAdvanceManager>.GetInstance().MainFashionSheet;
        if (mainFashion == null)
        {
            return false;
        }

        // The bag slot at the manager's ItemIndex must still hold an item; if it is empty,
        // NO_FASHION is shown.
        GameItemSlot fashionSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(INVENTORY.TInventory.enBag, Singleton<FashionAdvanceManager>.GetInstance().ItemIndex);
        if (fashionSlot == null)
        {
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("NO_FASHION");
            return false;
        }

        ItemSheet matSheetOne = Singleton<FashionAdvanceManager>.GetInstance().GetMaterialSheet(0);
        if (matSheetOne == null)
        {
            return false;
        }
        // Material 0 is counted by sheet name with enBagEquip, while materials 1 and 2 below are
        // counted by sheet with enBag.
        int itemCount = Singleton<PlayerInvManager>.GetInstance().GetItemCount(matSheetOne.sheetID.Name, TItemAssemble.enBagEquip, false);
        uint matNeedCountOne = Singleton<FashionAdvanceManager>.GetInstance().GetMaterialNumber(0);
        if (matNeedCountOne == uint.MaxValue)
        {
            return false;
        }
        // C# widens the int count and the uint need to long before comparing, so no wraparound
        // occurs; for example, owning 3 against a need of 5 fails and shows NO_FASHION.
        if (itemCount < matNeedCountOne)
        {
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("NO_FASHION");
            return false;//材料1不足
        }
        UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return false;
        }
        // int.MaxValue means the fashion level was not found, and the check ends without a
        // message.
        int fashionLevel = Singleton<FashionAdvanceManager>.GetInstance().getAdvanceFashionLevel();
        if (fashionLevel == int.MaxValue)
        {
            return false;
        }
        // Example: a level 40 player with a fashion level of 45 gets the LowerLevelThanFashion
        // text formatted with 45.
        if (userEntity.GetLevelValue() < fashionLevel)
        {
            mStrBuilder.Length = 0;
            mStrBuilder.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("LowerLevelThanFashion"), fashionLevel);
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowClauseText(mStrBuilder.ToString(), string.Empty);
            return false; //玩家等级小于时装等级
        }

        // Materials 1 and 2 are optional here. A null sheet skips that material entirely, while a
        // non-null sheet whose need is uint.MaxValue is reported as an error.
        ItemSheet matSheetTwo = Singleton<FashionAdvanceManager>.GetInstance().GetMaterialSheet(1);
        uint needMatTwoCount = Singleton<FashionAdvanceManager>.GetInstance().GetMaterialNumber(1);
        if (matSheetTwo != null)
        {
            if (needMatTwoCount == uint.MaxValue)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("MATERIAL_ONE_NUMBER_ERROR");
                return false;
            }
            int matCountTwo = Singleton<PlayerInvManager>.GetInstance().GetItemCount(matSheetTwo, TItemAssemble.enBag, false);
            if (matCountTwo < needMatTwoCount)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("MATERIAL_ONE_NOT_ENOUGH");
                return false;//材料2不足
            }
        }

        ItemSheet matSheetThree = Singleton<FashionAdvanceManager>.GetInstance().GetMaterialSheet(2);
        uint needMatThreeCount = Singleton<FashionAdvanceManager>.GetInstance().GetMaterialNumber(2);
        if (matSheetThree != null)
        {
            if (needMatThreeCount == uint.MaxValue)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("MATERIAL_TWO_NUMBER_ERROR");
                return false;
            }
            int matCountThree = Singleton<PlayerInvManager>.GetInstance().GetItemCount(matSheetThree, TItemAssemble.enBag, false);
            if (matCountThree < needMatThreeCount)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("MATERIAL_TWO_NOT_ENOUGH");
                return false;//材料3不足
            }
        }
        return true;
    }

    /// <summary>
    /// Runs on both GEMoneyChanged and GERichesChanged and does nothing until a main fashion sheet
    /// is known. It writes the copper label from the sheet's FashionComsumeMoney, whereas
    /// FlushMoney writes the same label from the manager's UBM costs, so whichever runs last
    /// decides what is shown.
    /// </summary>
    void OnAdvancedInfoChanged(ClientEvent eve)
    {
        ItemSheet mainFashionSheet = Singleton<FashionAdvanceManager>.GetInstance().MainFashionSheet;
        if (mainFashionSheet == null)
        {
            return;
        }

        if (mLabPriceXQ != null)
        {
            mLabPriceXQ.text = mainFashionSheet.FashionComsumeLingQi.ToString();
        }
        if (mLabPriceTQ != null)
        {
            mLabPriceTQ.text = mainFashionSheet.FashionComsumeMoney.ToString();
        }

        PlayBtnEffect();
    }

    /// <summary>
    /// Silent counterpart of CheckCorrectly, called from PlayBtnEffect; it shows no messages. It is
    /// stricter: it returns false when material sheet 1 or 2 is missing, where CheckCorrectly skips
    /// that material. It also tests the spirit cost before the fashion checks.
    /// </summary>
    bool CheckFashionAdvance()
    {
        int shardCost = Singleton<FashionAdvanceManager>.GetInstance().GetComsumeLingQi();
        if (shardCost == int.MaxValue)
        {
            return false;//灵气未找到，需要检查时装强化表
        }

        if (!Singleton<FashionAdvanceManager>.GetInstance().MainFashionFilled)
        {
            return false;
        }
        ItemSheet viceFashion = Singleton<FashionAdvanceManager>.GetInstance().ViceFashionSheet;
        if (viceFashion == null)
        {
            return false;
        }

        if (!Singleton<FashionAdvanceManager>.GetInstance().checkSameSheet())
        {
            return false;
        }

        ItemSheet mainFashion = Singleton<FashionAdvanceManager>.GetInstance().MainFashionSheet;
        if (mainFashion == null)
        {
            return false;
        }

        GameItemSlot fashionSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(INVENTORY.TInventory.enBag, Singleton<FashionAdvanceManager>.GetInstance().ItemIndex);
        if (fashionSlot == null)
        {
            return false;
        }

        ItemSheet matSheetOne = Singleton<FashionAdvanceManager>.GetInstance().GetMaterialSheet(0);
        if (matSheetOne == null)
        {
            return false;
        }
        int itemCount = Singleton<PlayerInvManager>.GetInstance().GetItemCount(matSheetOne.sheetID.Name, TItemAssemble.enBagEquip, false);
        uint matNeedCountOne = Singleton<FashionAdvanceManager>.GetInstance().GetMaterialNumber(0);
        if (matNeedCountOne == uint.MaxValue)
        {
            return false;
        }
        if (itemCount < matNeedCountOne)
        {
            return false;//材料1不足
        }
        UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return false;
        }
        int fashionLevel = Singleton<FashionAdvanceManager>.GetInstance().getAdvanceFashionLevel();
        if (fashionLevel == int.MaxValue)
        {
            return false;
        }
        if (userEntity.GetLevelValue() < fashionLevel)
        {
            return false; //玩家等级小于时装等级
        }

        ItemSheet matSheetTwo = Singleton<FashionAdvanceManager>.GetInstance().GetMaterialSheet(1);
        if (matSheetTwo == null)
        {
            return false;
        }
        uint needMatTwoCount = Singleton<FashionAdvanceManager>.GetInstance().GetMaterialNumber(1);
        if (needMatTwoCount == uint.MaxValue)
        {
            return false;
        }
        int matCountTwo = Singleton<PlayerInvManager>.GetInstance().GetItemCount(matSheetTwo, TItemAssemble.enBag, false);
        if (matCountTwo < needMatTwoCount)
        {
            return false;//材料2不足
        }

        ItemSheet matSheetThree = Singleton<FashionAdvanceManager>.GetInstance().GetMaterialSheet(2);
        if (matSheetThree == null)
        {
            return false;
        }
        uint needMatThreeCount = Singleton<FashionAdvanceManager>.GetInstance().GetMaterialNumber(2);
        if (needMatThreeCount == uint.MaxValue)
        {
            return false;
        }
        int matCountThree = Singleton<PlayerInvManager>.GetInstance().GetItemCount(matSheetThree, TItemAssemble.enBag, false);
        if (matCountThree < needMatThreeCount)
        {
            return false;//材料3不足
        }
        return true;
    }

    void OnCloseClick()
    {
    }

    //点击主时装
    void OnSelectMainFashionClick(UIGameItemEx2 currentSelect)
    {
        // With an empty main slot the selector opens; with a filled one the click empties it.
        // Emptying the main slot also empties the vice slot (see clearFashionItem), so both name
        // labels are cleared and both tip labels shown again.
        if (mMainInvLoc == null)
        {
            ShowSelectionPanel(Common.FashioAdvanceMode.MainFashion);
        }
        else
        {
            setFashionSelete(Common.FashioAdvanceMode.MainFashion, null);
            if (mMainRichLabel != null)
            {
                mMainRichLabel.text = string.Empty;
            }
            if (mPreLookRichLabel != null)
            {
                mPreLookRichLabel.text = string.Empty;
            }
            if (mMainFashionLabel != null)
            {
                mMainFashionLabel.gameObject.SetActive(true);
            }
            if (mViceFashionLabel != null)
            {
                mViceFashionLabel.gameObject.SetActive(true);
            }
        }
    }

    //点击副时装
    void OnSelectViceFashionClick(UIGameItemEx2 currentSelect)
    {
        // Emptying the vice slot leaves the main fashion, materials and prices as they are.
        if (mViceInvLoc == null)
        {
            ShowSelectionPanel(Common.FashioAdvanceMode.ViceFashion);
        }
        else
        {
            setFashionSelete(Common.FashioAdvanceMode.ViceFashion, null);
            if (mViceFashionLabel != null)
            {
                mViceFashionLabel.gameObject.SetActive(true);
            }
        }
    }

    //设置时装
    private void setFashionSelete(Common.FashioAdvanceMode mode, GameItemSlot fashionItem)
    {
        ItemSheet fashionSheet = null;
        if (fashionItem != null)
        {
            fashionSheet = fashionItem.GetSheet();
        }
        if (fashionSheet == null)
        {
            //清除时装
            clearFashionItem(mode);
        }
    }

    /// <summary>
    /// Nulls this slot's cached location before listing, so the slot counts as empty until a choice
    /// comes back. The other slot's location, if any, goes to GetSortedList in checkList together
    /// with the fashion filter. The mode is stored on the manager after the selector opens.
    /// </summary>
    void ShowSelectionPanel(Common.FashioAdvanceMode mode)
    {
        List<INVENTORY.TInvLocation> checkList = new List<INVENTORY.TInvLocation>();
        if (mode == Common.FashioAdvanceMode.MainFashion)
        {
            mMainInvLoc = null;
            if (mViceInvLoc != null)
            {
                checkList.Add(mViceInvLoc);
            }
            PlayerInvManager.CItemFilterParam param = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.Fashion);
            List<INVENTORY.TInvLocation> list = Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBagEquip, checkList);

            Singleton<CommonSelectManager>.GetInstance().ShowItemSelect(CommonSelectType.CST_InvLocation, OnMainFashSelectd, list, string.Empty);
            Singleton<FashionAdvanceManager>.GetInstance().FashionMode = mode;
        }
        else
        {
            mViceInvLoc = null;
            if (mMainInvLoc != null)
            {
                checkList.Add(mMainInvLoc);
            }
            PlayerInvManager.CItemFilterParam param = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.Fashion);
            List<INVENTORY.TInvLocation> list = Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBagEquip, checkList);
            Singleton<CommonSelectManager>.GetInstance().ShowItemSelect(CommonSelectType.CST_InvLocation, OnViceFashSelectd, list, string.Empty);
            // Only the vice path also opens the skill_select_panel window.
            GameUIManager.instance.ShowWindow("skill_select_panel", true, null);
            Singleton<FashionAdvanceManager>.GetInstance().FashionMode = mode;
        }
    }

    /// <summary>
    /// Rejects a vice choice while no main fashion is cached. The location is only posted with
    /// GEClickFashionItem; mViceInvLoc is not set here but by FlushViceFashionInfo, from the
    /// manager.
    /// </summary>
    public void OnViceFashSelectd(System.Object param)
    {
        if (mMainInvLoc == null)
        {
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("PUT_MAINFASHION_FIRST");
            return;
        }
        INVENTORY.TInvLocation invLoc = param as INVENTORY.TInvLocation;
        if (invLoc == null)
        {
            return;
        }
        ClientEvent msg = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEClickFashionItem);
        if (msg != null)
        {
            msg.AddParameter(invLoc);
        }
    }

    /// <summary>
    /// Unlike the vice path, this caches the chosen location directly and hides the main tip label.
    /// </summary>
    public void OnMainFashSelectd(System.Object param)
    {
        INVENTORY.TInvLocation invLoc = param as INVENTORY.TInvLocation;
        if (invLoc == null)
        {
            return;
        }
        ClientEvent msg = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEClickFashionItem);
        if (msg != null)
        {
            msg.AddParameter(invLoc);
        }
        mMainInvLoc = invLoc;
        if (mMainFashionLabel != null)
        {
            mMainFashionLabel.gameObject.SetActive(false);
        }
    }

    //材料面板选择
    void OnClickItem(UIGameItemEx2 currentSelect)
    {
        if (currentSelect == null)
        {
            return;
        }

        ItemSheet DataSheet = currentSelect.GetSheet();
        if (DataSheet == null)
        {
            return;
        }
        Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(DataSheet, ShowTipsType.STT_Obtain);
    }

    /// <summary>
    /// Plays mEffect with -1 while the checkbox is checked and closes it otherwise; does nothing if
    /// either widget was not found.
    /// </summary>
    void ChangeEffectStatus()
    {
        if (mEffect == null || mFashionProChkBox == null)
        {
            return;
        }
        if (mFashionProChkBox.isChecked)
        {
            mEffect.OnPlay(-1);
        }
        else
        {
            mEffect.OnClose();
        }
    }

    /// <summary>
    /// Prices depend on the checkbox, so they are recomputed before the effect is toggled.
    /// </summary>
    void OnClickFashionProChkBox()
    {
        FlushMoney(null);
        ChangeEffectStatus();
    }

    /// <summary>
    /// Does not fill the slots itself. It stops the success sound, resets the tips and posts both
    /// flush events, whose handlers rebuild the slots from the manager's current state.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        if (mSuccessAudio != null)
        {
            mSuccessAudio.Stop();
        }
        ChangeEffectStatus();
        ClearTipsLabel();
        Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEFlushMainFashionInfo);
        Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEFlushViceFashionInfo);
    }

    /// <summary>
    /// Tooltip for material index 1, the sheet that FlushMainFashionInfo puts in mItemOne.
    /// </summary>
    void OnShowTipClickOne()
    {
        ItemSheet matSheetOne = Singleton<FashionAdvanceManager>.GetInstance().GetMaterialSheet(1);
        if (matSheetOne != null)
        {
            Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(matSheetOne, ShowTipsType.STT_ItemSheet);
        }
    }

    /// <summary>
    /// Tooltip for material index 2, the sheet shown in mItemTwo.
    /// </summary>
    void OnShowTipClickTwo()
    {
        ItemSheet matSheetTwo = Singleton<FashionAdvanceManager>.GetInstance().GetMaterialSheet(2);
        if (matSheetTwo != null)
        {
            Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(matSheetTwo, ShowTipsType.STT_ItemSheet);
        }
    }

    /// <summary>
    /// Empties widgets and cached locations but leaves the manager's state untouched.
    /// </summary>
    public override void OnClose()
    {
        ClearPanelInfo();
    }

    /// <summary>
    /// Drops widget references, clearing the item widgets first, then unregisters the same six
    /// event and handler pairs that Awake registered.
    /// </summary>
    public override void OnRemove()
    {
        if (mLabPriceXQ != null)
        {
            mLabPriceXQ = null;
        }

        if (mLabPriceTQ != null)
        {
            mLabPriceTQ = null;
        }

        if (mLabPriceYB != null)
        {
            mLabPriceYB = null;
        }

        if (mMainRichLabel != null)
        {
            mMainRichLabel = null;
        }

        if (mPreLookRichLabel != null)
        {
            mPreLookRichLabel = null;
        }

        if (mAdvanceBtn != null)
        {
            mAdvanceBtn = null;
        }

        if (mPreLookIcon != null)
        {
            mPreLookIcon.Clear();
            mPreLookIcon = null;
        }

        if (mMainFashionIcon != null)
        {
            mMainFashionIcon.Clear();
            mMainFashionIcon = null;
        }
        mMainFashionLabel = null;

        if (mViceFashionIcon != null)
        {
            mViceFashionIcon.Clear();
            mViceFashionIcon = null;
        }
        mViceFashionLabel = null;
        if (mSelectMainFashionBtn != null)
        {
            mSelectMainFashionBtn.OnButtonClick = null;
            mSelectMainFashionBtn = null;
        }

        if (mItemOne != null)
        {
            mItemOne.Clear();
            mItemOne = null;
        }

        if (mItemTwo != null)
        {
            mItemTwo.Clear();
            mItemTwo = null;
        }

        if (mMainInvLoc != null)
        {
            mMainInvLoc = null;
        }

        if (mViceInvLoc != null)
        {
            mViceInvLoc = null;
        }

        if (mSpriteYB != null)
        {
            mSpriteYB = null;
        }

        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEFlushMainFashionInfo, FlushMainFashionInfo);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEMoneyChanged, OnAdvancedInfoChanged);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GERichesChanged, OnAdvancedInfoChanged);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEFlushViceFashionInfo, FlushViceFashionInfo);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEClearFashionInfo, ClearFashionInfo);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEFlushFashionMoney, FlushMoney);
    }

    /// <summary>
    /// Calling Stop before Play restarts the success sound from the beginning even if it is still
    /// playing. The panel and tip labels are then cleared and the manager's state is reset.
    /// </summary>
    void ClearFashionInfo(ClientEvent eve)
    {
        if (mSuccessAudio != null)
        {
            mSuccessAudio.Stop();
            mSuccessAudio.Play();
        }
        ClearPanelInfo();
        ClearTipsLabel();
        //清除时装强化的消耗信息
        Singleton<FashionAdvanceManager>.GetInstance().ResetInfo();
    }

    /// <summary>
    /// Ignores a null event and a manager without a vice location. Otherwise it shows the vice
    /// item, hides its tip label and caches the location that OnSelectViceFashionClick tests.
    /// </summary>
    void FlushViceFashionInfo(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        INVENTORY.TInvLocation invLoc = Singleton<FashionAdvanceManager>.GetInstance().ViceInvLoc;
        if (invLoc == null)
        {
            return;
        }
        if (mViceFashionIcon != null)
        {
            mViceFashionIcon.SetInfo(invLoc);
        }
        if (mViceFashionLabel != null)
        {
            mViceFashionLabel.gameObject.SetActive(false);
        }
        mViceInvLoc = invLoc;
        PlayBtnEffect();
    }

    /// <summary>
    /// Each early return leaves the rest of the panel as it was. For example, with a main sheet and
    /// location but no AdvanceFashionSheet, the main icon and name appear, but the tip label stays
    /// visible and mMainInvLoc keeps its earlier value.
    /// </summary>
    void FlushMainFashionInfo(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        ItemSheet mainFashionSheet = Singleton<FashionAdvanceManager>.GetInstance().MainFashionSheet;
        if (mainFashionSheet == null)
        {
            return;
        }
        INVENTORY.TInvLocation invLoc = Singleton<FashionAdvanceManager>.GetInstance().MainInvLoc;
        if (invLoc == null)
        {
            return;
        }

        if (mMainFashionIcon != null)
        {
            mMainFashionIcon.SetInfo(invLoc);
            if (mMainRichLabel != null)
            {
                mMainRichLabel.text = mainFashionSheet.m_Name;
            }
        }

        // The preview comes from the manager's AdvanceFashionSheet; without it, none of the
        // material widgets or prices below are updated.
        ItemSheet AdvanceFashion = Singleton<FashionAdvanceManager>.GetInstance().AdvanceFashionSheet;
        if (AdvanceFashion == null)
        {
            return;
        }
        if (AdvanceFashion != null && mPreLookIcon != null)
        {
            mPreLookIcon.SetSheet(AdvanceFashion, false);
            if (mPreLookRichLabel != null)
            {
                mPreLookRichLabel.text = AdvanceFashion.m_Name;
            }
        }
        if (mMainFashionLabel != null)
        {
            mMainFashionLabel.gameObject.SetActive(false);
        }
        mMainInvLoc = invLoc;
        // The two material widgets show indices 1 and 2; index 0 is checked in CheckCorrectly but
        // has no widget here. A missing sheet 1 stops before sheet 2, the prices and the money
        // event.
        ItemSheet matSheetOne = Singleton<FashionAdvanceManager>.GetInstance().GetMaterialSheet(1);
        if (matSheetOne == null)
        {
            return;
        }

        if (mItemOne != null)
        {
            uint needMatOneCount = Singleton<FashionAdvanceManager>.GetInstance().GetMaterialNumber(1);
            if (needMatOneCount == uint.MaxValue)
            {
                return;
            }
            int matCountOne = Singleton<PlayerInvManager>.GetInstance().GetItemCount(matSheetOne, TItemAssemble.enBag, false);//获得拥有的数量
            // SetSheet receives the owned count from the bag and the needed count from the
            // manager.
            mItemOne.SetSheet(matSheetOne, matCountOne, (int)needMatOneCount, true);
        }

        ItemSheet matSheetTwo = Singleton<FashionAdvanceManager>.GetInstance().GetMaterialSheet(2);
        if (matSheetTwo == null)
        {
            return;
        }

        if (mItemTwo != null)
        {
            uint needMatTwoCount = Singleton<FashionAdvanceManager>.GetInstance().GetMaterialNumber(2);
            if (needMatTwoCount == uint.MaxValue)
            {
                return;
            }
            int matCountTwo = Singleton<PlayerInvManager>.GetInstance().GetItemCount(matSheetTwo, TItemAssemble.enBag, false);//获得拥有的数量
            mItemTwo.SetSheet(matSheetTwo, matCountTwo, (int)needMatTwoCount, true);
        }

        UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return;
        }

        if (mLabPriceXQ != null)
        {
            mLabPriceXQ.text = mainFashionSheet.FashionComsumeLingQi.ToString();
        }
        // FlushMoney, bound to this event in Awake, computes the copper and premium prices, so
        // they are not set here.
        Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEFlushFashionMoney);
        PlayBtnEffect();
    }

    void PlayBtnEffect()
    {
        if (mAdvanceBtn != null)
        {
            if (CheckFashionAdvance())
            {

            }
            else
            {
            }
        }
    }

    /// <summary>
    /// A main fashion counts as selected only if the location in mMainFashionIcon still resolves to
    /// an inventory item; the event argument is not read, so null is accepted. Copper cost is the
    /// UBM cost, plus the legacy UBM cost when checked: with 1000 and 500 it shows 1500 checked,
    /// 1000 unchecked, and 0 with no main fashion. The premium label gets the legacy cost whenever
    /// a main fashion is selected but is visible only while checked.
    /// </summary>
    void FlushMoney(ClientEvent eve)
    {
        bool mainFashionSelect = false;
        if (mMainFashionIcon != null && Singleton<PlayerInvManager>.GetInstance().GetItem(mMainFashionIcon.GetInfo()) != null)
        {
            mainFashionSelect = true;
        }
        bool proFashionSelect = false;
        if (mFashionProChkBox != null && mFashionProChkBox.isChecked)
        {
            proFashionSelect = true;
        }

        if (mLabPriceTQ != null)
        {
            int costMoney = 0;
            if (mainFashionSelect)
            {
                if (proFashionSelect)
                {
                    costMoney = Singleton<FashionAdvanceManager>.GetInstance().GetLegacyUBMCost() + Singleton<FashionAdvanceManager>.GetInstance().GetUBMCost();
                }
                else
                {
                    costMoney = Singleton<FashionAdvanceManager>.GetInstance().GetUBMCost();
                }
            }
            mLabPriceTQ.text = costMoney.ToString();
        }

        if (mLabPriceYB != null)
        {
            int costYB = 0;
            if (mainFashionSelect)
            {
                costYB = Singleton<FashionAdvanceManager>.GetInstance().GetLegacyUBYBCost();
            }
            mLabPriceYB.text = costYB.ToString();
            mLabPriceYB.gameObject.SetActive(proFashionSelect);
        }

        if (mSpriteYB != null)
        {
            mSpriteYB.gameObject.SetActive(proFashionSelect);
        }
    }

    /// <summary>
    /// Resets prices to 0 and empties every item widget and both cached locations; the tip labels
    /// and the manager are left to callers.
    /// </summary>
    void ClearPanelInfo()
    {
        ClearPrice();
        if (mPreLookIcon != null)
        {
            mPreLookIcon.Clear();
        }
        if (mMainFashionIcon != null)
        {
            mMainFashionIcon.Clear();
        }

        if (mViceFashionIcon != null)
        {
            mViceFashionIcon.Clear();
        }

        if (mItemOne != null)
        {
            mItemOne.Clear();
        }

        if (mItemTwo != null)
        {
            mItemTwo.Clear();
        }

        if (mMainInvLoc != null)
        {
            mMainInvLoc = null;
        }

        if (mViceInvLoc != null)
        {
            mViceInvLoc = null;
        }

        if (mAdvanceBtn != null)
        {
        }
    }

    //清除时装
    private void clearFashionItem(Common.FashioAdvanceMode mode)
    {
        if (mode == Common.FashioAdvanceMode.MainFashion)
        {
            if (mMainInvLoc != null)
            {
                mMainInvLoc = null;
            }
            if (mViceInvLoc != null)
            {
                mViceInvLoc = null;
            }
            ClearPrice();
            if (mItemOne != null)
            {
                mItemOne.Clear();
            }

            if (mItemTwo != null)
            {
                mItemTwo.Clear();
            }
            if (mPreLookIcon != null)
            {
                mPreLookIcon.Clear();
            }
            if (mMainFashionIcon != null)
            {
                mMainFashionIcon.Clear();
            }

            if (mViceFashionIcon != null)
            {
                mViceFashionIcon.Clear();
            }
            if (mAdvanceBtn != null)
            {
            }
            Singleton<FashionAdvanceManager>.GetInstance().ResetInfo();
        }
        else
        {
            if (mViceInvLoc != null)
            {
                mViceInvLoc = null;
            }
            if (mViceFashionIcon != null)
            {
                mViceFashionIcon.Clear();
            }
            Singleton<FashionAdvanceManager>.GetInstance().ClearViceFashion();
        }
    }

    /// <summary>
    /// Writes 0 to all three price labels but leaves the premium label and icon visible or hidden
    /// as FlushMoney last set them.
    /// </summary>
    void ClearPrice()
    {
        if (mLabPriceXQ != null)
        {
            mLabPriceXQ.text = "0";
        }
        if (mLabPriceTQ != null)
        {
            mLabPriceTQ.text = "0";
        }
        if (mLabPriceYB != null)
        {
            mLabPriceYB.text = "0";
        }
    }

    /// <summary>
    /// Empties both name labels and shows both slot tip labels, matching the look of two empty
    /// slots.
    /// </summary>
    private void ClearTipsLabel()
    {
        if (mMainRichLabel != null)
        {
            mMainRichLabel.text = string.Empty;
        }
        if (mPreLookRichLabel != null)
        {
            mPreLookRichLabel.text = string.Empty;
        }
        if (mMainFashionLabel != null)
        {
            mMainFashionLabel.gameObject.SetActive(true);
        }
        if (mViceFashionLabel != null)
        {
            mViceFashionLabel.gameObject.SetActive(true);
        }
    }
}
