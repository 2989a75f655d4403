using System.Collections.Generic;
using T3GameClient;
using UnityEngine;

/// <summary>
/// State hint prompt of the main screen (hud_promopt). The main screen shows and hides it with the
/// rest of its panels in the main city, the wild and BianJing. Its button is shown while
/// StateTipManager holds a hint; a click lists the hints in the select window
/// (CST_StateTip), where CStateTipItem handles the one picked.
/// </summary>
public class CUIStateTipPanel : GameUIPanelBase
{
    private GameObject mTipBtnGo = null;

    void Awake()
    {
        UIButton tipBtn = ObjectCommon.GetChildUIButton(gameObject, "Anchor/Btn0");
        if (tipBtn != null)
        {
            mTipBtnGo = tipBtn.gameObject;
            EventDelegate.Set(tipBtn.onClick, OnClickTip);
        }
    }

    public override void OnShow(object showParam = null)
    {
        if (mTipBtnGo != null)
        {
            List<StateTipManager.StateElement> list = Singleton<StateTipManager>.GetInstance().GetStateTipList();
            mTipBtnGo.SetActive(list != null && list.Count > 0);
        }
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
    }

    void OnClickTip()
    {
        Singleton<CommonSelectManager>.GetInstance().InitSelectInfo(CommonSelectType.CST_StateTip);
        GameUIManager.instance.ShowWindow("skill_select_panel");
    }
}
