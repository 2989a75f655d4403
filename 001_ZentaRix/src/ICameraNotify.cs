using UnityEngine;

/// <summary>
/// A behaviour that draws around a camera's rendering: OnPreDraw before the camera renders,
/// OnAfterDraw after it.
/// </summary>
public abstract class ICameraNotify : MonoBehaviour
{
    public abstract void OnPreDraw(Camera camera);
    public abstract void OnAfterDraw(Camera camera);
}
