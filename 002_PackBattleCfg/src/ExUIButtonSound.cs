/*
 * Plays the assigned clip through NGUITools.PlaySound, at the set volume and pitch, when the
 * object receives the NGUI event that matches its trigger: hover over or out, press or release, or
 * click. Each handler does nothing while the component is disabled. A disabled sibling button or
 * tab also mutes clicks.
 */
using UnityEngine;

/// <summary>
/// Attach this script as a parent of the button's collider to create a button that plays the specified sound when it's pressed.
/// </summary>

[AddComponentMenu("NGUIEx/Interaction/Button Sound")]
public class ExUIButtonSound : MonoBehaviour
{
	[HideInInspector][SerializeField] public string mAudioClipName;
	public AudioClip audioClip;
	public Trigger trigger = Trigger.OnClick;
	public float volume = 1f;
	public float pitch = 1f;

	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
	}

    void OnDestroy()
    {
        audioClip = null;
    }

	void OnHover (bool isOver)
	{
		if (enabled)
		{
			if (isOver && trigger == Trigger.OnMouseOver ||
				!isOver && trigger == Trigger.OnMouseOut)
				NGUITools.PlaySound(audioClip, volume, pitch);
		}
	}

	void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if (isPressed && trigger == Trigger.OnPress ||
				!isPressed && trigger == Trigger.OnRelease)
				NGUITools.PlaySound(audioClip, volume, pitch);
		}
	}

	void OnClick ()
	{
		// 按钮处于锁定状态下不播放声音
		ExUIButton button = this.gameObject.GetComponent<ExUIButton>();
		// A click is dropped before the trigger check when an ExUIButton or ExUITab on the same
		// object reports disable, so locked controls stay silent.
		if (null != button && button.disable)
		{
			return;	
		}

		ExUITab tab = this.gameObject.GetComponent<ExUITab>();
		if (null != tab && tab.disable)
		{
			return;	
		}

		if (enabled && trigger == Trigger.OnClick)
			NGUITools.PlaySound(audioClip, volume, pitch);
	}
}
