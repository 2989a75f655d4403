using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using Common;
using GalsaTix;

public class COptionPanel : GameUIPanelBase
{
    private UISlider m_MusicSlider;
    private UISlider m_SoundSlider;
    private UIToggle m_JoyTrickToggle;
    private UIToggle m_TouchToggle;
    private UIToggle m_PushToggle;
    private UIToggle m_HidePosToggle;
    private UIToggle m_HideHeadToggle;
    private UIButton mChangeLineBtn;
    private UIButton m_BBSBtn;
    private UIButton m_AnnounceBtn;
    private UIButton m_ReturnTologinBtn;
    private UIButton m_UserCenter;
    private UIButton m_ChangeHeadBtn;
    private UILabel mLabLine;
    private UILabel m_UserNameLabel;
    private UILabel m_AccountLabel;
    private UILabel m_UserLevelLabel;
    private UILabel m_DisPlayPlayerNumLabel;
    private UILabel m_DisPlayPetNumLabel;
    private UILabel m_ServerLabel;
    private UIToggle m_HideVipToggle;
    private UIToggle m_HideEffctToggle;
    private UIToggle m_ShowNameToggle;
    private UIToggle m_HideAnnoceToggle;
    private UILabel m_CurAntiAliasingLabel;
    private UIToggle m_OverLightAllScreen;
    private UIToggle m_IsPlayStory;
    private UIToggle m_ShowWeather;
    private UIToggle m_ShowShadow;
    private UIToggle m_ShowFashion;
    private UIToggle m_OtherEffect;
    private int m_CurAntiAliasing = 0;
    private UIToggle m_ChickToggle;
    private bool isTouch = true;
    private ExUITab[] m_OptionTabs = new ExUITab[3];
    private UIToggle[] m_FrameQualityToggles = new UIToggle[4];
    bool m_FirstShow = true;

    HeadIconBase mHeadIcon = new HeadIconBase(); 

    void Awake()
    {
        UIButton closeBtn = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (null != closeBtn)
        {
            EventDelegate.Set(closeBtn.onClick, OnCloseClicked);
        }
        GameObject winObj = ObjectCommon.GetChild(this.gameObject, "Anchor/Window", false);
        if (winObj == null) return;

        m_OptionTabs[0] = ObjectCommon.GetChildExUITab(winObj, "b1");
        m_OptionTabs[1] = ObjectCommon.GetChildExUITab(winObj, "b2");
        m_OptionTabs[2] = ObjectCommon.GetChildExUITab(winObj, "b3");

        GameObject p1Obj = ObjectCommon.GetChild(winObj, "p1", false);
        if (p1Obj != null)
        {
            m_MusicSlider = ObjectCommon.GetChildComponent<UISlider>(p1Obj, "music/slider");
            if (m_MusicSlider != null)
            {
                EventDelegate.Set(m_MusicSlider.onChange, OnDragChangeMusic);
                m_MusicSlider.onDragFinished = OnDragMusicFinish;
            }

            m_SoundSlider = ObjectCommon.GetChildComponent<UISlider>(p1Obj, "sound/slider");
            if (m_SoundSlider != null)
            {
                EventDelegate.Set(m_SoundSlider.onChange, OnDragChangeAudioFinish);
                m_SoundSlider.onDragFinished = OnDragChangeAudioParam;
            }

            m_JoyTrickToggle = ObjectCommon.GetChildComponent<UIToggle>(p1Obj, "yaoganway");
            if (null != m_JoyTrickToggle)
            {
                EventDelegate.Set(m_JoyTrickToggle.onChange, OnClickJoystaickChkBox);
            }

            m_TouchToggle = ObjectCommon.GetChildComponent<UIToggle>(p1Obj, "touchway");
            if (null != m_TouchToggle)
            {
                EventDelegate.Set(m_TouchToggle.onChange, OnClickTouchChkBox);
            }

            // The gamepad toggle reacts to clicks rather than onChange, so code that sets its
            // value (InitValue, CheckConnectCallBack, ConnectCancelCallBack) does not start a
            // connect or a disconnect again.
            m_ChickToggle = ObjectCommon.GetChildComponent<UIToggle>(p1Obj, "xjsbway");
            if (null != m_ChickToggle)
            {
                UIEventListener listener = UIEventListener.Get(m_ChickToggle.gameObject);
                if (null != listener)
                {
                    listener.onClick = OnClickChickChkEnjoyBox;
                }
            }

            m_HidePosToggle = ObjectCommon.GetChildComponent<UIToggle>(p1Obj, "positionhide");
            if (null != m_HidePosToggle)
            {
                // The position and head toggles are hidden; their handlers are empty.
                m_HidePosToggle.gameObject.SetActive(false);
                EventDelegate.Set(m_HidePosToggle.onChange, OnClickHidePosChkBox);
            }

            m_HideHeadToggle = ObjectCommon.GetChildComponent<UIToggle>(p1Obj, "headhide");
            if (null != m_HideHeadToggle)
            {
                m_HideHeadToggle.gameObject.SetActive(false);
                EventDelegate.Set(m_HideHeadToggle.onChange, OnClickHideHeadChkBox);
            }

            mChangeLineBtn = ObjectCommon.GetChildUIButton(p1Obj, "btline");
            if (null != mChangeLineBtn)
            {
                EventDelegate.Set(mChangeLineBtn.onClick, OnChangeLineClicked);
            }

            mLabLine = ObjectCommon.GetChildUILabel(p1Obj, "line");

            m_PushToggle = ObjectCommon.GetChildComponent<UIToggle>(p1Obj, "pushmsg");
            if (null != m_PushToggle)
            {
                // Turning the object off and on again makes NGUI reinitialize the toggle before
                // its handler is set.
                m_PushToggle.gameObject.SetActive(false);
                m_PushToggle.gameObject.SetActive(true);

                EventDelegate.Set(m_PushToggle.onChange, OnHidePushMsgClick);
            }

            // m_BBSBtn is never looked up in Awake, so this is skipped unless the field is set
            // elsewhere.
            if (null != m_BBSBtn)
            {
                EventDelegate.Set(m_BBSBtn.onClick, OnBBSClicked);
            }

            m_AnnounceBtn = ObjectCommon.GetChildUIButton(p1Obj, "btn3");
            if (null != m_AnnounceBtn)
            {
                EventDelegate.Set(m_AnnounceBtn.onClick, OnAnnounceButtonClick);
            }

            m_ReturnTologinBtn = ObjectCommon.GetChildUIButton(p1Obj, "btn4");
            if (null != m_ReturnTologinBtn)
            {
                EventDelegate.Set(m_ReturnTologinBtn.onClick, OnReturnLoginClicked);
            }

            UIButton btn = ObjectCommon.GetChildUIButton(p1Obj, "btn5");
            if (null != btn)
            {
                UILabel label = ObjectCommon.GetChildUILabel(btn.gameObject, "$l1");
                if (label != null)
                {
                    label.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("gm_btn");
                }
                EventDelegate.Set(btn.onClick, OnGMClick);
            }

            m_UserCenter = ObjectCommon.GetChildUIButton(p1Obj, "btn2");
            if (null != m_UserCenter)
            {
                EventDelegate.Set(m_UserCenter.onClick, OnUerCenter);
            }

            m_ChangeHeadBtn = ObjectCommon.GetChildUIButton(p1Obj, "btn1");
            if (null != m_ChangeHeadBtn)
            {
                EventDelegate.Set(m_ChangeHeadBtn.onClick, OnChangeHeadClicked);
            }

            UISprite icon = ObjectCommon.GetChildUISlicedSprite(p1Obj, "head/head");
            UITexture pic = ObjectCommon.GetChildUITexture(p1Obj, "head/head_tex");
            if (mHeadIcon != null)
                mHeadIcon.SetIcon(icon, pic);

            m_UserNameLabel = ObjectCommon.GetChildUILabel(p1Obj, "myname");
            m_UserLevelLabel = ObjectCommon.GetChildUILabel(p1Obj, "mylv");
            m_ServerLabel = ObjectCommon.GetChildUILabel(p1Obj, "mysever");
            m_AccountLabel = ObjectCommon.GetChildUILabel(p1Obj, "myaccount");
        }

        GameObject p2Obj = ObjectCommon.GetChild(winObj, "p2", false);
        if (p2Obj != null)
        {
            // The auto-battle page is run by its own AutoBattlePanel component; it is added only
            // if the prefab lacks one, so there is never more than one.
            AutoBattlePanel script = p2Obj.GetComponent<AutoBattlePanel>();
            if (script == null)
            {
                script = p2Obj.AddComponent<AutoBattlePanel>();
            }
        }

        GameObject p3Obj = ObjectCommon.GetChild(winObj, "p3", false);
        if (p3Obj != null)
        {
            m_HideVipToggle = ObjectCommon.GetChildUIToggle(p3Obj, "vip");
            if (null != m_HideVipToggle)
            {
                EventDelegate.Set(m_HideVipToggle.onChange, ChangeHideVipToogle);
            }

            m_HideEffctToggle = ObjectCommon.GetChildUIToggle(p3Obj, "effect");
            if (null != m_HideEffctToggle)
            {
                EventDelegate.Set(m_HideEffctToggle.onChange, ChangeShowEffectToogle);
            }

            m_HideAnnoceToggle = ObjectCommon.GetChildUIToggle(p3Obj, "gonggao");
            if (null != m_HideAnnoceToggle)
            {
                EventDelegate.Set(m_HideAnnoceToggle.onChange, ChangeAnnoceToogle);
            }

            m_ShowNameToggle = ObjectCommon.GetChildUIToggle(p3Obj, "name");
            if (null != m_ShowNameToggle)
            {
                EventDelegate.Set(m_ShowNameToggle.onChange, ChangeShowNameToogle);
            }

            UIButton incPlayerBtn = ObjectCommon.GetChildUIButton(p3Obj, "tongping/b2");
            if (incPlayerBtn != null)
            {
                EventDelegate.Set(incPlayerBtn.onClick, OnIncDisplayPlayerClick);
            }

            UIButton redPlayerBtn = ObjectCommon.GetChildUIButton(p3Obj, "tongping/b1");
            if (redPlayerBtn != null)
            {
                EventDelegate.Set(redPlayerBtn.onClick, OnReduceDisplayPlayerClick);
            }
            m_DisPlayPlayerNumLabel = ObjectCommon.GetChildUILabel(p3Obj, "tongping/info");

            incPlayerBtn = ObjectCommon.GetChildUIButton(p3Obj, "huamian/b2");
            if (incPlayerBtn != null)
            {
                EventDelegate.Set(incPlayerBtn.onClick, OnIncDisplayPetClick);
            }

            redPlayerBtn = ObjectCommon.GetChildUIButton(p3Obj, "huamian/b1");
            if (redPlayerBtn != null)
            {
                EventDelegate.Set(redPlayerBtn.onClick, OnReduceDisplayPetClick);
            }
            m_DisPlayPetNumLabel = ObjectCommon.GetChildUILabel(p3Obj, "huamian/info");

            // The quality toggles use UIEventListener.onClick, not onChange, so setting their
            // values from code in SetQualityLevelType does not call back into the quality logic.
            m_FrameQualityToggles[0] = ObjectCommon.GetChildUIToggle(p3Obj, "high");
            if (null != m_FrameQualityToggles[0])
            {
                m_FrameQualityToggles[0].gameObject.AddComponent<UIEventListener>();
                UIEventListener.Get(m_FrameQualityToggles[0].gameObject).onClick = ClickHighToogle;
            }

            m_FrameQualityToggles[1] = ObjectCommon.GetChildUIToggle(p3Obj, "mid");
            if (null != m_FrameQualityToggles[1])
            {
                m_FrameQualityToggles[1].gameObject.AddComponent<UIEventListener>();
                UIEventListener.Get(m_FrameQualityToggles[1].gameObject).onClick = ClickMiddleToogle;
            }

            m_FrameQualityToggles[2] = ObjectCommon.GetChildUIToggle(p3Obj, "low");
            if (null != m_FrameQualityToggles[2])
            {
                m_FrameQualityToggles[2].gameObject.AddComponent<UIEventListener>();
                UIEventListener.Get(m_FrameQualityToggles[2].gameObject).onClick = ClickLowToogle;
            }

            m_FrameQualityToggles[3] = ObjectCommon.GetChildUIToggle(p3Obj, "simple");
            if (null != m_FrameQualityToggles[3])
            {
                m_FrameQualityToggles[3].gameObject.AddComponent<UIEventListener>();
                UIEventListener.Get(m_FrameQualityToggles[3].gameObject).onClick = ClickVertLowToogle;
            }

            m_OverLightAllScreen = ObjectCommon.GetChildUIToggle(p3Obj, "fanguang");
            if (null != m_OverLightAllScreen)
            {
                EventDelegate.Set(m_OverLightAllScreen.onChange, OnOverLightAllScreenChange);
            }

            m_IsPlayStory = ObjectCommon.GetChildUIToggle(p3Obj, "juqing");
            if (null != m_IsPlayStory)
            {
                EventDelegate.Set(m_IsPlayStory.onChange, OnPlayStoryChange);
            }

            m_ShowWeather = ObjectCommon.GetChildUIToggle(p3Obj, "tianqi");
            if (null != m_ShowWeather)
            {
                EventDelegate.Set(m_ShowWeather.onChange, OnShowWeatherChange);
            }

            m_ShowShadow = ObjectCommon.GetChildUIToggle(p3Obj, "yinying");
            if (null != m_ShowShadow)
            {
                EventDelegate.Set(m_ShowShadow.onChange, OnShowShadowChange);
            }

            m_ShowFashion = ObjectCommon.GetChildUIToggle(p3Obj, "shizhuang");
            if (null != m_ShowFashion)
            {
                EventDelegate.Set(m_ShowFashion.onChange, OnShowFashionChange);
            }

            m_OtherEffect = ObjectCommon.GetChildUIToggle(p3Obj, "othereffect");
            if (null != m_OtherEffect)
            {
                EventDelegate.Set(m_OtherEffect.onChange, OnShowOtherEffect);
            }

        }
    }

    /// <summary>
    /// showParam is an optional List&lt;int&gt;: element 0 picks the tab, and element 1, when not
    /// zero, locks the other tabs by turning off their colliders.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        int tabIdx = 0;
        bool fixedTabIdx = false;
        // Opens on tab 1 (the auto-battle page on p2) while auto battle runs, unless showParam
        // asks for another tab.
        if (AutoBattleManager.IsAutoBattle)
        {
            tabIdx = 1;
        }

        List<int> param = showParam as List<int>;
        if (param != null)
        {
            if (param.Count > 0)
                tabIdx = param[0];

            if (param.Count > 1)
                fixedTabIdx = param[1] == 0 ? false : true;
        }

        SetUserInfo();
        InitValue();
        // The line label is refreshed here and also on branch-change and line-init events while
        // the panel is open.
        FlushLine();

        // Syncs the quality toggles to the current level; this passes through the first-show path,
        // so no prompt is shown.
        ShowFrameQuality((QualityLevelType)HardWareQuality.CurQualityLevel);

		FlushLineButton();

        if (m_OptionTabs == null) return;
        for (int i = 0; i < m_OptionTabs.Length; i++)
        {
            if (m_OptionTabs[i] == null) continue;
            if (tabIdx == i)
            {
                m_OptionTabs[i].pressed = true;
            }
            else if (m_OptionTabs[i].collider != null)
            {
                // Only tabs that were not chosen get their collider changed, so a locked panel
                // keeps the chosen tab clickable.
                m_OptionTabs[i].collider.enabled = !fixedTabIdx;
            }
        }

        if (null != m_ChickToggle
            && null != xyjClient.Setting 
           )
        {
            // The gamepad option is shown only when the client settings turn it on.
            m_ChickToggle.gameObject.SetActive(xyjClient.Setting.mChickEnjoyFlag);
        }

		// Registered on every show and removed in OnClose; the two calls must stay in pairs so
		// handlers do not pile up.
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEServiceBranchChange, OnBranchChange);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GELINEINIT, OnBranchChange);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEFlushPortraitInfo, OnFlushPlayerHead);
    }

    /// <summary>
    /// Takes off the event handlers added in OnShow.
    /// </summary>
    public override void OnClose()
    {
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEServiceBranchChange, OnBranchChange);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GELINEINIT, OnBranchChange);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEFlushPortraitInfo, OnFlushPlayerHead);
    }

    /// <summary>
    /// Drops references to widgets so they can be collected once the panel is removed; mHeadIcon is
    /// cleared before it is released.
    /// </summary>
    public override void OnRemove()
    {
        m_MusicSlider = null;
        m_SoundSlider = null;
        m_AccountLabel = null;
        m_JoyTrickToggle = null;
        m_TouchToggle = null;
        m_PushToggle = null;
        m_HidePosToggle = null;
        m_HideHeadToggle = null;
        mChangeLineBtn = null;
        m_BBSBtn = null;
        m_AnnounceBtn = null;
        m_ReturnTologinBtn = null;
        m_ChangeHeadBtn = null;
        m_UserCenter = null;
        m_ChickToggle = null;
        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
            mHeadIcon = null;
        }

        mLabLine = null;
        m_UserNameLabel = null;
        m_UserLevelLabel = null;
        m_DisPlayPlayerNumLabel = null;
        m_DisPlayPetNumLabel = null;
        m_ServerLabel = null;
        m_HideVipToggle = null;
        m_HideEffctToggle = null;
        m_ShowNameToggle = null;
        m_HideAnnoceToggle = null;
        m_CurAntiAliasingLabel = null;
        m_OverLightAllScreen = null;
        m_IsPlayStory = null;
        m_ShowWeather = null;
        m_ShowShadow = null;
        m_ShowFashion = null;
        m_OtherEffect = null;

        for (int i = 0; i < m_OptionTabs.Length; i++)
        {
            if (m_OptionTabs[i] != null)
                m_OptionTabs[i] = null;
        }
        System.Array.Clear(m_OptionTabs, 0, m_OptionTabs.Length);

        for (int i = 0; i < m_FrameQualityToggles.Length; i++)
        {
            if (m_FrameQualityToggles[i] != null)
                m_FrameQualityToggles[i] = null;
        }
        System.Array.Clear(m_FrameQualityToggles, 0, m_FrameQualityToggles.Length);
    }

    /// <summary>
    /// Loads every control from the stored settings. Setting toggle values here fires their
    /// onChange handlers, which write the same values back.
    /// </summary>
    private void InitValue()
    {
        m_FirstShow = true;

        if (null != m_DisPlayPlayerNumLabel)
        {
            m_DisPlayPlayerNumLabel.text = HardWareQuality.CurPlayerCount.ToString();
        }

        if (null != m_CurAntiAliasingLabel)
        {
            m_CurAntiAliasingLabel.text = HardWareQuality.CurAntiAliasing.ToString();
        }

        if (null != m_MusicSlider)
        {
            m_MusicSlider.value = Singleton<AudioManager>.GetInstance().GetSceneMusicVolume();
        }

        if (null != m_SoundSlider)
        {
            m_SoundSlider.value = Singleton<AudioManager>.GetInstance().GetAudioVolume();
        }

        if (null != m_HideEffctToggle)
        {
            m_HideEffctToggle.value = HardWareQuality.GetFXShow();
        }

        if (null != m_ShowNameToggle)
        {
            m_ShowNameToggle.value = Singleton<EntityVisibilityManager>.GetInstance().IsShowName();
        }

        // A missing key is written as true, so the first show saves the default "show messages"
        // state.
        if (null != m_HideAnnoceToggle)
        {
            bool showMsg = true;
            if (HardWareQuality.HasKey("T3SS.HIDEPLYMSG"))
            {
                showMsg = Singleton<SysSetPlayerPrefsManager>.GetInstance().GetSysConfigBool("T3SS.HIDEPLYMSG");
            }
            else
            {
                Singleton<SysSetPlayerPrefsManager>.GetInstance().SetSysConfigBool("T3SS.HIDEPLYMSG", true);
            }

            m_HideAnnoceToggle.value = showMsg;
        }

        if (null != m_OverLightAllScreen)
        {
            m_OverLightAllScreen.value = HardWareQuality.PlayFloodlight;
        }

        if (null != m_IsPlayStory)
        {
            m_IsPlayStory.value = HardWareQuality.IsCinema;
        }

        if (null != m_ShowWeather)
        {
            m_ShowWeather.value = HardWareQuality.SkyEffectLevel;
        }

        if (null != m_ShowShadow)
        {
            m_ShowShadow.value = HardWareQuality.ShadowQuality;
        }

        if (null != m_ShowFashion)
        {
            m_ShowFashion.value = HardWareQuality.IsFashion;
        }

        if (null != m_OtherEffect)
        {
            m_OtherEffect.value = HardWareQuality.IsFlyFx;
        }

        if (null != m_DisPlayPetNumLabel)
        {
            m_DisPlayPetNumLabel.text = HardWareQuality.CurPetCount.ToString();
        }

        if (null != m_ChickToggle 
            && null != GamesirSetting.Instance
           )
        {
            m_ChickToggle.value = GamesirSetting.Instance.GetChickStatus();
        }

        // Read from prefs and pushed to CustomManager on every show, so the movement mode is
        // applied even if the player never touches the toggles.
        string touchMoveKey = "T3SS.PLAYERTOUCHMOVE";
        isTouch = Singleton<SysSetPlayerPrefsManager>.GetInstance().GetSysConfigBool(touchMoveKey);
        Singleton<CustomManager>.GetInstance().SetTouchMove(isTouch);
        if (null != m_JoyTrickToggle && null != m_TouchToggle)
        {
            if (!isTouch)
            {
                m_JoyTrickToggle.value = true;
                m_TouchToggle.value = false;
            }
            else
            {
                m_JoyTrickToggle.value = false;
                m_TouchToggle.value = true;
            }
        }

        // The VIP tag defaults to false, and that default is saved when no value is stored yet.
        if (null != m_HideVipToggle)
        {
            bool showVipTag = false;
            if (HardWareQuality.HasKey("SS.VIP"))
            {
                showVipTag = Singleton<SysSetPlayerPrefsManager>.GetInstance().GetSysConfigBool("SS.VIP");
            }
            else
            {
                Singleton<SysSetPlayerPrefsManager>.GetInstance().SetSysConfigBool("SS.VIP", false);
            }

            m_HideVipToggle.value = showVipTag;
        }

        // The toggle means "show push messages", so it is the inverse of the stored hide flag.
        if (null != m_PushToggle)
        {
            m_PushToggle.value = !Singleton<PushMsgManger>.GetInstance().GetHidePushMsg();
        }
    }

    /// <summary>
    /// Reloads the controls after a quality change, and also pushes the player and pet caps to
    /// EntityVisibilityManager, which InitValue does not do.
    /// </summary>
    private void UpdateValue()
    {
        if (null != m_DisPlayPlayerNumLabel)
        {
            m_DisPlayPlayerNumLabel.text = HardWareQuality.CurPlayerCount.ToString();
        }

        Singleton<EntityVisibilityManager>.GetInstance().SetMaxSeenPlayerNum(HardWareQuality.CurPlayerCount);

        if (null != m_DisPlayPetNumLabel)
        {
            m_DisPlayPetNumLabel.text = HardWareQuality.CurPetCount.ToString();
        }

        Singleton<EntityVisibilityManager>.GetInstance().SetMaxSeenPetNum(HardWareQuality.CurPetCount);

        if (null != m_HideEffctToggle)
        {
            m_HideEffctToggle.value = HardWareQuality.GetFXShow();
        }

        if (null != m_ShowNameToggle)
        {
            m_ShowNameToggle.value = Singleton<EntityVisibilityManager>.GetInstance().IsShowName();
        }

        if (null != m_HideAnnoceToggle)
        {
            bool showMsg = true;
            if (HardWareQuality.HasKey("T3SS.HIDEPLYMSG"))
            {
                showMsg = Singleton<SysSetPlayerPrefsManager>.GetInstance().GetSysConfigBool("T3SS.HIDEPLYMSG");
            }
            else
            {
                Singleton<SysSetPlayerPrefsManager>.GetInstance().SetSysConfigBool("T3SS.HIDEPLYMSG", true);
            }

            m_HideAnnoceToggle.value = showMsg;
        }

        if (null != m_OverLightAllScreen)
        {
            m_OverLightAllScreen.value = HardWareQuality.PlayFloodlight;
        }

        if (null != m_IsPlayStory)
        {
            m_IsPlayStory.value = HardWareQuality.IsCinema;
        }

        if (null != m_ShowWeather)
        {
            m_ShowWeather.value = HardWareQuality.SkyEffectLevel;
        }

        if (null != m_ShowShadow)
        {
            m_ShowShadow.value = HardWareQuality.ShadowQuality;
        }

        if (null != m_ShowFashion)
        {
            m_ShowFashion.value = HardWareQuality.IsFashion;
        }

        if (null != m_OtherEffect)
        {
            m_OtherEffect.value = HardWareQuality.IsFlyFx;
        }

        if (null != m_HideVipToggle)
        {
            bool showVipTag = false;
            if (HardWareQuality.HasKey("SS.VIP"))
            {
                showVipTag = Singleton<SysSetPlayerPrefsManager>.GetInstance().GetSysConfigBool("SS.VIP");
            }
            else
            {
                Singleton<SysSetPlayerPrefsManager>.GetInstance().SetSysConfigBool("SS.VIP", false);
            }

            m_HideVipToggle.value = showVipTag;
        }
    }

	private void OnBranchChange(ClientEvent eve)
	{
        FlushLine();
	}

    private void OnFlushPlayerHead(ClientEvent eve)
    {
        if (mHeadIcon != null)
            mHeadIcon.SetTextrueIcon(Singleton<NewCharInfoManager>.GetInstance().GetSelfFileID());
    }

    /// <summary>
    /// 刷新线路
    /// </summary>
    private void FlushLine()
    {
        if (null == mLabLine)
        {
            return;
        }
		mLabLine.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Line"), Singleton<T3GameClient.GameClient>.GetInstance().LineId.ToString());
    }

    private void FlushLineButton()
    {
        if (null == mChangeLineBtn)
        {
            return;
        }
        // Changing line needs both the server branch check and the current map to allow it.
        mChangeLineBtn.isEnabled = Singleton<ServerBranchManager>.GetInstance().CanChangeLine() && Singleton<CMapManager>.GetInstance().IsCanChangeBranch();
    }

    /// <summary>
    /// 设置用户信息
    /// </summary>
    private void SetUserInfo()
    {
        UserEntity playerEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (playerEntity == null) return;

         if (mHeadIcon != null)
        {
            mHeadIcon.SetIconData(playerEntity.mPlayerSex,
                                   playerEntity.mPlayerRole,
                                   Singleton<NewCharInfoManager>.GetInstance().GetSelfFileID());
        }

        if (null != m_UserNameLabel)
        {
            // Members see their account in the localized format; everyone else sees the name and
            // the role ID.
            if (Singleton<DiffManagerKorea>.GetInstance().Member)
            {
                m_UserNameLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("optionMyName"), UserEntity.UserName, Singleton<LoginManager>.GetInstance().UserAccount);
            }
            else
            {
                m_UserNameLabel.text = string.Format("{0}(ID:{1})", UserEntity.UserName, Singleton<T3GameClient.GameClient>.Instance.UserRoleId.ToString());
            }
        }

        if (null != m_UserLevelLabel)
        {
            m_UserLevelLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuildLv"), playerEntity.GetLevelValue());
        }

        if (null != m_ServerLabel)
        {
            m_ServerLabel.text = Singleton<ServiceManager>.GetInstance().ActiveSrvName;
        }

        if (null != m_AccountLabel)
        {
            m_AccountLabel.text = string.Empty;
        }
    }

    private void OnCloseClicked()
    {
        GameUIManager.instance.CloseWindowToRollback("option_panel");
    }

    /// <summary>
    /// 拖动滚动条
    /// </summary>
    private void OnDragChangeMusic()
    {
        Singleton<AudioManager>.GetInstance().ChangeSceneMusicVolume(m_MusicSlider.value, true);
    }

    private void OnDragChangeAudioFinish()
    {
        Singleton<AudioManager>.GetInstance().ChangeAudioVolume(m_SoundSlider.value);
    }

    private void OnDragMusicFinish()
    {
        Singleton<AudioManager>.GetInstance().ChangeSceneMusicVolume(m_MusicSlider.value, true);
    }

    private void OnDragChangeAudioParam()
    {
        Singleton<AudioManager>.GetInstance().ChangeAudioVolume(m_SoundSlider.value);
    }

    private void OnChangeLineClicked()
    {
        // Checked again on click, because the button state is only refreshed when the panel is
        // shown.
        if (!Singleton<ServerBranchManager>.GetInstance().CanChangeLine())
		{
		    return;
		}
		Singleton<ServerBranchManager>.GetInstance().GetBranchNum();
        GameUIManager.instance.ShowWindow("chanel_panel");
    }

    private void OnHidePushMsgClick()
    {
        if (null != m_PushToggle)
        {
            // The toggle's value is inverted here for the same reason, and pushed at once by
            // UpdatePushMsg.
            Singleton<PushMsgManger>.GetInstance().SetHidePushMsg(!m_PushToggle.value);
            Singleton<PushMsgManger>.GetInstance().UpdatePushMsg();
        }
    }

    private void OnBBSClicked()
    {
        PlatformManger.instance.SDKNaverCafe("true");
    }

    private void OnUerCenter()
    {
        PlatformManger.instance.SDKUserCenter();
    }

    private void OnAnnounceButtonClick()
    {
        GameUIManager.instance.ShowWindow("service_bulletins_panel");
    }

    private void OnReturnLoginClicked()
    {
	    ReturnLoginManagerEx.GetInstance().RequestReturn2Login();
    }

    private void OnGMClick()
    {
        GameUIManager.instance.ShowWindow("gm_panel");
    }

    private void OnChangeHeadClicked()
    {
        if (Singleton<DiffManagerKorea>.GetInstance().Cancellation)
        {
            Singleton<DiffManagerKorea>.GetInstance().LogoOffAccount();
        }
        else
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
        }
    }

    void OnClickHidePosChkBox()
    {
    }

    void OnClickHideHeadChkBox()
    {
    }

    /// <summary>
    /// The joystick and touch toggles are kept mutually exclusive: setting one's value from here
    /// fires the other's onChange, which sets this one back to the same state, so the pair settles
    /// without looping.
    /// </summary>
    void OnClickJoystaickChkBox()
    {
        if (null == m_JoyTrickToggle || null == m_TouchToggle)
        {
            return;
        }
        if (m_JoyTrickToggle.value)
        {
            isTouch = false;
            m_TouchToggle.value = false;
        }
        else
        {
            isTouch = true;
            m_TouchToggle.value = true;
        }
        Singleton<CustomManager>.GetInstance().SetTouchMove(isTouch);
    }

    void OnClickTouchChkBox()
    {
        if (null == m_JoyTrickToggle || null == m_TouchToggle)
        {
            return;
        }
        if (m_TouchToggle.value)
        {
            isTouch = true;
            m_JoyTrickToggle.value = false;
        }
        else
        {
            isTouch = false;
            m_JoyTrickToggle.value = true;
        }
        Singleton<CustomManager>.GetInstance().SetTouchMove(isTouch);
    }

    /// <summary>
    /// The "starting" message is shown right after the connect request; the result message comes
    /// later from CheckConnectCallBack.
    /// </summary>
    private void ConnectSureCallBack()
    {
        GamesirSetting.Instance.ConnectGamePad(CheckConnectCallBack);
        //先转立刻开始连接的提示
        Singleton<MessageCodeMgr>.GetInstance().ShowMessage("StartConnectChick");
    }

    /// <summary>
    /// Shows the result of the pairing attempt in the toggle, so a failed connect leaves the toggle
    /// off.
    /// </summary>
    private void CheckConnectCallBack(bool result)
    {
        if (m_ChickToggle != null)
        {
            m_ChickToggle.value = result;
        }
        
        //最后转上面显示的连接结果
        if (result)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("ConnectChickSuccess");
        }
        else
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("ConnectChickLose");
        }
    }

    void OnClickChickChkEnjoyBox(GameObject go)
    {
        if (m_ChickToggle == null)
        {
            return;
        }

        if (GamesirSetting.Instance == null)
        {
            return;
        }
        // By the time the click listener runs, the toggle already holds its new value: true means
        // the player is turning pairing on and must confirm first; false disconnects at once.
        if (m_ChickToggle.value)
        {
            Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ChickEnjoy"),
                ConnectSureCallBack, ConnectCancelCallBack, TConsumeFunction.None);
        }
        else
        {
            GamesirSetting.Instance.DisconnectGamePad();
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("DisConnectChick");
        }
    }

    /// <summary>
    /// Turns the toggle back off when the confirm dialog is cancelled, so it does not show a
    /// pairing that never happened.
    /// </summary>
    private void ConnectCancelCallBack()
    {
        m_ChickToggle.value = false;
    }

    void ChangeHideVipToogle()
    {
        if (null != m_HideVipToggle)
        {
            UserEntity self = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (self != null)
            {
                byte CurVipLevel = self.GetVipLevelValue();
                // A player without VIP only gets the prompt: nothing is sent or saved, but the
                // toggle keeps the value it was switched to.
                if (CurVipLevel == 0)
                {
                    Singleton<MessageCodeMgr>.GetInstance().ShowClauseText(GalsaTix.StringManagerParser.instance().GetStaticStringVal("become_vip_get_title"), string.Empty);
                    return;
                }
            }

            // A checked toggle sends flag 0 and an unchecked one sends 1; the saved pref keeps the
            // toggle's value, not the flag.
            if (m_HideVipToggle.value)
            {
                LorvoNor.MsgBotChat.sendChangeVipNameFlag(0u);
            }
            else
            {
                LorvoNor.MsgBotChat.sendChangeVipNameFlag(1u);
            }
            // Saved as bool.ToString(), and read back through GetSysConfigBool under the same key
            // in InitValue and UpdateValue.
            PlayerPrefs.SetString("SS.VIP", m_HideVipToggle.value.ToString());
            PlayerPrefs.Save();
        }
    }

    void ChangeShowEffectToogle()
    {
        if (null != m_HideEffctToggle)
        {
            HardWareQuality.SetParticleFxQuality(m_HideEffctToggle.value);
        }
    }

    void ChangeAnnoceToogle()
    {
        if (null != m_HideAnnoceToggle)
        {
            // Saved the same way as the VIP flag, under the key InitValue reads.
            PlayerPrefs.SetString("T3SS.HIDEPLYMSG", m_HideAnnoceToggle.value.ToString());
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// 玩家显示数量加
    /// </summary>
    void OnIncDisplayPlayerClick()
    {
        int curCount = HardWareQuality.CurPlayerCount;
        int maxCount = Singleton<EntityVisibilityManager>.GetInstance().GetDisplayerSettingPlayerMax();

        if (curCount >= maxCount)
        {
            return;
        }
        curCount += Singleton<EntityVisibilityManager>.GetInstance().GetDisplayerChangeRate();
        if (curCount > maxCount)
        {
            curCount = maxCount;
        }

        if (null != m_DisPlayPlayerNumLabel)
        {
            m_DisPlayPlayerNumLabel.text = curCount.ToString();
        }

        HardWareQuality.CurPlayerCount = curCount;
        Singleton<EntityVisibilityManager>.GetInstance().SetMaxSeenPlayerNum(curCount);
    }

    /// <summary>
    /// 玩家显示数量减
    /// </summary>
    void OnReduceDisplayPlayerClick()
    {
        int curCount = HardWareQuality.CurPlayerCount;
        int minCount = Singleton<EntityVisibilityManager>.GetInstance().GetDisplayerSettingPlayerMin();
        if (curCount <= minCount)
        {
            return;
        }

        
        curCount -= Singleton<EntityVisibilityManager>.GetInstance().GetDisplayerChangeRate();
        if (curCount < minCount)
        {
            curCount = minCount;
        }

        if (null != m_DisPlayPlayerNumLabel)
        {
            m_DisPlayPlayerNumLabel.text = curCount.ToString();
        }

        HardWareQuality.CurPlayerCount = curCount;
        Singleton<EntityVisibilityManager>.GetInstance().SetMaxSeenPlayerNum(curCount);
    }


    /// <summary>
    /// 宠物显示数量加
    /// </summary>
    void OnIncDisplayPetClick()
    {
        int curCount = HardWareQuality.CurPetCount;
        int maxCount = HardWareQuality.HardWareMaxPetCount;

        if (curCount >= maxCount)
        {
            return;
        }
        curCount += HardWareQuality.VisiblePetChangeRate;
        if (curCount > maxCount)
        {
            curCount = maxCount;
        }

        if (null != m_DisPlayPetNumLabel)
        {
            m_DisPlayPetNumLabel.text = curCount.ToString();
        }

        HardWareQuality.CurPetCount = curCount;
        Singleton<EntityVisibilityManager>.GetInstance().SetMaxSeenPetNum(curCount);
    }

    /// <summary>
    /// 宠物显示数量减
    /// </summary>
    void OnReduceDisplayPetClick()
    {
        int curCount = HardWareQuality.CurPetCount;
        int minCount = 0;
        if (curCount <= minCount)
        {
            return;
        }

        curCount -= HardWareQuality.VisiblePetChangeRate;
        if (curCount < minCount)
        {
            curCount = minCount;
        }

        if (null != m_DisPlayPetNumLabel)
        {
            m_DisPlayPetNumLabel.text = curCount.ToString();
        }

        HardWareQuality.CurPetCount = curCount;
        Singleton<EntityVisibilityManager>.GetInstance().SetMaxSeenPetNum(curCount);
    }

    void ClickHighToogle(GameObject obj)
    {
        ShowFrameQuality(QualityLevelType.High);
    }

    void ClickMiddleToogle(GameObject obj)
    {
        ShowFrameQuality(QualityLevelType.Medium);
    }

    void ClickLowToogle(GameObject obj)
    {
        ShowFrameQuality(QualityLevelType.Low);
    }

    void ClickVertLowToogle(GameObject obj)
    {
        ShowFrameQuality(QualityLevelType.VeryLow);
    }

    /// <summary>
    /// Highlights the toggle for the level that was really applied. Index order 0..3 follows High,
    /// Medium, Low, VeryLow as wired in Awake.
    /// </summary>
    void ShowFrameQuality(QualityLevelType levelType)
    {
        QualityLevelType realType = SetQualityLevelType(levelType);
        // The bounds check guards against a level with no toggle; a null entry at a valid index
        // would still throw on Set.
        if (m_FrameQualityToggles != null && (int)realType < m_FrameQualityToggles.Length)
        {
            m_FrameQualityToggles[(int)realType].Set(true);
        }
    }

    QualityLevelType SetQualityLevelType(QualityLevelType levelType)
    {
        // QualityLevelType.Count is not below the array length, so ShowFrameQuality then sets no
        // toggle.
        if (m_FrameQualityToggles == null)
            return QualityLevelType.Count;

        int resultType = (int)levelType;
        for(int i = 0; i < m_FrameQualityToggles.Length; ++i)
        {
            if (m_FrameQualityToggles[i] == null)
                continue;

            // Every other toggle is switched off by hand because the toggles are driven by onClick
            // listeners, not by onChange.
            if (i != (int)levelType)
            {
                m_FrameQualityToggles[i].Set(false);
                continue;
            }

            // Only the clicked level is applied; the returned level can differ from the request,
            // and that returned value decides which toggle ShowFrameQuality checks, so the panel
            // shows what was actually applied.
            resultType = HardWareQuality.SetQualityLevel((int)levelType);
            // OnShow calls ShowFrameQuality with the current level, which comes through here; the
            // m_FirstShow flag keeps that initial sync from showing a prompt or refreshing values.
            // InitValue sets the flag back to true on every show.
            if (m_FirstShow)
            {
                m_FirstShow = false;
                continue;
            }

            // A change the player asked for: on success the dependent settings (counts, effects,
            // shadows and so on) are read back through UpdateValue, since a new quality level can
            // change them.
            if (resultType == (int)levelType)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("FrameQualityPrompt");
                UpdateValue();
                return levelType;
            }
            else
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("FrameQualityPromptFail");
                // On failure the applied level is returned so the caller highlights that toggle
                // and not the one that was clicked.
                return (QualityLevelType)resultType;
            }
        }

        // Reached when the slot for levelType is null or outside the array, or when only the
        // first-show sync ran.
        return levelType;
    }

    void OnOverLightAllScreenChange()
    {
        if (null == m_OverLightAllScreen)
        {
            return;
        }
        HardWareQuality.PlayFloodlight = m_OverLightAllScreen.value;
    }

    void OnPlayStoryChange()
    {
        if (null == m_IsPlayStory)
        {
            return;
        }
        HardWareQuality.IsCinema = m_IsPlayStory.value;
    }

    void OnShowWeatherChange()
    {
        if (null == m_ShowWeather)
        {
            return;
        }
        HardWareQuality.SkyEffectLevel = m_ShowWeather.value;
    }

    void OnShowShadowChange()
    {
        if (null == m_ShowShadow)
        {
            return;
        }
        HardWareQuality.ShadowQuality = m_ShowShadow.value;
    }

    void OnShowFashionChange()
    {
        if (null == m_ShowFashion)
        {
            return;
        }
        // A single toggle sets fashion head, fashion weapon, wing and Begin together, then saves
        // the flag.
        Singleton<ShowSthManager>.GetInstance().ChangeAuth(TCharAuth.FashionHead, m_ShowFashion.value);
        Singleton<ShowSthManager>.GetInstance().ChangeAuth(TCharAuth.FashionWeapon, m_ShowFashion.value);
        Singleton<ShowSthManager>.GetInstance().ChangeAuth(TCharAuth.Wing, m_ShowFashion.value);
        Singleton<ShowSthManager>.GetInstance().ChangeAuth(TCharAuth.Begin, m_ShowFashion.value);

        HardWareQuality.IsFashion = m_ShowFashion.value;
    }

    void OnShowOtherEffect()
    {
        if (null == m_OtherEffect)
        {
            return;
        }
        HardWareQuality.IsFlyFx = m_OtherEffect.value;
    }

    void ChangeShowNameToogle()
    {
        if (null == m_ShowNameToggle)
        {
            return;
        }
        Singleton<EntityVisibilityManager>.GetInstance().SetShowName(m_ShowNameToggle.value);
    }
}
