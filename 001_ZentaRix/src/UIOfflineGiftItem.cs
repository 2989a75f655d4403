/*
 * A list item that shows one item icon and a claim button. Init finds the "b_ok" and "it0"
 * children, adds a UIGameItemEx2 to the icon and wires both clicks. FillData or setOfflineInfo
 * then loads an item sheet named in Setting into that icon. An icon click shows the sheet's
 * tooltip, and a button click sends a reward request.
 */
using System;
using T3GameClient;
using BellaZo;

class UIOfflineGiftItem : EXUIListItemTest
{
	UIGameItemEx2 mSimpleIcon;
	ExUIButton mObtainButton;

	public override void Release()
	{
		mSimpleIcon.Clear();
		mSimpleIcon = null;
		if(mObtainButton != null)
			mObtainButton.OnButtonClick = null;
		mObtainButton = null;
		base.Release();
	}

	public override void Init(UnityEngine.GameObject obj)
	{
		base.Init(obj);
		mObtainButton = ObjectCommon.GetChildExUIButton(obj, "b_ok");
		if (mObtainButton != null)
		{
			mObtainButton.OnButtonClick = OnButtonAwardClicked;
		}

		UnityEngine.GameObject iconObj = ObjectCommon.GetChild(obj, "it0");
		if(iconObj!= null)
		{
			mSimpleIcon = iconObj.AddComponent<UIGameItemEx2>();
			if(mSimpleIcon != null)
			{
				mSimpleIcon.SetOnClicked(OnItemClick);
			}
		}
	}

	public void FillData(Int32 quantity)
	{
		// The icon always shows the sheet named by YQSheetName, with the given quantity.
		ItemSheet sheet = Singleton<SheetManager>.GetInstance().GetItemSheet(xyjClient.Setting.YQSheetName);
		//item icon
		if (mSimpleIcon != null)
		{
			mSimpleIcon.SetSheet(sheet,quantity);
		}
		if (mObtainButton != null)
		{
			// The claim button is emphasized whenever FillData runs.
			mObtainButton.EnableEmphasize();
		}
	}

	public void setOfflineInfo(Int32 expValue)
	{
		// 离线信息
		ItemSheet sheet2 = Singleton<SheetManager>.GetInstance().GetItemSheet(xyjClient.Setting.ExpSheetName);
		if (mSimpleIcon != null)
		{
			mSimpleIcon.SetSheet(sheet2, expValue,true);
		}
	}

	void OnItemClick(UIGameItemEx2 obj)
	{
		if(obj == null)
		{
			return;
		}

		ItemSheet sheet = obj.GetSheet();
		if (sheet != null)
		{
			Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(sheet, ShowTipsType.STT_ItemSheet);
		}
	}

	// 领取
	void OnButtonAwardClicked()
	{
		// The amount sent is the OfflineFriendPoint riches value read at the moment of the click.
		LorvoNor.MsgMission.SendRewardFriendPoint(Singleton<Riches>.GetInstance().GetRiches(Common.TRichesType.OfflineFriendPoint));
	}
}
