using UnityEngine;

/// <summary>
/// 面板UI开闭音效
/// </summary>
public class ExUIPanelAudio : MonoBehaviour {
	
	/// <summary>
	/// 打开音效
	/// </summary>
	[SerializeField]
	[HideInInspector]
	public AudioClip mOpenAudio;

	/// <summary>
	/// 关闭音效
	/// </summary>
	[HideInInspector]
	[SerializeField]
	public AudioClip mCloseAudio;
}
