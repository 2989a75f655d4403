/*
 * Pushes the inspector colour at start as the global shader property _AmbientIntensity.
 */
using UnityEngine;

public class SceneConfig : MonoBehaviour
{
    public Color _AmbientIntensity = Color.white;

    void Start()
    {
        Shader.SetGlobalColor("_AmbientIntensity", _AmbientIntensity);
    }
}
