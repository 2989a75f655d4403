/*
 * Shows one ball entry from the vita info held by CEquipOperateManager as a row in a list view,
 * labelled with its one-based position and coloured by its quantity. Awake wires the row's own
 * button to OnClickHoleBtn and caches the child widgets. OnInitItem reads ball_info[mIndex] into
 * soul and applies the selected or unselected look. When the row is the selected one, and again
 * whenever it is clicked, it raises a GERefreshHole event that carries the cached soul. Outside
 * callers can play either of the two effects.
 */
using System;
using UnityEngine;

internal class CItemSoulBall : UIListItem
{
    private GameObject mXuanObj;
    private GameObject mWeiObj;
    private UILabel mHoleLabel;
    private UISprite mHoleImg;
    private ZentaRix.PBMsgVitBall soul;
    private UIDynamicEffect mEffectCg;
    private UIDynamicEffect mEffectSb;

    private void Awake()
    {
        UIButton component = base.gameObject.GetComponent<UIButton>();
        // Only a row whose root has a UIButton gets the click handler, so a row without one can
        // still be shown and selected but never raises the event itself.
        if (null != component)
        {
            EventDelegate.Set(component.onClick, new EventDelegate.Callback(this.OnClickHoleBtn));
        }
        // SetSelect shows "ss1" and hides "ss0" when selected, and does the reverse otherwise.
        this.mXuanObj = ObjectCommon.GetChild(base.gameObject, "ss1", false);
        this.mWeiObj = ObjectCommon.GetChild(base.gameObject, "ss0", false);
        this.mHoleLabel = ObjectCommon.GetChildUILabel(base.gameObject, "l_lv");
        this.mHoleImg = ObjectCommon.GetChildUISprite(base.gameObject, "img");
        mEffectCg = ObjectCommon.GetChildComponent<UIDynamicEffect>(base.gameObject, "effect1");
        mEffectSb = ObjectCommon.GetChildComponent<UIDynamicEffect>(base.gameObject, "effect2");
    }

    public CItemSoulBall() 
    {
    }

    private void OnDestroy()
    {
        this.mXuanObj = null;
        this.mWeiObj = null;
        this.mHoleLabel = null;
        this.mHoleImg = null;
        this.soul = null;
        mEffectCg = null;
        mEffectSb = null;
    }

    public override void OnInitItem()
    {
        if ((T3GameClient.Singleton<CEquipOperateManager>.GetInstance().m_PBMsgVitaInfo != null) && (T3GameClient.Singleton<CEquipOperateManager>.GetInstance().m_PBMsgVitaInfo.ball_info != null))
        {
            // Rows at or beyond mBallLevel are left untouched, with no data and no selection
            // change. With mBallLevel 3, only rows 0, 1 and 2 are filled.
            if ((this.mIndex > -1) && (this.mIndex < T3GameClient.Singleton<CEquipOperateManager>.GetInstance().mBallLevel))
            {
                // This is a second bound against the list's real length. When it fails, soul and
                // the widgets keep their earlier values, yet the selection step below still runs.
                if ((this.mIndex < T3GameClient.Singleton<CEquipOperateManager>.GetInstance().m_PBMsgVitaInfo.ball_info.Count) && (T3GameClient.Singleton<CEquipOperateManager>.GetInstance().m_PBMsgVitaInfo.ball_info[this.mIndex] != null))
                {
                    this.soul = T3GameClient.Singleton<CEquipOperateManager>.GetInstance().m_PBMsgVitaInfo.ball_info[this.mIndex];
                    if (this.mHoleLabel != null)
                    {
                        // The label shows mIndex + 1, so row 0 reads as hole 1.
                        this.mHoleLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Hole"), (this.mIndex + 1).ToString());
                    }
                    if (this.mHoleImg != null)
                    {
                        this.mHoleImg.spriteName = T3GameClient.Singleton<CEquipOperateManager>.GetInstance().GetBallColor(this.soul.quantity);
                    }
                }
                // The selected row announces itself during init, so listeners learn the current
                // ball without a click. The event carries whatever soul holds at that point.
                if (this.mIndex == this.mSelectIndex)
                {
                    this.SetSelect(true);
                    ClientEvent event2 = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GERefreshHole);
                    if (event2 != null)
                    {
                        event2.AddParameter(this.soul);
                    }
                }
                else
                {
                    this.SetSelect(false);
                }
            }
        }
    }

    /// <summary>
    /// Toggles the two markers in opposite directions, so exactly one is visible whenever both were
    /// found in Awake.
    /// </summary>
    public override void SetSelect(bool state)
    {
        if (this.mXuanObj != null)
        {
            this.mXuanObj.SetActive(state);
        }
        if (this.mWeiObj != null)
        {
            this.mWeiObj.SetActive(!state);
        }
    }

    private void OnClickHoleBtn()
    {
        // The list selection is updated before the event is raised, so listeners that query the
        // list already see this row as selected.
        base.listView.SetSelectByIndex(base.index);
        ClientEvent event2 = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GERefreshHole);
        if (event2 != null)
        {
            event2.AddParameter(this.soul);
        }
    }

    /// <summary>
    /// Does nothing if the "effect1" child was not found in Awake.
    /// </summary>
    public void PlayEffectCg()
    {
        if (mEffectCg == null)
        {
            return;
        }
        mEffectCg.OnPlay(-1);
    }

    /// <summary>
    /// Same as PlayEffectCg, but for the "effect2" child.
    /// </summary>
    public void PlayEffectSb()
    {
        if (mEffectSb == null)
        {
            return;
        }
        mEffectSb.OnPlay(-1);
    }
}
