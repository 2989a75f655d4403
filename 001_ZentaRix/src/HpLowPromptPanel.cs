/*
 * Plays a looping warning sound while the low-HP panel is open and stops it when the panel closes.
 * The static helpers open and close the panel by its window name. m_bPlay keeps repeated OnShow
 * calls from starting a second sound. The sound object is borrowed from AudioManager and handed
 * back in StopAudio.
 */
using UnityEngine;
using T3GameClient;

public class HpLowPromptPanel : GameUIPanelBase
{
    private bool m_bPlay = false;
    private AudioManager.AudioInof info;

	public override void OnShow(object showParam = null)
    {
        if (m_bPlay)
            return;

        PlayAudio();
        // The flag is set even when PlayAudio returned early, for example while audio is paused.
        // No retry then happens until OnClose clears the flag.
        m_bPlay = true;
    }

    public override void OnClose()
    {
        StopAudio();
        m_bPlay = false;
    }

    public override void OnRemove()
    {
    }

    void PlayAudio()
    {
        bool isPause = AudioManager.GetInstance().IsAudioPause();
        if (isPause)
            return;
        info = AudioManager.GetInstance().CreateAudioInfo(xyjClient.Setting.ScreenBlendAudio, Vector3.zero, 10);
        if (info == null || SmoothCameraAdvanced.Instance == null || SmoothCameraAdvanced.Instance.gameObject == null)
            return;
        // The sound is parented to the camera object at local origin, so it moves with the camera.
        info.Parent(SmoothCameraAdvanced.Instance.gameObject.transform);
        info.GetTransform().localPosition = Vector3.zero;   
        info.PlayAudio(true, 0);
    }

    void StopAudio()
    {
        if (info != null)
        {
            info.StopAudio();
            AudioManager.GetInstance().GiveBackAudioInfo(info);
            // The info is cleared after it is handed back, so a second StopAudio does nothing.
            info = null;
        }
    }

    public static void HideHpLowPromptPanel() 
    {
        GameUIManager.instance.CloseWindowToRollback("hp_low_prompt_panel");
    }
    public static void ShowHpLowPromptPanel()
    {
        GameUIManager.instance.ShowWindow("hp_low_prompt_panel");
    }
}
