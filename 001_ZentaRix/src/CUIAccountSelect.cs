/*
 * Account picker panel: each time it is shown, it fills a list view with one row per stored
 * account. Its buttons apply the checked account to login, start a quick login against the active
 * login address, or just close. Awake looks up the three buttons and the list under
 * Anchor/Window/lv0, so a missing window object leaves the buttons unwired and the list absent.
 * Every button path ends by closing the panel by its registered name.
 */
using UnityEngine;
using T3GameClient;

public class CUIAccountSelect : GameUIPanelBase
{
    private ExUIButton mBtnOk;
    private ExUIButton mBtnRegister;
    private ExUIButton mBtnClose;
    private ExUIListViewTest mLstAccount;

    void Awake()
    {
        // All later child paths are relative to this window root; without it Awake returns early
        // and the panel stays inert.
        GameObject objWindow = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (null == objWindow)
            return;

        mBtnClose = ObjectCommon.GetChildExUIButton(objWindow, "lv0/b_close");
        if (null != mBtnClose)
            mBtnClose.OnButtonClick = OnCloseClicked;

        mBtnOk = ObjectCommon.GetChildExUIButton(objWindow, "lv0/b1");
        if (null != mBtnOk)
            mBtnOk.OnButtonClick = OnOkClicked;
        mBtnRegister = ObjectCommon.GetChildExUIButton(objWindow, "lv0/b2");
        if (null != mBtnRegister)
            mBtnRegister.OnButtonClick = OnRegisterClicked;

        // The list may stay null, so GetSelectedInfo and FlushAccountList both check it before
        // touching rows.
        mLstAccount = ObjectCommon.GetChildExUIListViewTest(objWindow, "lv0/sv1/ExUIGrid/ExUIDragPanelContents/mission");
    }

    override public void OnRemove()
    {
    }
    override public void OnClose()
    {
    }
    override public void OnShow(object showParam = null)
    {
        // Rows are refreshed on every show, so accounts stored since the last show appear.
        FlushAccountList();
    }

    private void OnRegisterClicked()
    {
        // A null or empty address skips the quick login, but the panel still closes.
        string resAddr = T3GameClient.Singleton<ServiceManager>.GetInstance().ActiveLoginAddr;
        if (!string.IsNullOrEmpty(resAddr))
        {
            LoginManager.GetInstance().QuickLogin(resAddr);
        }        
        CloseWindow();
    }

    private void OnOkClicked()
    {
        AccountInfo info = GetSelectedInfo();
        if (null != info)
        {
            // Only the first checked row is applied; with none checked nothing is filled and the
            // panel just closes.
            LoginManager.GetInstance().FillAccountInfo(info, false);
        }
        CloseWindow();
    }

    private void OnCloseClicked()
    {
        CloseWindow();
    }


    /// <summary>
    /// Scans slots in order and returns the data of the first row whose checkbox is ticked. Slots
    /// that are not UIAccountInfo are skipped, and null comes back when the list is missing or
    /// nothing is checked.
    /// </summary>
    private AccountInfo GetSelectedInfo()
    {
        if (null == mLstAccount)
            return null;
        int iCount = mLstAccount.GetCount();
        for (int wBaseIndex = 0; wBaseIndex < iCount; ++wBaseIndex)
        { 
            UIAccountInfo accountInfo = mLstAccount.GetElmBySlot(wBaseIndex) as UIAccountInfo;
            if(null == accountInfo)
                continue;
            if (accountInfo.IsSelected())
                return accountInfo.GetData();
        }
        return null;
    }

    private void FlushAccountList()
    {
        if (null == mLstAccount)
            return;

        AccountPrefs prefs = T3GameClient.Singleton<LoginManager>.GetInstance().GetAccountPrefs();
        int iCount = prefs.GetAccountCount();
        int iListCount = mLstAccount.GetCount();
        // Existing slots are reused by index, and new rows are appended only once the list runs
        // out. For example, 3 stored accounts and 1 slot reuse slot 0 and add two rows.
        for (int wBaseIndex = 0; wBaseIndex < iCount; ++wBaseIndex)
        {
            UIAccountInfo accountInfo = null;
            if (wBaseIndex < iListCount)
            {
                accountInfo = mLstAccount.GetElmBySlot(wBaseIndex) as UIAccountInfo;
            }
            else
            {
                 accountInfo = mLstAccount.AddElmToList<UIAccountInfo>();
            }
            if(null == accountInfo)
                continue;

            accountInfo.SetData(prefs.GetAccountInfo(wBaseIndex));
        }
    }

    private void CloseWindow()
    {
        GameUIManager.instance.CloseWindow("others_account_panel");
    }

    /// <summary>
    /// Row wrapper that keeps the AccountInfo it shows, so the panel can read back the selected
    /// account without parsing label text.
    /// </summary>
    public class UIAccountInfo : EXUIListItemTest
    {
        private ExUIRichLabel mLabAccount;
        private ExUICheckbox mCheckSelected;
        private AccountInfo mData;

        override public void Init(UnityEngine.GameObject obj)
        {
            mObj = obj;
            if (null == mObj)
                return;
            mLabAccount = ObjectCommon.GetChildRichLabel(mObj, "rl1");
            mCheckSelected = ObjectCommon.GetChildCheckBox(mObj, "Background");
        }

        override public void Release()
        {
            mObj = null;
            mData = null;
        }

        override public void DataClear()
        {
            mData = null;
        }

        public void SetData(AccountInfo data)
        {
            mData = data;
            Flush();
        }
        /// <summary>
        /// The label shows the account name, or is blanked when the data was cleared, so a reused
        /// row never keeps a stale name.
        /// </summary>
        private void Flush()
        {
            if (null == mLabAccount)
                return;
            if (null == mData)
            {
                mLabAccount.text = string.Empty;
                return;
            }
            mLabAccount.text = mData.GetAccount();
        }

        public bool IsSelected()
        {
            // A row without a checkbox counts as unselected.
            if (null == mCheckSelected)
                return false;
            return mCheckSelected.isChecked;
        }

        public AccountInfo GetData()
        {
            return mData;
        }
    }
}
