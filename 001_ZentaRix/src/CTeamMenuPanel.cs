/*
 * Panel on GameUIPanelBase whose constructor and close, remove and show overrides are all empty.
 */
using UnityEngine;
using T3GameClient;
using BellaZo;

class CTeamMenuPanel : GameUIPanelBase
{
    public CTeamMenuPanel():base()
    {

    }
    public override void OnClose()
    {            
    }
    public override void OnRemove()
    {
    }
    public override void OnShow(object showParam = null)
    {
    }
}
