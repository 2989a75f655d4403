/*
 * Holds one preview setup as public fields that XmlSerializer can write: for each of the head,
 * half and full cameras a projection flag, orthographic size, field of view, position and a
 * four-number rotation; the full view's render size; and two lights' colors and directions with a
 * self-illumination value and a show type.
 */
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// A character preview's camera and light settings (a CameraRenderProperty) flattened to plain
/// numbers, so that CameraRender can write them to a file with Save.
/// </summary>
public class CameraTemProperty
{
    /// <summary>
    /// XmlSerializer names each element after its field, so renaming a field changes the XML that
    /// Save writes.
    /// </summary>
    public bool HeadCameraIsProjection;
    public float HeadCameraOrthoGraphicSize;
    public float HeadCameraProjFov;
    public float HeadCameraPosX;
    public float HeadCameraPosY;
    public float HeadCameraPosZ;
    public float HeadCameraRotX;
    public float HeadCameraRotY;
    public float HeadCameraRotZ;
    public float HeadCameraRotW;
    public bool HalfCameraIsProjection;
    public float HalfCameraOrthoGraphicSize;
    public float HalfCameraProjFov;
    public float HalfCameraPosX;
    public float HalfCameraPosY;
    public float HalfCameraPosZ;
    public float HalfCameraRotX;
    public float HalfCameraRotY;
    public float HalfCameraRotZ;
    public float HalfCameraRotW;
    public bool FullCameraIsProjection;
    public float FullCameraOrthoGraphicSize;
    public float FullCameraPosX;
    public float FullCameraPosY;
    public float FullCameraPosZ;
    public float FullCameraRotX;
    public float FullCameraRotY;
    public float FullCameraRotZ;
    public float FullCameraRotW;
    public float FullCameraProjFov;
    public int FullRenderWidth;
    public int FullRenderHeight;
    public bool _isOpenLight;
    public float _lightColor0X;
    public float _lightColor0Y;
    public float _lightColor0Z;
    public float _lightColor0W;
    public float _lightColor1X;
    public float _lightColor1Y;
    public float _lightColor1Z;
    public float _lightColor1W;
    public float _lightDir0X;
    public float _lightDir0Y;
    public float _lightDir0Z;
    public float _lightDir0W;
    public float _lightDir1X;
    public float _lightDir1Y;
    public float _lightDir1Z;
    public float _lightDir1W;
    public float _SelfIllum;
    public int _showType;

    /// <summary>
    /// Writes the settings to path as XML.
    /// </summary>
    public void Save(string path)
    {
        // XmlSerializer needs a public type with a parameterless constructor, which this class has
        // through its default one.
        XmlSerializer serializer = new XmlSerializer(typeof(CameraTemProperty));
        // FileMode.Create empties any existing file at path before writing, and the using block
        // closes the stream even when serialization throws.
        using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
        {
            serializer.Serialize(stream, this);
        }
    }
}
