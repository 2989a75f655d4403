/*
 * Shows one rank category in a ranking menu. Each row reads its RankItemInfo from
 * RankNewManager.m_TitleChildList by index, shows its localized name, and turns on a red dot when
 * an active present matches its rank type. Clicking a row, or initializing the row at the
 * manager's selected index, writes the rank type and index into RankNewManager and selects the
 * row. It then requests that rank list and queues a GEFlushPlayerInfo event carrying the scope and
 * rank type. The mRankRankType that ListViewRightItem branches on is set here.
 */
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using ZentaRix;
using BellaZo;
using Common;

internal class TitleChildListViewItem : UIListItem
{
    UILabel m_Name;
    UISprite m_Select;

    GameObject m_Dot;
    /// <summary>
    /// Stays ERank_PlayerBegin until OnInitItem sets it, and it is only set when the name label
    /// exists.
    /// </summary>
    ERankType mRankType = ERankType.ERank_PlayerBegin;
    RankClassify.RankItemInfo m_RankItemInfo = null;
    void Awake()
    {
        this.m_Name = ObjectCommon.GetChildUILabel(gameObject, "name");
        this.m_Select = ObjectCommon.GetChildUISprite(gameObject, "select");
        if (this.m_Select != null)
        {
            this.m_Select.gameObject.SetActive(false);
        }
        UIButton ib = gameObject.GetComponent<UIButton>();
        EventDelegate.Set(ib.onClick, this.OnTitleChildClick);

        m_Dot = ObjectCommon.GetChild(gameObject, "dot");
    }

    void OnDestroy()
    {
        m_Name = null;
        m_Select = null;
    }

    public override void OnInitItem()
    {
        // The dot is hidden first so it is shown only when this init finds a match.
        ResetRedDot();
        List<RankClassify.RankItemInfo> titleChildList = Singleton<RankNewManager>.GetInstance().m_TitleChildList;
        if (titleChildList == null)
        {
            return;
        }
        if (index > -1 && index < titleChildList.Count)
        {
            m_RankItemInfo = titleChildList[index];
            if (m_RankItemInfo == null)
            {
                return;
            }
            if (m_Name != null)
            {
                m_Name.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(m_RankItemInfo.Name);
                mRankType = (ERankType)m_RankItemInfo.Id;
            }
            List<PresentManager.SActivePresent> activePresents =  Singleton<PresentManager>.GetInstance().GetActivePresents(false);
            int shouldShowPresentType =  Singleton<PresentManager>.GetInstance().GetPresentTypeByERankType(mRankType);
            // A present type of 0 means the rank type has none, and the loop is skipped. Any match
            // turns the dot on, and a later non-match does not turn it off.
            if (shouldShowPresentType != 0 && activePresents != null && activePresents.Count > 0)
            {
                foreach(PresentManager.SActivePresent activePresent in activePresents)
                {
                    uint presentType = activePresent.GetPresentType();
                    if(shouldShowPresentType == presentType && m_Dot != null)
                    {
                        m_Dot.gameObject.SetActive(true);
                    }
                }
                
            }

            /*如果选中，默认执行*/
            if (index == Singleton<RankNewManager>.GetInstance().mSelectIndex)
            {
                // Initializing the selected row runs the click path, so the selected category's
                // list is requested as soon as the list is built.
                this.OnTitleChildClick();
            }
        }
    }
    public override void SetSelect(bool state)
    {
        if (m_Select != null)
        {
            m_Select.gameObject.SetActive(state);
        }
    }

    public void ResetRedDot()
    {
        if (m_Dot != null)
        {
            m_Dot.gameObject.SetActive(false);
        }
    }

    void OnTitleChildClick()
    {
        if (index < 0)
        {
            return;
        }

        if (m_RankItemInfo == null)
        {
            return;
        }

        // A rank type of -1 or a closed item shows the not-open message and leaves the manager
        // state unchanged.
        if (mRankType==(ERankType)(-1) || m_RankItemInfo.IsItemClose())
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
            return;
        }
        // The type and index are stored before the request, so the request and the rows that
        // follow see the new selection.
        Singleton<RankNewManager>.GetInstance().mRankRankType = mRankType;
        Singleton<RankNewManager>.GetInstance().mSelectIndex = index;

        listView.SetSelectByIndex(index);

        Singleton<RankNewManager>.GetInstance().RequireRankList(Singleton<RankNewManager>.GetInstance().mRankScopeType, mRankType);

        ClientEvent FlushPlayerInfoEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushPlayerInfo);
        if (FlushPlayerInfoEvent != null)
        {
            FlushPlayerInfoEvent.SetID(GameEventID.GEFlushPlayerInfo);
            // The event parameters are added in order: scope first, then rank type.
            FlushPlayerInfoEvent.AddParameter(Singleton<RankNewManager>.GetInstance().mRankScopeType);
            FlushPlayerInfoEvent.AddParameter(mRankType);
        }
    }
}
