/*
 * Draws the camera image through a material built from GrayShader, or copies it unchanged when
 * CheckResources reports no support.
 */
using UnityEngine;

public class GrayTest : PostEffectsBase {
    public Shader GrayShader;


    /// <summary>
    /// Static, so every GrayTest instance shares this one material.
    /// </summary>
    static Material m_Material = null;

    public override bool CheckResources() {
        CheckSupport(true);

        m_Material = CheckShaderAndCreateMaterial(GrayShader, m_Material, null);

        if(!isSupported)
            ReportAutoDisable();
        return isSupported;
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination) {
        if(CheckResources() == false) {
            Graphics.Blit(source, destination);
            return;
        }

        if(m_Material == null)
            return;

        Graphics.Blit(source, destination, m_Material);
    }
}
