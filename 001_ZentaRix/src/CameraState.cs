using UnityEngine;

/// <summary>
/// Camera settings a scene keeps on its main camera: the sight type, the far clip plane for each
/// quality level, and the map area the camera shows (offset and size).
/// </summary>
public class CameraState : MonoBehaviour
{
    public int SightType;
    public float ClipFarLow;
    public float ClipFarMedium;
    public float ClipFarHeight;
    public float mX;
    public float mZ;
    public int mWidth;
    public int mHeight;
}
