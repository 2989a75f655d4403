/*
 * Shows a bid confirmation dialog. OnShow fills the name and high-apply labels and the player's
 * group capital from a List<string> of at least four items, and keeps the fourth item as mIdKey.
 * On OK the typed amount is converted and passed with mIdKey to CGuildBiddingPanel.OnBiddingOk,
 * then "bidding_panel" is closed; input that cannot be converted is cleared instead. Capital
 * changes reach mImFortune through a GroupManager callback registered in Awake and removed in
 * OnRemove.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using ZentaRix;

public class CGuildBidTipPanel : GameUIPanelBase
{
    private ExUIButton mBtnOk;
    private ExUIButton mBtnCancel;
    private UILabel mLabName;
    private UILabel mHighApply;
    private UILabel mImFortune;
    private UIInput mInput;

    /// <summary>
    /// Taken from the fourth OnShow parameter and handed back unchanged with the bid.
    /// </summary>
    private string mIdKey;

    void Awake()
    {
        GameObject parent = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (parent == null)
        {
            return;
        }

        mBtnOk = ObjectCommon.GetChildExUIButton(parent, "b2");
        if (mBtnOk != null)
        {
            mBtnOk.OnButtonClick = OnOk;
        }
        mBtnCancel = ObjectCommon.GetChildExUIButton(parent, "b3");
        if (mBtnCancel != null)
        {
            mBtnCancel.OnButtonClick = OnCancel;
        }

        mLabName = ObjectCommon.GetChildUILabel(parent, "l1");
        mHighApply = ObjectCommon.GetChildUILabel(parent, "l2value");
        mImFortune = ObjectCommon.GetChildUILabel(parent, "l3value");
        mInput = ObjectCommon.GetChildComponent<UIInput>(parent, "l4value");
        if (mInput != null)
        {
			EventDelegate.Add(mInput.onChange,onStrChanged); 
        }

        // This registration lasts for the panel's lifetime and is paired with the unregister in
        // OnRemove, not with show and close.
        Singleton<GroupManager>.GetInstance().RegisterGroupCapitcalChanged(OnCapticalChanged);



        // The add and decrement buttons are wired to empty handlers and hidden.
        ExUIButton btnAdd = ObjectCommon.GetChildExUIButton(parent, "b4");
        if (null != btnAdd)
        {
            btnAdd.OnButtonClick = OnClickAddBtn;
            btnAdd.gameObject.SetActive(false);
        }

        ExUIButton btnDec = ObjectCommon.GetChildExUIButton(parent, "b5");
        if (null != btnDec)
        {
            btnDec.OnButtonClick = OnClickDecBtn;
            btnDec.gameObject.SetActive(false);
        }
    }

    private void OnCapticalChanged()
    {
        if (mImFortune != null && Singleton<GroupManager>.GetInstance().mGroupInfo != null)
        {
            mImFortune.text = System.Convert.ToString(Singleton<GroupManager>.GetInstance().mGroupInfo.capitalSum);
        }
    }

    private void OnOk()
    {
        if (mInput == null)
        {
            return;
        }
        try
        {
            // Convert.ToInt32 throws on text such as "12a" or "99999999999". The catch clears the
            // input and keeps the dialog open.
            int value = System.Convert.ToInt32(mInput.value);
            if (CGuildBiddingPanel.GetInstance() != null)
            {
                // When there is no bidding panel instance, the dialog still closes without
                // submitting anything.
                CGuildBiddingPanel.GetInstance().OnBiddingOk(this.mIdKey,value);
            }

            GameUIManager.instance.CloseWindowToRollback("bidding_panel");       
        }
        catch (System.Exception)
        {
            mInput.value = string.Empty;
            return;
        }
    }

    private void OnCancel()
    {
        GameUIManager.instance.CloseWindowToRollback("bidding_panel");
    }

    public void onStrChanged()
    {
        int value = 0;
        // Reads UIInput.current, the input that raised the change. Unparseable text and zero are
        // cleared: "0" and "x" empty the field, while "25" and "-5" are kept.
        bool ret = int.TryParse(UIInput.current.value, out value);
        if (!ret || value == 0)
        {
            mInput.value = string.Empty;
            return;
        }
    }
	public override void OnShow(object showParam = null)
	{
		List<string> param = showParam as List<string>;
		// With fewer than four entries the method returns before touching any label or mIdKey.
		if( null == param || param.Count < 4 )
        {
			return;
		}

		if (mLabName != null)
        {
			string name = param[0];
			mLabName.text = name;
		}
		
		if (mHighApply != null)
        {
			string text = param[1];
			mHighApply.text = text;
		}
		
		if (mImFortune != null)
        {
			// Shows 0 when the player has no group.
			GroupInfo myGroup = Singleton<GroupManager>.GetInstance().getMyGroupInfo();
			if (myGroup == null) 
            {
				mImFortune.text = System.Convert.ToString(0);
			}
			else 
            {
				mImFortune.text = System.Convert.ToString(myGroup.capitalSum);
			}
		}

        this.mIdKey = param[3];

        if (mInput != null)
        {
            // Focuses an empty input so the player can type the amount straight away.
            mInput.isSelected = true;
            mInput.value = string.Empty;
        }

		param = null;
	}

    public override void OnRemove()
    {
        Singleton<GroupManager>.GetInstance().UnRegisterGroupCapitcalChanged(OnCapticalChanged);
    }

    public override void OnClose()
    {
        // Clears every field so values from this bid do not show when the dialog opens next time.
        if (mLabName != null)
        {
            mLabName.text = string.Empty;
        }
        if(mHighApply != null)
        {
            mHighApply.text = string.Empty;
        }
        if (mImFortune != null)
        {
            mImFortune.text = string.Empty;
        }
        if (mInput != null)
        {
            mInput.value = string.Empty;
        }
    }

    private void OnClickAddBtn()
    {
        
    }

    private void OnClickDecBtn()
    {
        
    }
}
