/*
 * Input window for writing a horn message and sending it with the item at UseItemManager's current
 * inventory location. It shows that item and takes typed text. It also appends expressions,
 * phrases and face icons that other panels send as client events. Face icons are capped at
 * xyjClient.Setting.ChatFaceMax. On send, the faces are filtered and the slot and text go to
 * LorvoNor.MsgItem.SendUseHorn. The subscriptions made in Awake are removed in OnRemove.
 * mFaceCount is reset with the input on show and after sending, and it is recounted from the full
 * text on every edit.
 */
using UnityEngine;
using T3GameClient;

public class LoudSpeakerPanel : GameUIPanelBase
{
    private UIInput mInputLabel;
    private int mFaceCount;
    private UIGameItemEx2 mGameItem;

    public LoudSpeakerPanel()
    {
    }

    private void Awake()
    {
        GameObject window = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (null == window)
        {
            // A missing Window leaves the panel with no buttons, input or event subscriptions.
            return;
        }




        UIButton uiButton = ObjectCommon.GetChildUIButton(window, "Btn0");
        if (uiButton != null)
        {
            EventDelegate.Set(uiButton.onClick, OnCloseBtnClick);
        }

        uiButton = ObjectCommon.GetChildUIButton(window, "b2");
        if (uiButton != null)
        {
            EventDelegate.Set(uiButton.onClick, OnSendBtnClick);
        }

        // The emotion button is found from the panel root, not under Window.
        uiButton = ObjectCommon.GetChildUIButton(gameObject, "emotion_btn");
        if (uiButton != null)
        {
            EventDelegate.Set(uiButton.onClick, OnExpressionBtnClick);
        }

        GameObject imgObj = ObjectCommon.GetChild(gameObject, "img", false);
        if (null != imgObj)
        {
            // A new UIGameItemEx2 is added to img on each Awake.
            mGameItem = imgObj.AddComponent<UIGameItemEx2>();
        }


        mInputLabel = ObjectCommon.GetChildComponent<UIInput>(window, "Input");
        if (mInputLabel != null)
        {
            EventDelegate.Set(mInputLabel.onChange, ChangeInputValue);
        }


        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEUIEXPRESSION, OnInsertExpression);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEUIPHRASECHANGE, OnInsertPhrase);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEGetFaceIcon, OnFaceChanged);
    }

    public override void OnClose()
    {
        if (mInputLabel != null)
        {
            mInputLabel.value = string.Empty;
        }
    }

    public override void OnShow(object showParam = null)
    {
        if (null != mGameItem)
        {
            INVENTORY.TInvLocation itemInvLoc = Singleton<UseItemManager>.GetInstance().GetCurInvLocation();
            // With no current item, the method returns before ResetInput, so mFaceCount keeps its
            // old value.
            if (itemInvLoc == null)
                return;

            mGameItem.SetInfo(itemInvLoc);
        }
        ResetInput();
    }

    public override void OnRemove()
    {
        mInputLabel = null;

        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEUIEXPRESSION, OnInsertExpression);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEUIPHRASECHANGE, OnInsertPhrase);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEGetFaceIcon, OnFaceChanged);
    }


    /// <summary>
    /// 关闭Button
    /// </summary>
    void OnCloseBtnClick()
    {
        GameUIManager.instance.CloseWindowToRollback("loudspeaker_panel");
    }

    /// <summary>
    /// 重置输入
    /// </summary>
    void ResetInput()
    {
        // The face counter is reset together with the text, so the cap applies to each message.
        mFaceCount = 0;
        if (mInputLabel != null)
        {
            mInputLabel.value = string.Empty;
        }
    }



    void OnSendBtnClick()
    {
        if (mInputLabel == null || string.IsNullOrEmpty(mInputLabel.value))
        {
            ResetInput();
            return;
        }

        string tmpStr = mInputLabel.value;
        if (string.IsNullOrEmpty(tmpStr))
        {
            ResetInput();
            return;
        }

        // The item location is read again at send time, so the slot sent is the current one, not
        // necessarily the one shown in OnShow.
        INVENTORY.TInvLocation itemInvLoc = Singleton<UseItemManager>.GetInstance().GetCurInvLocation();
        if (itemInvLoc == null)
        {
            ResetInput();
            return;
        }

        tmpStr = Singleton<ChatManager>.GetInstance().FilterFace(tmpStr);
        // The slot is truncated to 16 bits for the send call.
        LorvoNor.MsgItem.SendUseHorn((ushort)itemInvLoc.Slot, tmpStr);
        // Closing runs OnClose, which clears the input; ResetInput then also resets the face
        // counter.
        GameUIManager.instance.CloseWindowToRollback("loudspeaker_panel");

        //发送完毕，重置状态
        ResetInput();
    }

    void OnExpressionBtnClick()
    {
        GameUIManager.instance.ShowWindow("expression_panel");
    }

    void ChangeInputValue()
    {
        if (mInputLabel == null)
        {
            return;
        }

        string tmpStr = mInputLabel.value;
        // Recounting from the whole text means deleting faces frees room under the cap.
        mFaceCount = Singleton<ExpressionManager>.GetInstance().GetExpressionCount(tmpStr);

    }


    void OnInsertExpression(ClientEvent eve)
    {
        // Events are ignored while the panel is hidden, because the subscriptions stay active for
        // as long as the panel exists.
        if (!base.gameObject.activeSelf)
            return;

        if (eve == null)
            return;
        if (mInputLabel.value != null)
        {
            string stingStr = string.Empty;
            eve.GetParameterString(ref stingStr, 0);
            // The expression is added at the end of the text, not at the caret.
            mInputLabel.value = mInputLabel.value + stingStr;
        }
    }

    void OnInsertPhrase(ClientEvent eve)
    {
        if (!base.gameObject.activeSelf)
            return;

        if (eve == null)
            return;

        if (mInputLabel == null)
            return;

        string kv = string.Empty;

        eve.GetParameterString(ref kv, 0);

        // The event carries a key, and the phrase text for that key is what gets appended.
        kv = Singleton<ExpressionManager>.GetInstance().GetPhraseBykey(kv);



        mInputLabel.value = mInputLabel.value + kv;
    }

    void OnFaceChanged(ClientEvent eve)
    {
        if (!base.gameObject.activeSelf)
            return;

        if (eve == null)
            return;
        if (mInputLabel != null)
        {
            string pngStr = string.Empty;
            eve.GetParameterString(ref pngStr, 0);
            // The cap is checked before the counter is incremented; with a cap of 5 and 5 faces
            // already in the text, the message is shown and nothing is appended.
            if (mFaceCount >= xyjClient.Setting.ChatFaceMax)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("FACE_TOOMUCH");
                return;
            }
            // This counter is the same one that ChangeInputValue sets from the text.
            mFaceCount++;
            mInputLabel.value = mInputLabel.value + pngStr;
        }
    }
}
