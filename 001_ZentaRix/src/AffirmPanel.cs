/*
 * Holds the state that a confirmation dialog needs and shows that dialog. AffrimManager is a
 * singleton that stores the warning text, the affirm and cancel callbacks, the consume-function
 * type and a per-type "no notice" flag map. ShowAffrimWindow or ShowVipAffrimWindow fills that
 * state and then opens "affirm_panel" or "vipaffirm_panel". CAffirmPanel and CVipAffirmPanel read
 * the state back from the singleton in OnShow and call the stored callbacks when a button is
 * clicked. Each panel's OnClose wipes its half of the state: Clear for the plain panel and
 * ClearVip for the VIP panel. The state must therefore be set before the window opens.
 */
using Common;
using System;
using System.Collections.Generic;
using T3GameClient;
using BellaZo;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// affirm管理
/// </summary>
class AffrimManager : T3GameClient.Singleton<AffrimManager>
{
    /// <summary>
    /// Backing store for WarningWords; CAffirmPanel.OnShow puts it into its rich label.
    /// </summary>
    protected string mWarningWords;    
    public string VipWarningWords;
    /// <summary>
    /// The VIP callbacks and text are kept apart from the plain ones, so clearing one dialog (Clear
    /// or ClearVip) leaves the other's pending state intact.
    /// </summary>
    public Common.VoidDelegate OnVipAffirmed;
    public Common.VoidDelegate OnVipCanceled;    
    public Common.VoidDelegate OnAffirmed;        
    public Common.VoidDelegate OnCanceled;          
    /// <summary>
    /// ShowAffrimWindow assigns it the same delegate as OnCanceled; Clear and HideAffrimWindow do
    /// not reset it.
    /// </summary>
    public Common.VoidDelegate OnClosed;
    public Common.BoolDelegate OnNeedConfirmed;      
    /// <summary>
    /// mDesc1 and mDesc2 are filled by SetVIPExpInfo and shown by CVipAffirmPanel.OnShow in its low
    /// and high description labels.
    /// </summary>
    public string mDesc1;
    public string mDesc2;
    public string mIcon;
    /// <summary>
    /// When true, the close button of CAffirmPanel skips OnCanceled once and resets this flag to
    /// false.
    /// </summary>
    public bool IsCancle = false;
    public ActivityEntrySheet tmpActivitySheet;
    public UInt32 tmpCurSelDungeonSheetID;
    public Int32 tmpDifficultyIndex;

    /// <summary>
    /// Written by both Show methods and copied by CAffirmPanel.OnShow to decide whether the "no
    /// notice" checkbox appears; Clear resets it to None.
    /// </summary>
    public TConsumeFunction mConsumeFunction = TConsumeFunction.None;
    public List<object> paramList = new List<object>();

    /// <summary>
    /// Keys come only from Init; ChangeNoNotice never adds a key, so a type missing from the
    /// setting never gets a checkbox and reads as false.
    /// </summary>
    private Dictionary<TConsumeFunction, bool> m_NextTimeNoNotice = new Dictionary<TConsumeFunction, bool>();

    public string WarningWords
    {
        get { return mWarningWords; }
        set { mWarningWords = value; }
    }
    public void SaveTempActivityInfo(ActivityEntrySheet activitySheet, uint curSelDungeonSheetID, int difficultyIndex)
    {
        tmpActivitySheet = activitySheet;
        tmpCurSelDungeonSheetID = curSelDungeonSheetID;
        tmpDifficultyIndex = difficultyIndex;
    }

    public void AddParam(object param)
    {
        if (paramList != null)
        {
            paramList.Add(param);
        }
    }
    public void ClearParam()
    {
        if (paramList != null)
        {
            paramList.Clear();
        }
    }
    /// <summary>
    /// Called from CAffirmPanel.OnClose. It resets only the plain-dialog callbacks, text and type;
    /// OnClosed, IsCancle and the VIP fields are left as they are.
    /// </summary>
    public void Clear()
    {
        OnAffirmed = null;
        OnCanceled = null;
        WarningWords = null;
        mConsumeFunction = TConsumeFunction.None;
    }

    public void ClearVip()
    {
        OnVipAffirmed = null;
        OnVipCanceled = null;
        VipWarningWords = null;
    }

    /// <summary>
    /// Overwrites any callbacks still pending from an earlier call. The state is stored before
    /// ShowWindow because the panel's OnShow reads it from here.
    /// </summary>
    public void ShowAffrimWindow(string warningWords, Common.VoidDelegate onAffirmed = null, Common.VoidDelegate onCanceled = null, TConsumeFunction type = TConsumeFunction.None)
    {
        OnAffirmed = onAffirmed;
        OnCanceled = onCanceled;
        OnClosed = onCanceled;
        WarningWords = warningWords;
        mConsumeFunction = type;
        GameUIManager.instance.ShowWindow("affirm_panel", true);
    }
    public void ShowVipAffrimWindow(string warningWords, Common.VoidDelegate onAffirmed, Common.VoidDelegate onCanceled, TConsumeFunction type = TConsumeFunction.None)
    {
        OnVipAffirmed = onAffirmed;
        OnVipCanceled = onCanceled;
        VipWarningWords = warningWords;
        // This also writes the shared mConsumeFunction, replacing whatever a plain affirm set.
        mConsumeFunction = type;
        GameUIManager.instance.ShowWindow("vipaffirm_panel", true);
    }


    /// <summary>
    /// Nulls the callbacks before closing, so buttons of the closing panel can no longer fire them;
    /// the type is reset later through the panel's OnClose.
    /// </summary>
    public void HideAffrimWindow()
    {
        OnAffirmed = null;
        OnCanceled = null;
        WarningWords = null;
        GameUIManager.instance.CloseWindowToRollback("affirm_panel");
    }

    /// <summary>
    /// Builds the two VIP bonus lines. mDesc1 is a prefix string followed by the current bonus,
    /// formatted into "current_vip_add". mDesc2 is either the fixed max-level string or the VIP
    /// level text followed by the next bonus.
    /// </summary>
    public void SetVIPExpInfo(EVipAddExpType veType)
    {
        mIcon = "exp";
        //计算当前人物可以获得的新本经验额外加成多少
        UserEntity entity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (entity == null)
        {
            // mIcon is already set, but mDesc1 and mDesc2 keep the values from the previous call
            // when no user entity exists.
            return;
        }
        //VIP额外增加 ： 10% 采药经验
        string mAdd = GalsaTix.StringManagerParser.instance().GetStaticStringVal("chat_mode_present");
        mDesc1 = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("current_vip_add"), (Singleton<VipManager>.GetInstance().getBonusBaseOnVipLevel(veType)).ToString());
        mDesc1 = string.Format("{0}{1}", mAdd, mDesc1);
        //vip会员X级：采药经验额外增加15%
        UInt32 level = 0;
        bool isMaxLevel = false;
        // level and isMaxLevel are filled by ref. When isMaxLevel comes back true, nextBonus and
        // level are not used.
        UInt32 nextBonus = Singleton<VipManager>.GetInstance().getNexBonusOnVipLevel(veType, ref level, ref isMaxLevel);
        if(isMaxLevel)
        {
            mDesc2 = GalsaTix.StringManagerParser.instance().GetStaticStringVal("max_vip_exp_add");
        }
        else
        {
            mDesc2 = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("current_vip_add"), nextBonus);
            mDesc2 = string.Format("{0}{1}", Singleton<VipManager>.GetInstance().GetVipText((int)level), mDesc2);
        }
    }

    /// <summary>
    /// Rebuilds the flag map from a comma-separated setting, with every flag starting false. For
    /// example, "3,x,7" gives keys 3 and 7, and "x" is skipped. A repeated number makes
    /// Dictionary.Add throw. If Setting is null, the map stays empty.
    /// </summary>
    public void Init()
    {
        m_NextTimeNoNotice.Clear();

        if (xyjClient.Setting == null) return;

        string[] strAry = xyjClient.Setting.AffrimNoNoticeConsumeFunctionTypeValue.Split(',');
        if (strAry == null) return;

        bool isNumber = false;
        int typeV = 0;

        for (int i = 0; i < strAry.Length; ++i)
        {
            isNumber = int.TryParse(strAry[i], out typeV);
            if (isNumber)
            {
                m_NextTimeNoNotice.Add((TConsumeFunction)typeV, false);
            }
        }
    }

    /// <summary>
    /// Unknown types are ignored instead of added, so the key set stays what Init read.
    /// </summary>
    public void ChangeNoNotice(TConsumeFunction type, bool flag)
    {
        if (m_NextTimeNoNotice.ContainsKey(type))
        {
            m_NextTimeNoNotice[type] = flag;
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// A type with no key counts as "notice still wanted" (false).
    /// </summary>
    public bool GetNoNoticeState(TConsumeFunction type)
    {
        if (m_NextTimeNoNotice.ContainsKey(type))
        {
            return m_NextTimeNoNotice[type];
        }

        return false;
    }

    /// <summary>
    /// CAffirmPanel uses this to decide whether to show the checkbox.
    /// </summary>
    public bool IsHaveNoNoticeKey(TConsumeFunction type)
    {
        if (m_NextTimeNoNotice.ContainsKey(type))
        {
            return true;
        }

        return false;
    }
}

/// <summary>
/// affirm界面
/// </summary>
/// 
public class CAffirmPanel : GameUIPanelBase
{
    ExUIRichLabel mRichLabel = null;
    ExUIButton mButtonOk = null;
    ExUIButton mButtonCancel = null;
    ExUIButton mButtonClose = null;

    private ExUICheckbox m_Checkbox = null;
    /// <summary>
    /// Tracked here rather than read from the checkbox. It is flipped on each click and forced to
    /// false on every show.
    /// </summary>
    private bool m_ToggleState = false; 
    private UISprite m_Img = null;
    private TConsumeFunction mConsumeFunction = TConsumeFunction.None;

    /// <summary>
    /// Finds the controls under Anchor/Window: b2 is OK, b3 is Cancel, b1 is Close, rl1 is the
    /// text, cb is the checkbox and ss3 is a sprite. If the window is missing, all of them stay
    /// null and the null checks elsewhere turn the handlers into no-ops.
    /// </summary>
    private void Awake()
    {
        GameObject windowObj = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (null == windowObj)
        {
            return;
        }
        mButtonOk = ObjectCommon.GetChildExUIButton(windowObj, "b2");
        if (null != mButtonOk)
        {
            mButtonOk.OnButtonClick = OnButtonOkClicked;
            // Buttons are added to MaskPressManager's skip list here and taken off it in OnRemove.
            MaskPressManager.AddSkipObj(mButtonOk.gameObject);
        }

        mButtonCancel = ObjectCommon.GetChildExUIButton(windowObj, "b3");
        if (null != mButtonCancel)
        {
            mButtonCancel.OnButtonClick = OnCancelClicked;
            MaskPressManager.AddSkipObj(mButtonCancel.gameObject);
        }

        mButtonClose = ObjectCommon.GetChildExUIButton(windowObj, "b1");
        if (null != mButtonClose)
        {
            mButtonClose.OnButtonClick = OnCloseClicked;
            MaskPressManager.AddSkipObj(mButtonClose.gameObject);
        }
        GameObject childObj = ObjectCommon.GetChild(windowObj, "rl1", false);
        if (childObj != null)
        {
            mRichLabel = childObj.GetComponent<ExUIRichLabel>();
        }

        m_Checkbox = ObjectCommon.GetChildCheckBox(windowObj, "cb");
        if (null != m_Checkbox)
        {
            // The checkbox stays hidden until OnShow finds a "no notice" key for the current type.
            m_Checkbox.gameObject.SetActive(false);
            m_Checkbox.onClickEvent = OnClickCheckbox;
        }

        m_Img = ObjectCommon.GetChildUISprite(windowObj, "ss3");
    }

    /// <summary>
    /// A showParam of type List&lt;string&gt; with at least two non-null entries replaces the
    /// string keys of the button labels. For example, {"a","b"} looks up "a" and "b". A one-entry
    /// list, or one with a null entry, keeps "Button_OK" and "Button_Cancel".
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        string button_OK = "Button_OK";
        string button_Cancel = "Button_Cancel";
        List<string> strParaList = showParam as List<string>;
        if (strParaList != null && strParaList.Count >= 2)
        {
            if (null != strParaList[0] && null != strParaList[1])
            {
                button_OK = strParaList[0];
                button_Cancel = strParaList[1];
            }
           
        }
        ButtonDes(button_OK, button_Cancel);
        string WarningWords = Singleton<AffrimManager>.GetInstance().WarningWords;
        FlushInfo(WarningWords);

        // Copied locally so that checkbox clicks act on the type of this showing, even after the
        // manager's type is reset.
        mConsumeFunction = Singleton<AffrimManager>.GetInstance().mConsumeFunction;
        bool isHave = Singleton<AffrimManager>.GetInstance().IsHaveNoNoticeKey(mConsumeFunction);
        if (isHave)
        {
            if (m_Checkbox != null)
            {
                m_ToggleState = false;
                m_Checkbox.isChecked = m_ToggleState;
                m_Checkbox.gameObject.SetActive(true);
            }

            if (m_Img != null)
            {
                // The sprite sits at y 120 when the checkbox is shown and at y 77 otherwise.
                m_Img.transform.localPosition = new Vector3(-266, 120f, 0);
            }
        }
        else
        {
            if (m_Checkbox != null)
            {
                m_Checkbox.gameObject.SetActive(false);
            }
            if (m_Img != null)
            {
                m_Img.transform.localPosition = new Vector3(-266, 77, 0);
            }
        }

        strParaList = null;
    }

    public override void OnRemove()
    {
        mRichLabel = null;
        if (null != mButtonOk)
        {
            MaskPressManager.RemoveSkipObj(mButtonOk.gameObject);
            mButtonOk = null;
        }
        if (null != mButtonCancel)
        {
            MaskPressManager.RemoveSkipObj(mButtonCancel.gameObject);
            mButtonCancel = null;
        }
        if (null != mButtonClose)
        {
            MaskPressManager.RemoveSkipObj(mButtonClose.gameObject);
            mButtonClose = null;
        }

        m_Checkbox = null;
        m_Img = null;
    }
    /// <summary>
    /// Any close path ends here. Clearing the manager drops the callbacks, so they cannot fire on a
    /// later showing.
    /// </summary>
    public override void OnClose()
    {
        if (null != mRichLabel)
        {
            mRichLabel.text = string.Empty;
        }

        mConsumeFunction = TConsumeFunction.None;

        Singleton<AffrimManager>.GetInstance().Clear();
    }

    void OnButtonOkClicked()
    {
        // The delegate is read into a local before closing. OnClose calls Clear, so the callback
        // still runs even if closing has already nulled OnAffirmed.
        Common.VoidDelegate evt = Singleton<AffrimManager>.GetInstance().OnAffirmed;
        GameUIManager.instance.CloseWindowToRollback("affirm_panel");
        if (null != evt)
        {
            evt.Invoke();
        }
    }

    void OnCancelClicked()
    {
        // Unlike OK, the cancel callback runs before the window closes, while the manager state is
        // still intact.
        if (Singleton<AffrimManager>.GetInstance().OnCanceled != null)
        {
            Singleton<AffrimManager>.GetInstance().OnCanceled();
        }

        GameUIManager.instance.CloseWindowToRollback("affirm_panel");
    }

    private void OnClickCheckbox()
    {
        // Toggled locally; ChangeNoNotice stores it only if the type has a key from Init.
        m_ToggleState = !m_ToggleState;

        Singleton<AffrimManager>.GetInstance().ChangeNoNotice(mConsumeFunction, m_ToggleState);
    }

    void OnCloseClicked()
    {
        // A set IsCancle suppresses the cancel callback for this one close and then resets the
        // flag.
        if (Singleton<AffrimManager>.GetInstance().IsCancle)
        {
            Singleton<AffrimManager>.GetInstance().IsCancle = false;
        }
        else
        {
            if (Singleton<AffrimManager>.GetInstance().OnCanceled != null)
            {
                Singleton<AffrimManager>.GetInstance().OnCanceled();
            }

        }
        GameUIManager.instance.CloseWindowToRollback("affirm_panel");

    }

    /// <summary>
    /// A null info gives the label null text.
    /// </summary>
    void FlushInfo(string info)
    {
        if (null == mRichLabel)
            return;
        mRichLabel.text = info;
    }

    /// <summary>
    /// The arguments are string-table keys, not display text.
    /// </summary>
    void ButtonDes(string strOk,string strCancel)
    {
        if (null != mButtonOk)
        {
            mButtonOk.text =  GalsaTix.StringManagerParser.instance().GetStaticStringVal(strOk);
        }
        if (null != mButtonCancel)
        {
            mButtonCancel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(strCancel);
        }
    }
}

/// <summary>
/// VIP affirm界面
/// </summary>
class CVipAffirmPanel : GameUIPanelBase
{
    ExUIRichLabel mlblTitle = null;   
    ExUIRichLabel mlblLowDesc = null;    
    ExUIRichLabel mlblHighDesc = null;    

    /// <summary>
    /// Wires NGUI UIButtons through EventDelegate.Set, which replaces existing onClick handlers.
    /// The close button here is b4, not b1.
    /// </summary>
    private void Awake()
    {
        GameObject windowObj = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        GameObject buttonOk = ObjectCommon.GetChild(windowObj, "b2", false);
        if (null != buttonOk)
        {
            UIButton tmpBtn = buttonOk.GetComponent<UIButton>();
            if (null != tmpBtn)
            {
                EventDelegate.Set(tmpBtn.onClick, OnButtonOkClicked);
            }
        }

        GameObject buttonCancel = ObjectCommon.GetChild(windowObj, "b3", false);
        if (null != buttonCancel)
        {
            UIButton tmpBtn = buttonCancel.GetComponent<UIButton>();
            if (null != tmpBtn)
            {
                EventDelegate.Set(tmpBtn.onClick, OnCancelClicked);
            }
        }

        GameObject buttonClose = ObjectCommon.GetChild(windowObj, "b4", false);
        if (null != buttonClose)
        {
            UIButton tmpBtn = buttonClose.GetComponent<UIButton>();
            if (null != tmpBtn)
            {
                EventDelegate.Set(tmpBtn.onClick, OnCloseClicked);
            }
        }

        mlblLowDesc = ObjectCommon.GetChildRichLabel(windowObj, "rl2");
        mlblHighDesc = ObjectCommon.GetChildRichLabel(windowObj, "rl3");
        mlblTitle = ObjectCommon.GetChildRichLabel(windowObj, "rl1");
    }

    /// <summary>
    /// Drops the VIP callbacks and text once the panel closes.
    /// </summary>
    public override void OnClose()
    {
        Singleton<AffrimManager>.GetInstance().ClearVip();
    }

    public override void OnShow(object showParam = null)
    {
        // If any of the three labels is missing, nothing is written. mDesc1 and mDesc2 are current
        // only if SetVIPExpInfo ran first.
        if (null == mlblTitle)
            return;
        if (null == mlblLowDesc)
            return;
        if (null == mlblHighDesc)
            return;
        mlblTitle.text = Singleton<AffrimManager>.GetInstance().VipWarningWords;
        if (null != mlblLowDesc)
        {
            mlblLowDesc.text = Singleton<AffrimManager>.GetInstance().mDesc1;
        }
        if (null != mlblHighDesc)
        {
            mlblHighDesc.text = Singleton<AffrimManager>.GetInstance().mDesc2;
        }
    }



    /// <summary>
    /// Runs OnVipAffirmed but does not close the panel; the window stays open unless the callback
    /// closes it.
    /// </summary>
    void OnButtonOkClicked()
    {
        if (Singleton<AffrimManager>.GetInstance().OnVipAffirmed != null)
        {
            Singleton<AffrimManager>.GetInstance().OnVipAffirmed();
        }
    }

    /// <summary>
    /// Runs the cancel callback first, then closes.
    /// </summary>
    void OnCancelClicked()
    {
        if (Singleton<AffrimManager>.GetInstance().OnVipCanceled != null)
        {
            Singleton<AffrimManager>.GetInstance().OnVipCanceled();
        }

        GameUIManager.instance.CloseWindowToRollback("vipaffirm_panel");
    }

    /// <summary>
    /// Closes without calling any callback.
    /// </summary>
    void OnCloseClicked()
    {
        GameUIManager.instance.CloseWindowToRollback("vipaffirm_panel");

    }

    public override void OnRemove()
    {
        mlblTitle = null;
        mlblLowDesc = null;
        mlblHighDesc = null;
    }
}
