/*
 * Keeps a two-sided PvP header up to date with names, levels, HP bars and MP bars for the local
 * player and the opponent. Awake finds the widgets and subscribes to client events, and OnRemove
 * drops the widget references and unsubscribes. PvPManager.mIsLeftSide decides placement: when it
 * is true the local user fills the "self" widgets and the opponent the "enemy" widgets, and when
 * it is false the two groups swap. The opponent's entity slot arrives with the PvP-entity-created
 * event, which also turns on polling of the opponent. Update then refreshes the bars about every
 * half second, reading the user from ScoresManager and the opponent from its entity's bars.
 */
using System;
using Common;
using T3GameClient;
using UnityEngine;
using LorvoNor;

/// <summary>
/// PK 双方头像血条面板.
/// </summary>
internal class UIEnemyHead : GameUIPanelBase
{
    /// <summary>
    /// Root "Anchor/Window" child. When it is missing, Awake stops before any widget lookup or
    /// event subscription, so the other widget fields stay null, which is why each use is
    /// null-checked.
    /// </summary>
    private GameObject mWindow = null;
    private ExUIRichLabel mEnemyNameLabel = null;
    private UILabel mEmemyLevelLabel = null;
    private ExUIRichLabel mSelfNameLabel = null;
    private UILabel mSelfLevelLabel = null;
    private ExUIProgressBar mSelfHpProgressBar = null;
    private ExUIProgressBar mSelfMpProgressBar = null;
    private ExUIProgressBar mEnemyHpProgressBar = null;
    private ExUIProgressBar mEnemyMpProgerssBar = null;
    private ExUIButton mLeaveButton = null;
    /// <summary>
    /// Opponent's entity slot, written by OnPVPEntityCreated. UpdateHpBar and UpdateMpBar ignore
    /// the starting value 255 and treat slot 0 as the local user.
    /// </summary>
    private byte mEnemySlot = 255;
    /// <summary>
    /// Seconds that Update has summed since the last bar refresh.
    /// </summary>
    private float intervalTime = 0f;

    /// <summary>
    /// Set once the opponent's slot is known. Until then, Update refreshes only the local user's
    /// bars.
    /// </summary>
    private bool isCreatePVPEnetityOk = false;

    public UIEnemyHead()
	{
	}

    private void Awake()
    {
        mWindow = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (mWindow == null) return;

        mEnemyNameLabel = ObjectCommon.GetChildRichLabel(mWindow, "enemy/l1");
        mEmemyLevelLabel = ObjectCommon.GetChildUILabel(mWindow, "enemy/l2");
        mSelfNameLabel = ObjectCommon.GetChildRichLabel(mWindow, "self/l1");
        mSelfLevelLabel = ObjectCommon.GetChildUILabel(mWindow, "self/l2");
        mEnemyHpProgressBar = ObjectCommon.GetChildComponent<ExUIProgressBar>(mWindow, "enemy/pb1");
        mEnemyMpProgerssBar = ObjectCommon.GetChildComponent<ExUIProgressBar>(mWindow, "enemy/pb2");
        mSelfHpProgressBar = ObjectCommon.GetChildComponent<ExUIProgressBar>(mWindow, "self/pb1");
        mSelfMpProgressBar = ObjectCommon.GetChildComponent<ExUIProgressBar>(mWindow, "self/pb2");
        mLeaveButton = ObjectCommon.GetChildExUIButton(mWindow, "it8/b1");

        if(mLeaveButton != null)
            mLeaveButton.OnButtonClick = OnLeaveButtonClicked;

        // Each portrait box opens the friend menu on click, but its handler acts only when that
        // box shows the opponent.
        UIEventListener tmpListen = null;
        GameObject go = null;
        go = ObjectCommon.GetChild(mWindow, "self/box1", false);
        if (go != null)
        {
            tmpListen = UIEventListener.Get(go);
            if (tmpListen != null)
                tmpListen.onClick = showCharMenu;
        }
        go = ObjectCommon.GetChild(mWindow, "enemy/box1", false);
        if (go != null)
        {
            tmpListen = UIEventListener.Get(go);
            if (tmpListen != null)
                tmpListen.onClick = showCharMenu1;
        }

        // Each handler registered here is removed again in OnRemove, so the two lists must stay in
        // step when events are added.
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEPVPEnmyHpChanged, setHpProgress);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUpdateTargetHP, OnHpChanged);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEPVPEntityCreated, OnPVPEntityCreated);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEPVPEnemyInfoReady, OnEnemyInfoReady);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEPVPEntityEnemyNameReady, OnPVPEnemyNameReady);
    }

    private void showCharMenu(GameObject go)
    {
        // The "self" box shows the left combatant. When the user is not on the left, that box
        // holds the opponent, so only then does the menu open with the opponent's dataset id.
        PlayerEntity entity = EntityManager.GetInstance().GetEntity(mEnemySlot) as PlayerEntity;
        //PvPManager.GetInstance().mIsLeftSide 这个值决定自己是不是左边的，如果是左边的就要点右边的那个人
        if (!PvPManager.GetInstance().mIsLeftSide && entity != null)
        {
            LorvoNor.MsgFriend.ShowMenu(entity.GetDatasetId());
        }
    }

    private void showCharMenu1(GameObject go)
    {
        // Mirror of showCharMenu for the "enemy" box, which holds the opponent only when the user
        // is on the left.
        PlayerEntity entity = EntityManager.GetInstance().GetEntity(mEnemySlot) as PlayerEntity;
        //PvPManager.GetInstance().mIsLeftSide 这个值决定自己是不是左边的，如果是左边的就要点右边的那个人
        if (PvPManager.GetInstance().mIsLeftSide && entity != null)
        {
            LorvoNor.MsgFriend.ShowMenu(entity.GetDatasetId());
        }
    }

    private void OnLeaveButtonClicked()
    {
        // Shows a confirmation window with the localized "DungeonLeave" text and passes LeaveDun
        // as its callback instead of leaving right away.
        AffrimManager.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("DungeonLeave"), LeaveDun, null, TConsumeFunction.None);
    }
    private void LeaveDun()
    {
        T3GameClient.Singleton<DungeonManager>.GetInstance().LeaveDungeon();
    }

    private void OnEnemyInfoReady(ClientEvent eve)
    {
        // Fills the opponent's name and level again once PvPManager reports the opponent's info.
        FlushEnemyName();
    }

    private void OnPVPEnemyNameReady(ClientEvent eve)
    {
        // Uses the entity's display name instead of PvPManager.mEnemyName and writes it into
        // whichever label group holds the opponent for the current side.
        PlayerEntity entity = EntityManager.GetInstance().GetEntity(mEnemySlot) as PlayerEntity;
        if (entity == null) return;

        if (PvPManager.GetInstance().mIsLeftSide)
        {
            if (mEnemyNameLabel != null)
                mEnemyNameLabel.text = entity.GetBars().mShowName;
        }
        else
        {
            if (mSelfNameLabel != null)
                mSelfNameLabel.text = entity.GetBars().mShowName;
        }
    }

    private void OnPVPEntityCreated(ClientEvent eve)
    {
        if (eve == null) return;
        // Parameter 0 is the opponent's entity slot, kept for later polling and for the portrait
        // menus.
        eve.GetParameterByte(ref mEnemySlot, 0);

        if (PvPManager.GetInstance().mIsLeftSide)
        {
            if (mEmemyLevelLabel != null)
                mEmemyLevelLabel.text = PvPManager.GetInstance().mEnemyLevel.ToString();
            if (mEnemyNameLabel != null)
                mEnemyNameLabel.text = PvPManager.GetInstance().mEnemyName;
        }
        else
        {
            if (mSelfLevelLabel != null)
                mSelfLevelLabel.text = PvPManager.GetInstance().mEnemyLevel.ToString();
            if (mSelfNameLabel != null)
                mSelfNameLabel.text = PvPManager.GetInstance().mEnemyName;
        }
        // From here on, Update also refreshes the opponent's bars.
        isCreatePVPEnetityOk = true;
    }

    private void OnHpChanged(ClientEvent eve)
    {
        byte slotID = 255;
        // Parameter 0 names the slot whose HP changed. UpdateHpBar maps it to a bar, and this
        // event touches only HP, not MP.
        eve.GetParameterByte(ref slotID, 0);
        UpdateHpBar(slotID);
    }
    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
        // Drops the widget references and unsubscribes every handler added in Awake.
        mWindow = null;
        mEnemyHpProgressBar = null;
        mEnemyMpProgerssBar = null;
        mEmemyLevelLabel = null;
        mEnemyNameLabel = null;
        mSelfNameLabel = null;
        mSelfLevelLabel = null;
        mSelfHpProgressBar = null;
        mSelfMpProgressBar = null;

        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEPVPEnmyHpChanged, setHpProgress);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEUpdateTargetHP, OnHpChanged);

        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEPVPEntityCreated, OnPVPEntityCreated);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEPVPEntityEnemyNameReady, OnPVPEnemyNameReady);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEPVPEnemyInfoReady, OnEnemyInfoReady);
    }

    public override void OnShow(System.Object showParam = null)
    {
        // Fills the local user's name and level, then the opponent's, before the bars are reset.
        SetUI();
        // All four bars start full until the next refresh in Update.
        if (mEnemyHpProgressBar != null)
            mEnemyHpProgressBar.sliderValue = 1f;
        if (mEnemyMpProgerssBar != null)
            mEnemyMpProgerssBar.sliderValue = 1f;
        if (mSelfHpProgressBar != null)
            mSelfHpProgressBar.sliderValue = 1f;
        if (mSelfMpProgressBar != null)
            mSelfMpProgressBar.sliderValue = 1f;
    }

    private void SetUI()
    {
        // The local user goes into the "self" group when on the left side, otherwise into the
        // "enemy" group.
        if (PvPManager.GetInstance().mIsLeftSide)
        {
            if(mSelfNameLabel != null)
                mSelfNameLabel.text = UserEntity.UserName;
            if (mSelfLevelLabel != null)
            {
                UserEntity userEntity = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
                if (userEntity != null)
                {
                    mSelfLevelLabel.text = userEntity.GetLevelValue().ToString();
                }
            }
        }
        else
        {
            if(mEnemyNameLabel != null)
                mEnemyNameLabel.text = UserEntity.UserName;
            if (mEmemyLevelLabel != null)
            {
                UserEntity userEntity = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
                if (userEntity != null)
                {
                    mEmemyLevelLabel.text = userEntity.GetLevelValue().ToString();
                }
            }
        }
        // FlushEnemyName fills the group SetUI left alone, so after this call both sides are set.
        FlushEnemyName();
    }

    private void FlushEnemyName()
    {
        // Placement here is the inverse of SetUI: the opponent's name and level from PvPManager go
        // to the group the local user does not occupy.
        if (PvPManager.GetInstance().mIsLeftSide)
        {
            if (mEnemyNameLabel != null)
                mEnemyNameLabel.text = PvPManager.GetInstance().mEnemyName;
            if (mEmemyLevelLabel != null)
                mEmemyLevelLabel.text = PvPManager.GetInstance().mEnemyLevel.ToString();
        }
        else
        {
            if (mSelfNameLabel != null)
                mSelfNameLabel.text = PvPManager.GetInstance().mEnemyName;
            if (mSelfLevelLabel != null)
                mSelfLevelLabel.text = PvPManager.GetInstance().mEnemyLevel.ToString();
        }
    }

    private void UpdateHpBar(byte slotId)
    {
        int cur = 0;
        int max = 0;
       
        // Slot 0 is the local user, read from ScoresManager. Slot 255 means no slot and changes
        // nothing. Any other slot is looked up as a PlayerEntity, and that entity's own bar values
        // are used.
        switch (slotId)
        {
            case 0:
             // The user entity is only checked for presence; the HP values come from
             // ScoresManager.
             UserEntity selfEtity= T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
             if (selfEtity == null)
             {
                 return;
             }
             ScoresManager scoresManager = T3GameClient.Singleton<ScoresManager>.GetInstance();
             if (scoresManager == null)
             {
                 return;
             }
             ScoresInfo retScore = scoresManager.GetScoresInfo(Common.ScoresType.HP);
             cur = retScore.Current;
             max = retScore.Max;
             // A zero max leaves the bar untouched, which avoids dividing by zero. For example,
             // 30 of 120 HP shows 0.25.
             if (max == 0)
                return;
                // A user on the left fills the "self" bar, otherwise the "enemy" bar.
                if (PvPManager.GetInstance().mIsLeftSide)
                {
                    if (mSelfHpProgressBar != null)
                        mSelfHpProgressBar.sliderValue = (float)cur / (float)max;
                }
                else
                {
                    if (mEnemyHpProgressBar != null)
                        mEnemyHpProgressBar.sliderValue = (float)cur / (float)max;
                }
                break;
            case 255:
                break;
            default:
                // An empty slot or a non-player entity leaves the bars as they are.
                PlayerEntity entityAttacher = EntityManager.GetInstance().GetEntity(slotId) as PlayerEntity;
                if (entityAttacher == null)
                    return;
                cur = entityAttacher.GetBars().mCurHP;
                max = entityAttacher.GetBars().mMaxHP;
                if (max == 0)
                    return;
                // Placement is the inverse of case 0, so the opponent fills "self" only when the
                // user is on the right. For example, 90 of 120 HP sets the bar to 0.75.
                if (!PvPManager.GetInstance().mIsLeftSide)
                {
                    if (mSelfHpProgressBar != null)
                        mSelfHpProgressBar.sliderValue = (float)cur / (float)max;
                }
                else
                {
                    if (mEnemyHpProgressBar != null)
                        mEnemyHpProgressBar.sliderValue = (float)cur / (float)max;
                }
                break;
        }
    }

    /// <summary>
    /// Same slot rules as UpdateHpBar, applied to MP and the MP bars.
    /// </summary>
    private void UpdateMpBar(byte slotId)
	{
        int cur = 0;
        int max = 0;

        switch (slotId)
        {
            case 0:
                UserEntity selfEtity = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
                if (selfEtity == null)
                {
                    return;
                }
                ScoresManager scoresManager = T3GameClient.Singleton<ScoresManager>.GetInstance();
                if (scoresManager == null)
                {
                    return;
                }
                ScoresInfo retScore = scoresManager.GetScoresInfo(Common.ScoresType.MP);
                cur = retScore.Current;
                max = retScore.Max;
                // Unlike HP, a current MP of 0 also returns early, so a bar showing 0.4 keeps
                // showing 0.4 when MP falls to zero.
                if (cur == 0 || max == 0)
                    return;
                if (PvPManager.GetInstance().mIsLeftSide)
                {
                    if (mSelfMpProgressBar != null)
                        mSelfMpProgressBar.sliderValue = (float)cur / (float)max;
                }
                else
                {
                    if (mEnemyMpProgerssBar != null)
                        mEnemyMpProgerssBar.sliderValue = (float)cur / (float)max;
                }
                break;
            case 255:
                break;
            default:
                PlayerEntity entityAttacher = EntityManager.GetInstance().GetEntity(slotId) as PlayerEntity;
                if (entityAttacher == null)
                    return;
                cur = entityAttacher.GetBars().mCurMP;
                max = entityAttacher.GetBars().mMaxMP;
                // The opponent gets the same early return on zero current or zero max MP.
                if (cur == 0 || max == 0)
                    return;
                if (!PvPManager.GetInstance().mIsLeftSide)
                {
                    if (mSelfMpProgressBar != null)
                        mSelfMpProgressBar.sliderValue = (float)cur / (float)max;
                }
                else
                {
                    if (mEnemyMpProgerssBar != null)
                        mEnemyMpProgerssBar.sliderValue = (float)cur / (float)max;
                }
                break;
        }
	}

    private void Update()
    {
        // Frame times add up here. At 60 frames per second each frame is about 0.0167 s, so the
        // sum passes 0.5 on the 31st frame.
        intervalTime += Time.deltaTime;
        if (intervalTime > 0.5f)
        {
            // Slot 0 refreshes the local user's bars on every tick, whether or not an opponent
            // exists.
            UpdateHpBar(0);
            UpdateMpBar(0);
            //pk那里可以更新对面状态条
            if (isCreatePVPEnetityOk)
            {
                UpdateHpBar(mEnemySlot);
                UpdateMpBar(mEnemySlot);
            }
            // Resetting to 0 instead of subtracting 0.5 drops any time beyond the threshold.
            intervalTime = 0;
        }
    }

    private void setHpProgress(ClientEvent eve)
    {

    }

}
