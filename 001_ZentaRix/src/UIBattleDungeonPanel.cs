/*
 * Drives the battle dungeon HUD. Awake looks up child widgets by path, hides the optional parts
 * and subscribes seven client events; OnRemove clears the references and unsubscribes the same
 * seven handlers. Flush pulls battlefield stats from BattlefieldManager and rebuilds the damage
 * list, the player's own name, score and kills, the inspire text and the red and blue score bars;
 * it runs on show and on every stat-change event. The inspire button reads the price from the
 * inspire sheet and may first ask for confirmation through AffrimManager. It then requests a
 * consume, and the consume's callback sends the inspire request. A separate target block watches
 * one entity slot in mOldSlot and redraws that entity's name and HP bar when a matching HP event
 * arrives.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Common;
using ZentaRix;
using T3GameClient;
using BellaZo;

// 战役面板。
class UIBattleDungeonPanel : GameUIPanelBase
{
    /// <summary>
    /// Toggled by the rank button and read by MoveWindow to pick the tween direction. It starts
    /// false, which matches Awake parking the window at the tween's from point.
    /// </summary>
    private bool mShowRankList = false;     //当前是否显示玩家列表
    /// <summary>
    /// Row index passed to every inspire sheet lookup (description, price text, consume type,
    /// price) and to the inspire request, so the price shown and the price charged come from the
    /// same row.
    /// </summary>
    private int mInspireIndex = 0;          //当前激励的序号

    /// <summary>
    /// Holds one wrapper per lv2/b_p1 to lv2/b_p10 button. Awake creates every entry even when its
    /// node is missing, so the array holds no nulls after that loop.
    /// </summary>
    private UIBattlefieldEnemy[] mEnemyBtns;

    private ExUIListViewTest mUIStatInfoList;           //伤害统计列表
    private TweenPosition mWinTweenPosition;            //面板动画

    private UILabel mLabelUserName;                     //当前玩家的名字
    private UILabel mLabelUserkills;                    //当前玩家的击杀数
    private UILabel mLabelUserScore;                    //当前玩家的分数Label
    private ExUIRichLabel mLabelTargetInfo;             //目标信息
    private ExUIRichLabel mLabelRedScore;               //红队成绩Label
    private ExUIRichLabel mLabelBlueScore;              //蓝队成绩Label
    private UILabel mLabelDescription;                  //激励描述
    private ExUIRichLabel mLabelInspirePrice;           //激励价格

    private ExUIProgressBar mRedProgress;               //红队分数进度条
    private ExUIProgressBar mBlueProgress;              //蓝队分数进度条
    private ExUIProgressBar mTargetHpProgress;          //bOSS血量进度条
    private GameObject mRedEffect;                      //红队特效节点
    private GameObject mBlueEffect;                     //蓝队特效节点
    private GameObject mObjEnemyRoot;                   //选择敌人界面
    private GameObject mTargetObj;                      //目标节点

    /// <summary>
    /// Both endpoints are taken from the tween in Awake. MoveWindow tweens toward mPositionLeft
    /// when the rank list is on and toward mPositionRight when it is off.
    /// </summary>
    private Vector3 mPositionLeft = Vector3.zero;       //显示玩家右侧坐标
    private Vector3 mPositionRight = Vector3.zero;      //内置玩家右侧坐标
    
    private string mTargetName = string.Empty;          //目标名字

    /// <summary>
    /// Sets the length of mEnemyBtns and the range of node names b_p1 through b_p10 that Awake
    /// looks up.
    /// </summary>
    public const int MaxEnemyShowCount = 10;            //最大显示敌人数量 

    /// <summary>
    /// Resolves widgets under three roots (Anchor, Anchor1, Anchor2) and the target node. A missing
    /// root logs an error and returns, which also skips every later lookup and the event
    /// subscriptions at the end, so the panel would then get none of those events.
    /// </summary>
    void Awake()
    {
        //获取战绩面板的节点
        GameObject winObj = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if (null == winObj)
        {
            Debug.LogError("can't find win obj in UIBattleCalculatePanel");
            return;
        }

        //显示玩家列表按钮
        ExUIButton btn = ObjectCommon.GetChildExUIButton(winObj, "b1");
        if(btn != null)
        {
            btn.OnButtonClick = OnRankClicked;
        }

        //显示敌方列表按钮
        btn = ObjectCommon.GetChildExUIButton(winObj, "b_select");
        if(btn != null)
        {
            btn.OnButtonClick = OnShowEnemyClicked;
        }

        //该节点的Tween动画，用于显示敌方玩家列表
        mWinTweenPosition = ObjectCommon.GetChildComponent<TweenPosition>(winObj, "lv1");
        if (mWinTweenPosition != null)
        {
            // The endpoints are captured and the tween is disabled so it does not play on load.
            // The window is then placed at the from point, the side MoveWindow uses when the rank
            // list is off.
            mWinTweenPosition.enabled = false;
            mPositionLeft = mWinTweenPosition.to;
            mPositionRight = mWinTweenPosition.from;
            mWinTweenPosition.gameObject.transform.localPosition = mWinTweenPosition.from;
        }
        
        //玩家伤害统计列表
        mUIStatInfoList = ObjectCommon.GetChildExUIListViewTest(winObj, "lv1/sv/ExUIGrid/ExUIDragPanelContents/list");
        //玩家信息
        mLabelUserName = ObjectCommon.GetChildUILabel(winObj, "lv1/l1");
        mLabelUserkills = ObjectCommon.GetChildUILabel(winObj, "lv1/l2");
        mLabelUserScore = ObjectCommon.GetChildUILabel(winObj, "lv1/l3");

        //敌方玩家的按钮列表
        mObjEnemyRoot = ObjectCommon.GetChild(winObj, "lv2");
        if (mObjEnemyRoot != null)
        {
            mObjEnemyRoot.SetActive(false);
        }
        // Each slot gets an object before its node is checked. Example: loopi 0 looks up lv2/b_p1,
        // and if that node is absent the slot stays an uninitialised wrapper rather than null.
        mEnemyBtns = new UIBattlefieldEnemy[MaxEnemyShowCount];
        for(int loopi = 0; loopi < MaxEnemyShowCount; ++loopi)
        {
            mEnemyBtns[loopi] = new UIBattlefieldEnemy();

            GameObject root = ObjectCommon.GetChild(winObj, string.Format("lv2/b_p{0}", loopi+1));
            if(root != null)
            {
                mEnemyBtns[loopi].Init(root);
            }
        }

        //鼓舞节点
        GameObject winObj1 = ObjectCommon.GetChild(gameObject, "Anchor1/Window");
        if (null == winObj1)
        {
            Debug.LogError("can't find win obj in UIBattleCalculatePanel");
            return;
        }

        //鼓舞面板
        GameObject inspireRoot = ObjectCommon.GetChild(winObj1, "b_guwu");
        // The inspire box starts hidden, but its description and price labels are still bound here
        // and refreshed by every Flush.
        if(inspireRoot != null)
        {
            inspireRoot.SetActive(false);
        }

        //鼓舞按钮
        btn = ObjectCommon.GetChildExUIButton(winObj1, "b_guwu/b1");
        if (btn != null)
        {
            btn.OnButtonClick = OnInspireClicked;
        }

        //鼓舞描述
        mLabelDescription = ObjectCommon.GetChildUILabel(winObj1, "b_guwu/l1");
        if (mLabelDescription != null)
        {
            mLabelDescription.text = string.Empty;
        }

        //鼓舞价格
        mLabelInspirePrice = ObjectCommon.GetChildRichLabel(winObj1, "b_guwu/rl1");
        if (mLabelInspirePrice != null)
        {
            mLabelInspirePrice.text = string.Empty;
        }

        //分数节点
        GameObject winObj2 = ObjectCommon.GetChild(gameObject, "Anchor2/Window");
        if (null == winObj2)
        {
            Debug.LogError("can't find win obj in UIBattleCalculatePanel");
            return;
        }

        //分数控件
        mLabelRedScore = ObjectCommon.GetChildRichLabel(winObj2, "red/l2");
        if(mLabelRedScore != null)
        {
            mLabelRedScore.text = string.Empty;
        }
        mLabelBlueScore = ObjectCommon.GetChildRichLabel(winObj2, "blue/l2");
        if (mLabelBlueScore != null)
        {
            mLabelBlueScore.text = string.Empty;
        }

        //分数进度条
        mRedProgress = ObjectCommon.GetChildComponent<ExUIProgressBar>(winObj2, "red/pb1");
        if(mRedProgress != null)
        {
            mRedProgress.sliderValue = 0;
        }
        mBlueProgress = ObjectCommon.GetChildComponent<ExUIProgressBar>(winObj2, "blue/pb1");
        if (mBlueProgress != null)
        {
            mBlueProgress.sliderValue = 0;
        }

        //分数特效节点
        mRedEffect = ObjectCommon.GetChild(winObj2, "red/ss2");
        if(mRedEffect != null)
        {
            mRedEffect.SetActive(false);
        }
        mBlueEffect = ObjectCommon.GetChild(winObj2, "blue/ss2");
        if (mBlueEffect != null)
        {
            mBlueEffect.SetActive(false);
        }

        //boss进度节点
        mTargetObj = ObjectCommon.GetChild(gameObject, "target");
        // The target block is optional. When present it starts hidden until SetListenRenderTarget
        // receives a non-empty target name.
        if(mTargetObj != null)
        {
            mTargetHpProgress = ObjectCommon.GetChildComponent<ExUIProgressBar>(mTargetObj, "hp");
            mLabelTargetInfo = ObjectCommon.GetChildRichLabel(mTargetObj, "name");
            if(mLabelTargetInfo != null)
            {
                mLabelTargetInfo.text = string.Empty;
            }
            mTargetObj.SetActive(false);
        }

        // These are registered last, so every handler runs with the widget lookups above already
        // done. Each one has a matching RemoveProcessFunction in OnRemove.
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEBattleStatChange, OnStatChange);
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEBattleCalculate, OnBattleCalculate);
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEDeliverMaterial, OnDeliverMaterial);
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUIChangeRenderTarget, SetListenRenderTarget);
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUpdateTargetHP, UpdateRenderTarget);
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEHideTrageHpProgress, HideTrageHpProgress);
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEChangeFengMoBattleEnemy, OnChangeTarget);
    }

    //打开界面
    public override void OnShow(object showParam = null)
    {
        // Rebuilds from the current stats, then replays the tween for the current mShowRankList
        // state.
        Flush();
        MoveWindow();
    }

    //删除界面
    public override void OnRemove()
    {
        //移除控件
        if(mEnemyBtns != null)
        {
            // Each enemy wrapper's data and callback are cleared before the references are
            // dropped. The handlers Awake added are then unsubscribed so the event manager stops
            // calling into the removed panel.
            for(int loopi = 0; loopi < mEnemyBtns.Length; ++loopi)
            {
                if (mEnemyBtns[loopi] == null)
                    continue;

                mEnemyBtns[loopi].Clear();
                mEnemyBtns[loopi] = null;
            }

            mEnemyBtns = null;
        }

        mUIStatInfoList = null;
        mWinTweenPosition = null;

        mPositionLeft = Vector3.zero;
        mPositionRight = Vector3.zero;
        mLabelUserName = null;
        mLabelUserkills = null;
        mLabelUserScore = null;
        mLabelTargetInfo = null;
        mLabelRedScore = null;
        mLabelBlueScore = null;
        mLabelDescription = null;
        mLabelInspirePrice = null;
        mRedProgress = null;
        mBlueProgress = null;
        mTargetHpProgress = null;
        mRedEffect = null;
        mBlueEffect = null;
        mObjEnemyRoot = null;
        mTargetObj = null;

        T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEBattleStatChange, OnStatChange);
        T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEBattleCalculate, OnBattleCalculate);
        T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEDeliverMaterial, OnDeliverMaterial);
        T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUIChangeRenderTarget, SetListenRenderTarget);
        T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUpdateTargetHP, UpdateRenderTarget);
        T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEHideTrageHpProgress, HideTrageHpProgress);
        T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEChangeFengMoBattleEnemy, OnChangeTarget);
    }

    //关闭界面
    public override void OnClose()
    {

    }

    //战斗统计更新
    public void OnStatChange(ClientEvent eve)
    {
        // Any stat change triggers a full Flush, which rebuilds the whole list instead of patching
        // single rows.
        Flush();
    }
	
    //关闭敌方玩家选择界面
    private void CloseSelectEnemy()
    {
        if (mObjEnemyRoot == null)
            return;

        mObjEnemyRoot.SetActive(false);
    }

    #region 刷新列表
    //刷新界面
    private void Flush()
    {
        // Flush needs the list widget, the stat list and the local player's entry in it. If any of
        // them is missing, the whole refresh, including the scores, is skipped and the previous
        // values stay on screen.
        if (mUIStatInfoList == null)
            return;

        //获取战斗统计数据
        List<PBBattlefieldStatInfo> statInfoList = T3GameClient.Singleton<BattlefieldManager>.GetInstance().GetBattlefieldStatInform();
        if (statInfoList == null)
            return;

        PBBattlefieldStatInfo userInfo = T3GameClient.Singleton<BattlefieldManager>.GetInstance().GetUserInfo(statInfoList);
        if (userInfo == null)
            return;

        // The list is emptied and one row is added per stat entry in list order. Each row gets the
        // local player's camp id so it can colour same-camp rows differently.
        mUIStatInfoList.Clear();
        for(int loopi = 0; loopi < statInfoList.Count; ++loopi)
        {
            UIBattleStatInfoItem item = mUIStatInfoList.AddElmToList<UIBattleStatInfoItem>();
            if(item != null)
            {
                item.Flush(statInfoList[loopi], userInfo.char_camp_id);
            }
        }

        //玩家名字
        if(mLabelUserName != null)
        {
            mLabelUserName.text = userInfo.char_name;
        }

        //玩家分数
        if(mLabelUserScore != null)
        {
            mLabelUserScore.text = userInfo.char_score.ToString();
        }

        //玩家击杀数
        if(mLabelUserkills != null)
        {
            mLabelUserkills.text = userInfo.char_kills.ToString();
        }

        //刷新鼓舞界面
        if(mLabelDescription != null)
        {
            mLabelDescription.text = GetInspireDes();
        }

        if (mLabelInspirePrice != null)
        {
            mLabelInspirePrice.text = GetInspirePrice();
        }

        //刷新分数
        FlushScore();
    }

    //刷新分数
    private void FlushScore()
    {
        //红色阵营
        int redScore = 0;
        int victoryScore = T3GameClient.Singleton<BattlefieldManager>.GetInstance().VictoryScore;
        if (mLabelRedScore != null)
        {
            // redScore is fetched only when the red label exists; otherwise it stays 0, and the
            // red bar and the effect comparison use 0 too.
            redScore = T3GameClient.Singleton<BattlefieldManager>.GetInstance().GetRedTotalScore();
            mLabelRedScore.text = string.Format("{0}/{1}", redScore, victoryScore);
        }
        if(mRedProgress != null)
        {
            mRedProgress.sliderValue = redScore / (float)victoryScore;
        }

        //蓝色阵营
        int blueScore = 0;
        if (mLabelBlueScore != null)
        {
            // Same rule for blue: without its label, blueScore stays 0 for the bar and the
            // comparison.
            blueScore = T3GameClient.Singleton<BattlefieldManager>.GetInstance().GetBlueTotalScore();
            mLabelBlueScore.text = string.Format("{0}/{1}", blueScore, victoryScore);
        }
        if (mBlueProgress != null)
        {
            mBlueProgress.sliderValue = blueScore / (float)victoryScore;
        }

        //特效
        if(mRedEffect != null && mBlueEffect != null)
        {
            // On a tie neither branch runs, so whichever effect was last on stays visible. The
            // activeSelf checks skip SetActive calls that would change nothing.
            if (redScore > blueScore)
            {
                if (!mRedEffect.activeSelf)
                    mRedEffect.SetActive(true);
                if (mBlueEffect.activeSelf)
                    mBlueEffect.SetActive(false);
            }
            else if (redScore < blueScore)
            {
                if (mRedEffect.activeSelf)
                    mRedEffect.SetActive(false);
                if (!mBlueEffect.activeSelf)
                    mBlueEffect.SetActive(true);
            }
        }
    }
    #endregion

    #region 鼓舞
    //获得鼓舞描述
    private string GetInspireDes()
    {
        // Uses the inspire sheet named by the DungeonInspireSheet setting, keyed by the current
        // dungeon sheet's name and mInspireIndex. Returns an empty string when that sheet is not
        // found.
        InspireListSheet inspireValue = T3GameClient.Singleton<SheetManager>.GetInstance().GetInspireListSheet(xyjClient.Setting.DungeonInspireSheet);
        if (inspireValue == null)
            return string.Empty;
        string dungeonName = T3GameClient.Singleton<DungeonManager>.GetInstance().GetCurrentDungeonSheet().sheetID.Name;
        return inspireValue.GetInspireDescription(dungeonName, mInspireIndex);
    }

    //获得鼓舞价格
    private string GetInspirePrice()
    {
        // Same lookup as GetInspireDes but returns the formatted price text, not the numeric price
        // used for charging.
        InspireListSheet inspireValue = T3GameClient.Singleton<SheetManager>.GetInstance().GetInspireListSheet(xyjClient.Setting.DungeonInspireSheet);
        if (inspireValue == null)
            return string.Empty;
        string dungeonName = T3GameClient.Singleton<DungeonManager>.GetInstance().GetCurrentDungeonSheet().sheetID.Name;
        return inspireValue.GetInspirePriceText(dungeonName, mInspireIndex);
    }
    #endregion

    #region On Clicked
    //显示玩家排行列表
    private void OnRankClicked()
    {
        // Flips the flag and retweens at once, so each click reverses the window's direction.
        mShowRankList = !mShowRankList;
        MoveWindow();
    }

    //显示敌方玩家列表
    private void OnShowEnemyClicked()
    {
        // The select manager is set to the CST_FengMoEnemyList type with its title first, and only
        // then is skill_select_panel opened.
        T3GameClient.Singleton<CommonSelectManager>.GetInstance().InitSelectInfo(
            CommonSelectType.CST_FengMoEnemyList, null, "cst_default_title", true);
        GameUIManager.instance.ShowWindow("skill_select_panel", true, null, null);
    }

    //移动窗口
    public void MoveWindow()
    {
        // Each call re-enables the tween with endpoints for the current flag: on goes from
        // mPositionRight to mPositionLeft, off goes the other way.
        if (mWinTweenPosition == null)
            return;

        if (mShowRankList)
        {
            mWinTweenPosition.from = mPositionRight;
            mWinTweenPosition.to = mPositionLeft;
            mWinTweenPosition.enabled = true;
        }
        else
        {
            mWinTweenPosition.from = mPositionLeft;
            mWinTweenPosition.to = mPositionRight;
            mWinTweenPosition.enabled = true;                 
        }
    }

    //激励按键
    private void OnInspireClicked()
    {
        // Asks for confirmation only when the consume type is UnBoundYuanBao, the price is at
        // least InspireTipPrice and the balance covers it. Every other case goes straight to
        // OnAffrimInspireConsume. Example: price 50, threshold 20 and balance 100 open
        // affirm_panel; a balance of 30 skips the prompt.
        InspireListSheet inspireValue = T3GameClient.Singleton<SheetManager>.GetInstance().GetInspireListSheet(xyjClient.Setting.DungeonInspireSheet);
        if (inspireValue == null)
            return;

        //获取表格
        DungeonSheet dungeonSheet = T3GameClient.Singleton<DungeonManager>.GetInstance().GetCurrentDungeonSheet();
        if (dungeonSheet == null || dungeonSheet.sheetID == null)
            return;

        //获取各值
        string dungeonName = dungeonSheet.sheetID.Name;
        TConsumeType consumeType = inspireValue.GetInspireConsumeType(dungeonName, mInspireIndex);
        int inspirePrice = inspireValue.GetInspirePrice(dungeonName, mInspireIndex);

        //提示用户钱不够
        int currenValue = T3GameClient.Singleton<VItemManager>.GetInstance().GetUserFortuneByConsumeType(consumeType);        
        if (consumeType == TConsumeType.UnBoundYuanBao
            && inspirePrice >= xyjClient.Setting.InspireTipPrice
            && currenValue >= inspirePrice)
        {
            string priceWaringFormat = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Inspire_Price_Tip");
            string priceWaringDes = string.Format(priceWaringFormat, ClientRTextSupport.GetMoneyRTextEx(consumeType, inspirePrice));
            // The confirm callback is stored on the shared AffrimManager before affirm_panel
            // opens, so confirming runs OnAffrimInspireConsume.
            T3GameClient.Singleton<AffrimManager>.GetInstance().OnAffirmed = OnAffrimInspireConsume;
            T3GameClient.Singleton<AffrimManager>.GetInstance().WarningWords = priceWaringDes;
            GameUIManager.instance.ShowWindow("affirm_panel", true, null, null);
        }
        else
        {
            OnAffrimInspireConsume();
        }
    }

    //激励消费确认
    private void OnAffrimInspireConsume()
    {
        // Re-reads both sheets instead of taking values from the caller, because it may run later
        // from the confirm dialog. BoundYuanBao maps to DungeonInspire1, UnBoundYuanBao to
        // DungeonInspire2, and any other type leaves None.
        InspireListSheet inspireValue = T3GameClient.Singleton<SheetManager>.GetInstance().GetInspireListSheet(xyjClient.Setting.DungeonInspireSheet);
        if (inspireValue == null)
            return;

        //获取表格
        DungeonSheet dungeonSheet = T3GameClient.Singleton<DungeonManager>.GetInstance().GetCurrentDungeonSheet();
        if (dungeonSheet == null || dungeonSheet.sheetID == null)
            return;

        //获取各值
        string dungeonName = dungeonSheet.sheetID.Name;
        TConsumeType consumeType = inspireValue.GetInspireConsumeType(dungeonName, mInspireIndex);

        //请求消费
        TConsumeFunction consumeFuc = TConsumeFunction.None;
        if (consumeType == TConsumeType.BoundYuanBao)
        {
            consumeFuc = TConsumeFunction.DungeonInspire1;
        }
        else if (consumeType == TConsumeType.UnBoundYuanBao)
        {
            consumeFuc = TConsumeFunction.DungeonInspire2;
        }
        int inspirePrice = inspireValue.GetInspirePrice(dungeonName, mInspireIndex);
        // OnInspireRequest is passed as WantConsume's callback, so the inspire is sent only from
        // that callback and not straight after this call.
        T3GameClient.Singleton<VItemManager>.GetInstance().WantConsume(consumeFuc, inspirePrice, OnInspireRequest);
    }

    //鼓舞请求
    private void OnInspireRequest()
    {
        // Sends the inspire for the same mInspireIndex that was used to price and charge it.
        T3GameClient.Singleton<BattlefieldManager>.GetInstance().BattlefieldInspire(mInspireIndex);
    }
    #endregion

    #region 下行消息处理
    //战役完成
    private void OnBattleCalculate(ClientEvent eve)
    {
        // When the battle settlement event arrives, the war summary window is opened.
        GameUIManager.instance.ShowWindow("war_summary_panel", true, null, null);
    }

    //得到任务奖品
    public void OnDeliverMaterial(ClientEvent eve)
    {
        List<string> stringList = new List<string>();
        // Every event parameter is copied as a string, but only the first is used, as an element
        // sheet id.
        int paramSize = eve.GetParametersCout();
        for (int loopi = 0; loopi < paramSize; ++loopi)
        {
            string param = string.Empty;
            eve.GetParameterString(ref param, loopi);
            stringList.Add(param);
        }

        if (stringList.Count <= 0)
        {
            Debug.Log("npc even param error : DeliverMaterial");
            return;
        }

        int elementSheetId = 0;
        // A non-numeric first parameter is logged, and DeliverMaterial is still called with the
        // default 0.
        try
        {
            elementSheetId = Convert.ToInt32(stringList[0]);
        }
        catch (System.Exception e)
        {
            DebugLog.LogException(e.Message.ToString());
        }

        T3GameClient.Singleton<BattlefieldManager>.GetInstance().DeliverMaterial(elementSheetId);
    }
    #endregion

    #region Target状态和更新
    /*
     目标显示和更新功能
     */
    //设置要监听的RenderTarget
    private void SetListenRenderTarget(ClientEvent eve)
    {
        // Event parameter 0 is the slot to watch and parameter 1 the target name. The slot is
        // stored before the name check, so an event with an empty name still redirects HP updates
        // without showing the target block.
        if (mLabelTargetInfo == null)
        {
            return;
        }

        //设置要监听的slot数字
        int value = 0;
        eve.GetParameterInt32(ref value, 0);
        mOldSlot = value;

        mTargetName = string.Empty;
        eve.GetParameterString(ref mTargetName, 1);
        if (String.IsNullOrEmpty(mTargetName))
        {
            return;
        }

        if (mTargetObj != null && !mTargetObj.activeSelf)
        {
            mTargetObj.SetActive(true);
        }

        mLabelTargetInfo.text = mTargetName;

        // The first HP read happens right away, so the label switches from the bare name to the
        // name with a percentage.
        UpdateHpBar((byte)value);
    }

    //隐藏丰谟阵图目标
    private void HideTrageHpProgress(ClientEvent eve)
    {
        // Setting mOldSlot to -1 means no byte slot from UpdateRenderTarget can match, so HP
        // events are ignored until a new target is set.
        if (mTargetObj != null && mTargetObj.activeSelf)
        {
            mTargetObj.SetActive(false);
        }

        mOldSlot = -1;
    }

    //召换敌方目标
    private void OnChangeTarget(ClientEvent eve)
    {
        // Parameter 0 is an Int64 dataset id, narrowed to uint for the lookup; a missing or zero
        // id changes nothing. The entity found becomes the selection of entity 0 cast to
        // UserEntity, set through the found entity's slot.
        int paramSize = eve.GetParametersCout();
        if (paramSize == 0)
        {
            return;
        }

        long slotParam = 0;
        eve.GetParameterInt64(ref slotParam, 0);
        if (slotParam == 0)
        {
            return;
        }

        UserEntity userObj = T3GameClient.Singleton<EntityManager>.GetInstance().GetEntity(0) as UserEntity;
        if (userObj == null)
        {
            return;
        }

        EntityCL entity = T3GameClient.Singleton<EntityManager>.GetInstance().GetEntityByDatasetId((uint)slotParam);
        if(entity == null)
        {
            return;
        }

        userObj.Selection = entity.GetSlot();
    }

    /// <summary>
    /// -1 means no target is watched; otherwise it holds the slot set by SetListenRenderTarget.
    /// </summary>
    private int mOldSlot = -1;                              //当前监听目标的slot
    //刷新呢target target血量。
    private void UpdateRenderTarget(ClientEvent eve)
    {
        // slotParam starts at 255 before the read. The bar is redrawn only when the event's slot
        // equals the watched slot.
        int paramSize = eve.GetParametersCout();
        if (paramSize == 0)
        {
            return;
        }

        byte slotParam = 255;
        eve.GetParameterByte(ref slotParam, 0);

        if (mOldSlot != slotParam)
        {
            return;
        }

        UpdateHpBar(slotParam);
    }

    //更新血量
    private void UpdateHpBar(byte slotId)
    {
        int curBloodValue = 0;
        int maxBloodValue = 0;

        // The slot is looked up as a CharacterEntity and its current and max HP are taken from its
        // bars. A slot with no such entity leaves the bar and label unchanged.
        CharacterEntity characterInfo = T3GameClient.Singleton<EntityManager>.GetInstance().GetEntity(slotId) as CharacterEntity;
        if (characterInfo == null)
        {
            return;
        }
        curBloodValue = characterInfo.GetBars().mCurHP;
        maxBloodValue = characterInfo.GetBars().mMaxHP;

        SetProgress(curBloodValue, maxBloodValue);
    }

    //设置血量
    private void SetProgress(int currentValue, int maxValue)
    {
        // Clamps current to at least 0 and max to at least 1, so the division never divides by
        // zero. The label shows the ratio rounded to two decimals as a percentage, while the bar
        // gets the unrounded ratio. Example: 250 of 1000 gives 0.25, the label Name(25%) and a bar
        // of 0.25.
        if (currentValue < 0)
        {
            currentValue = 0;
        }

        if (maxValue < 1)
        {
            maxValue = 1;
        }

        float value = (float)currentValue / (float)maxValue;

        double percentValue = Math.Round(value, 2);

        if (mLabelTargetInfo != null)
        {
            mLabelTargetInfo.text = string.Format("{0}({1}%)", mTargetName, percentValue * 100);
        }

        if (mTargetHpProgress == null || maxValue <= 0)
        {
            return;
        }

        mTargetHpProgress.sliderValue = value;
    }

    #endregion
}
