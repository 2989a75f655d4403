/*
 * Runs a pet-house screen with three parts: a page of pets belonging to the player or to a visited
 * friend, a friend list used to visit, and a play-cooldown countdown with a speed-up button. Awake
 * finds the widgets, wires the buttons, sends an enter-pet-house request for the selected
 * character and subscribes to two client events. OnEnable resets the visit state held in
 * PetHouseManager to the player's own house and rebuilds everything from the cached pet info list.
 * That shared state decides what the panel header and each UIPetItem row show: the visit flag,
 * FriendName, FriendId and PlayTime. UIFriend rows switch that state to a friend and request the
 * friend's house. UIPetItem rows send play or hatch-speed-up requests, and the two event handlers
 * redraw the rows.
 */
using System;
using System.Collections.Generic;
using Common;
using UnityEngine;
using T3GameClient;
using BellaZo;
using GalsaTix;
using INVENTORY;

/// <summary>
/// 宠物之家面板
/// </summary>
public class PetPlayPanel : MonoBehaviour
{
    /// <summary>
    /// Page size. Paging in FlushPetInfo and the slot math in Update and FlushTouchSuccess both
    /// assume 10 pets per page.
    /// </summary>
    private const int SHOW_ITEM_NUMBER = 10;

    private ExUIRichLabel mOwnerName;
    private ExUIRichLabel mClearTime;
    private UILabel mClearTimeTip;
    private ExUIButton mAcceleratButton;
    private ExUIButton mEggButton;
    private ExUIListViewTest mUIFriendList;
    private ExUIListViewTest mUIPetList;
    /// <summary>
    /// FlushPetInfo re-inits this with the pet count and page size on every rebuild, and
    /// GetPageIndex then picks which slice of mPetInfoList is shown.
    /// </summary>
    private PageInfo mPageInfo = new PageInfo();
    /// <summary>
    /// Set in Awake from the selected character's RoleID. It stays 0 if no character is selected,
    /// and OnEnable and OnReturnMyPet still send it.
    /// </summary>
    private uint mCharId;

    private UILabel mLabelPageInfo;                 // 宠物之家翻页信息显示
    private UILabel mLabelPetCount;                 // 当前宠物数量/上限信息显示
    List<PetInfo> mPetInfoList;                    // 宠物信息列表

    private ExUIRichLabel tipLabel;
    private void Awake()
    {
        // 获得数据
        mOwnerName = ObjectCommon.GetChildRichLabel(gameObject, "lv2/name");
        // Without the owner label Awake stops here. Nothing else is looked up, no handlers are
        // wired, no events are subscribed and mCharId stays 0. FlushPanel also returns early on
        // this null.
        if (mOwnerName == null)
        {
            return;
        }

        mClearTime = ObjectCommon.GetChildRichLabel(gameObject, "lv2/time");
        mClearTimeTip = ObjectCommon.GetChildUILabel(gameObject, "lv2/l1");
        mUIFriendList = ObjectCommon.GetChildExUIListViewTest(gameObject, "lv1/sv/ExUIGrid/ExUIDragPanelContents/lv1");
        mUIPetList = ObjectCommon.GetChildExUIListViewTest(gameObject, "lv2/sv/ExUIGrid/ExUIDragPanelContents/mission");
        mAcceleratButton = ObjectCommon.GetChildExUIButton(gameObject, "lv2/b_jiasu");
        mLabelPageInfo = ObjectCommon.GetChildUILabel(gameObject, "lv2/p1/l1");
        mLabelPetCount = ObjectCommon.GetChildUILabel(gameObject, "lv1/l2");
        if (mAcceleratButton != null)
        {
            mAcceleratButton.OnButtonClick = OnPlayTimeSpeedUpBtnClick;
        }

        mEggButton = ObjectCommon.GetChildExUIButton(gameObject, "lv2/b_egg");
        if (mEggButton != null)
        {
            mEggButton.OnButtonClick = OnMyPetEggOpen;
        }
        // The caption child of the egg button. FlushPanel switches its text between the pet-egg
        // and my-pet strings as the button's role changes.
        tipLabel=ObjectCommon.GetChildRichLabel(mEggButton.gameObject,"$l1");
        ExUIButton btn = ObjectCommon.GetChildExUIButton(gameObject, "lv2/p1/b1");
        if (btn != null)
        {
            btn.OnButtonClick = OnButtonPrePageClicked;
        }
        btn = ObjectCommon.GetChildExUIButton(gameObject, "lv2/p1/b2");
        if (btn != null)
        {
            btn.OnButtonClick = OnButtonNextPageClicked;
        }

        // With no selected character Awake returns before the request and the event subscriptions,
        // so the panel never reacts to those events. Update still sets timer visibility every
        // frame.
        var selectChar = GameClient.Instance.GetSelectChar();
        if (selectChar == null)
        {
            return;
        }

        mCharId = selectChar.RoleID;

        LorvoNor.MsgMagicWeapon.SendEnterPetHouse(mCharId);

        // These are removed only in OnDestroy, not in OnDisable, so the handlers keep running
        // while the panel is hidden.
        ClientEventManager.Instance.AddProcessFunction(GameEventID.GEFlushPetPlayPanel, OnFlushPanel);
        ClientEventManager.Instance.AddProcessFunction(GameEventID.GETouchPetSuccess, TouchPetSuccess);
        
        // 初始状态
        if (mClearTime != null)
        {
            mClearTime.gameObject.SetActive(false);
        }

        if(mAcceleratButton!=null)
        {
            mAcceleratButton.gameObject.SetActive(false);

        }

        if (mClearTimeTip != null)
        {
            mClearTimeTip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Runs each time the panel is shown, and on first activation right after Awake, so the enter
    /// request is sent twice then. The visit name, id and flag are cleared before FlushPanel so the
    /// header shows the owner text and the egg button opens egg selection. Without this the header
    /// would keep a previous friend's name.
    /// </summary>
    private void OnEnable()
    {
        LorvoNor.MsgMagicWeapon.SendEnterPetHouse(mCharId);

        PetHouseManager.Instance.FriendName = string.Empty;
        PetHouseManager.Instance.FriendId = 0;
        PetHouseManager.Instance.ClearStateInPetHouse();
        // Cached here and not re-fetched by OnFlushPanel or the page buttons, so later refreshes
        // read whatever this reference holds.
        mPetInfoList = PetHouseManager.GetInstance().GetPetInfoList();
        FlushPanel();
        FlushPetInfo();
        FlushFriendList();
        // Unpresses every friend row's tab, so no friend looks selected after returning to the
        // player's own house.
        ResetFriendList();
    }

    private void OnDisable()
    {
    }

    /// <summary>
    /// Undoes the subscriptions made in Awake and empties the friend list view.
    /// </summary>
    void OnDestroy()
    {

        ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEFlushPetPlayPanel, OnFlushPanel);
        ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GETouchPetSuccess, TouchPetSuccess);

        if (mUIFriendList != null)
        {
            mUIFriendList.Clear();
        }
        mUIFriendList = null;
    }

    /// <summary>
    /// Every frame, shows or hides the countdown, its tip and the speed-up button from PlayTime,
    /// then refreshes hatch timers on the visible rows.
    /// </summary>
    private void Update()
    {
        // PlayTime is the remaining play cooldown. At zero or below, all three widgets are hidden.
        if (PetHouseManager.Instance.PlayTime > 0.0f)
        {
            if (mAcceleratButton != null)
            {
                mAcceleratButton.gameObject.SetActive(true);
            }

            if (mClearTime != null)
            {
                mClearTime.gameObject.SetActive(true);
                Color col = Color.white;
                // The countdown is drawn red while the manager's TimeLabelIsRed flag is set, and
                // white otherwise.
                if (PetHouseManager.Instance.TimeLabelIsRed)
                {
                    col = Color.red;
                }

                mClearTime.color = col;
                mClearTime.text = Singleton<CountDownManager>.GetInstance().GetSecondMinuteHourStr(PetHouseManager.Instance.PlayTime);
            }

            if (mClearTimeTip != null)
            {
                mClearTimeTip.gameObject.SetActive(true);
            }
        }
        else
        {
            if (mClearTime != null)
            {
                mClearTime.gameObject.SetActive(false);
            }

            if (mAcceleratButton != null)
            {
                mAcceleratButton.gameObject.SetActive(false);
            }
            if (mClearTimeTip != null)
            {
                mClearTimeTip.gameObject.SetActive(false);
            }
        }

        if (mUIPetList == null)
        {
            return;
        }

        if (mPetInfoList == null)
        {
            return;
        }
        // Scans every pet, but maps each one to a slot on the current page by i % 10. For example,
        // with 15 pets, pet 12 hatching triggers slot 2. FlushHatchTime then redraws from that
        // row's own PetInfo and writes text only if that row's pet is hatching with time left.
        for (int i = 0; i < mPetInfoList.Count; i++)
        {
            var info = mPetInfoList[i];
            if (info == null)
            {
                continue;
            }
            if (info.PetState == PetState.Hatch && info.PetHatchTimeLeft > 0.0f)
            {
                int showIdx = i % SHOW_ITEM_NUMBER;
                var item = mUIPetList.GetElmBySlot(showIdx) as UIPetItem;
                if (item != null)
                {
                    item.FlushHatchTime();
                }
            }
        }
    }

    /// <summary>
    /// Chooses header text and egg-button role from the visit flag. While visiting, the header is
    /// formatted with the friend's name and the button reads MyPet and returns home. Otherwise the
    /// header shows the user's name and the button opens egg selection. All three widgets must
    /// exist for anything to change.
    /// </summary>
    private void FlushPanel()
    {
        if (mOwnerName == null||tipLabel==null||mEggButton==null)
        {
            return;
        }
        if (PetHouseManager.GetInstance().GetStateInPetHouse())
        {
            mOwnerName.text = string.Format(StringManagerParser.instance().GetStaticStringVal("PetPlayPanelFriendTip"), PetHouseManager.GetInstance().FriendName);
            tipLabel.text = StringManagerParser.instance().GetStaticStringVal("MyPet");
            mEggButton.OnButtonClick = OnReturnMyPet;
        }
        else
        {
            mOwnerName.text = string.Format(StringManagerParser.instance().GetStaticStringVal("PetPlayPanelOwnerTip"), UserEntity.UserName);
            tipLabel.text =StringManagerParser.instance().GetStaticStringVal("PetEgg");
            mEggButton.OnButtonClick = OnMyPetEggOpen;
        }

        if (mLabelPetCount != null)
        {
            // Shows the cached pet count against MaxMagicWeaponCount; for example, 7 pets with a
            // maximum of 20 gives "7/20".
            mLabelPetCount.text = string.Format("{0}/{1}", mPetInfoList.Count, MagicWeaponManager.MaxMagicWeaponCount);
        }
    }

    /// <summary>
    /// Rebinds the existing rows in place, without clearing them or re-initialising paging. Slot i
    /// gets pet curPage * 10 + i, so page 1, slot 3 shows pet 13. The number of rows comes from the
    /// list view, not from the pet list.
    /// </summary>
    private void FlushTouchSuccess()
    {
        if (mUIPetList == null)
        {
            return;
        }

        if(this.mPageInfo == null)
        {
            return;
        }

        if (mPetInfoList == null)
        {
            return;
        }

        var curPageIdx = mPageInfo.GetPageIndex();

        if (mPetInfoList != null)
        {
            for (int i = 0; i < mUIPetList.GetCount(); ++i)
            {
                var uiItem = mUIPetList.GetElmBySlot(i) as UIPetItem;
                if (uiItem != null)
                {
                    uiItem.SetValue(mPetInfoList[(curPageIdx * SHOW_ITEM_NUMBER) + i]);
                }
            }
        }
    }

    /// <summary>
    /// Clears the rows and re-inits paging from the pet count. It then adds one UIPetItem for each
    /// pet index from page * 10 up to, but not including, the smaller of the count and (page + 1) *
    /// 10. With 23 pets on page 2, that is indices 20 to 22, so three rows.
    /// </summary>
    private void FlushPetInfo()
    {
        if (mUIPetList == null)
        {
            return;
        }

        mUIPetList.Clear();

        if (mPageInfo == null)
        {
            mPageInfo = new PageInfo();
        }

        mPageInfo.Init(mPetInfoList.Count, SHOW_ITEM_NUMBER);

        if (mLabelPageInfo != null)
        {
            mLabelPageInfo.text = mPageInfo.GetPageText(string.Empty);
        }
            
        var curPageIdx = mPageInfo.GetPageIndex();
        // Despite its name, this is the exclusive end index of the page's slice, not a page index;
        // page 1 gives 20.
        var maxPageIdx = (curPageIdx + 1) * SHOW_ITEM_NUMBER;
        if (mPetInfoList != null)
        {
            for (int i = curPageIdx * SHOW_ITEM_NUMBER; i < mPetInfoList.Count && i < maxPageIdx; ++i)
            {
                var item = mUIPetList.AddElmToList<UIPetItem>();
                if (item != null)
                {
                    item.SetValue(mPetInfoList[i]);
                }
            }
        }        
    }

    /// <summary>
    /// Rebuilds one UIFriend row per entry of the sorted friend list, in that order. If the list is
    /// null, the view stays empty because it was already cleared.
    /// </summary>
    private void FlushFriendList()
    {
        if (mUIFriendList == null)
        {
            return;
        }

        mUIFriendList.Clear();

        List<FriendInfo> sortList = FriendManager.GetInstance().GetSortFriendList();
        if (sortList == null)
        {
            return;
        }

        for (int i = 0; i < sortList.Count; ++i)
        {
            var item = mUIFriendList.AddElmToList<UIFriend>();
            if (item != null)
            {
                item.SetValue(sortList[i]);
            }
        }
    }

    /// <summary>
    /// Sets every friend row's tab back to unpressed through UIFriend.Clear.
    /// </summary>
    private void ResetFriendList()
    {
        if (mUIFriendList == null)
        {
            return;
        }

        for (int i = 0; i < mUIFriendList.GetCount(); ++i)
        {
            var uiItem = mUIFriendList.GetElmBySlot(i) as UIFriend;
            if (uiItem != null)
            {
                uiItem.Clear();
            }
        }
    }

    /// <summary>
    /// Callback from the item selection opened by OnMyPetEggOpen. It looks up the chosen bag slot
    /// and its sheet and gives up if either is missing. Otherwise it opens the quantity input panel
    /// with the slot's stack quantity as the maximum, the slot's location and GENBItemUse as its
    /// event id.
    /// </summary>
    private void OnFlushPanelForHatch(INVENTORY.TInvLocation itemInv)
    {
        GameItemSlot gameItemSlot = PlayerInvManager.Instance.GetItem(itemInv);
        if (gameItemSlot == null)
        {
            return;
        }

        ItemSheet itemSheet = gameItemSlot.GetSheet();
        if (itemSheet == null)
        {
            return;
        }

        ConsignNBInputPanel.ItemNBInputParam itemNBInputParam = new ConsignNBInputPanel.ItemNBInputParam();
        itemNBInputParam.mEventId = GameEventID.GENBItemUse;
        itemNBInputParam.mMaxCount = gameItemSlot.GetQuantity();
        itemNBInputParam.mInvLoc = itemInv;
        GameUIManager.instance.ShowWindow("input_num_panel", true, itemNBInputParam, null);
    }

    /// <summary>
    /// Handles GEFlushPetPlayPanel. It redraws the header and rebuilds the current page of pets,
    /// and leaves the friend list as it is.
    /// </summary>
    private void OnFlushPanel(ClientEvent eve)
    {
        FlushPanel();
        FlushPetInfo();
    }

    /// <summary>
    /// Handles GETouchPetSuccess by rebinding the visible rows in place instead of rebuilding them.
    /// </summary>
    private void TouchPetSuccess(ClientEvent eve)
    {
        FlushTouchSuccess();
    }

    /// <summary>
    /// When PageUpCheck reports true, shows CONSIGN_PAGE_HEAD and leaves the page as it is.
    /// Otherwise it moves back one page, rebuilds the rows and scrolls to the first row.
    /// </summary>
    private void OnButtonPrePageClicked()
    {
        if (mPageInfo == null)
        {
            return;
        }

        if (mPageInfo.PageUpCheck())
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("CONSIGN_PAGE_HEAD");
            return;
        }

        mPageInfo.PageUp();
        FlushPetInfo();
        if (mUIPetList == null)
        {
            return;
        }

        mUIPetList.MoveToIndex(0);
    }

    /// <summary>
    /// Mirror of the previous-page handler, using PageDownCheck, CONSIGN_PAGE_TAIL and PageDown.
    /// </summary>
    private void OnButtonNextPageClicked()
    {
        if (mPageInfo == null)
        {
            return;
        }

        if (mPageInfo.PageDownCheck())
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("CONSIGN_PAGE_TAIL");
            return;
        }

        mPageInfo.PageDown();
        FlushPetInfo();
        if (mUIPetList == null)
        {
            return;
        }

        mUIPetList.MoveToIndex(0);
    }

    /// <summary>
    /// Lists bag items that match the Pet filter, sorted, in a common selection window with a count
    /// of 1, and routes the pick to OnFlushPanelForHatch.
    /// </summary>
    private void OnMyPetEggOpen()
    {
        PlayerInvManager.CItemFilterParam filter = PlayerInvManager.Instance.GetFormulaFilterParam(TItemSelectType.Pet);
        List<TInvLocation> sorts = PlayerInvManager.Instance.GetSortedList(filter, TItemAssemble.enBag, null);


        ItemSelectManager.GetInstance().ShowItemSelect(ItemSelectManager.TSelectUIType.enCommon, sorts, new ItemSelectManager.HandleItemOneSelected(this.OnFlushPanelForHatch), 1, true);
    }

    /// <summary>
    /// Requests the player's own house and clears the visit state. The header and button are not
    /// redrawn here; they change the next time FlushPanel runs, for example on GEFlushPetPlayPanel.
    /// </summary>
    private void OnReturnMyPet()
    {
        LorvoNor.MsgMagicWeapon.SendEnterPetHouse(mCharId);
        PetHouseManager.Instance.ClearStateInPetHouse();
        PetHouseManager.Instance.FriendName = string.Empty;
        PetHouseManager.Instance.FriendId = 0;
    }

    private void OnPlayTimeSpeedUpBtnClick()
    {
        // The uint cast truncates the fraction, so a PlayTime of 0.5 counts as no cooldown and
        // shows NO_NEED_KILL_PLAYCD, even though Update shows the button for any positive value.
        if ((uint)PetHouseManager.Instance.PlayTime <= 0)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("NO_NEED_KILL_PLAYCD");
            return;
        }

        // Cost is the remaining time in whole minutes, rounded up; 61 seconds gives
        // Math.Ceiling(1.0167), which is 2.
        int tempNum = (int)Math.Ceiling(PetHouseManager.Instance.PlayTime / 60f);
        Singleton<VItemManager>.GetInstance().WantConsume(TConsumeFunction.PlayPet, tempNum, KillPlayTime, null, null, false, null, 0);
    }

    /// <summary>
    /// Passed to WantConsume as its callback; it sends the request that clears the play cooldown.
    /// </summary>
    private void KillPlayTime()
    {
        if (PetHouseManager.GetInstance() == null)
        {
            return;
        }

        LorvoNor.MsgMagicWeapon.SendKillPlayCDTime();
    }
}

/// <summary>
/// One friend row. Clicking it switches the panel's shared visit state to that friend.
/// </summary>
internal class UIFriend : EXUIListItemTest
{
    public GameObject parentObj;
    private ExUIRichLabel mNameLabel;
    private FriendInfo mInfo;
    private UIEventListener mClickListener;
    private ExUITab mTable;

    public FriendInfo GetInfo()
    {
        return this.mInfo;
    }
    public override void Init(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }

        base.Init(obj);

        mNameLabel = ObjectCommon.GetChildRichLabel(obj, "l1");
        if (mNameLabel != null)
        {
            mNameLabel.text = string.Empty;
        }

        // The click listener and tab both sit on the row root, and Clear later resets the tab's
        // pressed state.
        mClickListener = obj.gameObject.GetComponent<UIEventListener>();
        if (mClickListener != null)
        {
            mClickListener.onClick = OnVisitFriendPetClick;
        }

        mTable=obj.gameObject.GetComponent<ExUITab>();
    }

    public void Clear()
    {
        if (mTable != null)
        {
            mTable.pressed = false;
        }
    }

    public void SetValue(FriendInfo info)
    {
        if (info == null)
        {
            return;
        }

        mInfo = info;
        if (mNameLabel != null)
        {
            mNameLabel.text = info.name;
        }
    }

    /// <summary>
    /// Drops the name label reference. mInfo.name is rewritten only when it is already null or
    /// empty, which turns a null name into an empty string.
    /// </summary>
    public override void DataClear()
    {
        mNameLabel = null;
        if (mInfo != null && string.IsNullOrEmpty(mInfo.name))
        {
            mInfo.name = string.Empty;
        }
    }

    /// <summary>
    /// Ignores the click if the row has no info, if this friend is already being visited, if the
    /// name is empty, or if the person is no longer a friend (IS_NOT_FRIEND). Otherwise it sets the
    /// visit flag, stores the friend's name and id, and requests that friend's house by fullID.
    /// </summary>
    private void OnVisitFriendPetClick(GameObject obj)
    {
        if (mInfo == null)
        {
            return;
        }

        if (PetHouseManager.Instance.FriendId == this.mInfo.fullID)
        {
            return;
        }

        if (string.IsNullOrEmpty(mInfo.name))
        {
            return;
        }

        if (!FriendManager.GetInstance().IsFriend(mInfo.fullID))
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("IS_NOT_FRIEND");
            return;
        }

        PetHouseManager.Instance.SetStateInPetHouse();
        PetHouseManager.Instance.FriendName = mInfo.name;
        PetHouseManager.Instance.FriendId = mInfo.fullID;
        LorvoNor.MsgMagicWeapon.SendEnterPetHouse(mInfo.fullID);
    }
}

/// <summary>
/// One pet row. Its button and labels depend on whether the pet is hatching and whose house is
/// shown.
/// </summary>
internal class UIPetItem : EXUIListItemTest
{
    private UIGameItemEx2 mUIPetItem;
    private ExUIRichLabel mLevelLabel;
    private ExUIRichLabel mScoreLabel;
    private ExUIRichLabel mNameLabel;
    private PetInfo mPetInfo;
    private ExUIButton mTouchButton;
    private GameObject mButtonEffect;
    private ExUIRichLabel mHatchTimeLeftLabel;  // 宠物孵化时间显示
    private UILabel mLvLabel;
    private UILabel mScoreTipLabel;
    private UILabel mHatchingLabel;
    private ExUIRichLabel tip;



    public override void Init(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }

        base.Init(obj);

        mTouchButton = ObjectCommon.GetChildExUIButton(obj, "b_ok");
        if (mTouchButton != null)
        {
            mTouchButton.OnButtonClick = OnTouch;
        }

        mNameLabel = ObjectCommon.GetChildRichLabel(obj, "name");
        if (mNameLabel != null)
        {
            mNameLabel.text = string.Empty;
        }

        // Adds the item component under "it0". Its click handler only checks for bound pet info.
        mUIPetItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(obj, "it0");
        if (mUIPetItem != null)
        {
            mUIPetItem.SetOnClicked(this.OnPetTipClicked);
        }

        mLevelLabel = ObjectCommon.GetChildRichLabel(obj, "level");
        mScoreLabel = ObjectCommon.GetChildRichLabel(obj, "zhandouli");
        mLvLabel = ObjectCommon.GetChildUILabel(obj, "l1");
        mScoreTipLabel = ObjectCommon.GetChildUILabel(obj, "l2");
        mHatchingLabel = ObjectCommon.GetChildUILabel(obj, "l3");

        mHatchTimeLeftLabel = ObjectCommon.GetChildRichLabel(obj, "time");
        mButtonEffect = ObjectCommon.GetChild(obj, "effect", false);
        // The caption child of the touch button. SetValue switches it between the hatch-speed-up
        // and play strings.
        tip=ObjectCommon.GetChildRichLabel(mTouchButton.gameObject,"$l1");
    }

    private void OnPetTipClicked(UIGameItemEx2 obj)
    {
        if (mPetInfo == null)
        {
            return;
        }
    }

    /// <summary>
    /// Sends a play request only while visiting a friend's house; in the player's own house a click
    /// does nothing.
    /// </summary>
    private void OnTouch()
    {
        if (mPetInfo == null)
        {
            return;
        }

        if (PetHouseManager.Instance.GetStateInPetHouse())
        {
            LorvoNor.MsgMagicWeapon.SendPlayPet(mPetInfo.PetId, mPetInfo.PetSheetId);
        }

    }

    /// <summary>
    /// Cost is the hatch time left in whole minutes, rounded up; 90 seconds gives 2. With an active
    /// VIP card it skips the consume step and calls KillHatchTime directly.
    /// </summary>
    private void OnAccelerate()
    {
        if (mPetInfo == null)
        {
            return;
        }

        int tempNum = (int)Math.Ceiling(mPetInfo.PetHatchTimeLeft / 60f);
        if (VipManager.GetInstance().GetVipCardActived())
        {
            KillHatchTime();
        }
        else
        {
            VItemManager.GetInstance().WantConsume(TConsumeFunction.PetTrain, tempNum, KillHatchTime, null, null, false, null, 0);
        }
    }

    public void KillHatchTime()
    {
        if (mPetInfo == null)
        {
            return;
        }

        LorvoNor.MsgMagicWeapon.SendKillHatchCDTime(mPetInfo.PetId);
    }

    /// <summary>
    /// mPetInfo is stored before the sheet and widget checks, so a row can hold a pet it never
    /// drew. Four layouts follow. Visiting and hatching: button hidden, timer shown. Visiting and
    /// grown: stats shown, play button only if CanPlay. Own house and hatching: button becomes
    /// speed-up. Own house and grown: button hidden.
    /// </summary>
    public void SetValue(PetInfo info)
    {
        if (info == null)
        {
            return;
        }

        mPetInfo = info;

        MagicWeaponSheet petSheet = Singleton<SheetManager>.GetInstance().GetSheetByID(info.PetSheetId) as MagicWeaponSheet;
        if (petSheet == null)
        {
            return;
        }

        if (mButtonEffect == null || mTouchButton == null ||
            mHatchTimeLeftLabel == null || mScoreLabel == null ||
            mLevelLabel == null || mLvLabel == null ||
            mScoreTipLabel == null || mHatchingLabel == null)
        {
            return;
        }

        if (mNameLabel != null)
        {
            mNameLabel.text = petSheet.GetNameWithColorAndPotential();
        }
        if (mUIPetItem != null)
        {
            mUIPetItem.SetMagicWeapon(petSheet, 0, false);
        }
        mScoreLabel.text = info.PetScore.ToString();
        if (mLevelLabel != null)
        {
            mLevelLabel.text = info.PetLevel.ToString();
        }
        if (PetHouseManager.Instance.GetStateInPetHouse())
        {
            if (mPetInfo.PetState == PetState.Hatch)
            {
                if (tip != null)
                {
                    tip.text = StringManagerParser.instance().GetStaticStringVal("PetHatchSpeed");
                }
                mButtonEffect.SetActive(false);
                mTouchButton.gameObject.SetActive(false);
                mHatchTimeLeftLabel.gameObject.SetActive(true);
                mScoreLabel.gameObject.SetActive(false);
                mLevelLabel.gameObject.SetActive(false);
                mLvLabel.gameObject.SetActive(false);
                mScoreTipLabel.gameObject.SetActive(false);
                mHatchingLabel.gameObject.SetActive(true);
            }
            else
            {
                mHatchTimeLeftLabel.gameObject.SetActive(false);
                mScoreLabel.gameObject.SetActive(true);
                mLevelLabel.gameObject.SetActive(true);
                mHatchingLabel.gameObject.SetActive(false);
                mLvLabel.gameObject.SetActive(true);
                mScoreTipLabel.gameObject.SetActive(true);
                if (mPetInfo.CanPlay)
                {
                    if(tip!=null)
                    {
                        tip.text=StringManagerParser.instance().GetStaticStringVal("PetPlay");
                    }
                    // Rows are reused across pages and states, so the click target is rebound
                    // here. A row that was last an own-house hatching pet would otherwise still
                    // call OnAccelerate.
                    mTouchButton.OnButtonClick = OnTouch;
                    mButtonEffect.SetActive(true);
                    mTouchButton.gameObject.SetActive(true);
                }
                else
                {
                    mButtonEffect.SetActive(false);
                    mTouchButton.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if (mPetInfo.PetState == PetState.Hatch)
            {
                if (tip != null)
                {
                    tip.text = StringManagerParser.instance().GetStaticStringVal("PetHatchSpeed");
                }
                // In the player's own house, the button of a hatching pet starts hatch speed-up
                // instead of play.
                mTouchButton.OnButtonClick = OnAccelerate;
                mTouchButton.gameObject.SetActive(true);
                mButtonEffect.SetActive(true);

                mHatchTimeLeftLabel.gameObject.SetActive(true);
                mScoreLabel.gameObject.SetActive(false);
                mLevelLabel.gameObject.SetActive(false);
                mLvLabel.gameObject.SetActive(false);
                mScoreTipLabel.gameObject.SetActive(false);
                mHatchingLabel.gameObject.SetActive(true);
            }
            else
            {
                mTouchButton.gameObject.SetActive(false);
                mButtonEffect.SetActive(false);

                mHatchTimeLeftLabel.gameObject.SetActive(false);
                mScoreLabel.gameObject.SetActive(true);
                mLevelLabel.gameObject.SetActive(true);
                mLvLabel.gameObject.SetActive(true);
                mScoreTipLabel.gameObject.SetActive(true);
                mHatchingLabel.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Writes the countdown only while the pet is hatching with time left; otherwise the label
    /// keeps its last text.
    /// </summary>
    public void FlushHatchTime()
    {
        if (mPetInfo == null)
        {
            return;
        }

        if (mHatchTimeLeftLabel == null)
        {
            return;
        }

        if (mPetInfo.PetState == PetState.Hatch && mPetInfo.PetHatchTimeLeft > 0.0d)
        {
            mHatchTimeLeftLabel.text = Singleton<CountDownManager>.GetInstance().GetSecondMinuteHourStr(mPetInfo.PetHatchTimeLeft);
        }
    }

    /// <summary>
    /// Blanks the texts and drops the pet info so a recycled row shows no stale pet, and OnTouch or
    /// OnAccelerate on it return early.
    /// </summary>
    public override void DataClear()
    {
        if (mNameLabel != null)
        {
            mNameLabel.text = string.Empty;
        }

        if (mUIPetItem != null)
        {
            mUIPetItem.Clear();
        }

        if (mScoreLabel != null)
        {
            mScoreLabel.text = string.Empty;
        }

        if (mLevelLabel != null)
        {
            mLevelLabel.text = string.Empty;
        }

        if (mHatchTimeLeftLabel != null)
        {
            mHatchTimeLeftLabel.text = string.Empty;
        }

        mPetInfo = null;
    }
}
