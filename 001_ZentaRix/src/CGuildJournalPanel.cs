/*
 * Shows the guild journal in a rich label that PlushJournal writes on every show, and its close
 * button rolls back out of guild_journal_panel. SetEventListen keeps the same add/remove guard as
 * the other guild panels, but here it only toggles mEveListen.
 */
using UnityEngine;

using Common;
using LorvoNor;
using ZentaRix;
using System.Text;
using T3GameClient;

class CGuildJournalPanel : GameUIPanelBase
{
    private ExUIRichLabel m_Journal = null;

    bool mEveListen = false;

    public CGuildJournalPanel()
    { }

    void Awake()
    {
        GameObject pRoot = ObjectCommon.GetChild(base.gameObject, "Anchor/Window", false);
        if (pRoot != null)
        {
            m_Journal = ObjectCommon.GetChildRichLabel(pRoot, "rl1");

            UIButton pBtn = ObjectCommon.GetChildUIButton(pRoot, "Btn0");
            if (pBtn != null)
            {
                EventDelegate.Set(pBtn.onClick, OnClickCloseBtn);
            }
        }
    }

    public override void OnShow(System.Object showParam = null)
    {
        PlushJournal();
        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

	public override void  OnRemove()
	{
        m_Journal = null;
	}

	public override void  GetRollbackdata(ref System.Object data)
	{
	}

    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {

            mEveListen = true;
        }
        else
        {

            mEveListen = false;
        }
    }

    /// <summary>
    /// The label is written only if rl1 was found in Awake.
    /// </summary>
    public void PlushJournal()
    {
        StringBuilder pBuidler = new StringBuilder();

        if (m_Journal != null)
        {
            m_Journal.text = pBuidler.ToString();
        }

    }

    private void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("guild_journal_panel");
    }
}
