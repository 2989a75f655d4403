/*
 * Runs a countdown from a counter held by ClockManager. It shows each whole number as a sprite,
 * then a start graphic, then closes the panel. Awake finds the number sprite, the start object,
 * two audio sources and two particle systems under "Anchor/Window", and OnShow resets them. Each
 * frame, Update subtracts the frame time from the shared counter and picks a phase from the new
 * value. When the truncated value changes, the sprite is swapped and grows back from zero with
 * iTween, along with the countdown sound and effect. Once the counter falls below -0.05, the panel
 * waits about a second and closes itself.
 */
using T3GameClient;
using UnityEngine;
using Common;

internal class UIClock : GameUIPanelBase
{
    /// <summary>
    /// If "Anchor/Window" is missing, Awake stops early and every other reference stays null, so
    /// Update returns at once because mSSNumberGe is null.
    /// </summary>
    private GameObject mWindowObj;
    UISprite mSSNumberGe;
    GameObject mBeginObj;
    /// <summary>
    /// iTween duration and delay, in seconds, of the grow-in that Scale plays on the number sprite.
    /// </summary>
    public float durTime = 0.1f;
    public float delayTime = 0.1f;
    /// <summary>
    /// Size of the sprite after MakePixelPerfect for the current number; Scale tweens back to it
    /// from zero.
    /// </summary>
    Vector3 mOrgScale;
    /// <summary>
    /// Set once the counter passes -0.05; from then on Update only counts time toward closing.
    /// </summary>
    bool mBeginClose;
    AudioSource mCountDownAudio;
    AudioSource mBeginAudio;

    ParticleSystem mCountDownEffect;
    ParticleSystem mBeginEffect;
    void Awake()
    {
        mWindowObj = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (null == mWindowObj)
        {
            return;
        }
        mSSNumberGe = ObjectCommon.GetChildUISprite(mWindowObj, "ss2");

        mBeginObj = ObjectCommon.GetChild(mWindowObj, "begin", false);

        if (mBeginObj != null)
        {
            // The start graphic stays hidden until the counter goes negative.
            mBeginObj.SetActive(false);
        }
        mCountDownAudio = ObjectCommon.GetChildComponent<AudioSource>(gameObject, "Anchor/Window/music/m_monster");
        mBeginAudio = ObjectCommon.GetChildComponent<AudioSource>(gameObject, "Anchor/Window/music/fbfinish");

        mCountDownEffect = ObjectCommon.GetChildComponent<ParticleSystem>(gameObject, "Anchor/Window/effect1/u_fightstart_01");
        mBeginEffect = ObjectCommon.GetChildComponent<ParticleSystem>(gameObject, "Anchor/Window/effect2/u_fightstart_02");
    }

    float mCutDown = 0;

    void Update()
    {
        if (mSSNumberGe == null)
        {
            return;
        }
        // In the closing phase the counter is no longer decremented, so the phases below cannot
        // fire again.
        if (mBeginClose)
        {
            {
                closeTime += Time.deltaTime;

                // Closes after more than one accumulated second; the flag is cleared first so
                // Close runs only once.
                if (closeTime > 1)
                {
                    mBeginClose = false;
                    Close();
                }
            }
            return;
        }
        // Taken before the decrement so a change in the truncated value can be detected: 3.02
        // minus 0.03 gives 2.99, lastNumber is 3 and the new value is 2.
        int lastNumber = (int)ClockManager.GetInstance().mCounter;
        ClockManager.GetInstance().mCounter = ClockManager.GetInstance().mCounter - Time.deltaTime;

        // Because Update returns early while mBeginClose is set, this branch runs once. It shrinks
        // the number to zero and tweens it back to the last stored size, together with the start
        // sound and effect.
        if (ClockManager.GetInstance().mCounter < -0.05f)
        {
            mBeginClose = true;
            mCloseTime = 0;
            mSSNumberGe.transform.localScale = Vector3.zero;
            Scale();
            PlayAudio(mBeginAudio);
            PlayEffect(mBeginEffect);
        }
        else if (ClockManager.GetInstance().mCounter < 0f)
        {
            if (mBeginObj != null)
            {
                mBeginObj.SetActive(true);
            }
            mSSNumberGe.gameObject.SetActive(false);
        }
        else if (ClockManager.GetInstance().mCounter >= 0f &&
            (int)ClockManager.GetInstance().mCounter != lastNumber)
        {
            segmentComplete();
            PlayAudio(mCountDownAudio);
            PlayEffect(mCountDownEffect);
        }
    }
    public void Close()
    {
        // Leaves the shared counter at -1 after closing "clock_panel", which is below every
        // threshold Update tests.
        GameUIManager.instance.CloseWindowToRollback("clock_panel");
        ClockManager.GetInstance().mCounter = -1;
    }

    public override void OnClose()
    {
    }

    /// <summary>
    /// Restores a silent number display with the start object hidden, so a reopened panel starts
    /// over; the shared counter itself is not set here.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        mBeginClose = false;
        if (mCountDownAudio != null)
        {
            mCountDownAudio.Stop();
        }
        if (mBeginAudio != null)
        {
            mBeginAudio.Stop();
        }
        if (mCountDownEffect != null)
        {
            mCountDownEffect.Stop(true);
        }
        if (mBeginEffect != null)
        {
            mBeginEffect.Stop(true);
        }
        if (mBeginObj != null)
        {
            mBeginObj.SetActive(false);
        }
        if (mSSNumberGe != null)
        {
            mSSNumberGe.gameObject.SetActive(true);
        }
    }

    public override void OnRemove()
    {
        mWindowObj = null;
        mSSNumberGe = null;
    }

    void Scale()
    {
        if (mSSNumberGe == null)
        {
            return;
        }
        // Tweens local scale from its current value to mOrgScale, easing with easeInExpo.
        Vector3 vec = mOrgScale;
        iTween.ScaleTo(mSSNumberGe.gameObject, iTween.Hash("scale", vec, "time", durTime, "easetype", "easeInExpo", "delay", delayTime, "islocal", true));
    }

    void segmentComplete()
    {
        {
            // Shows the truncated counter plus one, so a counter of 2.99 selects the sprite named
            // "3".
            SetCurrentSprite((int)ClockManager.GetInstance().mCounter + 1);
            mSSNumberGe.transform.localScale = Vector3.zero;
            Scale();
        }
    }

    void SetCurrentSprite(int number)
    {
        if (mSSNumberGe == null)
        {
            return;
        }
        // The sprite is looked up by the number's decimal text; the size after MakePixelPerfect is
        // stored before segmentComplete zeroes the scale.
        mSSNumberGe.spriteName = number.ToString();
        mSSNumberGe.MakePixelPerfect();
        mOrgScale = mSSNumberGe.transform.localScale;
    }

    void PlayAudio(AudioSource audio)
    {
        if (audio == null)
        {
            return;
        }
        // Stopping first restarts the clip from its beginning even if it is still playing.
        audio.Stop();
        audio.Play();
    }

    void PlayEffect(ParticleSystem effect)
    {
        if (effect == null)
        {
            return;
        }
        // The true arguments apply the stop and the play to child particle systems as well.
        effect.Stop(true);
        effect.Play(true);
    }
}
