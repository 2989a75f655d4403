/*
 * Shows a loading caption. Awake finds the label at Anchor_down/text and blanks it, OnShow fills
 * it from the static string table entry story_loading, and OnRemove drops the reference.
 */
using T3GameClient;

public class CStoryLoadingPanel : GameUIPanelBase
{
	// Components
	private UILabel m_Text;

	#region
	public CStoryLoadingPanel()
	{
	}
	#endregion

	#region Interface

	public override void OnShow(object showParam = null)
	{
		// Skipped when Awake found no label at that path.
		if (m_Text != null)
		{
			m_Text.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("story_loading");
		}
	}

	public override void OnClose()
	{
	}

	public override void OnRemove()
	{
		m_Text = null;
	}

	#endregion

	#region Event

	#endregion

	#region Private
	
	private void Awake()
	{
		m_Text = ObjectCommon.GetChildComponent<UILabel>(base.gameObject, "Anchor_down/text");
		if (m_Text != null)
		{
			m_Text.text = string.Empty;
		}
	}
	#endregion
}
