using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Color Adjustments/Grayscale")]
public class GrayscaleEffect : PostEffectsBase {
    public Texture textureRamp;
    public float rampOffset;

    private Shader shader;

    private Material material;

    public override bool CheckResources() {
        CheckSupport(false);
        material = CheckShaderAndCreateMaterial(shader, material, "Hidden/Grayscale Effect");

        if(!isSupported) {
            ReportAutoDisable();
        }

        return isSupported;
    }

    /// <summary>
    /// DestroyImmediate is needed because this also runs in edit mode, where Destroy is not
    /// allowed. Only the material made here is destroyed; the ramp texture is an assigned asset
    /// that others share, so it is only let go.
    /// </summary>
    void OnDestroy() {
        textureRamp = null;
        if(material) {
            DestroyImmediate(material);
        }
        material = null;
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination) {
        material.SetTexture("_RampTex", textureRamp);
        material.SetFloat("_RampOffset", rampOffset);
        Graphics.Blit(source, destination, material);
    }
}
