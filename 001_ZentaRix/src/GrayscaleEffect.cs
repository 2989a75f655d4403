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
    /// allowed. Both the ramp texture and the material are destroyed.
    /// </summary>
    void OnDestroy() {
        if(textureRamp) {
            DestroyImmediate(textureRamp);
        }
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
