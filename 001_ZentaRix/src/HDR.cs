/*
 * Adds a bloom glow to this camera's image. OnRenderImage shrinks the source to quarter size in
 * two halving steps and keeps only its bright parts through BrightFilter. It blurs them with
 * alternating vertical and horizontal separable passes, then draws the result with the full-size
 * source bound for screenBlend's final pass. Half-float buffers are used only when the source is
 * ARGBHalf, the camera has HDR on and supportHDRTextures is set; otherwise the default format is
 * used.
 */
using UnityEngine;

public class HDR : PostEffectsBase {
    bool doHdr = false;
    public Shader separableBlurShader;
    Material separableBlurMaterial = null;
    public Shader screenBlendShader;
    Material screenBlend = null;
    public Shader brightPassFilterShader;
    Material brightPassFilterMaterial = null;

    public float sepBlurSpread = 1.5f;
    private float useSrcAlphaAsMask = 0.5f;
    public float bloomIntensity = 1.0f;
    private float bloomThreshhold = 0.5f;
    public int bloomBlurIterations = 2;

    public override bool CheckResources() {
        CheckSupport(false);
        screenBlend = CheckShaderAndCreateMaterial(screenBlendShader, screenBlend, null);
        separableBlurMaterial = CheckShaderAndCreateMaterial(separableBlurShader, separableBlurMaterial, null);
        brightPassFilterMaterial = CheckShaderAndCreateMaterial(brightPassFilterShader, brightPassFilterMaterial, null);

        if(!isSupported)
            ReportAutoDisable();
        return isSupported;
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination) {
        if(CheckResources() == false) {
            Graphics.Blit(source, destination);
            return;
        }

        // BrightFilter also reads doHdr, so it has to be set before the filter runs.
        doHdr = (source.format == RenderTextureFormat.ARGBHalf && camera.hdr);
        doHdr = doHdr && supportHDRTextures;
        RenderTextureFormat rtFormat = (doHdr) ? RenderTextureFormat.ARGBHalf : RenderTextureFormat.Default;

        // For a 1920x1080 source, buffer is 960x540 and the other three are 480x270. buffer is
        // released as soon as the second downsample is done.
        RenderTexture buffer = RenderTexture.GetTemporary(source.width / 2, source.height / 2, 0, rtFormat);
        RenderTexture buffer2 = RenderTexture.GetTemporary(source.width / 4, source.height / 4, 0, rtFormat);
        RenderTexture buffer3 = RenderTexture.GetTemporary(source.width / 4, source.height / 4, 0, rtFormat);
        RenderTexture buffer4 = RenderTexture.GetTemporary(source.width / 4, source.height / 4, 0, rtFormat);

        float widthOverHeight = (1.0f * source.width) / (1.0f * source.height);
        // Blur offsets are scaled as if the texture were 512 wide, and the horizontal offset is
        // also divided by the aspect ratio. With sepBlurSpread 1.5 and a 16:9 source, pass 0 moves
        // about 0.0029 vertically and 0.0016 horizontally; pass 1 uses 2.25 instead of 1.5.
        float oneOverBaseSize = 1.0f / 512.0f;

        Graphics.Blit(source, buffer, screenBlend, 2);
        Graphics.Blit(buffer, buffer2, screenBlend, 2);
        RenderTexture.ReleaseTemporary(buffer);

        BrightFilter(bloomThreshhold, useSrcAlphaAsMask, buffer2, buffer3);

        // At least one blur pass always runs, and the raised value is written back to the field.
        if(bloomBlurIterations < 1) bloomBlurIterations = 1;

        for(int iter = 0; iter < bloomBlurIterations; iter++) {
            float spreadForPass = (1.0f + (iter * 0.5f)) * sepBlurSpread;

            if(separableBlurMaterial != null) {
                separableBlurMaterial.SetVector("offsets", new Vector4(0.0f, spreadForPass * oneOverBaseSize, 0.0f, 0.0f));
            }
            // The first pass reads the bright-pass output in buffer3, and later passes reread
            // buffer2. Every iteration ends in buffer2, so each one blurs the previous result
            // further.
            Graphics.Blit((iter == 0) ? buffer3 : buffer2, buffer4, separableBlurMaterial);

            if(separableBlurMaterial != null) {
                separableBlurMaterial.SetVector("offsets", new Vector4((spreadForPass / widthOverHeight) * oneOverBaseSize, 0.0f, 0.0f, 0.0f));
            }
            Graphics.Blit(buffer4, buffer2, separableBlurMaterial);
        }

        if(screenBlend != null) {
            screenBlend.SetFloat("_Intensity", bloomIntensity);
            screenBlend.SetTexture("_ColorBuffer", source);
            // Pass 0 of screenBlend writes the bloom to destination, with the full-size source
            // bound as _ColorBuffer and bloomIntensity as _Intensity.
            Graphics.Blit(buffer2, destination, screenBlend, 0);
        }

        RenderTexture.ReleaseTemporary(buffer2);
        RenderTexture.ReleaseTemporary(buffer3);
        RenderTexture.ReleaseTemporary(buffer4);
    }

    void BrightFilter(float thresh, float useAlphaAsMask, RenderTexture from, RenderTexture to) {
        if(brightPassFilterMaterial == null) {
            return;
        }

        // Without HDR, the second component is 1/(1 - thresh), so thresh 0.5 gives 2; with HDR it
        // is fixed at 1.
        if(doHdr) {
            brightPassFilterMaterial.SetVector("threshhold", new Vector4(thresh, 1.0f, 0.0f, 0.0f));
        }
        else {
            brightPassFilterMaterial.SetVector("threshhold", new Vector4(thresh, 1.0f / (1.0f - thresh), 0.0f, 0.0f));
        }
        brightPassFilterMaterial.SetFloat("useSrcAlphaAsMask", useAlphaAsMask);

        Graphics.Blit(from, to, brightPassFilterMaterial);
    }
}
