/*
 * Links a UI object to a particle effect whose playback is handled by static handlers assigned
 * elsewhere. When IsParticleSystem is set and no particle systems are cached, OnPlay passes this
 * object, ParticleName, the current code and the LoadHashCode callback to OnPlayParticleEvent. The
 * handler can report a code back through that callback. OnClose and OnDestroy pass the stored code
 * to OnStopParticleEvent, clear the cached data and reset the code to -1. Cached systems, when
 * present, are replayed directly.
 */
using UnityEngine;
using AddComponentMenuAttribute = UnityEngine.AddComponentMenu;

[ExecuteInEditMode]
[AddComponentMenuAttribute("NGUIEx/Tween/UIDynamicEffect")]
public class UIDynamicEffect : MonoBehaviour {

	public delegate void DelegatePlayParticle(GameObject obj, string name, int code, VoidDelegate del, int fxWeight);
	public static DelegatePlayParticle OnPlayParticleEvent = null;
	public delegate void VoidDelegate(int code);
	public static VoidDelegate OnStopParticleEvent = null;

	[SerializeField][HideInInspector]
	bool m_TestLoad = false;

	[SerializeField][HideInInspector]
	bool m_TestPlay = false;

	[HideInInspector][SerializeField]
	int m_Depth = 0;

	[HideInInspector][SerializeField]
	bool m_IsParticleSystem = false;

	[SerializeField][HideInInspector]
	UISprite m_Sprite;

	[SerializeField][HideInInspector]
	string m_ParticleName = string.Empty;

	/// <summary>
	/// -1 marks that no code has been reported; the play handler receives this value on the first
	/// play.
	/// </summary>
	int m_hashCode = -1;

	ParticleSystem[] m_ParticleSystem;

	ParticleData m_ConfigData;

	public int Depth
	{
		get { return m_Depth;}
		// SetDepth only runs when the value changes, because each run adds to the child depths
		// again.
		set 
		{
			if ( this.m_Depth != value)
			{
				this.m_Depth = value;
				SetDepth();
			}
		}
	}

	public bool IsParticleSystem
	{
		get { return m_IsParticleSystem;}
		set 
		{
			if ( this.m_IsParticleSystem != value)
			{
				this.m_IsParticleSystem = value;
			}
		}
	}

	public string ParticleName
	{
		get { return m_ParticleName;}
		set 
		{
			if ( this.m_ParticleName!= value)
			{
				this.m_ParticleName= value;
			}
		}
	}

	public UISprite Sprite
	{
		get { return m_Sprite;}
		set 
		{
			if(this.m_Sprite != value)
			{
				this.m_Sprite= value;
			}
		}
	}


	void OnDestroy()
	{
		m_ParticleSystem = null;
		m_ConfigData = null;

		if (OnStopParticleEvent != null)
		{
			// The stop handler is called even when the code is still -1, so it must accept that
			// value.
			OnStopParticleEvent(m_hashCode);
		}
		m_hashCode = -1;
	}

	public void OnClose()
	{
		// The cached systems are cleared so the next OnPlay goes through the play handler again.
		m_ParticleSystem = null;
		m_ConfigData = null;

		if (OnStopParticleEvent != null)
		{
			OnStopParticleEvent(m_hashCode);
		}
		m_hashCode = -1;
	}

	public void OnPlay(int fxWeight=-1)
	{
		if ( this.IsParticleSystem)
		{
			if ( m_ParticleSystem == null)
			{
				if ( OnPlayParticleEvent != null)
				{
					OnPlayParticleEvent(this.gameObject, this.ParticleName, m_hashCode, LoadHashCode, fxWeight);
				}
			}
			else
			{
				// Emission is switched back on before Play so systems that had it turned off emit
				// again.
				for ( int index = m_ParticleSystem.Length - 1; index >= 0; index --)
				{
					m_ParticleSystem[index].enableEmission = true;
					m_ParticleSystem[index].Play(true);
				}
			}
		}
	}

	/// <summary>
	/// As OnPlay, with the cached systems played with or without their children (as
	/// ParticleSystem.Play takes it); without cached systems it plays through the handler as
	/// OnPlay does.
	/// </summary>
	public void OnPlay(int fxWeight, bool withChildren)
	{
		if ( this.IsParticleSystem && m_ParticleSystem != null)
		{
			for ( int index = m_ParticleSystem.Length - 1; index >= 0; index --)
			{
				m_ParticleSystem[index].enableEmission = true;
				m_ParticleSystem[index].Play(withChildren);
			}
			return;
		}
		OnPlay(fxWeight);
	}

	/// <summary>
	/// Passed to the play handler as its callback, so the code it reports is the one that OnClose
	/// and OnDestroy later stop.
	/// </summary>
	void LoadHashCode(int code)
	{
		m_hashCode = code;
	}


	public void SetDepth()
	{
		if ( m_ParticleSystem != null)
		{
			for(int psIndex = 0; psIndex < m_ParticleSystem.Length; psIndex ++)
			{
				GameObject go = m_ParticleSystem[psIndex].gameObject;
				UIParticleSystem[] sys = go.GetComponentsInChildren<UIParticleSystem>(true);
				for(int index = 0 ; index < sys.Length; index ++)
				{
					if( sys[index] == null)
					{
						continue;
					}

					// The depth is added to the existing value, not set. With Depth 5 and a child
					// at depth 2 the child becomes 7, and a second run makes it 12.
					sys[index].depth = this.Depth + sys[index].depth;
				}
			}
		}
	}


}
