/*
 * Drives the story cutscene overlay. Awake looks up each widget by its hierarchy path, hides or
 * blanks it, and subscribes six story events on ClientEventManager; OnRemove unsubscribes them
 * again. The handlers read the current item from CCinemaManager rather than from the event, so the
 * manager must have prepared that item before it raises the event. Text events fill either the
 * explain label or the positioned rich label. Dialogue events fill the left or right speaker
 * window with name, avatar, text and voice, and title events fill the boss or NPC name plate.
 * Clear and the hide handlers reset the same widgets, and the skip button stops audio and the
 * cutscene, resets the panel and closes the loading panel.
 */
using Common;
using T3GameClient;
using UnityEngine;

public class CStoryPanel : GameUIPanelBase 
{
	/// <summary>
	/// Parent of m_TextRLabel; Awake, Clear and OnStoryHideText switch it on or off as a whole.
	/// </summary>
	private GameObject m_TextObj;

	private UIRichLabel m_TextRLabel;

	/// <summary>
	/// Text labels of the left and right speaker windows; the left one is also blanked and
	/// activated at the start of every dialogue event, whichever side speaks.
	/// </summary>
	private UIRichLabel m_DialogeLRLabel;

	private UIRichLabel m_DialogeRRLabel;
	
	private GameObject m_LeftObj;

	private GameObject m_RightObj;

	private UILabel m_LeftNpcName;

	private UILabel m_RightNpcName;

	/// <summary>
	/// Portrait slots that AvatarManager renders into; each reset removes the atlas and then calls
	/// Clear on the sprite.
	/// </summary>
	private UISlicedSprite m_LeftSSprite;

	private UISlicedSprite m_RightSSprite;

	private UIButton m_SkipBtn;

	private GameObject m_ClickTextShow;

	private GameObject m_ClickTextShowBg;

	/// <summary>
	/// Boss and NPC name-plate roots; Awake and Clear hide them, and OnStoryPlayTitle fills the
	/// four name and title labels found beneath them.
	/// </summary>
	private GameObject m_BossShowObj;

	private GameObject m_NpcShowObj;

	private GameObject m_TopBgObj;

	private GameObject m_BottomBgObj;
	
	/// <summary>
	/// Receives text and font size when a text event carries type 0; it sits inside bg1, so hiding
	/// m_BottomBgObj hides it too.
	/// </summary>
	private UILabel m_ExplainTextLabel;

    private UILabel m_BossNameLabel;

    private UILabel m_BossTitleLabel;

    private UILabel m_NpcNameLabel;

    private UILabel m_NpcTitleLabel;
    #region
    public CStoryPanel()
	{
	}
	#endregion

	#region Interface

	public override void OnShow(object showParam = null)
    {
        
    }

	/// <summary>
	/// Closing resets every widget and the avatar state but keeps the event subscriptions, which
	/// are removed only in OnRemove.
	/// </summary>
	public override void OnClose()
	{
		Clear();
	}

	public override void OnRemove()
	{
		m_TextObj = null;

		m_DialogeLRLabel = null;

		m_DialogeRRLabel = null;

		m_LeftObj = null;

		m_RightObj = null;

		m_LeftNpcName = null;

		m_RightNpcName = null;

		m_LeftSSprite = null;

		m_RightSSprite = null;

		m_ClickTextShow = null;

		m_ClickTextShowBg = null;

		m_BossShowObj = null;

		m_NpcShowObj = null;

		m_BossNameLabel = null;
		m_BossTitleLabel = null;
		m_NpcNameLabel = null;
		m_NpcTitleLabel = null;

		m_TextRLabel = null;
		m_TopBgObj = null;
		m_BottomBgObj = null;

		m_ExplainTextLabel = null;

		// The skip button was added to MaskPressManager in Awake, so it is taken out here before
		// the reference is dropped.
		if (m_SkipBtn != null)
		{
			MaskPressManager.RemoveSkipObj(m_SkipBtn.gameObject);
			m_SkipBtn = null;
		}

		// Each removal mirrors one AddProcessFunction call in Awake with the same event ID and
		// handler; a new subscription there needs a matching line here.
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEStoryStaPlay, OnStoryStaPlay);

		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEStoryPlayText, OnStoryPlayText);

		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEStoryPlayDialoge, OnStoryPlayDialoge);

		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEStoryHideText, OnStoryHideText);

		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEStoryHideDialoge, OnStoryHideDialoge);
	
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEStoryPlayTitle, OnStoryPlayTitle);
	}

	#endregion
 
	#region Private

	/// <summary>
	/// Returns the widgets to the state Awake leaves them in: windows and overlays hidden, texts
	/// emptied, portrait sprites detached, then NPC avatars released through AvatarManager. The
	/// skip button and the explain label's text are not touched; the explain text disappears only
	/// because its bg1 parent is hidden.
	/// </summary>
	private void Clear()
	{
        if (m_TextObj != null)
		{
			m_TextObj.SetActive(false);
		}

		if (m_TextRLabel != null)
		{
			m_TextRLabel.text = string.Empty;
		}

		if (m_LeftNpcName != null)
		{
			m_LeftNpcName.text = string.Empty;
		}

		if (m_RightNpcName != null)
		{
			m_RightNpcName.text = string.Empty;
		}

		if (m_DialogeLRLabel != null)
		{
			m_DialogeLRLabel.text = string.Empty;
		}

		if (m_DialogeRRLabel != null)
		{
			m_DialogeRRLabel.text = string.Empty;
		}

		if (m_LeftSSprite != null)
		{
			m_LeftSSprite.atlas = null;
			m_LeftSSprite.Clear();
		}

		if (m_RightSSprite != null)
		{
			m_RightSSprite.atlas = null;
			m_RightSSprite.Clear();
		}

		if (m_LeftObj != null)
		{
			m_LeftObj.SetActive(false);
		}

		if (m_RightObj != null)
		{
			m_RightObj.SetActive(false);
		}

		if (m_ClickTextShow != null)
		{
			m_ClickTextShow.SetActive(false);
		}

		if (m_ClickTextShowBg != null)
		{
			m_ClickTextShowBg.SetActive(false);
		}
		
		if (m_BossShowObj != null)
		{
			m_BossShowObj.SetActive(false);
		}
		 
		if (m_NpcShowObj != null)
		{
			m_NpcShowObj.SetActive(false);
		}

		if (m_TopBgObj != null)
		{
			m_TopBgObj.SetActive(false);
		}

		if (m_BottomBgObj != null)
		{
			m_BottomBgObj.SetActive(false);
		}

		Singleton<AvatarManager>.GetInstance().ClearNpc();
	}

	/// <summary>
	/// Every lookup is null-checked, so a missing child path leaves its field null, and Clear and
	/// the handlers then skip that widget instead of failing.
	/// </summary>
	private void Awake()
	{
		// The text block and both name plates live under Anchor/Window; if that object is missing,
		// none of them are found.
		GameObject ShowWindow = ObjectCommon.GetChild(base.gameObject, "Anchor/Window", false);
		if (ShowWindow != null)
		{
			m_TextObj = ObjectCommon.GetChild(ShowWindow, "text", false);
			if (m_TextObj != null)
			{
				m_TextRLabel = m_TextObj.GetComponentInChildren<UIRichLabel>();
				if (m_TextRLabel != null)
				{
					m_TextRLabel.text = string.Empty;
				}

				m_TextObj.SetActive(false);
			}

			m_BossShowObj = ObjectCommon.GetChild(ShowWindow, "bossname", false);
			if (m_BossShowObj != null)
			{
				m_BossNameLabel = ObjectCommon.GetChildComponent<UILabel>(m_BossShowObj, "name");
				if (m_BossNameLabel != null)
				{
					m_BossNameLabel.text = string.Empty;
				}

				m_BossTitleLabel = ObjectCommon.GetChildComponent<UILabel>(m_BossShowObj, "title");
				if (m_BossTitleLabel != null)
				{
					m_BossTitleLabel.text = string.Empty;
				}

				m_BossShowObj.SetActive(false);
			}

			m_NpcShowObj = ObjectCommon.GetChild(ShowWindow, "npcname", false);
            if (m_NpcShowObj != null)
			{
				m_NpcNameLabel = ObjectCommon.GetChildComponent<UILabel>(m_NpcShowObj, "name");
				if (m_NpcNameLabel != null)
				{
					m_NpcNameLabel.text = string.Empty;
				}

				m_NpcTitleLabel = ObjectCommon.GetChildComponent<UILabel>(m_NpcShowObj, "title");
				if (m_NpcTitleLabel != null)
				{
					m_NpcTitleLabel.text = string.Empty;
				}

				m_NpcShowObj.SetActive(false);
			}
		}

		m_LeftObj = ObjectCommon.GetChild(base.gameObject, "Anchor_BottomLeft/Window", false);
		if (m_LeftObj != null)
		{
			m_LeftNpcName = ObjectCommon.GetChildComponent<UILabel>(m_LeftObj, "Left/Name");

			m_LeftSSprite = ObjectCommon.GetChildUISlicedSprite(m_LeftObj, "Left/Npc");

			// Only the left portrait is registered with AvatarManager, under the story_panel key;
			// the right portrait has no such call.
			Singleton<AvatarManager>.GetInstance().AddUserAvatarSprite(m_LeftSSprite, "story_panel", false);
			
			m_DialogeLRLabel = ObjectCommon.GetChildComponent<UIRichLabel>(m_LeftObj, "Left/Text");
			if (m_DialogeLRLabel != null)
			{
				m_DialogeLRLabel.text = string.Empty;
			}
			
			m_LeftObj.SetActive(false);
		}

		m_RightObj = ObjectCommon.GetChild(base.gameObject, "Anchor_BottomRight/Window", false);
		if (m_RightObj != null)
		{
			m_RightNpcName = ObjectCommon.GetChildComponent<UILabel>(m_RightObj, "Right/Name");

			m_RightSSprite = ObjectCommon.GetChildUISlicedSprite(m_RightObj, "Right/Npc");
			
			m_DialogeRRLabel = ObjectCommon.GetChildComponent<UIRichLabel>(m_RightObj, "Right/Text");
			if (m_DialogeRRLabel != null)
			{
				m_DialogeRRLabel.text = string.Empty;
			}

			m_RightObj.SetActive(false);
		}

		m_SkipBtn = ObjectCommon.GetChildUIButton(base.gameObject, "Anchor_TopRight/Window/btn");
		if (m_SkipBtn != null)
		{
			// EventDelegate.Set replaces the button's click list with this single handler rather
			// than appending to it.
			EventDelegate.Set(m_SkipBtn.onClick, OnClickSkipBtn);

			// Unlike every other widget, the skip button starts visible, and Clear never hides it.
			m_SkipBtn.gameObject.SetActive(true);

			MaskPressManager.AddSkipObj(m_SkipBtn.gameObject);
		}
		
		m_ClickTextShow = ObjectCommon.GetChild(base.gameObject, "Anchor_TopLeft/Window/Label", false);
		if (m_ClickTextShow != null)
		{
			m_ClickTextShow.SetActive(false);
		}

		m_ClickTextShowBg = ObjectCommon.GetChild(base.gameObject, "Anchor_Top/back", false);
		if (m_ClickTextShowBg != null)
		{
			m_ClickTextShowBg.SetActive(false);
		}

		m_TopBgObj = ObjectCommon.GetChild(base.gameObject, "Anchor_Top/bg", false);
		if (m_TopBgObj != null)
		{
			m_TopBgObj.SetActive(false);
		}

		// The explain label's path bg1/text lies under the bg1 object hidden just above, so the
		// explain text shows only while bg1 is active.
		GameObject explainObj = ObjectCommon.GetChild(base.gameObject, "Anchor_down/Window", false);

		if (explainObj != null)
		{
			m_BottomBgObj = ObjectCommon.GetChild(explainObj, "bg1", false);
			if (m_BottomBgObj != null)
			{
				m_BottomBgObj.SetActive(false);
			}

			m_ExplainTextLabel = ObjectCommon.GetChildComponent<UILabel>(explainObj, "bg1/text");
			if (m_ExplainTextLabel != null)
			{
				m_ExplainTextLabel.text = string.Empty;
			}
		}

		// Subscriptions are made once per panel instance here and undone in OnRemove, not per
		// OnShow/OnClose cycle.
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEStoryStaPlay, OnStoryStaPlay);
		
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEStoryPlayText, OnStoryPlayText);
		
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEStoryPlayDialoge, OnStoryPlayDialoge);
		
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEStoryHideText, OnStoryHideText);
		
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEStoryHideDialoge, OnStoryHideDialoge);
	
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEStoryPlayTitle, OnStoryPlayTitle);
	}

	private void OnStoryStaPlay(ClientEvent eve)
	{
		
	}

	/// <summary>
	/// The event's first int parameter picks the target. 0 sends size and text to the explain
	/// label; any other value sends size, show mode, text and an x/y position to the rich label.
	/// The content itself always comes from CCinemaManager's current text data.
	/// </summary>
	private void OnStoryPlayText(ClientEvent eve)
	{
		if (eve == null)
		{
			return;
		}
		
		int iTextType = 0;
		
		// iTextType starts at 0, so if the call leaves it unchanged, the explain branch runs.
		eve.GetParameterInt32(ref iTextType, 0);

		CTextData textData = Singleton<CCinemaManager>.GetInstance().GetCurCinemaTextData();
		if (textData == null)
		{
			return;
		}

		if (iTextType == 0) // explain
		{
			if (m_ExplainTextLabel == null)
			{
				return;
			}
			
			m_ExplainTextLabel.fontSize = textData.m_Size;

			m_ExplainTextLabel.text = textData.m_Text;
		}
		else // text
		{
			if (m_TextRLabel == null)
			{
				return;
			}

			m_TextRLabel.fontSize = textData.m_Size;

			// m_ShowType is cast directly to UIRichLabel.ShowType, so the numbers in the data must
			// match that enum's values.
			m_TextRLabel.showType = (UIRichLabel.ShowType)textData.m_ShowType;

			m_TextRLabel.text = textData.m_Text;

			// Only x and y are replaced and z is kept; for example, PosX 120 and PosY -40 move the
			// label to (120, -40, z).
			Vector3 pos = m_TextRLabel.gameObject.transform.localPosition;

			pos.x = textData.m_PosX;

			pos.y = textData.m_PosY;

			m_TextRLabel.gameObject.transform.localPosition = pos;
		}
	}

	/// <summary>
	/// The event's parameters are not read; the line to show is CCinemaManager's current dialogue
	/// content.
	/// </summary>
	private void OnStoryPlayDialoge(ClientEvent eve)
	{
		CContentData data = Singleton<CCinemaManager>.GetInstance().GetCurDialogeContentData();
		if (data == null)
		{
			return;
		}
		
		// A nonzero m_NpcFlag marks a line spoken by the player. The speaker name becomes the
		// user's short name, and the changed data is written back to CCinemaManager before it is
		// shown.
		if (data.m_NpcFlag != 0)
		{
			UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
			if (userEntity != null)
			{
				data.m_NpcName = userEntity.GetShortName();
				
				Singleton<CCinemaManager>.GetInstance().SetCurDialogeContentData(data);
			}
		}

		if (m_DialogeLRLabel != null)
		{
			m_DialogeLRLabel.text = string.Empty;

			m_DialogeLRLabel.gameObject.SetActive(true);
		}

		// The cinema lock is released before the line is drawn, and also when PlayDialoge then
		// shows nothing.
		Singleton<CCinemaManager>.GetInstance().SetLock(false);

		PlayDialoge(data);
	}

	/// <summary>
	/// Hides the text block and empties its rich label; the explain label is left as it is.
	/// </summary>
	private void OnStoryHideText(ClientEvent eve)
	{
		if (m_TextObj != null)
		{
			m_TextObj.SetActive(false);
		}

		if (m_TextRLabel != null)
		{
			m_TextRLabel.text = string.Empty;
		}
	}

	/// <summary>
	/// Same dialogue reset as in Clear, plus stopping any playing voice line; text, name plates and
	/// background objects are left alone.
	/// </summary>
	private void OnStoryHideDialoge(ClientEvent eve)
	{
		if (m_LeftNpcName != null)
		{
			m_LeftNpcName.text = string.Empty;
		}

		if (m_RightNpcName != null)
		{
			m_RightNpcName.text = string.Empty;
		}

		if (m_DialogeLRLabel != null)
		{
			m_DialogeLRLabel.text = string.Empty;
		}

		if (m_DialogeRRLabel != null)
		{
			m_DialogeRRLabel.text = string.Empty;
		}

		if (m_LeftSSprite != null)
		{
			m_LeftSSprite.atlas = null;
			m_LeftSSprite.Clear();
		}

		if (m_RightSSprite != null)
		{
			m_RightSSprite.atlas = null;
			m_RightSSprite.Clear();
		}

		if (m_LeftObj != null)
		{
			m_LeftObj.SetActive(false);
		}

		if (m_RightObj != null)
		{
			m_RightObj.SetActive(false);
		}

		Singleton<AudioManager>.GetInstance().StopAudioSimple(0.0f);

		Singleton<AvatarManager>.GetInstance().ClearNpc();
	}

	/// <summary>
	/// m_Type picks the side: left shows the left window and hides the right, right does the
	/// reverse. Any other value changes no window but still reaches the audio step below.
	/// </summary>
	private void PlayDialoge(CContentData contentData)
	{
		if (contentData == null)
		{
			return;
		}

		switch ((EDialogeType)contentData.m_Type)
		{
		case EDialogeType.eDT_Left:
			{
				if (m_LeftObj != null)
				{
					m_LeftObj.SetActive(true);
				}
				
				if (m_RightObj != null)
				{
					m_RightObj.SetActive(false);
				}

				if (m_LeftNpcName != null)
				{
					m_LeftNpcName.text = contentData.m_NpcName;
				}

				if (m_LeftSSprite != null)
				{
					// For a player line, the avatar system is set up with a half-size render
					// target and previews the user's own avatar; otherwise an NPC avatar is built
					// from m_NpcSheetName.
					if (contentData.m_NpcFlag != 0)
					{
						Singleton<AvatarManager>.GetInstance().InitAvatar(CameraRender.ERenderTargetType.EHalfRenderTarget);

						Singleton<AvatarManager>.GetInstance().CreateUserAvatarPreview(m_LeftSSprite);
					}
					else
					{
						Singleton<AvatarManager>.GetInstance().CreateNpcAvatarbyName(m_LeftSSprite, contentData.m_NpcSheetName, CameraRender.ERenderTargetType.EHalfRenderTarget);
					}
				}

				if (m_DialogeLRLabel != null)
				{
					string str = contentData.m_Text;

					// ReplaceDialogeContent can swap the local string through ref before display;
					// contentData.m_Text itself is not reassigned here.
					Singleton<CCinemaManager>.GetInstance().ReplaceDialogeContent(ref str);

					m_DialogeLRLabel.text = str;
				}
			}
			break;
		case EDialogeType.eDT_Right:
			{
				if (m_LeftObj != null)
				{
					m_LeftObj.SetActive(false);
				}
				
				if (m_RightObj != null)
				{
					m_RightObj.SetActive(true);
				}

				if (m_RightNpcName != null)
				{
					m_RightNpcName.text = contentData.m_NpcName;
				}

				if (m_RightSSprite != null)
				{
					if (contentData.m_NpcFlag != 0)
					{
						Singleton<AvatarManager>.GetInstance().InitAvatar(CameraRender.ERenderTargetType.EHalfRenderTarget);

						Singleton<AvatarManager>.GetInstance().CreateUserAvatarPreview(m_RightSSprite);
					}
					else
					{				
						Singleton<AvatarManager>.GetInstance().CreateNpcAvatarbyName(m_RightSSprite, contentData.m_NpcSheetName, CameraRender.ERenderTargetType.EHalfRenderTarget);
					}
				}

				if (m_DialogeRRLabel != null)
				{
					string str = contentData.m_Text;

					Singleton<CCinemaManager>.GetInstance().ReplaceDialogeContent(ref str);

					m_DialogeRRLabel.text = str;
				}
			}
			break;
		}

		// An empty or null m_Audio stops the current voice, so the previous line's clip does not
		// keep playing under a silent line.
		if (!string.IsNullOrEmpty(contentData.m_Audio))
		{
			string audio = contentData.m_Audio;

			if (contentData.m_NpcFlag != 0)
			{
				UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
				if (userEntity != null)
				{
					string sex = ClientCommon.FromSexEnumToSexSimpleName(userEntity.mPlayerSex);
					string role = ClientCommon.FromRoleEnumToRoleSimpleName(userEntity.mPlayerRole);

					// Player lines get a sex and role prefix; with sex name S, role name R and
					// audio 101, the clip becomes aSR_101. Without a user entity, the plain
					// m_Audio name is played.
					audio = string.Format("a{0}{1}_{2}", sex, role, contentData.m_Audio);
				}
			}
		
			Singleton<AudioManager>.GetInstance().PlayAudioSimple(audio, 0.0f);
		}
		else
		{
			Singleton<AudioManager>.GetInstance().StopAudioSimple(0.0f);
		}
	}

	/// <summary>
	/// Needs at least one event parameter. Its int value, cast to ENpcTitleType, selects the boss
	/// plate for eNTT_Boss and the NPC plate for any other value. Name and title come from
	/// CCinemaManager's current entity title data.
	/// </summary>
	private void OnStoryPlayTitle(ClientEvent eve)
	{
		if (eve == null || eve.GetParametersCout() <= 0)
		{
			return;
		}
		
		int iTitleType = 0;
		
		eve.GetParameterInt32(ref iTitleType, 0);
		
		CTitleData titleData = Singleton<CCinemaManager>.GetInstance().GetCurEntityTitleData();
		if (titleData == null)
		{
			return;
		}
		
		CUIController.ENpcTitleType type = (CUIController.ENpcTitleType)iTitleType;
		if (type == CUIController.ENpcTitleType.eNTT_Boss)
		{
			if (m_BossNameLabel != null)
			{
				m_BossNameLabel.text = titleData.m_EntityName;
			}

			if (m_BossTitleLabel != null)
			{
				m_BossTitleLabel.text = titleData.m_EntityTitle;
			}
		}
		else
		{
			if (m_NpcNameLabel != null)
			{
				m_NpcNameLabel.text = titleData.m_EntityName;
			}

			if (m_NpcTitleLabel != null)
			{
				m_NpcTitleLabel.text = titleData.m_EntityTitle;
			}
		}
	}

	/// <summary>
	/// Stops the voice and the cutscene before the widgets are reset. The loading panel is closed
	/// only when GameUIManager exists and reports story_loading_panel as visible.
	/// </summary>
	private void OnClickSkipBtn()
	{
		Singleton<AudioManager>.GetInstance().StopAudioSimple(0.0f);

		Singleton<CCinemaManager>.GetInstance().StopCutscene();
        
		Clear();

		if (GameUIManager.instance != null && GameUIManager.instance.IsPanelVisible("story_loading_panel"))
		{
			GameUIManager.instance.CloseWindow("story_loading_panel");
		}
	}

	#endregion

    #region Event

    #endregion
}
