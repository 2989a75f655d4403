// Stand-in for the image-effects package's PostEffectsBase: the base of the game's screen effects; checks support and makes the effect materials. No image is processed.
using UnityEngine;

public class PostEffectsBase : MonoBehaviour
{
    protected bool supportHDRTextures = true;
    protected bool isSupported = true;

    public virtual bool CheckResources()
    {
        Debug.LogWarning("CheckResources () for " + ToString() + " should be overwritten.");
        return isSupported;
    }

    protected bool CheckSupport(bool needDepth)
    {
        isSupported = true;
        return true;
    }

    protected void ReportAutoDisable()
    {
        Debug.LogWarning("The image effect " + ToString() + " has been disabled as it's not supported on the current platform.");
    }

    protected Material CheckShaderAndCreateMaterial(Shader s, Material m2Create)
    {
        return CheckShaderAndCreateMaterial(s, m2Create, null);
    }

    // Makes a material of the shader (found by name when none is given), reusing m2Create when it already uses it.
    protected Material CheckShaderAndCreateMaterial(Shader s, Material m2Create, string shaderName)
    {
        if (s == null && !string.IsNullOrEmpty(shaderName)) s = Shader.Find(shaderName);
        if (s == null)
        {
            Debug.Log("Missing shader in " + ToString());
            enabled = false;
            return null;
        }
        if (m2Create != null && m2Create.shader == s) return m2Create;
        m2Create = new Material(s);
        return m2Create;
    }
}
