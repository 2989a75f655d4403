/*
 * Lets the player type an activation code and submit it. Awake finds the submit button and the
 * input field. A click rejects an empty value with the "ACERRORLEN" message; otherwise it passes
 * the text to ActivationCodeManager.InitInfo and then calls sendRequire. OnShow and OnClose both
 * blank the text of the input's label.
 */
using UnityEngine;

using T3GameClient;

internal class CCDKeyPanel : GameUIPanelBase {
    private ExUIButton mActiveBtn;
    private UIInput mKeyCode;

    private void Awake()
    {
        mActiveBtn = ObjectCommon.GetChildExUIButton(gameObject,"b_make");
        if ( mActiveBtn != null )
        {
            mActiveBtn.OnButtonClick = OnActiveClick;
        }
        mKeyCode = ObjectCommon.GetChildComponent<UIInput>(gameObject,"Nameinput/ss1");
    }

    public override void OnShow(object showParam = null)
    {
        if (mKeyCode != null && mKeyCode.label != null)
        {
            mKeyCode.label.text = string.Empty;
        }
    }

    private void OnActiveClick()
    {
        if ( mKeyCode != null )
        {
            // An empty value stops here, so no request is sent.
            if ( string.IsNullOrEmpty(mKeyCode.value) )
            {
                Common.MessageCodeMgr.GetInstance().ShowMessage("ACERRORLEN");
                return ;
            }
            ActivationCodeManager.GetInstance().InitInfo(mKeyCode.value);
            ActivationCodeManager.GetInstance().sendRequire();
        }
    }
    public override void OnClose()
    {
        if ( mKeyCode != null && mKeyCode.label != null)
        {
            mKeyCode.label.text = string.Empty;
        }
    }
    public override void OnClear()
    {
        base.OnClear();
    }
    public override void OnRemove()
    {
        mActiveBtn = null;
        mKeyCode = null;
    }
}
