/*
 * Keeps the client's mailbox in step with server mail responses and sends read, delete and
 * claim-attachment requests. mMailList holds every mail the server reported, newest first.
 * MailSort copies at most MaxMailNB of them into mTempList and reorders that copy by status, then
 * newest first. The counts, the red-dot check and the list handed out by GetMailList all read
 * mTempList. A full list (change type 0) must arrive before added or changed mails can be applied,
 * and deleting only sends a request; the local lists shrink when the server answers with change
 * type 3.
 */
using System;
using System.Collections.Generic;
using ZenraLix;
using UnityEngine;
using ZentaRix;
using T3GameClient;

class MailManager : Singleton<MailManager>
{
    /// <summary>
    /// Full mail list as set and updated by OnMailResponse; null until the first full-list
    /// response.
    /// </summary>
    List<PBMail> mMailList;
    /// <summary>
    /// Reset to 0 after every delete response.
    /// </summary>
    public Int32 mCurIndex;
    /// <summary>
    /// Capped, display-ordered copy built by MailSort; it starts as an empty list rather than null.
    /// </summary>
    List<PBMail> mTempList = new List<PBMail>();


	public MailManager ():base () { }
    #region PublicMethod
    /// <summary>
    /// Returns the live list object, so callers see later re-sorts and removals, because MailSort
    /// clears and refills it instead of replacing it.
    /// </summary>
    public List<PBMail> GetMailList()
    {
        return mTempList;
    }

	/// <summary>
	/// Returns the displayed count as text, never above MaxMailNB, and "0" when the list is null.
	/// </summary>
	public string GetMailCount()
	{
        if (mTempList != null)
        {
            if (mTempList.Count >= xyjClient.Setting.MaxMailNB)
            {
                return xyjClient.Setting.MaxMailNB.ToString();
            }
            else
            {
                return mTempList.Count.ToString();
            }
        }
        else
            return "0";
	}

    /// <summary>
    /// 获取未读邮件数量
    /// </summary>
    /// <returns></returns>
    public Int32 GetMailUnReadNB()
    {
        // Counts displayed mails whose status is 0; null entries are skipped.
        Int32 nUnReadNB = 0;
        if (mTempList == null || mTempList.Count == 0)
            return 0;
        for (int i = 0; i < mTempList.Count; ++i)
        {
            if (mTempList[i] == null)
                continue;
            if (mTempList[i].status == 0)
            {
                nUnReadNB++;
            }
        }
        return nUnReadNB;
    }

    /// <summary>
    /// 获取未领取的邮件数量
    /// </summary>
    /// <returns></returns>
    public Int32 GetMailUnGetNB()
    {
        // A mail counts as unclaimed when its attachment list is non-empty, whatever its read
        // status.
        Int32 nUnGetNB = 0;
        if (mTempList == null || mTempList.Count == 0)
            return 0;
        for (int i = 0; i < mTempList.Count; ++i)
        {
            if (mTempList[i] == null)
                continue;
            if (mTempList[i].attachment != null && mTempList[i].attachment.Count > 0)
            {
                nUnGetNB++;
            }
        }
        return nUnGetNB;
    }

    /// <summary>
    /// 自动删除过期邮件
    /// </summary>
    public void AutoDeleOvertimeMail()
    {
        // Only mails without pending attachments and past their keep time are deleted, and each
        // one gets its own request.
        if (mMailList == null || mMailList.Count == 0)
            return;
        for (int i = 0; i < mMailList.Count; ++i)
        {
            if (mMailList[i] == null)
                continue;
            if (mMailList[i].attachment != null && mMailList[i].attachment.Count > 0)
            {
                //不要删除未领取的附件
                continue;
            }
            if (CheckMailOverTime(mMailList[i]))
            {
                // DeleteMail itself does not touch mMailList; the entry is removed when the
                // server's delete response arrives.
                DeleteMail(mMailList[i].mail_id);
            }
        }
    }

    /// <summary>
    /// 检测是否过期
    /// </summary>
    /// <param name="pbMail"></param>
    /// <returns></returns>
    private bool CheckMailOverTime(PBMail pbMail)
    {
        // Expiry is the send time plus MailSaveTime days. Both that moment and now go through the
        // same GetTimeNow conversion, so they are compared on one scale; a mail sent on day 1 with
        // a keep time of 7 days expires once now passes day 8.
        DateTime nowtime = DateTime.Now;
        DateTime dtSendtime = Common.ClientTime.GetDataTime(pbMail.send_time);
        dtSendtime = dtSendtime.AddDays(xyjClient.Setting.MailSaveTime);
        UInt32 nDelTime = CountDownManager.GetInstance().GetTimeNow(dtSendtime);
        UInt32 nowTime = CountDownManager.GetInstance().GetTimeNow(nowtime);
        if (nowTime > nDelTime)
        {
            return true;
        }
        return false;
    }

    public void DeleteAllMail()
    {
        // With no displayed mail, a prompt text is shown instead of sending any request.
        if (mTempList == null || mTempList.Count == 0)
        {
            Common.MessageCodeMgr.GetInstance().ShowClauseText(GalsaTix.StringManagerParser.instance().GetStaticStringVal("DeleteMailPrompt"), string.Empty);
            return;
        }
        // Works on the displayed list only, so mails beyond the MaxMailNB cap are not deleted, and
        // mails that still have attachments are kept.
        for (int i = 0; i < mTempList.Count; ++i)
        {
            if (mTempList[i] == null)
                continue;
            if (mTempList[i].attachment != null && mTempList[i].attachment.Count > 0)
            {
                //邮件附件未领取的不予删除
                continue;
            }
            DeleteMail(mTempList[i].mail_id);
        }
    }
    #endregion

    #region NetMsgMethod
    /// <summary>
    /// Dispatches on change_type: 0 replaces the whole list, 1 appends new mails, 2 updates the
    /// status and attachments of known mails, and 3 removes mails. Other values are ignored, and
    /// each handled branch raises events so listeners can refresh.
    /// </summary>
    public void OnMailResponse(PBMailResponse pbResponse)
    {
        if (pbResponse == null)
        {
            Debug.LogError("pbResponse == null");
            return;
        }

        UInt32 uType = pbResponse.change_type;
        switch (uType)
        {
            case 0:	//拉取邮件列表
                {
                    // Stores the response's list object itself, then sorts it newest first and
                    // rebuilds the displayed copy from it.
                    mMailList = pbResponse.mail_list;

                    if (mMailList == null)
                        break;

                    mMailList.Sort(Compare);
                    MailSort();
					//界面提示相关
					MailPrompt();
                    ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEMailAdd);
					// After a full list, the new-mail tip is switched on only when a displayed
					// mail is unread or has unclaimed attachments.
					if (GetMallRedDotState())
					{
						StateTipManager.GetInstance().ChangeState(true, Common.StateTipType.NewMail, Common.StateTipStatus.Unknown, 0);
					}

                    break;
                }
            case 1:	//新到邮件
                {
                    // Added mails need an earlier full list; without one, they are dropped and an
                    // error is logged.
                    if (mMailList == null)
                    {
                        Debug.LogError("mMailList == null");
                        break;
                    }
                    List<PBMail> pbMailList = pbResponse.mail_list;
                    if (pbMailList == null)
                        break;
                    for (int i = 0; i < pbMailList.Count; ++i)
                    {
                        PBMail pbMail = pbMailList[i];
                        if (pbMail == null)
                        {
                            Debug.LogError("null == pbMail");
                            continue;
                        }
                        mMailList.Add(pbMail);
                    }
                    // Re-sorting after appending keeps mMailList newest first, which MailSort
                    // relies on so that its cap keeps the newest mails.
                    mMailList.Sort(Compare);
                    MailSort();

					// Unlike the full-list case, the tip is raised for any new mail without
					// checking the red-dot state.
					StateTipManager.GetInstance().ChangeState(true, Common.StateTipType.NewMail, Common.StateTipStatus.Unknown, 0);

                    ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEMailAdd);
                    ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEFriendAdd);
                    break;
                }
            case 2:	//拉取状态改变
                {
                    if (mMailList == null)
                    {
                        Debug.LogError("mMailList == null");
                        break;
                    }
                    List<PBMail> pbMailList = pbResponse.mail_list;
                    if (pbMailList == null)
                        break;
                    for (int i = 0; i < pbMailList.Count; ++i)
                    {
                        PBMail pbMail = pbMailList[i];
                        if (pbMail == null)
                            continue;

                        // Only the first stored mail with the same id is updated, in place, so
                        // mTempList, which holds the same objects, sees the new status and
                        // attachments. MailSort is not run here, so the displayed order stays as
                        // it was until the next full or added list.
                        for (int j = 0; j < mMailList.Count; ++j)
                        {
                            PBMail pbMailTmp = mMailList[j];
                            if (pbMailTmp == null)
                                continue;
                            if (pbMailTmp.mail_id == pbMail.mail_id)
                            {
                                pbMailTmp.status = pbMail.status;
                                pbMailTmp.attachment.Clear();
                                for (int k = 0; k < pbMail.attachment.Count; ++k)
                                {
                                    pbMailTmp.attachment.Add(pbMail.attachment[k]);
                                }
                                break;
                            }
                        }
                        // A GEMailChanged event carrying the incoming mail is raised for each
                        // entry, even when no stored mail matched its id.
                        ClientEvent ev = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEMailChanged);
                        if (ev != null)
                            ev.AddParameter(pbMail);
                    }
                    ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEMailAdd);
                    break;
                }
            case 3:	//删除邮件
                {
                    if (mMailList == null)
                        break;
                    List<PBMail> pbMailList = pbResponse.mail_list;
                    if (pbMailList == null)
                        break;
                    for (int i = 0; i < pbMailList.Count; ++i)
                    {
                        PBMail pbMail = pbMailList[i];
                        if (pbMail == null)
                            continue;

                        // The mail is removed from both lists directly, so the displayed copy
                        // shrinks without being rebuilt; at most one entry per id is removed from
                        // each list.
                        UInt32 mailId = pbMail.mail_id;
                        for (int j = 0; j < mMailList.Count; ++j)
                        {
                            if (mMailList[j] != null && mMailList[j].mail_id == mailId)
                            {
                                mMailList.RemoveAt(j);
                                break;
                            }
                        }
                        if (mTempList != null)
                        {
                            for (int k = 0; k < mTempList.Count; ++k)
                            {
                                if (mTempList[k] != null && mTempList[k].mail_id == mailId)
                                {
                                    mTempList.RemoveAt(k);
                                    break;
                                }
                            }
                        }
                    }

                    mCurIndex = 0;

                    ClientEvent ev = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEMailFlush);
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// Each of these three senders builds one PBMailRequire with its op type and all the given ids,
    /// so several ids go out in a single request, and calling with none still sends a request with
    /// an empty list.
    /// </summary>
    public void ReadMail(params UInt32[] mails)
    {
        PBMailRequire pbReques = new PBMailRequire();
        pbReques.op_type = (int)PBMailRequire.MAIL_OP_TYPE.kRead;
        for (int i = 0; i < mails.Length; ++i)
        {
            pbReques.mail_list.Add(mails[i]);
        }

        LorvoNor.MsgMail.SendRequire(pbReques);
    }

    public void DeleteMail(params UInt32[] mails)
    {
        PBMailRequire pbReques = new PBMailRequire();
        pbReques.op_type = (int)PBMailRequire.MAIL_OP_TYPE.kDelete;
        for (int i = 0; i < mails.Length; ++i)
        {
            pbReques.mail_list.Add(mails[i]);
        }

        LorvoNor.MsgMail.SendRequire(pbReques);
    }

    public void GetMailAttachment(params UInt32[] mails)
    {
        PBMailRequire pbReques = new PBMailRequire();
        pbReques.op_type = (int)PBMailRequire.MAIL_OP_TYPE.kGetAccessory;
        for (int i = 0; i < mails.Length; ++i)
        {
            pbReques.mail_list.Add(mails[i]);
        }

        LorvoNor.MsgMail.SendRequire(pbReques);
    }
    #endregion

    #region PrivateMethod
    /// <summary>
    /// Expects mMailList sorted newest first, because it copies the first MaxMailNB entries; with
    /// 60 mails and a cap of 50, the 10 oldest are left out. The copy is then reordered with
    /// TempCompare.
    /// </summary>
    public void MailSort()
    {
        if (mMailList == null)
            return;

        Int32 nMaxMailNB = xyjClient.Setting.MaxMailNB;
        Int32 n = 0;
        if (mTempList == null)
        { 
            mTempList = new List<PBMail>();
        }
        else
        {
            mTempList.Clear();
        }
        for (; n < mMailList.Count && n < nMaxMailNB; ++n)
        {
            mTempList.Add(mMailList[n]);
        }
        mTempList.Sort(TempCompare);
    }
	
	/// <summary>
	/// Sorts by send_time descending so newer mails come first; equal times get no fixed order,
	/// since List.Sort is not stable.
	/// </summary>
	private int Compare(PBMail a, PBMail b)
    {
        if (a.send_time < b.send_time)
            return 1;
        else if (a.send_time > b.send_time)
            return -1;
        else
            return 0;
    }

    /// <summary>
    /// Orders by status ascending, then newest first; for example (status 1, time 200), (0, 50),
    /// (0, 100) sorts to (0, 100), (0, 50), (1, 200).
    /// </summary>
    private int TempCompare(PBMail a, PBMail b)
    {
        if (a.status > b.status)
        {
            return 1;
        }
        else if (a.status < b.status)
        {
            return -1;
        }
        else
        {
            if (a.send_time < b.send_time)
                return 1;
            else if (a.send_time > b.send_time)
                return -1;
            else
                return 0;
        }
    }

    /// <summary>
    /// 邮件界面提示相关
    /// </summary>
    private void MailPrompt()
    {
        // Raises GEMailAdd once more when the selected character's level equals one of the
        // configured prompt levels, at most once per call.
        CharSummary charInfo = GameClient.GetInstance().GetSelectChar();
        if (charInfo == null || mMailList == null || mMailList.Count == 0)
            return;
        List<Int32> promptLevelList = xyjClient.Setting.MailPromptLevel;
        if (promptLevelList == null)
            return;
        for (int i = 0; i < promptLevelList.Count; ++i)
        {
            if (charInfo.Level == promptLevelList[i])
            {
                ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEMailAdd);
                break;
            }
        }
    }

	public bool GetMallRedDotState()
	{
		// True as soon as one displayed mail is unread (MSG_UNREAD) or still has attachments; a
		// null or empty list gives false.
		if (mTempList == null || mTempList.Count <= 0)
		{
			return false;
		}

		for (int nIndex = 0; nIndex < mTempList.Count; ++nIndex)
		{
			if (mTempList[nIndex] == null)
			{
				continue;
			}
			if ((mTempList[nIndex].status == (UInt32)Common.TMLSMailStatus.MSG_UNREAD) ||( (mTempList[nIndex].attachment != null) && (mTempList[nIndex].attachment.Count > 0)) )
			{
				return true;
			}
		}
		return false;
	}
    #endregion
}
