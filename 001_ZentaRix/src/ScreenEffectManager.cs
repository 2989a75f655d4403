/*
 * Drives two camera screen effects and the low-HP prompt. The constructor subscribes
 * OnUserHpOrMpTooLow to the HP/MP-low game event and Free removes it, so the two calls belong
 * together. ScreenStepOnStepShow gets or adds a ScreenBlendModes component on the main camera and
 * stores it in mScreenBlendModes. It then registers a countdown whose per-frame OnTimeChange ramps
 * the blend intensity from 0 to 1 and whose OnTimeUp disables it; the overlay texture is loaded
 * once and cached in mMaskTex. SetScreenEffect separately adds or removes a GrayscaleEffect on the
 * same camera.
 */
using Common;
using T3GameClient;
using System;
using UnityEngine;

public class ScreenEffectManager : Singleton<ScreenEffectManager>
{
    /// <summary>
    /// Countdown length and the divisor in OnTimeChange; ScreenStepOnStepShow replaces the
    /// constructor's 1.5 with each call's duration.
    /// </summary>
    private float mBlendTime;
    private Texture2D mMaskTex;
    private ScreenBlendModes mScreenBlendModes;

    public ScreenEffectManager()
    {
        Singleton<ClientEventManager>.Instance
               .AddProcessFunction(GameEventID.GEUserHpOrMpTooLow, OnUserHpOrMpTooLow);
        mBlendTime = 1.5f;
    }

    public void Free()
    {
        Singleton<ClientEventManager>.Instance.RemoveProcessFunction(GameEventID.GEUserHpOrMpTooLow, OnUserHpOrMpTooLow);
    }

    public void OnInit()
    {
    }

    private void OnUserHpOrMpTooLow(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        bool bLow = false;
        // Starts as NB_SocresType, so if the second parameter is not written it matches no branch
        // and the prompt is left unchanged.
        Common.ScoresType scoresType = ScoresType.NB_SocresType;
        eve.GetParameterBool(ref bLow, 0);
        eve.GetParameter(ref scoresType, 1);

        // Only ST_CurScore shows or hides the HP-low panel, and the bool chooses which.
        if (scoresType == Common.ScoresType.ST_CurScore)
        {
            if (bLow)
            {
                HpLowPromptPanel.ShowHpLowPromptPanel();
            }
            else
            {
                HpLowPromptPanel.HideHpLowPromptPanel();
            }
        }
    }

    private void _onAssetLoadingComplete(WWWLoaderBatch batch)
    {
        if (batch == null || !batch.IsBatchLoadCompleted)
        {
            return;
        }

        Loader dependsMainLoaders = batch.MainLoader;
        if (dependsMainLoaders == null)
        {
            return;
        }

        // The texture is instantiated and cached only if a blend component exists when loading
        // finishes; otherwise mMaskTex stays null and the next show starts another load.
        if (mScreenBlendModes != null)
        {
            mMaskTex = dependsMainLoaders.Instantiate() as Texture2D;
            mScreenBlendModes.texture = mMaskTex;
        }
    }

    private void OnTimeChange(float remainTime)
    {
        if (mScreenBlendModes != null && mBlendTime != 0f)
        {
            // Intensity rises as remaining time falls: with mBlendTime 1.5 and 0.75 s left it is
            // 0.5, reaching 1 at zero. The zero check avoids dividing by a zero duration.
            mScreenBlendModes.intensity = 1f - remainTime / mBlendTime;
        }
    }

    private void OnTimeUp()
    {
        if (mScreenBlendModes != null)
        {
            mScreenBlendModes.enabled = false;
        }
    }

    private void CheckScreenEffect()
    {
        if (Camera.main == null || Camera.main.gameObject == null)
        {
            return;
        }
        // The result goes into the shared field that the countdown and load callbacks read.
        mScreenBlendModes = Camera.main.gameObject.GetComponent<ScreenBlendModes>();
        if (mScreenBlendModes != null)
        {
            return;
        }
        mScreenBlendModes = Camera.main.gameObject.AddComponent<ScreenBlendModes>();
    }
    
    public void ScreenStepOnStepShow(float delay = 0, float duration = 1.5f)
    {
        if (Camera.main == null || Camera.main.gameObject == null)
        {
            return;
        }

        // This reuses the camera's existing component and adds one only when none is present.
        CheckScreenEffect();
        if (mScreenBlendModes != null)
        {
            // The component is enabled at once with intensity 0, so it fades in from nothing; only
            // the countdown registration receives the delay.
            mScreenBlendModes.enabled = true;
            mScreenBlendModes.intensity = 0f;
            mBlendTime = duration;
            mScreenBlendModes.overlayShader = Shader.Find("Hidden/ScreenBlendModes");
            Singleton<CountDownManager>.GetInstance().RegisterCountDown(mBlendTime, OnTimeChange, OnTimeUp,
                CountDownManager.TimeChangeType.EveryFrame, delay, CountDownManager.TimeType.UnityEngineTime, CountDownManager.TimeTrendType.Down);

            if (mMaskTex == null)
            {
                const string bgXuelaingPath = "bg_xueliang";
                string path = Singleton<CharacterVersionManager>.GetInstance().GetAssetPath(bgXuelaingPath);
                if (!string.IsNullOrEmpty(path))
                {
                    WWWLoaderBatch batch = BatchManager.instance.CreateBatchLoader(path, null, null, AssetPRI.DownloadPRI_Common);
                    batch.CmpInsertElementToBatch(_onAssetLoadingComplete);
                }
            }
            else
            {
                mScreenBlendModes.texture = mMaskTex;
            }
        }
    }

    public void SetScreenEffect(EmScreenEffect screenEffect)
    {
        Camera mainCamera = Camera.main;
        if (mainCamera == null)
            return;

        GameObject cameraGo = mainCamera.gameObject;
        GrayscaleEffect grayscaleEffect = cameraGo.GetComponent<GrayscaleEffect>();

        // Any value other than None and Death leaves the camera unchanged; Death reuses an
        // existing GrayscaleEffect, clears its textureRamp and enables it.
        switch (screenEffect)
        {
            case EmScreenEffect.None:
                {
                    if (grayscaleEffect != null)
                    {
                        UnityEngine.Object.Destroy(grayscaleEffect);
                    }
                }
                break;
            case EmScreenEffect.Death:
                {
                    if (grayscaleEffect == null)
                    {
                        grayscaleEffect = cameraGo.AddComponent<GrayscaleEffect>();
                    }
                    grayscaleEffect.textureRamp = null;
                    grayscaleEffect.enabled = true;
                }
                break;            
        }
    }
}
