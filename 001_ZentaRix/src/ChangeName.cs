/*
 * Rename dialog: Awake finds the window's name label and three buttons, wires OK to send a rename
 * request and the other two to close the panel, and subscribes to the rename response. OnShow
 * takes the item slot from a one-string list, and that slot goes with the typed name in the
 * request. A response whose first int parameter is 1 shows a success message and closes the panel.
 * OnRemove unsubscribes the handler.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Common;
using T3GameClient;
using LorvoNor;

using GalsaTix;

public class ChangeName : GameUIPanelBase
{
    GameObject mWindow = null;
    
    UILabel mNameText = null;
    
    ExUIButton mBtnOK = null;      //确定
    ExUIButton mBtnCancel = null;  //取消
    ExUIButton mBtnClose = null;   //关闭

    /// <summary>
    /// Slot sent with the request; it keeps its prior value when OnShow gets no parseable
    /// one-element list.
    /// </summary>
    int mItemSlot = 0;

    public ChangeName()
        : base()
    {
    }

    //通过unity方法挂上来的
    void Awake()
    {
        mWindow = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        // Without the window, every lookup below and the event subscription are skipped, so the
        // response handler is never registered.
        if (null == mWindow)
        {
            return;
        }

        mNameText = ObjectCommon.GetChildUILabel(mWindow, "AccountInput/l1");
        if (mNameText != null)
        {
            mNameText.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("input_new_name");
        }

        mBtnOK = ObjectCommon.GetChildExUIButton(mWindow, "b1");
        if (mBtnOK != null)
        {
            mBtnOK.OnButtonClick = OnBtnOKClicked;
        }

        mBtnCancel = ObjectCommon.GetChildExUIButton(mWindow, "b2");
        if (mBtnCancel != null)
        {
            mBtnCancel.OnButtonClick = OnBtnCloseClicked;
        }

        mBtnClose = ObjectCommon.GetChildExUIButton(mWindow, "b3");
        if (mBtnClose != null)
        {
            mBtnClose.OnButtonClick = OnBtnCloseClicked;
        }

        ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEChangeNameResponse, OnChangeNameResponse);
    }

    public override void OnShow(object showParam = null)
    {
        List<string> pams = showParam as List<string>;
        if (pams != null && pams.Count == 1)
        {
            try
            {
                // Convert.ToInt32 throws on text such as "abc" or an out-of-range number; the
                // exception is logged and mItemSlot keeps its prior value.
                mItemSlot = Convert.ToInt32(pams[0]);
            }
            catch (Exception ex)
            {
                DebugLog.LogException(ex.Message);
            }
        }
    }
    
    //指定在Close
    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
        mNameText = null;

        ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEChangeNameResponse, OnChangeNameResponse);
    }

    void OnBtnCloseClicked()
    {
        GameUIManager.instance.CloseWindowToRollback("rename_panel");
        
    }
      
    void OnBtnOKClicked()
    {
        // Reads the text typed into the label's input; an empty name shows a message and sends no request.
        if (mNameText.GetComponentInParent<UIInput>().value == null || mNameText.GetComponentInParent<UIInput>().value == string.Empty)
        {
            MessageCodeMgr.GetInstance().ShowMessage("RENAME_NULL_NAME");
            return;
        }
            
        MsgChangeName.ChangeNameRequest(mItemSlot, mNameText.GetComponentInParent<UIInput>().value);
    }

    void OnChangeNameResponse(ClientEvent eve)
    {
        if (eve == null)
            return;
        int result = 0;
        // Parameter 0 is read into result; any value other than 1 leaves the dialog open with no
        // message.
        eve.GetParameterInt32(ref result, 0);
        if (result == 1)
        {
            MessageCodeMgr.GetInstance().ShowMessage("RENAME_SUCCESS");
            GameUIManager.instance.CloseWindowToRollback("rename_panel");
        }
    }
}
