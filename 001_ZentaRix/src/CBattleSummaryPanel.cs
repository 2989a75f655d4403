/*
 * Runs the end-of-dungeon result screen: OnShow calls SetUI, which fills the progress bars, gain
 * labels, drop slots, stars and win or lose layout from DungeonManager's statistics. Update then
 * drives the frame timers: the win effect, enabling the background button, the automatic move to
 * the reward-card stage, the one-by-one card reveal, the automatic card click and the countdown to
 * leaving. A card click asks DungeonManager for a reward, sometimes after a paid-consume
 * confirmation. The GEGetDungeonReward handler stores the item on m_ClickedCard and starts the
 * flip that TurnOverClickCard animates, which can chain to queued extra cards. Awake caches every
 * child widget and registers the handler that OnRemove unregisters, so Awake must run before
 * OnShow.
 */
using UnityEngine;
using System;
using T3GameClient;
using BellaZo;
using Common;

/// <summary>
/// The panel base supplies the OnShow, OnClose and OnRemove hooks; Unity calls Awake and Update on
/// the component.
/// </summary>
class CBattleSummaryPanel : GameUIPanelBase
{	
	#region FirstPass
	
	private const int MAXSTAR = 3;
	/// <summary>
	/// Sizes both the card array and the auto-click queue; Awake looks up cards named it0 to it3
	/// under the card root.
	/// </summary>
	private const int MAXCARD = 4;
	/// <summary>
	/// Number of drop-reward slots, looked up as it0 to it4 under right/reward/items.
	/// </summary>
	private const int MAXAWARD = 5;
    /// <summary>
    /// Seconds the card stage waits after it starts before revealing the first card.
    /// </summary>
    public float SHOW_REWARD_CARD_TIME = 0.5f; 
    /// <summary>
    /// Gap between card reveals, measured on m_TotalTime, which BeginCardHideAnima resets after
    /// each reveal.
    /// </summary>
    public float CARD_SHOW_TIME = 0.1f; 
    /// <summary>
    /// Outside auto battle, seconds on m_AutoTurnCardTime after the reveals before card 0 is
    /// clicked automatically.
    /// </summary>
    public float AUTO_CLICK_CARD_TIME = 10f; 
    /// <summary>
    /// Seconds for a clicked card to turn 180 degrees; TurnOverClickCard replaces a value of zero
    /// or less with 1.
    /// </summary>
    public float CARD_SPIN_TIME = 0.3f; 
    public float INTERFACE_1_STOP_TIME = 1.5f; 

    const string STAR_LEVEL_1 = "jiesuan_1";
    const string STAR_LEVEL_2 = "jiesuan_2";
    const string STAR_LEVEL_3 = "jiesuan_3";
    const string CARD_LEVEL_1 = "tong-hou";
    const string CARD_LEVEL_2 = "yin-hou";
    const string CARD_LEVEL_3 = "jin-hou";
	/// <summary>
	/// Scratch vector for editing a transform's position or angles, because Vector3 is a struct and
	/// transform properties hand back copies.
	/// </summary>
	private Vector3 m_CachedVec3;
    //Star
    GameObject      m_StarRootObj;
    UISprite        m_Star1;
    UISprite        m_Star2;
    UISprite        m_Star3;
    UISprite        m_SuccessIcon0;
    GameObject      m_StarBk1;
    GameObject      m_StarBk2;
    GameObject      m_StarBk3;
    GameObject      mWinBg;
    [HideInInspector]
	public static float BEGIN_STAR_TIME = 0.6f;
	public static float BEGIN_BG_TIME = 0.24f;
	/// <summary>
	/// Set by SetUI from DungeonManager; every gain label and the star level are read from it.
	/// </summary>
	private DungeonStatistics m_Statistics;
	
	//Reward
    private UIGameItemEx2[] m_DropAward = new UIGameItemEx2[MAXAWARD];
    
    //CardData
    int[] m_NeedClickCards = new int[MAXCARD];
    /// <summary>
    /// Stays true until OnClickNextBtn clears it, which stops the 10-second automatic advance in
    /// Update from firing.
    /// </summary>
    bool m_IsNext = true;
    /// <summary>
    /// Index of the next card BeginCardHideAnima turns face-down; it stops at the last index rather
    /// than going past it.
    /// </summary>
    int             m_CardShowIndex = 0;
    /// <summary>
    /// Arms the automatic card click in Update. It is set after every reveal and cleared when the
    /// automatic click fires, when a flip finishes, or when a reward comes back with item id 0.
    /// </summary>
    bool m_AutoTurnCardBegin = false;
    /// <summary>
    /// Once set, Update counts m_AutoTurnCardTime toward leaving the dungeon and closing this
    /// panel.
    /// </summary>
    bool m_LeaveDungeonFlag = false;
    bool m_ShowRewardCardBegin = false;
    float m_ShowRewardCardTime = 0f;
    /// <summary>
    /// Shared clock. It counts time since the panel opened for the 5 and 10 second checks, is
    /// reused as the spacing between reveals, and is reset when a flip finishes.
    /// </summary>
    float m_TotalTime = 0f;
    /// <summary>
    /// Shared by the automatic-click countdown and the leave countdown; card clicks and expiry
    /// reset it.
    /// </summary>
    float m_AutoTurnCardTime = 0f;
    /// <summary>
    /// True from a successful SetUI win setup until the card stage starts; it gates the automatic
    /// advance.
    /// </summary>
    bool m_OpenCard = false;

    AudioSource     m_SuccessAudio;
    AudioSource     m_StarAudio;
	AudioSource m_CardTurnOverAudio;
	AudioSource m_CardTurnOverAudioSuccess;
	UIPlaySound     m_SuccessSound;
	UIPlaySound     m_LoseSound;
	//Card
	UICard[] m_CardArray = new  UICard[MAXCARD];
    /// <summary>
    /// Clicks on cards do nothing unless this is true. It turns true after the last reveal or after
    /// a finished flip, and turns false while a reward request is pending.
    /// </summary>
    bool m_CanClickCard = false;
    /// <summary>
    /// The card waiting for its reward; OnGetDungeonReward writes the item id and count into it.
    /// </summary>
    UICard m_ClickedCard = null;
    /// <summary>
    /// Set by the reward handler; while true, TurnOverClickCard rotates m_ClickedCard a bit more
    /// each frame.
    /// </summary>
    bool m_BeginTurnOverClickedCard = false;

    /// <summary>
    /// Holds the four reward cards; hidden by SetUI and shown when the player moves to the card
    /// stage.
    /// </summary>
    GameObject m_Card;
    GameObject m_Window;
	
	//按钮
	UIButton m_WinBtn;
	GameObject m_RightObj;
	GameObject m_LeftObj;
	UIEffectControl m_WinEffect;
	/// <summary>
	/// One-shot flag: Update enables m_WinBtn the first time m_TotalTime passes 5 seconds while
	/// this is set.
	/// </summary>
	bool m_IsBtn = false;
	/// <summary>
	/// Seconds the panel waits before m_WinEffect.OnShow is called; OnRemove resets it to 1.
	/// </summary>
	float m_DelayTime = 1f;

	/// <summary>
	/// Starts the m_WinEffect delay timer; SetUI sets it and Update clears it once the effect is
	/// shown.
	/// </summary>
	bool m_ShowWinEffect = false;
	
	GameObject mFrishAwardTip;
	UITweenEffect mFristhEffect;
	
	UISlider mWinPlayerExp;
	UILabel mWinPlayerExplab;
	UILabel mWinPlayerLevel;
	UIRichLabel mWinPlayerAdd;
	
	UISlider mWinPetExp;
	UILabel mWinPetExplab;
	UILabel mWinPetLevel;
	UIRichLabel mWinPetAdd;
	
	UISlider mWinZhengQiExp;
	UILabel mWinZhengQiExplab;
	UILabel mWinZhengQiLevel;
	UIRichLabel mWinZhengQiAdd;

	GameObject mWinPetObj;
	GameObject mWinZhengQiObj;
	
	UIButton m_CardBtn;

	GameObject mBgLiZi;
	GameObject mBgTLiZi;

	ExUIRichLabel mWinMoney;
	ExUIRichLabel mWinZhenQi;
	ExUIRichLabel mWinLingQi;
	
	UISprite m_LoseIcon0;
	
	UITweenEffect mSuccessEffect;
	
	GameObject mSuccObj;
	GameObject mLoseObj;

	/// <summary>
	/// Frame counter for the component's lifetime. Update uses it to ignore long first frames when
	/// advancing timers.
	/// </summary>
	int c_Frame = 0;
	/// <summary>
	/// Timer for the win-effect delay only; it is separate from m_TotalTime.
	/// </summary>
	float time = 0f;
 
    /// <summary>
    /// Looks up every widget by a fixed child path once and wires the button, card and item
    /// callbacks. Most lookups tolerate a missing child by leaving the field null.
    /// </summary>
    void Awake()
    {
    	GameObject test = ObjectCommon.GetChild(gameObject, "Anchor/GameObject", false);
    	if (test != null)
    	{
    		test.SetActive(false);
    	}
    	
        // Without battle_info the method returns here. Every later field then stays unset and the
        // reward event handler is never registered.
        m_Window = ObjectCommon.GetChild(gameObject, "Anchor/battle_info", false);
        if (null == m_Window)
        {
            Debug.LogError("can't find win obj in Win");
            return;
        }
        m_Window.SetActive(true);
        m_WinEffect = m_Window.GetComponent<UIEffectControl>();


        //添加结算界面的按钮事件
		m_WinBtn = ObjectCommon.GetChildUIButton(gameObject, "bgBtn");
		if (null != m_WinBtn)
		{
			// Set replaces any earlier delegates on the button. The button starts disabled, and
			// Update enables it after 5 seconds.
			EventDelegate.Set(m_WinBtn.onClick, OnClickNextBtn);
			m_WinBtn.enabled = false;
		}
		
		mSuccObj = ObjectCommon.GetChild(m_Window, "slbg", false);
		mLoseObj = ObjectCommon.GetChild(m_Window, "sbbg", false);
			
 
 
 
        // A missing card root also returns early, before the stars, rewards, cards, sounds and
        // event registration are set up.
        m_Card = ObjectCommon.GetChild(m_Window, "right/card", false);
        if (null == m_Card)
        {
            Debug.LogError("can't find win obj in Card");
            return;
        }
        
        m_CardBtn = ObjectCommon.GetChildUIButton(m_Card, "bgBtn");
		if (null != m_CardBtn)
		{
			// This background button under the card root leaves the dungeon. SetUI hides it, and
			// the first card click shows it again.
			EventDelegate.Set(m_CardBtn.onClick, OnBackButtonClick);
		}
 
        //******Star************************************
        //star
        m_StarRootObj = ObjectCommon.GetChild(m_Window, "left/star", false);
        if (m_StarRootObj != null)
        {
            m_StarRootObj.SetActive(true);
        }
        m_Star1 = ObjectCommon.GetChildUISprite(m_StarRootObj, "S0");
        m_Star2 = ObjectCommon.GetChildUISprite(m_StarRootObj, "S1");
        m_Star3 = ObjectCommon.GetChildUISprite(m_StarRootObj, "S2");
        // The three star backgrounds start hidden, and nothing else in the panel turns them on.
        m_StarBk1 = ObjectCommon.GetChild(m_StarRootObj, "bg0", false);
        if (m_StarBk1 != null)
        {
            m_StarBk1.SetActive(false);
        }
        
        m_StarBk2 = ObjectCommon.GetChild(m_StarRootObj, "bg1", false);
        if (m_StarBk2 != null)
        {
            m_StarBk2.SetActive(false);
        }
        m_StarBk3 = ObjectCommon.GetChild(m_StarRootObj, "bg2", false);
        if (m_StarBk3 != null)
        {
            m_StarBk3.SetActive(false);
        }
        
        m_SuccessIcon0 = ObjectCommon.GetChildUISprite(m_Window, "left/winbg/img_win");
        if (m_SuccessIcon0 != null)
        {
        	// The two particle children under the win icon are toggled by SetUI according to the
        	// star level and the result.
        	mBgLiZi = ObjectCommon.GetChild(m_SuccessIcon0.gameObject, "u_battle_Img0_zi01", false);
        	mBgTLiZi = ObjectCommon.GetChild(m_SuccessIcon0.gameObject, "u_battle_Img0_glow01", false);
        	mSuccessEffect = m_SuccessIcon0.GetComponent<UITweenEffect>();
        }
        mWinBg = ObjectCommon.GetChild(m_Window, "left/winbg", false);
        
        m_LoseIcon0 = ObjectCommon.GetChildUISprite(m_Window, "left/img_lose");
        if (null != m_LoseIcon0)
        {
        	m_LoseIcon0.gameObject.SetActive(false);
        }
        
        // The first-award tip starts hidden; SetUI shows it, with its tween, when SetUIObtainItem
        // reports isShow.
        mFrishAwardTip = ObjectCommon.GetChild(m_Window, "right/reward/items/img", false);
        if (null != mFrishAwardTip)
        {
        	mFrishAwardTip.SetActive(false);
        	mFristhEffect = mFrishAwardTip.GetComponent<UITweenEffect>();
        }
 
        m_RightObj = ObjectCommon.GetChild(m_Window, "right/reward", false);
        m_LeftObj = ObjectCommon.GetChild(m_Window, "LeftObj", false);
        
		//******Reward************************************
		//award
        GameObject itemParent = null;
        // Adds a UIGameItemEx2 to each drop slot it0 to it4 that exists. A missing slot leaves a
        // null entry, which OnRemove skips.
        for (int i = 0; i < MAXAWARD; ++i)
        {
            itemParent = ObjectCommon.GetChild(m_Window, "right/reward/items/it" + i.ToString(), false);
            if (null != itemParent)
            {
                m_DropAward[i] = itemParent.AddComponent<UIGameItemEx2>();
                if (null != m_DropAward[i])
                {
                    m_DropAward[i].SetOnClicked(OnItemClick);
                }
            }
        }
		//money
		mWinMoney = ObjectCommon.GetChildExUIRichLabel(m_Window, "right/reward/values/l_money");
		if (mWinMoney != null)
		{
			mWinMoney.text = string.Empty;
		}
		//zhenqi
		mWinZhenQi = ObjectCommon.GetChildExUIRichLabel(m_Window, "right/reward/values/l_zq");
		if (mWinZhenQi != null)
		{
			mWinZhenQi.text = string.Empty;
		}
		//lingqi
		mWinLingQi = ObjectCommon.GetChildExUIRichLabel(m_Window, "right/reward/values/l_lq");
		if (mWinLingQi != null)
		{
			mWinLingQi.text = string.Empty;
		}

		//player
		mWinPlayerExp = ObjectCommon.GetChildComponent<UISlider>(m_Window, "right/reward/values/p0/bar");
		if (null != mWinPlayerExp)
		{
			mWinPlayerExplab = ObjectCommon.GetChildUILabel(mWinPlayerExp.gameObject, "l");
		}
		mWinPlayerLevel = ObjectCommon.GetChildUILabel(m_Window, "right/reward/values/p0/l0");
		mWinPlayerAdd = ObjectCommon.GetChildComponent<UIRichLabel>(m_Window, "right/reward/values/p0/l1");
		if (null != mWinPlayerAdd)
		{
			mWinPlayerAdd.text = string.Empty;
		}
		
		//pet
		mWinPetExp = ObjectCommon.GetChildComponent<UISlider>(m_Window, "right/reward/values/p1/bar");
		if (null != mWinPetExp)
		{
			mWinPetExplab = ObjectCommon.GetChildUILabel(mWinPetExp.gameObject, "l");
		}
		mWinPetLevel = ObjectCommon.GetChildUILabel(m_Window, "right/reward/values/p1/l0");
		mWinPetAdd = ObjectCommon.GetChildComponent<UIRichLabel>(m_Window, "right/reward/values/p1/l1");
		if (null != mWinPetAdd)
		{
			mWinPetAdd.text = string.Empty;
		}
		mWinPetObj = ObjectCommon.GetChild(m_Window, "right/reward/values/p1", false);
			
			
		//zhengqi
		mWinZhengQiObj = ObjectCommon.GetChild(m_Window, "right/reward/values/p2", false);
		mWinZhengQiExp = ObjectCommon.GetChildComponent<UISlider>(m_Window, "right/reward/values/p2/bar");
		if (null != mWinZhengQiExp)
		{
			mWinZhengQiExplab= ObjectCommon.GetChildUILabel(mWinZhengQiExp.gameObject, "l");
		}
		mWinZhengQiLevel = ObjectCommon.GetChildUILabel(m_Window, "right/reward/values/p2/l0");
		mWinZhengQiAdd = ObjectCommon.GetChildComponent<UIRichLabel>(m_Window, "right/reward/values/p2/l1");	
		if (null != mWinZhengQiAdd)
		{
			mWinZhengQiAdd.text = string.Empty;
		}
			 
        //******Card************************************
        //Card
        string GoName = String.Empty;
        // Builds one UICard per slot from the children of it{i}: b2 is the click target, bg the
        // front, ba the back whose transform is rotated, and the others are labels, effects and
        // the reward icon.
        for (int i = 0; i < m_CardArray.Length; ++i )
        {
            UICard uiCard = new UICard();
            
            uiCard.m_RootObj = ObjectCommon.GetChild(m_Card, "it" + i.ToString(), false);
            GoName = String.Format("it{0}/b2", i);
            itemParent = ObjectCommon.GetChild(m_Card, GoName, false);
            if (null != itemParent)
            {
                uiCard.m_CardButton = itemParent;
                UIEventListener listener = UIEventListener.Get(itemParent);
                // The listener passes the clicked b2 object to OnCardClick. Update and
                // OtherCardNeedClick simulate clicks by sending OnClick to this same object, so
                // they go through the same handler.
                listener.onClick = OnCardClick;
            }
            GoName = String.Format("it{0}/bg", i);
            itemParent = ObjectCommon.GetChild(m_Card, GoName, false);
            if (null != itemParent)
            {
                uiCard.m_FrontGround = itemParent.GetComponent<UISprite>();
            }
            GoName = String.Format("it{0}/ba", i);
            itemParent = ObjectCommon.GetChild(m_Card, GoName, false);
            if (null != itemParent)
            {
                uiCard.m_BackGround = itemParent.GetComponent<UISprite>();
                if (uiCard.m_BackGround != null)
                {
                    uiCard.m_CardTrans = uiCard.m_BackGround.transform;
                }
            }
            GoName = String.Format("it{0}/ss0", i);
            uiCard.m_SelectObject = ObjectCommon.GetChild(m_Card, GoName, false);
            
            GoName = String.Format("it{0}/rl1", i);
            uiCard.m_Name = ObjectCommon.GetChildRichLabel(m_Card, GoName);
            
            GoName = String.Format("it{0}/it1", i);
            itemParent = ObjectCommon.GetChild(m_Card, GoName, false);
            if (null != itemParent)
            {
                uiCard.m_RewardItem = itemParent.AddComponent<UIGameItemEx2>();
            }
            GoName = String.Format("it{0}/fanpai/u_calculate_04_fanpai", i);
            uiCard.m_CardClickedEffect = ObjectCommon.GetChildComponent<ParticleSystem>(m_Card,GoName);

            GoName = String.Format("it{0}/effect/u_calculate_02_chupai", i);
            uiCard.m_Effect = ObjectCommon.GetChildComponent<ParticleSystem>(m_Card, GoName);
            
            GoName = String.Format("it{0}/shanguang", i);
            uiCard.m_CardTwinkle = ObjectCommon.GetChildComponent<UISpriteAnimationEx>(m_Card, GoName);
            
            if (uiCard.m_CardTwinkle != null)
            {
	            // Moves the back twinkle animation to local z -13, keeping x and y. The copy
	            // through m_CachedVec3 is needed because localPosition returns a struct copy.
	            m_CachedVec3 = uiCard.m_CardTwinkle.transform.localPosition;
				m_CachedVec3.z = -13f;
				uiCard.m_CardTwinkle.transform.localPosition = m_CachedVec3;
            }
            	
            m_CardArray[i] = uiCard;
        }

        //******sound***********************************
        GameObject music = ObjectCommon.GetChild(gameObject, "Anchor/music", false);
        // All audio comes from children of Anchor/music. The same fbfinish child supplies both the
        // AudioSource stopped in OnClose and the UIPlaySound played on a win.
        m_SuccessAudio = ObjectCommon.GetChildComponent<AudioSource>(music, "fbfinish");
        if (m_SuccessAudio != null)
        {
            m_SuccessAudio.enabled = true;
        }
        m_SuccessSound = ObjectCommon.GetChildComponent<UIPlaySound>(music, "fbfinish");
		m_LoseSound = ObjectCommon.GetChildComponent<UIPlaySound>(music, "Lose");

        m_StarAudio = ObjectCommon.GetChildComponent<AudioSource>(music, "star");
        if (m_StarAudio != null)
        {
            m_StarAudio.enabled = true;
        }
		m_CardTurnOverAudio = ObjectCommon.GetChildComponent<AudioSource>(music, "js_card");
		if (m_CardTurnOverAudio != null)
		{
			m_CardTurnOverAudio.enabled = true;
		}
		m_CardTurnOverAudioSuccess = ObjectCommon.GetChildComponent<AudioSource>(music, "card_success");
		if (m_CardTurnOverAudioSuccess != null)
		{
			m_CardTurnOverAudioSuccess.enabled = true;
		}

        // Pairs with the RemoveProcessFunction in OnRemove; the reward results from card clicks
        // arrive through this handler.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGetDungeonReward, OnGetDungeonReward);
    }
    

    /// <summary>
    /// Skips the setup when no dungeon is playing. SetUI failures are caught here so the other
    /// panels still get hidden.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        // With no dungeon playing, the method only queues a GEShowWindow event carrying this
        // panel's name and returns, so SetUI and HideAllActivePanel are skipped.
        if (!Singleton<DungeonManager>.GetInstance().DungeonPlaying())
        {
            ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEShowWindow);
            
            if (eve != null)
            {
                eve.SetID(GameEventID.GEShowWindow);
                eve.AddParameter("battle_summary_panel");
            }
            return;
        }
		

        // An exception from SetUI is logged as a warning, leaving the panel partly filled instead
        // of stopping OnShow.
        try
        {
        	SetUI();
        }
        catch (Exception e)
        {
        	Debug.LogWarning(e.ToString());
        }
        //关闭伤害UI面板
        GameUIManager.instance.HideAllActivePanel(false);
    }

    public override void OnClose()
    {
        
        if (m_SuccessAudio != null)
        {
            m_SuccessAudio.Stop();
        }
        //结算面板，回到游戏面板，显示tele怪
        Singleton<EntityManager>.GetInstance().ShowTeleportEntity();
    	
        // Resets DungeonManager's click counter when the panel closes.
        Singleton<DungeonManager>.GetInstance().c_CurOnClickNum = 0;
        
        // Resumes the scene music that SetUI paused on both the win and the lose paths.
        Singleton<AudioManager>.GetInstance().ContinuePlaySceneMusic();
    }

    /// <summary>
    /// Drops widget references and resets flags and timers so the panel state matches what Awake
    /// and SetUI expect. It also unregisters the reward handler.
    /// </summary>
    public override void OnRemove()
    {
        m_StarRootObj = null;
        m_Star1 = null;
        m_Star2 = null;
        m_Star3 = null;
        m_SuccessIcon0 = null;
        m_StarBk1 = null;
        m_StarBk2 = null;
        m_StarBk3 = null;
        mWinBg = null;
        m_Statistics = null;
        
        //已获得的掉落奖励的物品清空
        if(m_DropAward != null)
        {
            // Each drop slot's Clear is called before Array.Clear, because once the array is
            // cleared the components can no longer be reached.
            for(int i = 0; i < m_DropAward.Length; i++)
            {
                if(m_DropAward[i] == null)
                {
                    continue;
                }
                m_DropAward[i].Clear();
            }
        }
        Array.Clear(m_DropAward, 0, m_DropAward.Length);
        Array.Clear(m_NeedClickCards, 0, m_NeedClickCards.Length);
        m_CardShowIndex = 0;
        m_AutoTurnCardBegin = false;
        m_LeaveDungeonFlag = false;


        m_ShowRewardCardBegin = false;
        m_ShowRewardCardTime = 0f;
        m_TotalTime = 0f;
        m_AutoTurnCardTime = 0f;
        m_OpenCard = false;
        
        m_SuccessAudio = null;
        m_StarAudio = null;
        m_CardTurnOverAudio = null;
        m_CardTurnOverAudioSuccess = null;
        m_SuccessSound = null;
        m_LoseSound = null;

        if(m_CardArray != null)
        {
            for(int i = 0; i < m_CardArray.Length; i++)
            {
                if(m_CardArray[i] == null)
                {
                    continue;
                }
                // Each card clears its reward icon through UICard.OnRemove before the array
                // entries are nulled.
                m_CardArray[i].OnRemove();
            }
        }
        Array.Clear(m_CardArray, 0, m_CardArray.Length);
        m_CanClickCard = false;
        if(m_ClickedCard != null)
        {
            m_ClickedCard.OnRemove();
        }
        m_ClickedCard = null;

        m_BeginTurnOverClickedCard = false;
        m_Card = null;
        m_Window = null;
        m_WinBtn = null;
        m_RightObj = null;
        m_LeftObj = null;
        m_WinEffect = null;
        m_IsBtn = false;
        m_ShowWinEffect = false;
        m_DelayTime = 1f;
        
        mFrishAwardTip = null;
        mFristhEffect = null;
        mWinPlayerExp = null;
        mWinPlayerExplab = null;
		mWinPlayerLevel = null;
		mWinPlayerAdd = null;
		mWinPetExp = null;
		mWinPetExplab = null;
		mWinPetLevel = null;
		mWinPetAdd = null;
		mWinZhengQiExp = null;
		mWinZhengQiExplab = null;
		mWinZhengQiLevel = null;
		mWinZhengQiAdd = null;
		mWinPetObj = null;
		mWinZhengQiObj = null;
		m_CardBtn = null;
		mBgLiZi = null;
		mBgTLiZi = null;
		mWinMoney = null;
		mWinZhenQi = null;
		mWinLingQi = null;
		m_LoseIcon0 = null;
		mSuccessEffect = null;
		mSuccObj = null;
		mLoseObj = null;
		
		// Sets QuestMgrEx's isTickFlag to true when the panel is removed.
		Singleton<QuestMgrEx>.GetInstance().isTickFlag = true;
        // Must stay matched with the AddProcessFunction call in Awake.
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGetDungeonReward, OnGetDungeonReward);
    }

 	#endregion   

    #region SecondPass

    /// <summary>
    /// 设置界面
    /// </summary>
    void SetUI()
    {
        //****Star*******************************
		m_ShowWinEffect = true;
        //CardData        
        if (null != m_Card)
        {
            // Hides the card group until the player clicks next or the 10-second automatic advance
            // fires.
            m_Card.SetActive(false);
        }
        // Without statistics SetUI returns here, so the labels keep the empty text set in Awake
        // and no win or lose layout is chosen.
        m_Statistics = Singleton<DungeonManager>.GetInstance().GetStatistics();
        //如果统计信息为空则认为副本完成的数据出错了
        if (m_Statistics == null)
        {
            Debug.LogWarning("Get dungeon statistics error!!!");
            return;
        }
		bool isShow = false;
        // DungeonManager fills the drop slots and reports through isShow whether the first-award
        // tip should appear.
        Singleton<DungeonManager>.GetInstance().SetUIObtainItem(m_DropAward, ref isShow);

		
		if (isShow)
		{
			if (mFrishAwardTip != null)
			{
				mFrishAwardTip.SetActive(true);
			}
			
			if (mFristhEffect != null)
			{
				mFristhEffect.enabled = true;
			}
		}
		else
		{
			if (mFrishAwardTip != null)
			{
				mFrishAwardTip.SetActive(false);
			}
			
			if (mFristhEffect != null)
			{
				mFristhEffect.enabled = false;
			}
		}
		
		
        //******Summary*******************************************

        UserEntity player = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (player == null)
        {
            return;
        }
		// Without a player exp bar SetUI returns here, skipping the pet, ZhengQi, gain labels and
		// the win or lose layout below.
		if (null == mWinPlayerExp)
		{
			return;
		}
        float TempValue = 0f;
		
		// A zero maximum would divide by zero, so the bar is set to 0 and TempValue stays 0,
		// giving 0%. For example, exp 250 of 1000 gives 0.25 and the label "25%". The int cast
		// truncates, so 0.999 shows 99%.
		if (player.GetMaxExpValue() == 0)
		{
			mWinPlayerExp.value = 0f;
		}
		else
		{
	        TempValue = (float)player.GetExpValue() / (float)player.GetMaxExpValue();
	        mWinPlayerExp.value = TempValue;
	   	}
   	
		if (null != mWinPlayerExplab)
		{
			mWinPlayerExplab.text = string.Format("{0}%", ((int)(TempValue * 100)).ToString());
		}


        if (null != mWinPlayerLevel)
        {
        	mWinPlayerLevel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("MainInfo"), player.GetLevelValue().ToString());
        }
 
       
 
        // With no active pet, the pet row is hidden and its bar, label and level are still reset
        // to zero values.
        if (null == PetManager.GetInstance().GetActivePet())
        {
            if (null != mWinPetObj)
            {
            	mWinPetObj.SetActive(false);
            }
            float TempValue1 = 0f;
            if (null != mWinPetExp)
            {
	            TempValue1 = 0f;
	            mWinPetExp.value = 0f;
            }
            
			if (null != mWinPetExplab)
			{
				mWinPetExplab.text = string.Format("{0}%", ((int)(TempValue1 * 100)).ToString());
			}
			
            if (null != mWinPetLevel)
            {
            	mWinPetLevel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetInfo"), "0");
            }

        }
        else
        {
            // Pet active, set values        
            float TempValue1 = 0f;
            if (null != mWinPetExp)
            {
            	// The pet bar is the pet's exp divided by PetManager's max exp for the pet's
            	// current level; the label truncates the same way as the player's.
            	TempValue1 = (float)PetManager.GetInstance().GetActivePet().exp / (float)PetManager.GetInstance().GetCurMaxExp(PetManager.GetInstance().GetActivePet().level);
            	mWinPetExp.value = TempValue1;
            }
			if (null != mWinPetExplab)
			{
				mWinPetExplab.text = string.Format("{0}%", ((int)(TempValue1 * 100)).ToString());
			}
			
            if (null != mWinPetLevel)
            {
            	mWinPetLevel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetInfo"), PetManager.GetInstance().GetActivePet().level.ToString());
            }
        }

        // Without the JusticeEvil data SetUI returns here, before the gain labels and before the
        // win or lose layout is chosen.
        if (Singleton<MoneyManger>.GetInstance().mJusticeEvilValue == null)
        {
            return;
        }
        long UpValue = Singleton<MoneyManger>.GetInstance().mJusticeEvilValue.justice_upvalue;
        long Value = Singleton<MoneyManger>.GetInstance().mJusticeEvilValue.justice_value;
        if (null != mWinZhengQiExp)
        {
	        // A zero upper value gives an empty bar. Otherwise, for example, value 30 and upper
	        // 120 give 0.25. The label then reads the slider's value back, so it shows "25%".
	        if (UpValue == 0)
	        {
	        	mWinZhengQiExp.value = 0f;
	        }
	        else
	        {
	        	mWinZhengQiExp.value = Value/(float)UpValue;
	        }
	        
			if (null != mWinZhengQiExplab)
			{
				mWinZhengQiExplab.text = string.Format("{0}%", ((int)(mWinZhengQiExp.value * 100)).ToString());
			}
        }
		
		if (null != mWinZhengQiLevel)
		{
			mWinZhengQiLevel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("RighteousnessLv"), (Singleton<MoneyManger>.GetInstance().mJusticeEvilValue.justice_level.ToString()));
		}
        //AwardUI
		
		if (null != mWinMoney)
		{
			// Each gain line is an inline icon tag followed by "+" and the amount from the
			// statistics.
			mWinMoney.text = string.Format("{0} +{1}", "<I=1,34,34>#ui_icon_1:tongqian</I>", m_Statistics.GetObtainMoney().ToString());
		}
		
		if (null != mWinZhenQi)
		{
			mWinZhenQi.text = string.Format("{0} +{1}", "<I=1,34,34>#ui_icon_1:zhenqi</I>", m_Statistics.GetObtainZhenQi().ToString());	
		}
		
		if (null != mWinLingQi)
		{
			mWinLingQi.text = string.Format("{0} +{1}", "<I=1,34,34>#ui_icon_1:lingqi</I>", m_Statistics.GetObtainLingQi().ToString());
		}
		//OtherUI
 
		
		if (null != mWinPlayerAdd)
		{
			// With a VIP bonus, the format string "WinPlayAddVip" gets a fourth argument. Both
			// variants pass "0" as the third argument.
			if (m_Statistics.VipLevelBonus > 0)
			{
				mWinPlayerAdd.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("WinPlayAddVip"),
				                                    m_Statistics.GetObtainExp().ToString(),
				                                    m_Statistics.TeamBonus.ToString(),
				                                    "0",
				                                    m_Statistics.VipLevelBonus
				                                    );
			}
			else
			{
				mWinPlayerAdd.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("WinPlayAdd"),
				                                    m_Statistics.GetObtainExp().ToString(),
				                                    m_Statistics.TeamBonus.ToString(),
				                                    "0"
				                                    );				
			}
		}
			

		if (null != mWinPetAdd)
		{
			// The pet line reuses the "WinPlayAdd" format string, with pet exp first and "0" for
			// the other two arguments.
			mWinPetAdd.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("WinPlayAdd"),
			                                m_Statistics.GetObtainPetExp().ToString(),
			                                "0",
			                                "0"
			                               );
		}
		
		if (null != mWinZhengQiAdd)
		{
			mWinZhengQiAdd.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("WinZhengQiAdd"),
			                                    m_Statistics.GetObtainZhengQi().ToString()
			                                    );
		}
		
        // Only the value 1 counts as a win; any other value takes the lose layout.
        if (Singleton<DungeonManager>.GetInstance().m_IsDungeonSuccess == 1)
        {//胜利结算界面
 			if (null != mSuccObj)
 			{
 				mSuccObj.SetActive(true);
 			}
 			
 			if (null != mLoseObj)
 			{
 				mLoseObj.SetActive(false);
 			}
 			
            Singleton<AudioManager>.GetInstance().PauseSceneMusic();
 
            if (m_SuccessSound != null)
            {
                m_SuccessSound.Play();
            }
            
            //StarLevel(副本完成时的星级)决定星星的图片
            if (m_Star1 != null)
            {
                m_Star1.spriteName = "s1";
                m_Star1.gameObject.SetActive(false);
            }
            // The first star always gets "s1". The second and third get "s1" only when StarLevel
            // is above 1 or above 2; otherwise they get "s0". For example, StarLevel 2 gives s1,
            // s1, s0. All three are left hidden here.
            if (m_Statistics.StarLevel > 1)
            {
                if (m_Star2 != null)
                {
                    m_Star2.spriteName = "s1";
                    m_Star2.gameObject.SetActive(false);
                }
            }
            else
            {
                if (m_Star2 != null)
                {
                    m_Star2.spriteName = "s0";
                    m_Star2.gameObject.SetActive(false);
                }
            }
 
            if (m_Statistics.StarLevel > 2)
            {
                if (m_Star3 != null)
                {
                    m_Star3.spriteName = "s1";
                    m_Star3.gameObject.SetActive(false);
                }
            }
            else
            {
                if (m_Star3 != null)
                {
                    m_Star3.spriteName = "s0";
                    m_Star3.gameObject.SetActive(false);
                }
            }
            
            // StarLevel picks the win icon sprite, and only level 3 turns on mBgLiZi. A StarLevel
            // outside 1 to 3 leaves the sprite as it was.
            if (m_Statistics.StarLevel == 1)
            {
                if (m_SuccessIcon0 != null)
                {
                    m_SuccessIcon0.spriteName = "sheng_3";
                }

                if (mBgLiZi != null)
                {
                	mBgLiZi.SetActive(false);
                }

            }

            if (m_Statistics.StarLevel == 2)
            {
                if (m_SuccessIcon0 != null)
                {
                    m_SuccessIcon0.spriteName = "sheng_2";
                }

                if (mBgLiZi != null)
                {
                	mBgLiZi.SetActive(false);
                }
                
            }

            if (m_Statistics.StarLevel == 3)
            {
                if (m_SuccessIcon0 != null)
                {
                    m_SuccessIcon0.spriteName = "sheng_1";
                }
				
				if (mBgLiZi != null)
				{
					mBgLiZi.SetActive(true);
				}
            }
            // The win and lose icons are both left hidden on the win path.
            if (m_SuccessIcon0 != null)
            {
                m_SuccessIcon0.gameObject.SetActive(false);
            }
            if (m_LoseIcon0 != null)
            {
                m_LoseIcon0.gameObject.SetActive(false);
            }

            //_数据归零_
            m_ShowRewardCardTime = 0f;
            // Resets the card-stage state so a repeated show starts revealing from card 0 with
            // both timers cleared. Setting m_OpenCard arms the automatic advance in Update.
            m_AutoTurnCardTime = 0f;
			m_IsBtn = true;
            m_ShowRewardCardBegin = false;
            m_AutoTurnCardBegin = false;
            m_LeaveDungeonFlag = false;
            m_BeginTurnOverClickedCard = false;

            m_CardShowIndex = 0;
            m_OpenCard = true;
            
            // The leave button under the cards stays hidden until the first card click.
            if (m_CardBtn != null)
            {
                m_CardBtn.gameObject.SetActive(false);
            }
            
            //_卡片_
            int index = 0;
            // Each card is reset to its back, unrotated, with no name, reward icon or effects, and
            // marked as not clicked.
            for (int cardCount = m_CardArray.Length; index < cardCount; ++index)
            {
                UICard uiCard = m_CardArray[index];

                uiCard.m_RootObj.SetActive(true);
                uiCard.m_SelectObject.SetActive(true);
                uiCard.m_FrontGround.gameObject.SetActive(false);
                uiCard.m_BackGround.gameObject.SetActive(true);
                uiCard.m_Name.text = string.Empty;
                uiCard.m_CardTrans.localEulerAngles = Vector3.zero;
                uiCard.m_RewardItem.gameObject.SetActive(false);
                uiCard.m_CardClickedEffect.gameObject.SetActive(false);
                uiCard.m_CardTwinkle.gameObject.SetActive(false);//背部闪光
                uiCard.m_Effect.gameObject.SetActive(false);
                uiCard.m_IsClicked = false;

                // If the reward info has a candidate at this index, the card starts face-up
                // showing that item. BeginCardHideAnima later turns it face-down. For example,
                // with three candidates, cards 0 to 2 show items and card 3 stays on its back.
                if(Singleton<DungeonManager>.GetInstance().GetRewardItemInfo() != null  
                    && Singleton<DungeonManager>.GetInstance().GetRewardItemInfo().CandidateItems != null 
                    && index < Singleton<DungeonManager>.GetInstance().GetRewardItemInfo().CandidateItems.Count)
                {
                    if(Singleton<DungeonManager>.GetInstance().GetRewardItemInfo().CandidateItems[index] != null)
                    {
                        ItemSheet itemSheet = Singleton<DungeonManager>.GetInstance().GetRewardItemInfo().CandidateItems[index];
                        
                        uiCard.m_BackGround.gameObject.SetActive(false);
                        uiCard.m_FrontGround.gameObject.SetActive(true);
                        uiCard.m_RewardItem.SetSheet(itemSheet, false);
                        uiCard.m_RewardItem.gameObject.SetActive(true);
                        uiCard.m_Name.text = string.Format("<S=TipNameLv{0}>{1}</S>", itemSheet.itemClassValue, itemSheet.m_Name);
                        
						if (uiCard.m_CountLabel != null)
						{
							uiCard.m_CountLabel.text = DungeonManager.GetInstance().GetRewardItemInfo().GetCountStr(itemSheet);
						}
                    }
                }  
            }
        }
        else
        {//失败结算界面
			if (null != mSuccObj)
			{
				mSuccObj.SetActive(false);
			}
			
			if (null != mLoseObj)
			{
				mLoseObj.SetActive(true);
			}
			
			// Lets Update enable the background button after 5 seconds on the lose path as well.
			m_IsBtn = true;
			
        	Singleton<AudioManager>.GetInstance().PauseSceneMusic();

            if (m_LoseSound != null)
            {
                m_LoseSound.Play();
            }

            if (mWinBg != null)
            {
            	mWinBg.SetActive(false);
            }

            if (m_SuccessIcon0 != null)
            {
               m_SuccessIcon0.gameObject.SetActive(false);	
            }
            
            if (mSuccessEffect != null)
            {
            	mSuccessEffect.enabled = false;
            }
            
            if (mBgTLiZi != null)
            {
            	mBgTLiZi.SetActive(false);
            }
             
            if (m_LoseIcon0 != null)
            {
                m_LoseIcon0.gameObject.SetActive(true);
            }
			
			if (mBgLiZi != null)
			{
				mBgLiZi.SetActive(false);
			}
			
			// The lose layout hides the win background, win icon, its tween and particles, and the
			// whole star row, then shows the lose icon.
			if (m_StarRootObj != null)
			{
				m_StarRootObj.SetActive(false);
			}
        }
    }

    /// <summary>
    /// 点击选择物品回调
    /// </summary>
    void OnItemClick(UIGameItemEx2 obj)
    {
        if (null == obj)
        {
            return;
        }
        // Shows the item tooltip only when the slot holds a sheet; an empty slot does nothing.
        ItemSheet item = obj.GetSheet();
        if (item != null)
        {
            Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(item, ShowTipsType.STT_ItemSheet);
        }
    }

    /// <summary>
    /// 点击BackBten事件，不再返回而是直接离开副本
    /// </summary>
	void OnBackButtonClick()
	{
	    // Leaves first, then closes this panel with rollback. The card-root button, the lose path
	    // and the next-step handler all use this method.
	    LeaveDungeon();
		
		GameUIManager.instance.CloseWindowToRollback("battle_summary_panel");
	}

    /// <summary>
    /// 离开副本
    /// </summary>
    void LeaveDungeon()
    {
        // Dungeons that are not link dungeons, and the last dungeon of a link, leave through
        // DungeonManager behind a loading window. Other link dungeons stay: the main interface
        // panel is shown and GEMainInterfaceChange is raised with true.
        Common.TDungeonType dungeonType = Singleton<DungeonManager>.GetInstance().GetCurrentDungeonType();
        bool isEnd = Singleton<DungeonManager>.GetInstance().IsEndLinkDungeon;
        if (dungeonType != Common.TDungeonType.LinkDungeon || isEnd)
        {
            GameUIManager.instance.ShowLoadingWindow(LoadingWord.Connecting, true);
            Singleton<DungeonManager>.GetInstance().LeaveDungeon();
        }
        else
        {
            GameUIManager.instance.ShowWindow("main_interface_panel", true, null);
            ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMainInterfaceChange);
            if (eve != null)
            {
                eve.AddParameter(true);
            }   
        }
    }

    /// <summary>
    /// 点击卡片回调
    /// </summary>
    /// <param name="go"></param>
    void OnCardClick(GameObject go)
    {
        //未开放卡片或卡片为空则不操作
        if (!m_CanClickCard || m_CardArray == null)
        {
            return;
        }
        //点击卡片的瞬间，计算VIP的额外次数
        UserEntity player = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (player == null)
            return;
        // Free flips come from VipManager for the player's VIP level and are read again on every
        // click.
        int vipLevel = player.GetVipLevelValue();
        uint extraTime = Singleton<VipManager>.GetInstance().GetExtraCradTimes(vipLevel);

        // m_IsClicked is only set when a flip finishes, so a card still waiting for its reward is
        // not counted.
        int clickedCount = GetClickedCardCount();
        if (m_CardBtn != null)
        {
             m_CardBtn.gameObject.SetActive(true);
         }
         for (int i = 0, count = m_CardArray.Length; i < count; ++i)
         {
             // A click counts for card i if it is on the b2 object itself or on anything under
             // that card's it{i} root, which is b2's parent.
             if(m_CardArray[i].m_CardButton == go || go.transform.IsChildOf(m_CardArray[i].m_CardButton.transform.parent))
             {
                 //点击已经接受了奖励的牌则无效果
                 if (m_CardArray[i].m_IsClicked == true)
                 {
                     continue;
                 }
                 //记录被选中的这一张牌
                 m_ClickedCard = m_CardArray[i];
                 //已点击次数加上这一次超过额外次数，那么就消费
                 if ((int)extraTime < (clickedCount + 1))
                 {
                     // When this would be flip number clickedCount+1 and that exceeds the free
                     // flips, the reward is paid for after confirmation through OnExpensiveCall.
                     // For example, with 1 free flip and 1 card already flipped, 1 < 2, so it is
                     // paid. With 0 free flips, even the first click is paid. Clicking stays
                     // enabled while the confirmation is pending.
                     Common.TConsumeFunction f = Common.TConsumeFunction.DunRewardUnBoundYuanBao;//非绑定元宝
                     int value = xyjClient.Setting.DungeonRewardCost;//消费元宝
                     Singleton<VItemManager>.GetInstance().WantConsume(f, value, new Common.VoidDelegate(OnExpensiveCall), null);
                     m_AutoTurnCardTime = 0f;
                    break;
                 }
                 //点击卡片的操作
                 m_ClickedCard.m_CardClickedEffect.gameObject.SetActive(true); //选中卡片特效
                 // Free flip: the selection effect plays, further clicks are blocked until the
                 // reward arrives, the reward is requested, and the leave countdown starts.
                 m_ClickedCard.m_CardClickedEffect.Play(true);
                 //这里被设置为不可点击
                 m_CanClickCard = false;
                 //调用领取奖励接口
                 DungeonManager.GetInstance().RewardSelected();
                 m_LeaveDungeonFlag = true;
                 //重新开始计时
 				 m_AutoTurnCardTime = 0f;
                 break;
             }
         }
     }
    /// <summary>
    /// 获得点击次数总和（统计开的第几张牌了）
    /// </summary>
    int GetClickedCardCount()
    {
        // Skips null entries and counts only cards whose flip has finished.
        int count = 0;
        for (int i = 0, cardCount = m_CardArray.Length; i < cardCount; ++i)
        {
            if (m_CardArray[i] == null)
            {
                continue;
            }
            if (m_CardArray[i].m_IsClicked)
            {
                ++count;
            }
        }
        return count;
    }
    /// <summary>
    /// 消费确认后执行翻牌操作
    /// </summary>
    void OnExpensiveCall()
    {
        //点击卡片的操作
        m_ClickedCard.m_CardClickedEffect.gameObject.SetActive(true);//选中卡片特效
        // The consume callback reuses the card stored by OnCardClick. Unlike the free path, it
        // does not set m_LeaveDungeonFlag.
        m_ClickedCard.m_CardClickedEffect.Play(true);
        //这里被设置为不可点击
        m_CanClickCard = false;
        //调用领取奖励接口
        DungeonManager.GetInstance().RewardSelected();
        //重新开始计时
		m_AutoTurnCardTime = 0f;
    }

    /// <summary>
    /// 结算界面点击下一步
    /// </summary>
    void OnClickNextBtn()
    {
    	// With nothing gained the dungeon is left at once. A win opens the card stage, hides the
    	// reward panel, clears m_IsNext to stop the automatic advance, and disables the button. A
    	// loss goes through OnBackButtonClick.
    	if (Singleton<DungeonManager>.GetInstance().m_IsZeroProfit)
    	{//如果没有收获任何东西，那么直接离开副本
            LeaveDungeon();
            GameUIManager.instance.CloseWindowToRollback("battle_summary_panel");
    	}
    	else
    	{
		    if (Singleton<DungeonManager>.GetInstance().m_IsDungeonSuccess == 1)
		    {
	            if (m_Card != null)
	            {
	                m_Card.SetActive(true);
	            }
	            if (m_RightObj != null)
	            {
	                m_RightObj.SetActive(false);
	            }
	            
	            m_ShowRewardCardBegin = true;
	            m_OpenCard = false;
				m_IsNext = false;
				
				if (null != m_WinBtn)
				{
					m_WinBtn.enabled = false;
				}
		    }
		    else
		    {
		        OnBackButtonClick();
		    }
    	}

    }
    
    void Update()
    {
        // The win effect plays once, m_DelayTime seconds after SetUI set the flag.
        if (m_ShowWinEffect)
        {
			time += Time.deltaTime;
			if (time >= m_DelayTime && m_WinEffect != null)
			{
				m_WinEffect.OnShow();
				m_ShowWinEffect = false;
				time = 0f;
			}
        }
        
		c_Frame += 1;
		// During the first two frames, a frame longer than 0.1 s ends Update here. A long first
		// frame therefore does not count toward the timers, card reveals, flips or leave
		// countdown.
		if (c_Frame < 3 && Time.deltaTime > 0.1f)
		{
			return;
		}
		
		m_TotalTime += Time.deltaTime;
		//允许点击按钮 5s
		if (m_TotalTime > 5f && m_IsBtn)
		{
			// The button is enabled once, the first time m_TotalTime passes 5 seconds.
			m_IsBtn = false;
			if (null != m_WinBtn)
			{
				m_WinBtn.enabled = true;
			}
		}
		//10s没有点击自动跳入下一个结算界面
		if (m_TotalTime > 10f && m_OpenCard && m_IsNext)
		{
			// After 10 seconds without a next click, this takes the same branches as
			// OnClickNextBtn. Clearing m_OpenCard keeps it from firing again.
			if (Singleton<DungeonManager>.GetInstance().m_IsZeroProfit)
			{//如果没有收获任何东西，那么直接离开副本
				LeaveDungeon();
				GameUIManager.instance.CloseWindowToRollback("battle_summary_panel");
			}
			else
			{
				if (Singleton<DungeonManager>.GetInstance().m_IsDungeonSuccess == 1)
				{
					if (m_Card != null)
					{
						m_Card.SetActive(true);
					}
					
					if (null != m_WinBtn)
					{
						m_WinBtn.enabled = false;
					}
					
					if (m_RightObj != null)
					{
						m_RightObj.SetActive(false);
					}
					
					m_ShowRewardCardBegin = true;
					m_OpenCard = false;
				}
				else
				{
					OnBackButtonClick();
				}
			}
		}

        // m_TotalTime gets deltaTime both at the top of Update and here, so during the stage it
        // grows about twice as fast. With CARD_SHOW_TIME 0.1, a card is revealed roughly every
        // 0.05 s of real time after the first SHOW_REWARD_CARD_TIME seconds.
        if (m_ShowRewardCardBegin)
        {
            m_ShowRewardCardTime += Time.deltaTime;
            if (m_ShowRewardCardTime > SHOW_REWARD_CARD_TIME)
            {
				m_TotalTime += Time.deltaTime;
                if (m_TotalTime > CARD_SHOW_TIME)
                {
                    BeginCardHideAnima();
                }
            }
        }
		
		// 自动翻牌开始时取出额外卡片次数
        if (m_AutoTurnCardBegin)
        {
	        // A missing player ends the whole Update for that frame, including the flip and the
	        // leave countdown below.
	        UserEntity player = Singleton<EntityManager>.GetInstance().GetUserEntity();
	        if (player == null)
	            return ;
	        int vipLevel = player.GetVipLevelValue();
	        uint extraTime = Singleton<VipManager>.GetInstance().GetExtraCradTimes(vipLevel);
			
			//自动翻牌
            m_AutoTurnCardTime += Time.deltaTime;
            // Auto battle uses the configured AutoClickCardTime; otherwise AUTO_CLICK_CARD_TIME
            // applies.
            if (AutoBattleManager.IsAutoBattle)
            {
                if (m_AutoTurnCardTime > xyjClient.Setting.AutoClickCardTime)
                {
                    m_AutoTurnCardBegin = false;
                    m_LeaveDungeonFlag = true;
                    m_AutoTurnCardTime = 0f;
                    //点击第一张牌
                    if (m_CardArray.Length > 0 && m_CardArray[0] != null && m_CardArray[0].m_CardButton != null)
                    {
                        // The simulated click on card 0 goes through OnCardClick, so the free-flip
                        // and paid rules apply as for a real click.
                        m_CardArray[0].m_CardButton.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                    }
                    //为其余的牌做打开标识
                    if (extraTime > 1)
                    {
                        for (int i = 1; i < extraTime && i <= 4; ++i)
                        {
                            m_NeedClickCards[i - 1] = i;
                        }
                    }
                }
            }
            else
            {
                //不在自动战斗时，会在一段时间后自动点击第一张牌
                if (m_AutoTurnCardTime > AUTO_CLICK_CARD_TIME)
                {
                    m_AutoTurnCardBegin = false;
                    m_LeaveDungeonFlag = true;
                    m_AutoTurnCardTime = 0f;
                    if (m_CardArray.Length > 0 && m_CardArray[0] != null && m_CardArray[0].m_CardButton != null)
                    {
                        m_CardArray[0].m_CardButton.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                    }
                    if (extraTime > 1)
                    {
                        for (int i = 1; i < extraTime && i <= 4; ++i)
                        {
                            m_NeedClickCards[i - 1] = i;
                        }
                    }
                }
            }
        }

        // Runs every frame, but only acts while a reward flip is in progress.
        TurnOverClickCard();
        
        // In auto battle, the panel leaves after WinLeaveDungeonTime once no Item entity remains,
        // and restarts the wait if one does. Otherwise it leaves after 10 seconds. The countdown
        // shares m_AutoTurnCardTime with the automatic-click block and with the click handlers,
        // which reset it.
        if (m_LeaveDungeonFlag)
        {
            if (AutoBattleManager.IsAutoBattle)
            {//自动战斗时，场上没有掉落物品后离开副本
                m_AutoTurnCardTime += Time.deltaTime;
                if (m_AutoTurnCardTime >= xyjClient.Setting.WinLeaveDungeonTime)
                {
                    EntityCL entity = Singleton<EntityManager>.GetInstance().GetFirstEntityByType(EntityType.Item);
                    if (entity == null)
                    {
                        LeaveDungeon();
                        GameUIManager.instance.CloseWindowToRollback("battle_summary_panel");
                    }
                    else
                    {
                        m_AutoTurnCardTime = 0f;
                    }
                }
            }
            else
            {
                m_AutoTurnCardTime += Time.deltaTime;
                if (m_AutoTurnCardTime > 10)
                {
                    LeaveDungeon();
                    GameUIManager.instance.CloseWindowToRollback("battle_summary_panel");
                }
            }
        }
    }

    void TurnOverClickCard()
    {
        if (m_BeginTurnOverClickedCard && m_ClickedCard != null && m_ClickedCard.m_CardTrans != null)
        {
            m_CachedVec3 = m_ClickedCard.m_CardTrans.localEulerAngles;

            if (CARD_SPIN_TIME <= 0f)
            {
                CARD_SPIN_TIME = 1f;
            }
            
            // The card turns by 180 * deltaTime / CARD_SPIN_TIME degrees per frame. With 0.3 s at
            // 60 fps, that is 10 degrees per frame, so the turn ends after about 18 frames.
            m_CachedVec3.y += 180 * Time.deltaTime / CARD_SPIN_TIME;

            // When the turn passes 180 degrees, the angle is clamped and the front is shown with
            // the rewarded item and count. The twinkle starts, the card is marked clicked,
            // clicking is re-enabled, and the next queued extra card is clicked.
            if (m_CachedVec3.y > 180)
            {
                //Finish
                m_CanClickCard = true;
                m_CachedVec3.y = 180;
                
                m_BeginTurnOverClickedCard = false;
                
                m_ClickedCard.m_BackGround.gameObject.SetActive(false);
                m_ClickedCard.m_FrontGround.gameObject.SetActive(true);
                m_ClickedCard.m_SelectObject.SetActive(true);

                ItemSheet sheet = SheetManager.GetInstance().GetItemSheet(m_ClickedCard.m_RewardSheetId);
                if (sheet != null)
                {
                    //放大物品
                    m_ClickedCard.m_RewardItem.SetSheet(sheet, m_ClickedCard.m_Count, true);
                    //设置翻牌显示内容
                    m_ClickedCard.m_Name.text = string.Format("<S=TipNameLv{0}>{1}</S>", sheet.itemClassValue, sheet.m_Name);
                    if (m_ClickedCard.m_CountLabel != null)
                    {
                        m_ClickedCard.m_CountLabel.text = DungeonManager.GetInstance().GetRewardItemInfo().GetCountStr(sheet);
                    }
                }

                m_ClickedCard.m_RewardItem.gameObject.SetActive(true);
                // Resetting m_TotalTime here also restarts the 5 and 10 second windows that Update
                // measures on it.
                m_TotalTime = 0f;

                m_ClickedCard.m_CardTwinkle.gameObject.SetActive(true);
                m_ClickedCard.m_CardTwinkle.BeginSpriteAnimation();
                
                m_ClickedCard.m_IsClicked = true;
                m_ClickedCard.m_CardTrans.localEulerAngles = m_CachedVec3;
                
                // m_ClickedCard is cleared before OtherCardNeedClick, so the chained click can
                // store the next card in it.
                m_ClickedCard = null;
                
                m_AutoTurnCardBegin = false;
                
                OtherCardNeedClick();
            }
            
            if (m_ClickedCard != null)
            {
                // While the turn is still in progress, the new angle is written back to the card
                // each frame.
                m_ClickedCard.m_CardTrans.localEulerAngles = m_CachedVec3;
            }
        }
    }

    void OtherCardNeedClick()
    {
        // Clicks the first queued nonzero card index and clears its slot, at most one per finished
        // flip. Index 4 fails the array-bounds check and is left in its slot.
        for (int i = 0; i < m_NeedClickCards.Length; ++i )
        {
            int index = m_NeedClickCards[i];
            if (index == 0)
            {
                continue;
            }

            if (m_CardArray.Length > 0 && index < m_CardArray.Length && m_CardArray[index] != null && m_CardArray[index].m_CardButton != null)
            {
                m_CardArray[index].m_CardButton.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);

                m_NeedClickCards[i] = 0;
                break;
            }
        }
    }

    void BeginCardHideAnima()
    {
        // Resetting m_TotalTime makes the next reveal wait another CARD_SHOW_TIME.
        m_TotalTime = 0f;
        
        if (m_CardArray == null || m_CardShowIndex < 0 || m_CardShowIndex >= m_CardArray.Length)
        {
            return;
        }
        if (m_CardArray[m_CardShowIndex] != null && m_CardArray[m_CardShowIndex].m_RootObj != null)
        {
            m_CardArray[m_CardShowIndex].m_Effect.gameObject.SetActive(true);
            m_CardArray[m_CardShowIndex].m_Effect.Play(true);
            if(m_CardTurnOverAudio != null)
            {
                if(m_CardTurnOverAudio.isPlaying)
                {
                    m_CardTurnOverAudio.Stop();
                }
                m_CardTurnOverAudio.Play();
            }
            m_CardArray[m_CardShowIndex].m_BackGround.gameObject.SetActive(true);
            m_CardArray[m_CardShowIndex].m_FrontGround.gameObject.SetActive(false);
            m_CardArray[m_CardShowIndex].m_RewardItem.gameObject.SetActive(false);
            m_CardArray[m_CardShowIndex].m_Name.text = string.Empty;
        }
        
        // With 4 cards, calls at index 0, 1 and 2 advance the index. The call at index 3 enables
        // clicking and ends the stage, leaving the index at 3.
        if (m_CardShowIndex + 1 >= m_CardArray.Length)
        {
            m_CanClickCard = true;
            m_ShowRewardCardBegin = false;
        }
        else
        {
            ++m_CardShowIndex;
        }
        
        // Every reveal re-arms the automatic click, and m_AutoTurnCardTime keeps counting across
        // reveals.
        m_AutoTurnCardBegin = true;
    }
    
    private void OnGetDungeonReward(ClientEvent eve)
    {
        // The event must carry the item id at index 0 and the count at index 1; anything shorter
        // is ignored, including the success sound.
        if (eve == null || eve.GetParametersCout() < 2)
        {
            return;
        }
        if(m_CardTurnOverAudioSuccess != null)
        {
            if(!m_CardTurnOverAudioSuccess.isPlaying)
            {
                m_CardTurnOverAudioSuccess.Play();
            }
        }
        uint itemid = 0;
        int count = 0;
        eve.GetParameterUInt32(ref itemid , 0);
        eve.GetParameterInt32(ref count , 1);

        // A nonzero item id is stored on the pending card and starts its flip. An id of 0
        // re-enables clicking and stops the automatic click without flipping anything.
        if (itemid != 0)
        {
            m_ClickedCard.m_RewardSheetId = itemid;
            m_ClickedCard.m_Count = count;
            m_BeginTurnOverClickedCard = true;
        }
        else
        {
            m_CanClickCard = true;
            m_AutoTurnCardBegin = false;
        }

        ItemSheet sheet = SheetManager.GetInstance().GetItemSheet(itemid);
        if (sheet != null)
        {
            // Items whose class is at least EIC_1024 are also passed to RewardTipsManager with
            // their count.
            if(sheet.ItemClass >= TItemClass.EIC_1024)
            {
                RewardTipsManager.GetInstance().AddReward(itemid, (uint)count);
            }
        }
        
        setCardName();
    }

    void setCardName()
    {
        //计算VIP的额外次数
        UserEntity player = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (player == null)
            return;
        int vipLevel = player.GetVipLevelValue();
        uint extraTime = Singleton<VipManager>.GetInstance().GetExtraCradTimes(vipLevel);

        int clickedCount = GetClickedCardCount();
        // clickedCount does not yet include the card being flipped, so +1 counts it. For example,
        // with 2 free flips and 0 finished, 2 <= 1 is false and the labels are cleared. After the
        // second reward, 2 <= 2 is true, so each remaining card shows the cost with an icon.
        if ((int)extraTime <= (clickedCount + 1))
        {
            for (int i = 0, count = m_CardArray.Length; i < count; ++i)
            {
                if(m_CardArray[i] == null || m_CardArray[i] == m_ClickedCard || m_CardArray[i].m_IsClicked)
                {
                    continue;
                }
                m_CardArray[i].m_Name.text = xyjClient.Setting.DungeonRewardCost.ToString() + "<I=1,34,34>#ui_icon_1:jinyuanbao</I>";
            }
        }
        else
        {
            for (int i = 0, count = m_CardArray.Length; i < count; ++i)
            {
                if(m_CardArray[i] == null || m_CardArray[i] == m_ClickedCard || m_CardArray[i].m_IsClicked)
                {
                    continue;
                }
                m_CardArray[i].m_Name.text = string.Empty;
            }
        }
    }

    void PlayAudio(AudioSource audio)
    {
        // Stops a sound that is already playing so it starts again from the beginning.
        if (audio == null)
        {
            return;
        }
        if (audio.isPlaying == true)
        {
            audio.Stop();
        }
        audio.Play();
    }
    #endregion

    /// <summary>
    /// Per-card widget references plus the reward that OnGetDungeonReward delivers and
    /// TurnOverClickCard displays.
    /// </summary>
    class UICard
    {
        public GameObject m_RootObj;
        //背面
        public UISprite m_BackGround;
        //正面
        public UISprite m_FrontGround;
        public ExUIRichLabel m_Name;

        public GameObject m_CardButton;
        public Transform m_CardTrans;

        //奖励图标
        public UIGameItemEx2 m_RewardItem;
        //奖励数量
        public ExUIRichLabel m_CountLabel;

        public GameObject m_SelectObject;
        public ParticleSystem m_CardClickedEffect;
        
        public UISpriteAnimationEx m_CardTwinkle;
        
        public ParticleSystem m_Effect;
        
        
        /// <summary>
        /// Set only when a flip finishes; GetClickedCardCount and the click checks read it.
        /// </summary>
        public bool m_IsClicked;
        
        /// <summary>
        /// Item sheet id and count for the pending flip, written by OnGetDungeonReward before the
        /// flip starts.
        /// </summary>
        public uint m_RewardSheetId;
        public int m_Count;

        /// <summary>
        /// Nulls the references and resets m_IsClicked, without clearing the reward item or the
        /// count label.
        /// </summary>
        public void Free()
        {
            m_RootObj = null;
            m_BackGround = null;
            m_FrontGround = null;
            m_Name = null;
            m_CardButton = null;
            m_CardTrans = null;
            m_RewardItem = null;
            m_SelectObject = null;
            m_CardClickedEffect = null;

            m_CardTwinkle = null;

            m_Effect = null;
            
            m_IsClicked = false;
        }

        /// <summary>
        /// Called from the panel's OnRemove: clears the reward icon before dropping it and also
        /// nulls the count label, but leaves m_IsClicked as it is.
        /// </summary>
        public void OnRemove()
        {
            m_RootObj = null;
            m_BackGround = null;
            m_FrontGround = null;
            m_Name = null;
            m_CardButton = null;
            m_CardTrans = null;
            if (m_RewardItem != null)
            {
                m_RewardItem.Clear();
            }
            m_RewardItem = null;
            m_CountLabel = null;
            m_SelectObject = null;
            m_CardClickedEffect = null;
            
            m_CardTwinkle = null;
            
            m_Effect = null;
        }
    }
}
