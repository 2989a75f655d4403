/*
 * Hosts the fashion window as four tabs (exchange, advance, transition, color), each of which
 * turns one child object on and the others off, alongside a currency balance display. Awake finds
 * the tab widgets and child objects, adds a panel component to each child and starts the children
 * hidden. OnShow picks a tab from a string parameter, presses it, refreshes the balance and starts
 * listening for money events. GetRollbackdata saves the current tab name in the same list form
 * that OnShow reads. OnClose stops the listeners and clears the color panel's preview character.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using T3GameClient;
using System;

    class UIFashionPanel : GameUIPanelBase
    {
        /// <summary>
        /// The values double as indices into mTabs; FTabCount is used only as the array size and
        /// has no tab of its own.
        /// </summary>
        public enum FTabType
        {
            FExchange = 0,
            FAdvance,
            FTransition,
            FColor,
            FTabCount,
            
        }
        
        private ExUITab[] mTabs = new ExUITab[(int)FTabType.FTabCount];
        
        private GameObject mExchangeObj;
        private GameObject mTransObj;
        private GameObject mAdvanceObj;
        private GameObject mColorObj;


        void Awake()
        {
            GameObject winObj = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
            if (winObj == null)
                return;

            // The balance panel is taken from trAnchor, reusing an existing CUserBalancePanel or
            // adding one, and Btn0 there is the quit button; this part still runs when rAnchor is
            // missing below.
            GameObject m_mainPartObj = ObjectCommon.GetChild(this.gameObject, "trAnchor", false);
            if (null != m_mainPartObj)
            {
                m_UserBalancePanel = m_mainPartObj.GetComponent<CUserBalancePanel>();
                if (null == m_UserBalancePanel)
                    m_UserBalancePanel = m_mainPartObj.AddComponent<CUserBalancePanel>();

                UIButton _btn = ObjectCommon.GetChildUIButton(m_mainPartObj, "Btn0");
                if (null != _btn)
                {
                    EventDelegate.Set(_btn.onClick, OnQuitClicked);
                }
            }
            

            // Without rAnchor, Awake stops here and leaves every tab and child panel null; later
            // code null-checks each one.
            GameObject bottomObj = ObjectCommon.GetChild(gameObject, "rAnchor", false);
            if (bottomObj == null)
                return;
            
            // The tab widget names follow enum order (Tab0 exchange, Tab1 advance, Tab2
            // transition, Tab3 color), even though they are assigned in a different order.
            mTabs[(int)FTabType.FExchange] = ObjectCommon.GetChildExUITab(bottomObj, "Tab0");
            if (mTabs[(int)FTabType.FExchange] != null)
            {
                mTabs[(int)FTabType.FExchange].relateObject = null;
                mTabs[(int)FTabType.FExchange].OnClickHandler = OnTabExchangeClicked;
            }
            
            mTabs[(int)FTabType.FTransition] = ObjectCommon.GetChildExUITab(bottomObj, "Tab2");
            if (mTabs[(int)FTabType.FTransition] != null)
            {
                mTabs[(int)FTabType.FTransition].relateObject = null;
                mTabs[(int)FTabType.FTransition].OnClickHandler = OnTabTransitionClicked;
            }
            
            mTabs[(int)FTabType.FAdvance] = ObjectCommon.GetChildExUITab(bottomObj, "Tab1");
            if (mTabs[(int)FTabType.FAdvance] != null)
            {
                mTabs[(int)FTabType.FAdvance].relateObject = null;
                mTabs[(int)FTabType.FAdvance].OnClickHandler = OnTabAdvanceClicked;
                // The advance and color tabs also get an OnGetFuncOpenHandler, and the advance one
                // can refuse by player level.
                mTabs[(int)FTabType.FAdvance].OnGetFuncOpenHandler = OnTabFAdvanceGetFuncOpenHandler;
            }

            mTabs[(int)FTabType.FColor] = ObjectCommon.GetChildExUITab(bottomObj, "Tab3");
            if (mTabs[(int)FTabType.FColor] != null)
            {
                mTabs[(int)FTabType.FColor].relateObject = null;
                mTabs[(int)FTabType.FColor].OnClickHandler = OnTabFColorClicked;
                mTabs[(int)FTabType.FColor].OnGetFuncOpenHandler = OnTabFColorGetFuncOpenHandler;
            }
            
            // 设置时装兑换控件
            GameObject child = ObjectCommon.GetChild(winObj, "exchane", false);
            if (child != null)
            {
                mExchangeObj = child;
                
                // Each child is hidden before its panel component is added, so none shows until
                // its tab handler activates it.
                child.SetActive(false);
                child.AddComponent(typeof(FashionExchangePanel));
            }
            
            // 设置转职外形追加控件
            child = ObjectCommon.GetChild(winObj, "transition", false);
            if (child != null)
            {
                mTransObj = child;
                
                child.SetActive(false);
                child.AddComponent(typeof(FashionTransPanel));
            }
            
            // 设置升阶外形追加
            child = ObjectCommon.GetChild(winObj, "jinjie", false);
            if (child != null)
            {
                mAdvanceObj = child;
                
                child.SetActive(false);
                child.AddComponent(typeof(FashionAdvancePanel));
            }
            
            // 设置时装染色界面
            child = ObjectCommon.GetChild(winObj, "color", false);
            if (child != null)
            {
                mColorObj = child;
                
                child.SetActive(false);
                child.AddComponent(typeof(FashionColorPanel));
            }
        }
        
        FTabType mTabType = FTabType.FExchange;
        public override void OnShow(object showParam = null)
        {
            // showParam is expected to be a list whose first string is an FTabType name; for
            // example, "FAdvance" selects the advance tab. GetRollbackdata produces exactly this
            // form.
            List<string> showList = showParam as List<string>;
            if (showList != null && showList.Count > 0)
            {
                try
                {
                    mTabType = (FTabType)Enum.Parse(typeof(FTabType), showList[0]);
                }
                catch (Exception e)
                {
                    // An unparsable name is only logged, so mTabType keeps the value from the
                    // previous show or tab click.
                    DebugLog.LogException(e.Message);
                }
                
            }
            else
            {
                // With no parameter, the window starts on the exchange tab.
                mTabType = FTabType.FExchange;
            }
            
            ExUITab tab = mTabs[(int)mTabType];
            if (tab != null)
            {
                // The child objects are switched by the tab click handlers, not by this method.
                tab.pressed = true;
            }

            // 货币控件
            PlushMoney();

            // Listening begins after the first refresh, so later GEUserCreated and GEMoneyChanged
            // events keep the balance current.
            SetEventListen(true);
        }

        public override void GetRollbackdata(ref object data)
        {
            List<string> dataList = new List<string>();
            // Stores the enum name, for example "FColor", which OnShow parses back with
            // Enum.Parse.
            dataList.Add(mTabType.ToString());

            data = dataList;
        }
        
        // 打开转职外形追加标签
        void OnTabTransitionClicked(ExUIWidget sender)
        {
            // 屏蔽色系界面，头像变化问题
            ClearColorPanelAvatar();

            // Each non-color tab first clears the color panel's preview character, then sets
            // mTabType and leaves only its own child object active.
            mTabType = FTabType.FTransition;
            if (mExchangeObj != null)
                mExchangeObj.SetActive(false);
            if (mTransObj != null)
                mTransObj.SetActive(true);
            if (mAdvanceObj != null)
                mAdvanceObj.SetActive(false);

            if (mColorObj != null)
                mColorObj.SetActive(false);
        }

        // 打开皮肤兑换标签
        void OnTabExchangeClicked(ExUIWidget sender)
        {
            // 屏蔽色系界面，头像变化问题
            ClearColorPanelAvatar();

            mTabType = FTabType.FExchange;
            if(mExchangeObj != null)
                mExchangeObj.SetActive(true);
            if(mTransObj != null)
                mTransObj.SetActive(false);
            if(mAdvanceObj != null)
                mAdvanceObj.SetActive(false);

            if (mColorObj != null)
                mColorObj.SetActive(false);
        }

        bool OnTabFAdvanceGetFuncOpenHandler()
        {
            // Returns false when there is no user entity or when the level is below
            // Setting.FashionAdvanceOpenLvl, and shows FASHION_ADVANCE_NOT_OPEN only in the level
            // case. For example, with an open level of 30, a level-29 player is refused and told
            // so.
            UserEntity userEntity = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();
            if (userEntity == null) return false;
            
            if (userEntity.GetLevelValue() < xyjClient.Setting.FashionAdvanceOpenLvl)
            {
                T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage("FASHION_ADVANCE_NOT_OPEN");
                return false;
            }
            
            return true;
        }

        // 打开皮肤升阶标签
        void OnTabAdvanceClicked(ExUIWidget sender)
        {
            // 屏蔽色系界面，头像变化问题
            ClearColorPanelAvatar();

            mTabType = FTabType.FAdvance;
            if(mExchangeObj != null)
                mExchangeObj.SetActive(false);
            if(mTransObj != null)
                mTransObj.SetActive(false);
            if(mAdvanceObj != null)
                mAdvanceObj.SetActive(true);

            if (mColorObj != null)
                mColorObj.SetActive(false);
        }

        bool OnTabFColorGetFuncOpenHandler()
        {
            // The color tab has no level gate.
            return true;
        }

        // ***************新增色系标签***************
        void OnTabFColorClicked(ExUIWidget sender)
        {
            // Unlike the other tab handlers, this one leaves the preview character in place.
            mTabType = FTabType.FColor;
            if(mExchangeObj != null)
                mExchangeObj.SetActive(false);
            if(mTransObj != null)
                mTransObj.SetActive(false);
            if(mAdvanceObj != null)
                mAdvanceObj.SetActive(false);
            if (mColorObj != null)
                mColorObj.SetActive(true);
        }

        void OnQuitClicked()
        {
            ClearColorPanelAvatar();
            GameUIManager.instance.CloseWindowToRollback("fashion_panel");
        }
        // 点击关闭按钮，则恢复头像
        void ClearColorPanelAvatar()
        {
            // Clears only when CommonTipsManager has a player entity, so calls from tab switches,
            // quit and close do nothing when no character is shown.
            if (T3GameClient.Singleton<CommonTipsManager>.GetInstance().GetPlayerEntity() != null)
            {
                T3GameClient.Singleton<CommonTipsManager>.GetInstance().ClearCharacter();
            }
        }
        
        public override void OnClose()
        {
            ClearColorPanelAvatar();
            // Unregisters both money listeners so a closed window stops refreshing; OnShow
            // registers them again.
            SetEventListen(false);
        }
        
        public override void OnRemove()
        {
            // Clears the tab slots but keeps the array, so its length still matches FTabCount.
            if (mTabs != null)
            {
                for (int i = 0, imax = mTabs.Length; i < imax; i++)
                {
                    mTabs[i] = null;
                }
            }
            
            mExchangeObj = null;
            mTransObj = null;
            mAdvanceObj = null;
            mColorObj = null;

            m_UserBalancePanel = null;
        }

        bool mEveListen = false;

        /// <summary>
        /// mEveListen skips repeated calls in the same direction, so RefreshMoneyInfo is added once
        /// per show and removed once per close.
        /// </summary>
        void SetEventListen(bool bListen)
        {
            if (bListen == mEveListen)
                return;

            if (bListen)
            {
                T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
                T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);

                mEveListen = true;
            }
            else
            {
                T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
                T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);

                mEveListen = false;
            }
        }

        void PlushMoney()
        {
            if (null != m_UserBalancePanel)
                m_UserBalancePanel.RefreshBalanceInfo();
        }

        /// <summary>
        /// Ignores the event payload; both events simply trigger a full balance refresh.
        /// </summary>
        void RefreshMoneyInfo(ClientEvent eve)
        {
            PlushMoney();
        }

        /// <summary>
        /// Set in Awake from trAnchor and read by PlushMoney, which skips the refresh while this is
        /// null.
        /// </summary>
        private CUserBalancePanel m_UserBalancePanel;
        
    } // class UIFashionPanel
