/*
 * Drives one tab in a list of activity tabs. It finds its title label, reward-count label and
 * red-dot sprite under the prefab, fills the title from either an event object or a bare activity
 * type, and on click raises a client event telling the owner which tab was picked. Both Fill
 * overloads set mTActivityTypeEx before SetTabLabelInfo, which calls ShowAwardCount, so the badge
 * follows the newly filled type. mIEventBase decides which of two events a click raises: the event
 * overload sets it, and the type overload, Reset and Release clear it. Init must run before Fill,
 * or the widgets and the click hook do not exist.
 */
using Common;
using T3GameClient;
using BellaZo;
using GalsaTix;
using UnityEngine;

internal class ActivityTabItem : EXUIListItemTest
{
    /// <summary>
    /// Number of claimable rewards; it is shown only on the client VIP tab and is blank on every
    /// other tab.
    /// </summary>
    public UILabel mAwardCount;
    /// <summary>
    /// Red-dot marker, always shown or hidden together with mAwardCount.
    /// </summary>
    public UISprite mRedIcon;
    public UILabel mTabLabel;
    /// <summary>
    /// Type of the activity this tab stands for. It is Unknown until a Fill call sets it, and Reset
    /// does not clear it.
    /// </summary>
    public TActivityTypeEx mTActivityTypeEx = TActivityTypeEx.Unknown;
    /// <summary>
    /// Bound event when the tab was filled from an event, and null when it was filled by type;
    /// OnTabClick branches on it.
    /// </summary>
    public IEventBase mIEventBase = null;
    public ExUITab uiTab;

    public override void Init(GameObject obj)
    {
        // A null object leaves every widget field null; later calls null-check each widget, so
        // they do nothing instead of throwing.
        if (obj == null)
            return;

        base.Init(obj);
        // mObj is assigned here so the child lookups below search this prefab.
        mObj = obj;

        // Child paths follow the prefab layout: "rl1" is the tab title, and "prompt/l1" and
        // "prompt/s1" are the badge text and red dot.
        mTabLabel = ObjectCommon.GetChildUILabel(mObj, "rl1");
        mAwardCount = ObjectCommon.GetChildUILabel(mObj, "prompt/l1");
        // The badge starts blank and the red dot starts hidden; only ShowAwardCount turns them on.
        if (mAwardCount != null)
            mAwardCount.text = string.Empty;
        mRedIcon = ObjectCommon.GetChildUISprite(mObj, "prompt/s1");
        if (mRedIcon != null)
            mRedIcon.gameObject.SetActive(false);

        uiTab = mObj.GetComponent<ExUITab>();
        // The tab component's click delegate points at this item; Release sets it back to null so
        // a pooled prefab does not call into a released item.
        if (uiTab != null)
            uiTab.OnClickHandler = OnTabClick;
    }

    public override void Reset(GameObject parent)
    {
        // Clears the text and the event binding before pooling but keeps mTActivityTypeEx, so a
        // reused item carries the old type until it is filled again.
        if (mTabLabel != null)
            mTabLabel.text = string.Empty;
        mIEventBase = null;
        base.Reset(parent);
    }

    public override void Release()
    {
        // Unlike Reset, this also drops the label and tab references, so a later Fill only logs
        // the missing label unless Init runs again.
        if (mTabLabel != null)
            mTabLabel.text = string.Empty;
        mTabLabel = null;
        mIEventBase = null;
        if (uiTab != null)
            uiTab.OnClickHandler = null;
        uiTab = null;

        base.Release();
    }

    /// <summary>
    /// Fills the tab from an event. The event's own description wins; otherwise the title is a
    /// localized string keyed by activity type. Null input returns with nothing changed.
    /// </summary>
    public void Fill(IEventBase iEventBase)
    {
        if (iEventBase == null)
            return;

        mIEventBase = iEventBase;
        mTActivityTypeEx = iEventBase.GetActivityType();
        string tabText = string.Empty;

        IChargeActEx chareEx = iEventBase as IChargeActEx;
        // Only charge-type events carry mDesc. Any other event, or an empty mDesc, falls through
        // to the per-type lookup.
        if (chareEx != null && chareEx.mDesc != string.Empty && chareEx.mDesc != string.Empty)
        {
            tabText = chareEx.mDesc;
        }
        else
        {
            // Types without a case leave tabText empty, so the title ends up blank. NiuerRun and
            // MystShop share the "favorableAct" key, and WisdomQuest uses "enExchangeShop".
            switch (iEventBase.GetActivityType())
            {
                case TActivityTypeEx.enKunLunJing:
                    {
                        tabText = StringManagerParser.instance().GetStaticStringVal("enKunLunJing");
                        break;
                    }
                case TActivityTypeEx.enMultipve:
                    {
                        tabText = StringManagerParser.instance().GetStaticStringVal("enMultipve");
                        break;
                    }
                case TActivityTypeEx.enChallenge:
                    {
                        tabText = StringManagerParser.instance().GetStaticStringVal("enChallenge");
                        break;
                    }
                case TActivityTypeEx.enMulti:
                    {
                        tabText = StringManagerParser.instance().GetStaticStringVal("enMulti");
                        break;
                    }
                case TActivityTypeEx.enImbattle:
                    {
                        tabText = StringManagerParser.instance().GetStaticStringVal("enImbattle");
                        break;
                    }
                case TActivityTypeEx.enGuide:
                    {
                        tabText = StringManagerParser.instance().GetStaticStringVal("enGuide");
                        break;
                    }
                case TActivityTypeEx.enMeet:
                    {
                        tabText = StringManagerParser.instance().GetStaticStringVal("enMeet");
                        break;
                    }
                case TActivityTypeEx.enActNiuerRun:
                    {
                        tabText = StringManagerParser.instance().GetStaticStringVal("favorableAct");
                        break;
                    }
                case TActivityTypeEx.enActMystShop:
                    {
                        tabText = StringManagerParser.instance().GetStaticStringVal("favorableAct");
                        break;
                    }
                case TActivityTypeEx.enChargeFirst:
                    {
                        tabText = StringManagerParser.instance().GetStaticStringVal("enChargeFirst");
                        break;
                    }
                case TActivityTypeEx.enChargePerDay:
                    {
                        tabText = StringManagerParser.instance().GetStaticStringVal("enChargePerDay");
                        break;
                    }
                case TActivityTypeEx.enChargeSum:
                    {
                        tabText = StringManagerParser.instance().GetStaticStringVal("enChargeSum");
                        break;
                    }
                case TActivityTypeEx.enChargeEach:
                    {
                        tabText = StringManagerParser.instance().GetStaticStringVal("enChargeEach");
                        break;
                    }
                case TActivityTypeEx.enExpBonus:
                    {
                        tabText = StringManagerParser.instance().GetStaticStringVal("enExpBonus");
                        break;
                    }
                case TActivityTypeEx.enTreasureBowl:
                    {
                        tabText = StringManagerParser.instance().GetStaticStringVal("enTreasureBowl");
                        break;
                    }
                case TActivityTypeEx.enNbActType:
                    {
                        tabText = StringManagerParser.instance().GetStaticStringVal("enNbActType");
                        break;
                    }
                case TActivityTypeEx.enWisdomQuest:
                    {
                        tabText = StringManagerParser.instance().GetStaticStringVal("enExchangeShop");
                        break;
                    }
            }
        }

        SetTabLabelInfo(tabText);
    }

    /// <summary>
    /// Fills the tab for a client-side type with no event object. It also covers client types the
    /// event overload lacks, such as client first charge, favorable act and client VIP.
    /// </summary>
    public void Fill(TActivityTypeEx tActivityTypeEx)
    {
        // Types at or past enWebEvent in enum order are ignored and leave the tab unchanged; only
        // the numeric position is compared.
        if ((int)tActivityTypeEx >= (int)TActivityTypeEx.enWebEvent)
            return;

        mTActivityTypeEx = tActivityTypeEx;

        // Dropping the event binding makes a click raise the type-based event instead of the
        // event-based one.
        mIEventBase = null;
        string tabText = string.Empty;
        switch (tActivityTypeEx)
        {
            case TActivityTypeEx.enClientFirstCharge:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("enClientFirstCharge");
                    break;
                }
            case TActivityTypeEx.enKunLunJing:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("enKunLunJing");
                    break;
                }
            case TActivityTypeEx.enMultipve:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("enMultipve");
                    break;
                }
            case TActivityTypeEx.enChallenge:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("enChallenge");
                    break;
                }
            case TActivityTypeEx.enMulti:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("enMulti");
                    break;
                }
            case TActivityTypeEx.enImbattle:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("enImbattle");
                    break;
                }
            case TActivityTypeEx.enGuide:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("enGuide");
                    break;
                }
            case TActivityTypeEx.enMeet:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("enMeet");
                    break;
                }
            case TActivityTypeEx.enActNiuerRun:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("favorableAct");
                    break;
                }
            case TActivityTypeEx.enActMystShop:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("favorableAct");
                    break;
                }
            case TActivityTypeEx.enChargeFirst:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("enChargeFirst");
                    break;
                }
            case TActivityTypeEx.enChargePerDay:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("enChargePerDay");
                    break;
                }
            case TActivityTypeEx.enChargeSum:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("enChargeSum");
                    break;
                }
            case TActivityTypeEx.enChargeEach:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("enChargeEach");
                    break;
                }
            case TActivityTypeEx.enExpBonus:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("enExpBonus");
                    break;
                }
            case TActivityTypeEx.enNbActType:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("enNbActType");
                    break;
                }
            case TActivityTypeEx.enClientFavorableAct:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("favorableAct");
                    break;
                }
            case TActivityTypeEx.enClientVip:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("enClientVip");
                    break;
                }
            case TActivityTypeEx.enTreasureBowl:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("enTreasureBowl");
                    break;
                }
            case TActivityTypeEx.enWisdomQuest:
                {
                    tabText = StringManagerParser.instance().GetStaticStringVal("enExchangeShop");
                    break;
                }            
        }

        SetTabLabelInfo(tabText);
    }

    /// <summary>
    /// Writes the title and refreshes the badge from the VIP quest manager's count of claimable
    /// rewards. The count is fetched for every tab, but ShowAwardCount shows it only on the client
    /// VIP tab.
    /// </summary>
    private void SetTabLabelInfo(string tabText)
    {
        uint count = QuestMgrEx.GetInstance().GetCanAwardVIPQuestNB();
        ShowAwardCount(count);

        if (mTabLabel != null)
        {
            mTabLabel.text = tabText;
        }
        else
        {
            // A missing title label is only logged; the badge has already been updated by then.
            DebugLog.LogError("mTabLabel is not exsit");
        }
    }

    private void OnTabClick(ExUIWidget sender)
    {
        // When filled from an event, the owner receives the event object itself with
        // GEPayAwardRefurbish.
        if (mIEventBase != null)
        {
            // AddEvent may return null, and then no parameter is attached.
            ClientEvent ev = ClientEventManager.GetInstance().AddEvent(GameEventID.GEPayAwardRefurbish);
            if (ev != null)
            {
                ev.AddParameter(mIEventBase);
            }
        }
        else
        {
            // When filled by type, the owner receives the activity type with
            // GEPayAwardTypeRefurbish.
            ClientEvent ev = ClientEventManager.GetInstance().AddEvent(GameEventID.GEPayAwardTypeRefurbish);
            if (ev != null)
            {
                ev.AddParameter(mTActivityTypeEx);
            }
        }
    }

    //显示器可领取奖励的数量
    public void ShowAwardCount(uint count)
    {
        // Shows the badge only on the client VIP tab with a positive count. For example, count 3
        // on that tab gives the text "3" and a visible red dot, while count 0, or any count on
        // another tab, clears the text and hides the dot.
        if (mTActivityTypeEx == TActivityTypeEx.enClientVip && count > 0)
        {
            if (mAwardCount != null)
                mAwardCount.text = count.ToString();

            if (mRedIcon != null)
                mRedIcon.gameObject.SetActive(true);
        }
        else
        {
            if (mAwardCount != null)
                mAwardCount.text = string.Empty;

            if (mRedIcon != null)
                mRedIcon.gameObject.SetActive(false);
        }
    }
}
