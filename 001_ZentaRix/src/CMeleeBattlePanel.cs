/*
 * Runs a battle HUD panel with two layouts, chosen by the current scene play type. The CangQiongPK
 * mode gets a melee kill/death ranking list. Other modes get a two-camp war view with timed camp
 * scores, token markers, a team kill list and an HP bar for the selected target. Awake finds every
 * widget by hierarchy path and subscribes to ClientEventManager and IMBattleManager callbacks, and
 * OnRemove drops the references and unsubscribes. Server sync data sets which camp holds the token
 * and the base scores, and each frame Update adds the elapsed milliseconds to the holding camp's
 * score kept in CangQiongPKManager.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;
using T3GameClient;
using ZentaRix;
using UIEnemyButton = UIBattlefieldEnemy;

public class CMeleeBattlePanel : GameUIPanelBase
{
    /// <summary>
    /// Sizes the enemy button and name arrays; the two ranking lists use a fixed five rows instead.
    /// </summary>
    const int MAXNUM = 10;
    /// <summary>
    /// One ranking row of three labels; in the war list the third label is bound to the score cell,
    /// not to deaths.
    /// </summary>
    class PlayerInter
    {
        public UILabel mNamelab;
        public UILabel mKilllab;
        public UILabel mDethlab;
    }

    GameObject mPVPObj;
    UIProgressBar mMyIntergle;
    UIProgressBar mOpIntergle;
    UIButton mEncouragebtn;
    private UIButton m_BtnTokerPlayer;

    /// <summary>
    /// The player's own row in the melee list; myScroe below is the player's own row in the war
    /// list.
    /// </summary>
    PlayerInter myInfo;
    PlayerInter myScroe;
    GameObject luanwindow;
    GameObject warwindow;
    GameObject warmenu;
    /// <summary>
    /// Holds the button that selects the token holder; it starts hidden and is shown only while a
    /// token player id is known.
    /// </summary>
    GameObject warRight;

    UIEnemyButton[] mEnemyBtns;
    UIButton[] mNameBtn = new UIButton[MAXNUM];
    UILabel[] mNameLab = new UILabel[MAXNUM];
    PlayerInter[] mLuanArray = new PlayerInter[5];
    PlayerInter[] mWarArray = new PlayerInter[5];

    /// <summary>
    /// Copied from the latest sync info; they decide which camp's score grows each frame and which
    /// token marker is visible.
    /// </summary>
    bool mTokenCampA = false;
    bool mTokenCampB = false;

    UILabel mLabMyScore = null;
    UILabel mLabMyIMName = null;
    UILabel mLabOtherScore = null;
    UILabel mLabOtherIMName = null;
    GameObject mMyHuFu = null;
    GameObject mOtherHuFu = null;

    GameObject mTargetObj = null;
    ExUIProgressBar mTargetHpProgress = null;
    ExUIRichLabel mLabelTargetInfo = null;
    /// <summary>
    /// Entity slot of the target whose HP is shown; -1 means none, and no byte slot ever equals it,
    /// so HP updates are ignored.
    /// </summary>
    int mOldSlot = -1;
    /// <summary>
    /// Kept so SetProgress can rebuild the "name(percent%)" text on every HP change.
    /// </summary>
    string mTargetName = string.Empty;

    /// <summary>
    /// Dataset id of the token holder taken from sync info; zero hides the token-taker button.
    /// </summary>
    ulong mTokenPlayer = 0;

    private void Awake()
    {
        // If either main window is missing, Awake stops here, so no widgets are bound and no
        // events are registered.
        luanwindow = ObjectCommon.GetChild(gameObject, "Anchor/luandou");
        if (null == luanwindow)
        {
            return;
        }
        warwindow = ObjectCommon.GetChild(gameObject, "Anchor/war");
        if (null == warwindow)
        {
            return;
        }
        warRight = ObjectCommon.GetChild(gameObject, "Anchor1/war");
        if (null != warRight)
        {
            warRight.SetActive(false);
        }
        mPVPObj = ObjectCommon.GetChild(gameObject, "Anchorhead/ToprightAnchor/luandou");
        if (null != mPVPObj)
        {
            // pb0 is camp A, shown as the player's side, and pb1 is camp B; each bar has a score
            // label, a name label and a token marker.
            mMyIntergle = ObjectCommon.GetChildComponent<UIProgressBar>(mPVPObj, "pb0");
            if (null != mMyIntergle)
            {
                // Bars start full until FlushUI sets them from the real scores.
                mMyIntergle.value = 1.0f;
                mLabMyScore = ObjectCommon.GetChildUILabel(mMyIntergle.gameObject, "l1");
                mLabMyIMName = ObjectCommon.GetChildUILabel(mMyIntergle.gameObject, "l2");
                mMyHuFu = ObjectCommon.GetChild(mMyIntergle.gameObject, "ss1");
            }
            mOpIntergle = ObjectCommon.GetChildComponent<UIProgressBar>(mPVPObj, "pb1");
            if (null != mOpIntergle)
            {
                mOpIntergle.value = 1.0f;
                mLabOtherScore = ObjectCommon.GetChildUILabel(mOpIntergle.gameObject, "l1");
                mLabOtherIMName = ObjectCommon.GetChildUILabel(mOpIntergle.gameObject, "l2");
                mOtherHuFu = ObjectCommon.GetChild(mOpIntergle.gameObject, "ss1");
            }
            mEncouragebtn = ObjectCommon.GetChildUIButton(mPVPObj, "btn");
            if (null != mEncouragebtn)
            {
                EventDelegate.Set(mEncouragebtn.onClick, OnClickEncourage);
            }

            mTargetObj = ObjectCommon.GetChild(mPVPObj, "target");
            if (mTargetObj != null)
            {
                mTargetHpProgress = ObjectCommon.GetChildComponent<ExUIProgressBar>(mTargetObj, "hp");
                mLabelTargetInfo = ObjectCommon.GetChildRichLabel(mTargetObj, "name");
                if (mLabelTargetInfo != null)
                {
                    mLabelTargetInfo.text = string.Empty;
                }
                mTargetObj.SetActive(false);
            }
            // Stays hidden until OnShow picks the war layout.
            mPVPObj.SetActive(false);
        }

        string strlab = string.Empty;
        GameObject mLuanList = ObjectCommon.GetChild(luanwindow, "list");
        if (null != mLuanList)
        {
            // Rows are found as r0 to r4 under the melee list; a missing label stays null and is
            // skipped when written.
            for (int i = 0; i < 5; ++i)
            {
                PlayerInter inter = new PlayerInter();
                strlab = string.Format("r{0}/name", i);
                inter.mNamelab = ObjectCommon.GetChildUILabel(mLuanList, strlab);
                strlab = string.Format("r{0}/kill", i);
                inter.mKilllab = ObjectCommon.GetChildUILabel(mLuanList, strlab);
                strlab = string.Format("r{0}/death", i);
                inter.mDethlab = ObjectCommon.GetChildUILabel(mLuanList, strlab);
                mLuanArray[i] = inter;
            }
            myInfo = new PlayerInter();
            myInfo.mNamelab = ObjectCommon.GetChildUILabel(mLuanList, "player/name");
            myInfo.mKilllab = ObjectCommon.GetChildUILabel(mLuanList, "player/kill");
            myInfo.mDethlab = ObjectCommon.GetChildUILabel(mLuanList, "player/death");
        }

        for (int i = 0; i < 5; ++i)
        {
            PlayerInter inter = new PlayerInter();
            strlab = string.Format("list/r{0}/name", i);
            inter.mNamelab = ObjectCommon.GetChildUILabel(warwindow, strlab);
            strlab = string.Format("list/r{0}/kill", i);
            inter.mKilllab = ObjectCommon.GetChildUILabel(warwindow, strlab);
            strlab = string.Format("list/r{0}/score", i);
            // The war row's third label points at the score cell, so mDethlab holds a score label
            // here.
            inter.mDethlab = ObjectCommon.GetChildUILabel(warwindow, strlab);
            mWarArray[i] = inter;
        }
        myScroe = new PlayerInter();
        myScroe.mNamelab = ObjectCommon.GetChildUILabel(warwindow, "list/player/name");
        myScroe.mKilllab = ObjectCommon.GetChildUILabel(warwindow, "list/player/kill");
        myScroe.mDethlab = ObjectCommon.GetChildUILabel(warwindow, "list/player/score");
        mEnemyBtns = new UIEnemyButton[MAXNUM];
        for (int i = 0; i < MAXNUM; i++)
        {
            // Every slot gets an object even when its child is missing, so the array holds no
            // nulls; Init runs only for children that exist.
            mEnemyBtns[i] = new UIEnemyButton();
            GameObject childGoup = ObjectCommon.GetChild(warwindow, string.Format("menu/btn{0}", i));
            if (null == childGoup)
            {
                continue;
            }
            mEnemyBtns[i].Init(childGoup);
        }

        UIButton close = ObjectCommon.GetChildUIButton(warwindow, "btn");
        if (null != close)
        {
            // The war window's button opens the common selection panel in guild battle mode.
            EventDelegate.Set(close.onClick, onBtnShowEnemy);
        }
        warmenu = ObjectCommon.GetChild(warwindow,"menu");
        if(null != warRight)
        {
            m_BtnTokerPlayer = ObjectCommon.GetChildUIButton(warRight, "btn");
            if(null != m_BtnTokerPlayer)
            {
                EventDelegate.Set(m_BtnTokerPlayer.onClick, OnBtnSelectTokenTaker);
            }
        }

        // The melee rank refresh is registered here, outside RegisterEvent, and OnRemove removes
        // it separately.
        T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GECQKillRank, FlushMeleeData);
        RegisterEvent();
    }

    public override void OnShow(System.Object showParam = null)
    {
        // Melee rows are reset to blank names and zero counts every time the panel shows, whatever
        // the mode.
        ClearInfo();

        if (CMapManager.Singleton.CurScenePlayType == PBEScenePlayType.eSPT_CangQiongPK)
        {
            if (null != luanwindow)
            {
                luanwindow.SetActive(true);
            }
            if (null != warwindow)
            {
                warwindow.SetActive(false);
            }
            if (null != mPVPObj)
            {
                mPVPObj.SetActive(false);
            }
        }
        else
        {
            if (null != luanwindow)
            {
                luanwindow.SetActive(false);
            }
            if (null != warwindow)
            {
                warwindow.SetActive(true);
            }
            if (null != mPVPObj)
            {
                mPVPObj.SetActive(true);
            }

            // The enemy menu is hidden on every show.
            if (null != warmenu)
            {
                warmenu.SetActive(false);
            }

            // FlushUI first draws from the scores already held by CangQiongPKManager;
            // FlushSyncInfo then overwrites them from the latest sync and redraws; FlushBaseInfo
            // sets the camp names.
            FlushUI();
            FlushSyncInfo();
            FlushBaseInfo();
        }
    }


    public override void OnClose()
    {

    }

    public override void OnRemove()
    {
        luanwindow = null;
        warwindow = null;
        warmenu = null;
        mPVPObj = null;
        mMyIntergle = null;
        mOpIntergle = null;
        mEncouragebtn = null;
        myInfo = null;
        myScroe = null;
        mLabMyScore = null;
        mLabMyIMName = null;
        mLabOtherScore = null;
        mLabOtherIMName = null;
        mMyHuFu = null;
        mOtherHuFu = null;

        mTargetObj = null;
        mTargetHpProgress = null;
        mLabelTargetInfo = null;

        System.Array.Clear(mNameBtn, 0, MAXNUM);
        System.Array.Clear(mNameLab, 0, MAXNUM);
        System.Array.Clear(mLuanArray, 0, 5);
        System.Array.Clear(mWarArray, 0, 5);

        UnRegisterEvent();
        T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GECQKillRank, FlushMeleeData);
        mTokenPlayer = 0;
    }

    void Update()
    {
        // Melee mode has no timed camp scores, so the per-frame accumulation runs only in the war
        // layout.
        if (CMapManager.Singleton.CurScenePlayType == PBEScenePlayType.eSPT_CangQiongPK)
        {
            return;
        }
        UpdateScore();
    }

    private void FlushMeleeData(ClientEvent eve)
    {
        // An empty or null list leaves the rows unchanged, so after OnShow they keep the cleared
        // values.
        List<KillRankInfo> killRanks = CangQiongPKManager.Singleton.GetKillRanks();
        if (null == killRanks || killRanks.Count == 0)
        {
            return;
        }

        // Rows past the end of the list, or with a null entry, are reset to a blank name and zero
        // counts.
        for (int i = 0; i < 5; i++)
        {
            if (mLuanArray[i] != null && i < killRanks.Count && killRanks[i] != null)
            {
                if (null != mLuanArray[i].mNamelab)
                {
                    mLuanArray[i].mNamelab.text = ((KillRankInfo)killRanks[i]).mName;
                }
                if (null != mLuanArray[i].mKilllab)
                {
                    mLuanArray[i].mKilllab.text = ((KillRankInfo)killRanks[i]).mKillNumber.ToString();
                }
                if (null != mLuanArray[i].mDethlab)
                {
                    mLuanArray[i].mDethlab.text = ((KillRankInfo)killRanks[i]).mDeathNumber.ToString();
                }
            }
            else if (mLuanArray[i] != null)
            {
                if (null != mLuanArray[i].mNamelab)
                {
                    mLuanArray[i].mNamelab.text = string.Empty;
                }
                if (null != mLuanArray[i].mKilllab)
                {
                    mLuanArray[i].mKilllab.text = "0";
                }
                if (null != mLuanArray[i].mDethlab)
                {
                    mLuanArray[i].mDethlab.text = "0";
                }
            }
        }

        // The own row is matched by comparing each entry's name with the user's short name; with
        // no match it keeps its prior values, and with several matches the last one wins.
        UserEntity user = EntityManager.Instance.GetUserEntity();
        if (null == user)
        {
            return;
        }
        for (int i = 0; i < killRanks.Count; i++)
        {
            if (null == killRanks[i])
            {
                continue;
            }
            if (killRanks[i].mName.Equals(user.GetShortName()))
            {
                if (null != myInfo.mNamelab)
                {
                    myInfo.mNamelab.text = ((KillRankInfo)killRanks[i]).mName;
                }
                if (null != myInfo.mKilllab)
                {
                    myInfo.mKilllab.text = ((KillRankInfo)killRanks[i]).mKillNumber.ToString();
                }
                if (null != myInfo.mDethlab)
                {
                    myInfo.mDethlab.text = ((KillRankInfo)killRanks[i]).mDeathNumber.ToString();
                }
            }
        }
    }

    void ClearInfo()
    {
        for (int i = 0; i < 5; i++)
        {
            if (mLuanArray[i] != null)
            {
                if (null != mLuanArray[i].mNamelab)
                {
                    mLuanArray[i].mNamelab.text = string.Empty;
                }
                if (null != mLuanArray[i].mKilllab)
                {
                    mLuanArray[i].mKilllab.text = "0";
                }
                if (null != mLuanArray[i].mDethlab)
                {
                    mLuanArray[i].mDethlab.text = "0";
                }
            }
        }
        if (null != myInfo.mNamelab)
        {
            myInfo.mNamelab.text = string.Empty;
        }
        if (null != myInfo.mKilllab)
        {
            myInfo.mKilllab.text = "0";
        }
        if (null != myInfo.mDethlab)
        {
            myInfo.mDethlab.text = "0";
        }
    }
    private void FlushUI()
    {
        if (null != mLabMyScore && null != mLabOtherScore)
        {
            // Scores are kept in milliseconds; integer division gives whole seconds for the
            // formatter, for example 95500 becomes 95.
            mLabMyScore.text = CountDownManager.Singleton.GetSecondMinuteStr(CangQiongPKManager.Singleton.mCampAScore / 1000);
            mLabOtherScore.text = CountDownManager.Singleton.GetSecondMinuteStr(CangQiongPKManager.Singleton.mCampBScore / 1000);
        }
        if (null != mMyIntergle && null != mOpIntergle)
        {
            // Fill is held seconds divided by IMBattleTime; for example 90000 ms with a battle
            // time of 300 gives 0.3.
            mMyIntergle.value = (float)CangQiongPKManager.Singleton.mCampAScore / 1000.0f / xyjClient.Setting.IMBattleTime;
            mOpIntergle.value = (float)CangQiongPKManager.Singleton.mCampBScore / 1000.0f / xyjClient.Setting.IMBattleTime;
        }

        FlushHuFu();
        // Both token visuals come from state set in FlushSyncInfo: the camp markers from the
        // flags, the token-taker button from mTokenPlayer.
        FlushHuFuSelectTargetBtnShowFlag();
    }

    private bool FlushHuFu()
    {
        if (null == mMyHuFu || null == mOtherHuFu)
        {
            return false;
        }
        // If either marker object is missing, neither is updated and the method reports false.
        mMyHuFu.SetActive(mTokenCampA);
        mOtherHuFu.SetActive(mTokenCampB);
        return true;
    }

    private void FlushHuFuSelectTargetBtnShowFlag()
    {
        if (null == warRight)
        {
            return;
        }
        bool bShow = mTokenPlayer != 0;
        // SetActive is called only when the state actually changes, since this runs every frame
        // through UpdateScore.
        if (warRight.activeSelf != bShow)
        {
            warRight.SetActive(bShow);
        }
    }


    private void UpdateScore()
    {
        float curtime = Time.time;
        // Elapsed time since the last stamp, in milliseconds; for example Time.time 12.5 against a
        // stamp of 12.48 adds 20. Both camps gain if both flags are set.
        int add = (int)((curtime - CangQiongPKManager.Singleton.mLastRealTime) * 1000.0f);
        if (mTokenCampA)
        {
            CangQiongPKManager.Singleton.mCampAScore += add;
        }
        if (mTokenCampB)
        {
            CangQiongPKManager.Singleton.mCampBScore += add;
        }
        FlushUI();
        // The stamp is moved to now after adding, so the next call counts only the time since this
        // one.
        CangQiongPKManager.Singleton.mLastRealTime = curtime;
    }

    /// <summary>
    /// Each registration here is paired with a removal in UnRegisterEvent; the three battle
    /// callbacks ignore their battleId argument.
    /// </summary>
    private void RegisterEvent()
    {
        IMBattleManager.Singleton.RegisterBattlePVPInfoChange(OnBattlePVPInfoChanged);
        IMBattleManager.Singleton.RegisterSyncBattleInfoChange(OnBattleSyncInfoChanged);
        IMBattleManager.Singleton.RegisterKillRankChanged(OnKillRankChanged);

        ClientEventManager.Singleton.AddProcessFunction(GameEventID.GEUIChangeRenderTarget, SetListenRenderTarget);
        ClientEventManager.Singleton.AddProcessFunction(GameEventID.GEUpdateTargetHP, UpdateRenderTarget);
        ClientEventManager.Singleton.AddProcessFunction(GameEventID.GEHideTrageHpProgress, HideTrageHpProgress);
        ClientEventManager.Singleton.AddProcessFunction(GameEventID.GEChangeGuildBattleEnemy, OnChangeTarget);
    }

    private void UnRegisterEvent()
    {
        IMBattleManager.Singleton.UnRegisterBattlePVPInfoChange(OnBattlePVPInfoChanged);
        IMBattleManager.Singleton.UnRegisterSyncBattleInfoChange(OnBattleSyncInfoChanged);
        IMBattleManager.Singleton.UnRegisterKillRankChanged(OnKillRankChanged);

        ClientEventManager.Singleton.RemoveProcessFunction(GameEventID.GEUIChangeRenderTarget, SetListenRenderTarget);
        ClientEventManager.Singleton.RemoveProcessFunction(GameEventID.GEUpdateTargetHP, UpdateRenderTarget);
        ClientEventManager.Singleton.RemoveProcessFunction(GameEventID.GEHideTrageHpProgress, HideTrageHpProgress);
        ClientEventManager.Singleton.RemoveProcessFunction(GameEventID.GEChangeGuildBattleEnemy, OnChangeTarget);
    }

    private void OnClickEncourage()
    {
    }

    private void OnKillRankChanged(ulong battleId)
    {
        // The newest kill info, possibly null, which FlushKillRank treats as a request to blank
        // the war list.
        SIMKillInfo killInfo = IMBattleManager.Singleton.GetLastestKillRank();
        FlushKillRank(killInfo);
    }

    private void OnBattlePVPInfoChanged(ulong battleId)
    {
        FlushBaseInfo();
    }

    private void OnBattleSyncInfoChanged(ulong battleId)
    {
        FlushSyncInfo();
    }

    private void OnBtnSelectTokenTaker()
    {
        IMSyncBattlePVPInfo syncInfo = IMBattleManager.Singleton.GetLastSyncInfo();
        if (null == syncInfo)
        {
            return;
        }
        UserEntity user = EntityManager.Instance.GetEntity(0) as UserEntity;
        if (null == user)
        {
            return;
        }

        // The token holder is looked up by dataset id; if that entity is not loaded on the client,
        // nothing is selected.
        EntityCL targetCL = EntityManager.Instance.GetEntityByDatasetId((uint)syncInfo.tokenPlayer);
        if (null == targetCL)
        {
            return;
        }
        user.Selection = byte.MaxValue;
        user.Selection = targetCL.GetSlot();
    }

    private void FlushKillRank(SIMKillInfo killInfo)
    {
        // With no kill info, the own row's name and kill labels and every label of every war row
        // are cleared.
        if (null == killInfo)
        {
            if (null != myScroe && null != myScroe.mNamelab)
            {
                myScroe.mNamelab.text = string.Empty;
            }
            if (null != myScroe && null != myScroe.mKilllab)
            {
                myScroe.mKilllab.text = string.Empty;
            }
            if (null == mWarArray) return;
            for (int i = 0; i < mWarArray.Length; ++i)
            {
                if (null == mWarArray[i]) continue;
                if (null != mWarArray[i].mNamelab)
                {
                    mWarArray[i].mNamelab.text = string.Empty;
                }
                if (null != mWarArray[i].mKilllab)
                {
                    mWarArray[i].mKilllab.text = string.Empty;
                }
                if (null != mWarArray[i].mDethlab)
                {
                    mWarArray[i].mDethlab.text = string.Empty;
                }
            }
        }
        else
        {
            if (null != myScroe && null != myScroe.mNamelab)
            {
                UserEntity user = EntityManager.Instance.GetEntity(0) as UserEntity;
                // A rank of zero, or no user entity, is treated as unranked and blanks the own
                // row.
                if (null == user || killInfo.myRank == 0)
                {
                    myScroe.mNamelab.text = string.Empty;
                    myScroe.mKilllab.text = string.Empty;
                }
                else
                {
                    myScroe.mNamelab.text = user.GetShortName();
                    myScroe.mKilllab.text = killInfo.myKill.ToString();
                }
            }
            if (null == mWarArray) return;
            int maxNumber = mWarArray.Length;
            for (int i = 0; i < maxNumber; ++i)
            {
                // Rows with no matching member entry, or a null member, get blank name and kill
                // text; the score label is left as it is in both branches.
                if (killInfo.memberKillInof.Count <= i || killInfo.memberKillInof[i] == null ||
                    killInfo.memberKillInof[i].member == null)
                {
                    if (mWarArray.Length > i && mWarArray[i] != null)
                    {
                        if (null != mWarArray[i].mNamelab)
                        {
                            mWarArray[i].mNamelab.text = string.Empty;
                        }
                        if (null != mWarArray[i].mKilllab)
                        {
                            mWarArray[i].mKilllab.text = string.Empty;
                        }
                    }
                    if (mWarArray.Length > (i + 1) && mWarArray[i + 1 ] != null)
                    {
                        if (null != mWarArray[i + 1].mNamelab)
                        {
                            mWarArray[i + 1].mNamelab.text = string.Empty;
                        }
                        if (null != mWarArray[i + 1].mKilllab)
                        {
                            mWarArray[i + 1].mKilllab.text = string.Empty;
                        }
                    }
                }
                else
                {
                    if (mWarArray.Length > i && mWarArray[i] != null)
                    {
                        if (null != mWarArray[i].mNamelab)
                        {
                            mWarArray[i].mNamelab.text = killInfo.memberKillInof[i].member.playerName;
                        }
                        if (null != mWarArray[i].mKilllab)
                        {
                            mWarArray[i].mKilllab.text = killInfo.memberKillInof[i].killCount.ToString();
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Both camp name labels are required; otherwise nothing is written and false is returned.
    /// </summary>
    private bool FlushBaseInfo()
    {
        if (null == mLabMyIMName || null == mLabOtherIMName)
        {
            return false;
        }
        IMBattlePVPInfo battleInfo = IMBattleManager.Singleton.GetLastestPVPBattelInfo();
        if (null == battleInfo)
        {
            return false;
        }
        mLabMyIMName.text = battleInfo.campAName;
        mLabOtherIMName.text = battleInfo.campBName;
        return true;
    }

    /// <summary>
    /// Copies the token flags, holder id and both camp scores from the latest sync, then
    /// UpdateScore adds the time since the last stamp on top of the server scores and redraws.
    /// </summary>
    bool FlushSyncInfo()
    {
        IMSyncBattlePVPInfo syncInfo = IMBattleManager.Singleton.GetLastSyncInfo();
        if (null == syncInfo)
        {
            return false;
        }
        mTokenCampA = syncInfo.tokenCampA;
        CangQiongPKManager.Singleton.mCampAScore = syncInfo.campAScore;
        mTokenCampB = syncInfo.tokenCampB;
        CangQiongPKManager.Singleton.mCampBScore = syncInfo.campBScore;;

        mTokenPlayer = syncInfo.tokenPlayer;

        UpdateScore();

        return true;
    }

    void SetListenRenderTarget(ClientEvent eve)
    {
        if (null == mLabelTargetInfo)
            return;

        // Event parameters: index 0 is the target slot, 1 the target name, 2 the target's guild
        // id.
        int slot = 0;
        eve.GetParameterInt32(ref slot, 0);
        // The slot is stored before the name check, so an event with an empty name still redirects
        // HP updates while the display stays unchanged.
        mOldSlot = slot;
        mTargetName = string.Empty;
        long guild = 0;
        eve.GetParameterString(ref mTargetName, 1);
        eve.GetParameterInt64(ref guild, 2);
        if (string.IsNullOrEmpty(mTargetName))
        {
            return;
        }

        if (mTargetObj != null && mTargetObj.activeSelf == false)
        {
            mTargetObj.SetActive(true);
        }
        mLabelTargetInfo.text = mTargetName;
        // Targets in the player's own guild are shown in white and all others in red.
        if (guild == (long)GuildManager.Instance.m_MyGuildID)
        {
            mLabelTargetInfo.color = Color.white;
        }
        else
        {
            mLabelTargetInfo.color = Color.red;
        }
        UpdateHpBar((byte)slot);
    }

    void UpdateRenderTarget(ClientEvent eve)
    {
        // Events with no parameters are ignored; otherwise parameter 0 is read as a byte slot.
        if (eve.GetParametersCout() == 0)
            return;
        byte slot = byte.MaxValue;
        eve.GetParameterByte(ref slot, 0);

        // HP updates for any entity other than the tracked target are dropped.
        if (mOldSlot != slot)
        {
            return;
        }
        UpdateHpBar(slot);
    }

    void HideTrageHpProgress(ClientEvent eve)
    {
        if (mTargetObj != null && mTargetObj.activeSelf == true)
        {
            mTargetObj.SetActive(false);
        }
        // Resetting the slot to -1 makes later HP updates miss until a new target is set.
        mOldSlot = -1;
    }


    void OnChangeTarget(ClientEvent eve)
    {
        if (eve.GetParametersCout() == 0)
        {
            return;
        }
        long selection = 0;
        eve.GetParameterInt64(ref selection, 0);
        // A zero id means there is no target to select, so the current selection is kept.
        if (selection == 0)
        {
            return;
        }

        UserEntity user = EntityManager.Instance.GetEntity(0) as UserEntity;
        if (null == user)
        {
            return;
        }

        EntityCL targetCL = EntityManager.Instance.GetEntityByDatasetId((uint)selection);
        if (null == targetCL)
        {
            return;
        }

        // Unlike the token-taker button, the slot is assigned directly without first setting
        // byte.MaxValue.
        user.Selection = targetCL.GetSlot();
    }

    void UpdateHpBar(byte slotId)
    {
        int cur = 0;
        int max = 0;
        // The slot is looked up as an entity id; if it is not a CharacterEntity, the bar and label
        // are left unchanged.
        CharacterEntity target = EntityManager.Instance.GetEntity(slotId) as CharacterEntity;
        if (null == target)
            return;

        cur = target.GetBars().mCurHP;
        max = target.GetBars().mMaxHP;

        SetProgress(cur, max);
    }

    private void onBtnShowEnemy()
    {
        CommonSelectManager.Singleton.InitSelectInfo(CommonSelectType.CST_GuildBattle, null);
        // The panel is opened by name, after the selection manager has been set up for the guild
        // battle type.
        GameUIManager.instance.ShowWindow("skill_select_panel", true);
    }

    private void CloseSelectEnemy()
    {
        if (null == warmenu)
        {
            return;
        }

        warmenu.SetActive(false);
    }

    private void SetProgress(int currentValue, int maxValue)
    {
        // Clamps the inputs: a negative current becomes 0 and a max below 1 becomes 1, so the
        // division never divides by zero.
        if (currentValue < 0)
        {
            currentValue = 0;
        }

        if (maxValue < 1)
        {
            maxValue = 1;
        }

        float process = (float)currentValue / (float)maxValue;
        // Rounded to two decimals for the label only; for example 450 of 1000 gives 0.45 and the
        // text "Name(45%)", while the bar gets the unrounded ratio.
        double mValue = System.Math.Round(process, 2);
        
        if(null != mLabelTargetInfo)
        {
            mLabelTargetInfo.text = string.Format("{0}({1}%)", mTargetName, mValue * 100);
        }

        if (null == mTargetHpProgress || maxValue <= 0)
        {
            return;
        }
        mTargetHpProgress.sliderValue = process; 
    }
}
