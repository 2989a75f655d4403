/*
 * Draws a colored outline around objects on the OutLine layer as an image effect on the camera
 * this component sits on. Before each render, OnPreRender renders three hidden cameras into render
 * textures: an outline camera for the rendering camera that sees only the OutLine layer, a
 * silhouette camera that sees VisionLayer, and an occluder camera that sees OccluderLayer. The
 * last two use a replacement shader. OnRenderImage then combines those textures through the depth
 * material, blurs the result in ping-pong passes tinted with outterColor, and composites it over
 * the unchanged camera image. The textures and hidden cameras are kept across frames, rebuilt when
 * this camera's pixel size changes, and torn down by OnDisable.
 */
using UnityEngine;
using System.Collections;

public class GameObjOutLine : MonoBehaviour {
    /// <summary>
    /// Outline camera for whichever camera is rendering now; OnPreRender overwrites it each frame
    /// from the mOutLineCameras cache.
    /// </summary>
    private Camera mOutterLineCamera;
    /// <summary>
    /// Any values assigned to these four shader fields are replaced through Shader.Find the first
    /// time the matching material property is read.
    /// </summary>
    public Shader compositeShader;
    public Shader blurShader;
    public Shader cutoffShader;
    public Shader testDepthShader;

    /// <summary>
    /// Rendered by the outline camera and used both as _OutterLine in the depth pass and as the
    /// input of the cutoff pass. It is a plain RenderTexture, so it is destroyed rather than
    /// returned to the temporary pool like the two below.
    /// </summary>
    private RenderTexture outterLineTexture;
    private RenderTexture OccluderTexture;
    private RenderTexture SilhouetteTexture;
    private GameObject SilhouetteCamGameObj;
    private GameObject OccluderCamGameObject;

    private Material m_CompositeMaterial;
    public LayerMask OccluderLayer;
    public LayerMask VisionLayer;

    private Material m_BlurMaterial;
    private Material m_DepthMaterial;
    private Material m_cutoffMaterial;

    public float Iterations = 2.0f;
    public float Spread = 0.7f;
    public Color outterColor = new Color(1, 0, 0);

    /// <summary>
    /// Maps each rendering Camera to its own hidden outline camera, so every camera that renders
    /// with this effect gets a separate one.
    /// </summary>
    private Hashtable mOutLineCameras = new Hashtable();
    /// <summary>
    /// Each material property creates its material on first read and then returns the cached one;
    /// HideAndDontSave keeps it out of the hierarchy and out of saved scenes.
    /// </summary>
    protected Material compositeMaterial {
        get {
            if (m_CompositeMaterial == null) {
                compositeShader = Shader.Find("Hidden/OutterLineComposer");
                m_CompositeMaterial = new Material(compositeShader);
                m_CompositeMaterial.hideFlags = HideFlags.HideAndDontSave;
            }
            return m_CompositeMaterial;
        }
    }
    protected Material blurMaterial {
        get {
            if (null == m_BlurMaterial) {
                blurShader = Shader.Find("Hidden/OutterLineShapeBlur");
                m_BlurMaterial = new Material(blurShader);
                m_BlurMaterial.hideFlags = HideFlags.HideAndDontSave;
            }
            return m_BlurMaterial;
        }
    }

    protected Material depthMaterial {
        get {
            if (null == m_DepthMaterial) {
                testDepthShader = Shader.Find("Hidden/OutterTestDepth");
                m_DepthMaterial = new Material(testDepthShader);
                m_DepthMaterial.hideFlags = HideFlags.HideAndDontSave;
            }
            return m_DepthMaterial;
        }

    }
    protected Material cutoffMaterial {
        get {
            if (m_cutoffMaterial == null) {
                cutoffShader = Shader.Find("Hidden/OutterLineCutoffBody");
                m_cutoffMaterial = new Material(cutoffShader);
                m_cutoffMaterial.hideFlags = HideFlags.HideAndDontSave;
            }
            return m_cutoffMaterial;
        }
    }

    /// <summary>
    /// Current and last-seen pixel size of this camera. A mismatch makes CreateOutLineCamera and
    /// OnPreRender rebuild their textures.
    /// </summary>
    private Vector2 m_TextureSize = new Vector2(256, 256);
    private Vector2 m_OldTextureSize = Vector2.zero;


    void Start() {
        // Without image effect support the component disables itself before any material is
        // created. The shader checks below only disable and never return, so every material is
        // still built.
        if(!SystemInfo.supportsImageEffects) {
            enabled = false;
            return;
        }

        if(!blurMaterial.shader.isSupported) {
            enabled = false;
        }

        if(!compositeMaterial.shader.isSupported) {
            enabled = false;
        }

        if(!cutoffMaterial.shader.isSupported) {
            enabled = false;
        }

        if(!depthMaterial.shader.isSupported) {
            enabled = false;
        }

        // These assignments replace any masks set in the Inspector: VisionLayer is only the
        // OutLine layer, and OccluderLayer is this camera's culling mask with the OutLine and
        // Effect layers removed.
        VisionLayer = 1 << LayerMask.NameToLayer("OutLine");
        OccluderLayer = camera.cullingMask & ~(1 << LayerMask.NameToLayer("OutLine")) & ~(1 << LayerMask.NameToLayer("Effect"));
    }

    private void CreateOutLineCamera(Camera currentCamera, out Camera outlineCamera) {
        outlineCamera = null;

        // The size comes from this component's camera, not from currentCamera, so every texture
        // matches the camera the effect is attached to.
        m_TextureSize = new Vector2(camera.pixelWidth, camera.pixelHeight);

        outlineCamera = mOutLineCameras[currentCamera] as Camera;
        // A new outline camera is disabled so it only renders when OnPreRender calls Render. It is
        // parented with an identity local transform so it moves with the camera it serves.
        if(!outlineCamera) {

            GameObject refrCameraGame = new GameObject("Water Refr Camera id" + GetInstanceID() + " for " + currentCamera.GetInstanceID(), typeof(Camera), typeof(Skybox));
            outlineCamera = refrCameraGame.camera;
            outlineCamera.enabled = false;
            refrCameraGame.hideFlags = HideFlags.HideAndDontSave;
            outlineCamera.transform.parent = currentCamera.transform;
            outlineCamera.transform.localScale = Vector3.one;
            outlineCamera.transform.localPosition = Vector3.zero;
            outlineCamera.transform.localRotation = Quaternion.identity;

            outlineCamera.depthTextureMode = DepthTextureMode.Depth;

            mOutLineCameras[currentCamera] = outlineCamera;
        }


        // The texture is recreated when it is missing or the size has changed. UpdateCameraModes
        // is called only here, so camera settings are copied from currentCamera on creation or
        // resize, not every frame.
        if(!outterLineTexture || m_OldTextureSize != m_TextureSize) {
            if(outterLineTexture) {
                DestroyImmediate(outterLineTexture);
            }
            outterLineTexture = new RenderTexture((int)m_TextureSize.x, (int)m_TextureSize.y, 16);
            outterLineTexture.name = "__Outline" + GetInstanceID();
            outterLineTexture.hideFlags = HideFlags.DontSave;

            UpdateCameraModes(currentCamera, outlineCamera);
        }
    }
    private void UpdateCameraModes(Camera src, Camera dest) {
        if(dest == null) {
            return;
        }
        // Clears to transparent black, so pixels where no OutLine object is drawn stay at zero in
        // outterLineTexture.
        dest.clearFlags = CameraClearFlags.SolidColor;
        dest.backgroundColor = new Color(0, 0, 0, 0);
        // The skybox component is mirrored only when the source clears to a skybox; the clear
        // flags set above stay SolidColor either way.
        if(src.clearFlags == CameraClearFlags.Skybox) {
            Skybox sky = src.GetComponent(typeof(Skybox)) as Skybox;
            Skybox mysky = dest.GetComponent(typeof(Skybox)) as Skybox;
            if(!sky || !sky.material) {
                mysky.enabled = false;
            }
            else {
                mysky.enabled = true;
                mysky.material = sky.material;
            }
        }

        // Projection values are copied so the outline render lines up with the source camera's
        // view.
        dest.farClipPlane = src.farClipPlane;
        dest.nearClipPlane = src.nearClipPlane;
        dest.orthographic = src.orthographic;
        dest.fieldOfView = src.fieldOfView;
        dest.aspect = src.aspect;
        dest.orthographicSize = src.orthographicSize;
        dest.cullingMask = 1 << LayerMask.NameToLayer("OutLine");
    }

    /// <summary>
    /// One blur pass that samples four diagonal taps at an offset growing with the pass index. With
    /// Spread 0.7, pass 0 uses 0.5 and pass 1 uses 1.2. outterColor is set as _Color on every pass,
    /// so a color change made through ChangeOutLineColor shows on the next frame.
    /// </summary>
    public void FourTapCone(RenderTexture source, RenderTexture dest, int iteration) {
        blurMaterial.SetColor("_Color", outterColor);
        float off = 0.5f + iteration * Spread;
        Graphics.BlitMultiTap(source, dest, blurMaterial,
                            new Vector2(off, off),
                            new Vector2(-off, off),
                            new Vector2(off, -off),
                            new Vector2(-off, -off));
    }



    /// <summary>
    /// Runs before this camera renders, so all three textures are filled by the time OnRenderImage
    /// reads them.
    /// </summary>
    void OnPreRender() {
        Camera currentCamera = Camera.current;
        if(!currentCamera) {
            return;
        }

        // Fills mOutterLineCamera and may recreate outterLineTexture, so that texture must be
        // assigned as the target only after this call.
        CreateOutLineCamera(currentCamera, out mOutterLineCamera);

        mOutterLineCamera.targetTexture = outterLineTexture;
        mOutterLineCamera.Render();

        // The silhouette and occluder textures come from the temporary pool; an old one is
        // returned before a new one of the new size is taken.
        if(SilhouetteTexture == null || m_OldTextureSize != m_TextureSize) {
            if(SilhouetteTexture) {
                RenderTexture.ReleaseTemporary(SilhouetteTexture);
            }
            SilhouetteTexture = RenderTexture.GetTemporary(camera.pixelWidth, camera.pixelHeight, 16, RenderTextureFormat.ARGB32);
        }

        if(OccluderTexture == null || m_OldTextureSize != m_TextureSize) {
            if(OccluderTexture) {
                RenderTexture.ReleaseTemporary(OccluderTexture);
            }
            OccluderTexture = RenderTexture.GetTemporary(camera.pixelWidth, camera.pixelHeight, 16, RenderTextureFormat.ARGB32);
        }

        if(!SilhouetteCamGameObj) {
            SilhouetteCamGameObj = new GameObject("SilhouetteCamera");
            SilhouetteCamGameObj.AddComponent<Camera>();
            SilhouetteCamGameObj.camera.enabled = false;
            SilhouetteCamGameObj.hideFlags = HideFlags.HideAndDontSave;
        }

        // CopyFrom runs every frame, so the hidden camera follows this camera's transform and
        // projection. Background, clear flags, culling mask and target are then overridden.
        SilhouetteCamGameObj.camera.CopyFrom(camera);
        SilhouetteCamGameObj.camera.backgroundColor = new Color(0, 0, 0, 0);
        SilhouetteCamGameObj.camera.clearFlags = CameraClearFlags.SolidColor;

        // Sees only VisionLayer and renders it with the replacement shader into SilhouetteTexture;
        // the occluder camera below does the same for OccluderLayer into OccluderTexture.
        SilhouetteCamGameObj.camera.cullingMask = VisionLayer;
        SilhouetteCamGameObj.camera.targetTexture = SilhouetteTexture;
        SilhouetteCamGameObj.camera.RenderWithShader(Shader.Find("Hidden/Camera-DepthNormalTexture"), null);
        SilhouetteCamGameObj.camera.depthTextureMode = DepthTextureMode.Depth;

        if(!(bool)OccluderCamGameObject) {
            OccluderCamGameObject = new GameObject("OccluderCamera");
            OccluderCamGameObject.AddComponent<Camera>();
            OccluderCamGameObject.camera.enabled = false;
            OccluderCamGameObject.hideFlags = HideFlags.HideAndDontSave;
        }

        OccluderCamGameObject.camera.CopyFrom(camera);
        OccluderCamGameObject.camera.backgroundColor = new Color(0, 0, 0, 0);
        OccluderCamGameObject.camera.clearFlags = CameraClearFlags.SolidColor;

        OccluderCamGameObject.camera.cullingMask = OccluderLayer;
        OccluderCamGameObject.camera.targetTexture = OccluderTexture;
        OccluderCamGameObject.camera.RenderWithShader(Shader.Find("Hidden/Camera-DepthNormalTexture"), null);
        OccluderCamGameObject.camera.depthTextureMode = DepthTextureMode.Depth;

        camera.depthTextureMode = DepthTextureMode.DepthNormals;

        // Recorded last, so the size check inside CreateOutLineCamera and both checks above see
        // the same change during one frame.
        m_OldTextureSize = m_TextureSize;
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination) {
        // Clamped and written back every frame, so Inspector values outside 0 to 15 and 0.5 to 6
        // are corrected.
        Iterations = Mathf.Clamp(Iterations, 0.0f, 15.0f);
        Spread = Mathf.Clamp(Spread, 0.5f, 6.0f);

        // Both ping-pong buffers match outterLineTexture in size and have no depth buffer.
        RenderTexture tmp1 = RenderTexture.GetTemporary(outterLineTexture.width, outterLineTexture.height, 0);
        RenderTexture tmp2 = RenderTexture.GetTemporary(outterLineTexture.width, outterLineTexture.height, 0);

        depthMaterial.SetTexture("_Silhouette", SilhouetteTexture);
        depthMaterial.SetTexture("_Occluder", OccluderTexture);
        depthMaterial.SetTexture("_OutterLine", outterLineTexture);

        // Pass 0 of the depth material is used when antialiasing is on, and pass 1 when it is off.
        if(QualitySettings.antiAliasing != 0) {
            Graphics.Blit(source, tmp1, depthMaterial, 0);
        }
        else {
            Graphics.Blit(source, tmp1, depthMaterial, 1);
        }

        // isToTmp2 tells where the next pass writes, so after the loop the latest result is in
        // tmp1 when it is true and in tmp2 when it is false. Iterations 2 runs passes 0 and 1
        // (tmp1 to tmp2, then back to tmp1) and leaves it true. A value of 2.5 runs three passes
        // because i is compared as a float.
        bool isToTmp2 = true;
        for(int i = 0; i < Iterations; i++) {
            if(isToTmp2) {
                FourTapCone(tmp1, tmp2, i);
            }
            else {
                FourTapCone(tmp2, tmp1, i);
            }
            isToTmp2 = !isToTmp2;
        }

        // The unchanged image is copied first, and the outline is then blitted on top through the
        // composite material.
        Graphics.Blit(source, destination);

        if(isToTmp2) {
            // The cutoff pass draws outterLineTexture into the buffer that holds the latest blur
            // result, and that buffer is what gets composited.
            Graphics.Blit(outterLineTexture, tmp1, cutoffMaterial);
            Graphics.Blit(tmp1, destination, compositeMaterial);
        }
        else {
            Graphics.Blit(outterLineTexture, tmp2, cutoffMaterial);
            Graphics.Blit(tmp2, destination, compositeMaterial);
        }

        RenderTexture.ReleaseTemporary(tmp1);
        RenderTexture.ReleaseTemporary(tmp2);
    }

    /// <summary>
    /// Temporary textures go back to the pool, and the owned texture and hidden cameras are
    /// destroyed. The outline camera cache is emptied, so the next OnPreRender after re-enabling
    /// builds fresh ones.
    /// </summary>
    void OnDisable() {
        if(SilhouetteTexture) {
            RenderTexture.ReleaseTemporary(SilhouetteTexture);
            SilhouetteTexture = null;
        }
        if(OccluderTexture) {
            RenderTexture.ReleaseTemporary(OccluderTexture);
            OccluderTexture = null;
        }
        if(outterLineTexture) {
            DestroyImmediate(outterLineTexture);
            outterLineTexture = null;
        }
        if(SilhouetteCamGameObj) {
            DestroyImmediate(SilhouetteCamGameObj);
            SilhouetteCamGameObj = null;
        }
        if(OccluderCamGameObject) {
            DestroyImmediate(OccluderCamGameObject);
            OccluderCamGameObject = null;
        }
        foreach(DictionaryEntry entry in mOutLineCameras) {
            Camera cam = entry.Value as Camera;
            if(cam) {
                DestroyImmediate(cam.gameObject);
            }
        }
        mOutLineCameras.Clear();
    }

    private void ChangeOutLineColor(Color color) {
        outterColor = color;
    }
}
