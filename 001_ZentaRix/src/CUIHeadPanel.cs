/*
 * Drives the top strip of a Unity NGUI panel that shows the player's info: portrait, name, level,
 * experience bar, HP and MP bars, battle score, three currency counts, energy, VIP badge, line
 * number, network signal icon and clock. Awake finds child widgets under "HAnchor/Window" and
 * wires up the button handlers. OnShow fills every widget from UserEntity, MoneyManger and the
 * other managers, then subscribes to client events and to the user's score-change callback, so
 * later changes push partial refreshes. Update polls ping and clock every frame. OnRemove drops
 * widget references and undoes both subscriptions, while OnClose only blanks the line label, so
 * handlers stay live while the panel is hidden.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Common;
using ZentaRix;
using T3GameClient;
using BattleModule;
using System.Text;

/// <summary>
/// 头顶INFO
/// </summary>
public class CUIHeadPanel : GameUIPanelBase
{
    /// <summary>
    /// Static, so the last known line number outlives any one panel instance. OnFlushNewLine writes
    /// it, and OnShow and OnCurrentLineInit read it back into the channel label.
    /// </summary>
    public static byte S_LineNum = 1;

    UILabel m_BlueLabel;
    UILabel m_RedLabel;
    UILabel m_CoinLabel;
    UILabel m_FriendPointLabel;
    UILabel m_CurrentChannelLabel;
    UILabel m_LevelLabel;
    UIButton m_VipBtn;
    UISprite m_VipSp;
    UISprite m_Dot;

    /// <summary>
    /// Records whether the handlers in SetEventListen are registered. Repeated OnShow calls then
    /// add nothing twice, and a removal with no earlier add does nothing.
    /// </summary>
    private bool mEveListen = false;

    //head
    string m_HeadName = string.Empty;
    string m_HeadAtlas = string.Empty;
    UIButton m_HeadButton;
    UILabel m_ScoreLabel;

    UISlider m_ProgressBar;

    HeadIconBase mHeadIcon = new HeadIconBase();

    UILabel m_PlayerNameLabel;
    /// <summary>
    /// OnClickMoney indexes slots 0 to 5 and maps 0 to 3 onto tip strings. Awake fills only slot 3,
    /// with the "bg1" child of "P1", and attaches OnClickMoney to that object.
    /// </summary>
    GameObject[] m_MoneyObjArray = new GameObject[6];
    /// <summary>
    /// Holds the localized "Myriad" suffix that is appended to large coin counts. It stays empty
    /// until OnShow fills it, so any money formatting before the first show prints the shortened
    /// number with no suffix.
    /// </summary>
    StringBuilderEx m_MoneyWanSb = new StringBuilderEx();

    /// <summary>
    /// m_TweenPosList gets an entry, possibly null, for every object passed to AddTweenPos.
    /// m_TweenPosVecList only gets one for objects that carry a TweenPosition, so the two lists'
    /// indexes line up only while every object has that component.
    /// </summary>
    List<TweenPosition> m_TweenPosList = new List<TweenPosition>();

    List<TweenPosVec> m_TweenPosVecList = new List<TweenPosVec>();

    CustomProgressBar m_PlayerHPInfo;
    CustomProgressBar m_PlayerMPInfo;
    /// <summary>
    /// True from the moment the "HP too low" event is raised until its matching "recovered" event.
    /// This keeps UpdateScoresLabel from raising the same event again on every HP change.
    /// </summary>
    bool mHpTooLow = false;

    bool m_IsShow = false;

    UISlicedSprite m_XinHao;
    /// <summary>
    /// Countdown in seconds to the next signal-icon refresh. Because it starts at zero, the first
    /// Update refreshes at once.
    /// </summary>
    float m_PingRateTime = 0.0f;
    UILabel m_Time;
    /// <summary>
    /// Last hour and minute written to m_Time. RefreshTime rebuilds the text only when the clock
    /// differs from these.
    /// </summary>
    int m_Hour;
    int m_Minute;

    /// <summary>
    /// Every lookup is optional. If "HAnchor/Window" is missing, the method returns and all widget
    /// fields stay null. A missing child leaves only its own field null, which is why the rest of
    /// the class checks fields before use.
    /// </summary>
    void Awake()
    {
        GameObject info = ObjectCommon.GetChild(gameObject, "HAnchor/Window", false);
        if (info == null)
        {
            return;
        }


        m_Dot = ObjectCommon.GetChildUISprite(info, "Dot");
        if (m_Dot != null)
        {
            m_Dot.gameObject.SetActive(false);
        }

        //蓝钻
        GameObject obj = ObjectCommon.GetChild(info, "P0", false);
        if (obj != null)
        {
            UIButton utmpbtn = ObjectCommon.GetChildUIButton(obj, "Btn");
            if (utmpbtn != null)
            {
                EventDelegate.Set(utmpbtn.onClick, OnClickChargeBtn);
            }

            GameObject go = ObjectCommon.GetChild(obj, "bg1",false);
            
            UIButton btn = ObjectCommon.GetChildUIButton(obj, "tip");
            if (btn != null)
            {
                // The extra argument reaches OnClickTipBtn as its int parameter, which is cast to
                // TConsumeType for MoneyManger.ShowMoneyTip. The P2 and P3 tip buttons pass their
                // own values the same way.
                EventDelegate.Set(btn.onClick, OnClickTipBtn, 5);
            }

            m_BlueLabel = ObjectCommon.GetChildUILabel(obj, "l");
            if (m_BlueLabel != null)
            {
                // Labels start blank and are filled by UpdateMoney when the panel is shown.
                m_BlueLabel.text = string.Empty;
            }
        }

        //红钻
        obj = ObjectCommon.GetChild(info, "P2", false);
        if (obj != null)
        {
            GameObject go = ObjectCommon.GetChild(obj, "bg1",false);

            m_RedLabel = ObjectCommon.GetChildUILabel(obj, "l");
            if (m_RedLabel != null)
            {
                m_RedLabel.text = string.Empty;
            }

            UIButton btn = ObjectCommon.GetChildUIButton(obj, "tip");
            if(btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickTipBtn, 6);
            }
        }

        //金钱
        obj = ObjectCommon.GetChild(info, "P3", false);
        if (obj != null)
        {
            GameObject go = ObjectCommon.GetChild(obj, "bg1",false);

            UIButton btn = ObjectCommon.GetChildUIButton(obj, "tip");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickTipBtn, 8);
            }

            m_CoinLabel = ObjectCommon.GetChildUILabel(obj, "l");
            if (m_CoinLabel != null)
            {
                m_CoinLabel.text = string.Empty;
            }
        }

        //活力
        obj = ObjectCommon.GetChild(info, "P1", false);
        if (obj != null)
        {
            UIButton btn = ObjectCommon.GetChildUIButton(obj, "Btn");
            GameObject go = ObjectCommon.GetChild(obj, "bg1",false);
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnBuyEnergyClicked);
            }

            // Only this slot of m_MoneyObjArray is filled, so it is the one place OnClickMoney can
            // match a clicked object.
            m_MoneyObjArray[3] = go;
            if (m_MoneyObjArray[3] != null)
            {
                UIEventListener.Get(m_MoneyObjArray[3]).onClick = OnClickMoney;
            }

            //FriendPoint
            m_FriendPointLabel = ObjectCommon.GetChildUILabel(obj, "l");
            if (m_FriendPointLabel != null)
            {
                m_FriendPointLabel.text = string.Empty;
            }
        }

        m_VipBtn = ObjectCommon.GetChildUIButton(info, "b_vip");
        if (m_VipBtn != null)
        {
            // When ServiceManager reports CloseFunction, the VIP button is hidden and m_VipSp
            // stays null, which makes OnVipChange return at once.
            if (ServiceManager.GetInstance().CloseFunction && m_VipBtn.gameObject != null)
            {
                m_VipBtn.gameObject.SetActive(false);
            }
            else
            {
                EventDelegate.Set(m_VipBtn.onClick, OnClickVipBtn);

                m_VipSp = ObjectCommon.GetChildUISprite(m_VipBtn.gameObject, "Img");
            }
        }

        UISprite head_Sprite = ObjectCommon.GetChildUISlicedSprite(info, "head");
        UITexture tRight = ObjectCommon.GetChildUITexture(info, "head_tex");

        if (mHeadIcon != null)
        {
            // The head icon helper gets both the sprite and the texture here. OnShow later
            // supplies sex, role and file ID, and OnFlushPlayerHead swaps only the texture.
            mHeadIcon.SetIcon(head_Sprite, tRight);
        }

        m_HeadButton = ObjectCommon.GetChildUIButton(info, "b1");
        if (m_HeadButton != null)
        {
            EventDelegate.Set(m_HeadButton.onClick, OnClickHeadBtn);
        }

        //level
        m_LevelLabel = ObjectCommon.GetChildUILabel(info, "l3");
        if (m_LevelLabel != null)
        {
            m_LevelLabel.text = string.Empty;
        }

        //zhanlijindu
        m_ScoreLabel = ObjectCommon.GetChildUILabel(info, "zhanlivalue");
        UIButton zhanliButton = ObjectCommon.GetChildUIButton(info, "zhanli_b");
        if (zhanliButton != null)
        {
            EventDelegate.Set(zhanliButton.onClick, OnClickZhanLiBtn);
        }

        GameObject progressBar = ObjectCommon.GetChild(info, "Exp", false);
        if (progressBar != null)
        {
            m_ProgressBar = progressBar.GetComponent<UISlider>();
        }

        GameObject playerMPInfo = ObjectCommon.GetChild(info, "pb2", false);
        if (playerMPInfo != null)
        {
            // AddComponent attaches a new CustomProgressBar each time Awake runs.
            // UpdateScoresLabel drives its text and fill through m_PlayerMPInfo and
            // m_PlayerHPInfo.
            m_PlayerMPInfo = playerMPInfo.AddComponent<CustomProgressBar>();
        }

        GameObject playerHPInfo = ObjectCommon.GetChild(info, "pb3", false);
        if (playerHPInfo != null)
        {
            m_PlayerHPInfo = playerHPInfo.AddComponent<CustomProgressBar>();
        }

        m_PlayerNameLabel = ObjectCommon.GetChildUILabel(info, "l2");

        //btn
        UIButton btn1 = ObjectCommon.GetChildComponent<UIButton>(gameObject, "shijie");
        if (btn1 != null)
        {
            EventDelegate.Set(btn1.onClick, OnClickShijieBtn);
        }

        UIButton btn2 = ObjectCommon.GetChildComponent<UIButton>(info, "rank");
        if (btn2 != null)
        {
            EventDelegate.Set(btn2.onClick, OnClickRankBtn);
        }

        m_XinHao = ObjectCommon.GetChildUISlicedSprite(info, "ping/xinhao");
        m_Time = ObjectCommon.GetChildUILabel(info, "ping/time");
    }

    /// <summary>
    /// Order matters here. The "Myriad" suffix is loaded into m_MoneyWanSb before UpdateMoney, so
    /// large coin counts get it. The closing RegisterUserScoresChangedEvent(false) then (true) pair
    /// leaves one registration of each score handler and ends by refreshing the HP and MP bars.
    /// </summary>
    public override void OnShow(System.Object showParam = null)
    {
        SetEventListen(true);

        UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
        if (userEntity != null)
        {
            if (mHeadIcon != null)
            {
                // Gives the portrait the user's sex and role plus the file ID held by
                // NewCharInfoManager.
                mHeadIcon.SetIconData(userEntity.mPlayerSex, userEntity.mPlayerRole, NewCharInfoManager.GetInstance().GetSelfFileID());
            }

            if (m_LevelLabel != null)
            {
                m_LevelLabel.text = string.Format("[b]{0}[/b]", userEntity.GetLevelValue());
            }
        }

        //score
        UpdateBattleScore();

        // Clearing the builder first stops the suffix from being appended twice when the panel is
        // shown again.
        m_MoneyWanSb.Length = 0;
        m_MoneyWanSb.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Myriad"));

        UpdateMoney();
        FlushExp();

        OnVipChange(null);

        if (m_PlayerNameLabel != null)
        {
            m_PlayerNameLabel.text = UserEntity.UserName;
        }
        MenuManager.GetInstance().m_OpearatTime = 0;

        if (userEntity != null && m_CurrentChannelLabel != null)
        {
            m_CurrentChannelLabel.text = S_LineNum.ToString() + GalsaTix.StringManagerParser.instance().GetStaticStringVal("Line");
        }

        RegisterUserScoresChangedEvent(false);
        RegisterUserScoresChangedEvent(true);
    }

    /// <summary>
    /// Only the channel label is cleared. Event handlers, the money delegate and the score
    /// callbacks stay registered until OnRemove.
    /// </summary>
    public override void OnClose()
    {
        if (m_CurrentChannelLabel != null)
        {
            m_CurrentChannelLabel.text = string.Empty;
        }
    }

    /// <summary>
    /// Runs every frame. RefreshPing and RefreshTime each throttle their own work, so most frames
    /// change nothing.
    /// </summary>
    void Update()
    {
        RefreshPing();
        RefreshTime();
    }

    /// <summary>
    /// After dropping widget references, this detaches the panel from ClientEventManager,
    /// MoneyManger and the user entity so they stop calling into it. mHeadIcon is cleared and set
    /// to null, so the null checks in OnShow and OnFlushPlayerHead skip the portrait from then on.
    /// </summary>
    public override void OnRemove()
    {
        m_Dot = null;

        m_PlayerNameLabel = null;

        m_BlueLabel = null;
        m_CoinLabel = null;
        m_CurrentChannelLabel = null;
        m_RedLabel = null;
        m_FriendPointLabel = null;


        m_RedLabel = null;
        m_CoinLabel = null;


        m_FriendPointLabel = null;
        m_LevelLabel = null;

        m_MoneyObjArray = null;

        m_ProgressBar = null;

        SetEventListen(false);

        RegisterUserScoresChangedEvent(false);

        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
            mHeadIcon = null;
        }
    }
    #region ClientEventListner
    /// <summary>
    /// Both branches list the same event IDs and handlers. A handler added in one branch must also
    /// be removed in the other, or it stays attached to the managers after OnRemove.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }

        if(bListen)
        {
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEFLUSHNEWLINE, OnFlushNewLine);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUserCreated, OnUserReady);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUIFreshUserHead, OnFreshUserHead);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GELINEINIT, OnCurrentLineInit);


            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GELevelChanged, OnSetPlayerLevel);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEEnergyChanged, OnEnergyChanged);
            MoneyManger.GetInstance().AddMoneyDelegate(new MoneyManger.MoneyChangeValue(OnUpdateMoney));

            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEExpChanged, OnExpChanged);

            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEBattleScoreChanged, OnBattleScoreChange);

            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GESingleInterfaceShowFinish, OnInterfaceShowFinish);

            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEVipLevelChanged, OnVipChange);

            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEFlushPortraitInfo, OnFlushPlayerHead);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GESKILLITEMCHANGE, SkillItemsChanged);
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEFLUSHNEWLINE, OnFlushNewLine);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEUserCreated, OnUserReady);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEUIFreshUserHead, OnFreshUserHead);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GELINEINIT, OnCurrentLineInit);

            MoneyManger.GetInstance().RemoveMoneyDelegate(new MoneyManger.MoneyChangeValue(OnUpdateMoney));

            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GELevelChanged, OnSetPlayerLevel);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEEnergyChanged, OnEnergyChanged);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEExpChanged, OnExpChanged);

            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEBattleScoreChanged, OnBattleScoreChange);

            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GESingleInterfaceShowFinish, OnInterfaceShowFinish);

            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEVipLevelChanged, OnVipChange);

            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEFlushPortraitInfo, OnFlushPlayerHead);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GESKILLITEMCHANGE, SkillItemsChanged);
        }

        mEveListen = bListen;
    }

    /// <summary>
    /// Keeps the TweenPosition's from and to positions in a TweenPosVec so they can be read later.
    /// A null object adds nothing to either list, while an object without the component adds a null
    /// to m_TweenPosList only.
    /// </summary>
    void AddTweenPos(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        TweenPosition tp = go.GetComponent<TweenPosition>();
        m_TweenPosList.Add(tp);

        if (tp == null)
        {
            return;
        }

        TweenPosVec tpv = new TweenPosVec();
        tpv.m_From = tp.from;
        tpv.m_To = tp.to;

        m_TweenPosVecList.Add(tpv);
    }

    /// <summary>
    /// The level is wrapped in NGUI's [b] bold markup, the same format OnShow uses.
    /// </summary>
    public void SetPlayerLevel(string level)
    {
        if (m_LevelLabel != null)
        {
            m_LevelLabel.text = string.Format("[b]{0}[/b]", level);
        }
    }

    /// <summary>
    /// Sets the slider to current exp divided by max exp as floats; for example, 250 of 1000 gives
    /// 0.25. With no user, or a max of zero, it shows 0 instead of dividing by zero.
    /// </summary>
    void FlushExp()
    {
        if (m_ProgressBar == null)
        {
            return;
        }

        UserEntity user = EntityManager.GetInstance().GetUserEntity();
        if (user == null)
        {
            m_ProgressBar.value = 0.0f;
            return;
        }

        long currentExp = user.GetExpValue();
        long maxexp = user.GetMaxExpValue();

        if (maxexp == 0)
        {
            m_ProgressBar.value = 0.0f;
        }
        else
        {
            float fValue = (float)currentExp / (float)maxexp;
            m_ProgressBar.value = fValue;
        }
    }

    /// <summary>
    /// Callback registered on UserEntity. Only the type is used, and UpdateScoresLabel reads the
    /// values again from ScoresManager.
    /// </summary>
    public void OnUpdateScores(ScoresInfo scoresInfo)
    {
        UpdateScoresLabel(scoresInfo.type);
    }

    /// <summary>
    /// Reads the latest current and max values for the type from ScoresManager. A bar is updated
    /// only when max is above zero, and a negative current shows as 0, so -5 of 800 reads "0/800"
    /// with an empty fill. HP also drives the low-health event, and types other than HP and MP fall
    /// through the switch doing nothing.
    /// </summary>
    void UpdateScoresLabel(ScoresType type)
    {
        int nCurrValue = 0;
        int nMaxValue = 0;

        UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return;
        }

        ScoresManager scoresManager = ScoresManager.GetInstance();
        if (scoresManager == null)
        {
            return;
        }

        ScoresInfo scoresInfo = null;

        switch (type)
        {
            case ScoresType.HP:    //HP
                scoresInfo = scoresManager.GetScoresInfo(ScoresType.HP);
                if (scoresInfo == null)
                {
                    return;
                }

                nCurrValue = scoresInfo.Current;
                nMaxValue = scoresInfo.Max;

                if (m_PlayerHPInfo != null && nMaxValue > 0)
                {
                    if (nCurrValue < 0)
                    {
                        nCurrValue = 0;
                    }

                    m_PlayerHPInfo.SetLabel1(string.Format("{0}/{1}", nCurrValue.ToString(), nMaxValue.ToString()));
                    m_PlayerHPInfo.SetProgressValue((float)nCurrValue / nMaxValue);
                }

                // Edge-triggered. With max 1000 and a threshold of 0.3, dropping to 250 raises
                // GEUserHpOrMpTooLow once with true and HP and sets mHpTooLow. Further drops raise
                // nothing, and climbing to 400 raises it with false and clears the flag. A current
                // of exactly 0 never raises the low event.
                if ((mHpTooLow == false) && ((float)nCurrValue / nMaxValue) <= xyjClient.Setting.MedicationBeginFlashValue)
                {
                    if (nCurrValue != 0)
                    {
                        mHpTooLow = true;

                        // Parameters are added in a fixed order: first the bool for low or
                        // recovered, then the score type.
                        ClientEvent clientEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUserHpOrMpTooLow);
                        if (clientEvent != null)
                        {
                            clientEvent.SetID(GameEventID.GEUserHpOrMpTooLow);
                            clientEvent.AddParameter(true);
                            clientEvent.AddParameter(ScoresType.HP);
                        }
                    }
                }
                else if ((mHpTooLow == true) && ((float)nCurrValue / nMaxValue) > xyjClient.Setting.MedicationBeginFlashValue)
                {
                    mHpTooLow = false;

                    ClientEvent clientEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUserHpOrMpTooLow);
                    if (clientEvent != null)
                    {
                        clientEvent.SetID(GameEventID.GEUserHpOrMpTooLow);
                        clientEvent.AddParameter(false);
                        clientEvent.AddParameter(ScoresType.HP);
                    }
                }

                break;
            case ScoresType.MP:    //MP
                scoresInfo = scoresManager.GetScoresInfo(ScoresType.MP);
                if (scoresInfo == null)
                {
                    return;
                }

                nCurrValue = scoresInfo.Current;
                nMaxValue = scoresInfo.Max;

                if (m_PlayerMPInfo != null && nMaxValue > 0)
                {
                    if (nCurrValue < 0)
                    {
                        nCurrValue = 0;
                    }

                    m_PlayerMPInfo.SetLabel1(string.Format("{0}/{1}", nCurrValue.ToString(), nMaxValue.ToString()));
                    m_PlayerMPInfo.SetProgressValue((float)nCurrValue / nMaxValue);
                }
                break;
        }
    }

    /// <summary>
    /// With nothing lowering it, the battle score shows plain with the label gradient on. If the
    /// active pet, or the dead battle pet when there is no active one, has life at or below 0, or
    /// if HasEnduranceIs0Equip returns true, the score is formatted into the
    /// "My_Battle_Score_Value_Down" string and the gradient is turned off.
    /// </summary>
    void UpdateBattleScore()
    {
        if (m_ScoreLabel == null)
        {
            return;
        }

        UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return;
        }

        bool bSucRet = true;
        //if the pet is dead
        PBPetInfo pbActivePetInfo = PetManager.GetInstance().GetActivePet();
        if (pbActivePetInfo == null)
        {
            pbActivePetInfo = PetManager.GetInstance().GetDeadBattlePet();
        }

        if (pbActivePetInfo != null && pbActivePetInfo.life <= 0)
        {
            bSucRet = false;
        }
        else if (PlayerInvManager.GetInstance().HasEnduranceIs0Equip())
        {
            bSucRet = false;
        }


        if (bSucRet)
        {
            m_ScoreLabel.text = string.Format("[b]{0}[/b]", userEntity.GetBattleScore());
            m_ScoreLabel.applyGradient = true;
        }
        else
        {
            string sError = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("My_Battle_Score_Value_Down"), userEntity.GetBattleScore());
            m_ScoreLabel.text = string.Format("[b]{0}[/b]", sError);
            m_ScoreLabel.applyGradient = false;
        }
    }

    /// <summary>
    /// If no user entity existed when OnShow ran, RegisterUserScoresChangedEvent returned early
    /// there. This handler completes that registration once the user is created and refreshes the
    /// money labels.
    /// </summary>
    void OnUserReady(ClientEvent eve)
    {
        UpdateMoney();

        RegisterUserScoresChangedEvent(true);
    }

    // The user's head refreshed (its model built, its name changed): the name shown again.
    void OnFreshUserHead(ClientEvent eve)
    {
        if (m_PlayerNameLabel != null)
        {
            m_PlayerNameLabel.text = UserEntity.UserName;
        }
    }

    /// <summary>
    /// Both handlers are removed before anything is added, so repeated calls with true do not stack
    /// them. With true, the method also casts 0, 1 and 2 to ScoresType to refresh the bars, and
    /// only values equal to HP or MP change anything. With no user entity, it neither removes nor
    /// registers anything.
    /// </summary>
    void RegisterUserScoresChangedEvent(bool bRegisterUserScoresChanged)
    {
        UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return;
        }

        userEntity.UnRegisterUserScoresChanged(OnUpdateScores);
        userEntity.UnRegisterUserScoresChanged(MedicineManager.GetInstance().UserScoresChangedFunc);
        if (bRegisterUserScoresChanged == true)
        {
            userEntity.RegisterUserScoresChanged(OnUpdateScores);
            userEntity.RegisterUserScoresChanged(MedicineManager.GetInstance().UserScoresChangedFunc);


            for (int nScoresType = 0; nScoresType < 3; nScoresType++)
            {
                UpdateScoresLabel((ScoresType)nScoresType);
            }
        }
    }

    void OnEnergyChanged(ClientEvent eve)
    {
        UserEntity user = EntityManager.GetInstance().GetUserEntity();
        if (user == null)
        {
            return;
        }

        if (m_FriendPointLabel != null)
        {
            // Writes the same "current/max" text that UpdateMoney puts on this label, e.g.
            // "35/120".
            m_FriendPointLabel.text = string.Format("{0}/{1}", user.GetEnergy(), user.GetMaxEnergy());
        }
    }

    void OnSetPlayerLevel(ClientEvent eve)
    {
        string strTmp = string.Empty;
        // The new level arrives as a string in parameter 0 of the event.
        eve.GetParameterString(ref strTmp, 0);

        SetPlayerLevel(strTmp);
    }

    void OnExpChanged(ClientEvent eve)
    {
        FlushExp();
    }

    void OnBattleScoreChange(ClientEvent eve)
    {
        UpdateBattleScore();
    }

    void OnInterfaceShowFinish(ClientEvent eve)
    {
        if (m_HeadButton != null)
        {
            // Re-enables the head button's component once GESingleInterfaceShowFinish arrives.
            m_HeadButton.enabled = true;
        }
    }

    /// <summary>
    /// Only the portrait texture is swapped, taken from the file ID that NewCharInfoManager holds
    /// for the user.
    /// </summary>
    void OnFlushPlayerHead(ClientEvent eve)
    {
        if (mHeadIcon != null)
        {
            mHeadIcon.SetTextrueIcon(NewCharInfoManager.GetInstance().GetSelfFileID());
        }
    }

    /// <summary>
    /// OnShow calls this with null as well as the VIP event, so eve must not be used. A PlayerPrefs
    /// value "SS.VIP" that parses as true selects one shared "vip" sprite; otherwise the sprite
    /// name carries the level, so level 3 gives "vip3". A missing or unparseable value counts as
    /// false, because TryParse sets the out value to false. A level of 0 or less hides the badge.
    /// </summary>
    void OnVipChange(ClientEvent eve)
    {
        if (m_VipSp == null)
        {
            return;
        }

        UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return;
        }

        m_VipSp.gameObject.SetActive(true);

        string festivalStr = PlayerPrefs.GetString("SS.VIP");
        bool isFestival;

        bool.TryParse(festivalStr, out isFestival);
        if (isFestival)
        {
            int vipLevel = userEntity.GetVipLevelValue();
            if (vipLevel <= 0)
            {
                m_VipSp.gameObject.SetActive(false);
            }
            else
            {
                m_VipSp.spriteName = "vip";
            }
        }
        else
        {
            int vipLevel = userEntity.GetVipLevelValue();
            if (vipLevel <= 0)
            {
                m_VipSp.gameObject.SetActive(false);
            }
            else
            {
                m_VipSp.spriteName = string.Format("vip{0}", vipLevel);
            }
        }

        // Resizes the sprite to its own pixel size, because the chosen sprite name can change
        // between calls.
        m_VipSp.MakePixelPerfect();
    }

    void SkillItemsChanged(ClientEvent eve)
    {
        ShowRedIconBySkill(RedIconType.SKILL);
    }

    /// <summary>
    /// Shows the dot while RedIconManger counts at least one item of the given type, and hides it
    /// at zero.
    /// </summary>
    private void ShowRedIconBySkill(RedIconType type)
    {
        if (null == m_Dot)
        {
            return;
        }

        if (RedIconManger.GetInstance().GetCountOfItems(type) > 0)
        {
            m_Dot.gameObject.SetActive(true);
        }
        else
        {
            m_Dot.gameObject.SetActive(false);
        }
    }

    #endregion

    /// <summary>
    /// Finds the slot that holds the clicked object and shows that slot's tip string as a tooltip.
    /// Slots 4 and 5, and objects found in no slot, leave the message empty, so no tooltip appears.
    /// </summary>
    void OnClickMoney(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        int index = 0;
        string strMessage = string.Empty;
        for (; index < 6; ++index)
        {
            if (go == m_MoneyObjArray[index])
            {
                switch (index)
                {
                    case 0:
                        strMessage = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BlueTip");
                        break;
                    case 1:
                        strMessage = GalsaTix.StringManagerParser.instance().GetStaticStringVal("RedTip");
                        break;
                    case 2:
                        strMessage = GalsaTix.StringManagerParser.instance().GetStaticStringVal("MoneyTip");
                        break;
                    case 3:
                        strMessage = GalsaTix.StringManagerParser.instance().GetStaticStringVal("VitalityTip");
                        break;
                    default:
                        break;
                }

                if (strMessage != string.Empty)
                {
                    GameUITooltip.ShowELabelTooltip(strMessage);
                }
                break;
            }
        }
    }

    void OnClickTipBtn(int index)
    {
        MoneyManger.GetInstance().ShowMoneyTip((TConsumeType)index);
    }

    void OnClickSettingBtn()
    {
        ReturnLoginManagerEx.GetInstance().RequestReturn2Login();
    }

    /// <summary>
    /// Raises GEUIOPENByID with the window type passed as a string parameter. OnClickShijieBtn and
    /// OnClickRankBtn raise the same event with 123 and 103.
    /// </summary>
    void OnClickHeadBtn()
    {
        ClientEvent clientEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUIOPENByID);
        if (clientEvent != null)
        {
            int nType = 0;    //玩家信息
            clientEvent.AddParameter(nType.ToString());
        }
    }

    /// <summary>
    /// Opens "guidance_note_panel" with a parameter list holding the single string "10".
    /// </summary>
    void OnClickZhanLiBtn()
    {
        if(GameUIManager.instance != null)
        {
            List<string> guide_params = new List<string>();
            guide_params.Add(10.ToString());
            GameUIManager.instance.ShowWindow("guidance_note_panel", true, guide_params);
        }
    }

    //活力按钮
    void OnBuyEnergyClicked()
    {
        MessageCodeMgr.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
    }

    void OnClickChargeBtn()
    {
        MessageCodeMgr.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
    }

    void OnBufferBtnClick()
    {
        ClientCommon.Log("OnBufferBtnClick");
    }

    void OnUpScoreBtnClick()
    {
        ClientCommon.Log("OnUpScoreBtnClick");
    }

    void OnClickVipBtn()
    {
        GameUIManager.instance.ShowWindow("top_up_panel", true, null);
    }

    void OnClickShijieBtn()
    {
        ClientEvent clientEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUIOPENByID);
        if (clientEvent != null)
        {
            int nType = 123;
            clientEvent.AddParameter(nType.ToString());
        }
    }

    void OnClickRankBtn()
    {
        ClientEvent clientEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUIOPENByID);
        if (clientEvent != null)
        {
            int nType = 103;
            clientEvent.AddParameter(nType.ToString());
        }
    }

    /// <summary>
    /// Delegate called by MoneyManger. UNBOUND_YUANBAO goes to the blue label, BOUND_YUANBAO to the
    /// red one and UNBOUND_MONEY to the coin label, and other types leave nLabel null and return.
    /// Coin amounts of 100000 or more are divided by 10000 with integer division and given the
    /// suffix: 123456 shows as "12" plus the suffix, while 99999 shows in full.
    /// </summary>
    void OnUpdateMoney(T3MoneyType moneyType, int newNumber, int delta)
    {
        UILabel nLabel = null;
        string strValue = string.Empty;
        switch (moneyType)
        {
            case T3MoneyType.UNBOUND_YUANBAO:
                nLabel = m_BlueLabel;
                strValue = newNumber.ToString();
                break;
            case T3MoneyType.BOUND_YUANBAO:
                nLabel = m_RedLabel;
                strValue = newNumber.ToString();
                break;
            case T3MoneyType.UNBOUND_MONEY:
                nLabel = m_CoinLabel;

                if (newNumber >= 100000)
                {
                    newNumber = newNumber / 10000;
                    strValue = string.Format("{0}{1}", newNumber.ToString(), m_MoneyWanSb);
                }
                else
                {
                    strValue = newNumber.ToString();
                }

                break;
            default:
                break;
        }

        if (nLabel == null)
        {
            return;
        }
        nLabel.text = strValue;
    }

    /// <summary>
    /// Pulls the current values for the same three money types plus energy. It formats coins the
    /// same way as OnUpdateMoney, so a full refresh and a pushed change produce identical text.
    /// </summary>
    void UpdateMoney()
    {
        if (m_BlueLabel != null)
        {
            int value = MoneyManger.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_YUANBAO);
            m_BlueLabel.text = value.ToString();
        }

        if (m_RedLabel != null)
        {
            int value = MoneyManger.GetInstance().GetMoneyValue(T3MoneyType.BOUND_YUANBAO);
            m_RedLabel.text = value.ToString();
        }

        if (m_CoinLabel != null)
        {
            int value = MoneyManger.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_MONEY);

            // Same cut-off as OnUpdateMoney: 250000 shows as "25" plus the suffix.
            if (value >= 100000)
            {
                value = value / 10000;
                m_CoinLabel.text = string.Format("{0}{1}", value.ToString(), m_MoneyWanSb);
            }
            else
            {
                m_CoinLabel.text = value.ToString();
            }
        }

        if (m_FriendPointLabel != null)
        {
            UserEntity user = EntityManager.GetInstance().GetUserEntity();
            if (user != null)
            {
                m_FriendPointLabel.text = string.Format("{0}/{1}", user.GetEnergy(), user.GetMaxEnergy());
            }
        }
    }

    void OnCurrentLineInit(ClientEvent eve)
    {
        if (m_CurrentChannelLabel != null)
        {
            m_CurrentChannelLabel.text = S_LineNum.ToString() + GalsaTix.StringManagerParser.instance().GetStaticStringVal("Line");
        }
    }

    /// <summary>
    /// Events that do not carry exactly one parameter are ignored. Parameter 0 is the new line as a
    /// byte, with 1 as the default. S_LineNum is updated only when the channel label exists.
    /// </summary>
    void OnFlushNewLine(ClientEvent eve)
    {
        if (eve.GetParametersCout() != 1)
        {
            return;
        }

        byte btNewLine = 1;
        eve.GetParameterByte(ref btNewLine, 0);
        if (m_CurrentChannelLabel != null)
        {
            m_CurrentChannelLabel.text = btNewLine.ToString() + GalsaTix.StringManagerParser.instance().GetStaticStringVal("Line");
            S_LineNum = btNewLine;
        }
    }

    /// <summary>
    /// While a dungeon other than WildPvP is playing, it returns without asking for the branch
    /// number; otherwise it queries ServerBranchManager.
    /// </summary>
    void OnShowBranch(GameObject go)
    {
        if (DungeonManager.GetInstance().DungeonPlaying() && DungeonManager.GetInstance().GetDunType() != TDungeonType.WildPvP)
        {
            return;
        }

        ServerBranchManager.GetInstance().GetBranchNum();
    }

    /// <summary>
    /// The countdown drops by the frame time and the icon refreshes once it reaches zero. While the
    /// icon or the ping settings are missing, the countdown keeps falling, so the first frame they
    /// exist refreshes at once.
    /// </summary>
    void RefreshPing()
    {
        m_PingRateTime -= Time.deltaTime;

        if (m_XinHao == null || xyjClient.Setting.Ping == null || m_PingRateTime > 0.0f)
        {
            return;
        }

        // The next interval comes from RefreshPingRate, and a zero or negative rate falls back to
        // 5 seconds so the icon isn't rebuilt every frame.
        m_PingRateTime = xyjClient.Setting.Ping.RefreshPingRate;
        if (m_PingRateTime <= 0.0f)
        {
            m_PingRateTime = 5.0f;
        }
        NetWorkMonitor.NetState netState = NetWorkMonitor.GetInstance().currentNetState;

        uint nPing = GameClient.GetInstance().GetPingTime();
        // Buckets by ping. With PingFastValue 100 and PingNormalValue 200: 80 gives the full icon,
        // 150 the "3" icon, 300 the "2" icon and 400 or more the "1" icon. The carrier data
        // network state picks the "4G" set, and any other state picks "wifi".
        if (nPing < xyjClient.Setting.Ping.PingFastValue)
        {
            if (netState == NetWorkMonitor.NetState.ReachableViaCarrierDataNetwork)
            {
                m_XinHao.spriteName = "4G";
            }
            else
            {
                m_XinHao.spriteName = "wifi";
            }
        }
        else if (nPing >= xyjClient.Setting.Ping.PingFastValue && nPing < xyjClient.Setting.Ping.PingNormalValue)
        {
            if (netState == NetWorkMonitor.NetState.ReachableViaCarrierDataNetwork)
            {
                m_XinHao.spriteName = "4G3";
            }
            else
            {
                m_XinHao.spriteName = "wifi3";
            }
        }
        else if (nPing >= xyjClient.Setting.Ping.PingNormalValue && nPing < (2 * xyjClient.Setting.Ping.PingNormalValue))
        {
            if (netState == NetWorkMonitor.NetState.ReachableViaCarrierDataNetwork)
            {
                m_XinHao.spriteName = "4G2";
            }
            else
            {
                m_XinHao.spriteName = "wifi2";
            }
        }
        else
        {
            if (netState == NetWorkMonitor.NetState.ReachableViaCarrierDataNetwork)
            {
                m_XinHao.spriteName = "4G1";
            }
            else
            {
                m_XinHao.spriteName = "wifi1";
            }
        }
    }

    /// <summary>
    /// Zero-pads hour and minute, so 9:05 shows "09:05". The label is rewritten only when the hour
    /// or minute differs from the last one shown.
    /// </summary>
    void RefreshTime()
    {
        if (m_Time == null)
        {
            return;
        }

        DateTime NowTime = ClientTime.GetCurDataTime();
        if (NowTime.Hour != m_Hour || NowTime.Minute != m_Minute)
        {
            string strHour = string.Empty;
            string  strMinute = string.Empty;
            if (NowTime.Hour < 10)
            {
                strHour = string.Format("0{0}", NowTime.Hour);
            }
            else
            {
                strHour = NowTime.Hour.ToString();
            }

            if (NowTime.Minute < 10)
            {
                strMinute = string.Format("0{0}", NowTime.Minute);
            }
            else
            {
                strMinute = NowTime.Minute.ToString();
            }
            m_Time.text = string.Format("{0}:{1}",strHour, strMinute);
            m_Hour = NowTime.Hour;
            m_Minute = NowTime.Minute;
        }
    }
}
