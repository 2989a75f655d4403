// Stand-in for the NGUI plug-in's UIPlaySound: on Play hands its sound type to the game's hook (onExUISoundPlay), else asks NGUITools to play its clip; no sound is output.
using UnityEngine;

public class UIPlaySound : MonoBehaviour
{
    public delegate void ExUISoundPlay(ExAudioType type);

    public static ExUISoundPlay onExUISoundPlay;

    public ExAudioType audioType = ExAudioType.None;
    public AudioClip audioClip;
    public float volume = 1f;
    public float pitch = 1f;
    public float delay = 0f;

    public void Play()
    {
        if (audioType != ExAudioType.None && onExUISoundPlay != null)
            onExUISoundPlay(audioType);
        else
            NGUITools.PlaySound(audioClip, volume, pitch);
    }
}
