/*
 * A panel whose constructor, Awake and its OnShow, OnClose and OnRemove overrides are all empty,
 * adding no behaviour.
 */
using UnityEngine;
using T3GameClient;

public class CRecordPanel : GameUIPanelBase
{
    public CRecordPanel() : base()
    {
    }

    //通过unity方法挂上来的
    void Awake()
    {
    }

    public override void OnShow(object showParam = null)
    {
    }


    //指定在Close
    public override void OnClose()
    {

    }

    public override void OnRemove()
    {
    }
}
