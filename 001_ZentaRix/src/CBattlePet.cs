/*
 * Panel class whose Awake, OnShow, OnClose and OnRemove bodies are all empty, so it adds no
 * behaviour to GameUIPanelBase.
 */
using UnityEngine;
using Common;

public class CBattlePet : GameUIPanelBase {
	void Awake ()
    {

	}

    public override void OnShow(object showParam = null)
    {
    }

	public override void OnClose ()
	{
	}

    public override void OnRemove()
    {
    }

    #region UI functions
    #endregion

    #region Event handler
    #endregion

    #region Button callback
    #endregion
}
