/*
 * Drives the in-battle HUD: the player's head and level, the experience bar, the pet frame, the
 * target health frames, the skill shortcut and medicine slots, the auto-battle, leave, mode and
 * talk buttons, and gamepad input. Awake finds widgets once by child path and wires click
 * callbacks. OnShow registers ClientEvent handlers through SetEventListen and gamepad handlers
 * through SetGameSirDelegate, then refreshes each section; OnClose removes both sets. Most later
 * updates arrive as ClientEvent callbacks that read positional parameters and redraw one area,
 * with fields such as mCurSelectSlot, m_CurTargetUIInfo, mCurExp and mMaxExp carrying state
 * between handlers. Show and hide slides use TweenPosition components whose original endpoints are
 * snapshotted into parallel lists, and the nested CTargetInfoUI wraps one target frame.
 */
using System;
using System.Collections.Generic;
using Common;
using ZentaRix;
using T3GameClient;
using UnityEngine;
using System.Text;

public class CBattleInterfacePanel : GameUIPanelBase
{
    private const int BUTTON_NUM = 6;

    private const int MEDICINE_SLOT = 8;

    private const int MAX_SPRITE_COUNT = 4;

    private ExUIButton m_HeadBtn;

    private UIButton m_HeadBuffBtn;

    private UISlicedSprite m_HeadIconSp;

    private UILabel m_HeadLevelLabel;

    private UILabel m_PetNameLabel;

    private UISlider m_PlayerExpSlider;

    private ExUIButton m_PetIconBtn;

    private UIButton m_LeaveBtn;

    private UIButton m_HangUpBtn;

    private UIDynamicEffect m_HangUpParticle;

    private GameObject m_VipGo;

    private UILabel m_AutoBattleLabel;

    private ExUIRichLabel m_PetHeadIconLabel;

    private UILabel m_PetLevelLabel;

    /// <summary>
    /// Experience needed for the current level, read from the user entity in OnShow or
    /// SetPlayerLevel, or from a GEMaxExpChanged event. FlushExpBar treats 0 as an empty bar rather
    /// than dividing by it.
    /// </summary>
    private long mMaxExp;

    /// <summary>
    /// Current experience, overwritten in place by OnExpChanged through a ref parameter before the
    /// bar is redrawn.
    /// </summary>
    private long mCurExp;

    /// <summary>
    /// True while the ClientEvent handlers are registered. SetEventListen compares against it, so
    /// repeated OnShow or OnClose calls neither register the handlers twice nor remove them twice.
    /// </summary>
    private bool mEveListen;

    private GameObject m_PetGo;

    private UIDynamicEffect mPetEffect;

    /// <summary>
    /// Six slots built in Awake. Their index order matches the skill slots assigned in
    /// OnShortcutDBInitFinish (0 magic weapon, 1 normal attack, 2 to 5 skills 1 to 4), and the
    /// gamepad handlers index straight into it. An entry stays null when its child object was not
    /// found.
    /// </summary>
    public ShorttcutButton[] mShortcutButtons;

    private ShorttcutButton mMedicinalButton;

    private UILabel m_ExpLabel;

    /// <summary>
    /// Counts tween onFinished callbacks since the last OnInterfaceShowChange; OnShowFinished
    /// re-enables the head button when the count reaches the last tween.
    /// </summary>
    private int m_FinishIndex;

    private Animation skillAnimation;

    private GameObject skillWindow;

    private UISprite[] skillNameSpriteArray;

    private UIProgressBar skillNameBar;

    private UISprite bgSprite;

    /// <summary>
    /// Background width as authored, captured once in Awake, so ExpSliderShow scales from the
    /// original value on each show instead of compounding earlier scaling.
    /// </summary>
    private int m_BackgroudSpWidth;

    /// <summary>
    /// Screen-scaled background width written by ExpSliderShow and used by CacularLinePos to place
    /// break markers along the bar.
    /// </summary>
    private int m_BackgroudSpNewWidth;

    private UISprite m_BackgroudSp;

    private GameObject m_LineGo;

    private GameObject m_ExpGo;

    /// <summary>
    /// Last target entity shown in a target frame; OnClickHeadInfoBtn acts only when it is a
    /// PlayerEntity.
    /// </summary>
    private T3GameClient.CharacterEntity m_TargetEntiy;

    /// <summary>
    /// Whether the HUD is in its shown layout. OnClickHeadBtn flips it and InterfaceShow broadcasts
    /// its negation as the hidden flag.
    /// </summary>
    private bool m_IsShow = true;

    /// <summary>
    /// Slot of the entity whose HP updates the current target frame follows; -1 means none.
    /// MoinsterHPChange compares incoming byte slots against it, and no byte value equals -1, so
    /// nothing is redrawn while no target is tracked.
    /// </summary>
    private int mCurSelectSlot = -1;

    private MountBtnUI m_MountBtn;

    private UIButton m_MallBtn;

    private UISprite m_MallDot;

    private UIDynamicEffect m_TalkBtnParticle;

    /// <summary>
    /// Frame used for ordinary targets, built from the ToprightAnchor/normal child.
    /// </summary>
    private CBattleInterfacePanel.CTargetInfoUI m_NormalTargetUIInfo;

    /// <summary>
    /// Frame used for boss targets and for every target in guild battle scenes, built from the
    /// CAnchor/boss child.
    /// </summary>
    private CBattleInterfacePanel.CTargetInfoUI m_BossTargetUIInfo;

    /// <summary>
    /// Points at the normal or boss frame that is currently shown, or null when no target is shown.
    /// The target setters and HP updates write only to this frame.
    /// </summary>
    private CBattleInterfacePanel.CTargetInfoUI m_CurTargetUIInfo;

    private GameObject m_HeadGo;

    private GameObject m_SmallMonsterGo;

    private GameObject m_BossGo;

    private ParticleSystem mPetDeadParticleSystem;

    private UIIconBaseEx m_SpriteIconBase = new UIIconBaseEx();

    private UIButton m_AutoBattleSetting;

    private UIButton m_TradeBtn;

    /// <summary>
    /// Set by FightNotice when OnShow reaches it through ShowPetInfo, then read at the end of
    /// OnShow to decide whether the pet notice effect is started or hidden.
    /// </summary>
    private bool m_IsShowPetNoticeEffect;

    private UIButton m_NpcBtn;

    private UIButton m_BattleModeBtn;

    private UILabel m_BattleName;

    private UISprite m_BattleImg;

    private TAttactMode m_AttactMode;

    private GameObject m_SelectAttackTargetType;

    private ExUITab m_SelectAttackPlayer;

    private ExUITab m_SelectAttackMonster;

    /// <summary>
    /// Reused builder for the shortcut slot child names in Awake; its Length is reset to 0 before
    /// each name.
    /// </summary>
    private StringBuilderEx mSB = new StringBuilderEx(32);

    /// <summary>
    /// Tweened windows registered by AddTweenPos; an entry at index i pairs with the endpoints at
    /// index i in m_TweenPosVecList.
    /// </summary>
    private List<TweenPosition> m_TweenPosList = new List<TweenPosition>();

    /// <summary>
    /// Original from and to positions of each tween in m_TweenPosList, kept apart because
    /// TweenPosition.Begin writes new endpoints into the component.
    /// </summary>
    private List<TweenPosVec> m_TweenPosVecList = new List<TweenPosVec>();

    /// <summary>
    /// Local position of the experience slider; its x is the origin from which break markers are
    /// offset.
    /// </summary>
    private Vector3 m_ExpPos = Vector3.zero;

    /// <summary>
    /// Marker objects cloned from m_LineGo, reused across shows and grown only when the break list
    /// is longer than the pool.
    /// </summary>
    private List<GameObject> m_LineGoList = new List<GameObject>();

    private string PetNameStr = string.Empty;

    /// <summary>
    /// Last skill-name parameter split on ':', kept in a field so OnAtlasLoadComplete can reapply
    /// the sprites after an atlas finishes loading.
    /// </summary>
    private string[] spriteArray;

    /// <summary>
    /// Created on the first SetJoystickGuide call; while null, gamepad presses are not filtered.
    /// </summary>
    private CBattleInterfacePanel.GuideForJoystickButton m_JoystickGuide;

    /// <summary>
    /// Child paths relative to the panel root whose objects SetTipsForXJSB shows or hides as a
    /// group; they cover tips on the hang-up and menu buttons, the mount button, the shortcut slots
    /// and the medicine slot.
    /// </summary>
    private string[] m_tipsForXJSB = new string[]
			{
				"menu_panel/MAnchor/Window/Btn0/tip",
				"menu_panel/SAnchor/Window/Btn2/tip",
				"menu_panel/SAnchor/Window/feijian/tip",
				"menu_panel/SAnchor/Window/dungeon/it0/b1/tip",
				"menu_panel/SAnchor/Window/dungeon/it1/tip",
				"menu_panel/SAnchor/Window/dungeon/it2/tip",
				"menu_panel/SAnchor/Window/dungeon/it3/tip",
				"menu_panel/SAnchor/Window/dungeon/it4/tip",
				"menu_panel/SAnchor/Window/dungeon/medicine/tip"
			};

    public CBattleInterfacePanel()
    {
    }

    /// <summary>
    /// Runs once when the panel object wakes. Every lookup is guarded, so a prefab missing a branch
    /// leaves that field null and the handlers that use it skip their work.
    /// </summary>
    private void Awake()
    {
        // Tip visibility is applied first, straight from the GamesirSetting status, by searching
        // the whole panel for each tip path.
        var xjsbStatus = GamesirSetting.Instance.GetChickStatus();
        SetTipsForXJSB(xjsbStatus);
        GameObject child = ObjectCommon.GetChild(base.gameObject, "head_panel", false);
        if (child != null)
        {
            GameObject headWindow = ObjectCommon.GetChild(child, "HAnchor/Window", false);
            if (headWindow != null)
            {
                this.m_HeadGo = headWindow;
                this.m_HeadBtn = ObjectCommon.GetChildExUIButton(headWindow, "b1");
                if (this.m_HeadBtn != null)
                {
                }
                this.m_HeadBuffBtn = ObjectCommon.GetChildUIButton(headWindow, "buffBtn");
                if (this.m_HeadBuffBtn != null)
                {
                    // The buff button starts hidden; nothing else shown here turns it back on.
                    NGUITools.SetActive(this.m_HeadBuffBtn.gameObject, false);
                }
                this.m_HeadIconSp = ObjectCommon.GetChildUISlicedSprite(headWindow, "head");
                // The icon helper is bound to the head sprite here so OnUserReady can later set
                // the player icon through it.
                this.m_SpriteIconBase.SetSprite(this.m_HeadIconSp);
                this.m_HeadLevelLabel = ObjectCommon.GetChildUILabel(headWindow, "l3");
                if (this.m_HeadLevelLabel != null)
                {
                    this.m_HeadLevelLabel.text = string.Empty;
                }
                this.m_PetGo = ObjectCommon.GetChild(headWindow, "Pet", false);
                if (this.m_PetGo != null)
                {
                    // The pet-dead particle system is searched from the panel root, not from the
                    // pet node.
                    this.mPetDeadParticleSystem = ObjectCommon.GetChildComponent<ParticleSystem>(base.gameObject, "u_xinshouzy_round");
                    this.m_PetIconBtn = ObjectCommon.GetChildExUIButton(this.m_PetGo, "button");
                    if (this.m_PetIconBtn != null)
                    {
                        this.m_PetIconBtn.OnButtonClick = new TmUiEvent(this.OnClickPetIconBtn);
                    }
                    this.m_PetNameLabel = ObjectCommon.GetChildUILabel(this.m_PetGo, "l1");
                    this.m_PetHeadIconLabel = ObjectCommon.GetChildRichLabel(this.m_PetGo, "head");
                    this.m_PetLevelLabel = ObjectCommon.GetChildUILabel(this.m_PetGo, "l2");
                    // The pet frame starts hidden; ShowPetInfo or FightNotice decide later whether
                    // it appears.
                    this.m_PetGo.gameObject.SetActive(false);
                    if (this.m_PetHeadIconLabel != null)
                    {
                        this.m_PetHeadIconLabel.SetImageClipCircle();
                    }
                    this.mPetEffect = ObjectCommon.GetChildComponent<UIDynamicEffect>(this.m_PetGo, "effect");
                }
                this.m_VipGo = ObjectCommon.GetChild(headWindow, "b_vip", false);
                if (this.m_VipGo != null)
                {
                    this.m_VipGo.SetActive(false);
                }
                ExUIButton exUIButton = ObjectCommon.GetChildExUIButton(headWindow, "Btn0");
                if (exUIButton != null)
                {
                    exUIButton.gameObject.SetActive(false);
                }
                                                // The battle mode button carries its own label and
                                                // image, which SetBattleModeInfo rewrites for each
                                                // mode.
                                                this.m_BattleModeBtn = ObjectCommon.GetChildUIButton(headWindow, "battle_mode");
                                                if (this.m_BattleModeBtn != null)
                                                {
                                                    EventDelegate.Set(this.m_BattleModeBtn.onClick, new EventDelegate.Callback(this.OnClickBattleModeBtn));
                                                    this.m_BattleName = ObjectCommon.GetChildUILabel(this.m_BattleModeBtn.gameObject, "Label");
                                                    this.m_BattleImg = ObjectCommon.GetChildUISprite(this.m_BattleModeBtn.gameObject, "img");
                                                }
                                            }
            GameObject expWindow = ObjectCommon.GetChild(child, "EAnchor/Window", false);
            if (expWindow != null)
            {
                this.m_ExpGo = expWindow;
                // The experience window slides with the HUD, so its tween endpoints are
                // snapshotted.
                this.AddTweenPos(expWindow);
                this.m_PlayerExpSlider = ObjectCommon.GetChildComponent<UISlider>(expWindow, "Exp");
                if (this.m_PlayerExpSlider != null)
                {
                    this.m_BackgroudSp = ObjectCommon.GetChildUISprite(this.m_PlayerExpSlider.gameObject, "Background");
                    if (this.m_BackgroudSp != null)
                    {
                        this.m_BackgroudSpWidth = this.m_BackgroudSp.width;
                    }
                    // The slider's local position is stored so break markers can be placed
                    // relative to it.
                    this.m_ExpPos = this.m_PlayerExpSlider.gameObject.transform.localPosition;
                }
                this.m_ExpLabel = ObjectCommon.GetChildUILabel(expWindow, "Label");
                this.m_LineGo = ObjectCommon.GetChild(expWindow, "Line", false);
                // The Line child is only a template: it stays hidden, and ExpSliderShow places
                // active clones of it.
                NGUITools.SetActive(this.m_LineGo, false);
            }
            GameObject targetGo = ObjectCommon.GetChild(child, "ToprightAnchor/normal", false);
            if (targetGo != null)
            {
                this.m_SmallMonsterGo = targetGo;
                this.m_NormalTargetUIInfo = new CBattleInterfacePanel.CTargetInfoUI();
                // Each target frame is initialised and hidden by scale; SetTargetInfoShowFlag
                // later chooses which one to show.
                this.m_NormalTargetUIInfo.Init(targetGo);
                this.m_NormalTargetUIInfo.SetShowFlag(false);
                // Tapping the normal frame opens the other player's info menu through
                // OnClickHeadInfoBtn.
                ExUIButton headInfoButton = ObjectCommon.GetChildExUIButton(targetGo, "window/button");
                if (headInfoButton != null)
                {
                    headInfoButton.OnButtonClick = new TmUiEvent(this.OnClickHeadInfoBtn);
                }
            }
            targetGo = ObjectCommon.GetChild(child, "CAnchor/boss", false);
            if (targetGo != null)
            {
                this.m_BossGo = targetGo;
                this.m_BossTargetUIInfo = new CBattleInterfacePanel.CTargetInfoUI();
                this.m_BossTargetUIInfo.Init(targetGo);
                this.m_BossTargetUIInfo.SetShowFlag(false);
            }
            GameObject menuPanel = ObjectCommon.GetChild(base.gameObject, "menu_panel", false);
            if (menuPanel != null)
            {
                GameObject mAnchorWindow = ObjectCommon.GetChild(menuPanel, "MAnchor/Window", false);
                if (mAnchorWindow != null)
                {
                    this.m_LeaveBtn = ObjectCommon.GetChildUIButton(mAnchorWindow, "Btn1");
                    if (this.m_LeaveBtn != null)
                    {
                        EventDelegate.Set(this.m_LeaveBtn.onClick, new EventDelegate.Callback(this.OnLeaveClick));
                    }
                    this.m_HangUpParticle = ObjectCommon.GetChildComponent<UIDynamicEffect>(mAnchorWindow, "Btn0/particle");
                    if (this.m_HangUpParticle != null)
                    {
                        this.m_HangUpParticle.gameObject.SetActive(false);
                    }
                    // The auto-battle settings button starts hidden; SetHungUpShowFlag shows it
                    // only while auto battle is on.
                    this.m_AutoBattleSetting = ObjectCommon.GetChildUIButton(mAnchorWindow, "Btn2");
                    if (this.m_AutoBattleSetting != null)
                    {
                        this.m_AutoBattleSetting.gameObject.SetActive(false);
                        EventDelegate.Set(this.m_AutoBattleSetting.onClick, new EventDelegate.Callback(this.OnAutoBattleSettingClicked));
                    }
                }
                // The array always has six entries, even when the dungeon branch is missing and no
                // slot is filled.
                this.mShortcutButtons = new ShorttcutButton[6];
                GameObject sAnchorWindow = ObjectCommon.GetChild(menuPanel, "SAnchor/Window", false);
                if (sAnchorWindow != null)
                {
                    // The skill window slides with the HUD, so its endpoints are snapshotted like
                    // the experience window's.
                    this.AddTweenPos(sAnchorWindow);
                    GameObject mountGo = ObjectCommon.GetChild(sAnchorWindow, "feijian", false);
                    if (mountGo != null)
                    {
                        // The mount button logic is added as a component at runtime rather than
                        // read from the prefab.
                        this.m_MountBtn = mountGo.AddComponent<MountBtnUI>();
                    }
                    this.m_MallBtn = ObjectCommon.GetChildUIButton(sAnchorWindow, "mail");
                    if (this.m_MallBtn != null)
                    {
                        this.m_MallDot = ObjectCommon.GetChildUISprite(this.m_MallBtn.gameObject, "Dot");
                        if (this.m_MallDot != null)
                        {
                            // The mail dot starts hidden; MailItemAdd shows it while the mail
                            // count is above zero.
                            this.m_MallDot.gameObject.SetActive(false);
                        }
                        EventDelegate.Set(this.m_MallBtn.onClick, new EventDelegate.Callback(this.OnClickMailBtn));
                    }
                    this.m_NpcBtn = ObjectCommon.GetChildUIButton(sAnchorWindow, "Btn2");
                    if (this.m_NpcBtn != null)
                    {
                        EventDelegate.Set(this.m_NpcBtn.onClick, new EventDelegate.Callback(this.OnClickNpcBtn));
                    }
                    this.m_TradeBtn = ObjectCommon.GetChildUIButton(sAnchorWindow, "jiaoyi");
                    if (this.m_TradeBtn != null)
                    {
                        EventDelegate.Set(this.m_TradeBtn.onClick, new EventDelegate.Callback(this.OnTradeClicked));
                    }
                    this.m_TalkBtnParticle = ObjectCommon.GetChildComponent<UIDynamicEffect>(sAnchorWindow, "Btn2/particle");
                    this.m_SelectAttackTargetType = ObjectCommon.GetChild(sAnchorWindow, "selectTarget", false);
                    // The player and monster tabs live under selectTarget; their handlers change
                    // the user's attack target type and may clear the selection.
                    this.m_SelectAttackPlayer = ObjectCommon.GetChildComponent<ExUITab>(this.m_SelectAttackTargetType, "tab0");
                    if (this.m_SelectAttackPlayer != null)
                    {
                        this.m_SelectAttackPlayer.OnClickHandler = new ExUITab.VoidDelegate(this.AttackPlayerTabClick);
                    }
                    this.m_SelectAttackMonster = ObjectCommon.GetChildComponent<ExUITab>(this.m_SelectAttackTargetType, "tab1");
                    if (this.m_SelectAttackMonster != null)
                    {
                        this.m_SelectAttackMonster.OnClickHandler = new ExUITab.VoidDelegate(this.AttackMonsterTabClick);
                    }
                    this.SetTalkBtnEffectShowFlag(false);
                }
                GameObject dungeonGo = ObjectCommon.GetChild(menuPanel, "SAnchor/Window/dungeon", false);
                if (dungeonGo != null)
                {
                    // Child names come from i - 1, so index 0 looks for "it-1" and indexes 1 to 5
                    // look for "it0" to "it4". Index 1 ("it0") holds the normal attack slot and is
                    // the only one with run spring enabled, which the gamepad R2 press and button
                    // release rely on.
                    for (int i = 0; i < 6; i++)
                    {
                        this.mSB.Length = 0;
                        this.mSB.AppendFormat("it{0}", i - 1);
                        GameObject slotGo = ObjectCommon.GetChild(dungeonGo, this.mSB.ToString(), false);
                        if (slotGo != null)
                        {
                            ShorttcutButton shortcutButton = slotGo.AddComponent<ShorttcutButton>();
                            this.mShortcutButtons[i] = shortcutButton;
                            if (i == 1)
                            {
                                shortcutButton.SetRunSpring(true);
                            }
                        }
                    }
                    GameObject medicineGo = ObjectCommon.GetChild(dungeonGo, "medicine", false);
                    if (medicineGo != null)
                    {
                        ShorttcutButton medicineButton = medicineGo.AddComponent<ShorttcutButton>();
                        this.mMedicinalButton = medicineButton;
                    }
                    // The medicine icon is drawn as a circle by switching its sprite to Simple and
                    // adding a post-fill callback that reshapes the vertices.
                    UISlicedSprite componentEx = ObjectCommon.GetChildComponent<UISlicedSprite>(medicineGo, "ss3");
                    if (componentEx != null)
                    {
                        componentEx.onPostFill = new UIWidget.OnPostFillCallback(ExUIRichCommon.ChangeSimpleSpriteToCircle);
                        componentEx.type = UIBasicSprite.Type.Simple;
                    }
                }
                this.m_HangUpBtn = ObjectCommon.GetChildUIButton(menuPanel, "Btn0");
                if (this.m_HangUpBtn != null)
                {
                    EventDelegate.Set(this.m_HangUpBtn.onClick, new EventDelegate.Callback(this.OnHangUpClick));
                    this.m_AutoBattleLabel = ObjectCommon.GetChildUILabel(this.m_HangUpBtn.gameObject, "Label");
                    // Initial hang-up visibility comes from a MenuManager flag; FlushHungUp in
                    // OnShow later sets it from whether auto battle is possible.
                    NGUITools.SetActive(this.m_HangUpBtn.gameObject, MenuManager.GetInstance().m_TempUnityStandShow);
                }
            }
            this.skillWindow = ObjectCommon.GetChild(base.gameObject, "Anchor/Window", false);
            if (this.skillWindow != null)
            {
                // The skill-name window starts hidden and is activated only when
                // OnShowUserSkillName or OnAtlasLoadComplete plays it.
                this.skillWindow.SetActive(false);
                this.skillAnimation = this.skillWindow.GetComponent<Animation>();
                // Four images hold up to four sprites of a skill name, filled in order from the
                // ':'-separated parameter.
                this.skillNameSpriteArray = new UISprite[4];
                UISprite skillNameSprite0 = ObjectCommon.GetChild(this.skillWindow, "img0", false).GetComponent<UISprite>();
                UISprite skillNameSprite1 = ObjectCommon.GetChild(this.skillWindow, "img1", false).GetComponent<UISprite>();
                UISprite skillNameSprite2 = ObjectCommon.GetChild(this.skillWindow, "img2", false).GetComponent<UISprite>();
                UISprite skillNameSprite3 = ObjectCommon.GetChild(this.skillWindow, "img3", false).GetComponent<UISprite>();
                this.bgSprite = ObjectCommon.GetChild(this.skillWindow, "progressBg/bg", false).GetComponent<UISprite>();
                this.skillNameSpriteArray[0] = skillNameSprite0;
                this.skillNameSpriteArray[1] = skillNameSprite1;
                this.skillNameSpriteArray[2] = skillNameSprite2;
                this.skillNameSpriteArray[3] = skillNameSprite3;
                this.skillNameBar = ObjectCommon.GetChild(this.skillWindow, "progressBg", false).GetComponent<UIProgressBar>();
            }
        }
        // The tweens are disabled so they do not play on load, and each takes the shared HUD slide
        // time; OnInterfaceShowChange starts them later.
        for (int j = 0; j < this.m_TweenPosList.Count; j++)
        {
            if (!(this.m_TweenPosList[j] == null))
            {
                this.m_TweenPosList[j].enabled = false;
                this.m_TweenPosList[j].duration = MenuManager.GetInstance().m_TopTweenTime;
            }
        }
    }

    /// <summary>
    /// Activates or hides the pet-dead particle object, touching SetActive only when the state
    /// differs, and restarts playback on each show call.
    /// </summary>
    private void SePetDeadParticleSystemShowFlag(bool bShow)
    {
        if (this.mPetDeadParticleSystem == null)
        {
            return;
        }
        if (this.mPetDeadParticleSystem.gameObject.activeSelf != bShow)
        {
            this.mPetDeadParticleSystem.gameObject.SetActive(bShow);
        }
        if (bShow)
        {
            this.mPetDeadParticleSystem.Play();
        }
    }

    /// <summary>
    /// Refreshes the whole HUD each time the panel opens. Handlers are registered first so events
    /// raised during the refresh, such as the one from InitUserTargetInfo, reach this panel.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        // Cleared before ShowPetInfo, which may set it again through FightNotice.
        this.m_IsShowPetNoticeEffect = false;
        this.SetEventListen(true);
        this.m_IsShow = true;
        this.ExpSliderShow();
        this.OnShortcutDBInitFinish(null);
        this.ShowPetInfo(null);
        // Any target frame left from before is hidden; InitUserTargetInfo may bring the user's
        // current target back.
        this.SetTargetInfoShowFlag(false, 0u);
        this.SetTalkBtnEffectShowFlag(false);
        this.FlushHungUp();
        this.OnUserReady(null);
        this.FlushBattleModeName(null);
        UserEntity userEntity = EntityManager.Instance.GetUserEntity();
        if (userEntity != null)
        {
            this.mMaxExp = userEntity.GetMaxExpValue();
            this.mCurExp = userEntity.GetExpValue();
            // The bar is redrawn from the user entity here because experience events may have been
            // missed while the panel was closed.
            this.FlushExpBar();
        }
        // Each tweened window is snapped to its original from position, the shown layout, so a
        // panel closed while hidden reopens shown.
        for (int i = 0; i < this.m_TweenPosList.Count; i++)
        {
            if (!(this.m_TweenPosList[i] == null) && i < this.m_TweenPosVecList.Count)
            {
                this.m_TweenPosList[i].transform.localPosition = this.m_TweenPosVecList[i].m_From;
            }
        }
        if (this.m_LeaveBtn != null)
        {
            this.m_LeaveBtn.gameObject.SetActive(true);
        }
        if (this.m_VipGo != null)
        {
            this.m_VipGo.SetActive(false);
        }
        if (this.m_MountBtn != null)
        {
            // The mount button is shown only when UIController reports the Mount window as opened.
            this.m_MountBtn.gameObject.SetActive(T3GameClient.Singleton<UIController>.GetInstance().IsWindowOpened(Window.Mount));
        }
        this.InitUserTargetInfo();
        this.SetGameSirDelegate(true);
        // When FightNotice asked for the pet notice, the effect is started through Invoke rather
        // than a direct call; otherwise it is hidden.
        if (!this.m_IsShowPetNoticeEffect)
        {
            this.SetPetNoticeEffectShowFlag(false);
        }
        else
        {
            base.Invoke("ShowPetNoticeEffect", 0f);
        }
        this.SetTalkBtnShowFlag(null);
    }

    /// <summary>
    /// Shows or hides the talk button particle and starts it on show; OnPlay receives -1 here,
    /// whereas the hang-up and pet effects use 0.
    /// </summary>
    private void SetTalkBtnEffectShowFlag(bool bShow)
    {
        if (this.m_TalkBtnParticle == null)
        {
            return;
        }
        this.m_TalkBtnParticle.gameObject.SetActive(bShow);
        if (bShow)
        {
            this.m_TalkBtnParticle.OnPlay(-1);
        }
    }

    /// <summary>
    /// Restores the target frame for the user's current selection by raising
    /// GEBattleInterfaceBossUI with true and the target's dataset id, which OnBossUIChange handles.
    /// Nothing is raised when AttackModeManager says the target's health may not be shown.
    /// </summary>
    private void InitUserTargetInfo()
    {
        UserEntity userEntity = EntityManager.Instance.GetUserEntity();
        if (userEntity == null)
        {
            return;
        }
        CharacterEntity characterEntity = EntityManager.Instance.GetEntity(userEntity.Selection) as CharacterEntity;
        if (AttackModeManager.IfCanLookBloodInfo(characterEntity))
        {
            ClientEvent clientEvent = ClientEventManager.Instance.AddEvent(GameEventID.GEBattleInterfaceBossUI);
            if (clientEvent != null)
            {
                clientEvent.AddParameter(true);
                clientEvent.AddParameter(characterEntity.GetDatasetId());
            }
        }
    }

    /// <summary>
    /// Removes both the ClientEvent and gamepad handlers so a closed panel no longer reacts to game
    /// or controller input.
    /// </summary>
    public override void OnClose()
    {
        this.SetEventListen(false);
        this.SetGameSirDelegate(false);
    }

    /// <summary>
    /// Drops widget references when the panel is removed; the icon helper is cleared before its
    /// reference is released.
    /// </summary>
    public override void OnRemove()
    {
        this.m_LineGo = null;
        this.m_ExpGo = null;

        if (this.m_LineGoList != null)
        {
            for (int i = 0; i < this.m_LineGoList.Count; i++)
            {
                this.m_LineGoList[i] = null;
            }
            this.m_LineGoList = null;
        }
        this.m_BackgroudSp = null;
        this.mShortcutButtons = null;
        this.mMedicinalButton = null;
        this.m_HeadBtn = null;
        this.m_HeadBuffBtn = null;
        this.m_HeadIconSp = null;
        this.m_HeadLevelLabel = null;
        this.m_PetNameLabel = null;
        this.m_PlayerExpSlider = null;
        this.m_PetIconBtn = null;
        this.m_LeaveBtn = null;
        this.m_HangUpBtn = null;
        this.m_VipGo = null;
        this.m_AutoBattleLabel = null;
        this.m_PetHeadIconLabel = null;
        this.m_PetLevelLabel = null;
        this.mMedicinalButton = null;
        this.m_SmallMonsterGo = null;
        this.m_HeadGo = null;
        this.m_BossGo = null;
        this.mPetDeadParticleSystem = null;
        this.m_NormalTargetUIInfo = null;
        this.m_BossTargetUIInfo = null;
        this.m_CurTargetUIInfo = null;
        this.m_HangUpParticle = null;
        if (this.m_SpriteIconBase != null)
        {
            this.m_SpriteIconBase.Clear();
            this.m_SpriteIconBase = null;
        }
        this.m_MallBtn = null;
        this.m_MallDot = null;
        this.m_TradeBtn = null;
        this.mPetEffect = null;
        this.m_NpcBtn = null;
    }

    /// <summary>
    /// Registers or removes every ClientEvent handler as one set, returning early when the
    /// requested state is already in effect. GEAllInterfaceShowFinish and
    /// GESingleInterfaceShowFinish both route to InterfaceFinish; the add and remove lists must be
    /// kept in step so no handler outlives the panel.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == this.mEveListen)
        {
            return;
        }
        if (bListen)
        {
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEUserCreated, new ClientEventManager.VoidDelegate(this.OnUserReady));
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEExpChanged, new ClientEventManager.VoidDelegate(this.OnExpChanged));
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEMaxExpChanged, new ClientEventManager.VoidDelegate(this.OnMaxExpChanged));
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEShortcutDBInitFinish, new ClientEventManager.VoidDelegate(this.OnShortcutDBInitFinish));
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEHungUpChange, new ClientEventManager.VoidDelegate(this.OnHungUpChange));
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GELevelChanged, new ClientEventManager.VoidDelegate(this.OnSetPlayerLevel));
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEOnChangeTargetInfo, new ClientEventManager.VoidDelegate(this.OnTargetInfoChange));
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEMonsterLevelChange, new ClientEventManager.VoidDelegate(this.OnMonsterLevelChanged));
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEBattleInterfaceBossUI, new ClientEventManager.VoidDelegate(this.OnBossUIChange));
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEBattlePetCreateFlag, new ClientEventManager.VoidDelegate(this.ShowPetInfo));
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEBattlePetLevelChanged, new ClientEventManager.VoidDelegate(this.FlushMyPetLevel));
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEAllInterfaceShowFinish, new ClientEventManager.VoidDelegate(this.InterfaceFinish));
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEShowUserSkillName, new ClientEventManager.VoidDelegate(this.OnShowUserSkillName));
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEAttackModeChanged, new ClientEventManager.VoidDelegate(this.FlushBattleModeName));
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GESingleInterfaceShowFinish, new ClientEventManager.VoidDelegate(this.InterfaceFinish));
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEInterfaceShowChange, new ClientEventManager.VoidDelegate(this.InterfaceShowFinish));
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GETopMenuChange, new ClientEventManager.VoidDelegate(this.TopMenuChange));
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEMailAdd, new ClientEventManager.VoidDelegate(this.MailItemAdd));
            // SetTalkBtnEffectShowFlag is overloaded; the delegate type selects the ClientEvent
            // version, which unpacks the bool and calls the bool version.
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GETalkBtnEffectShowFlag, new ClientEventManager.VoidDelegate(this.SetTalkBtnEffectShowFlag));
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEUpdateTargetHP, new ClientEventManager.VoidDelegate(this.MoinsterHPChange));
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GETalkBtnShowFlag, new ClientEventManager.VoidDelegate(this.SetTalkBtnShowFlag));
            this.mEveListen = true;
        }
        else
        {
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEUserCreated, new ClientEventManager.VoidDelegate(this.OnUserReady));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEExpChanged, new ClientEventManager.VoidDelegate(this.OnExpChanged));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEMaxExpChanged, new ClientEventManager.VoidDelegate(this.OnMaxExpChanged));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEAttackModeChanged, new ClientEventManager.VoidDelegate(this.FlushBattleModeName));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEShortcutDBInitFinish, new ClientEventManager.VoidDelegate(this.OnShortcutDBInitFinish));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEHungUpChange, new ClientEventManager.VoidDelegate(this.OnHungUpChange));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GELevelChanged, new ClientEventManager.VoidDelegate(this.OnSetPlayerLevel));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEOnChangeTargetInfo, new ClientEventManager.VoidDelegate(this.OnTargetInfoChange));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEMonsterLevelChange, new ClientEventManager.VoidDelegate(this.OnMonsterLevelChanged));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEBattleInterfaceBossUI, new ClientEventManager.VoidDelegate(this.OnBossUIChange));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEBattlePetCreateFlag, new ClientEventManager.VoidDelegate(this.ShowPetInfo));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEBattlePetLevelChanged, new ClientEventManager.VoidDelegate(this.FlushMyPetLevel));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GESingleInterfaceShowFinish, new ClientEventManager.VoidDelegate(this.InterfaceFinish));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEShowUserSkillName, new ClientEventManager.VoidDelegate(this.OnShowUserSkillName));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEAllInterfaceShowFinish, new ClientEventManager.VoidDelegate(this.InterfaceFinish));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEInterfaceShowChange, new ClientEventManager.VoidDelegate(this.InterfaceShowFinish));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GETopMenuChange, new ClientEventManager.VoidDelegate(this.TopMenuChange));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEMailAdd, new ClientEventManager.VoidDelegate(this.MailItemAdd));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GETalkBtnEffectShowFlag, new ClientEventManager.VoidDelegate(this.SetTalkBtnEffectShowFlag));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEUpdateTargetHP, new ClientEventManager.VoidDelegate(this.MoinsterHPChange));
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GETalkBtnShowFlag, new ClientEventManager.VoidDelegate(this.SetTalkBtnShowFlag));
            this.mEveListen = false;
        }
    }

    /// <summary>
    /// Records a window's TweenPosition with a copy of its from and to endpoints in the two
    /// parallel lists. Windows without the component are skipped, so both lists grow together and
    /// share indexes.
    /// </summary>
    private void AddTweenPos(GameObject go)
    {
        if (go == null || this.m_TweenPosList == null || this.m_TweenPosVecList == null)
        {
            return;
        }
        TweenPosition tweenPosition = go.GetComponent<TweenPosition>();
        if (tweenPosition == null)
        {
            return;
        }
        this.m_TweenPosList.Add(tweenPosition);
        TweenPosVec tweenPosVec = new TweenPosVec();
        tweenPosVec.m_From = tweenPosition.from;
        tweenPosVec.m_To = tweenPosition.to;
        this.m_TweenPosVecList.Add(tweenPosVec);
    }

    /// <summary>
    /// Starts or stops auto battle through AutoBattleManager; OnHangUpClick passes the negation of
    /// the current state.
    /// </summary>
    private void BattleState(bool isBattle)
    {
        if (isBattle)
        {
            AutoBattleManager.Instance.AutoBattleStart();
        }
        else
        {
            AutoBattleManager.Instance.AutoBattleStop();
        }
    }

    private void LeaveDun()
    {
        DungeonManager.GetInstance().LeaveDungeon();
    }

    /// <summary>
    /// Writes the level text and reloads the maximum experience from the user entity. The bar
    /// itself is not redrawn here, so the new maximum shows on the next experience change or show.
    /// </summary>
    public void SetPlayerLevel(string level)
    {
        if (this.m_HeadLevelLabel != null)
        {
            this.m_HeadLevelLabel.text = level;
        }
        UserEntity userEntity = EntityManager.Instance.GetUserEntity();
        if (userEntity != null)
        {
            this.mMaxExp = userEntity.GetMaxExpValue();
        }
    }

    private void OnVipLevelChanged(ClientEvent eve)
    {
        UserEntity userEntity = EntityManager.Instance.GetUserEntity();
        if (userEntity == null)
        {
            return;
        }
    }

    /// <summary>
    /// Fills the slider with current over maximum experience and shows it as a whole percentage.
    /// Example: 250 of 1000 gives 0.25 and the label "25%"; a maximum of 0 gives an empty bar and
    /// "0%". The label uses the same ratio, so values above the maximum read over 100%.
    /// </summary>
    private void FlushExpBar()
    {
        if (this.m_PlayerExpSlider == null || this.m_ExpLabel == null)
        {
            return;
        }
        float expRatio = 0f;
        if (this.mMaxExp == 0L)
        {
            this.m_PlayerExpSlider.value = 0f;
        }
        else
        {
            expRatio = this.mCurExp / (float)this.mMaxExp;
            this.m_PlayerExpSlider.value = expRatio;
        }
        this.m_ExpLabel.text = string.Format("{0}%", (expRatio * 100f).ToString("f0"));
    }

    /// <summary>
    /// Scales the bar background to the screen width relative to a 960-wide layout, then places one
    /// marker per experience break. Example: a 1920-wide screen and an authored width of 600 give
    /// 1920 / 960 * 600 = 1200. Pooled markers are reused, and extra clones are made only when the
    /// break list outgrows the pool.
    /// </summary>
    private void ExpSliderShow()
    {
        if (this.m_BackgroudSp != null)
        {
            this.m_BackgroudSpNewWidth = (int)(Screen.width / 960f * this.m_BackgroudSpWidth);
            this.m_BackgroudSp.width = this.m_BackgroudSpNewWidth;
        }
        if (this.m_LineGo == null)
        {
            return;
        }
        // The break list comes from MenuManager; without it, or once OnRemove has cleared the
        // pool, no markers are placed.
        List<float> expBreakList = MenuManager.GetInstance().m_ExpBreakList;
        if (expBreakList == null || this.m_LineGoList == null)
        {
            return;
        }
        GameObject lineGo = null;
        for (int i = 0; i < expBreakList.Count; i++)
        {
            if (i >= this.m_LineGoList.Count)
            {
                lineGo = NGUITools.AddChild(this.m_ExpGo, this.m_LineGo);
                this.m_LineGoList.Add(lineGo);
            }
            else
            {
                lineGo = this.m_LineGoList[i];
            }
            if (!(lineGo == null))
            {
                lineGo.transform.localPosition = this.CacularLinePos(expBreakList[i]);
                lineGo.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Converts a break fraction into a marker position along the scaled bar. Example: with a
    /// scaled width of 1200 and a break of 0.5, the marker sits 600 units right of the slider's x,
    /// at y 0.
    /// </summary>
    private Vector3 CacularLinePos(float line)
    {
        float x = this.m_BackgroudSpNewWidth * line;
        return new Vector3(this.m_ExpPos.x + x, 0f);
    }

    /// <summary>
    /// Chooses the pet action by state. With no live pet entity, stored battle pet data leads to a
    /// summon request when that pet has life left, or to the life panel with a message when it has
    /// none; without that data, the pet panel opens if no pet is active, or a relive prompt appears
    /// if one is. With a pet entity, a living pet opens the pet panel and a dead one gets the
    /// relive prompt.
    /// </summary>
    private void OnClickPetIconBtn()
    {
        PetEntity myPetEntity = PetAIController.GetInstance().GetMyPetEntity();
        if (myPetEntity == null)
        {
            if (PetManager.GetInstance().m_BattlePetUIData != null)
            {
                PBPetInfo activePetById = PetManager.GetInstance().GetActivePetById(PetManager.GetInstance().m_BattlePetUIData.m_EntityID);
                if (activePetById != null && activePetById.life > 0)
                {
                    PetManager.GetInstance().SendActivePet(activePetById.entity_id);
                }
                else
                {
                    // The reset flag on PetManager is set before the life panel opens, alongside
                    // the message asking for more life.
                    PetManager.GetInstance().mIsCurActivePetReset = true;
                    MessageCodeMgr.GetInstance().ShowMessage("PET_NEED_ADD_LIFE");
                    GameUIManager.instance.ShowWindow("pet_life_panel", true, null, null);
                }
            }
            else
            {
                PBPetInfo activePet = PetManager.GetInstance().GetActivePet();
                if (activePet == null)
                {
                    GameUIManager.instance.ShowWindow("pet_background_panel", true, null, null);
                }
                else
                {
                    AffrimManager.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("RelivePetPrompt"), new VoidDelegate(this.PetRelive), null, TConsumeFunction.None);
                }
            }
            return;
        }
        if (!myPetEntity.EntityIsDead())
        {
            GameUIManager.instance.ShowWindow("pet_background_panel", true, null, null);
            return;
        }
        AffrimManager.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("RelivePetPrompt"), new VoidDelegate(this.PetRelive), null, TConsumeFunction.None);
    }

    /// <summary>
    /// Opens the other-player menu for a player target. The id comes from PlayerMenuManager, not
    /// from m_TargetEntiy, so it depends on that manager holding the target's id.
    /// </summary>
    private void OnClickHeadInfoBtn()
    {
        if (this.m_TargetEntiy != null)
        {
            PlayerEntity playerEntity = this.m_TargetEntiy as PlayerEntity;
            if (playerEntity != null)
            {
                OtherCharInfo otherCharInfo = OtherCharManager.GetInstance().GetOtherCharInfo();
                // The shared info object is cleared before the id is set so no fields from an
                // earlier request carry over.
                otherCharInfo.Clear();
                otherCharInfo.playerId = PlayerMenuManager.GetInstance().PlayerId;
                OtherCharManager.GetInstance().ShowOtherCharMenuRequest(otherCharInfo, true);
            }
        }
    }

    /// <summary>
    /// Toggles the HUD layout and disables the head button so it cannot be pressed again mid-slide;
    /// InterfaceFinish or the last tween's finish re-enables it. The VIP object is visible only
    /// while the HUD is hidden.
    /// </summary>
    private void OnClickHeadBtn()
    {
        this.m_IsShow = !this.m_IsShow;
        this.InterfaceShow();
        if (this.m_HeadBtn != null)
        {
            this.m_HeadBtn.enabled = false;
        }
        if (this.m_VipGo != null)
        {
            this.m_VipGo.SetActive(!this.m_IsShow);
        }
    }

    /// <summary>
    /// Animates this panel directly, then broadcasts GEInterfaceShowChange with a hidden flag,
    /// which is the negation of m_IsShow.
    /// </summary>
    private void InterfaceShow()
    {
        this.OnInterfaceShowChange(this.m_IsShow);
        ClientEvent clientEvent = ClientEventManager.Instance.AddEvent(GameEventID.GEInterfaceShowChange);
        if (clientEvent != null)
        {
            clientEvent.AddParameter(!this.m_IsShow);
        }
    }

    /// <summary>
    /// Sends the relive request; it is passed as the confirm callback of the relive prompts.
    /// </summary>
    private void PetRelive()
    {
        PetManager.GetInstance().SendRelivePet();
    }

    /// <summary>
    /// Each scene type asks for confirmation before LeaveDun runs, and only the confirm callback
    /// leaves.
    /// </summary>
    private void OnLeaveClick()
    {
        // "Meet" dungeons ask for confirmation with their own text; confirming leaves as for others.
        if (DungeonManager.GetInstance().GetDunType() == TDungeonType.Meet)
        {
            AffrimManager.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Leave_Meet_Dungeon"), new VoidDelegate(this.LeaveDun), null, TConsumeFunction.None);
        }
        else if (CMapManager.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_Wild || CMapManager.GetInstance().CurScenePlayType == PBEScenePlayType.esPT_BianJing)
        {
            BellaZo.ItemSheet itemSheet = SheetManager.GetInstance().GetItemSheet(xyjClient.Setting.LeaveWildCost);
            if (itemSheet == null)
            {
                AffrimManager.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("GetItemFial"), null, null, TConsumeFunction.None);
                return;
            }
            string text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("LevelWild"), itemSheet.m_Name);
            AffrimManager.GetInstance().ShowAffrimWindow(text, new VoidDelegate(this.LeaveDun), null, TConsumeFunction.None);
        }
        else
        {
            AffrimManager.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("DungeonLeave"), new VoidDelegate(this.LeaveDun), null, TConsumeFunction.None);
        }
    }

    private void OnClickSettingBtn()
    {
        ReturnLoginManagerEx.GetInstance().RequestReturn2Login();
    }

    /// <summary>
    /// Flips auto battle and breaks team AI, so manual control of auto battle takes over from any
    /// team-driven behaviour; the R1 gamepad button calls the same method.
    /// </summary>
    private void OnHangUpClick()
    {
        bool isBattle = !AutoBattleManager.IsAutoBattle;
        this.BattleState(isBattle);
        TeamAIController.GetInstance().BreakTeamAI(true);
    }

    /// <summary>
    /// Opens the option panel with a one-element list holding 1 as its show parameter.
    /// </summary>
    private void OnAutoBattleSettingClicked()
    {
        List<int> list = new List<int>();
        list.Add(1);
        GameUIManager.instance.ShowWindow("option_panel", true, list, null);
    }

    /// <summary>
    /// Asks for a window by id by raising GEUIOPENByID with the id as a string, here "6".
    /// </summary>
    private void OnTradeClicked()
    {
        ClientEvent clientEvent = ClientEventManager.Instance.AddEvent(GameEventID.GEUIOPENByID);
        if (clientEvent != null)
        {
            int windowId = 6;
            clientEvent.AddParameter(windowId.ToString());
        }
    }

    /// <summary>
    /// Acts as a toggle: an open chat panel is closed with rollback. Otherwise, when the chat
    /// channel equals clientChannelCount, chat opens on the universe channel. When chat is still in
    /// guide mode nothing opens, in battlefields the activity channel is used, a stored activity
    /// channel is replaced by universe, and any other stored channel is reopened.
    /// </summary>
    private void OnWorldBtnClick()
    {
        if (GameUIManager.instance.IsPanelVisible("chat_panel"))
        {
            GameUIManager.instance.CloseWindowToRollback("chat_panel");
            return;
        }
        // Guide mode is cleared before the channel checks, so the later GetIsGuide test sees the
        // value after this call.
        ChatManager.GetInstance().SetIsGuide(false);
        if (ChatManager.GetInstance().GetUIChatChannel() == TChatChannel.clientChannelCount)
        {
            ChatManager.GetInstance().ShowChatWindow(TChatChannel.universe, null);
            return;
        }
        if (ChatManager.GetInstance().GetIsGuide())
        {
            return;
        }
        if (ChatManager.GetInstance().IsBattlefield())
        {
            ChatManager.GetInstance().ShowChatWindow(TChatChannel.activity, null);
        }
        else if (ChatManager.GetInstance().GetUIChatChannel() == TChatChannel.activity)
        {
            ChatManager.GetInstance().ShowChatWindow(TChatChannel.universe, null);
        }
        else
        {
            ChatManager.GetInstance().ShowChatWindow(ChatManager.GetInstance().GetUIChatChannel(), null);
        }
    }

    /// <summary>
    /// Opens guild chat in guide mode and records the current group chat count as already seen,
    /// then raises GEGROUPCHATCOUNTCHANGE so listeners recount.
    /// </summary>
    private void OnConfraternityBtnClick()
    {
        ChatManager.GetInstance().SetIsGuide(true);
        ChatManager.GetInstance().ShowChatWindow(TChatChannel.guild, null);
        GroupManager.GetInstance().isFirstGetGroupChatCount = false;
        GroupManager.GetInstance().mPreGroupChatCount = ChatManager.GetInstance().getGroupAllChatInfoCount();
        ClientEventManager.Instance.AddEvent(GameEventID.GEGROUPCHATCOUNTCHANGE);
    }

    /// <summary>
    /// Shows a skill name made of up to four sprites. The string parameter has the form
    /// atlas#sprite:atlas#sprite:..., so it needs both '#' and ':'. Example: "A#s1:A#s2" fills
    /// image 0 with s1 and image 1 with s2. The atlas of the first entry is requested with a
    /// completion callback; if it is already available, every image takes that one atlas, otherwise
    /// nothing shows until OnAtlasLoadComplete runs.
    /// </summary>
    private void OnShowUserSkillName(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        string text = string.Empty;
        eve.GetParameterString(ref text, 0);
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        if (this.skillAnimation == null)
        {
            return;
        }
        if (!text.Contains("#") || !text.Contains(":"))
        {
            return;
        }
        // The split array is stored in a field because the load callback rebuilds the sprites from
        // it.
        this.spriteArray = text.Split(new char[]
        {
            ':'
        });
        if (this.spriteArray.Length >= 1)
        {
            string[] firstAtlasAndSprite = this.spriteArray[0].Split(new char[]
            {
                '#'
            });
            if (this.skillNameSpriteArray == null)
            {
                return;
            }
            UISprite sprite = null;
            if (this.skillNameSpriteArray.Length > 0)
            {
                sprite = this.skillNameSpriteArray[0];
            }
            UIAtlas atlasResource = UIResourceManager.instance.GetAtlasResource(firstAtlasAndSprite[0], sprite, new WWWLoaderBatch.BatchComplete(this.OnAtlasLoadComplete));
            if (atlasResource != null)
            {
                // Entries past the four images are ignored, and entries without a sprite part
                // after '#' leave their image unchanged.
                for (int i = 0; i < this.spriteArray.Length; i++)
                {
                    if (i >= this.skillNameSpriteArray.Length)
                    {
                        break;
                    }
                    if (this.spriteArray[i] == null || this.skillNameSpriteArray[i] == null)
                    {
                        continue;
                    }
                    string[] atlasAndSprite = this.spriteArray[i].Split(new char[]
                    {
                        '#'
                    });
                    if (atlasAndSprite == null || atlasAndSprite.Length < 2)
                    {
                        continue;
                    }
                    this.skillNameSpriteArray[i].atlas = atlasResource;
                    this.skillNameSpriteArray[i].spriteName = atlasAndSprite[1];
                }
                if (this.bgSprite == null || this.skillWindow == null || this.skillAnimation == null)
                {
                    return;
                }
                // The background sprite comes from the same atlas. InitSkillNameUIState resets the
                // bar and stops the animation so Play starts from the beginning.
                this.bgSprite.atlas = atlasResource;
                this.bgSprite.spriteName = "dazhaodi";
                this.InitSkillNameUIState();
                this.skillWindow.SetActive(true);
                this.skillAnimation.Play();
            }
        }
    }

    /// <summary>
    /// Runs after an atlas load finishes and resolves each entry's own atlas without a further
    /// callback. The background takes the atlas of the last entry that resolved; when none resolved
    /// it is assigned null, and the window is still activated and played.
    /// </summary>
    private void OnAtlasLoadComplete(WWWLoaderBatch loaderBatch)
    {
        if (this.spriteArray == null || this.skillNameSpriteArray == null)
        {
            return;
        }
        UIAtlas uIAtlas = null;
        for (int i = 0; i < this.spriteArray.Length; i++)
        {
            if (i >= this.skillNameSpriteArray.Length)
            {
                break;
            }
            if (this.spriteArray[i] != null)
            {
                string[] atlasAndSprite = this.spriteArray[i].Split(new char[]
                {
                    '#'
                });
                if (atlasAndSprite != null && atlasAndSprite.Length > 1)
                {
                    UISprite uISprite = this.skillNameSpriteArray[i];
                    UIAtlas atlasResource = UIResourceManager.instance.GetAtlasResource(atlasAndSprite[0], uISprite, null);
                    if (atlasResource != null)
                    {
                        uISprite.atlas = atlasResource;
                        uISprite.spriteName = atlasAndSprite[1];
                        uIAtlas = atlasResource;
                    }
                }
            }
        }
        if (this.bgSprite == null || this.skillWindow == null || this.skillAnimation == null)
        {
            return;
        }
        this.bgSprite.atlas = uIAtlas;
        this.bgSprite.spriteName = "dazhaodi";
        this.InitSkillNameUIState();
        this.skillWindow.SetActive(true);
        this.skillAnimation.Play();
    }

    /// <summary>
    /// Resets the skill-name bar to 0 and stops the animation, so the next Play restarts it instead
    /// of carrying on mid-clip.
    /// </summary>
    private void InitSkillNameUIState()
    {
        if (this.skillNameBar == null || this.skillAnimation == null)
        {
            return;
        }
        this.skillNameBar.value = 0f;
        this.skillAnimation.Stop();
    }

    /// <summary>
    /// Re-enables the head button when any interface-finish event arrives, ending the lock that
    /// OnClickHeadBtn set.
    /// </summary>
    private void InterfaceFinish(ClientEvent eve)
    {
        if (this.m_HeadBtn != null)
        {
            this.m_HeadBtn.enabled = true;
        }
    }

    /// <summary>
    /// Follows the shared GEInterfaceShowChange event outside the main city. Its bool parameter
    /// means hidden, so it is negated before the slide starts.
    /// </summary>
    private void InterfaceShowFinish(ClientEvent eve)
    {
        if (CMapManager.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_MainCity)
        {
            return;
        }
        if (eve == null)
        {
            return;
        }
        bool isHidden = false;
        eve.GetParameterBool(ref isHidden, 0);
        bool isShow = !isHidden;
        this.OnInterfaceShowChange(isShow);
    }

    /// <summary>
    /// Shows or hides the target frames and the head frame together from the event's bool.
    /// </summary>
    private void TopMenuChange(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        bool isShow = false;
        eve.GetParameterBool(ref isShow, 0);
        this.ShowBloodSlider(isShow);
    }

    private void ShowBloodSlider(bool mShow)
    {
        if (this.m_BossGo != null)
        {
            this.m_BossGo.gameObject.SetActive(mShow);
        }
        if (this.m_SmallMonsterGo != null)
        {
            this.m_SmallMonsterGo.gameObject.SetActive(mShow);
        }
        if (this.m_HeadGo != null)
        {
            this.m_HeadGo.gameObject.SetActive(mShow);
            // Showing the head frame again re-runs ShowPetInfo, because the pet frame may have
            // changed while it was hidden.
            if (mShow)
            {
                this.ShowPetInfo(null);
            }
        }
    }

    /// <summary>
    /// Slides each tweened window between its saved endpoints: hiding snaps to from and tweens to
    /// to, showing snaps to to and tweens back to from. Each tween's onFinished is pointed at
    /// OnShowFinished and the finish counter restarts at 0.
    /// </summary>
    private void OnInterfaceShowChange(bool isShow)
    {
        this.m_FinishIndex = 0;
        if (this.m_TweenPosList == null)
        {
            return;
        }
        // The tween on the current target frame's parent is re-enabled so that frame moves with
        // the HUD.
        this.SetBossHpEnable(true);
        for (int i = 0; i < this.m_TweenPosList.Count; i++)
        {
            if (!(this.m_TweenPosList[i] == null) && i < this.m_TweenPosVecList.Count)
            {
                EventDelegate.Set(this.m_TweenPosList[i].onFinished, new EventDelegate.Callback(this.OnShowFinished));
                if (!isShow)
                {
                    this.m_TweenPosList[i].transform.localPosition = this.m_TweenPosVecList[i].m_From;
                    TweenPosition.Begin(this.m_TweenPosList[i].gameObject, MenuManager.GetInstance().m_TopTweenTime, this.m_TweenPosVecList[i].m_To);
                }
                else
                {
                    this.m_TweenPosList[i].transform.localPosition = this.m_TweenPosVecList[i].m_To;
                    TweenPosition.Begin(this.m_TweenPosList[i].gameObject, MenuManager.GetInstance().m_TopTweenTime, this.m_TweenPosVecList[i].m_From);
                }
            }
        }
    }

    /// <summary>
    /// Counts tween completions and re-enables the head button on the last one. Example: with two
    /// tweens, the counter is 0 at the first finish and 1 at the second, which equals Count - 1, so
    /// the button is enabled then.
    /// </summary>
    private void OnShowFinished()
    {
        if (this.m_TweenPosList == null)
        {
            return;
        }
        if (this.m_FinishIndex == this.m_TweenPosList.Count - 1 && this.m_HeadBtn != null)
        {
            this.m_HeadBtn.enabled = true;
        }
        this.m_FinishIndex++;
    }

    /// <summary>
    /// Reads the show flag and, when a second parameter is present, the target's dataset id; a
    /// missing id stays 0.
    /// </summary>
    private void OnBossUIChange(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        bool isShow = false;
        uint datasetID = 0u;
        eve.GetParameterBool(ref isShow, 0);
        if (eve.GetParametersCout() > 1)
        {
            eve.GetParameterUInt32(ref datasetID, 1);
        }
        this.SetTargetInfoShowFlag(isShow, datasetID);
    }

    /// <summary>
    /// Hides the current frame, or picks and fills the frame for the target with this dataset id.
    /// Showing is refused when GameClient does not allow the selected-target info. Boss NPCs, and
    /// every target in guild battle scenes, use the boss frame and hide the normal one; other
    /// targets do the reverse.
    /// </summary>
    private void SetTargetInfoShowFlag(bool isShow, uint datasetID = 0)
    {
        if (!GameClient.Instance.isCanShowSelectTargetInfo())
        {
            isShow = false;
        }
        if (!isShow)
        {
            if (this.m_CurTargetUIInfo != null)
            {
                this.m_CurTargetUIInfo.SetShowFlag(false);
            }
            this.m_CurTargetUIInfo = null;
        }
        else
        {
            // An unknown dataset id still shows the chosen frame, but its head, name and health
            // are left from before.
            CharacterEntity characterEntity = EntityManager.Instance.GetEntityByDatasetId(datasetID) as CharacterEntity;
            NPCEntity nPCEntity = characterEntity as NPCEntity;
            if (this.IfNeedChangeBossLifeBar2MonsterLifeBar() || (nPCEntity != null && nPCEntity.IsBoss()))
            {
                if (this.m_NormalTargetUIInfo != null)
                {
                    this.m_NormalTargetUIInfo.SetShowFlag(false);
                }
                this.m_CurTargetUIInfo = this.m_BossTargetUIInfo;
            }
            else
            {
                if (this.m_BossTargetUIInfo != null)
                {
                    this.m_BossTargetUIInfo.SetShowFlag(false);
                }
                this.m_CurTargetUIInfo = this.m_NormalTargetUIInfo;
            }
            if (this.m_CurTargetUIInfo != null)
            {
                this.m_CurTargetUIInfo.SetShowFlag(true);
            }
            if (characterEntity != null)
            {
                this.m_TargetEntiy = characterEntity;
                this.SetTargetHead(characterEntity);
                if (characterEntity.IsPet())
                {
                    // Pet targets get their short name formatted into the PetNameHead string;
                    // other targets show the short name alone.
                    this.PetNameStr = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetNameHead"), characterEntity.GetShortName());
                    this.SetTargetName(this.PetNameStr);
                }
                else
                {
                    this.SetTargetName(characterEntity.GetShortName());
                }
                // RefreshTargetInfo then starts HP tracking for this target's slot and fills in
                // its health and level.
                this.RefreshTargetInfo(characterEntity.GetSlot());
            }
            // The tween on the shown frame's parent is disabled so the frame is not moved by a HUD
            // slide while in use.
            this.SetBossHpEnable(false);
        }
    }

    /// <summary>
    /// True only in guild battle scenes, where SetTargetInfoShowFlag routes every target to the
    /// boss frame.
    /// </summary>
    private bool IfNeedChangeBossLifeBar2MonsterLifeBar()
    {
        PBEScenePlayType curScenePlayType = CMapManager.GetInstance().CurScenePlayType;
        return curScenePlayType == PBEScenePlayType.eSPT_GuildBattle;
    }

    /// <summary>
    /// Sets the player's head icon and level text from the user entity, when it exists; both OnShow
    /// and the GEUserCreated event call it.
    /// </summary>
    private void OnUserReady(ClientEvent eve)
    {
        UserEntity userEntity = EntityManager.Instance.GetUserEntity();
        if (userEntity != null)
        {
            if (this.m_SpriteIconBase != null)
            {
                string text = string.Empty;
                string text2 = string.Empty;
                userEntity.GetHeadIcon(ref text, ref text2);
                this.m_SpriteIconBase.SetIcon(text, text2, DefaultIconType.DIT_Item);
            }
            this.SetPlayerLevel(userEntity.GetLevelValue().ToString());
        }
        this.OnVipLevelChanged(null);
    }

    /// <summary>
    /// The new experience value is read straight into mCurExp before the bar is redrawn.
    /// </summary>
    private void OnExpChanged(ClientEvent eve)
    {
        eve.GetParameterInt64(ref this.mCurExp, 0);
        this.FlushExpBar();
    }

    /// <summary>
    /// Only the stored maximum changes; the bar shows the new ratio on the next experience change.
    /// </summary>
    private void OnMaxExpChanged(ClientEvent eve)
    {
        eve.GetParameterInt64(ref this.mMaxExp, 0);
    }

    private void OnSetPlayerLevel(ClientEvent eve)
    {
        string level = string.Empty;
        eve.GetParameterString(ref level, 0);
        this.SetPlayerLevel(level);
    }

    /// <summary>
    /// Binds the six shortcut slots to their skill slots and the medicine slot to player medicine.
    /// Icons are flushed only for objects active in the hierarchy. The medicine slot is hidden in
    /// ChallengePvP and SinglePvP scenes and re-shown anywhere else.
    /// </summary>
    private void OnShortcutDBInitFinish(ClientEvent eve)
    {
        if (this.mShortcutButtons != null)
        {
            BattleModule.EmSkillSlot[] skillSlots = new BattleModule.EmSkillSlot[]
            {
                BattleModule.EmSkillSlot.MagicWeapon,
                BattleModule.EmSkillSlot.PlayerNormalAttack,
                BattleModule.EmSkillSlot.Skill1,
                BattleModule.EmSkillSlot.Skill2,
                BattleModule.EmSkillSlot.Skill3,
                BattleModule.EmSkillSlot.Skill4
            };
            if (skillSlots == null)
            {
                return;
            }
            for (int i = 0; i < 6; i++)
            {
                if (i < this.mShortcutButtons.Length && this.mShortcutButtons[i] != null && i < skillSlots.Length)
                {
                    this.mShortcutButtons[i].ResetSkillSlot(skillSlots[i]);
                    if (this.mShortcutButtons[i].gameObject.activeInHierarchy)
                    {
                        this.mShortcutButtons[i].FlushSkillIconShow();
                    }
                }
            }
        }
        if (this.mMedicinalButton == null)
        {
            return;
        }
        PBEScenePlayType curScenePlayType = CMapManager.GetInstance().CurScenePlayType;
        if (curScenePlayType == PBEScenePlayType.eSPT_ChallengePvP || curScenePlayType == PBEScenePlayType.eSPT_SinglePvP)
        {
            this.mMedicinalButton.gameObject.SetActive(false);
            return;
        }
        this.mMedicinalButton.gameObject.SetActive(true);
        this.mMedicinalButton.ResetMedicine(BattleModule.EmMedicineType.PlayerMedicine);
        if (this.mMedicinalButton.gameObject.activeInHierarchy)
        {
            this.mMedicinalButton.FlushMedicineIconShow();
        }
    }

    private void OnHungUpChange(ClientEvent eve)
    {
        this.FlushHungUp();
    }

    /// <summary>
    /// Shows the hang-up button only when AutoBattleManager allows auto battle in the current
    /// state.
    /// </summary>
    private void FlushHungUp()
    {
        if (!AutoBattleManager.GetInstance().IfCanAutoBattle())
        {
            this.SetHungUpShowFlag(false);
        }
        else
        {
            this.SetHungUpShowFlag(true);
        }
    }

    /// <summary>
    /// Whatever bShow is, the settings button follows whether auto battle is running. The hang-up
    /// particle plays while auto battle runs and is hidden otherwise, but only when the hang-up
    /// button exists.
    /// </summary>
    private void SetHungUpShowFlag(bool bShow)
    {
        if (this.m_AutoBattleSetting != null)
        {
            this.m_AutoBattleSetting.gameObject.SetActive(AutoBattleManager.IsAutoBattle);
        }
        if (this.m_HangUpBtn == null)
        {
            return;
        }
        this.m_HangUpBtn.gameObject.SetActive(bShow);
        if (this.m_HangUpParticle == null)
        {
            return;
        }
        if (AutoBattleManager.IsAutoBattle)
        {
            this.m_HangUpParticle.gameObject.SetActive(true);
            this.m_HangUpParticle.OnPlay(0);
            return;
        }
        if (!AutoBattleManager.IsAutoBattle)
        {
            this.m_HangUpParticle.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Outside the main city, opens or closes the battle interface panel from the event's bool.
    /// </summary>
    private void OnMainInterfaceChange(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        if (CMapManager.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_MainCity)
        {
            return;
        }
        bool isShow = false;
        eve.GetParameterBool(ref isShow, 0);
        GameUIManager.instance.ShowWindow("battle_interface_panel", isShow, null, null);
    }

    /// <summary>
    /// Selects the nearest friendly entity and starts talking to it, then stops the talk button
    /// effect. Nothing happens when no friendly entity is nearby; the L1 gamepad button calls the
    /// same method.
    /// </summary>
    private void OnClickNpcBtn()
    {
        UserEntity userEntity = EntityManager.Instance.GetUserEntity();
        if (userEntity == null)
        {
            return;
        }
        CharacterEntity nearFriendlyEntity = UserController.Instance.GetNearFriendlyEntity();
        if (nearFriendlyEntity != null)
        {
            userEntity.Selection = nearFriendlyEntity.GetSlot();
            UserController.Instance.TalkToCharacterEntity();
            this.SetTalkBtnEffectShowFlag(false);
        }
    }

    private void OnClickMailBtn()
    {
        GameUIManager.instance.ShowWindow("mail_panel", true, null, null);
    }

    /// <summary>
    /// Shows the mail dot while RedIconManger reports any mail items and hides it at zero.
    /// </summary>
    private void MailItemAdd(ClientEvent eve)
    {
        uint countOfItems = RedIconManger.GetInstance().GetCountOfItems(RedIconType.MAIL);
        if (countOfItems > 0u)
        {
            if (this.m_MallDot != null)
            {
                this.m_MallDot.gameObject.SetActive(true);
            }
        }
        else if (this.m_MallDot != null)
        {
            this.m_MallDot.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Event wrapper for the talk effect; events without parameters are ignored rather than read as
    /// false.
    /// </summary>
    private void SetTalkBtnEffectShowFlag(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() == 0)
        {
            return;
        }
        bool bShow = false;
        eve.GetParameterBool(ref bShow, 0);
        this.SetTalkBtnEffectShowFlag(bShow);
    }

    /// <summary>
    /// The talk button follows the dialog-button flag kept by CDialogBtnShowController; the null
    /// default lets OnShow call it directly.
    /// </summary>
    private void SetTalkBtnShowFlag(ClientEvent eve = null)
    {
        if (this.m_NpcBtn == null)
        {
            return;
        }
        this.m_NpcBtn.gameObject.SetActive(CDialogBtnShowController.GetInstance().IsShowDialogBtn);
    }

    /// <summary>
    /// Redraws the health bar only for the tracked slot. The byte parameter starts at 255, so an
    /// event whose slot cannot be read only updates when 255 is the tracked slot.
    /// </summary>
    private void MoinsterHPChange(ClientEvent eve)
    {
        if (eve.GetParametersCout() == 0)
        {
            return;
        }
        byte slotId = 255;
        eve.GetParameterByte(ref slotId, 0);
        if (this.mCurSelectSlot != slotId)
        {
            return;
        }
        this.UpdateHpBar(slotId);
    }

    /// <summary>
    /// Shows the level from the user's target observer. Called with null, from RefreshTargetLevel
    /// for non-NPC targets, it always applies. With an event it applies only when the tracked slot
    /// holds a player.
    /// </summary>
    public void OnTargetInfoChange(ClientEvent eve)
    {
        UserEntity userEntity = EntityManager.Instance.GetUserEntity();
        if (userEntity == null)
        {
            return;
        }
        byte b = userEntity.GetTargetObserver().Level;
        if (eve == null)
        {
            this.SetTargetLevel(b);
            return;
        }
        CharacterEntity characterEntity = EntityManager.Instance.GetEntity(this.mCurSelectSlot) as CharacterEntity;
        if (characterEntity == null || !characterEntity.IsPlayer())
        {
            return;
        }
        this.SetTargetLevel(b);
    }

    private void OnMonsterLevelChanged(ClientEvent eve)
    {
        this.RefreshTargetLevel();
    }

    /// <summary>
    /// Draws the current target's shown HP against its shown maximum on the current frame's
    /// progress bar.
    /// </summary>
    private void UpdateHpBar(byte slotId)
    {
        if (this.m_CurTargetUIInfo == null)
        {
            return;
        }
        CharacterEntity characterEntity = EntityManager.Instance.GetEntity(slotId) as CharacterEntity;
        if (characterEntity == null)
        {
            return;
        }
        this.SetProgress(this.m_CurTargetUIInfo.m_ProgressBar, characterEntity.GetCurShowHp(), characterEntity.GetCurShowMaxHp());
    }

    /// <summary>
    /// Enables or disables the tweens whose object name equals the name of the current frame's
    /// parent, so a frame in use can be kept out of HUD slides.
    /// </summary>
    private void SetBossHpEnable(bool enable)
    {
        if (this.m_TweenPosList == null || this.m_CurTargetUIInfo == null || this.m_CurTargetUIInfo.m_Parent == null)
        {
            return;
        }
        for (int i = 0; i < this.m_TweenPosList.Count; i++)
        {
            if (!(this.m_TweenPosList[i] == null))
            {
                if (this.m_TweenPosList[i].name.Equals(this.m_CurTargetUIInfo.m_Parent.name))
                {
                    this.m_TweenPosList[i].enabled = enable;
                }
            }
        }
    }

    /// <summary>
    /// Refreshes the level for whatever entity the user has selected.
    /// </summary>
    private void RefreshTargetLevel()
    {
        UserEntity userEntity = EntityManager.Instance.GetUserEntity();
        if (userEntity == null)
        {
            return;
        }
        byte selection = userEntity.Selection;
        EntityCL entity = EntityManager.Instance.GetEntity(selection);
        this.RefreshTargetLevel(entity);
    }

    /// <summary>
    /// NPCs show their own level, cast to byte; any other entity type goes through
    /// OnTargetInfoChange with a null event to use the target observer's level.
    /// </summary>
    private void RefreshTargetLevel(EntityCL target)
    {
        if (target == null)
        {
            return;
        }
        if (target.GetEntityType() == EntityType.NPC)
        {
            NPCEntity nPCEntity = target as NPCEntity;
            if (nPCEntity != null)
            {
                this.SetTargetLevel((byte)nPCEntity.mLevel);
            }
        }
        else
        {
            this.OnTargetInfoChange(null);
        }
    }

    /// <summary>
    /// Sets the head of the current frame. Players and the user get their two head-icon strings
    /// wrapped in a rich-label image tag; other targets supply their own head image markup. If
    /// either icon string is empty, the previous head is left in place.
    /// </summary>
    public void SetTargetHead(T3GameClient.CharacterEntity target)
    {
        if (target == null)
        {
            return;
        }
        string targetHead = string.Empty;
        if (target.IsPlayer() || target.IsUser())
        {
            string text = string.Empty;
            string text2 = string.Empty;
            target.GetHeadIcon(ref text, ref text2);
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(text2))
            {
                return;
            }
            targetHead = string.Format("<I=0,64,64,0>#{0}:{1}</I>", text, text2);
        }
        else
        {
            targetHead = target.GetHeadIconImg();
        }
        if (this.m_CurTargetUIInfo != null)
        {
            this.m_CurTargetUIInfo.SetTargetHead(targetHead);
        }
    }

    public void SetTargetName(string name)
    {
        if (this.m_CurTargetUIInfo != null)
        {
            this.m_CurTargetUIInfo.SetTargetName(name);
        }
    }

    public void SetTargetLevel(byte level)
    {
        if (this.m_CurTargetUIInfo != null)
        {
            this.m_CurTargetUIInfo.SetTargetLevel(level);
        }
    }

    /// <summary>
    /// Fills a progress bar with current over maximum and a "current/max" label. Negative current
    /// values are clamped to 0, so -5 of 100 shows as 0 and "0/100". A maximum below 1 shows a full
    /// bar with an empty label instead of dividing by zero.
    /// </summary>
    public void SetProgress(T3GameClient.CustomProgressBar progress, int currentValue, int maxValue)
    {
        if (progress == null)
        {
            return;
        }
        progress.SetActive(true);
        if (currentValue < 0)
        {
            currentValue = 0;
        }
        if (maxValue < 1)
        {
            progress.SetProgressValue(1f);
            progress.SetLabel1(string.Empty);
            return;
        }
        float progressValue = (float)currentValue / (float)maxValue;
        progress.SetProgressValue(progressValue);
        string text = currentValue + "/" + maxValue;
        progress.SetLabel1(text);
    }

    /// <summary>
    /// Stops HP tracking by resetting the tracked slot to -1, the value no byte slot can match.
    /// </summary>
    private void RemoveOldListenRenderTarget()
    {
        this.mCurSelectSlot = -1;
    }

    /// <summary>
    /// Switches tracking to a new slot and fills the current frame with that entity's head, name,
    /// health and level. Tracking is cleared first, so if the slot holds no character or no frame
    /// is shown, no slot is tracked afterwards.
    /// </summary>
    private void RefreshTargetInfo(int slot)
    {
        this.RemoveOldListenRenderTarget();
        CharacterEntity characterEntity = T3GameClient.Singleton<EntityManager>.GetInstance().GetEntity(slot) as CharacterEntity;
        if (characterEntity == null || this.m_CurTargetUIInfo == null)
        {
            return;
        }
        this.m_TargetEntiy = characterEntity;
        this.mCurSelectSlot = slot;
        this.SetTargetHead(characterEntity);
        if (characterEntity.IsPet())
        {
            this.PetNameStr = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetNameHead"), characterEntity.GetShortName());
            this.SetTargetName(this.PetNameStr);
        }
        else
        {
            this.SetTargetName(characterEntity.GetShortName());
        }
        this.SetProgress(this.m_CurTargetUIInfo.m_ProgressBar, characterEntity.GetCurShowHp(), characterEntity.GetCurShowMaxHp());
        this.RefreshTargetLevel(characterEntity);
    }

    /// <summary>
    /// Fills the pet frame from the live pet entity when one exists, or else from PetManager's
    /// stored battle pet data. With neither, FightNotice decides between hiding the frame and
    /// prompting for a pet. With a live entity, PetManager.Clear is called before the labels are
    /// set.
    /// </summary>
    private void ShowPetInfo(ClientEvent eve)
    {
        if (this.m_PetGo == null)
        {
            return;
        }
        bool hasPet = false;
        PetEntity myPetEntity = T3GameClient.Singleton<PetAIController>.GetInstance().GetMyPetEntity();
        if (myPetEntity == null)
        {
            hasPet = (PetManager.GetInstance().m_BattlePetUIData != null);
        }
        else
        {
            hasPet = true;
            PetManager.GetInstance().Clear();
        }
        if (!hasPet)
        {
            this.FightNotice();
            return;
        }
        this.m_PetGo.SetActive(hasPet);
        if (myPetEntity != null)
        {
            if (this.m_PetNameLabel != null)
            {
                this.m_PetNameLabel.text = myPetEntity.GetShortName();
                BellaZo.PetSheet petSheet = SheetManager.GetInstance().GetPetSheet(myPetEntity.getSheetID().ID);
                if (petSheet != null)
                {
                    // The name colour comes from the pet sheet's class, cast to the item class
                    // used for font colours.
                    this.m_PetNameLabel.color = ClientCommon.GetPetFontColor((TItemClass)((int)petSheet.PetClass));
                }
            }
            if (this.m_PetHeadIconLabel != null)
            {
                this.m_PetHeadIconLabel.text = myPetEntity.GetHeadIconImg();
            }
        }
        else if (this.m_PetNameLabel != null)
        {
            this.m_PetNameLabel.text = PetManager.GetInstance().m_BattlePetUIData.m_PetName;
            this.m_PetNameLabel.color = PetManager.GetInstance().m_BattlePetUIData.m_PetNameColor;
        }
        // The level is drawn last, where the stored battle pet data, if present, takes precedence
        // over the entity's level.
        this.FlushMyPetLevel(null);
    }

    /// <summary>
    /// With no pets at all the frame is hidden. With pets but none active, the frame shows the
    /// PetFight prompt, empties the name and level, and starts the notice effect. With an active
    /// pet that is not spawned, the frame is left as it is.
    /// </summary>
    private void FightNotice()
    {
        if (this.m_PetGo == null)
        {
            return;
        }
        List<PBPetInfo> petList = T3GameClient.Singleton<PetManager>.GetInstance().GetPetList();
        if (petList == null || petList.Count == 0)
        {
            this.m_PetGo.SetActive(false);
            return;
        }
        if (PetManager.GetInstance().GetActivePet() == null)
        {
            this.m_PetGo.SetActive(true);
            if (this.m_PetHeadIconLabel)
            {
                this.m_PetHeadIconLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetFight");
            }
            if (this.m_PetNameLabel != null)
            {
                this.m_PetNameLabel.text = string.Empty;
            }
            if (this.m_PetLevelLabel != null)
            {
                this.m_PetLevelLabel.text = string.Empty;
            }
            this.m_IsShowPetNoticeEffect = true;
            this.SetPetNoticeEffectShowFlag(true);
        }
    }

    /// <summary>
    /// Writes the pet entity's level, then overwrites it with the stored battle pet level when that
    /// data exists; with neither, the label keeps its old text.
    /// </summary>
    private void FlushMyPetLevel(ClientEvent eve)
    {
        if (this.m_PetLevelLabel == null)
        {
            return;
        }
        PetEntity myPetEntity = PetAIController.GetInstance().GetMyPetEntity();
        if (myPetEntity != null)
        {
            this.m_PetLevelLabel.text = myPetEntity.GetLevelValue().ToString();
        }
        if (PetManager.GetInstance().m_BattlePetUIData != null)
        {
            this.m_PetLevelLabel.text = PetManager.GetInstance().m_BattlePetUIData.m_PetLevel.ToString();
        }
    }

    /// <summary>
    /// Opens the selection panel in battle mode and passes the current mode so it can be marked.
    /// </summary>
    private void OnClickBattleModeBtn()
    {
        CommonSelectManager.GetInstance().InitSelectInfo(CommonSelectType.CST_BattleMode, null, "cst_default_title", true);
        GameUIManager.instance.ShowWindow("skill_select_panel", true, this.m_AttactMode, null);
    }

    /// <summary>
    /// Maps the server mode number to a TAttactMode, its label and its button sprite: 0 peace, 1
    /// all-kill, 2 guild, 3 camp, and any other value falls back to peace. The target-type tabs are
    /// hidden only for mode 0, so an unknown mode shows the peace look with the tabs visible.
    /// </summary>
    private void SetBattleModeInfo(int actualAttackMode)
    {
        switch (actualAttackMode)
        {
            case 0:
                this.m_AttactMode = TAttactMode.Peace;
                if (this.m_BattleName != null)
                {
                    this.m_BattleName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("PeaceMode");
                }
                if (this.m_BattleImg != null)
                {
                    this.m_BattleImg.spriteName = "PKg";
                }
                break;
            case 1:
                this.m_AttactMode = TAttactMode.AllKill;
                if (this.m_BattleName != null)
                {
                    this.m_BattleName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("KillMode");
                }
                if (this.m_BattleImg != null)
                {
                    this.m_BattleImg.spriteName = "PKr";
                }
                break;
            case 2:
                this.m_AttactMode = TAttactMode.Guide;
                if (this.m_BattleName != null)
                {
                    this.m_BattleName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GuildMode");
                }
                if (this.m_BattleImg != null)
                {
                    this.m_BattleImg.spriteName = "PKb";
                }
                break;
            case 3:
                this.m_AttactMode = TAttactMode.Camp;
                if (this.m_BattleName != null)
                {
                    this.m_BattleName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CampMode");
                }
                if (this.m_BattleImg != null)
                {
                    this.m_BattleImg.spriteName = "PKp";
                }
                break;
            default:
                this.m_AttactMode = TAttactMode.Peace;
                if (this.m_BattleName != null)
                {
                    this.m_BattleName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("PeaceMode");
                }
                if (this.m_BattleImg != null)
                {
                    this.m_BattleImg.spriteName = "PKg";
                }
                break;
        }
        if (actualAttackMode == 0)
        {
            this.SetSelectAttackTargetTypeShowFlag(false);
        }
        else
        {
            this.SetSelectAttackTargetTypeShowFlag(true);
        }
    }

    private bool AdjustIfCanChangeMode()
    {
        if (CMapManager.GetInstance().AllowChangeMode)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Hides the mode button and the target tabs in maps that forbid changing mode. Otherwise both
    /// are shown and the mode is read from the user. Modes that are not custom leave the label as
    /// it was. In maps that use a default PK mode, the first mode seen becomes the default, and a
    /// later different mode is reset to that default without relabelling here.
    /// </summary>
    private void FlushBattleModeName(ClientEvent eve)
    {
        if (!this.AdjustIfCanChangeMode())
        {
            this.SetBattleModeShowFlag(false);
            this.SetSelectAttackTargetTypeShowFlag(false);
            return;
        }
        this.SetBattleModeShowFlag(true);
        this.SetSelectAttackTargetTypeShowFlag(true);
        UserEntity userEntity = EntityManager.Instance.GetUserEntity();
        if (userEntity == null)
        {
            return;
        }
        int attackMode = userEntity.GetAttackMode();
        if (!AttackModeManager.GetInstance().IsCustomAttackMode(attackMode))
        {
            return;
        }
        if (CMapManager.GetInstance().IsUseDefaultPkMode)
        {
            if (userEntity.DefaultAttackMode == -1)
            {
                userEntity.DefaultAttackMode = attackMode;
            }
            else if (userEntity.DefaultAttackMode != attackMode)
            {
                userEntity.SetAttackMode(userEntity.DefaultAttackMode);
                return;
            }
        }
        this.SetBattleModeInfo(attackMode);
    }

    private void SetBattleModeShowFlag(bool bShow)
    {
        if (this.m_BattleModeBtn == null)
        {
            return;
        }
        this.m_BattleModeBtn.gameObject.SetActive(bShow);
    }

    /// <summary>
    /// Raises GERockerTouch with true for whatever listens to joystick touches; it needs no panel
    /// instance.
    /// </summary>
    public static void ResetJoyStick()
    {
        ClientEvent clientEvent = ClientEventManager.Instance.AddEvent(GameEventID.GERockerTouch);
        if (clientEvent != null)
        {
            clientEvent.AddParameter(true);
        }
    }

    /// <summary>
    /// Hiding the tabs resets the user's attack target type to 0. Showing them applies the stored
    /// default, seeding it with 2 when unset (-1), and presses the matching tab: 1 presses the
    /// player tab, 2 the monster tab, other values press neither.
    /// </summary>
    private void SetSelectAttackTargetTypeShowFlag(bool bShow)
    {
        if (this.m_SelectAttackTargetType == null)
        {
            return;
        }
        UserEntity userEntity = EntityManager.Instance.GetUserEntity();
        if (userEntity == null)
        {
            return;
        }
        this.m_SelectAttackTargetType.SetActive(bShow);
        if (!bShow)
        {
            userEntity.SetAttactTargetType(0);
            return;
        }
        int attackTargetType = userEntity.GetAttackTargetType();
        if (userEntity.m_nDefaultAttackTargetType == -1)
        {
            userEntity.m_nDefaultAttackTargetType = 2;
        }
        userEntity.SetAttactTargetType(userEntity.m_nDefaultAttackTargetType);
        attackTargetType = userEntity.GetAttackTargetType();
        switch (attackTargetType)
        {
            case 1:
                if (this.m_SelectAttackPlayer != null)
                {
                    this.m_SelectAttackPlayer.pressed = true;
                    return;
                }
                return;
            case 2:
                if (this.m_SelectAttackMonster != null)
                {
                    this.m_SelectAttackMonster.pressed = true;
                    return;
                }
                return;
            default:
                return;
        }
    }

    /// <summary>
    /// Makes players the default and current attack target type. A selected target that is neither
    /// a player nor a pet has its selection replaced with slot 255; players and pets stay selected.
    /// </summary>
    private void AttackPlayerTabClick(ExUIWidget widget)
    {
        UserEntity userEntity = EntityManager.Instance.GetUserEntity();
        if (userEntity == null)
        {
            return;
        }
        userEntity.m_nDefaultAttackTargetType = 1;
        userEntity.SetAttactTargetType(1);
        CharacterEntity selection = userEntity.GetSelection();
        if (selection != null && !selection.IsPlayer() && !selection.IsPet())
        {
            userEntity.Selection = 255;
        }
    }

    /// <summary>
    /// Makes monsters the default and current attack target type. A selected player or pet has its
    /// selection replaced with slot 255; other targets stay selected.
    /// </summary>
    private void AttackMonsterTabClick(ExUIWidget widget)
    {
        UserEntity userEntity = EntityManager.Instance.GetUserEntity();
        if (userEntity == null)
        {
            return;
        }
        userEntity.m_nDefaultAttackTargetType = 2;
        userEntity.SetAttactTargetType(2);
        CharacterEntity selection = userEntity.GetSelection();
        if (selection != null)
        {
            if (selection.IsPlayer() || selection.IsPet())
            {
                userEntity.Selection = 255;
            }
        }
    }

    /// <summary>
    /// Shows or hides each tip path that exists under this panel; missing paths are skipped.
    /// </summary>
    public void SetTipsForXJSB(bool state)
    {
        if(m_tipsForXJSB != null)
        {
            for(int i=0;i<m_tipsForXJSB.Length;i++)
            {
                GameObject go = ObjectCommon.GetChild(this.gameObject, m_tipsForXJSB[i], false);
                if(go != null)
                    go.SetActive(state);
            }
        }
    }

    /// <summary>
    /// Arms a guide that lets only the given gamepad button through until it is pressed, then runs
    /// guideEvent once. A later call replaces the expected button and callback.
    /// </summary>
    public void SetJoystickGuide(GameSirController.ButtonName buttonName, System.Action guideEvent)
    {
        if(m_JoystickGuide == null)
        {
            m_JoystickGuide = new GuideForJoystickButton();
        }
        m_JoystickGuide.InitJoytickGuide(buttonName, guideEvent);
    }
    /// <summary>
    /// Disarms the guide so gamepad presses are no longer filtered; the guide object is kept for
    /// reuse.
    /// </summary>
    public void ClearJoystickGuide()
    {
        if(m_JoystickGuide != null)
        {
            m_JoystickGuide.Clear();
        }
    }

    /// <summary>
    /// Maps gamepad buttons to HUD actions, ignoring them while the pointer is over UI or skills
    /// may not be used from the gamepad. While a guide is armed, only its expected button gets
    /// through. A, B, X and Y trigger the shortcut slots for skills 4, 3, 1 and 2; R2 the normal
    /// attack; R1 hang-up; L2 medicine; L1 talk.
    /// </summary>
    private void OnGamesirButtonDown(GameSirController.ButtonEventArgs args)
    {
        if (GameUIManager.instance.isOverUI || !GameUIManager.instance.canGamesirUseSkill)
            return;

        if (m_JoystickGuide != null)
        {
            if (!m_JoystickGuide.CheckGuide(args.buttonName))
            {
                return;
            }
        }

        if (args.buttonName == GameSirController.ButtonName.A)
        {
            OnSkillButtonClicked(5, true);
        }
        else if (args.buttonName == GameSirController.ButtonName.B)
        {
            OnSkillButtonClicked(4, true);
        }
        else if (args.buttonName == GameSirController.ButtonName.X)
        {
            OnSkillButtonClicked(2, true);
        }
        else if (args.buttonName == GameSirController.ButtonName.Y)
        {
            OnSkillButtonClicked(3, true);
        }
        else if (args.buttonName == GameSirController.ButtonName.R1)
        {
            OnHangUpClick();
        }
        else if (args.buttonName == GameSirController.ButtonName.R2)
        {
            OnSkillButtonClicked(1, true);
        }
        else if (args.buttonName == GameSirController.ButtonName.L2)
        {
            if (mMedicinalButton != null)
            {
                mMedicinalButton.OnSpring();
            }
        }
        else if (args.buttonName == GameSirController.ButtonName.L1)
        {
            OnClickNpcBtn();
        }
    }

    /// <summary>
    /// Releasing any gamepad button sends OnPress(false) to the normal attack slot, ending a press
    /// that R2 started on that run-spring slot.
    /// </summary>
    private void OnGamesirButtonUp(GameSirController.ButtonEventArgs args)
    {
        if (GameUIManager.instance.isOverUI || !GameUIManager.instance.canGamesirUseSkill || mShortcutButtons[1] == null)
            return;

        mShortcutButtons[1].gameObject.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Only the top direction does anything: it sends OnClick to the mount button.
    /// </summary>
    private void OnJoystickButtonDown(GameSirController.DirectionButtonEventArgs args)
    {
        if (GameUIManager.instance.isOverUI || !GameUIManager.instance.canGamesirUseSkill) return;

        if (args.joystickDirection == GameSirController.JoystickDirection.top)
        {
            m_MountBtn.gameObject.SendMessage("OnClick", true, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Presses the shortcut slot at the given index, ignoring indexes of 6 or more and empty slots;
    /// state is not read.
    /// </summary>
    private void OnSkillButtonClicked(int index, bool state = true)
    {
        if (index < 6 && mShortcutButtons[index] != null)
        {
            mShortcutButtons[index].OnSpring();
        }
    }

    /// <summary>
    /// Subscribes the three gamepad handlers only when they are not already in the invocation
    /// lists. Array.IndexOf compares delegates by target and method, so a freshly created delegate
    /// finds an existing subscription from this panel. Disabling removes all three.
    /// </summary>
    public void SetGameSirDelegate(bool enable)
    {
        if (enable)
        {
            var downDelegate = GameSirController.Instance.GetOnGamepadButtonDownDelegate();
            if (downDelegate == null)
            {
                GameSirController.Instance.OnGamepadButtonDown += OnGamesirButtonDown;
            }
            else
            {
                if (Array.IndexOf(downDelegate, new Action<GameSirController.ButtonEventArgs>(OnGamesirButtonDown)) == -1)
                {
                    GameSirController.Instance.OnGamepadButtonDown += OnGamesirButtonDown;
                }
            }
            var upDelegate = GameSirController.Instance.GetOnGamepadButtonUpDelegate();
            if (upDelegate == null)
            {
                GameSirController.Instance.OnGamepadButtonUp += OnGamesirButtonUp;
            }
            else
            {
                if (Array.IndexOf(upDelegate, new Action<GameSirController.ButtonEventArgs>(OnGamesirButtonUp)) == -1)
                {
                    GameSirController.Instance.OnGamepadButtonUp += OnGamesirButtonUp;
                }
            }
            var directionButtonDownDelegate = GameSirController.Instance.GetOnJoyStickButtonDownDelegate();
            if (directionButtonDownDelegate == null)
            {
                GameSirController.Instance.OnJoystickButtonDown += OnJoystickButtonDown;
            }
            else
            {
                if (Array.IndexOf(directionButtonDownDelegate, new Action<GameSirController.DirectionButtonEventArgs>(OnJoystickButtonDown)) == -1)
                {
                    GameSirController.Instance.OnJoystickButtonDown += OnJoystickButtonDown;
                }
            }
        }
        else
        {
            GameSirController.Instance.OnGamepadButtonDown -= OnGamesirButtonDown;
            GameSirController.Instance.OnGamepadButtonUp -= OnGamesirButtonUp;
            GameSirController.Instance.OnJoystickButtonDown -= OnJoystickButtonDown;
        }
    }

    /// <summary>
    /// Invoke target used by OnShow to start the pet notice effect.
    /// </summary>
    private void ShowPetNoticeEffect()
    {
        this.SetPetNoticeEffectShowFlag(true);
    }

    /// <summary>
    /// Shows or hides the pet notice effect object and restarts playback when shown.
    /// </summary>
    private void SetPetNoticeEffectShowFlag(bool bshow)
    {
        if (this.mPetEffect == null)
        {
            return;
        }
        this.mPetEffect.gameObject.SetActive(bshow);
        if (bshow)
        {
            this.mPetEffect.OnPlay(0);
        }
    }

    /// <summary>
    /// Wraps one target frame: its window, health bar, name, level and head widgets, plus the
    /// parent's tween endpoints. Visibility is set by scaling the window, not by deactivating
    /// objects.
    /// </summary>
    private class CTargetInfoUI
    {
        public GameObject m_Parent;

        public GameObject m_Window;

        public T3GameClient.CustomProgressBar m_ProgressBar;

        public ExUIRichLabel m_TargetName;

        public UILabel m_TargetLevel;

        public ExUIRichLabel m_TargetHead;

        /// <summary>
        /// Copies of the parent's tween endpoints read in Init, used by SetCurShowInterfaceType.
        /// </summary>
        public Vector3 m_FromVec;

        public Vector3 m_ToVec;

        /// <summary>
        /// Starts true, matching a window that begins at full scale, so the first
        /// SetShowFlag(false) takes effect and a first SetShowFlag(true) does nothing.
        /// </summary>
        private bool m_bShow = true;

        public CTargetInfoUI()
        {
        }

        /// <summary>
        /// Caches the frame's child widgets under the given parent. The progress bar component is
        /// added to the pb child at runtime; a null parent leaves the frame empty.
        /// </summary>
        public void Init(GameObject parent)
        {
            if (parent == null)
            {
                return;
            }
            this.m_Parent = parent;
            this.m_Window = ObjectCommon.GetChild(parent, "window", false);
            GameObject child = ObjectCommon.GetChild(this.m_Parent, "pb", false);
            if (child != null)
            {
                this.m_ProgressBar = child.AddComponent<T3GameClient.CustomProgressBar>();
            }
            this.m_TargetName = ObjectCommon.GetChildComponent<ExUIRichLabel>(this.m_Parent, "l1");
            this.m_TargetLevel = ObjectCommon.GetChildComponent<UILabel>(this.m_Parent, "l2");
            this.m_TargetHead = ObjectCommon.GetChildComponent<ExUIRichLabel>(this.m_Parent, "head");
            if (this.m_TargetHead != null)
            {
                this.m_TargetHead.SetImageClipCircle();
            }
            TweenPosition tweenPosition = parent.GetComponent<TweenPosition>();
            if (tweenPosition != null)
            {
                this.m_FromVec = tweenPosition.from;
                this.m_ToVec = tweenPosition.to;
            }
        }

        /// <summary>
        /// Scales the window to one or zero instead of deactivating it. A call with the state
        /// already recorded returns early, as does one before Init has found a window.
        /// </summary>
        public void SetShowFlag(bool bShow)
        {
            if (this.m_Window == null || this.m_bShow == bShow)
            {
                return;
            }
            this.m_bShow = bShow;
            if (this.m_bShow)
            {
                this.m_Window.transform.localScale = Vector3.one;
            }
            else
            {
                this.m_Window.transform.localScale = Vector3.zero;
            }
        }

        public void SetTargetHead(string headName)
        {
            if (this.m_TargetHead == null)
            {
                return;
            }
            this.m_TargetHead.text = headName;
        }

        public void SetTargetName(string name)
        {
            if (this.m_TargetName == null)
            {
                return;
            }

            this.m_TargetName.text = name;
        }

        public void SetTargetLevel(int level)
        {
            if (this.m_TargetLevel == null)
            {
                return;
            }
            this.m_TargetLevel.text = level.ToString();
        }

        /// <summary>
        /// Puts the parent at the to position for the battle interface and at the from position for
        /// any other interface type.
        /// </summary>
        public void SetCurShowInterfaceType(EInterfaceType interfaceType)
        {
            if (this.m_Parent == null)
            {
                return;
            }
            this.m_Parent.transform.localPosition = ((interfaceType == EInterfaceType.BattleInterface) ? this.m_ToVec : this.m_FromVec);
        }
    }

    /// <summary>
    /// Holds one pending gamepad guide step: the button the player must press and a callback to run
    /// when they do.
    /// </summary>
    public class GuideForJoystickButton
    {
        bool isGuide;
        GameSirController.ButtonName buttonName;
        System.Action guideEvent;
        
        public GuideForJoystickButton()
        {

        }

        public void InitJoytickGuide(GameSirController.ButtonName buttonName, System.Action guideEvent)
        {
            this.isGuide = true;
            this.buttonName = buttonName;
            this.guideEvent = guideEvent;
        }

        /// <summary>
        /// Lets every button through when no guide is armed. While armed, only the expected button
        /// passes; it disarms the guide and runs the callback once, clearing it so it cannot run
        /// again. Other buttons are blocked.
        /// </summary>
        public bool CheckGuide(GameSirController.ButtonName buttonName)
        {
            if (!isGuide)
                return true;
            if(buttonName == this.buttonName)
            {
                isGuide = false;
                if(guideEvent != null)
                {
                    guideEvent();
                    guideEvent = null;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Disarms the guide and drops its callback without running it.
        /// </summary>
        public void Clear()
        {
            isGuide = false;
            guideEvent = null;
        }
    }
}
