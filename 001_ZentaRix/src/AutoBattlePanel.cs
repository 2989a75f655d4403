/*
 * Mirrors the auto-battle settings kept in the AutoBattleManager singleton onto the widgets of
 * this panel, and writes the edits back when the panel closes. Awake finds the child toggles, the
 * range label and the three medicine rows, and wires their change handlers. OnEnable subscribes to
 * the medicine-select event and copies the manager's values into the widgets. OnDisable commits
 * the widget values through OnConfirm and then unsubscribes. Paired toggles are kept opposite by
 * their handlers, and the purchase tier toggles behave as a radio group whose lowest usable tier
 * depends on the currency of the current player medicine.
 */
using UnityEngine;
using T3GameClient;
using Common;

/// <summary>
/// 自动使用药物面板
/// 控制自动战斗的行为，如自动战斗允许询问等
/// </summary>
public class AutoBattlePanel : MonoBehaviour
{
    /// <summary>
    /// Three medicine rows built in Awake from the children setting1 to setting3; the row at index
    /// i is bound to the setting type whose value is i + 1.
    /// </summary>
    AutoFightItemUI[] mAutoFightItemUI;

    /// <summary>
    /// The two revive toggles form a pair that the click handlers keep opposite, so one is normally
    /// on and the other off.
    /// </summary>
    UIToggle mRelivePointReliveCheckBox = null;
    UIToggle mNowPointReliveCheckBox = null;

    GameObject mFindTargetGameObj = null;//寻找目标area
    UIToggle mScopeFindTargetCheckBox = null;
    UIToggle mAllFindTargetCheckBox = null;
    UILabel mScopeFindDisText = null;//搜索范围区域的比例
    /// <summary>
    /// Captured once in Awake: Pos1 is the original local position of the whole-map toggle ("map1")
    /// and Pos2 that of the scope toggle ("map2"); FlushFindTargetSetting moves the visible toggles
    /// between these two slots.
    /// </summary>
    Vector3 mFindTargetPos1 = Vector3.zero;//不可显示范围区域的参考位置
    Vector3 mFindTargetPos2 = Vector3.zero;//可显示范围区域的参考位置

    UIToggle mAllowAutoTeamCheckBox = null;
    UIToggle mAllowAutoReliveWhenPetDead = null;
    UIToggle mAutoBuyMedicineCheckBox = null;
    /// <summary>
    /// Tier toggles attached at runtime to notes2/type0 to notes2/type2; slot i stands for
    /// BuyMedicineSelIndex i + 1, and a slot stays null when its child object is missing.
    /// </summary>
    T3GameClient.CustomToggle[] mAutoBuyMedicineTypeCustomToggles;

    UIToggle mAutoUseMagicWeaponSkillCheckBox;

    UIToggle m_AutoEateToggle;

    void Awake()
    {
        {
            //自动使用药物的两组数据
            GameObject go = null;
            // The cast (1 + i) relies on the setting enum having the values 1, 2 and 3 for the
            // three rows, in the same order as setting1, setting2 and setting3.
            mAutoFightItemUI = new AutoFightItemUI[3];
            for (int i = 0; i < mAutoFightItemUI.Length; i++)
            {
                // A missing child gives a null root, and Init then returns at once, leaving that
                // row with no widgets bound.
                go = ObjectCommon.GetChild(gameObject, string.Format("setting{0}", (i + 1).ToString()), false);
                mAutoFightItemUI[i] = new AutoFightItemUI();
                mAutoFightItemUI[i].Init(go, (EmAutoBattleSettingType)(1 + i));
            }

            m_AutoEateToggle = ObjectCommon.GetChildUIToggle(gameObject, "notes1");
            if (m_AutoEateToggle != null)
            {
                // EventDelegate.Set replaces any delegates already on the list instead of adding
                // to them, so each toggle ends up with exactly this one handler.
                EventDelegate.Set(m_AutoEateToggle.onChange, OnAutoEatMedicenClicked);
            }
        }

        {
            //复活设置
            mRelivePointReliveCheckBox = ObjectCommon.GetChildComponent<UIToggle>(gameObject, "fuhuo1");
            if (mRelivePointReliveCheckBox != null)
            {
                // Each revive handler sets the other toggle to the opposite value; turning one on
                // turns its partner off, and turning one off turns its partner on.
                EventDelegate.Set(mRelivePointReliveCheckBox.onChange, OnRelivePointReliveSettingClicked);
            }
            mNowPointReliveCheckBox = ObjectCommon.GetChildComponent<UIToggle>(gameObject, "fuhuo2");
            if (mNowPointReliveCheckBox != null)
            {
                EventDelegate.Set(mNowPointReliveCheckBox.onChange, OnNowPointReliveSettingClicked);
            }
        }
        {
            //搜索目标
            mFindTargetGameObj = ObjectCommon.GetChild(gameObject, "FindTarget", false);
            // "map2" is the scoped search option and "map1" the whole-map option; both are looked
            // up under the FindTarget area, not under the panel root.
            mScopeFindTargetCheckBox = ObjectCommon.GetChildComponent<UIToggle>(mFindTargetGameObj, "map2");
            mAllFindTargetCheckBox = ObjectCommon.GetChildComponent<UIToggle>(mFindTargetGameObj, "map1");
            mScopeFindDisText = ObjectCommon.GetChildUILabel(mFindTargetGameObj, "map2/Label");
            if (mScopeFindTargetCheckBox != null)
            {
                EventDelegate.Set(mScopeFindTargetCheckBox.onChange, OnScopeFindTargetClicked);
            }
            if (mAllFindTargetCheckBox != null)
            {
                EventDelegate.Set(mAllFindTargetCheckBox.onChange, OnAllFindTargetClicked);
            }
            if (mAllFindTargetCheckBox != null)
            {
                // These positions must be read here, before any refresh runs, because
                // FlushFindTargetSetting later overwrites the toggles' local positions.
                mFindTargetPos1 = mAllFindTargetCheckBox.transform.localPosition;
            }
            if (mScopeFindTargetCheckBox != null)
            {
                mFindTargetPos2 = mScopeFindTargetCheckBox.transform.localPosition;
            }
        }
        {
            //自动组队
            mAllowAutoTeamCheckBox = ObjectCommon.GetChildComponent<UIToggle>(gameObject, "notes3");
        }
        {
            //允许宠物死亡自动复活
            mAllowAutoReliveWhenPetDead = ObjectCommon.GetChildComponent<UIToggle>(gameObject, "notes4");
        }
        {
            //自动购买药物
            mAutoBuyMedicineCheckBox = ObjectCommon.GetChildComponent<UIToggle>(gameObject, "notes2");
            if (mAutoBuyMedicineCheckBox != null)
            {
                EventDelegate.Set(mAutoBuyMedicineCheckBox.onChange, OnAutoBuyMedicineClicked);
            }

            GameObject toggleObj = null;
            mAutoBuyMedicineTypeCustomToggles = new T3GameClient.CustomToggle[3];
            for (int i = 0; i < mAutoBuyMedicineTypeCustomToggles.Length; i++)
            {
                // The tier toggles sit under the auto-buy toggle, named type0, type1 and type2.
                toggleObj = ObjectCommon.GetChild(gameObject, "notes2/type" + i.ToString(), false);
                if (toggleObj == null)
                {
                    continue;
                }
                // CustomToggle is added in code rather than taken from the prefab, and every tier
                // click is routed to OnAutoBuyMedicineTypeClicked.
                mAutoBuyMedicineTypeCustomToggles[i] = toggleObj.AddComponent<T3GameClient.CustomToggle>();
                mAutoBuyMedicineTypeCustomToggles[i].SetCallBack(OnAutoBuyMedicineTypeClicked);
            }

        }
        {
            //自动使用法宝技能
            mAutoUseMagicWeaponSkillCheckBox = ObjectCommon.GetChildComponent<UIToggle>(gameObject, "notes5");
        }
    }

    void OnEnable()
    {
        // Subscribing first means a medicine selection made while the panel is open refreshes the
        // rows and the tier range.
        SetEventFlag(true);

        // Each Flush call reads the current value from the manager and overwrites whatever the
        // widget showed.
        FlushAutoFightItemUI();
        FlushAutoUseMedicineUI();
        FlushReliveSetting();
        FlushFindTargetSetting();
        FlushAutoTeamSetting();
        FlushAutoReliveWhenPetDeadSetting();
        FlushAutoBuyMedicineSetting();
        // This must run after FlushAutoBuyMedicineSetting, because it reads the auto-buy toggle's
        // value to decide which tiers are enabled.
        FlushAutoBuyMedicineTypeSetting();
        FlushAutoUseMagicWeaponSkillSetting();
    }


    void OnDisable()
    {
        // Closing the panel is where edits are committed, so OnConfirm runs before the event
        // handler is removed.
        OnConfirm();
        SetEventFlag(false);
    }



    /// <summary>
    /// Records whether FlushMedicineUI is registered, so repeated enable or disable calls never add
    /// or remove it twice.
    /// </summary>
    bool mAddEvent = false;
    void SetEventFlag(bool bAdd)
    {
        if (mAddEvent == bAdd)
        {
            return;
        }
        mAddEvent = bAdd;
        if (mAddEvent)
        {
            T3GameClient.Singleton<ClientEventManager>.GetInstance().
            AddProcessFunction(GameEventID.GEMedicineSelectChanged, FlushMedicineUI);
        }
        else
        {
            T3GameClient.Singleton<ClientEventManager>.GetInstance().
            RemoveProcessFunction(GameEventID.GEMedicineSelectChanged, FlushMedicineUI);
        }
    }

    /// <summary>
    /// After another medicine is picked, the rows reload their medicine logic, and the tier range
    /// is recomputed because the new medicine may be priced in a different currency.
    /// </summary>
    void FlushMedicineUI(ClientEvent eve)
    {
        FlushAutoFightItemUI();
        FlushAutoBuyMedicineTypeSetting();
    }

    void FlushAutoUseMedicineUI()
    {
        if (m_AutoEateToggle != null)
        {
            m_AutoEateToggle.value = T3GameClient.Singleton<AutoBattleManager>.GetInstance().AutoUseMedicineSwitch;
        }
    }
    void FlushAutoFightItemUI()
    {
        if (mAutoFightItemUI != null)
        {
            for (int i = 0; i < mAutoFightItemUI.Length; i++)
            {
                mAutoFightItemUI[i].Reset();
            }
        }
    }

    void FlushReliveSetting()
    {
        if (mNowPointReliveCheckBox != null)
        {
            mNowPointReliveCheckBox.value = T3GameClient.Singleton<AutoBattleManager>.GetInstance().NowPointRevive;
        }
        if (mRelivePointReliveCheckBox != null)
        {
            mRelivePointReliveCheckBox.value = T3GameClient.Singleton<AutoBattleManager>.GetInstance().RevivePointRevive;
        }
    }

    void FlushFindTargetSetting()
    {

        // When auto battle is not allowed, the whole search area is hidden and both search toggles
        // keep whatever value they already had.
        if (!T3GameClient.Singleton<AutoBattleManager>.GetInstance().IfCanAutoBattle())
        {
            if (mFindTargetGameObj != null)
            {
                mFindTargetGameObj.SetActive(false);
            }
            return;
        }
        mFindTargetGameObj.SetActive(true);

        // canScopeFindTarget stays true only when the scope toggle is missing or hidden; the
        // whole-map toggle then takes the first slot. For example, if scope is visible, scope sits
        // at Pos1 and whole-map at Pos2; if scope is hidden, whole-map moves up to Pos1.
        bool canScopeFindTarget = true;
        bool visiable = false;

        if (mScopeFindTargetCheckBox != null)
        {
            visiable = T3GameClient.Singleton<AutoBattleManager>.GetInstance().AllowScopeFindTarget;
            mScopeFindTargetCheckBox.gameObject.SetActive(visiable);
            if (visiable)
            {
                canScopeFindTarget = false;
                mScopeFindTargetCheckBox.transform.localPosition = mFindTargetPos1;
                // The check state comes from AutoBattleMode, not from the ScopeFindTarget flag
                // that OnConfirm writes.
                mScopeFindTargetCheckBox.value = T3GameClient.Singleton<AutoBattleManager>.GetInstance().AutoBattleMode == BattleType.ScopeBattle;
                if (mScopeFindDisText != null)
                {
                    // The label shows the search radius from GetAutoBattleR followed by the
                    // localized "Meter" string.
                    string str = string.Format("{0}{1}", T3GameClient.Singleton<AutoBattleManager>.GetInstance().GetAutoBattleR().ToString(),
                                              GalsaTix.StringManagerParser.instance().GetStaticStringVal("Meter"));
                    mScopeFindDisText.text = str;
                }
            }
            else
            {
                // A hidden option is forced off, so OnConfirm cannot choose that battle mode from
                // a stale check.
                mScopeFindTargetCheckBox.value = false;
            }
        }


        if (mAllFindTargetCheckBox != null)
        {
            visiable = T3GameClient.Singleton<AutoBattleManager>.GetInstance().AllowAllFindTarget;
            mAllFindTargetCheckBox.gameObject.SetActive(visiable);
            if (visiable)
            {
                mAllFindTargetCheckBox.transform.localPosition = canScopeFindTarget ? mFindTargetPos1 : mFindTargetPos2;
                mAllFindTargetCheckBox.value = T3GameClient.Singleton<AutoBattleManager>.GetInstance().AutoBattleMode == BattleType.EntireMapBattle;
            }
            else
            {
                mAllFindTargetCheckBox.value = false;
            }
        }

    }

    void FlushAutoTeamSetting()
    {
        if (mAllowAutoTeamCheckBox != null)
        {
            mAllowAutoTeamCheckBox.value = T3GameClient.Singleton<AutoBattleManager>.GetInstance().AllowAutoAddTeam;
        }
    }

    void FlushAutoReliveWhenPetDeadSetting()
    {
        if (mAllowAutoReliveWhenPetDead != null)
        {
            mAllowAutoReliveWhenPetDead.value = T3GameClient.Singleton<AutoBattleManager>.GetInstance().AutoReliveWhenPetDead;
        }
    }

    void FlushAutoBuyMedicineSetting()
    {
        if (mAutoBuyMedicineCheckBox != null)
        {
            mAutoBuyMedicineCheckBox.value = T3GameClient.Singleton<AutoBattleManager>.GetInstance().AutoBuyMedicine;
        }
    }

    void OnAutoBuyMedicineClicked()
    {
        if (mAutoBuyMedicineCheckBox == null)
        {
            return;
        }
        FlushAutoBuyMedicineTypeSetting();
    }

    /// <summary>
    /// Works out the lowest tier the current player medicine can be bought at, raises the manager's
    /// index to it if needed, checks the toggle that matches the index, and disables tiers below
    /// the minimum, or every tier when auto-buy is off. Any early return leaves the toggles as they
    /// were.
    /// </summary>
    void FlushAutoBuyMedicineTypeSetting()
    {
        if (mAutoBuyMedicineCheckBox == null || mAutoBuyMedicineTypeCustomToggles == null)
        {
            return;
        }
        BattleModule.MedicineLogic medicineLogic = T3GameClient.Singleton<BattleModule.MedicineManager>.GetInstance().GetCurMedicineLogic(BattleModule.EmMedicineType.PlayerMedicine);
        if (medicineLogic == null)
        {
            return;
        }
        BattleModule.Medicine_Info itemInfo = medicineLogic.m_MedicineCfgInfo;
        if (itemInfo == null)
        {
            return;
        }
        int priceType = 0;
        int price = 0;
        // Fills in the currency and price of the medicine's first money entry; only the currency
        // is used to choose the tier range.
        itemInfo.GetFirstMoneyInfo(ref priceType, ref price);
        //能购买的类型范围只能从第几个开始
        int min = 1;

        // For example, a medicine priced in PRICE_YUANBAO gives min 3, so only type2 (index 3) can
        // be chosen and a stored index of 1 or 2 is raised to 3. An unknown currency keeps min at
        // 1.
        switch ((PriceType)priceType)
        {
            case PriceType.PRICE_BINDYUAN:
                min = 2;//中
                break;
            case PriceType.PRICE_YUANBAO:
                min = 3;//高
                break;
            case PriceType.PRICE_JINGBI:
                min = 1;    //低
                break;
            default:
                break;
        }
        // The manager is written here directly, without waiting for OnConfirm. The index is only
        // ever raised, never lowered.
        if (T3GameClient.Singleton<AutoBattleManager>.GetInstance().BuyMedicineSelIndex < min)
        {
            T3GameClient.Singleton<AutoBattleManager>.GetInstance().BuyMedicineSelIndex = min;
        }
        T3GameClient.CustomToggle customToggle = null;
        bool buyEnable = mAutoBuyMedicineCheckBox.value;
        for (int i = 0; i < mAutoBuyMedicineTypeCustomToggles.Length; i++)
        {
            customToggle = mAutoBuyMedicineTypeCustomToggles[i];
            if (customToggle == null)
            {
                continue;
            }

			// Slot i is checked only when the index equals i + 1, so an index above 3 leaves every
			// slot unchecked.
			customToggle.value = T3GameClient.Singleton<AutoBattleManager>.GetInstance().BuyMedicineSelIndex == (i + 1) ? true : false;
            
            
			// For example, with min 2 and auto-buy on, type0 is disabled and type1 and type2 are
			// enabled; with auto-buy off, all three are disabled.
			if (min > i + 1 || !buyEnable)
            {
                customToggle.enabled = false;
            }
            else
            {
                customToggle.enabled = true;
            }
        }

    }
    /// <summary>
    /// Acts as a radio group: the clicked toggle ends up checked and the others cleared. The
    /// manager is only updated later, when OnConfirm calls GetBuyMedicineTypeSelIndex.
    /// </summary>
    void OnAutoBuyMedicineTypeClicked(T3GameClient.CustomToggle toggle)
    {
        if (mAutoBuyMedicineTypeCustomToggles == null)
        {
            return;
        }
        T3GameClient.CustomToggle customToggle = null;
        for (int i = 0; i < mAutoBuyMedicineTypeCustomToggles.Length; i++)
        {
            customToggle = mAutoBuyMedicineTypeCustomToggles[i];
            if (customToggle == null)
            {
                continue;
            }
            customToggle.value = (customToggle == toggle);
        }
    }

    /// <summary>
    /// Copies the first checked tier back into BuyMedicineSelIndex as i + 1. It leaves the stored
    /// index unchanged when auto-buy is off or no tier is checked.
    /// </summary>
    void GetBuyMedicineTypeSelIndex()
    {
        if (mAutoBuyMedicineCheckBox == null || !mAutoBuyMedicineCheckBox.value || mAutoBuyMedicineTypeCustomToggles == null)
        {
            return;
        }
        T3GameClient.CustomToggle customToggle = null;
        for (int i = 0; i < mAutoBuyMedicineTypeCustomToggles.Length; i++)
        {
            customToggle = mAutoBuyMedicineTypeCustomToggles[i];
            if (customToggle == null || !customToggle.value)
            {
                continue;
            }
            T3GameClient.Singleton<AutoBattleManager>.GetInstance().BuyMedicineSelIndex = i + 1;
            break;
        }
    }

    void FlushAutoUseMagicWeaponSkillSetting()
    {
        if (mAutoUseMagicWeaponSkillCheckBox != null)
        {
            mAutoUseMagicWeaponSkillCheckBox.value = T3GameClient.Singleton<AutoBattleManager>.GetInstance().AutoUseMagicWeaponSkill;
        }
    }

    /// <summary>
    /// Releases each row's item component and drops the widget references held by the panel.
    /// </summary>
    void OnDestroy()
    {
        if (mAutoFightItemUI != null)
        {
            for (int i = 0; i < mAutoFightItemUI.Length; i++)
            {
                if (mAutoFightItemUI[i] != null)
                {
                    mAutoFightItemUI[i].OnRemove();
                }
            }
            // Sets every row slot in the array to null; the array itself is kept.
            System.Array.Clear(mAutoFightItemUI, 0, mAutoFightItemUI.Length);
        }

        mRelivePointReliveCheckBox = null;
        mNowPointReliveCheckBox = null;

        mFindTargetGameObj = null;
        mScopeFindTargetCheckBox = null;
        mAllFindTargetCheckBox = null;
        mScopeFindDisText = null;
        mFindTargetPos1 = Vector3.zero;
        mFindTargetPos2 = Vector3.zero;

        mAllowAutoTeamCheckBox = null;
        mAllowAutoReliveWhenPetDead = null;
        mAutoBuyMedicineCheckBox = null;
        mAutoUseMagicWeaponSkillCheckBox = null;
        m_AutoEateToggle = null;

    }

    /// <summary>
    /// 点击确认
    /// </summary>
    void OnConfirm()
    {
        // Each flag is copied from its widget, then the battle mode and purchase tier are derived,
        // and SaveSetting runs last so it sees all the changes.
        if (m_AutoEateToggle != null)
        {
            T3GameClient.Singleton<AutoBattleManager>.GetInstance().AutoUseMedicineSwitch = m_AutoEateToggle.value;
        }

        if (mAutoFightItemUI != null)
        {
            for (int i = 0; i < mAutoFightItemUI.Length; i++)
            {
                mAutoFightItemUI[i].SaveSetting();
            }
        }

        if (mRelivePointReliveCheckBox != null)
        {
            T3GameClient.Singleton<AutoBattleManager>.GetInstance().RevivePointRevive = mRelivePointReliveCheckBox.value;
        }
        if (mNowPointReliveCheckBox != null)
        {
            T3GameClient.Singleton<AutoBattleManager>.GetInstance().NowPointRevive = mNowPointReliveCheckBox.value;
        }
        if (mScopeFindTargetCheckBox != null)
        {
            T3GameClient.Singleton<AutoBattleManager>.GetInstance().ScopeFindTarget = mScopeFindTargetCheckBox.value;
        }
        if (mAllFindTargetCheckBox != null)
        {
            T3GameClient.Singleton<AutoBattleManager>.GetInstance().AllFindTarget = mAllFindTargetCheckBox.value;
        }


        if (mAllowAutoTeamCheckBox != null)
        {
            T3GameClient.Singleton<AutoBattleManager>.GetInstance().AllowAutoAddTeam = mAllowAutoTeamCheckBox.value;
        }
        if (mAllowAutoReliveWhenPetDead != null)
        {
            T3GameClient.Singleton<AutoBattleManager>.GetInstance().AutoReliveWhenPetDead = mAllowAutoReliveWhenPetDead.value;
        }
        if (mAutoBuyMedicineCheckBox != null)
        {
            T3GameClient.Singleton<AutoBattleManager>.GetInstance().AutoBuyMedicine = mAutoBuyMedicineCheckBox.value;
        }
        if (mAutoUseMagicWeaponSkillCheckBox != null)
        {
            T3GameClient.Singleton<AutoBattleManager>.GetInstance().AutoUseMagicWeaponSkill = mAutoUseMagicWeaponSkillCheckBox.value;
        }

        // Scope search takes priority if both toggles are checked; if neither is checked, the
        // battle mode is left as it was.
        if (mScopeFindTargetCheckBox.value)
        {
            T3GameClient.Singleton<AutoBattleManager>.GetInstance().SetBattleSetting(BattleType.ScopeBattle);
        }
        else if (mAllFindTargetCheckBox.value)
        {
            T3GameClient.Singleton<AutoBattleManager>.GetInstance().SetBattleSetting(BattleType.EntireMapBattle);
        }

        // This must run before SaveSetting so that the chosen purchase tier is included.
        GetBuyMedicineTypeSelIndex();

        T3GameClient.Singleton<AutoBattleManager>.GetInstance().SaveSetting();
    }

    void OnNowPointReliveSettingClicked()
    {
        if (mRelivePointReliveCheckBox == null || mNowPointReliveCheckBox == null)
        {
            return;
        }
        mRelivePointReliveCheckBox.value = !mNowPointReliveCheckBox.value;
    }
    void OnRelivePointReliveSettingClicked()
    {
        if (mRelivePointReliveCheckBox == null || mNowPointReliveCheckBox == null)
        {
            return;
        }
        mNowPointReliveCheckBox.value = !mRelivePointReliveCheckBox.value;
    }

    void OnScopeFindTargetClicked()
    {
        if (mScopeFindTargetCheckBox == null || mAllFindTargetCheckBox == null)
        {
            return;
        }
        // The search toggles follow the same pairing rule as the revive toggles: each handler sets
        // its partner to the opposite value.
        mAllFindTargetCheckBox.value = !mScopeFindTargetCheckBox.value;
    }
    void OnAllFindTargetClicked()
    {
        if (mScopeFindTargetCheckBox == null || mAllFindTargetCheckBox == null)
        {
            return;
        }
        mScopeFindTargetCheckBox.value = !mAllFindTargetCheckBox.value;
    }

    void OnAutoEatMedicenClicked()
    {
        if (m_AutoEateToggle == null || mAutoFightItemUI == null) return;
    }
}
