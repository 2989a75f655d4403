/*
 * Shows the list of charge activity tiers. Awake finds the charge button, the time label, the list
 * view and the avatar sprite, and registers the sprite under "top_up_panel". OnShow refreshes that
 * avatar. ShowInfo rebuilds the list with one ChargePerDayItem row for each content entry of the
 * event, lets each row fill itself through SetIEventBase(content, event), and then writes the
 * activity period.
 */
using UnityEngine;
using T3GameClient;
using BellaZo;
using GalsaTix;
internal class ChargePerDayPanel : TempPanelBase
{
    private UIButton mGoChargeBtn;
    private ExUIRichLabel mActivityTime;
    private ExUIListViewTest mActivityList;
    private UISlicedSprite m_NpcAvaterSp;
    private void Awake()
    {
        GameObject obj = gameObject;
        // The child paths are relative to the panel root; a null button leaves the charge click
        // unwired.
        mGoChargeBtn = ObjectCommon.GetChildUIButton(obj, "lv1/b1");
        if (mGoChargeBtn != null)
        {
            EventDelegate.Set(mGoChargeBtn.onClick, OnChargeClick);
        }
        mActivityTime = ObjectCommon.GetChildRichLabel(obj, "lv0/rl1");
        mActivityList = ObjectCommon.GetChildExUIListViewTest(obj, "lv1/sv/ExUIGrid/ExUIDragPanelContents/mission");
        m_NpcAvaterSp = ObjectCommon.GetChildUISlicedSprite(obj, "lv0/npc");
        // Registered once here; FlushAvater updates the same sprite each time the panel is shown.
        Singleton<AvatarManager>.GetInstance().AddUserAvatarSprite(m_NpcAvaterSp, "top_up_panel", false);
    }
    public override void OnShow(object showParam = null)
    {
        FlushAvater();
    }
    public void ShowInfo(IEventBase iEventBase)
    {
        if (mActivityList == null)
        {
            return;
        }
        // The list is cleared before the null checks, so a null event or one that isn't a charge
        // activity leaves an empty list.
        mActivityList.Clear();

        if (iEventBase == null)
        {
            return;
        }
        
        IChargeActEx icharge = iEventBase as IChargeActEx;
        if (icharge == null || icharge.mContent == null)
        {
            return;
        }
        for (int i = 0; i < icharge.mContent.Count; ++i)
        {
            // The row is added before the null check, so a null content entry still takes a row
            // and row i keeps matching content i.
            ChargePerDayItem cChargaEachCharge = mActivityList.AddElmToList<ChargePerDayItem>();
            if (icharge.mContent[i] == null)
            {
                continue;
            }
            if (cChargaEachCharge != null)
            {
                cChargaEachCharge.SetIEventBase(icharge.mContent[i], iEventBase);
            }
        }
        // Runs only after the list is built; the early returns above leave the time label
        // unchanged.
        ShowActivityTime(iEventBase);
    }
    public override void OnClose()
    {
    }
    public override void OnRemove()
    {
        mGoChargeBtn = null;
        if (mActivityList != null)
        {
            mActivityList.Clear();
            mActivityList = null;
        }
        mActivityTime = null;
    }
    private void OnChargeClick()
    {
        if (Singleton<ChargeManager>.GetInstance() != null)
        {
            Singleton<ChargeManager>.GetInstance().Go2Charge();
        }
    }
    private void FlushAvater()
    {
        if (m_NpcAvaterSp != null)
        {
            Singleton<NpcAvaterManager>.GetInstance().SetAvaterUI(m_NpcAvaterSp, "top_up_panel", 10, -1);
        }
    }
    /// <summary>
    /// Formats the period as "start middle end", where middle is the localized "to" string. Two
    /// activity types show hours and minutes only, and the rest show the full date and time.
    /// </summary>
    private void ShowActivityTime(IEventBase iEventBase)
    {
        if (mActivityTime == null)
        {
            return;
        }
        if (iEventBase == null)
        {
            return;
        }
        IChargeActEx icharge = iEventBase as IChargeActEx;
        if (icharge == null)
        {
            mActivityTime.text = string.Empty;
            return;
        }
        if (mActivityTime != null)
        {
            string middle = StringManagerParser.instance().GetStaticStringVal("to");
            if (iEventBase.GetActivityType() == Common.TActivityTypeEx.enActNiuerRun || iEventBase.GetActivityType() == Common.TActivityTypeEx.enActMystShop)
            {
                string halfString = string.Empty;
                // The start and end times are cast to uint and converted to local time text before
                // being joined.
                ClientRTextSupport.GetLocalTimeRTextEx((uint)icharge.mStartTime, ClientRTextSupport.TDateTimeType.enTimeHHmm, ref halfString);
                string fullString = string.Empty;
                ClientRTextSupport.GetLocalTimeRTextEx((uint)icharge.mEndTime, ClientRTextSupport.TDateTimeType.enTimeHHmm, ref fullString);
                mActivityTime.text = string.Format("{0} {1} {2}", halfString, middle, fullString);
            }
            else
            {
                string halfString = string.Empty;
                ClientRTextSupport.GetLocalTimeRTextEx((uint)icharge.mStartTime, ClientRTextSupport.TDateTimeType.enDateTimeHHmmss, ref halfString);
                string fullString =  string.Empty;
                ClientRTextSupport.GetLocalTimeRTextEx((uint)icharge.mEndTime, ClientRTextSupport.TDateTimeType.enDateTimeHHmmss, ref fullString);
                mActivityTime.text = string.Format("{0} {1} {2}", halfString, middle, fullString);
            }
        }
    }
}
