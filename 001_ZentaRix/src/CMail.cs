/*
 * Runs the mail window. CMailPanel fills a list view with one MailItem row per mail from
 * MailManager, and shows the chosen mail's text, send time and attachments. Its button either
 * claims the attachments or deletes the mail. Panel and rows talk through client events: a clicked
 * row, or the row whose index equals MailManager.Instance.mCurIndex, raises GEChangeMailInfo with
 * its mail, and OnMailChoose shows that mail. Rows look up their mail by index in the same list
 * the panel counted, so the row count and MailManager's list must stay in step.
 */
using System;
using System.Collections.Generic;
using ZentaRix;
using UnityEngine;
using Common;
using T3GameClient;
using BellaZo;
using GalsaTix;
using static xyjClient;

public class CMailPanel : GameUIPanelBase 
{
    /// <summary>
    /// Awake, ClearMailInfo and the Array.Clear in OnRemove all index mMailAward up to this count,
    /// so the array must hold at least this many slots.
    /// </summary>
    private const int MAXAWARD = 5;
    GameObject mMailObj;            //邮件显示
    UIButton mGetPickBtn;           //领取or删除附件按钮
    UILabel mGetPickLabel;          //领取附件标签
    /// <summary>
    /// The mail shown in the detail area. It is null when none is chosen; then the pick button is
    /// hidden and clicking it only shows a prompt.
    /// </summary>
    PBMail mMail;
    UIListView mMailList;
    UIGameItemEx2[] mMailAward = new UIGameItemEx2[5];      //奖励物品列表
    UILabel mMailName;
    ExUIRichLabel mMailDes;                 //描述文本
    UILabel mMailTime;              //邮件时间显示
    UILabel mMailSend;
    /// <summary>
    /// True while the three mail handlers are registered. SetEventListen checks it, so handlers are
    /// never added twice or removed when absent.
    /// </summary>
    bool mEveListen;
    UISlicedSprite mAvaterSp;   //人物头像
    GameObject mListbg;
    GameObject mNone;
    GameObject mTitle1;     //邮件 物品  栏目标题
    GameObject mTitle2;
    GameObject mReward;     //奖励

    /// <summary>
    /// If Anchor/Mail is missing, this returns before anything else is looked up, including the
    /// close button, and every widget field stays null. That is why every other method null-checks
    /// each widget.
    /// </summary>
    void Awake()
    {
        mMailObj = ObjectCommon.GetChild(gameObject, "Anchor/Mail");            //anchor/mail
        if (null == mMailObj) return;

        mGetPickBtn = ObjectCommon.GetChildUIButton(mMailObj, "btn0");
        if (null != mGetPickBtn)
        {
            EventDelegate.Set(mGetPickBtn.onClick, OnPickAttachClicked);
            mGetPickBtn.gameObject.SetActive(false);
            mGetPickLabel = ObjectCommon.GetChildUILabel(mGetPickBtn.gameObject, "Label");
        }

        mMailList = ObjectCommon.GetChildComponent<UIListView>(mMailObj, "List0/ListView");

        //邮件附件
        for (int i = 0; i < MAXAWARD; ++i )
        {
            // Slots are found by the names reward/it0 to reward/it4, and a click on a slot goes to
            // OnItemClick, which opens the tooltip for the slot's item sheet.
            mMailAward[i] = ObjectCommon.AddChildComponent<UIGameItemEx2>(mMailObj, "reward/it" + i);
            if (mMailAward[i] != null)
            {
                mMailAward[i].SetOnClicked(OnItemClick);
            }
        }

        //邮件详情
        mMailName = ObjectCommon.GetChildUILabel(mMailObj, "title");    
        mMailDes = ObjectCommon.GetChildExUIRichLabel(mMailObj, "content");   
        if (null != mMailDes)
        {
            mMailDes.text = String.Empty;
        }
        mMailTime = ObjectCommon.GetChildUILabel(mMailObj, "time");    
        if (null != mMailTime)
        {
            mMailTime.text = String.Empty;
        }
        mMailSend = ObjectCommon.GetChildUILabel(mMailObj, "l0");       
        if (null != mMailSend)
        {
            mMailSend.gameObject.SetActive(false);
        }

        //关闭按钮
        UIButton mButton = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (null != mButton)
        {
            EventDelegate.Set(mButton.onClick, OnClickClose);
        }


        //邮件分类
        mTitle1=ObjectCommon.GetChild(mMailObj, "title1");
        mTitle2 = ObjectCommon.GetChild(mMailObj, "title2");
        mReward = ObjectCommon.GetChild(mMailObj, "reward");
        mNone = ObjectCommon.GetChild(mMailObj, "none");
        mListbg = ObjectCommon.GetChild(mMailObj, "bg0");

        //npc 头像
        mAvaterSp = ObjectCommon.GetChildUISlicedSprite(mMailObj, "none/img");
        // The portrait under none/img is registered with AvatarManager under the key mail_panel.
        // FlushMailList sets it through NpcAvaterManager with the same key when the list is empty,
        // and OnClose calls ClearNpc.
        AvatarManager.Instance.AddUserAvatarSprite(mAvaterSp, "mail_panel", false);
    }

    /// <summary>
    /// AutoDeleOvertimeMail and MailSort run before FlushMailList counts GetMailList, so the rows
    /// are built against the list in the state these calls leave it.
    /// </summary>
    public override void OnShow(System.Object showParam = null)
    {
        // Handlers are registered before the rows are built, because rows raise GEChangeMailInfo
        // from OnInitItem.
        SetEventListen(true);
            
        //移除邮件提示
        StateTipManager.Instance.OmRemoveMailState();
        //判断自动删除过期邮件
        MailManager.Instance.AutoDeleOvertimeMail();
        //邮件分类
        MailManager.Instance.MailSort();

        PresentManager.Instance.WantGetPresentListFromServer();
        FlushMailList();
    }

    /// <summary>
    /// Each award slot is cleared before Array.Clear nulls the first MAXAWARD entries; the array
    /// object itself is kept.
    /// </summary>
    public override void OnRemove()
    {
        mTitle1 = null;
        mTitle2 = null;
        mReward = null;
        mListbg = null;
        mNone = null;
        mAvaterSp = null;
        mMailObj = null;
        mGetPickBtn = null;
        mMailList = null;
        mMailName = null;
        mMailDes = null;
        mMailTime = null;
        mMailSend = null;
        mMail = null;
        mGetPickLabel = null;
        if (mMailAward != null)
        {
            for (int i = 0; i < mMailAward.Length;i++)
            {
                if (mMailAward[i] == null)
                {
                    continue;
                }
                mMailAward[i].Clear();
            }
            Array.Clear(mMailAward, 0, MAXAWARD);
        }
    }

    public override void OnClose()
    {
        SetEventListen(false);

        //当前邮件索引归零
        MailManager.Instance.mCurIndex = 0;

        AvatarManager.Instance.ClearNpc();
    }

    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEMailChanged, OnMailChanged);
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEMailFlush, OnFlushMail);
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEChangeMailInfo, OnMailChoose);
            mEveListen = true;
        }
        else
        {
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEMailChanged, OnMailChanged);
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEMailFlush, OnFlushMail);
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEChangeMailInfo, OnMailChoose);
            mEveListen = false;
        }
    }

    /// <summary>
    /// Decides by the attachment list alone: a null or empty list deletes the mail, otherwise the
    /// attachments are requested. Either way MailManager gets a one-element id array, and the panel
    /// redraws only when the resulting mail events arrive.
    /// </summary>
    void OnPickAttachClicked()
    {
        if (null == mMail)
        {
            MessageCodeMgr.Instance.ShowClauseText(StringManagerParser.instance().GetStaticStringVal("GetAttachmentPrompt1"), String.Empty);
            return;
        }
        //没有附件则 删除邮件
        if (mMail.attachment == null || mMail.attachment.Count == 0)
        {
            MailManager.Instance.DeleteMail(new uint[] { mMail.mail_id });
            return;
        }
        MailManager.Instance.GetMailAttachment(new uint[] { mMail.mail_id });
    }

    private void OnItemClick(UIGameItemEx2 obj)
    {
        if (obj == null)
        {
            return;
        }
        ItemSheet it = obj.GetSheet();
        if (it != null)
        {
            CommonTipsManager.Instance.ShowItemToolTip(it, ShowTipsType.STT_ItemSheet);
        }
    }

    /// <summary>
    /// Rebuilds all rows from scratch: the list view is emptied and then given mails.Count MailItem
    /// rows, each of which fetches its own mail by index. With no mail, the empty-state object and
    /// portrait show while the titles, reward area and list background hide; otherwise the reverse.
    /// </summary>
    void FlushMailList()
    {
        if (null == mMailList)
        {
            return;
        }
        mMailList.Clear();
       List<PBMail> mails = MailManager.Instance.GetMailList();
       if (mails == null || mails.Count == 0)
       {
           if (mAvaterSp != null)
               NpcAvaterManager.Instance.SetAvaterUI(mAvaterSp, "mail_panel", -1, -1);
           if (mNone != null)
               mNone.SetActive(true);
           if (mTitle1 != null)
               mTitle1.SetActive(false);
           if (mTitle2 != null)
               mTitle2.SetActive(false);
           if (mReward != null)
               mReward.SetActive(false);
           if (mListbg != null)
               mListbg.SetActive(false);
           return;
       }
       if (mListbg != null)
           mListbg.SetActive(true);
       if (mNone != null)
           mNone.SetActive(false);
       if (mTitle1 != null)
           mTitle1.SetActive(true);
       if (mTitle2 != null)
           mTitle2.SetActive(true);
       if (mReward != null)
           mReward.SetActive(true);

       mMailList.AddItem<MailItem>(mails.Count);
    }

    /// <summary>
    /// Handler for GEChangeMailInfo, whose parameter 0 is the PBMail raised by a MailItem. A status
    /// of 0 sends a ReadMail request after the detail is drawn; the detail is not redrawn here for
    /// the new status.
    /// </summary>
    void OnMailChoose(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        PBMail mail = eve.GetParameter<PBMail>(0);
        if (mail == null)
        {
            return;
        }
        mMail = mail;
        FlushMailInfo();
        if (mMail.status == 0)
        {
            MailManager.Instance.ReadMail(new uint[] {mMail.mail_id});
        }
    }

    /// <summary>
    /// With mMail null, the texts and slots are blanked and the button is hidden; otherwise every
    /// field is redrawn from mMail.
    /// </summary>
    void FlushMailInfo()
    {
        if (null == mMail)
        {
            ClearMailInfo();
            ShowMailNumber();
            if (mGetPickBtn != null)
            {
                mGetPickBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            if (null != mMailSend)
            {
                mMailSend.gameObject.SetActive(true);
            }
            if (mMailName != null)
            {
                // title and body are string keys that GetStaticStringVal turns into display text.
                mMailName.text = StringManagerParser.instance().GetStaticStringVal(mMail.title);
            }
            if (mMailDes != null)
            {
                mMailDes.text = StringManagerParser.instance().GetStaticStringVal(mMail.body);
                // Placeholders are filled from mMail.param only when StringFormatValidCheck
                // accepts the text for that many parameters; otherwise the looked-up text is shown
                // as is. For example, "{0} sent you {1}" with params A and B becomes "A sent you
                // B". mMail.param is read without a null check.
                bool valid = ObjectCommon.StringFormatValidCheck(mMailDes.text, mMail.param.Count);
                if (valid)
                {
                    string result = string.Format(mMailDes.text, mMail.param.ToArray());
                    mMailDes.text = result;
                }
            }
            if (mMailTime != null)
            {
                mMailTime.text = ClientEventExManager.Instance.GetDataTime(mMail.send_time);
            }
            ShowMailNumber();

            // True when at least one attachment entry is non-null; this only picks the button
            // label, and item sheets are not checked here.
            bool hasAwards = false;
            if (mMail.attachment != null)
            {
                for (int i = 0; i < mMail.attachment.Count; i++)
                {
                    if (mMail.attachment[i] == null)
                    {
                        continue;
                    }
                    hasAwards = true;
                }
            }

            if (mGetPickBtn != null && mGetPickLabel != null)
            {
                mGetPickBtn.gameObject.SetActive(true);
                if (hasAwards)
                {
                    mGetPickLabel.text = StringManagerParser.instance().GetStaticStringVal("quest_commit");    //领取
                }
                else
                {
                    mGetPickLabel.text = StringManagerParser.instance().GetStaticStringVal("DeleteOneMail");   //删除
                }
            }
            // Slot i mirrors attachment i, skipping null entries and unknown sheet ids. index
            // counts the filled slots, and slots from that count to the array end are hidden.
            // Attachments past the fifth are not shown.
            if (mMail.attachment != null)
            {
                int index = 0;
                for (int i = 0; i < mMail.attachment.Count; i++)
                {
                    if (mMail.attachment[i] == null)
                    {
                        continue;
                    }
                    int value = mMail.attachment[i].quantity;
                    ItemSheet item = SheetManager.Instance.GetItemSheet(mMail.attachment[i].sheet_id);
                    if (null == item)
                    {
                        continue;
                    }

                    if (mMailAward != null && i < mMailAward.Length && mMailAward[i] != null)
                    {
                        mMailAward[i].gameObject.SetActive(true);
                        mMailAward[i].SetSheet(item, value);
                        ++index;
                    }
                }
                if (mMailAward != null)
                {
                    for (int i = index; i < mMailAward.Length; ++i)
                    {
                        if (mMailAward[i] == null)
                        {
                            continue;
                        }
                        mMailAward[i].gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only raises a GEFriendAdd event with no parameters; its listeners do the work.
    /// </summary>
    void ShowMailNumber()
    {
        ClientEventManager.Instance.AddEvent(GameEventID.GEFriendAdd);
    }

    /// <summary>
    /// Clears and hides all MAXAWARD slots. The sender label's text is emptied, but its visibility
    /// is left as it was.
    /// </summary>
    void ClearMailInfo()
    {
        if (null != mMailSend)
        {
            mMailSend.text = String.Empty;
        }
        if (null != mMailName)
        {
            mMailName.text = String.Empty;
        }
        if (null != mMailDes)
        {
            mMailDes.text = String.Empty;
        }
        if (null != mMailTime)
        {
            mMailTime.text = String.Empty;
        }
        for (int i = 0; i < MAXAWARD; ++i)
        {
            if (mMailAward != null && i < mMailAward.Length && mMailAward[i] != null)
            {
                mMailAward[i].Clear();
                mMailAward[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Handler for GEMailChanged. Every position whose mail_id matches the event's mail has its row
    /// redrawn, then the detail is redrawn from mMail whichever mail changed. An empty list, or a
    /// missing list view on a match, returns before that redraw.
    /// </summary>
    void OnMailChanged(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
            
        PBMail mail = eve.GetParameter<PBMail>(0);
        if (mail == null)
        {
            return;
        }
        List<PBMail> mails = MailManager.Instance.GetMailList();
        if (mails == null || mails.Count == 0)
        {
            return;
        }
        for (int i = 0; i < mails.Count; i++)
        {
            if (mails[i] == null)
            {
                continue;
            }
            if (mails[i].mail_id == mail.mail_id)
            {
                if (mMailList == null)
                {
                    return;
                }
                mMailList.ChangeItem(i);
            }
        }
        FlushMailInfo();
    }

    /// <summary>
    /// Handler for GEMailFlush. The selection is dropped first so the detail goes blank, then the
    /// rows are rebuilt, and the row at mCurIndex announces its mail again.
    /// </summary>
    void OnFlushMail(ClientEvent eve)
    {
        mMail = null;
        FlushMailInfo();
        FlushMailList();
    }

    void OnClickClose()
    {
        GameUIManager.instance.CloseWindowToRollback("mail_panel");
    }
}

/// <summary>
/// One row of the mail list. Its mail is found by mIndex in MailManager's list, not handed over by
/// the panel.
/// </summary>
public class MailItem : UIListItem
{
    /// <summary>
    /// WEIXUAN is the sprite for an unselected row and XUAN for the selected one.
    /// </summary>
    private const string WEIXUAN = "weixuanzhong";
    private const string XUAN = "xuanzhong";

    UILabel mRLabelTitle;
    UILabel mRlabelTime;
    UILabel mLastTime;
    UIButton mTab;
    PBMail mMail;
    UISprite mMailStatus;      //邮件状态

    public UISlicedSprite mSlecet;       //选中状态
    public GameObject mSlecetBg;         //选中背景

    /// <summary>
    /// The list fetched in the last OnInitItem; OnTabDetailClicked reads from it, so it stays null
    /// until the row has been filled.
    /// </summary>
    List<PBMail> pbMailList;

    void Awake()
    {
        mRLabelTitle = ObjectCommon.GetChildUILabel(gameObject, "title");
        if (mRLabelTitle != null)
        {
            mRLabelTitle.text = String.Empty;
        }
        mRlabelTime = ObjectCommon.GetChildUILabel(gameObject, "time1");            //邮件到期时间
        if (mRlabelTime != null)
        {
            mRlabelTime.text = String.Empty;
        }
        mLastTime = ObjectCommon.GetChildUILabel(gameObject, "time2");              //邮件领取时间
        if (null != mLastTime)
        {
            mLastTime.text = string.Empty;
        }
        mTab = gameObject.GetComponent<UIButton>();
        if (null != mTab)
        {
            EventDelegate.Set(mTab.onClick, OnTabDetailClicked);
        }

        mMailStatus = ObjectCommon.GetChildUISprite(gameObject, "Img");

        mSlecet = ObjectCommon.GetChildUISlicedSprite(gameObject, "ss0");
        if (null != mSlecet)
        {
            mSlecet.spriteName = WEIXUAN;
        }
        mSlecetBg = ObjectCommon.GetChild(gameObject, "select");      //选中背景
        if (null != mSlecetBg)
        {
            mSlecetBg.SetActive(false);
        }
    }

    void OnDestroy()
    {
        mRLabelTitle = null;
        mRlabelTime = null;
        mLastTime = null;
        mTab = null;
        mMail = null;
        mMailStatus = null;
        mSlecet = null;
        mSlecetBg = null;
        pbMailList = null;
    }

    /// <summary>
    /// The selection look is reset before filling, so a row refilled for another index keeps no old
    /// highlight. An out-of-range index changes nothing, and a null mail leaves the texts as they
    /// were.
    /// </summary>
    public override void OnInitItem()
    {
        pbMailList = MailManager.Instance.GetMailList();
        if (pbMailList == null || pbMailList.Count == 0)
        {
            return;
        }
        if (mIndex > -1 && mIndex < pbMailList.Count)
        {
            if (mSlecetBg != null)
                mSlecetBg.SetActive(false);
            if (mSlecet != null)
                mSlecet.spriteName = WEIXUAN;

            mMail = pbMailList[mIndex];
            if (null == mMail)
            {
                return;
            }
            if (mRLabelTitle != null)
            {
                mRLabelTitle.text = StringManagerParser.instance().GetStaticStringVal(mMail.title);
            }
            //存在时间
            if (null != mRlabelTime)
            {
                // Expiry is the send time plus Setting.MailSaveTime days. Both instants go through
                // GetTimeNow, and the row shows the overdue text once now passes expiry. For
                // example, with a save time of 7 days, a mail sent 2 days ago has its expiry 5
                // days after now, so a countdown is shown.
                DateTime nowDateTime = DateTime.Now;
                DateTime mailTime = Common.ClientTime.GetDataTime(mMail.send_time);
                mailTime = mailTime.AddDays(xyjClient.Setting.MailSaveTime);
                //显示剩余时间
                uint lostTimeSend = CountDownManager.Instance.GetTimeNow(mailTime);
                uint lostTimeNow = CountDownManager.Instance.GetTimeNow(nowDateTime);

                if (lostTimeNow > lostTimeSend)//表示当前时间大于到期时间，已经过期。显示过期提示
                {
                    mRlabelTime.text = StringManagerParser.instance().GetStaticStringVal("Mail_Be_Overdue");

                }
                else
                {
                    // This branch runs only when the expiry value is at least the current one, so
                    // the difference is never negative.
                    mRlabelTime.text = ClientRTextSupport.GetCountDownRTextEx((float)lostTimeSend - (float)lostTimeNow);
                }

            }
            //状态
            if (mMailStatus != null)
            {
                // Icon order: any attachment gives youjianjiang whatever the read status.
                // Otherwise status 0 gives youjianxinguan and any other status youjianxinkai.
                if (mMail.attachment != null && mMail.attachment.Count != 0)     //有附件 则为 奖杯
                {
                    mMailStatus.spriteName = "youjianjiang";
                }
                else if (mMail.status == 0)     //未读 则为信
                {
                    mMailStatus.spriteName = "youjianxinguan";
                }
                else    //已读或者没有附件的为打开的信
                {
                    mMailStatus.spriteName = "youjianxinkai";
                }
            }

            // The row at the remembered index re-announces its mail, which is how the detail
            // follows a rebuilt list. OnClose resets mCurIndex to 0, so after reopening, row 0 is
            // the one that does this.
            if (mIndex == MailManager.Instance.mCurIndex)
            {
                ClientEvent evt = ClientEventManager.Instance.AddEvent(GameEventID.GEChangeMailInfo);
                if (evt != null)
                {
                    evt.AddParameter(mMail);
                }
                if (mSlecetBg != null)
                    mSlecetBg.SetActive(true);
                if (mSlecet != null)
                    mSlecet.spriteName = XUAN;
            }
        }
    }

    /// <summary>
    /// Acts only when the select background exists. Selecting stores this row's index in mCurIndex
    /// so later refills pick it again; deselecting leaves mCurIndex unchanged.
    /// </summary>
    public override void SetSelect(bool state)
    {
        if (mSlecetBg != null)
        {
            if (state)
            {
                mSlecetBg.SetActive(true);
                if (mSlecet != null)
                    mSlecet.spriteName = XUAN;
                MailManager.Instance.mCurIndex = index; 
            }
            else
            {
                mSlecetBg.SetActive(false);
                if (mSlecet != null)
                    mSlecet.spriteName = WEIXUAN;
            }
        }
    }

    /// <summary>
    /// Asks the list view to select this row, then raises GEChangeMailInfo with the mail at index
    /// from the list cached by OnInitItem. A row never filled has no list and raises nothing.
    /// </summary>
    void OnTabDetailClicked()
    {
        listView.SetSelectByIndex(index);
        if (pbMailList == null)
        {
            return;
        }
        if (index < pbMailList.Count)
        {
            if (pbMailList[index] != null)
            {
                ClientEvent evt = ClientEventManager.Instance.AddEvent(GameEventID.GEChangeMailInfo);
                if (evt != null)
                {
                    evt.AddParameter(pbMailList[index]);
                }
            }
        }
    }
}
