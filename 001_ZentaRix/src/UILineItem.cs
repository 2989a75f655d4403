/*
 * One row of the line list: its index plus one is the line number, shown through the localized
 * Line format and sent when the row is clicked. ChangeState swaps the background for the two
 * highlight objects and remembers the selection. OnInitItem preselects the row that matches the
 * current line.
 */
using UnityEngine;
using Common;
using T3GameClient;
using GalsaTix;
using LorvoNor;

public class UILineItem : UIListItem
{
    private UIButton m_Button = null;

    private GameObject m_Background = null;
    private GameObject m_SS1 = null;
    private GameObject m_SS2 = null;

    private UILabel m_InfoLabel = null;

    private bool m_IsSelected = false;

    void Awake() 
    {
        if (gameObject == null)
            return;

        m_Button    = ObjectCommon.GetChildUIButton(gameObject, "btn");
        m_Background = ObjectCommon.GetChild(gameObject, "btn/Background", false);
        m_SS1 = ObjectCommon.GetChild(gameObject, "btn/ss1", false);
        m_SS2 = ObjectCommon.GetChild(gameObject, "btn/ss2", false);

        m_InfoLabel = ObjectCommon.GetChildUILabel(gameObject, "btn/l1");
        
        ChangeState(false); //默认不显

        if (m_Button != null)
        {
            EventDelegate.Set(m_Button.onClick, OnButtonClick);
        }
    }

    public override void OnInitItem()
    {
        byte curLine = ServerBranchManager.GetInstance().GetCurLine();

        ChangeState(mIndex + 1 == curLine);

        if (m_InfoLabel != null)
        {
            m_InfoLabel.text = string.Format(StringManagerParser.instance().GetStaticStringVal("Line"), mIndex + 1);
        }
    }

    public void ChangeState(bool isSelected)
    {
        if(m_Background != null)
        {
            // A selected row hides the background and shows both highlight objects; an unselected
            // row does the reverse.
            m_Background.SetActive(!isSelected);
        }

        if(m_SS1 != null)
        {
            m_SS1.SetActive(isSelected);
        }

        if(m_SS2 != null)
        {
            m_SS2.SetActive(isSelected);
        }

        m_IsSelected = isSelected;
    }

    void OnButtonClick()
    {
        // Clicking the row that is already selected raises nothing; otherwise a
        // GEChangeLineItemChanged event carries the line number as a byte, e.g. row 4 sends 5.
        if (!m_IsSelected)
        {
            ClientEvent eve = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEChangeLineItemChanged);
            if (eve != null)
            {
                eve.SetID(Common.GameEventID.GEChangeLineItemChanged);
                eve.AddParameter((byte)(mIndex + 1));
            }
        }
    }
}
