/*
 * Full-screen post effect that blits the camera image through an overlay material, passing it a
 * texture and an intensity, with the shader pass picked by the blend mode. In alpha-blend mode,
 * Update makes the intensity bounce between 0 and 1 in steps of 0.1 at a fixed interval. In
 * additive mode the intensity stays at whatever value it was set to.
 */
using UnityEngine;

public class ScreenBlendModes : PostEffectsBase
{
	public enum SceneBlendTypes
	{
		Additive = 0,
		AlphaBlend = 1
	}

    public SceneBlendTypes blendMode;

	public Texture2D texture;

	public Shader overlayShader = null;

	private Material overlayMaterial = null;


    public float intensity = 1f;

    private bool mIsLose = false;

    private float mDeltaTime = 0f;

    private float mUpdateTime = 0.05f;    //间隔0.05秒执行一次

	public override bool CheckResources ()
	{
        CheckSupport (false);
        		
		overlayMaterial = CheckShaderAndCreateMaterial(overlayShader, overlayMaterial);

		if(!isSupported)
        {
			ReportAutoDisable ();
		}
		
		return isSupported;				
	}

    void Update()
    {
        float realTime = Time.time;
        // mDeltaTime holds the time of the last step rather than a delta; it is only updated in
        // alpha-blend mode, so in additive mode this check passes every frame but nothing changes.
        if (realTime - mDeltaTime < mUpdateTime)
        {
            return;
        }

        if (blendMode == SceneBlendTypes.AlphaBlend)
        {
            if (mIsLose)
            {
                intensity += 0.1f;
            }
            else
            {
                intensity -= 0.1f;
            }

            // Clamping also flips direction: for example, from 0.05 a step down gives -0.05, which
            // is set to 0 and turns the ramp upward.
            if (intensity > 1f)
            {
                intensity = 1f;
                mIsLose = false;
            }
            else if (intensity < 0)
            {
                intensity = 0f;
                mIsLose = true;
            }

            mDeltaTime = realTime;
        }
    }
	
	void OnRenderImage (RenderTexture source, RenderTexture destination)
	{
		if (CheckResources()==false)
        {
			Graphics.Blit (source, destination);
			return;
		}

		if (overlayMaterial!=null)
        {
			overlayMaterial.SetFloat("_Intensity", intensity);
        	overlayMaterial.SetTexture("_Overlay", texture);			
        	// The enum value doubles as the shader pass index, so Additive draws with pass 0 and
        	// AlphaBlend with pass 1.
        	Graphics.Blit (source, destination, overlayMaterial, (int)blendMode);
		}
	}
}
