/*
 * Defines a mail and its attachments as records that fill themselves from a BitMemStream. Each
 * record handles its fields in a fixed order, and a mail then reads an attachment count followed
 * by that many attachment entries.
 */
using System;
using System.Collections.Generic;
using ZenraLix;
using UnityEngine;
using ZentaRix;
using T3GameClient;

public class MailAccessory
{

    public UInt32 mSheetId;
    public UInt32 mQuantity;

    /// <summary>
    /// Each attachment entry is the sheet id followed by the quantity, so this pair must keep its
    /// order.
    /// </summary>
    public void serial(ref BitMemStream impulse)
    {
        impulse.Serial(ref mSheetId);
        impulse.Serial(ref mQuantity);

	}
}

public class Mail
{ 
    public UInt64 mId;
    public Common.TMLSMailType mType;
    public Common.TMLSMailStatus mState;
    public UInt64 mSenderId;
    public string mSenderName;
    public string mMailTitle;
    public string mMailBody;
    public UInt32 mSendTime;
	public List<MailAccessory> mAccessories = new List<MailAccessory>();

    public void serial(ref BitMemStream impulse)
	{
		// The stream carries fields by position only, so these calls must keep this order; the two
		// enums travel as Int32 and are cast afterwards.
		impulse.SerialUInt64(ref mId);
		
		Int32 nType = 0;
		impulse.Serial(ref nType);
		mType = (Common.TMLSMailType)nType;
		Int32 nState = 0;
		impulse.Serial(ref nState);
		mState = (Common.TMLSMailStatus)nState;
		impulse.Serial(ref mSenderId);
		impulse.Serial(ref mSenderName);
		impulse.Serial(ref mMailTitle);
		impulse.Serial(ref mMailBody);
		impulse.Serial(ref mSendTime);

		// Attachments are appended to the existing list without clearing it, so calling serial
		// twice on one Mail adds them a second time.
		UInt32 nAccessoryNum = 0;
		impulse.Serial(ref nAccessoryNum);
		
		for (UInt32 i = 0; i < nAccessoryNum; ++i)
		{
			MailAccessory pMailAccessory = new MailAccessory();
			pMailAccessory.serial(ref impulse);
			mAccessories.Add(pMailAccessory);
		}
	}

}
