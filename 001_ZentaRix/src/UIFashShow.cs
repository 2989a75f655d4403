/// <summary>
/// 时装显隐界面。
/// </summary>

using UnityEngine;
using Common;
using T3GameClient;

public class UIFashShow : GameUIPanelBase
{
	/// <summary>
	/// Each checkbox means "hide", so checked is the inverse of whether ShowSthManager holds the
	/// matching TCharAuth flag; this box pairs with TCharAuth.Begin, and the others pair with
	/// FashionHead, FashionWeapon and Wing.
	/// </summary>
	ExUICheckbox mCheckBoxHideFash;
	ExUICheckbox mCheckBoxHideHead;
	ExUICheckbox mCheckBoxHideWeapon;
    ExUICheckbox mCheckBoxHideWing;

	ExUIButton mBtnClose;
    ExUIButton mBtnSure;


	void Awake()
	{
		GameObject winObj = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
		if (winObj == null)
			return;

		// The child paths are not in field order: ro1 is head, ro2 is wing, ro3 is the overall
		// fashion box and ro4 is weapon. Any box that is missing stays null, and every later use
		// skips it.
		mCheckBoxHideFash = ObjectCommon.GetChildCheckBox(winObj, "lv1/ro3");
		mCheckBoxHideWing = ObjectCommon.GetChildCheckBox(winObj, "lv1/ro2");
		mCheckBoxHideHead = ObjectCommon.GetChildCheckBox(winObj, "lv1/ro1");
		mCheckBoxHideWeapon = ObjectCommon.GetChildCheckBox(winObj, "lv1/ro4");

        mBtnClose = ObjectCommon.GetChildExUIButton(winObj, "lv0/b_close");
        if (mBtnClose != null)
        {
            mBtnClose.OnButtonClick = OnCloseClicked;
        }

        mBtnSure = ObjectCommon.GetChildExUIButton(winObj, "lv1/b1");
        if (mBtnSure != null)
        {
            mBtnSure.OnButtonClick = OnSureClicked;
        }
	}
	
	public override void OnShow(object showParam = null)
	{	
		//外观显隐
		if (mCheckBoxHideFash != null)
		{
			// The boxes are reloaded from ShowSthManager on every show, so changes the user closed
			// without confirming are discarded; for example, HasAuth(FashionHead) true leaves the
			// head box unchecked.
			mCheckBoxHideFash.isChecked = !T3GameClient.Singleton<ShowSthManager>.GetInstance().HasAuth(TCharAuth.Begin);
		}
		if (mCheckBoxHideHead != null)
		{
			mCheckBoxHideHead.isChecked = !T3GameClient.Singleton<ShowSthManager>.GetInstance().HasAuth(TCharAuth.FashionHead);
		}
		if (mCheckBoxHideWeapon != null)
		{
			mCheckBoxHideWeapon.isChecked = !T3GameClient.Singleton<ShowSthManager>.GetInstance().HasAuth(TCharAuth.FashionWeapon);
		}
		if (mCheckBoxHideWing != null)
		{
			mCheckBoxHideWing.isChecked = !T3GameClient.Singleton<ShowSthManager>.GetInstance().HasAuth(TCharAuth.Wing);
		}
	}
	
	public override void OnClose()
	{
	}
	
	/// <summary>
	/// Drops the widget references; after this, OnShow and the handlers find nulls and skip their
	/// work.
	/// </summary>
	public override void OnRemove()
	{
		mCheckBoxHideFash = null;
		mCheckBoxHideHead = null;
		mCheckBoxHideWeapon = null;
        mCheckBoxHideWing = null;
		
		mBtnClose = null;
        mBtnSure = null;
	}



	/// <summary>
	/// Passes the inverse of the box to ChangeAuth, which keeps the box-means-hide rule;
	/// OnSureClicked calls this once it finds a mismatch.
	/// </summary>
	void OnChkHideFashClicked()
	{
		if (mCheckBoxHideFash == null)
			return;
		
		bool boChecked = mCheckBoxHideFash.isChecked;
		
		ShowSthManager showSthMgr = T3GameClient.Singleton<ShowSthManager>.GetInstance();
		showSthMgr.ChangeAuth(TCharAuth.Begin, !boChecked);
	}
	
	void OnChkHideHeadClicked()
	{
		if (mCheckBoxHideHead == null)
			return;
		
		bool boChecked = mCheckBoxHideHead.isChecked;
		
		ShowSthManager showSthMgr = T3GameClient.Singleton<ShowSthManager>.GetInstance();
		showSthMgr.ChangeAuth(TCharAuth.FashionHead, !boChecked);
	}
	
	void OnChkHideWeaponClicked()
	{
		if (mCheckBoxHideWeapon == null)
			return;
		
		bool boChecked = mCheckBoxHideWeapon.isChecked;
		
		ShowSthManager showSthMgr = T3GameClient.Singleton<ShowSthManager>.GetInstance();
		showSthMgr.ChangeAuth(TCharAuth.FashionWeapon, !boChecked);
	}
	
	void OnChkWingClicked()
	{
		if (mCheckBoxHideWing == null)
			return;
		
		bool boChecked = mCheckBoxHideWing.isChecked;
		
		ShowSthManager showSthMgr = T3GameClient.Singleton<ShowSthManager>.GetInstance();
		showSthMgr.ChangeAuth(TCharAuth.Wing, !boChecked);
	}

	/// <summary>
	/// Closes through the rollback path under the "fashionhide_panel" key and writes nothing to
	/// ShowSthManager.
	/// </summary>
	void OnCloseClicked()
	{
		GameUIManager.instance.CloseWindowToRollback("fashionhide_panel");
	}

    /// <summary>
    /// A box that is in sync satisfies isChecked != HasAuth, so equality marks a changed box, and
    /// only changed boxes send a ChangeAuth. For example, HasAuth(Wing) is true and the user checks
    /// wing: true == true, so OnChkWingClicked calls ChangeAuth(Wing, false).
    /// </summary>
    void OnSureClicked()
    {
        // 如果checkbox不一样，发请求
        if (mCheckBoxHideFash != null && 
            mCheckBoxHideFash.isChecked == T3GameClient.Singleton<ShowSthManager>.GetInstance().HasAuth(TCharAuth.Begin))
        {
            OnChkHideFashClicked();
        }
        if (mCheckBoxHideHead != null && 
            mCheckBoxHideHead.isChecked == T3GameClient.Singleton<ShowSthManager>.GetInstance().HasAuth(TCharAuth.FashionHead))
        {
            OnChkHideHeadClicked();
        }
        if (mCheckBoxHideWeapon != null && 
            mCheckBoxHideWeapon.isChecked == T3GameClient.Singleton<ShowSthManager>.GetInstance().HasAuth(TCharAuth.FashionWeapon))
        {
            OnChkHideWeaponClicked();
        }
        if (mCheckBoxHideWing != null && 
            mCheckBoxHideWing.isChecked == T3GameClient.Singleton<ShowSthManager>.GetInstance().HasAuth(TCharAuth.Wing))
        {
            OnChkWingClicked();
        }

        // 关闭界面
        OnCloseClicked();
    }
}; // end class UIFashShow
