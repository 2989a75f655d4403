/*
 * Drives an invitation panel. It finds buttons, tabs, an input and reward slots by child path,
 * then fills them from the InviteManager singleton. Two event subscriptions keep it current. The
 * GEInviteCodeChange handler lives from Awake to OnRemove, while the GEKaKaoCodeChange handler
 * lives only between OnShow and OnClose. Showing the panel presses the first tab, asks for fresh
 * invite counts and rebuilds the second list. A code change refreshes the code and expiry labels
 * and both reward lists, whose rows are InvitaItem instances that mark each tier as reached or not
 * from the current invite count.
 */
using UnityEngine;
using System.Collections.Generic;
using BellaZo;
using Common;
using T3GameClient;


public class CInvitaPanel : TempPanelBase
{
    /// <summary>
    /// MAXAWARD sets both the length of mAwardItem and how many "gift/reward/itN" children are
    /// looked up, it0 through it4, so changing it changes which children get a slot.
    /// </summary>
    private const int MAXAWARD = 5;
    /// <summary>
    /// A slot stays null when its child is missing; every loop over this array skips null entries.
    /// </summary>
    private UIGameItemEx2[] mAwardItem = new UIGameItemEx2[MAXAWARD];
    private UILabel mCodeLabel = null;
    private UIButton mGetCodeBtn = null;
    private UIButton mShareBtn = null;
    private UILabel mExpireLbl = null;
    private ExUIListViewTest m_ItemListView = null;
    private ExUIListViewTest m_KakaoListView = null;
    private ExUITab  mSendInviteTab = null;
    private ExUITab  mExChangeTab = null;
    private UIInput mInput = null;
    private UILabel m_TotalKakaoInvateLabel = null;

    /// <summary>
    /// Records whether RefreshInviteKaKaoInfo is currently registered, so SetListener adds or
    /// removes it only on a real state change.
    /// </summary>
    private bool m_Listener = false;

    void Awake()
    {
        // Each lookup below is null-checked, so a prefab missing a child only loses that one
        // control.
        mSendInviteTab = ObjectCommon.GetChildExUITab(gameObject, "Tab0");
        if (null != mSendInviteTab)
            mSendInviteTab.OnClickHandler = OnClickSendTab;

        mExChangeTab = ObjectCommon.GetChildExUITab(gameObject, "Tab1");
        if (null != mExChangeTab)
            mExChangeTab.OnClickHandler = OnClickExChangeTab;

        mCodeLabel = ObjectCommon.GetChildUILabel(gameObject, "ready/code/Label");

        mGetCodeBtn = ObjectCommon.GetChildUIButton(gameObject, "ready/b1");
        if (null != mGetCodeBtn)
        {
            EventDelegate.Set(mGetCodeBtn.onClick, OnClickGetCode);
        }
        mShareBtn = ObjectCommon.GetChildUIButton(gameObject, "ready/b2");
        if (null != mShareBtn)
        {
            EventDelegate.Set(mShareBtn.onClick, OnClickShare);
        }
        mExpireLbl = ObjectCommon.GetChildUILabel(gameObject, "ready/time");
        if (null != mExpireLbl)
        {
            mExpireLbl.text = string.Empty;
        }

        UIButton receiveBtn = ObjectCommon.GetChildUIButton(gameObject, "gift/b1");
        if(null != receiveBtn)
        {
            EventDelegate.Set(receiveBtn.onClick, OnClickGetAward);
        }
        mInput = ObjectCommon.GetChildComponent<UIInput>(gameObject, "gift/Input");
        if(null != mInput)
        {
            mInput.value = string.Empty;
        }

        GameObject item = null;
        for (int i = 0; i < MAXAWARD; i++)
        {
            item = ObjectCommon.GetChild(gameObject, "gift/reward/it" + i);
            if (null != item)
            {
                // Adds a new UIGameItemEx2 to each found child; this runs once per Awake.
                mAwardItem[i] = item.AddComponent<UIGameItemEx2>();
            }
        }

        m_ItemListView = ObjectCommon.GetChildExUIListViewTest(gameObject, "ready/List0/sv/ExUIGrid/ExUIDragPanelContents/lv1");

        // Registered here and removed only in OnRemove, so code changes are still handled while
        // the panel is closed but not yet removed.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEInviteCodeChange, OnInviteInfoOk);

        // Runs before the early return below, so the reward slots fill even when the panel has no
        // "kakao" child.
        FlushAwardPreView();
        GameObject kakaoObject = ObjectCommon.GetChild(gameObject, "kakao");
        // Without a "kakao" child, the three buttons, m_KakaoListView and m_TotalKakaoInvateLabel
        // stay null, and FlushKakaoUI and RefreshInviteKaKaoInfo then do nothing.
        if (kakaoObject == null)
            return;

        UIButton friend = ObjectCommon.GetChildUIButton(kakaoObject, "b1");
        if (friend != null)
        {
            EventDelegate.Set(friend.onClick, OnClickKakaoFriendBtn);
        }

        UIButton InvateButton = ObjectCommon.GetChildUIButton(kakaoObject, "b2");
        if (InvateButton != null)
        {
            EventDelegate.Set(InvateButton.onClick, OnClickKakaoInvateBtn);
        }

        UIButton Presentbtn = ObjectCommon.GetChildUIButton(kakaoObject, "b3");
        if (Presentbtn != null)
        {
            EventDelegate.Set(Presentbtn.onClick, OnClickKakaoGiveBtn);
        }

        m_KakaoListView = ObjectCommon.GetChildExUIListViewTest(gameObject, "kakao/List0/sv/ExUIGrid/ExUIDragPanelContents/lv1");
        m_TotalKakaoInvateLabel = ObjectCommon.GetChildUILabel(kakaoObject, "total_invate_num_l"); 
    }
    public override void OnShow(System.Object showParam = null)
    {
        // The listener is registered before the request below, so a count event raised in response
        // already finds its handler.
        SetListener(true);

        if (mSendInviteTab != null)
            mSendInviteTab.pressed = true;

        Singleton<InviteManager>.GetInstance().RequestKakaoInviteInfo();
        // Draws from whatever list InviteManager holds at this moment.
        FlushKakaoUI();
    }
    public override void OnClose()
    {
        // Only the count listener is dropped; the code-change handler stays registered until
        // OnRemove.
        SetListener(false);
    }


    public override void OnRemove()
    {
        mGetCodeBtn = null;
        mCodeLabel = null;
        mShareBtn = null;
        mExpireLbl = null;
        m_ItemListView = null;

        mSendInviteTab = null;
        mExChangeTab = null;
        mInput = null;
        m_KakaoListView = null;
        m_TotalKakaoInvateLabel = null;
        for (int i = 0; i < MAXAWARD; i++)
        {
            if (mAwardItem[i] == null)
                continue;
            // Each slot's item is cleared before System.Array.Clear nulls the references; the
            // array keeps its MAXAWARD length.
            mAwardItem[i].Clear();
        }
        System.Array.Clear(mAwardItem, 0, MAXAWARD);

        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEInviteCodeChange, OnInviteInfoOk);
    }

    private void SetListener(bool isListener)
    {
        // Repeated calls with the same value return here. For example, two OnShow calls register
        // the handler once, and OnClose without a prior OnShow does nothing.
        if (isListener == m_Listener)
            return;
        if (isListener)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEKaKaoCodeChange, RefreshInviteKaKaoInfo);
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEKaKaoCodeChange, RefreshInviteKaKaoInfo);
        }
        m_Listener = isListener;
    }

    private void OnClickSendTab(ExUIWidget sender)
    {
        // Rebuilds the reward list, then RefreshInviteInfo updates the code labels and rebuilds
        // both lists.
        FlushUI();
        RefreshInviteInfo();
    }

    private void OnClickExChangeTab(ExUIWidget sender)
    {

    }

    private void RefreshInviteKaKaoInfo(ClientEvent eve)
    {
        if (null != m_TotalKakaoInvateLabel)
        {
            // The localized "kakaoinvate" template gets CurKakaoInviteNum as its single format
            // argument; the event itself is not read.
            m_TotalKakaoInvateLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("kakaoinvate"), Singleton<InviteManager>.Instance.CurKakaoInviteNum);
        }
    }
    private void FlushAwardPreView()
    {
        // Slot i shows entry i of the invitee list, with that entry's count.
        List<invitee_reward> infoList = Singleton<InviteManager>.GetInstance().GetInviteeList();
        if(null == infoList)
        {
            return;
        }
        if (mAwardItem != null)
        {
            for (int i = 0; i < mAwardItem.Length; i++)
            {
                if (mAwardItem[i] == null)
                    continue;
                // Skips slots past the list end. With 3 entries and 5 slots, i = 3 gives 4 > 3, so
                // slots 3 and 4 keep whatever they showed before.
                if (i + 1 > infoList.Count)
                    continue;
                if (infoList[i] == null)
                    continue;
                ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(infoList[i].item);
                // A slot whose item id has no sheet is left unchanged as well.
                if (itemSheet != null)
                {
                    mAwardItem[i].SetSheet(itemSheet, infoList[i].count, true);
                }
            }
        }
    }

    private void OnInviteInfoOk(ClientEvent eve)
    {
        // The event payload is ignored; all data comes from InviteManager.
        RefreshInviteInfo();
    }
    private void OnClickGetCode()
    {
        // Only sends the request and does not touch the labels; they are updated by
        // RefreshInviteInfo, which runs on GEInviteCodeChange.
        T3GameClient.Singleton<InviteManager>.GetInstance().RequestGenCode();
    }
    private void OnClickShare()
    {
        // Checks run in order: an empty code shows "InviteCodeCreate", an expired code shows
        // "InviteCodeMiss", and a missing user entity ends silently.
        if (string.IsNullOrEmpty(T3GameClient.Singleton<InviteManager>.GetInstance().InviteCode))
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMsgText(GalsaTix.StringManagerParser.instance().GetStaticStringVal("InviteCodeCreate"));
            return;
        }
        if (T3GameClient.Singleton<InviteManager>.GetInstance().IsCodeExpire())
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMsgText(GalsaTix.StringManagerParser.instance().GetStaticStringVal("InviteCodeMiss"));
            return;
        }
        T3GameClient.UserEntity entity = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (null == entity)
            return;
        // The share template takes three arguments in this order: active server name, the user's
        // short name, then the code. The result is shared to ShareType.ToMyZone.
        string strShareText = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ShareInviteCode"), T3GameClient.Singleton<ServiceManager>.GetInstance().ActiveSrvName,entity.GetShortName(), T3GameClient.Singleton<InviteManager>.GetInstance().InviteCode);
        ShareManager.GetInstance().ShareText(ShareManager.ShareType.ToMyZone, strShareText);
    }

    private void RefreshInviteInfo()
    {
        // Either an expired code or an empty one blanks both labels. Otherwise the code and the
        // ExpireTime string are shown as given.
        if (T3GameClient.Singleton<InviteManager>.GetInstance().IsCodeExpire() || string.IsNullOrEmpty(T3GameClient.Singleton<InviteManager>.GetInstance().InviteCode))
        {
            if (mCodeLabel != null)
            {
                mCodeLabel.text = string.Empty;
            }
            if(mExpireLbl != null)
            {
                mExpireLbl.text = string.Empty;
            }
        }
        else
        { 
            if (null != mCodeLabel)
            {
                mCodeLabel.text = T3GameClient.Singleton<InviteManager>.GetInstance().InviteCode;
            }
            if (mExpireLbl != null)
            {
                mExpireLbl.text = T3GameClient.Singleton<InviteManager>.GetInstance().ExpireTime;
            }
        }
        // Both lists are rebuilt whichever branch ran.
        FlushUI();
        FlushKakaoUI();
    }

    private void FlushUI()
    {
        // A null list view or a null gift list returns before Clear, so existing rows stay. An
        // empty list clears all rows.
        if(null == m_ItemListView)
        {
            return;
        }
        List<invite_reward> giftList = Singleton<InviteManager>.GetInstance().GetGiftList();
        if (null == giftList)
        {
            return;
        }
        m_ItemListView.Clear();
        for(int i = 0; i < giftList.Count; ++i)
        {
            // Null entries are skipped, so the row count can be lower than giftList.Count.
            if (giftList[i] == null)
                continue;
            InvitaItem item = m_ItemListView.AddElmToList<InvitaItem>();
            if (null != item)
            {
                item.SetValue(giftList[i]);
            }
        }
    }

    private void FlushKakaoUI()
    {
        // Same rebuild as FlushUI, but using GetKakaoInviteList and m_KakaoListView.
        if (null == m_KakaoListView)
        {
            return;
        }
        List<invite_reward> list = Singleton<InviteManager>.GetInstance().GetKakaoInviteList();
        if (null == list)
        {
            return;
        }
        m_KakaoListView.Clear();
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i] == null)
                continue;
            InvitaItem item = m_KakaoListView.AddElmToList<InvitaItem>();
            if (null != item)
            {
                item.SetValue(list[i]);
            }
        }
    }
    //点击前往领取
    private void OnClickGetAward()
    {
        // Only an exactly empty value is refused; any other text, including spaces, is sent
        // unchanged. A null mInput also shows the "INVITE_ENTER_CODE" message.
        if(null != mInput && mInput.value != string.Empty)
        {
            T3GameClient.Singleton<InviteManager>.GetInstance().RequestInvitedGift(mInput.value);
        }
        else
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("INVITE_ENTER_CODE");
        }
    }
    private void OnClickKakaoFriendBtn()
    {
        // Each of the three platform buttons is gated by its own DiffManagerKorea flag (Friend,
        // Invitation, Give). When the flag is false, the same "KAKAO_NOTOPEN" message shows and no
        // platform call is made.
        if (!Singleton<DiffManagerKorea>.GetInstance().Friend)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("KAKAO_NOTOPEN");
            return;
        }
        PlatformManger.instance.SDKFriends("");
    }

    private void OnClickKakaoInvateBtn()
    {
        if (!Singleton<DiffManagerKorea>.GetInstance().Invitation)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("KAKAO_NOTOPEN");
            return;
        }
        PlatformManger.instance.SDKFriends("");
    }

    private void OnClickKakaoGiveBtn()
    {
        if (!Singleton<DiffManagerKorea>.GetInstance().Give)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("KAKAO_NOTOPEN");
            return;
        }
        PlatformManger.instance.CallKakaoFriendGive();
    }
}

/// <summary>
/// One row in either reward list: Init binds the row's children, and SetValue fills them from an
/// invite_reward and sets the reached marker.
/// </summary>
class InvitaItem : EXUIListItemTest
{
    private UILabel mTitle = null;
    private UILabel mReward = null;
    private UIGameItemEx2 mIcon = null;
    private GameObject mGetObj = null;
    private GameObject mUnGetObj = null;
    private invite_reward mInfo = null;
    private UISprite mSBg = null;

    public override void Init(GameObject obj)
    {
        // A null object returns before base.Init, leaving every field null, so later calls on the
        // row change nothing.
        if (null == obj)
        {
            return;
        }
        base.Init(obj);

        mTitle = ObjectCommon.GetChildUILabel(obj,"title");

        GameObject icon = ObjectCommon.GetChild(obj,"it");
        if(null != icon)
        {
            mIcon = icon.AddComponent<UIGameItemEx2>();
        }
        mReward = ObjectCommon.GetChildUILabel(obj, "reward");
        if(null != mReward)
        {
            mReward.text = string.Empty;
        }
        mGetObj = ObjectCommon.GetChild(obj, "receive");
        if (null != mGetObj)
            mGetObj.SetActive(false);
        mUnGetObj = ObjectCommon.GetChild(obj, "unreceived");
        if (null != mUnGetObj)
            mUnGetObj.SetActive(false);
        mSBg = ObjectCommon.GetChildUISprite(obj, "ss0");
        if (mSBg != null)
            ClientCommon.SetBgColorByType(mSBg, ItemBgColorType.IBCT_Normal);
    }

    public override void Release()
    {
        base.Release();
        mReward = null;
        mTitle = null;
        if(mIcon != null)
        {
            // The icon component is cleared before its reference is dropped.
            mIcon.Clear();
        }
        mIcon = null;
        mGetObj = null;
        mUnGetObj = null;
        mInfo = null;
    }


    public void SetValue(invite_reward info)
    {
        // A null info leaves the row and its previous mInfo unchanged.
        if (info == null)
            return;
        mInfo = info;
        if(null != mTitle)
        {
            // The "invite_number_title" template takes the tier's number first and its level
            // second.
            string strVal = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("invite_number_title"),info.number,info.level);
            mTitle.text = strVal;
        }
        if(null != mReward)
        {
            // desc is a key into the static strings, not display text itself.
            mReward.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(info.desc);
        }
        // Called after mInfo is assigned, because SetInviteState reads it.
        SetInviteState();
        if(null != mIcon)
        {
            mIcon.SetSheet(T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(info.item));
        }
    }

    /// <summary>
    /// Compares the current invite count with this tier's threshold, e.g. 3 invites against a
    /// number of 5 is below the threshold; the received marker shows at or above it, the
    /// unreceived marker below it.
    /// </summary>
    public void SetInviteState()
    {
        if (mInfo == null)
            return;
        // Rows in both lists compare against CurInviteNum. Since this is public and reads the
        // count on each call, it can be called again to update the marker without a new SetValue.
        if (T3GameClient.Singleton<InviteManager>.GetInstance().CurInviteNum >= mInfo.number)
        {
            if (mUnGetObj != null)
                mUnGetObj.SetActive(false);
            if (mGetObj != null)
                mGetObj.SetActive(true);
        }
        else
        {
            if (mUnGetObj != null)
                mUnGetObj.SetActive(true);
            if (mGetObj != null)
                mGetObj.SetActive(false);
        }
    }
}
