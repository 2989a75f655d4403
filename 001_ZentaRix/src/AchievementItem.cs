/*
 * Renders one achievement row in a list: it reads its quest from the shared
 * AchievementListViewDataManager list by its row index and fills in the title, the description,
 * the first reward and a button whose label and enabled state follow the quest state. Awake caches
 * the child widgets and hides the reward slot, so Awake must run before OnInitItem fills the row.
 * Clicking the button stores the row index in the same manager and commits the quest through
 * QuestMgrEx. OnDestroy drops every cached reference.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ZentaRix;
using T3GameClient;
using BellaZo;

/// <summary>
/// 成就item
/// </summary>
class AchievementItem : UIListItem
{
    private UILabel m_TaskTitleLabel;         //任务的名称
    private ExUIRichLabel m_TaskInfoLabel;         //任务的信息
    private UIButton m_ButtonOk;                 //完成按钮
    private UILabel m_BtnLabel;
    private UIGameItemEx2 m_AwardItemEx;      //任务的奖章的value

    private UIDynamicEffect m_DynamicEffect;     //特效

    //data
    private PBQuest m_Quest;
    public List<PBQuest> m_DataList;

    void Awake()
    {
        // Child lookups go by fixed names ("Btn0", "label", "effect", "name", "info", "it0"), so
        // each widget is null when the prefab lacks that child, and every later use checks for
        // null.
        m_ButtonOk = ObjectCommon.GetChildUIButton(gameObject, "Btn0");
        if (m_ButtonOk != null)
        {
           m_BtnLabel=ObjectCommon.GetChildUILabel(m_ButtonOk.gameObject,"label");

            EventDelegate.Add(m_ButtonOk.onClick, OnButtonOkClicked);

            m_DynamicEffect = ObjectCommon.GetChildComponent<UIDynamicEffect>(m_ButtonOk.gameObject,"effect");
        }

        m_TaskTitleLabel = ObjectCommon.GetChildUILabel(gameObject, "name");
        
        m_TaskInfoLabel = ObjectCommon.GetChildExUIRichLabel(gameObject, "info");

        if (m_TaskTitleLabel != null)
        {
            m_TaskTitleLabel.text = string.Empty;
            // The "Nodes" child of the title is optional, and only its click is wired. A click
            // passes the shown title text to ClientCommon.parseETag.
            GameObject nodeLable = ObjectCommon.GetChild(m_TaskTitleLabel.gameObject, "Nodes",false);
            if (null != nodeLable)
            { 
                UIEventListener.Get(nodeLable).onClick = OnClickTag;            
            }
        }

        if (m_TaskInfoLabel != null)
        {
            m_TaskInfoLabel.text = string.Empty;
        }
        m_AwardItemEx = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject, "it0");

        if (m_AwardItemEx != null)
        {
            m_AwardItemEx.gameObject.SetActive(false);
        }
    }

    void OnClickTag(GameObject go)
    {
            // Nothing is parsed while the title is still the empty text set in Awake, which is the
            // case before the first OnInitItem.
            if (m_TaskTitleLabel != null && !string.IsNullOrEmpty(m_TaskTitleLabel.text))
            {
                ClientCommon.parseETag(m_TaskTitleLabel.text);
            }
    }


    public override void OnInitItem()
    {
        // The list is read again from the singleton on every init rather than kept from an earlier
        // call, so the row always indexes the manager's current list.
        m_DataList = Singleton<AchievementListViewDataManager>.GetInstance().m_ListViewDataList; 
        if (null == m_DataList)
        {
            return;
        }

        // An index outside 0..Count-1, or a null entry, leaves the row unchanged. For example,
        // mIndex 5 with 5 quests returns here.
        if (mIndex > -1 && mIndex < m_DataList.Count)
        {
            this.m_Quest = m_DataList[mIndex];
            if(null==m_Quest)
                return;
        }
        else
        {
            return;
        }

        ///////奖章的项目/////
        if (m_AwardItemEx != null)
        {
            // The slot is hidden first, so a quest with no rewards, a null first reward or an
            // unknown sheet_id shows no reward. Only rewards[0] is ever shown.
            m_AwardItemEx.gameObject.SetActive(false);
            if (m_Quest.rewards != null && m_Quest.rewards.Count > 0)
            {
                PBReward pbRewrd=m_Quest.rewards[0];
                if (pbRewrd != null)
                {
                    int itemCount = pbRewrd.quantity;

                    ItemSheet sheet = Singleton<SheetManager>.GetInstance().GetItemSheet(pbRewrd.sheet_id);
                    if (sheet != null)
                    {
                        m_AwardItemEx.gameObject.SetActive(true);
                        m_AwardItemEx.SetSheet(sheet, itemCount, false);
                    }
                }
            }
        }

        if (m_TaskTitleLabel != null)
        {
            m_TaskTitleLabel.text = Singleton<StrMgrEx>.GetInstance().GetStr(m_Quest.quest_title);
        }

        if (m_TaskInfoLabel != null)
        {
            string info= Singleton<StrMgrEx>.GetInstance().GetStr(m_Quest.goal.dyn_str);
            m_TaskInfoLabel.text = info;
        }

        // State 3 gives a clickable button with the effect node hidden and told to play with -1.
        // State 2 gives a disabled button with the "processing" text. Any other state leaves the
        // button, label and effect as they were.
        switch (m_Quest.quest_state)
        { 
            case 3:
                if (m_ButtonOk != null)
                {
                   if(m_BtnLabel!=null)
                       m_BtnLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("achieve_state_achieve");
                    if (m_DynamicEffect != null)
                    {
                        m_DynamicEffect.gameObject.SetActive(false);
                        m_DynamicEffect.OnPlay(-1);
                    }
                    m_ButtonOk.isEnabled = true;//可接收

                }
                break;
            case 2:
                if (m_ButtonOk != null)
                {
                    if(m_BtnLabel!=null)
                        m_BtnLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("achieve_state_processing");
                    if (m_DynamicEffect != null)
                    {
                        m_DynamicEffect.gameObject.SetActive(false);
                    }
                    m_ButtonOk.isEnabled = false;
                }
                break;
            default:
                break;
        }
    }

    //点击成就
    private void OnButtonOkClicked()
    {
        // The index is written before the commit call, so m_Index already holds this row when
        // CommitOther runs.
        Singleton<AchievementListViewDataManager>.GetInstance().m_Index = mIndex;
        if (m_Quest != null)
        { 
            Singleton<QuestMgrEx>.GetInstance().CommitOther(m_Quest.quest_id);
        }
    }

    public override void Clear()
    {
        base.Clear();
    }

    void OnDestroy()
    {
        m_TaskTitleLabel = null;
        m_TaskInfoLabel = null;
        m_ButtonOk = null;
        m_BtnLabel = null;

        if (m_AwardItemEx != null)
        {
            m_AwardItemEx.Clear();
            m_AwardItemEx = null;
        }
        // The list belongs to the singleton, so only this item's reference is dropped.
        this.m_Quest = null;

        // The list belongs to the singleton, so only this item's reference is dropped.
        if (m_DataList != null)
        {
            m_DataList = null;
        }
    }
}
