using UnityEngine;
using T3GameClient;
using ZentaRix;

/// <summary>
/// NPC quest talk panel (task_talk_panel), opened by its name (GEUIOPEN, as an NPC function's link
/// raises it). It shows the quest the selected NPC takes in (QuestMgrEx.GetCanCommitByName) or else
/// gives out (GetCanAccByName), with that quest's dialogue and a button that commits or accepts it.
/// </summary>
public class UINPCPanel : GameUIPanelBase
{
    UIRichLabel m_Text;
    UIButton m_OkBtn;
    PBQuest m_Quest;

    void Awake()
    {
        UIButton closeBtn = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (closeBtn != null)
        {
            EventDelegate.Set(closeBtn.onClick, OnClickClose);
        }
        m_Text = ObjectCommon.GetChildComponent<UIRichLabel>(gameObject, "Anchor/Window/Text");
        m_OkBtn = ObjectCommon.GetChildUIButton(gameObject, "Anchor/Window/Btn1");
        if (m_OkBtn != null)
        {
            EventDelegate.Set(m_OkBtn.onClick, OnClickOk);
        }
    }

    public override void OnShow(object showParam = null)
    {
        m_Quest = null;
        NPCEntity npc = Singleton<EntityManager>.GetInstance().GetCurSelectEntity();
        if (npc != null)
        {
            m_Quest = Singleton<QuestMgrEx>.GetInstance().GetCanCommitByName(npc.GetNpcAlias());
            if (m_Quest == null)
            {
                m_Quest = Singleton<QuestMgrEx>.GetInstance().GetCanAccByName(npc.GetNpcAlias());
            }
        }

        if (m_Text != null)
        {
            string text = string.Empty;
            if (m_Quest != null)
            {
                text = Singleton<StrMgrEx>.GetInstance().GetStr(m_Quest.quest_state == (uint)Common.enQuestState.enCanAccept ? m_Quest.dlg_accept : m_Quest.dlg_commit);
            }
            m_Text.text = text;
        }
        if (m_OkBtn != null)
        {
            m_OkBtn.gameObject.SetActive(m_Quest != null);
        }
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
        m_Text = null;
        m_OkBtn = null;
        m_Quest = null;
    }

    // As talk_panel's OK: an acceptable quest is accepted, a completed one handed in.
    void OnClickOk()
    {
        if (m_Quest == null)
        {
            return;
        }
        if (m_Quest.quest_state == (uint)Common.enQuestState.enCanAccept)
        {
            Singleton<QuestMgrEx>.GetInstance().AcceptQuest(m_Quest.quest_id);
        }
        else if (m_Quest.quest_state == (uint)Common.enQuestState.enCommitted)
        {
            Singleton<QuestMgrEx>.GetInstance().CommitQuest(m_Quest.quest_id);
        }
        GameUIManager.instance.CloseWindowToRollback("task_talk_panel");
    }

    void OnClickClose()
    {
        GameUIManager.instance.CloseWindowToRollback("task_talk_panel");
    }
}
