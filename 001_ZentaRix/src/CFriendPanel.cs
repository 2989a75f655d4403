/*
 * Runs a tabbed social window with three areas: a friends area (my-friend, recent, enemy, black
 * and add sub-tabs plus private chat), an invitation area and an energy area. Awake looks up and
 * wires the child widgets once. OnShow subscribes to client events and sets the pressed state of
 * the tab named by showParam. The tab handlers toggle their area and rebuild its list from
 * FriendManager data. Chat bubbles are cloned from hidden templates, stacked downward by
 * mChatPosition and mirrored in mUIChatInfoList, which CChatLog saves and a coroutine replays when
 * a friend's chat is opened. OnClose unsubscribes and stops coroutines, and OnRemove drops widget
 * references and resets FriendManager state.
 */
using Common;
using System;
using System.Collections;
using System.Collections.Generic;
using T3GameClient;
using LorvoNor;
using GalsaTix;
using CFriendItem = UIFriendItem;
using UnityEngine;

/// <summary>
/// Panel whose event handlers are registered and removed as one set through SetEventListen. Its
/// list and chat state is read from and written back to the FriendManager, FriendChatManager and
/// VoiceManager singletons.
/// </summary>
public class CFriendPanel :
	GameUIPanelBase
{
	private void Awake()
	{
		// Every later lookup hangs off this anchor or the root object, so a missing anchor leaves
		// the panel entirely unwired.
		var anchor   = gameObject.GetChild("Anchor");
		if (null == anchor)
		{
			Debug.LogError("can't find win obj in FriendWindow");
			return;
		}

		// EventDelegate.Set replaces any existing onClick delegates rather than adding one, so
		// calling Awake twice would not double-bind.
		var closeBtn = gameObject.GetChildUIButton("trAnchor/Btn0");
		if (null != closeBtn)
			EventDelegate.Set(closeBtn.onClick, OnClickClose);

		// Each top-level tab is reset to unpressed here, so OnShow decides which one starts
		// pressed.
		mFriendBtn = gameObject.GetChildExUITab("rAnchor/Tab0");
		if (null != mFriendBtn)
		{
			mFriendBtn.OnClickHandler = OnClickFriendTab;
			mFriendBtn.pressed        = false;

			mFriendRedDot = mFriendBtn.gameObject.GetChild("Dot");
			if (mFriendRedDot != null)
				mFriendRedDot.SetActive(false);
		}

		mInvite = gameObject.GetChildExUITab("rAnchor/Tab1");

		if (null != mInvite)
		{
			mInvite.OnClickHandler = OnClickInvite;
			mInvite.pressed        = false;
		}

		// Tab4 only gets a handler here. Its look-up path differs from the Tab0–Tab2 numbering
		// order.
		mKakaoTab = gameObject.GetChildExUITab("rAnchor/Tab4");
		if (mKakaoTab != null)
		{
			mKakaoTab.OnClickHandler = OnClickKakaoFriend;
			mKakaoTab.pressed        = false;
		}
		
		mTili = gameObject.GetChildExUITab("rAnchor/Tab2");

		if (null != mTili)
		{
			// If the tab has no relateObject configured, it is pointed at the "tili" child so the
			// tab control can manage that area.
			if (null == mTili.relateObject && null != anchor)
				mTili.relateObject = anchor.GetChild("tili");
			mTili.OnClickHandler = OnClickTili;
			mTili.pressed        = false;

			mTiliRedDot = mTili.gameObject.GetChild("Dot");
			if (mTiliRedDot != null)
				mTiliRedDot.SetActive(false);
		}

		// From here on, each missing container ("Friends", then "contacts", then "add") returns
		// early. Everything set up later in Awake, including the invitation area, energy area and
		// balance panel, then stays null.
		mFriendObj = anchor.GetChild("Friends");
		if (null == mFriendObj)
			return;

		mMyFriendBtn = mFriendObj.GetChildExUITab("Tab0");
		if (null != mMyFriendBtn)
		{
			mMyFriendBtn.OnClickHandler = OnClickMyFriendTab;
			mMyFriendBtn.pressed        = false;

			// The sub-tab dots use the child name "dot", while the top-level tabs above use "Dot".
			mMyFriendRedObj = mMyFriendBtn.gameObject.GetChild("dot");
			if(mMyFriendRedObj != null)
				mMyFriendRedObj.SetActive(false);
		}

		mLastLinkBtn = mFriendObj.GetChildExUITab("Tab1");
		if (null != mLastLinkBtn)
		{
			mLastLinkBtn.OnClickHandler = OnClickLastTab;
			mLastLinkBtn.pressed        = false;

			mLastRedObj = mLastLinkBtn.gameObject.GetChild("dot");
			if(mLastRedObj != null)
				mLastRedObj.SetActive(false);
		}

		mEnemyBtn = mFriendObj.GetChildExUITab("Tab2");
		if (mEnemyBtn != null)
		{
			mEnemyBtn.OnClickHandler = OnEnemyBtn;
			mEnemyBtn.pressed        = false;
		}

		mBlackBtn = mFriendObj.GetChildExUITab("Tab3");
		if (mBlackBtn != null)
		{
			mBlackBtn.OnClickHandler = OnBlackBtn;
			mBlackBtn.pressed        = false;
		}

		//添加好友
		mAddFriendBtn = mFriendObj.GetChildExUITab("Tab4");
		if (null != mAddFriendBtn)
		{
			mAddFriendBtn.OnClickHandler = OnClickAddTab;
			mAddFriendBtn.pressed        = false;

			mMyAddRedObj = mAddFriendBtn.gameObject.GetChild("dot");
			if(mMyAddRedObj != null)
				mMyAddRedObj.SetActive(false);
		}

		mContactObj = mFriendObj.GetChild("contacts");
		if (mContactObj == null)
			return;
		// The chat input, send button, voice button and emotion button all start hidden. FlushChat
		// shows them once a friend's chat is opened.
		mInput = mContactObj.GetChildComponent<UIInput>("Input");
		if (mInput != null)
			mInput.gameObject.SetActive(false);

		mSendBtn = mContactObj.GetChildUIButton("btn2");
		if (mSendBtn != null)
		{
			EventDelegate.Set(mSendBtn.onClick, OnSendClick);
			mSendBtn.gameObject.SetActive(false);
		}

		var rightGo = mContactObj.GetChild("List1/sv");
		if (null != rightGo)
			mDragPanel = rightGo.GetComponent<ExUIDraggablePanel>();
		// The grid under the chat scroll view is disabled, so it does not reposition the bubbles
		// that RefreshChat places by hand through mChatPosition.
		var grid2 = mContactObj.GetChildComponent<ExUIGrid>("List1/sv/ExUIGrid");

		if (null != grid2)
			grid2.enabled = false;

		// mParentObj is the parent that AddMessage clones bubbles into.
		mParentObj = rightGo.GetChild("ExUIGrid");

		// The three templates stay inactive and act only as clone sources. RefreshChat activates
		// each clone.
		mSelfPrefab = rightGo.GetChild("ExUIGrid/lv1/template1");
		if (mSelfPrefab != null)
			mSelfPrefab.SetActive(false);

		mFriendPrefab = rightGo.GetChild("ExUIGrid/lv1/template");
		if (mFriendPrefab != null)
			mFriendPrefab.SetActive(false);
 
		mTimePrefab = rightGo.GetChild("ExUIGrid/lv1/template0");
		if (mTimePrefab != null)
			mTimePrefab.SetActive(false);

		mVoiceSend = mContactObj.GetChild("btn0");
		if (mVoiceSend != null)
		{
            // UIEventListener.Get adds or returns a listener component, and onPress reports both
            // press and release to OnVoicePress.
            var lis = UIEventListener.Get(mVoiceSend);
            lis.onPress = OnVoicePress;
			mVoiceSend.SetActive(false);
		}

		mEmotion = mContactObj.GetChildUIButton("btn1");
		if (null != mEmotion)
		{
			EventDelegate.Set(mEmotion.onClick, OnExpressionBtnClick);
			mEmotion.gameObject.SetActive(false);
		}

		m_ListView = mContactObj.GetChildComponent<UIListView>("List0/ListView");
		mFriendNum = mContactObj.GetChildUILabel("Num/l");
		mFriendBg  = mContactObj.GetChild("Num");

		mNone = mContactObj.GetChild("none");
		if (mNone != null)
		{
			m_NpcAvaterSp = mNone.GetChildUISlicedSprite("npc");
			// Registers the empty-state NPC sprite with AvatarManager under the "friends_panel"
			// key. FlushAvater later fills it when the friend tab is current.
			Singleton<AvatarManager>.GetInstance().AddUserAvatarSprite(m_NpcAvaterSp, "friends_panel", false);
		}

		//添加好友 
		mAddFriObj = mFriendObj.GetChild("add");
		if (null == mAddFriObj)
			return;

		mAddInput = mAddFriObj.GetChildComponent<UIInput>("sousuo/Input");
		
		var btn3 = mAddFriObj.GetChildUIButton("sousuo/btn0");

		if (null != btn3)
			EventDelegate.Set(btn3.onClick, RecommendFriend);

		var btn4 = mAddFriObj.GetChildUIButton("sousuo/btn3");
		if (null != btn4)
			EventDelegate.Set(btn4.onClick, OnFindClick);

		// The recommendation list and the apply list both reuse UIApplyItem rows, filled by
		// FlushRecommon and FlushAddFriend.
		mRecommendList = mAddFriObj.GetChildExUIListViewTest("sousuo/List0/sv/ExUIGrid/ExUIDragPanelContents/lv1");

		mFriendsTips = mAddFriObj.GetChild("apply/l2");
		if (null != mFriendsTips)
			mFriendsTips.SetActive(false);

		// btn1 rejects every pending application and btn2 accepts every one. See AllDelFriend and
		// AllAddFriend.
		var btn1 = mAddFriObj.GetChildUIButton("apply/btn1");
		if (null != btn1)
			EventDelegate.Set(btn1.onClick, AllDelFriend);

		var btn2 = mAddFriObj.GetChildUIButton("apply/btn2");
		if (null != btn2)
			EventDelegate.Set(btn2.onClick, AllAddFriend);

		mApplyList = mAddFriObj.GetChildExUIListViewTest("apply/List0/sv/ExUIGrid/ExUIDragPanelContents/lv1");
		mApplyNum  = mAddFriObj.GetChildUILabel("apply/l1");
		mNoneApply = mAddFriObj.GetChild("apply/none");

		//邀请有礼
		mInviteObj = anchor.GetChild("invitation");
		if (null != mInviteObj)
		{
			// CInvitaPanel is added at runtime, so the invitation area's own logic runs from that
			// component while this panel only toggles its visibility.
			mInviteObj.AddComponent<CInvitaPanel>();
			mInviteObj.SetActive(false);
		}
		
		mTiliObj = anchor.GetChild("tili");
		if (null != mTiliObj)
		{
			mEnergyVipNoticLabel = mTiliObj.GetChildUILabel("l2");
			// The energy labels start empty until FlushFriendEnergyList or RefreshFriendEnergy
			// writes "sent/limit" values.
			this.SetLabelText(mEnergyVipNoticLabel, string.Empty);

			mGiveEnergyLabel = mTiliObj.GetChildUILabel("l0value");
			this.SetLabelText(mGiveEnergyLabel, string.Empty);

			mGatherEnergyLabel = mTiliObj.GetChildUILabel("l1value");
			this.SetLabelText(mGatherEnergyLabel, string.Empty);

			mFriendEnergyListView = mTiliObj.GetChildUIListView("listview/ListView");

			mEnegyNpcAvaterSp = mTiliObj.GetChildUISlicedSprite("img");
			Singleton<AvatarManager>.GetInstance().AddUserAvatarSprite(mEnegyNpcAvaterSp, "friends_panel", false);
		}
		
		//钱
		var trAnchor = gameObject.GetChild("trAnchor");
		if (trAnchor != null)
		{
			// Reuses an existing balance component if the prefab already has one; otherwise it
			// adds one, so only one instance lives on trAnchor.
			m_UserBalancePanel = trAnchor.GetComponent<CUserBalancePanel>();
			if (m_UserBalancePanel == null)
				m_UserBalancePanel = trAnchor.AddComponent<CUserBalancePanel>();
		}
	}

	public override void OnShow(object showParam = null)
	{
		// Event subscription happens on every show. SetEventListen ignores a repeat, so handlers
		// are not registered twice.
		SetEventListen(true);

		var tab = string.Empty;

		// showParam is only honoured as a List<string>. Any other type, null, or an empty list
		// falls through to the default friend/my-friend tabs.
		var obj = showParam as List<string>;

		if (null != obj)
			if ((obj.Count >= 1) && obj[0] != null)
				tab = obj[0];

		if (!string.IsNullOrEmpty(tab) && tab.Equals("Friend"))
		{
			if (null != mFriendBtn)
				mFriendBtn.pressed = true;

			// This check is separate from the chain below, so for EMyFriend it presses
			// mMyFriendBtn and none of the else-if branches match. For the other stored tabs, only
			// the matching chain branch presses a button.
			if (FriendManager.GetInstance().mFriendTab == EFriendTab.EMyFriend)
				if (null != mMyFriendBtn)
					mMyFriendBtn.pressed = true;
			if (FriendManager.GetInstance().mFriendTab == EFriendTab.ELately)
			{
				if (null != mLastLinkBtn)
					mLastLinkBtn.pressed = true;
			}
			else if (FriendManager.GetInstance().mFriendTab == EFriendTab.EEnemy)
			{
				if (null != mEnemyBtn)
					mEnemyBtn.pressed = true;
			}
			else if (FriendManager.GetInstance().mFriendTab == EFriendTab.EBlack)
			{
				if (null != mBlackBtn)
					mBlackBtn.pressed = true;
			}
			else if ((FriendManager.GetInstance().mFriendTab == EFriendTab.EAddFriend) && (null != mAddFriendBtn))
			{
					mAddFriendBtn.pressed = true;
			}
		}
		else if (!string.IsNullOrEmpty(tab) && tab.Equals("kakao"))
		{
			// A second recognised value for the first element presses the Tab4 tab instead of the
			// friend tab.
			mKakaoTab.pressed = true;
		}
		else
		{
			if (null != mFriendBtn)
				mFriendBtn.pressed = true;

			if (null != mMyFriendBtn)
				mMyFriendBtn.pressed = true;
		}

		// With CloseFunction set, the invitation tab is hidden on each show. Nothing shown here
		// re-enables it.
		if (ServiceManager.GetInstance().CloseFunction)
		{
			if (null != mInvite && null != mInvite.gameObject)
				mInvite.gameObject.SetActive(false);
		}

		// The add-friend red dot mirrors whether any applications are pending. A null apply list
		// leaves the dot in whatever state Awake or FlushAddFriend left it.
		if (FriendManager.GetInstance().mApplyList != null)
		{
			if (FriendManager.GetInstance().mApplyList.Count <= 0)
			{
				if (null != mMyAddRedObj)
					mMyAddRedObj.SetActive(false);
			}
			else
			{
				if (null != mMyAddRedObj)
					mMyAddRedObj.SetActive(true);
			}
		}
		// Refreshes the balance display immediately, rather than waiting for a GEMoneyChanged
		// event.
		PlushMoney();
		// Clears any voice playback callbacks. FlushChat installs them again when a chat opens.
		VoiceManager.instance.SetRecordEvent(null, null);
	}

	public override void OnRemove()
	{
		// The three red-dot fields are static, so nulling them here clears them for every holder
		// of the class, not just this instance.
		mNoneApply = null;
		mLastRedObj = null;

		mMyAddRedObj = null;
		mMyFriendRedObj = null;

		mSendBtn      = null;
		mFriendRedDot = null;
		mTiliRedDot = null;

		mFriendBtn     = null;
		mMyFriendBtn   = null;
		mLastLinkBtn   = null;
		mContactObj    = null;
		mAddFriObj     = null;
		mInput         = null;
		mDragPanel     = null;
		mVoiceSend     = null;
		mEmotion       = null;
		mAddInput      = null;
		mRecommendList = null;
		mFriendsTips   = null;
		mApplyList     = null;
		mApplyNum      = null;
		mParentObj     = null;
		mSelfPrefab    = null;
		mFriendPrefab  = null;
		mTimePrefab    = null;
		mInvite        = null;
		mInviteObj     = null;
		m_ListView     = null;
		mEnemyBtn      = null;
		mBlackBtn      = null;
		mAddFriendBtn  = null;
			
        mFriendNum     = null;
        mFriendBg      = null;

		isAddChat = false;

		// Each head icon is cleared before the list is replaced, so the icons release their state
		// instead of being dropped silently.
		if (mHeadIconList != null)
		{
			for (var i = 0; i < mHeadIconList.Count; i++)
			{
				if (mHeadIconList[i] != null)
				{
					mHeadIconList[i].Clear();
					mHeadIconList[i] = null;
				}
			}
		}
		mHeadIconList = new List<HeadIconBase>();

		// Resets the shared FriendManager selection, so the next open starts on the my-friend list
		// with no selected friend and private and picture flags off.
		FriendManager.GetInstance().mFriendTab = EFriendTab.EMyFriend;
		FriendManager.GetInstance().nodeSelect.Clear();
		m_FriendItemList.Clear();

		mChatObjList.Clear();
		FriendManager.GetInstance().mPrivate  = false;
		FriendManager.GetInstance().mIsPic    = false;
		m_UserBalancePanel = null;

		mEnegyNpcAvaterSp = null;
		m_NpcAvaterSp     = null;

		FriendManager.GetInstance().mFriendInfo = null;
	}

	public override void OnClose()
	{
		// Stopping coroutines first prevents a half-finished CoroutineShow from adding bubbles
		// after the panel has closed.
		StopAllCoroutines();
		m_InstantiateMap.Clear();
		SetEventListen(false);

		VoiceManager.instance.SetRecordEvent(null, null);

		AvatarManager.GetInstance().ClearNpc();
		MailManager.GetInstance().mCurIndex         = 0;
		// Resetting mLastCharId and mPrivateRed in the shared managers means the next open starts
		// with no remembered chat partner or private-chat red state.
		FriendManager.GetInstance().mLastCharId     = 0;
		FriendManager.GetInstance().mPrivateRed     = false;
	}

	private void FlushAvater()
	{
		// Clears the avatar flags, then re-applies an NPC avatar only to the sprite of the current
		// right tab. The invite tab and the Tab4 tab get none.
		AvatarManager.GetInstance().ClearFlag();

		if (null != m_NpcAvaterSp && m_CurRightTab == RightTab.Firend)
		{
			NpcAvaterManager.GetInstance().SetAvaterUI(m_NpcAvaterSp, "friends_panel", 0, 0);
		}
		if (null != mEnegyNpcAvaterSp && m_CurRightTab == RightTab.Enegy)
		{
			NpcAvaterManager.GetInstance().SetAvaterUI(mEnegyNpcAvaterSp, "friends_panel", 2, -1);
		}
	}

	private  void PlushUIListView(ClientEvent eve)
	{
		// The energy list is refreshed first and independently, so a GERefreshFriendList event
		// updates it even when the contact list view is missing.
		if (null != mTiliObj && mTiliObj.activeSelf)
		{
			FlushFriendEnergyList();
		}
		
		if (null == m_ListView)
		{
			return;
		}

		m_ListView.Clear();
		
		// mCurList is stored back into FriendManager, because the list items and
		// RefreshPrivateChat read it by index.
		FriendManager.GetInstance().mCurList = FriendManager.GetInstance().GetCurList(FriendManager.GetInstance().mFriendTab);
		if (null == FriendManager.GetInstance().mCurList)
		{
			return;
		}
		
		var isFindMiShu = false;

		// On the my-friend tab, one entry whose char_sign is "mishu" is kept at index 0. If none
		// is found in the current list, a blank FriendDate with that sign is inserted at the
		// front.
		if (FriendManager.GetInstance().mFriendTab == EFriendTab.EMyFriend)
		{
			for (var i = 0; i < FriendManager.GetInstance().mCurList.Count; i++)
			{
				if (FriendManager.GetInstance().mCurList[i] == null)
					continue;
				if (FriendManager.GetInstance().mCurList[i].char_sign.Equals("mishu"))
				{
					isFindMiShu = true;
					break;
				}
			}

			if (!isFindMiShu)
			{
				var fund = new FriendDate();
				fund.char_sign = "mishu";

				FriendManager.GetInstance().mCurList.Insert(0, fund);
			}
		}
		
		// AddItem only creates the given number of UIFriendItem rows. The rows take their data
		// from FriendManager.mCurList by index.
		m_ListView.AddItem<UIFriendItem>(FriendManager.GetInstance().mCurList.Count);

		
		//当前好友个数
		if (mFriendNum != null)
			mFriendNum.gameObject.SetActive(true);
		if (mFriendBg != null)
			mFriendBg.SetActive(true);

		if (FriendManager.GetInstance().mFriendTab == EFriendTab.EMyFriend)
		{
			if (mFriendNum != null)
			{
				// Subtracts the "mishu" entry, which is always present at this point. For example,
				// 6 list entries and a limit of 50 show "<label>5/50".
				var friendCount = FriendManager.GetInstance().mCurList.Count - 1;
				mFriendNum.text = string.Format("{0}{1}/{2}",
				                                StringManagerParser.instance().GetStaticStringVal("MyFriendNum"),
				                                friendCount.ToString(),
				                                FriendManager.GetInstance().GetFriendLimit().ToString());
			}
		}
		else if (FriendManager.GetInstance().mFriendTab == EFriendTab.EBlack)
		{
			if (mFriendNum != null)
			{
				mFriendNum.text = string.Format("{0}{1}/{2}",
				                                StringManagerParser.instance().GetStaticStringVal("MyBlackNum"),
				                                FriendManager.GetInstance().mCurList.Count.ToString(),
				                                FriendManager.GetInstance().mMyBlackLimit.ToString());
			}
		}
		else if (FriendManager.GetInstance().mFriendTab == EFriendTab.EEnemy)
		{
			if (mFriendNum != null)
			{
				// The enemy counter counts mEnemyList rather than mCurList, against the mMyEneny
				// limit.
				mFriendNum.text = string.Format("{0}{1}/{2}",
				                                StringManagerParser.instance().GetStaticStringVal("MyEnemyNum"),
				                                FriendManager.GetInstance().mEnemyList.Count.ToString(),
				                                FriendManager.GetInstance().mMyEneny.ToString());
			}
		}
		else
		{
			// Recent and add tabs have no counter, so the label and its background are hidden and
			// the first row is selected.
			if (mFriendNum != null)
				mFriendNum.gameObject.SetActive(false);
			if (mFriendBg != null)
				mFriendBg.SetActive(false);

            if (m_ListView != null)
				m_ListView.SetSelectByIndex(0);
		}
	}

	private void SetEventListen(bool bListen)
	{
		// Guards against double registration or double removal. The flag changes only after the
		// full set of handlers has been added or removed.
		if (bListen == mEveListen)
			return;

		if (bListen)
		{
			// GEGetFaceIcon and GEUIEXPRESSION both append text to the chat input. Only the
			// GEGetFaceIcon path (OnFaceChanged) enforces the face limit.
			Singleton<ClientEventManager>.GetInstance()
			                             .AddProcessFunction(GameEventID.GEGetFaceIcon, OnFaceChanged);
			Singleton<ClientEventManager>.GetInstance()
			                             .AddProcessFunction(GameEventID.GEFindFriendAns, FlushRecommon);
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GERefreshFriendList, PlushUIListView);
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GERefreshFriendChat, FlushChat);
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEAddFriendChat, OnAddFriendChat);
			Singleton<ClientEventManager>.GetInstance()
			                             .AddProcessFunction(GameEventID.GERefreshApplyList, FlushAddFriend);
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUIEXPRESSION, OnInsertExpression);

			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);

			Singleton<ClientEventManager>.GetInstance()
										 .AddProcessFunction(GameEventID.GERefreshPrivateChat, RefreshPrivateChat);
			Singleton<ClientEventManager>.GetInstance()
										 .AddProcessFunction(GameEventID.GERefreshFriendStatus, RefreshFriendStatus);
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GERefreshEnergy, RefreshFriendEnergy);

			mEveListen = true;
		}
		else
		{
			// Each RemoveProcessFunction must pass the same event id and handler as its
			// AddProcessFunction pair, or that handler keeps firing after close.
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGetFaceIcon, OnFaceChanged);
			Singleton<ClientEventManager>.GetInstance()
			                             .RemoveProcessFunction(GameEventID.GEFindFriendAns, FlushRecommon);
			Singleton<ClientEventManager>.GetInstance()
			                             .RemoveProcessFunction(GameEventID.GERefreshFriendList, PlushUIListView);
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GERefreshFriendChat, FlushChat);
			Singleton<ClientEventManager>.GetInstance()
			                             .RemoveProcessFunction(GameEventID.GEAddFriendChat, OnAddFriendChat);
			Singleton<ClientEventManager>.GetInstance()
			                             .RemoveProcessFunction(GameEventID.GERefreshApplyList, FlushAddFriend);
			Singleton<ClientEventManager>.GetInstance()
			                             .RemoveProcessFunction(GameEventID.GEUIEXPRESSION, OnInsertExpression);

			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);

			Singleton<ClientEventManager>.GetInstance()
										 .RemoveProcessFunction(GameEventID.GERefreshPrivateChat, RefreshPrivateChat);
			Singleton<ClientEventManager>.GetInstance()
										 .RemoveProcessFunction(GameEventID.GERefreshFriendStatus, RefreshFriendStatus);
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GERefreshEnergy, RefreshFriendEnergy);

			mEveListen = false;
		}
	}

	private  void RefreshMoneyInfo(ClientEvent eve)
	{
		PlushMoney();
	}
	
	private void PlushMoney()
	{
		// A missing trAnchor in Awake leaves this null, and money refreshes then do nothing.
		if (m_UserBalancePanel != null)
			m_UserBalancePanel.RefreshBalanceInfo();
	}

	/// <summary>
	///     点击好友列表时，隐藏聊天模块，显示列表
	/// </summary>
	/// <param name="sender"></param>
	private void OnClickFriendTab(ExUIWidget sender)
	{
		// Switches the right side to the friends area. The invite and energy areas are hidden so
		// only one area is visible at a time.
		if(null != mFriendObj)
			mFriendObj.SetActive(true);

		if(null != mInviteObj)
			mInviteObj.SetActive(false);

		if(null != mTiliObj)
			mTiliObj.SetActive(false);
		
		m_CurRightTab = RightTab.Firend;
		// The avatar is refreshed after m_CurRightTab is set, because FlushAvater picks its sprite
		// from that value.
		FlushAvater();
	}

	/// <summary>
	///     点击邀请有礼
	/// </summary>
	/// <param name="sender"></param>
	/// 
	private void OnClickInvite(ExUIWidget sender)
	{
		// Unlike the friend and energy tabs, this switch does not refresh the NPC avatar.
		if (null != mFriendObj)
			mFriendObj.SetActive(false);

		if (null != mInviteObj)
			mInviteObj.SetActive(true);

		if (null != mTiliObj)
			mTiliObj.SetActive(false);

		m_CurRightTab = RightTab.Invite;
	}

	/// <summary>
	///     点击邀请有礼
	/// </summary>
	/// <param name="sender"></param>
	/// 
	private void OnClickKakaoFriend(ExUIWidget sender)
	{
		// Hides the friend and energy areas and shows the same invitation object as the invite
		// tab, recording RightTab.Kakao as current. No avatar refresh follows.
		if (null != mFriendObj)
			mFriendObj.SetActive(false);

		if (null != mInviteObj)
			mInviteObj.SetActive(true);

		if (null != mTiliObj)
			mTiliObj.SetActive(false);

		m_CurRightTab = RightTab.Kakao;
	}

	/// <summary>
	///     点击体力
	/// </summary>
	/// <param name="sender"></param>
	private void OnClickTili(ExUIWidget sender)
	{
		// Shows the energy area, then rebuilds its list and avatar so the figures are current each
		// time the tab is opened.
		if (null != mFriendObj)
			mFriendObj.SetActive(false);

		if (null != mInviteObj)
			mInviteObj.SetActive(false);

		if(null != mTiliObj)
			mTiliObj.SetActive(true);

		m_CurRightTab = RightTab.Enegy;

		FlushFriendEnergyList();
		FlushAvater();
	}

	private void SetLabelText(UILabel ul, string str)
	{
		// Null-tolerant label setter, so callers can pass widgets that Awake may not have found.
		if (null != ul)
			ul.text = str;
	}

	/// <summary>
	///     刷新體力列表
	/// </summary>
	private void FlushFriendEnergyList()
	{
		// Without a user entity, nothing is written and the labels keep their previous text.
		var player = Singleton<EntityManager>.GetInstance().GetUserEntity();

		if (player == null)
			return;

		var sendNum     = 0;
		var acceptNum   = 0;

		FriendManager.GetInstance().GetFriendEnergyData(ref sendNum, ref acceptNum);

		// Each label reads "done/limit", with the limit taken from the player's VIP level. For
		// example, 3 sent at a level allowing 10 shows "3/10".
		var str = string.Format("{0}/{1}", sendNum.ToString(),
								VipManager.GetInstance().GetGiveEnergyByLvl(player.GetVipLevelValue()).ToString());

		SetLabelText(mGiveEnergyLabel, str);

		str = string.Format("{0}/{1}", acceptNum.ToString(),
							VipManager.GetInstance().GetGetEnergyByLvl(player.GetVipLevelValue()).ToString());

		SetLabelText(mGatherEnergyLabel, str);

		// The received-energy limit for the current level is the baseline that SetNextVipGetEnergy
		// looks beyond.
		SetNextVipGetEnergy(VipManager.GetInstance().GetGetEnergyByLvl(player.GetVipLevelValue()));

		if (null == mFriendEnergyListView)
			return;

		var energyList = FriendManager.GetInstance().GetFriendEnergyList();

		// An empty or null energy list returns before Clear, so the list view keeps its old rows
		// in that case.
		if (null == energyList || energyList.Count <= 0)
			return;

		// The energy rows read their data from FriendEnergyListViewDataManager, so the shared list
		// is set before the rows are created.
		FriendEnergyListViewDataManager.GetInstance().m_ListViewDataList = energyList;
		mFriendEnergyListView.Clear();

		var count = energyList.Count;
		mFriendEnergyListView.AddItem<CFriendEnergyItem>(count);
	}

	/// <summary>
	///     设置下一档等级赠送体力数
	/// </summary>
	/// <param name="GetNum"></param>
	private void SetNextVipGetEnergy(uint GetNum)
	{
		// get next vip lvl get num
		var user = Singleton<EntityManager>.GetInstance().GetUserEntity();
		// Walks up VIP levels from the next one and stops at the first level whose received-energy
		// limit is above GetNum, or at one that gives 0.
		if (user == null)
			return;

		// Example: at level 3 with limit 10, if level 4 gives 10 and level 5 gives 15, the loop
		// ends with step 2 and the label names level 5 with 15. If level 4 gives 0, step stays 1
		// and the label is cleared.
		var step = 1;

		while (true)
		{
			var nextVipLvlGetNum = VipManager.GetInstance().GetGetEnergyByLvl(user.GetVipLevelValue() + step);
			if (0 >= nextVipLvlGetNum)
				break;

			if (nextVipLvlGetNum > GetNum)
				break;

			++step;
		}

		// The value at the stopping level is read again: greater than 0 means a better level
		// exists, while 0 means the table ran out.
		if (VipManager.GetInstance().GetGetEnergyByLvl(user.GetVipLevelValue() + step) > 0)
		{
			if (mEnergyVipNoticLabel != null)
				mEnergyVipNoticLabel.text = string.Format(
				                                          StringManagerParser.instance().
				                                                              GetStaticStringVal("FriendEnergySendCount"),
				                                          (user.GetVipLevelValue() + step).ToString(),
				                                          VipManager.GetInstance()
				                                                    .GetGetEnergyByLvl(user.GetVipLevelValue() + step).
				                                                    ToString());
		}
		else
		{
			if (mEnergyVipNoticLabel != null)
				mEnergyVipNoticLabel.text = string.Empty;
		}
	}

	/// <summary>
	///     刷新体力列表状态
	/// </summary>
	private void FlushFriendEnergyListState()
	{
		// Re-renders every existing energy row in place without rebuilding the list.
		if (null != mFriendEnergyListView && mFriendEnergyListView.dataCount > 0)
		{
			for (var i = 0; i < mFriendEnergyListView.dataCount; i++)
			{
				mFriendEnergyListView.ChangeItem(i);
			}
		}
	}

	//チュートリアル
	private void OnClickPlayTwen()
	{
		// Opens the guidance window when the UI manager exists.
		if (GameUIManager.instance != null)
			GameUIManager.instance.ShowWindow("guidance_note_panel");
	}

	/// <summary>
	///     点击我的好友
	/// </summary>
	/// <param name="sender"></param>
	private void OnClickMyFriendTab(ExUIWidget sender)
	{
		// The my-friend, recent, enemy and black handlers share one pattern: show the contacts
		// area, hide the add area, clear the open chat, set mFriendTab, then rebuild the list.
		if (null != mContactObj)
			mContactObj.SetActive(true);

		if (null != mAddFriObj)
			mAddFriObj.SetActive(false);

		ClearChatObj();

		// mFriendTab must be set before PlushUIListView, which reads it to choose the list and the
		// counter text.
		FriendManager.GetInstance().mFriendTab = EFriendTab.EMyFriend;

		PlushUIListView(null);
	}

	/// <summary>
	///     点击最近联系
	/// </summary>
	/// <param name="sender"></param>
	private void OnClickLastTab(ExUIWidget sender)
	{
		if (null != mContactObj)
			mContactObj.SetActive(true);

		if (null != mAddFriObj)
			mAddFriObj.SetActive(false);

		ClearChatObj();

		FriendManager.GetInstance().mFriendTab = EFriendTab.ELately; //zui jin lian xi
		PlushUIListView(null);
	}

	/// <summary>
	///     点击添加
	/// </summary>
	/// <param name="sender"></param>
	private void OnClickAddTab(ExUIWidget sender)
	{
		// Shows the add area and sends a new recommendation query. The two lists are then redrawn
		// from the data already held, and the query's answer arrives later through GEFindFriendAns
		// and FlushRecommon.
		if (null != mContactObj)
			mContactObj.SetActive(false);

		if(null != mAddFriObj)
			mAddFriObj.SetActive(true);

		RecommendFriend();
		ClearChatObj();
		FlushAddFriend(null);
		FlushRecommon(null);
	}

	/// <summary>
	///     敌人
	/// </summary>
	/// <param name="sender"></param>
	private void OnEnemyBtn(ExUIWidget sender)
	{
		if (null != mContactObj)
			mContactObj.SetActive(true);

		if (null != mAddFriObj)
			mAddFriObj.SetActive(false);

		ClearChatObj();

		FriendManager.GetInstance().mFriendTab = EFriendTab.EEnemy;
		PlushUIListView(null);
	}

	/// <summary>
	///     黑名单
	/// </summary>
	/// <param name="sender"></param>
	private void OnBlackBtn(ExUIWidget sender)
	{
		if (null != mContactObj)
			mContactObj.SetActive(true);

		if (null != mAddFriObj)
			mAddFriObj.SetActive(false);

		ClearChatObj();

		FriendManager.GetInstance().mFriendTab = EFriendTab.EBlack;
		PlushUIListView(null);
	}

	/// <summary>
	///     刷新申请列表
	/// </summary>
	private  void FlushAddFriend(ClientEvent eve)
	{
		// Clears the search box on every apply-list refresh, including those triggered by server
		// events.
		if (null != mAddInput)
			mAddInput.value = string.Empty;

		if (null == FriendManager.GetInstance().mApplyList)
			return;

		// Iterates backwards so RemoveAt does not shift entries that have not been checked yet.
		// Applicants who are already friends are removed from the shared list.
		for (var i = FriendManager.GetInstance().mApplyList.Count - 1; i >= 0; i--)
		{
			if (FriendManager.GetInstance().mApplyList[i] == null)
				continue;
			if (FriendManager.GetInstance().mApplyList[i].char_base == null)
				continue;

			if (FriendManager.GetInstance().CheckIsFriend(FriendManager.GetInstance().mApplyList[i].char_base.char_id))
				FriendManager.GetInstance().mApplyList.RemoveAt(i);
		}

		// With no applications left, the empty-state tips show and the red dot is cleared.
		// Otherwise the dot is lit and the tips are hidden.
		if (FriendManager.GetInstance().mApplyList.Count <= 0)
		{
			if (null != mFriendsTips)
				mFriendsTips.SetActive(true);

			if (null != mMyAddRedObj)
				mMyAddRedObj.SetActive(false);

			if(null != mNoneApply)
				mNoneApply.SetActive(true);
		}
		else
		{
			if (null != mMyAddRedObj)
				mMyAddRedObj.SetActive(true);

			if (null != mFriendsTips)
				mFriendsTips.SetActive(false);

			if(null != mNoneApply)
				mNoneApply.SetActive(false);
		}

		if (null != mApplyNum)
			mApplyNum.text = string.Format(StringManagerParser.instance().GetStaticStringVal("NUMFRIEDN"),
			                               FriendManager.GetInstance().mApplyList.Count);

		// Raises GEFriendAdd after each refresh so other listeners can react to the changed apply
		// list.
		Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFriendAdd);

		if (null != mApplyList)
			mApplyList.Clear();

		for (var i = 0; i < FriendManager.GetInstance().mApplyList.Count; i++)
		{
			if (FriendManager.GetInstance().mApplyList[i] == null)
				continue;
			// Null entries are skipped, so the row count can be lower than the count shown in
			// mApplyNum.
			var item = mApplyList.AddElmToList<UIApplyItem>();
			if (null != item)
			{
				item.FlushDate(FriendManager.GetInstance().mApplyList[i]);
			}
		}
	}

	private void FlushRecommon(ClientEvent eve)
	{
		// A null or empty recommendation list still clears the old rows, so stale results do not
		// stay visible.
		if (FriendManager.GetInstance().mRecommonList == null ||
		    FriendManager.GetInstance().mRecommonList.Count == 0)
		{
			if(null!=mRecommendList)
				mRecommendList.Clear();
			return;
		}
		
		if(null!=mRecommendList)
			mRecommendList.Clear();

		for (var i = 0; i < FriendManager.GetInstance().mRecommonList.Count; i++)
		{
			if (FriendManager.GetInstance().mRecommonList[i] == null)
				continue;
			var item = mRecommendList.AddElmToList<UIApplyItem>();
			if (null != item)
			{
				// SetRecommod is called after FlushReDate on each row.
				item.FlushReDate(FriendManager.GetInstance().mRecommonList[i]);
				item.SetRecommod();
			}
		}
	}

	/// <summary>
	///     发送消息
	/// </summary>
	private void OnSendClick()
	{
		// The target id is read before the input is consumed. The add-contact request below is
		// sent even when the input is empty.
		var fullId = FriendChatManager.GetInstance().curFriendFullId;

		if (null != mInput && !string.IsNullOrEmpty(mInput.value))
		{
			var privateText = mInput.value.ToString();

			// FilterFace runs on the text before sending. The same filtered string is passed as
			// both display text and send text.
			privateText = ChatManager.GetInstance().FilterFace(privateText);

            SendChatMessage(privateText, privateText);
			mInput.value = string.Empty;
		}
		// Adds the partner to recent contacts unless CheckIsLast already finds them there.
		if (!FriendManager.GetInstance().CheckIsLast(fullId))
			MsgFriend.SendAddContach(fullId);

		ResetInput();
	}

	/// <summary>
	///     重置清空输入框
	/// </summary>
	private void ResetInput()
	{
		// Resets the face counter that OnFaceChanged checks, so the face limit applies per message
		// rather than per session.
		mFaceCount = 0;
		if (null != mInput)
		{
			mInput.value = string.Empty;
		}
	}

	/// <summary>
	///     刷新私聊
	/// </summary>
	private void RefreshPrivateChat(ClientEvent eve)
	{
		// The event's first parameter is the partner's char id. The row with that id in mCurList
		// is refreshed and selected, and the recent-contact dot is lit.
		if (eve == null)
			return;

		var charId = new ulong();

		eve.GetParameter<ulong>(ref charId, 0);

		for (var i = 0; i < FriendManager.GetInstance().mCurList.Count; i++)
		{
			if (FriendManager.GetInstance().mCurList[i] == null)
				continue;
			if (FriendManager.GetInstance().mCurList[i].char_base == null)
				continue;
			if (FriendManager.GetInstance().mCurList[i].char_base.char_id == charId)
			{
				if (null == m_ListView)
					return;

				m_ListView.ChangeAllItem();
				m_ListView.SetSelectByIndex(i);

				if(null != mLastRedObj)
					mLastRedObj.SetActive(true);

				break;
			}
		}
	}

	private void RefreshFriendStatus(ClientEvent eve)
	{
		if (eve == null)
			return;

		// The first parameter is a row index. It is used only when mIsRefreshStatus is false;
		// otherwise the list is reloaded and every row refreshed.
		var index = 0;
		eve.GetParameter<int>(ref index, 0);

		
		if (null == m_ListView)
			return;

		if (FriendManager.GetInstance().mIsRefreshStatus)
		{
			FriendManager.GetInstance().mCurList = FriendManager.GetInstance().GetCurList(FriendManager.GetInstance().mFriendTab);
			m_ListView.ChangeAllItem();
		}
		else
			m_ListView.ChangeItem(index);

		// The flag is consumed here, so one full reload happens per request set in FriendManager.
		FriendManager.GetInstance().mIsRefreshStatus = false;
	}

	/// <summary>
	///     刷新体力
	/// </summary>
	private void RefreshFriendEnergy(ClientEvent eve)
	{
		#region 刷新体力列表信息
		
		var player = Singleton<EntityManager>.GetInstance().GetUserEntity();

		if (player == null)
			return;

		var sendNum     = 0;
		var acceptNum   = 0;

		// Repeats the label update from FlushFriendEnergyList without rebuilding the rows. Only
		// one row is refreshed below.
		FriendManager.GetInstance().GetFriendEnergyData(ref sendNum, ref acceptNum);

		var str = string.Format("{0}/{1}", sendNum.ToString(),
								VipManager.GetInstance().GetGiveEnergyByLvl(player.GetVipLevelValue()).ToString());

		SetLabelText(mGiveEnergyLabel, str);

		str = string.Format("{0}/{1}", acceptNum.ToString(),
							VipManager.GetInstance().GetGetEnergyByLvl(player.GetVipLevelValue()).ToString());

		SetLabelText(mGatherEnergyLabel, str);
		
		SetNextVipGetEnergy(VipManager.GetInstance().GetGetEnergyByLvl(player.GetVipLevelValue()));

		// A null event stops after the labels, because the row to refresh is named by the event's
		// char id.
		if (eve == null)
			return;

		#endregion
		
		var charId = new ulong();

		var index = 0;
		eve.GetParameter<ulong>(ref charId, 0);

		if (null        == FriendEnergyListViewDataManager.GetInstance().m_ListViewDataList ||
		    0 >= FriendEnergyListViewDataManager.GetInstance().m_ListViewDataList.Count)
			return;

		for (var i = 0; i < FriendEnergyListViewDataManager.GetInstance().m_ListViewDataList.Count; i++)
		{
			if (FriendEnergyListViewDataManager.GetInstance().m_ListViewDataList[i] == null)
				continue;

			if (FriendEnergyListViewDataManager.GetInstance().m_ListViewDataList[i].char_base == null)
				continue;

			// Ids are matched with IsShortIdEqual rather than ==.
			if (FriendManager.IsShortIdEqual(charId,
			                                 FriendEnergyListViewDataManager.GetInstance().m_ListViewDataList[i].
			                                                                 char_base.
			                                                                 char_id))
			{
				// If no row matches, index stays 0 and the first row is refreshed instead.
				index = i;
				break;
			}
		}

		if (null == mFriendEnergyListView)
			return;
		mFriendEnergyListView.ChangeItem(index);
	}

	/// <summary>
	///     刷新聊天内容
	/// </summary>
	private  void OnAddFriendChat(ClientEvent eve)
	{
		// Incoming chats are ignored while the panel object is inactive, and also when they belong
		// to a friend other than the open one.
		if (eve == null || !gameObject.activeSelf)
			return;

		var chat = eve.GetParameter<FriendChatInfo>(0);

		if (FriendManager.GetInstance().mFriendInfo == null ||
		    FriendManager.GetInstance().mFriendInfo.char_base == null)
		{
			return;
		}

		if (chat != null && (chat.contentList != null) && FriendManager.IsShortIdEqual(chat.fullId, FriendManager.GetInstance().mFriendInfo.char_base.char_id))
		{
			var count = chat.contentList.Count;

			// The newest entry is shown only when content and time lists have the same length. For
			// example, 3 contents and 3 times append contentList[2].
			if ((0 < count) && (count == chat.timeList.Count))
			{
				var isNeedMove = false;
				// Whether to auto-scroll is decided before the bubble is added: only a panel
				// already at its origin position follows the new message.
				if ((null != mDragPanel) && mDragPanel.IsOriginePos())
					isNeedMove = true;
				// isAddChat is set so RefreshChat saves the log, including this received message.
				isAddChat = true;
				AddMessage(MessageType.Friend,
				           FriendManager.GetInstance().mFriendInfo.char_base.char_job,
				           chat.contentList[count - 1], chat.name, chat.headIcon);

				if ((null != mDragPanel) && isNeedMove)
					mDragPanel.MoveToBottom();
			}

			// Called whenever the chat belongs to the open friend, even if no bubble was appended.
			FriendChatManager.GetInstance().ClickFriendButtonShowSS();
		}
	}
	
	private void SendChatMessage(string privateText, string sendText)
	{
		// Also used as the voice-message callback registered in OnVoicePress, so both typed and
		// voice messages pass these checks.
		if (FriendManager.GetInstance().mFriendInfo == null ||
		    FriendManager.GetInstance().mFriendInfo.char_base == null)
		{
			MessageCodeMgr.GetInstance().ShowMessage("NOT_FRIEND");
			return;
		}

		// The message is refused unless the online bit is set in char_state. In that case only the
		// message code is shown.
		if (0 == (FriendManager.GetInstance().mFriendInfo.char_base.char_state & (uint) EBase.ECharBase_IsOnline))
		{
			MessageCodeMgr.GetInstance().ShowMessage("105369");
			return;
		}

		// sendText is passed by ref, so the voice check below reads the value after
		// SendPrivateChat returns.
		MsgChat.SendPrivateChat(FriendManager.GetInstance().mFriendInfo.char_base.char_id, ref sendText);

		var charSummary = GameClient.GetInstance().GetSelectChar();

		if (charSummary != null)
		{
			// Voice messages keep the raw "Voice$$" text so RefreshChat can parse it. Typed text
			// has its expression codes converted for display.
			if (!sendText.Contains("Voice$$"))
			{
				ExpressionManager.GetInstance().PhraseExpressions(ref privateText);
			}
			else
			{
				privateText = sendText;
			}

			var isNeedMove = false;

			isAddChat = true;
			// The own bubble uses the selected character's role, name and own head file, and it
			// always scrolls the view to the bottom.
			AddMessage(MessageType.Self, charSummary.VisualPropB.Role, privateText, charSummary.Name,
			           NewCharInfoManager.GetInstance().GetSelfFileID());
			isNeedMove = true;

			if (isNeedMove && (null != mDragPanel))
				mDragPanel.MoveToBottom();
		}
	}
	
	/// <summary>
	///     添加消息
	/// </summary>
	/// <param name="msgType"></param>
	/// <param name="job"></param>
	/// <param name="content"></param>
	/// <param name="Tname"></param>
	/// <param name="headicon"></param>
	private  void AddMessage(MessageType msgType, int job, String content, string Tname, String headicon)
	{
		// Only Self and Friend have templates. MessageType.Unknow leaves msgItem null, so nothing
		// is added.
		GameObject msgItem = null;
		if (msgType == MessageType.Self)
		{
			msgItem = NGUITools.AddChild(mParentObj, mSelfPrefab);
		}
		else if (msgType == MessageType.Friend)
		{
			msgItem = NGUITools.AddChild(mParentObj, mFriendPrefab);
		}

		if (null != msgItem)
		{
			// mInvalidWords holds one word per CRLF-separated line. Each word found in the content
			// is replaced with replaceStr before display.
			var splitArr = ChatManager.GetInstance().mInvalidWords.Trim().Split(new[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries);

			for (uint i = 0; i < splitArr.Length; i++)
			{
				if (content.Contains(splitArr[i]))
				{
					content = content.Replace(splitArr[i], ChatManager.GetInstance().replaceStr);
				}
			}

			RefreshChat(msgItem, job, content, msgType, Tname, headicon);
			mChatObjList.Add(msgItem);

			// Once the bubble count exceeds ChatMaxInfoCount, the oldest bubble is removed and
			// destroyed. For example, with a limit of 50, the 51st message drops bubble 0.
			if (mChatObjList.Count > xyjClient.Setting.Chat.ChatMaxInfoCount)
			{
				var oldObj = mChatObjList[0];

				if (null != oldObj)
				{
					mChatObjList.RemoveAt(0);
					UnityEngine.Object.Destroy(oldObj);
				}
			}
		}
	}

	/// <summary>
	///     刷新聊天
	/// </summary>
	/// <param name="go"></param>
	/// <param name="job"></param>
	/// <param name="content"></param>
	/// <param name="msgType"></param>
	/// <param name="Tname"></param>
	/// <param name="headicon"></param>
	private void RefreshChat(GameObject go, int job, String content, MessageType msgType, String Tname,
	                         String headicon)
	{
		// Returns before activating the clone when the info list is null, which leaves that clone
		// inactive.
		if (null == mUIChatInfoList)
			return;

		Vector3 vec = Vector3.zero;
		float   curChatHeight = 0f;

		go.SetActive(true);

		var voiceTime = go.GetChildComponent<UILabel>("voice/time");
		var voiceSS   = go.GetChild("voice");

		var voiceContent = go.GetChildComponent<ExUIRichLabel>("l2");
		var content1     = go.GetChildComponent<ExUIRichLabel>("l0");

		ExUIRichLabel contentLabel;
#region 设置内容
		var otherHeight = 0;
		var otherWidth  = 0;
		
		// Voice content is expected as colon-separated parts, with part 1 as seconds, part 2 as
		// display text and part 3 as the record id. Example: "Voice$$:5:hi:rec1" gives Time 5,
		// label "hi" and a background named "rec1".
		if (content.Contains("Voice$$"))
		{
			if (null != voiceSS)
				voiceSS.SetActive(true);
			if (null != voiceContent)
				voiceContent.gameObject.SetActive(xyjClient.mADIDConfg.VoiceChat);
			if (null != content1)
				content1.gameObject.SetActive(false);

			var voiceBg = voiceSS.GetChildUISprite("bg");
			
			contentLabel = voiceContent;
			// The unparsed string is kept for the saved log, so a replay can parse it again.
			string saveStr = content;
			otherWidth = 26;

			int Time = 0;
			
			var contentArr = content.Split(new[] {':'});
			if (contentArr.Length >= 4)
			{
				int.TryParse(contentArr[1], out Time);

				content = contentArr[2];
				if (null != voiceBg)
					voiceBg.name = contentArr[3];
			}
			// The bubble width grows 3 per second from 42. For example, 5 seconds gives 57 by 42.
			if (null != voiceBg)
				voiceBg.SetDimensions(42 + 3 * Time, 42);
			if (null != voiceTime)
				voiceTime.text = Time + "s";
			if (null != voiceBg)
				UIEventListener.Get(voiceBg.gameObject).onClick = OnVoiceBgClick;
			// An empty head icon name falls back to "head_tex". The info record stores that
			// fallback.
			if(headicon.Equals(string.Empty))
				headicon = "head_tex";

			var ei = new UIExChatInfo(msgType, Tname, saveStr, job, contentLabel, headicon);
			mUIChatInfoList.Add(ei);
		}
		else
		{
			if (null != voiceSS)
				voiceSS.SetActive(false);
			if (null != voiceContent)
				voiceContent.gameObject.SetActive(false);
			if (null != content1)
				content1.gameObject.SetActive(true);
			if (null != voiceTime)
				voiceTime.gameObject.SetActive(false);
			contentLabel = content1;

			if(headicon.Equals(string.Empty))
				headicon = "head_tex";
			
			var ei = new UIExChatInfo(msgType, Tname, content, job, contentLabel, headicon);
			mUIChatInfoList.Add(ei);
		}

		if (msgType == MessageType.Friend)
		{
			// Friend bubbles get 38 extra height; self bubbles get none.
			otherHeight = 38;
		}
		
		var nameLabel  = go.GetChildUILabel("name");
		var bg         = go.GetChildUISprite("ss0");

		if (null != contentLabel)
			contentLabel.text = content;
		if (null != nameLabel)
			nameLabel.text = Tname;

		if (bg != null && contentLabel != null)
		{
			var lineList = contentLabel.GetRichLineList();
			vec            = bg.localSize;
			// Height is the rich text's full line height plus the sprite's top and bottom borders
			// plus otherHeight. For example, text 60 high with borders 10 and 10 in a friend
			// bubble gives 118.
			vec.y          = curChatHeight = lineList.GetHeight(0, lineList.GetLineCount() - 1) + bg.border.y + bg.border.w + otherHeight;
			// Width is the shown text width plus the left and right borders, plus 26 for voice
			// bubbles.
			vec.x          = contentLabel.GetShowWidth() + bg.border.x + bg.border.z + otherWidth;
			
			bg.SetDimensions((int) vec.x, (int) vec.y);
		}

#endregion

		var headicon_ss   = go.GetChildUISlicedSprite("it1/ss_icon");

		// Each bubble's head icon is tracked in mHeadIconList so ClearChatObj and OnRemove can
		// clear it later.
		HeadIconBase headIcon = new HeadIconBase();
		if (mHeadIconList == null)
			mHeadIconList = new List<HeadIconBase>();
		mHeadIconList.Add(headIcon);

		var txHeaderSp = go.GetChildUITexture("it1/head_tex");
		if (null != headIcon && null != headicon_ss)
		{
			headIcon.SetIcon(headicon_ss, txHeaderSp);

			// Jobs 1, 4 and 5 pass 0 as the first icon argument, and jobs 2, 3 and 6 pass 1. Any
			// other job leaves the icon without data.
			switch (job)
			{
				case 1:
				case 4:
				case 5:
					headIcon.SetIconData(0, job, headicon);
					break;
				case 2:
				case 3:
				case 6:
					headIcon.SetIconData(1, job, headicon);
					break;
				default:
					break;
			}
		}

		// Tapping one's own head opens the property window. Tapping the friend's head opens that
		// friend's character menu.
		if (msgType == MessageType.Self)
		{
			var head_btn = go.GetChildExUIButton("it1/b1");
			if (null != head_btn)
				head_btn.OnButtonClick = OnClickHead;
		}
		else
		{
			var head_btn = go.GetChildExUIButton("it1/b1");
			if (null != head_btn)
				head_btn.OnButtonClick = OnClcikOpBtn;
		}

		vec = go.transform.localPosition;
		// Bubbles stack downward from 0. After a 118-high bubble with an interval of 10, the next
		// one sits at -128.
		vec.y = mChatPosition;
		go.transform.localPosition = vec;

		mChatPosition -= curChatHeight + xyjClient.Setting.ChatItemInterval;

		//存到本地
		if (isAddChat && FriendManager.GetInstance().mFriendInfo != null && FriendManager.GetInstance().mFriendInfo.char_base != null)
			CChatLog.SaveExChatInfo(FriendManager.GetInstance().mFriendInfo.char_base.char_id, mUIChatInfoList);
	}

	/// <summary>
	///     头像点击弹出属性
	/// </summary>
	private void OnClickHead()
	{
		GameUIManager.instance.ShowWindow("property_background_panel");
	}

	private void OnClcikOpBtn()
	{
		// Fills the shared other-character info from the open friend's base data. Team id is
		// forced to 0 and the army check button is off.
		if (FriendManager.GetInstance().mFriendInfo == null || FriendManager.GetInstance().mFriendInfo.char_base == null)
			return;
		var tempData = FriendManager.GetInstance().mFriendInfo.char_base;

		var isShowCheckArmyBtn = false;

		var otherInfo = OtherCharManager.GetInstance().GetOtherCharInfo();
		otherInfo.Clear();

		otherInfo.playerId  = tempData.char_id;
		otherInfo.name      = tempData.char_name;
		otherInfo.teamid    = 0;
		otherInfo.power     = tempData.char_battlescore;
		otherInfo.guildName = tempData.guild_name;
		otherInfo.camp      = tempData.char_camp;
		otherInfo.role      = (ERole) tempData.char_job;
		otherInfo.sex       = (ESex) tempData.char_gender;
		otherInfo.level     = tempData.char_level;
		otherInfo.headName  = tempData.head_icon;

		OtherCharManager.GetInstance().ShowOtherCharMenuRequest(otherInfo, isShowCheckArmyBtn);
	}

	/// <summary>
	///     插入表情回调
	/// </summary>
	/// <param name="eve"></param>
	private void OnInsertExpression(ClientEvent eve)
	{
		// Appends the event's expression text to the input without checking the face limit.
		if (gameObject.activeSelf && eve != null && null != mInput)
		{
			var expression = String.Empty;
			eve.GetParameterString(ref expression, 0);
			mInput.value = mInput.value + expression;
		}
	}

	#region Voice

	/// <summary>
	/// One chat line as stored in the log: who sent it, raw content, job, head icon and the label
	/// it was drawn into.
	/// </summary>
	public class UIExChatInfo
	{
		public MessageType msgType;
		public string      name;
		public string      content;
		public ExUIRichLabel richlabel;
		public int         job;

		public String  headicon;

		public UIExChatInfo(MessageType type, string name, string content, int job, ExUIRichLabel label, string headIcon)
		{
			msgType = type;
			this.name    = name;
			this.content = content;
			this.richlabel = label;
			this.job = job;
			headicon = headIcon;
		}
	}

	/// <summary>
	///     频道消息点击回调
	/// </summary>
	/// <param name="go"></param>
	public void OnVoiceBgClick(GameObject go)
	{
		//点击持续 播放
		if (VoiceManager.instance.mIsVoicePlaying)
		{
			VoiceManager.instance.StopVoice();
		}
		else
		{
			var path = go.name;
			VoiceManager.instance.PlayVoice(path);
		}
	}

	/// <summary>
	///     按下语音圈
	/// </summary>
	/// <param name="go"></param>
	/// <param name="isPressed"></param>
	public void OnVoicePress(GameObject go, bool isPressed)
	{
		// Registers SendChatMessage as the result callback before recording starts. Releasing the
		// button stops recording, and the voice manager then delivers the result.
		if (isPressed)
		{
			VoiceManager.instance.SetMessageDlg(SendChatMessage);
			VoiceManager.instance.StartRecord(TChatChannel.privateChat, FriendChatManager.GetInstance().curFriendFullId);
		}
		else
		{
			VoiceManager.instance.StopRecord();
		}
	}

	/// <summary>
	///     点击表情按钮打开表情窗口
	/// </summary>
	private void OnExpressionBtnClick()
	{
		GameUIManager.instance.ShowWindow("expression_panel");
	}

	#endregion

	//添加好友

	// 点击查找按钮
	private void RecommendFriend()
	{
		// Sends the search request; the answer arrives through GEFindFriendAns and is drawn by
		// FlushRecommon.
		FriendManager.GetInstance().FindCondition();
	}

	private void OnFindClick()
	{
		// An empty search box shows a format error instead of sending a request.
		if (null != mAddInput && mAddInput.value != string.Empty)
		{
			MsgFriend.SendFriendSearch(mAddInput.value.ToString());
		}
		else
		{
			MessageCodeMgr.GetInstance().ShowMessage("FRIEND_FIND_FORMAT_ERROR");
		}
	}

	private void AllAddFriend()
	{
		// Sends an agree reply for each application. The local list is left unchanged here.
		if (null == FriendManager.GetInstance().mApplyList)
			return;

		for (var i = 0; i < FriendManager.GetInstance().mApplyList.Count; i++)
		{
			if (FriendManager.GetInstance().mApplyList[i] == null)
				continue;
			if (FriendManager.GetInstance().mApplyList[i].char_base == null)
				continue;
			MsgFriend.SendAddFriendAck(FriendManager.GetInstance().mApplyList[i].char_base.char_id,
			                           EFriendAck.enFriend_Agree);
		}
	}

	/// <summary>
	/// Sends a cancel reply for each application, then clears the list locally and redraws, so the
	/// add area empties without waiting for the server.
	/// </summary>
	private void AllDelFriend()
	{
		if (null == FriendManager.GetInstance().mApplyList)
			return;

		for (var i = 0; i < FriendManager.GetInstance().mApplyList.Count; i++)
		{
			if (FriendManager.GetInstance().mApplyList[i] == null)
				continue;
			if (FriendManager.GetInstance().mApplyList[i].char_base == null)
				continue;
			MsgFriend.SendAddFriendAck(FriendManager.GetInstance().mApplyList[i].char_base.char_id,
			                           EFriendAck.enFriend_Cancle);
		}
		FriendManager.GetInstance().mApplyList.Clear();
		FlushAddFriend(null);
	}
	
	private void OnClickClose()
	{
		// Closes through the UI manager's rollback path, which triggers the panel's own close
		// handling.
		GameUIManager.instance.CloseWindowToRollback("friends_panel");
	}

	/// <summary>
	///     刷新聊天
	/// </summary>
	/// <param name="eve"></param>
   private  void FlushChat(ClientEvent eve)
    {
        // Opening a chat needs a selected friend. Without one, the event does nothing.
        if (FriendManager.GetInstance().mFriendInfo == null || FriendManager.GetInstance().mFriendInfo.char_base == null)
		{
			return;
		}

		FriendChatManager.GetInstance()
						 .ShowFriendChatPanel(FriendChatOpenType.FriendBtnClick,
											  FriendManager.GetInstance().mFriendInfo.char_base.char_id,
											  FriendManager.GetInstance().mFriendInfo.char_base.char_name);

		// Old bubbles are cleared before the log is replayed, so the view shows only the newly
		// opened friend's messages.
		ClearChatObj();

		// Installs the playback callbacks that OnShow and OnClose reset to null.
		VoiceManager.instance.SetRecordEvent(PlayRecordEvent, PlayRecordEventEnd);
		
		if (null != mNone)
			mNone.SetActive(false);

		if (null != mInput)
			mInput.gameObject.SetActive(true);

		if (null != mSendBtn)
			mSendBtn.gameObject.SetActive(true);
		
		if (null != mVoiceSend)
			mVoiceSend.SetActive(true);
		
		if (null != mEmotion)
			mEmotion.gameObject.SetActive(true);

		// 清除红点提示
		if (FriendManager.GetInstance().mFriendTab == EFriendTab.EMyFriend)
		{
			// Opening a chat from the my-friend list clears its dot and calls CheckLast. Opening
			// from the recent list clears the recent dot and calls CheckFriend.
			if (null != mMyFriendRedObj)
				mMyFriendRedObj.SetActive(false);

			FriendManager.GetInstance().CheckLast(FriendManager.GetInstance().mFriendInfo.char_base.char_id);
		}

		if (FriendManager.GetInstance().mFriendTab == EFriendTab.ELately)
		{
			if (null != mLastRedObj)
				mLastRedObj.SetActive(false);
			FriendManager.GetInstance().CheckFriend(FriendManager.GetInstance().mFriendInfo.char_base.char_id);
		}

		// Stopping first keeps a previous replay from interleaving its bubbles with this one.
		StopAllCoroutines();
		StartCoroutine(CoroutineShow());
	}

	private IEnumerator CoroutineShow()
	{
		// Job 1 is the default when no friend data exists. The job is only used for the unread
		// messages added below.
		int mJob = 1;
		
		if (FriendManager.GetInstance().mFriendInfo == null)
		{
			mJob = 1;
		}
		else if (FriendManager.GetInstance().mFriendInfo.char_base == null)
		{
			mJob = 1;
		}
		else
		{
			mJob = FriendManager.GetInstance().mFriendInfo.char_base.char_job;
		}

		FriendChatManager msg = FriendChatManager.GetInstance();

		chatInfoList = CChatLog.LoadChatInfo(msg.curFriendFullId);

		if (chatInfoList != null && chatInfoList.Count > 0)
		{
			int maxCount = chatInfoList.Count;
			int i = 0;
			// Only the last 30 logged lines are replayed. For example, 45 entries start at index
			// 15.
			if (maxCount > 30)
			{
				i = maxCount - 30;
			}
			UIExChatInfo chatInfo = null;

			while(i < maxCount)
			{
				chatInfo = chatInfoList[i];
				// Replayed lines are added with isAddChat off, so loading the log does not save it
				// again.
				isAddChat = false;
				AddMessage(chatInfo.msgType,
						   chatInfo.job,
						   chatInfo.content, chatInfo.name, chatInfo.headicon);
				// Yields a frame when i is a multiple of 4, spreading the bubble creation over
				// several frames.
				if (i % 4 == 0)
				{
					yield return 0;
				}
				i++;
			}
		}

		// When the chat was opened by the friend button, the unread messages held by
		// FriendChatManager are appended and saved, then marked as shown.
		if (msg.openType == FriendChatOpenType.FriendBtnClick)
		{
			var curFriendChatInfo = msg.GetNextChatInfoBy(msg.curFriendFullId);
			
			if (curFriendChatInfo != null && FriendManager.IsShortIdEqual(curFriendChatInfo.fullId, msg.curFriendFullId))
			{
				var maxCount = curFriendChatInfo.contentList.Count;
				int i = 0;
				if (maxCount == curFriendChatInfo.timeList.Count)
				   {
					while(i < maxCount)
					   {
						isAddChat = true;
						AddMessage(MessageType.Friend, mJob, curFriendChatInfo.contentList[i], curFriendChatInfo.name, curFriendChatInfo.headIcon);
						if (i % 4 == 0)
						{
							yield return 0;
						}
						i++;
					}
				}
				
				msg.ClickFriendButtonShowSS();
			}
		}
		if (mDragPanel != null)
			mDragPanel.MoveToBottom();
	}

	/// <summary>
	///     清除聊天前面的对象
	/// </summary>
	private  void ClearChatObj()
	{
		// Destroys every bubble and clears the log mirror, so the next message starts again at y
		// 0.
		mChatPosition    = 0f;

		for (int i = 0, length = mChatObjList.Count; i < length; i++)
		{
			GameObject go = mChatObjList[i];

			if (null != go)
			{
				go.SetActive(false);
				UnityEngine.Object.Destroy(go);
				mChatObjList[i] = null;
			}
		}
		mChatPosition = 0f;
		mChatObjList.Clear();
		mUIChatInfoList.Clear();

		if (mHeadIconList != null)
		{
			for (var i = 0; i < mHeadIconList.Count; i++)
			{
				if (mHeadIconList[i] != null)
				{
					mHeadIconList[i].Clear();
					mHeadIconList[i] = null;
				}
			}
		}
		mHeadIconList = new List<HeadIconBase>();
	}

	private void PlayRecordEvent(string recordId, string time)
	{
		// Builds the playing-state text for the record. RefushString then receives it keyed by the
		// record id.
		var refString = VoiceManager.instance.GetPlayStateString(true, recordId, time, true);
		RefushString(recordId, refString);
	}

	private void PlayRecordEventEnd(string recordId, string time)
	{
		// Same as PlayRecordEvent, but builds the stopped-state text.
		var refString = VoiceManager.instance.GetPlayStateString(false, recordId, time, true);
		RefushString(recordId, refString);
	}

	private void RefushString(string child, string refString)
	{
		if (string.IsNullOrEmpty(child))
			return;
        
	}

	/// <summary>
	///     表情变化回调（自动添加聊天内容）
	/// </summary>
	/// <param name="eve"></param>
	private void OnFaceChanged(ClientEvent eve)
	{
		// Each face appended increments mFaceCount. At ChatFaceMax, further faces show the
		// FACE_TOOMUCH message until ResetInput runs after sending.
		if (gameObject.activeSelf && eve != null && null != mInput)
		{
			var expression = String.Empty;
			eve.GetParameterString(ref expression, 0);
			if (mFaceCount >= xyjClient.Setting.ChatFaceMax)
			{
				MessageCodeMgr.GetInstance().ShowMessage("FACE_TOOMUCH");
				return;
			}
			++mFaceCount;
			mInput.value = mInput.value + expression;
		}
	}
	
	/// <summary>
	/// Selects the bubble template in AddMessage and the head-button action in RefreshChat. Unknow
	/// produces no bubble.
	/// </summary>
	public enum MessageType
	{
		Unknow = 0,
		Self   = 1, //自己
		Friend = 2, //好友
	}

	/// <summary>
	/// Records which right-side area is shown; FlushAvater reads it.
	/// </summary>
	public enum RightTab
	{
		Firend,
		Enegy,
		Invite,
		Kakao
	}

	/// <summary>
	/// Y position for the next bubble. It only decreases as bubbles are added, and ClearChatObj
	/// resets it to 0.
	/// </summary>
	private float                                 mChatPosition = 0f;
	/// <summary>
	/// Bubble objects in display order. Index 0 is the oldest, and AddMessage trims from the front.
	/// </summary>
	private List<GameObject>                      mChatObjList  = new List<GameObject>();
	/// <summary>
	/// Lines drawn for the open friend, which CChatLog.SaveExChatInfo saves.
	/// </summary>
	private List<UIExChatInfo>                    mUIChatInfoList  = new List<UIExChatInfo>();
	/// <summary>
	/// Log loaded for the current friend by CoroutineShow.
	/// </summary>
	private List<UIExChatInfo>                    chatInfoList;
	private List<HeadIconBase>                    mHeadIconList = new List<HeadIconBase>();

	/// <summary>
	/// Static red-dot objects, shared by every instance of the panel and nulled in OnRemove.
	/// </summary>
	public static GameObject mMyAddRedObj;
	public static GameObject mLastRedObj;
	public static GameObject mMyFriendRedObj = null;

	private GameObject        mFriendRedDot = null;
	private GameObject        mTiliRedDot = null;
	private ExUITab           mFriendBtn;
	private ExUITab           mInvite;
	private ExUITab           mKakaoTab;
	private GameObject        mFriendObj;
	private ExUITab           mMyFriendBtn;
	private ExUITab           mLastLinkBtn;
	private ExUITab           mEnemyBtn;
	private ExUITab           mBlackBtn;
	private ExUITab           mAddFriendBtn;
	private GameObject        mContactObj;
	private GameObject        mAddFriObj;
	private UIInput           mInput;
	private ExUIDraggablePanel mDragPanel;
	private GameObject        mVoiceSend;
	private UIButton           mEmotion;
	private UIInput           mAddInput;
	private ExUIListViewTest    mRecommendList;
	private UIListView        m_ListView = null;
	private ExUIListViewTest    mApplyList;
	private GameObject        mParentObj;
	private GameObject        mSelfPrefab;
	private GameObject        mFriendPrefab;
	private GameObject        mTimePrefab;
	private GameObject        mFriendsTips;
	private UILabel           mApplyNum;
	private GameObject        mNoneApply  = null;
	private UILabel           mFriendNum;
	private GameObject        mFriendBg;
	/// <summary>
	/// Faces appended since the last send; compared against ChatFaceMax.
	/// </summary>
	private int mFaceCount = 0;
	private GameObject mInviteObj;
	private GameObject mNone = null;
	private UIButton   mSendBtn = null;
	private UISlicedSprite m_NpcAvaterSp = null;
	private RightTab m_CurRightTab  = RightTab.Firend;
	
	private List<CFriendItem>     m_FriendItemList   = new List<CFriendItem>();

	private List<FriendDate>[] m_FriendMap;
	/// <summary>
	/// Cleared in OnClose.
	/// </summary>
	List<List<FriendDate>> m_InstantiateMap = new List<List<FriendDate>>();

	private CUserBalancePanel m_UserBalancePanel = null;

	/// <summary>
	/// True while the event handlers are registered; SetEventListen checks it.
	/// </summary>
	private bool mEveListen  = false;
	/// <summary>
	/// When true, RefreshChat saves the chat log. Live messages set it, and replayed log lines
	/// clear it.
	/// </summary>
	private bool isAddChat = false;

	private GameObject mTiliObj;
	private ExUITab mTili;
	private UILabel mGiveEnergyLabel;
	private UILabel mGatherEnergyLabel;
	private UILabel mEnergyVipNoticLabel;
	private UIListView mFriendEnergyListView;
	private UISlicedSprite mEnegyNpcAvaterSp;
}
