/*
 * Drives one HUD shortcut button, which Reset, ResetSkillSlot or ResetMedicine binds to an item
 * shortcut, a skill slot or a medicine. Each of the three sets m_Type, and m_Type routes both
 * clicks (OnSpring) and the per-frame cooldown display (Update). Awake finds child widgets by
 * name. The bound logic objects call back through startCD, OnCostValidate and numChanged to show
 * the grey cooldown overlay, grey the icon or refresh counts. Update then fills the overlay and
 * plays the ready and cooldown-over effects. When run-spring is on, holding the button fires the
 * action every frame.
 */
using BattleModule;
using System;
using Common;
using T3GameClient;
using ZenraLix;
using BellaZo;
using UnityEngine;
using EmSpecialBattleStatus = BattleModule.TSpecialBattleStatus;


public class ShorttcutButton : MonoBehaviour
{
    public enum ShortCutType
    {
        None = 0,
        UseItem = 1, 
        UseSkill = 2,
        UseMedicine = 3,
    }

    /// <summary>
    /// Seconds of cooldown remaining at which the "ready" effect starts, so it plays just before
    /// the skill is usable.
    /// </summary>
    private const float c_pre_prompt_ready_time = 0.4f;
    /// <summary>
    /// Window in seconds after tapping with zero medicine during which a rise in the count uses the
    /// medicine automatically.
    /// </summary>
    private const float C_AUTO_USE_MEDICINE_TIME = 0.5f;

    private ShortCutType m_Type;
    private Shortcut mShortcut;
    private SingleSkillLogic m_SingleSkillLogic;
    /// <summary>
    /// Previous-frame cooldown percent and remaining time; SkillCDUpdate compares against them to
    /// act once, on the frame a threshold is crossed.
    /// </summary>
    private float m_fLastPercent;
    private float m_fLastLeftTime;

    private MedicineLogic m_MedicineLogic;

    private UIButton mClickButton;
    private UISlicedSprite mGraySprite;
    private GameObject mEffect;
    private UIIconBaseEx mIcon;
    private UILabel m_LeftTimeLabel;
    private UILabel m_MedicianNumLabel;
    private UILabel m_PriceValueLabel;
    protected bool mRunSpring;
    protected bool mPressed;
    private GameObject LockGameObj;
    private UILabel mLockLabel;
    protected UIDynamicEffect mReadyParticleSystem;
    protected ParticleSystem mCDOverParticleSystem;
    protected ExUIRichLabel mPriceRichLabel;
    protected bool mAutoUseMedicine;
    protected float mAutoUseMedicineTimeOut;

    /// <summary>
    /// Drops the held state so a release missed while disabled does not keep repeating the action
    /// after re-enabling.
    /// </summary>
    void OnDisable()
    {
        mPressed = false;
    }

    /// <summary>
    /// OnShortcutChanged ignores inactive objects, so the icon is refreshed here once the button
    /// becomes active again.
    /// </summary>
    private void OnEnable()
    {
        OnShortcutChanged();
    }

    void Awake()
    {
        mIcon = new UIIconBaseEx();
        mEffect = ObjectCommon.GetChild(this.gameObject, "effect0");
        UISlicedSprite icon = ObjectCommon.GetChildUISlicedSprite(this.gameObject, "ss3");
        mIcon.SetSprite(icon);

        mClickButton = ObjectCommon.GetChildComponent<UIButton>(this.gameObject, "b1");
        if (mClickButton != null)
        {
            EventDelegate.Set(mClickButton.onClick, OnSpring);
            UIEventListener Listener = UIEventListener.Get(mClickButton.gameObject);
            Listener.onPress = OnPress;
        }

        GameObject let = ObjectCommon.GetChild(this.gameObject, "ss4");
        if (let != null)
        {
            mGraySprite = let.GetComponent<UISlicedSprite>();
            // The overlay starts with no fill; Update sets fillAmount only while a cooldown is
            // running.
            mGraySprite.fillAmount = 0.0f;

        }

        m_MedicianNumLabel = ObjectCommon.GetChildUILabel(this.gameObject, "num");

        m_LeftTimeLabel = ObjectCommon.GetChildUILabel(this.gameObject, "CD");
        if (m_LeftTimeLabel != null)
        {
            m_LeftTimeLabel.text = string.Empty;
        }

        LockGameObj = ObjectCommon.GetChild(this.gameObject, "lock");

        if (LockGameObj != null)
        {
            mLockLabel = ObjectCommon.GetChildComponent<UILabel>(LockGameObj, "label");
        }

        mReadyParticleSystem = ObjectCommon.GetChildComponent<UIDynamicEffect>(this.gameObject, "effect");

        mCDOverParticleSystem = ObjectCommon.GetChildComponent<ParticleSystem>(this.gameObject, "ss3/u_xinshouzy_round");

        mPriceRichLabel = ObjectCommon.GetChildComponent<ExUIRichLabel>(this.gameObject, "price");

        SetLockShowFlag(false);

        SetGraySpriteShowFlag(false);

        SetReadyParicleSystemShowFlag(false);

        SetCDOverParticleSystemShowFlag(false);
    }

    /// <summary>
    /// Shows or hides the lock. When shown for a skill, alpha is reset to 1 in case an earlier
    /// OpenLock fade left it transparent. The label shows the required level, or stays blank during
    /// the first-dungeon teaching flag.
    /// </summary>
    private void SetLockShowFlag(bool bShow)
    {       
        if (LockGameObj == null)
        {
            return;
        }

        LockGameObj.SetActive(bShow);

        // 显示锁等级

        if (bShow && mLockLabel != null && m_SingleSkillLogic != null)
        {      
            UIWidget tw = LockGameObj.GetComponent<UIWidget>();

            if (tw == null)
            {
                return;
            }

            tw.alpha = 1.0f;

            SkillCfgData skillCfgData = m_SingleSkillLogic.GetSkillCfgData();

            if (skillCfgData == null)
            {
                return;
            }

            if (SkillManager.GetInstance().FirstFBTeachFlag)
            {
                mLockLabel.text = string.Empty;

                return;
            }

            string skillNeedLevel = GalsaTix.StringManagerParser.instance().GetStaticStringVal("SkillLevelOpen");

            mLockLabel.text = string.Format(skillNeedLevel, skillCfgData.m_nNeedLevel);

            mLockLabel.gameObject.SetActive(bShow);
        }
    }

    /// <summary>
    /// Hides the level label and fades the lock out with its TweenAlpha. On finish it clears
    /// JustLearnFlag, so the next FlushSkillIconShow hides the lock instead of replaying the fade.
    /// </summary>
    private void OpenLock()
    {        
        if (LockGameObj == null || m_SingleSkillLogic == null)
        {
            return;
        }

        TweenAlpha tw = LockGameObj.GetComponent<TweenAlpha>();

        if (tw == null)
        {
            return;
        }

        if (mLockLabel != null)
        {
            mLockLabel.gameObject.SetActive(false);
        }

        tw.enabled = true;

        tw.PlayForward();

        EventDelegate.Set(tw.onFinished, TweenAlphaPlayOver);
    }

    private void TweenAlphaPlayOver()
    {
        if (m_SingleSkillLogic != null)
        {
            m_SingleSkillLogic.JustLearnFlag = false;
        }
    }

    /// <summary>
    /// Showing always restarts the effect, even when it is already active, so each crossing of the
    /// ready threshold plays it again.
    /// </summary>
    private void SetReadyParicleSystemShowFlag(bool bShow)
    {
        if (mReadyParticleSystem == null)
        {
            return;
        }

        if (mReadyParticleSystem.gameObject.activeSelf != bShow)
        {
            mReadyParticleSystem.gameObject.SetActive(bShow);
        }

        // 如果是显示，需要重新播放
        if (bShow)
        {
            mReadyParticleSystem.OnPlay(-1);
        }
    }

    void OnPress(GameObject gameObj, bool isPressed)
    {
        mPressed = isPressed;
    }

    private void SetCDOverParticleSystemShowFlag(bool bShow)
    {
        if (mCDOverParticleSystem == null)
        {
            return;
        }

        if (mCDOverParticleSystem.gameObject.activeSelf != bShow)
        {
            mCDOverParticleSystem.gameObject.SetActive(bShow);
        }

        // 如果是显示，需要重新播放
        if (bShow)
        {
            mCDOverParticleSystem.Play();
        }
    }

    /// <summary>
    /// Does nothing when the overlay already has the requested state, so repeated StartCD calls are
    /// harmless.
    /// </summary>
    private void SetGraySpriteShowFlag(bool bShow)
    {
        if (mGraySprite == null || mGraySprite.gameObject.activeSelf == bShow)
        {
            return;
        }

        mGraySprite.gameObject.SetActive(bShow);
    }

    private void ReadyParticleSystemShowUpdate()
    {
    }

    public void ClearItem()
    {
        if (mIcon == null)
        {
            return;
        }

        mIcon.Clear();
    }

    /// <summary>
    /// With run-spring on, the click handler is removed and Update fires OnSpring every frame while
    /// pressed, so one tap does not act twice. Turning it off restores the click handler;
    /// EventDelegate.Set replaces the handler rather than adding another.
    /// </summary>
    public void SetRunSpring(bool runSpring)
    {
        mRunSpring = runSpring;

        if (mClickButton == null)
        {
            return;
        }

        if (!runSpring)
        {
            EventDelegate.Set(mClickButton.onClick, OnSpring);
        }
        else
        {
            mClickButton.onClick.Clear();
        }
    }

    /// <summary>
    /// Parameter 0 of the low HP/MP event decides whether the hint effect is shown.
    /// </summary>
    private void PromptUseItemEffect(ClientEvent eve)
    {
        if (mEffect == null)
        {
            return;
        }

        Boolean visible = false;
        eve.GetParameterBool(ref visible, 0);
        mEffect.SetActive(visible);
    }

    private void OnCountChanged(ClientEvent eve)
    {
    }

    private void AddMedicineEvent()
    {
        if (m_MedicineLogic == null)
        {
            return;
        }

        // Removing before adding keeps the handler registered once when ResetMedicine runs more
        // than once.
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEUserHpOrMpTooLow, PromptUseItemEffect);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUserHpOrMpTooLow, PromptUseItemEffect);
    }

    public void FlushMedicineIconShow()
    {
        if (m_MedicineLogic == null)
        {
            return;
        }

        ItemSheet sheet = m_MedicineLogic.GetItemSheet();
        if (sheet != null)
        {
            if (mIcon != null)
            {
                mIcon.SetIcon(sheet.m_Atlas, sheet.m_Icon, DefaultIconType.DIT_Item);
            }
        }

        FlushMedicineNum();
    }

    /// <summary>
    /// Sets the icon from the bound shortcut. For eST_NBType shortcuts the icon is cleared again
    /// and the cooldown callback is detached.
    /// </summary>
    public void OnShortcutChanged()
    {
        if (this.gameObject == null || !this.gameObject.activeInHierarchy)
        {
            return;
        }

        if (mShortcut != null)
        {
            if (mIcon != null)
            {
                mIcon.Clear();
                mIcon.SetGrey(false);
                mIcon.SetIcon(mShortcut.Atlas, mShortcut.Icon, DefaultIconType.DIT_Item);
            }

            switch (mShortcut.ShortcutType)
            {
                case BellaZo.EntitySheet.ESheetType.eST_Sitem:
                    break;
                case BellaZo.EntitySheet.ESheetType.eST_NBType:

                    if (mIcon != null)
                    {
                        mIcon.Clear();
                    }
                    if (mShortcut != null)
                    {
                        mShortcut.OnCDTimeChanged = null;
                    }
                    break;
                default:
                    break;
            }
        }
        else
        {
            if (mIcon != null)
            {
                mIcon.Clear();
            }

            if (mShortcut != null)
            {
                mShortcut.OnCDTimeChanged = null;
            }
        }
    }

    void OnUseItem()
    {
        if (mShortcut != null && mShortcut.ShortcutType == BellaZo.EntitySheet.ESheetType.eST_Sitem)
        {
            SetGraySpriteShowFlag(true);
            return;
        }
    }

    /// <summary>
    /// A null shortcut is stored but leaves m_Type and the callbacks as they were. Otherwise the
    /// button switches to item mode and hooks the shortcut's change, cost and use callbacks to this
    /// instance.
    /// </summary>
    public void Reset(Shortcut shortcut)
    {
        mShortcut = shortcut;
        if (mShortcut == null)
        {
            return;
        }

        m_Type = ShortCutType.UseItem;

        if (mEffect != null)
        {
            mEffect.SetActive(false);
        }

        mShortcut.OnShortcutChanged = OnShortcutChanged;
        mShortcut.OnCostValidate = OnCostValidate;
        mShortcut.OnUseItem = OnUseItem;
    }

    /// <summary>
    /// With no skill in the slot, a MagicWeapon button is hidden completely, while other slots just
    /// show an empty, unlocked icon. With a skill, the cooldown-start and cost callbacks are
    /// hooked, and the cooldown-over effect is shown only when the skill is ready.
    /// </summary>
    public void ResetSkillSlot(EmSkillSlot slot)
    {        
        m_SingleSkillLogic = SkillManager.GetInstance().GetSingleSkillLogic((int)slot);

        if (m_SingleSkillLogic == null)
        {
            if (slot == EmSkillSlot.MagicWeapon)
            {
                this.gameObject.SetActive(false);
            }
            else if (mIcon != null)
            {
                mIcon.Clear();
                SetLockShowFlag(false);
            }

            return;
        }

        this.gameObject.SetActive(true);

        m_Type = ShortCutType.UseSkill;
        
        m_SingleSkillLogic.startCD = new SingleSkillLogic.StartCDCallBack(StartCD);

        m_SingleSkillLogic.OnCostValidate = new SingleSkillLogic.CostValidate(OnCostValidate);

        if (!m_SingleSkillLogic.IsCD())
        {
            SetCDOverParticleSystemShowFlag(true);
        }
        else
        {
            SetCDOverParticleSystemShowFlag(false);
        }

    }

    public void ResetMedicine(EmMedicineType medicineType)
    {
        m_MedicineLogic = MedicineManager.GetInstance().GetCurMedicineLogic(medicineType);

        if (m_MedicineLogic == null)
        {
            this.gameObject.SetActive(false);
            return;
        }

        this.gameObject.SetActive(true);

        m_Type = ShortCutType.UseMedicine;

        m_MedicineLogic.startCD = new MedicineLogic.StartCDCallBack(MedicineStartCD);

        // Unsubscribing first keeps FlushMedicineNum subscribed once across repeated resets.
        m_MedicineLogic.numChanged -= FlushMedicineNum;
        m_MedicineLogic.numChanged += FlushMedicineNum;
        // A medicine that is still cooling down when bound shows the grey overlay at once, so
        // MedicineCDUpdate picks the cooldown up.
        if (!m_MedicineLogic.IsReady())
        {
            MedicineStartCD();
        }

        if (m_MedicineLogic.IsReady())
        {
            SetCDOverParticleSystemShowFlag(true);
        }
        else
        {
            SetCDOverParticleSystemShowFlag(false);
        }

        AddMedicineEvent();
    }

    private void MedicineStartCD()
    {
        if (m_MedicineLogic == null)
        {
            return;
        }

        StartCD();
    }

    /// <summary>
    /// Updates the count label. At zero it greys the icon and shows the price. It also performs a
    /// pending auto-use: for example, a tap at t=10.0 with zero stock sets the timeout to 10.5, so
    /// a count of 1 arriving at 10.3 uses the medicine, while one arriving at 10.7 only clears the
    /// flag.
    /// </summary>
    private void FlushMedicineNum()
    {
        if (m_MedicineLogic == null)
        {
            return;
        }

        Int32 medicineNum = m_MedicineLogic.GetMedicineCnt();

        SetMedicianNum(medicineNum);

        bool enough = medicineNum > 0;

        if (mIcon != null)
        {
            mIcon.SetGrey(!enough);
        }

        if (mPriceRichLabel != null)
        {
            mPriceRichLabel.text = enough ? string.Empty : m_MedicineLogic.GetPriceDescription();
        }

        if (!mAutoUseMedicine || medicineNum == 0)
        {
            return;
        }

        if (Time.time > mAutoUseMedicineTimeOut)
        {
            mAutoUseMedicine = false;

            return;
        }

        OnUseMedicine();

        mAutoUseMedicine = false;
    }

    /// <summary>
    /// Called back by the skill or medicine logic when a cooldown begins; the overlay then stays up
    /// until the per-frame update sees the cooldown end.
    /// </summary>
    private void StartCD()
    {
        SetGraySpriteShowFlag(true);

        SetCDOverParticleSystemShowFlag(false);
    }

    /// <summary>
    /// An unmastered skill shows the lock. A just-learned skill shows the lock and then fades it
    /// out. A mastered skill shows no lock.
    /// </summary>
    public void FlushSkillIconShow()
    {
        if (m_SingleSkillLogic == null)
        {
            return;
        }

        SkillUIInfoData skillUIInfoData = m_SingleSkillLogic.GetSkillUIInfoData();

        if (skillUIInfoData != null)
        {
            if (mIcon != null)
            {
                mIcon.SetIcon(skillUIInfoData.m_sAtlas, skillUIInfoData.m_sIcon, DefaultIconType.DIT_Item);
            }
        }

        if (!m_SingleSkillLogic.MasterFlag)
        {
            SetLockShowFlag(true);
        }
        else
        {
            if (m_SingleSkillLogic.JustLearnFlag)
            {
                SetLockShowFlag(true);

                OpenLock();
            }
            else
            {
                SetLockShowFlag(false);
            }
        }
    }

    /// <summary>
    /// The flag goes straight to SetGrey, so true greys the icon.
    /// </summary>
    private void OnCostValidate(bool validate)
    {
        if (mIcon == null)
        {
            return;
        }

        mIcon.SetGrey(validate);
    }

    /// <summary>
    /// ShortCutType.None matches no case, so an unbound button does nothing.
    /// </summary>
    public void OnSpring()
    {
        switch (m_Type)
        {
            case ShortCutType.UseItem:
                 OnSpringItem();
                break;

            case ShortCutType.UseSkill:
                OnSpringSkill();
                break;
            case ShortCutType.UseMedicine:
                OnUseMedicine();
                break;

        }
    }

    private void OnSpringItem()
    {
        if (mShortcut == null)
        {
            return;
        }

        int tmpisheet = DBRoot.GetInstance().GetValue32(mShortcut.mSheetID);
        ItemSheet tsheet = SheetManager.GetInstance().GetSheetByID((UInt32)tmpisheet) as ItemSheet;
        if (mShortcut.ShortcutType == BellaZo.EntitySheet.ESheetType.eST_Sitem && mShortcut.ItemCDTime > 0
            && tsheet!=null && tsheet.m_ItemType != Common.TItemType.WorldBuff)
        {
            return;
        }
    }

    private void SetMedicianNum(int count)
    {
        if (m_MedicianNumLabel == null)
        {
            return;
        }

        m_MedicianNumLabel.text = count.ToString();

        if(m_MedicianNumLabel != null)
            NGUITools.SetActive(m_MedicianNumLabel.gameObject,true);
    }

    /// <summary>
    /// Stops if the player cannot attack in the current mount state, or if the skill is still
    /// locked. The two NeedPrompt flags are set only around this click's use, so no-target and
    /// special-status prompts appear for player-triggered casts only. Slot5 is the normal attack,
    /// which may turn into talking to an NPC.
    /// </summary>
    private void OnSpringSkill()
    {
        if (m_SingleSkillLogic == null)
        {
            return;
        }

        UserEntity PlayerEntity = EntityManager.GetInstance().GetUserEntity();

        bool result = AIController.GetInstance().IfCanAttackCheckMountCase(PlayerEntity, true);

        if (!result)
        {
            return;
        }

        if (!m_SingleSkillLogic.MasterFlag)
        {
            MessageCodeMgr.GetInstance().ShowMessage("SKILL_IS_LOCK");

            return;
        }

        SkillManager.GetInstance().NeedPromptNoTarget = true;

        SkillManager.GetInstance().NeedPromptSpecialBattleStatus = true;

        if (m_SingleSkillLogic.GetSlot() == (int)EmSkillSlot.Slot5)
        {
            DoNormalAttack();
        }
        else
        {
            RealUseSkill(m_SingleSkillLogic.GetSlot());
        }

        SkillManager.GetInstance().NeedPromptNoTarget = false;

        SkillManager.GetInstance().NeedPromptSpecialBattleStatus = false;

        ///点击清除AI歼灭数据
        UserAIManager.GetInstance().Clear();
    }

    /// <summary>
    /// When an NPC conversation starts, no attack is made.
    /// </summary>
    private void DoNormalAttack()
    {
        if (TryToTalkNpc())
        {
            return;
        }

        RealUseSkill((int)EmSkillSlot.Slot5);
    }

    /// <summary>
    /// While the player is in the cannot-PK status, no skill is used. A confirmation window offers
    /// to send a request that cancels that status.
    /// </summary>
    private void RealUseSkill(int skillSlot)
    {

        UserEntity user = EntityManager.GetInstance().GetUserEntity();

        if (user != null && user.IsCannotPK())
        {
            AffrimManager.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("CancelCannotPKStatus"), CancelCannotPKStatus);
            
            return;
        }

        SkillManager.GetInstance().UseSkill(skillSlot);
    }
    

    private void CancelCannotPKStatus()
    {
        LorvoNor.MsgBattle.SendCancelSpecialBattleStatusRequest((int)EmSpecialBattleStatus.CannotPK);
    }

    /// <summary>
    /// Talks only outside combat mode and when the nearest friendly entity is a talkable NPC. If an
    /// attackable enemy is within 25 units, talking also needs the NPC to be at least as close as
    /// the enemy and the enemy's squared distance to be at least CannotAutoTalkNpcDis. Clearing
    /// mPressed stops a held button from attacking on the next frame.
    /// </summary>
    private bool TryToTalkNpc()
    {
        UserEntity PlayerEntity = EntityManager.GetInstance().GetUserEntity();
        if (PlayerEntity == null || PlayerEntity.GetMode() == MBEHAV.EMode.COMBAT)
        {
            return false;
        }

        CharacterEntity mselectEntity = UserController.GetInstance().GetNearFriendlyEntity();

        bool needtalk = AIController.GetInstance().CheckNpcCanTalk(mselectEntity as NPCEntity);

        if (!needtalk)
        {
            return false;
        }

        CharacterEntity enemy = AttackModeManager.GetNearestCanAttackEntity(PlayerEntity,
                                (Common.TAttactMode)PlayerEntity.GetAttackMode(), (Common.TAttactTargetType)PlayerEntity.GetAttackTargetType(), 25.0f);
   
        if (enemy != null)
        {
            float entityDistance = BattleAsset.GetDistanceSquare(enemy.GetPosition(), PlayerEntity.GetPosition());

            float npcDistance = BattleAsset.GetDistanceSquare(mselectEntity.GetPosition(), PlayerEntity.GetPosition());

            if (npcDistance > entityDistance)
            {
                return false;
            }

            if (entityDistance < xyjClient.Setting.CannotAutoTalkNpcDis)
            {
                return false;
            }
        }

        AIController.GetInstance().Stop();

        PlayerEntity.Selection = mselectEntity.GetSlot();

        UserController.GetInstance().TalkToCharacterEntity();

        mPressed = false;

        return true;
    }

    /// <summary>
    /// Refuses while dead, and refuses when stock exists but HP and MP are both full. With zero
    /// stock it arms auto-use for 0.5 s and still calls UseMedicine, so restocking in that window
    /// triggers the use through FlushMedicineNum.
    /// </summary>
    private void OnUseMedicine()
    {
        if (m_MedicineLogic == null)
        {
            return;
        }

        UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
        if (userEntity != null && userEntity.EntityIsDead())
        {
            MessageCodeMgr.GetInstance().ShowMessage("OP_DENY_DEATH");
            return;
        }

        Int32 medicineCout = m_MedicineLogic.GetMedicineCnt() ;
        if (medicineCout > 0)
        {
            UserEntity PlayerUser = EntityManager.GetInstance().GetUserEntity();
            if (PlayerUser == null)
            {
                return;
            }
            int CurHP = PlayerUser.GetBars().mCurHP;
            int MaxHP = PlayerUser.GetBars().mMaxHP;
            int TestCurMP = PlayerUser.GetBars().mCurMP;
            int TestMaxMP = PlayerUser.GetBars().mMaxMP;
            if (CurHP >= MaxHP && TestCurMP >= TestMaxMP)
            {
                MessageCodeMgr.GetInstance().ShowMessage("ITME_LIMIT_HP_FULL");
                return;
            }
        }
        //当该药品个数为0的时候可以打开购买界面
        if (medicineCout == 0)
        {
            mAutoUseMedicine = true;
            mAutoUseMedicineTimeOut = Time.time + C_AUTO_USE_MEDICINE_TIME;
        }

        MedicineManager.GetInstance().UseMedicine(m_MedicineLogic.m_MedicineType, true, true);
    }

    void Update()
    {
        // Hold-to-repeat: while run-spring is on and the button is down, the action fires every
        // frame.
        if (mRunSpring && mPressed)
        {
            OnSpring();
        }

        switch (m_Type)
        {

            case ShortCutType.UseSkill:
                SkillCDUpdate();
                break;
            case ShortCutType.UseMedicine:
                MedicineCDUpdate();
                break;
        }

        ReadyParticleSystemShowUpdate();
    }

    /// <summary>
    /// Runs only while the overlay is visible. It sets the fill from the remaining-cooldown
    /// fraction and hides the overlay once the medicine is ready.
    /// </summary>
    private void MedicineCDUpdate()
    {
        if (m_MedicineLogic != null && mGraySprite != null && mGraySprite.gameObject.activeSelf)
        {
            mGraySprite.fillAmount = m_MedicineLogic.GetLeftPercent();

            if (m_MedicineLogic.IsReady())
            {
                SetGraySpriteShowFlag(false);
            }
        }
    }

    /// <summary>
    /// Runs only while the overlay is visible.
    /// </summary>
    private void SkillCDUpdate()
    {
        if (m_SingleSkillLogic == null || mGraySprite == null)
        {
            return;
        }

        if (!mGraySprite.gameObject.activeSelf)
        {
            return;
        }

        float CDPercetage = m_SingleSkillLogic.GetCDPercent();

        // The frame the percent drops from above zero to zero ends the cooldown: the overlay is
        // hidden and the cooldown-over effect plays.
        if (m_fLastPercent > 0 && CDPercetage == 0)
        {
            SetGraySpriteShowFlag(false);

            SetCDOverParticleSystemShowFlag(true);
        }

        float leftCDTime = m_SingleSkillLogic.GetLeftCDTime();

        // Fires once, when the remaining time crosses 0.4 s between frames; for example, 0.45 on
        // the previous frame and 0.38 now.
        if (m_fLastLeftTime > c_pre_prompt_ready_time && leftCDTime <= c_pre_prompt_ready_time)
        {
            SetReadyParicleSystemShowFlag(true);
        }

        if (m_LeftTimeLabel != null)
        {
            float _leftTimer = m_SingleSkillLogic.GetLeftCDTime();
            // Rounds up for display: 2.3 s shows "3" and 0.4 s shows "1". The label is hidden once
            // the time reaches 0.
            m_LeftTimeLabel.text = ((int)_leftTimer + 1).ToString();

            if (_leftTimer <= 0)
            {
                m_LeftTimeLabel.gameObject.SetActive(false);
            }
            else
            {
                m_LeftTimeLabel.gameObject.SetActive(true);
            }
        }

        mGraySprite.fillAmount = CDPercetage;

        m_fLastPercent = CDPercetage;

        m_fLastLeftTime = m_SingleSkillLogic.GetLeftCDTime();
    }
}
