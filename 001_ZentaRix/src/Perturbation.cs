/*
 * Draws the camera image through a material built from BlurShader with NoiseMask bound as
 * _BumpTex, or copies the image unchanged when CheckResources reports no support.
 */
using UnityEngine;

public class Perturbation : PostEffectsBase {
    public Shader BlurShader;
    public Texture2D NoiseMask;

    /// <summary>
    /// Static, so every Perturbation instance shares this one material and sets its own _BumpTex
    /// just before each blit.
    /// </summary>
    static Material m_Material = null;

    public override bool CheckResources() {
        CheckSupport(false);

        m_Material = CheckShaderAndCreateMaterial(BlurShader, m_Material, null);

        if(!isSupported)
            ReportAutoDisable();
        return isSupported;
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination) {
        if(CheckResources() == false) {
            Graphics.Blit(source, destination);
            return;
        }

        if(m_Material != null) {
            m_Material.SetTexture("_BumpTex", NoiseMask);
            Graphics.Blit(source, destination, m_Material);
        }
    }

}
