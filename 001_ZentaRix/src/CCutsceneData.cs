/*
 * Wraps a CinemaDirector cutscene so game code can play, pause and stop it, swap the placeholder
 * NPC actor and story UI for live objects, and hook its finish and pause events. UI callbacks from
 * a CUIController on the UI group's actor come back into the private handlers here. Those handlers
 * forward to handlers injected through the Set*Event methods or, when none is set, pause or resume
 * the cutscene themselves. Scene music and volume calls go to injected delegates the same way, and
 * Reverse drops every injected handler so the defaults apply again. Track groups and events under
 * this object are found by lazy, cached child searches.
 */
using UnityEngine;
using CinemaDirector;

public class CCutsceneData : MonoBehaviour
{
	public Cutscene m_Cutscene;
	public ActorTrackGroup m_Npc0Group;
	public ActorTrackGroup m_UIGroup;
	public Transform m_EntityActors;
	public Transform m_EffectActors;
    
    public bool m_ShowText = false;
    public bool m_PlayDialoge = false;
	/// <summary>
	/// Controller on the UI actor that calls back into StartShowText, HideText and the dialogue and
	/// title handlers; set in Start or SetStoryUI.
	/// </summary>
	private CUIController m_UiController = null;
	/// <summary>
	/// Caches for the lazy getters below; null means not yet searched, while an empty array means
	/// searched with nothing found.
	/// </summary>
	private ActorTrackGroup[] actorTrackGroup = null;
	private MultiActorTrackGroup[] multiActorTrackGroup = null;
	private AttachChildEvent[] attachChildEvents = null;
	private PlayTitleEvent[] playTitleEvents = null;
    
    /// <summary>
    /// Handlers injected by game code; when one is null, the matching private handler falls back to
    /// pausing or resuming the cutscene itself.
    /// </summary>
    private CUIController.StartPlayUIEvent OnStartShowTextEvent = null;
    private CUIController.StartPlayUIEvent OnStartPlayDialogeEvent = null;
    private CUIController.StartPlayUIEvent OnStartPlayTitleEvent = null;
    private CUIController.VoidUIEvent OnHideTextEvent = null;
    private CUIController.VoidUIEvent OnPlayDialogeEvent = null;
    
    private PlaySceneMusicEvent OnPlaySceneMusicEvent = null;
    private ChangeSceneMusicVolumeEvent OnChangeSceneMusicVolumeEvent = null;
    
    /// <summary>
    /// Combined audio delegate; starts null and grows through RegisterPlayAudioEvent.
    /// </summary>
    private CinemaAudio.PlayAudioEvent OnPlayAudioEvent = null;
    
    void Start()
    {
        // Without a UI actor there is no controller until SetStoryUI supplies one.
        if (m_UIGroup != null && m_UIGroup.Actor != null)
        {
            m_UiController = m_UIGroup.Actor.GetComponent<CUIController>();
            if (m_UiController == null)
            {
                m_UiController = m_UIGroup.Actor.gameObject.AddComponent<CUIController>();
                if (m_UiController == null)
                {
                    return;
                }
                
                // Callbacks are wired here only for a controller added just now; an existing
                // controller is wired when SetStoryUI runs, which also adds the title callback
                // left out here.
                m_UiController.OnStartShowTextEvent = StartShowText;
                m_UiController.OnHideTextEvent = HideText;
                
                m_UiController.OnStartPlayDialogeEvent = StartPlayDialoge;
                m_UiController.OnPlayDialogeEvent = PlayDialoge;
            }
        }
        
        // Each child CinemaAudio gets the delegate value held at this moment; delegates are
        // immutable, so handlers added later through RegisterPlayAudioEvent build a new value that
        // these audios do not receive.
        CinemaAudio[] audios = gameObject.GetComponentsInChildren<CinemaAudio>();
        if (audios != null)
        {
            for (int i = 0; i < audios.Length; i++)
            {
                if (audios[i] != null)
                {
                    audios[i].RegisterPlayAudioEvent(OnPlayAudioEvent);
                }
            }
        }
        
        if (m_Cutscene != null)
        {
            // Enables optimization on the cutscene and runs it once at startup.
            m_Cutscene.CanOptimize = true;
            m_Cutscene.Optimize();
        }
    }
    
	void OnDestroy()
	{
		m_Cutscene = null;
		m_Npc0Group = null;
		m_UIGroup = null;
		m_UiController = null;
		// The getters hand out these same arrays, so clearing them also empties any array a caller
		// still holds.
		if (this.actorTrackGroup != null)
		{
			System.Array.Clear(this.actorTrackGroup, 0, this.actorTrackGroup.Length);
			this.actorTrackGroup = null;
		}
		if (this.multiActorTrackGroup != null)
		{
			System.Array.Clear(this.multiActorTrackGroup, 0, this.multiActorTrackGroup.Length);
			this.multiActorTrackGroup = null;
		}
	}
	
	public void Reverse()
	{
        // Nulling every injected handler makes StartShowText, HideText, StartPlayDialoge and
        // PlayDialoge use their pause and resume defaults again, and makes music calls do nothing.
        OnStartShowTextEvent = null;
        OnStartPlayDialogeEvent = null;
        OnStartPlayTitleEvent = null;
        OnHideTextEvent = null;
        OnPlayDialogeEvent = null;
        OnPlaySceneMusicEvent = null;
        OnChangeSceneMusicVolumeEvent = null;
        
        // Removes the current combined delegate from each child CinemaAudio before forgetting it.
        if (OnPlayAudioEvent != null)
        {
            CinemaAudio[] audios = gameObject.GetComponentsInChildren<CinemaAudio>();
            if (audios != null)
            {
                for (int i = 0; i < audios.Length; i++)
                {
                    if (audios[i] != null)
                    {
                        audios[i].UnRegisterPlayAudioEvent(OnPlayAudioEvent);
                    }
                }
            }
            
            OnPlayAudioEvent = null;
        }
	}
	
	/// <summary>
	/// The first call searches this object and its active children and caches the result; later
	/// calls return the same array, so groups added afterwards are not seen. The three getters
	/// below use the same pattern.
	/// </summary>
	public ActorTrackGroup[] GetActorTrackGroup()
	{
		if (actorTrackGroup == null)
		{
			actorTrackGroup = this.gameObject.GetComponentsInChildren<ActorTrackGroup>();
		}
		return actorTrackGroup;
	}
	
	public MultiActorTrackGroup[] GetMultiActorTrackGroup()
	{
		if (multiActorTrackGroup == null)
		{
			multiActorTrackGroup = this.gameObject.GetComponentsInChildren<MultiActorTrackGroup>();
		}
		return multiActorTrackGroup;
	}
	
	public AttachChildEvent[] GetAttachChildEvents()
	{
		if (attachChildEvents == null)
		{
			attachChildEvents = this.gameObject.GetComponentsInChildren<AttachChildEvent>();
		}
		return attachChildEvents;
	}
	
	public PlayTitleEvent[] GetPlayTitleEvents()
	{
		if (playTitleEvents == null)
		{
			playTitleEvents = this.gameObject.GetComponentsInChildren<PlayTitleEvent>();
		}
		return playTitleEvents;
	}
    
    /// <summary>
    /// Does nothing when the handler or cutscene is missing; adding the same handler twice makes it
    /// run twice, so pair each call with UnRegisterCutsceneFinished.
    /// </summary>
    public void RegisterCutsceneFinished(CutsceneHandler cutsceneFinished)
    {
        if (cutsceneFinished == null || m_Cutscene == null)
        {
            return;
        }
        
        m_Cutscene.CutsceneFinished += cutsceneFinished;
    }
    
    public void UnRegisterCutsceneFinished(CutsceneHandler cutsceneFinished)
    {
        if (cutsceneFinished == null || m_Cutscene == null)
        {
            return;
        }
        
        m_Cutscene.CutsceneFinished -= cutsceneFinished;
    }
    
    /// <summary>
    /// Same guards and pairing as the finished-event methods, for the cutscene's pause event.
    /// </summary>
    public void RegisterCutscenePaused(CutsceneHandler cutscenePaused)
    {
        if (cutscenePaused == null || m_Cutscene == null)
        {
            return;
        }
        
        m_Cutscene.CutscenePaused += cutscenePaused;
    }
    
    public void UnRegisterCutscenePaused(CutsceneHandler cutscenePaused)
    {
        if (cutscenePaused == null || m_Cutscene == null)
        {
            return;
        }
        
        m_Cutscene.CutscenePaused -= cutscenePaused;
    }
    
    /// <summary>
    /// True only when a placeholder NPC actor is present for SetActor to replace.
    /// </summary>
    public bool NeedReplaceActor()
    {
        if (m_Npc0Group == null || m_Npc0Group.Actor == null)
        {
            return false;
        }
        
        return true;
    }
    
    /// <summary>
    /// Puts actor where the placeholder was and hides the placeholder. The parent is assigned first
    /// so the copied local position, rotation and scale are relative to the same parent. With no
    /// placeholder, actor is just recorded without moving it; returns false only when the NPC group
    /// is missing.
    /// </summary>
    public bool SetActor(Transform actor)
    {
        if (m_Npc0Group == null)
        {
            return false;
        }
        
        if (m_Npc0Group.Actor != null)
        {
            actor.parent = m_Npc0Group.Actor.parent;
            actor.localPosition = m_Npc0Group.Actor.localPosition;
            actor.localRotation = m_Npc0Group.Actor.localRotation;
            actor.localScale = m_Npc0Group.Actor.localScale;
            m_Npc0Group.Actor.gameObject.SetActive(false);
        }
        
        m_Npc0Group.Actor = actor;
        
        return true;
    }
    
    /// <summary>
    /// True when a UI track group exists, meaning SetStoryUI should be given a UI transform.
    /// </summary>
    public bool NeedStoryUI()
    {
        if (m_UIGroup != null)
        {
            return true;
        }
        
        return false;
    }
    
    /// <summary>
    /// Stored handlers replace the default pause and resume in StartShowText and HideText; passing
    /// null restores the defaults.
    /// </summary>
    public void SetTextEvent(CUIController.StartPlayUIEvent startShowTextEvent, CUIController.VoidUIEvent hideTextEvent)
    {
        OnStartShowTextEvent = startShowTextEvent;
        OnHideTextEvent = hideTextEvent;
    }
    
    public void SetDialogeEvent(CUIController.StartPlayUIEvent startPlayDialogeEvent, CUIController.VoidUIEvent playDialogeEvent)
    {
        OnStartPlayDialogeEvent = startPlayDialogeEvent;
        OnPlayDialogeEvent = playDialogeEvent;
    }

    /// <summary>
    /// Title has no default behaviour, so without this handler title callbacks are ignored.
    /// </summary>
    public void SetTitleEvent(CUIController.StartPlayUIEvent startPlayTitleEvent)
    {
        OnStartPlayTitleEvent = startPlayTitleEvent;
    }
    
    /// <summary>
    /// Retargets the UI group to uiTrans, makes sure it carries a CUIController, then wires all
    /// five callbacks, including the title one. Returns false when uiTrans or the UI group is
    /// missing.
    /// </summary>
    public bool SetStoryUI(Transform uiTrans)
    {
        if (uiTrans == null || m_UIGroup == null)
        {
            return false;
        }
        
        m_UIGroup.Actor = uiTrans;
        // A controller found in Start is reused only when it sits on uiTrans itself.
        if (m_UiController == null || m_UiController.transform != uiTrans)
        {
            m_UiController = uiTrans.gameObject.GetComponent<CUIController>();
            if (m_UiController == null)
            {
                m_UiController = uiTrans.gameObject.AddComponent<CUIController>();
            }
            if (m_UiController == null)
            {
                return false;
            }
        }
        
        m_UiController.OnStartShowTextEvent = StartShowText;
        m_UiController.OnHideTextEvent = HideText;
        
        m_UiController.OnStartPlayDialogeEvent = StartPlayDialoge;
        m_UiController.OnStartPlayTitleEvent = StartPlayTitle;
        m_UiController.OnPlayDialogeEvent = PlayDialoge;
        
        return true;
    }
    
    /// <summary>
    /// Default pauses only for param 1; any other value leaves the cutscene running.
    /// </summary>
    private void StartShowText(int id, int param)
    {
        if (OnStartShowTextEvent != null)
        {
            OnStartShowTextEvent(id, param);
        }
        else
        {
            if (param == 1 && m_Cutscene != null)
            {
                m_Cutscene.Pause();
            }
        }
    }
    
    /// <summary>
    /// Default resumes the cutscene and deactivates the UI actor.
    /// </summary>
    private void HideText()
    {
        if (OnHideTextEvent != null)
        {
            OnHideTextEvent();
        }
        else
        {
            if (m_Cutscene != null)
            {
                m_Cutscene.Play();
            }
            if (m_UIGroup != null && m_UIGroup.Actor != null)
            {
                m_UIGroup.Actor.gameObject.SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Default always pauses, unlike StartShowText, which checks param.
    /// </summary>
    private void StartPlayDialoge(int id, int param)
    {
        if (OnStartPlayDialogeEvent != null)
        {
            OnStartPlayDialogeEvent(id, param);
        }
        else
        {
            if (m_Cutscene != null)
            {
                m_Cutscene.Pause();
            }
        }
    }
    
    /// <summary>
    /// Default resumes the cutscene and has the controller stop the dialogue; public so game code
    /// can also advance a dialogue directly.
    /// </summary>
    public void PlayDialoge()
    {
        if (OnPlayDialogeEvent != null)
        {
            OnPlayDialogeEvent();
        }
        else
        {
            if (m_Cutscene != null)
            {
                m_Cutscene.Play();
            }
            if (m_UiController != null)
            {
                m_UiController.StopDialoge();
            }
        }
    }
    
    /// <summary>
    /// Stops dialogue on the controller without resuming the cutscene.
    /// </summary>
    public void StopDialoge()
    {
        if (m_UiController != null)
        {
            m_UiController.StopDialoge();
        }
    }

    private void StartPlayTitle(int id, int param)
    {
        if (OnStartPlayTitleEvent != null)
        {
            OnStartPlayTitleEvent(id, param);
        }
    }

    public void PlayCutscene()
    {
        if (m_Cutscene != null)
        {
            m_Cutscene.Play();
        }
    }
    
    public void PauseCutscene()
    {
        if (m_Cutscene != null)
        {
            m_Cutscene.Pause();
        }
    }
    
    public void StopCutscene()
    {
        if (m_Cutscene != null)
        {
            m_Cutscene.Stop();
        }
    }
    
    public void SetAudioEvent(PlaySceneMusicEvent startPlayAudioEvent)
    {
        OnPlaySceneMusicEvent = startPlayAudioEvent;
    }
    
    /// <summary>
    /// Null or empty names are dropped before reaching the injected handler.
    /// </summary>
    public void PlaySceneMusic(string music)
    {
        if (string.IsNullOrEmpty(music))
        {
            return;
        }
        
        if (OnPlaySceneMusicEvent != null)
        {
            OnPlaySceneMusicEvent(music);
        }
    }
    
    public void SetSceneMusicVolumeEvent(ChangeSceneMusicVolumeEvent changeSceneMusicVolumeEvent)
    {
        OnChangeSceneMusicVolumeEvent = changeSceneMusicVolumeEvent;
    }
    
    /// <summary>
    /// Always passes false for the save argument.
    /// </summary>
    public void ChangeSceneMusicVolume(float volume)
    {
        if (OnChangeSceneMusicVolumeEvent != null)
        {
            OnChangeSceneMusicVolumeEvent(volume, false);
        }
    }
    
    /// <summary>
    /// Delegate += works on a null field, so the first registration needs no guard.
    /// </summary>
    public void RegisterPlayAudioEvent(CinemaAudio.PlayAudioEvent eve)
    {
        OnPlayAudioEvent += eve;
    }
    
    public void UnRegisterPlayAudioEvent(CinemaAudio.PlayAudioEvent eve)
    {
        if (OnPlayAudioEvent != null)
        {
            OnPlayAudioEvent -= eve;
        }
    }
	
	public delegate void ChangeSceneMusicVolumeEvent(float volume, bool save);
	public delegate void PlaySceneMusicEvent(string music);
}
