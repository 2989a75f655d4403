/*
 * Renders a projected shadow map each frame and publishes it to shaders. Before the host camera
 * renders, a hidden orthographic camera placed at a target plus an offset and rotated like a light
 * renders the chosen layers with a replacement shader into a square render texture; the texture,
 * light position and view-projection matrix then become global shader values. OpenShadow builds or
 * refreshes the texture and camera and turns on the USE_SHADOW_EFFECT keyword, while CloseShadow,
 * OnDisable and OnDestroy switch it off or tear it down. The quality setters only change fields:
 * size, wrap mode and view size apply at the next OpenShadow, while layers and offset are read
 * every frame.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class ShadowRenderEx : MonoBehaviour
{
    public float _viewSize = 14f;
    public float _farClipPlane = 50f;
    /// <summary>
    /// Negative by default so the orthographic shadow camera also captures casters up to 10 units
    /// behind its own position.
    /// </summary>
    public float _nearClipPlane = -10f;
    public Transform _centerTarget = null;
    public Vector3 _Offset = new Vector3(0f, 8f, 0f);
    public Vector3 _lightDirection = new Vector3(45f, -23f, -20f);
    public Transform _lightTransform = null;
    public LayerMask _ShadowLayers = 0;
    /// <summary>
    /// Stored inverted as a global: 0.35 becomes _shadowAlpha = 0.65 in openShadowShader.
    /// </summary>
    [Range(0, 1)]
    public float _shadowAlpha = 0.35f;
    /// <summary>
    /// changeResolution maps Low, Medium and Hight to 512, 1024 and 2048 texels per side.
    /// </summary>
    public enum ResolutionQuality
    {
        Hight,
        Medium,
        Low,
    }
    public enum ShadowQuality
    {
        Hight,
        Medium,
        Low,
    }
    public bool _useSoftShadow = false;
    /// <summary>
    /// When true, OnPreRender still renders the map but leaves the global texture, position and
    /// matrix as they were.
    /// </summary>
    public bool _addRsvDrawCall = false;
    protected int _showmapSize = 1024;
    protected Camera _cameraShadowmap = null;
    protected Camera _cameraShadowRsv = null;
    protected RenderTexture _rtShowmap = null;
    protected TextureWrapMode _wrapMode = TextureWrapMode.Clamp;
    Matrix4x4 _lightTexMatrix = new Matrix4x4();

    /// <summary>
    /// Size and wrap mode at the last texture build; CreateShadowMap compares against these to
    /// decide on a rebuild.
    /// </summary>
    int _oldShowmapSize = 0;
    TextureWrapMode _oldWrapMode = TextureWrapMode.Clamp;
    Shader _shadowShader;
    Shader _shadowRsvShader;
    Transform _defaultTrans;

    /// <summary>
    /// Set only by OpenShadow and cleared by CloseShadow; openShadowShader does nothing while it is
    /// false.
    /// </summary>
    bool _initResources = false;

    /// <summary>
    /// Both Hight and Medium pick 1024 texels; Low shrinks the view to 6, lowers the offset to 4
    /// and always resets layers to User, even without auto. High and Medium leave _Offset.y
    /// unchanged, so a 4 set by Low persists.
    /// </summary>
    public void setShadowQuality(ShadowQuality quality, bool auto = false)
    {
        switch (quality)
        {
            case ShadowQuality.Hight:
                {
                    _viewSize = 16;
                    _wrapMode = TextureWrapMode.Clamp;
                    changeResolution(ResolutionQuality.Medium);
                    _useSoftShadow = false;
                    if (auto)
                    {
                        // If a layer name is undefined NameToLayer returns -1, and in C# 1 << -1
                        // sets bit 31.
                        _ShadowLayers = 1 << LayerMask.NameToLayer("User");
                        _ShadowLayers = _ShadowLayers | 1 << LayerMask.NameToLayer("SPC");
                        _ShadowLayers = _ShadowLayers | 1 << LayerMask.NameToLayer("NPC");
                        _ShadowLayers = _ShadowLayers | 1 << LayerMask.NameToLayer("Monster");
                    }
                }
                break;
            case ShadowQuality.Medium:
                {
                    _viewSize = 16;
                    _wrapMode = TextureWrapMode.Clamp;
                    changeResolution(ResolutionQuality.Medium);
                    _useSoftShadow = false;
                    if (auto)
                    {
                        _ShadowLayers = 1 << LayerMask.NameToLayer("User");
                        _ShadowLayers = _ShadowLayers | 1 << LayerMask.NameToLayer("SPC");
                        _ShadowLayers = _ShadowLayers | 1 << LayerMask.NameToLayer("NPC");
                    }
                }
                break;
            case ShadowQuality.Low:
            default:
                {
                    _viewSize = 6;
                    _Offset.y = 4f;
                    _wrapMode = TextureWrapMode.Repeat;
                    changeResolution(ResolutionQuality.Low);
                    _useSoftShadow = false;
                    _ShadowLayers = 1 << LayerMask.NameToLayer("User");
                }
                break;
            
        }
    }

    /// <summary>
    /// Every branch gives the same result, 512 texels and hard shadows; the tight view of 1.2 and
    /// offset of 1 follow for all qualities.
    /// </summary>
    public void setUIShadowQuality(ShadowQuality quality, bool auto=false)
    {
        switch (quality)
        {
            case ShadowQuality.Hight:
                {
                    _useSoftShadow = false;
                    changeResolution(ResolutionQuality.Low);
                }
                break;
            case ShadowQuality.Medium:
                {
                    _useSoftShadow = false;
                    changeResolution(ResolutionQuality.Low);
                }
                break;
            case ShadowQuality.Low:
            default:
                {
                    _useSoftShadow = false;
                    changeResolution(ResolutionQuality.Low);
                }
                break;
        }
        _viewSize = 1.2f;
        _Offset.y  = 1f;
        _wrapMode = TextureWrapMode.Repeat;
        if (auto)
        {
            _ShadowLayers = 1 << LayerMask.NameToLayer("User");
        }
    }

    public static bool IsFolderExists(string path)
    {
        return System.IO.Directory.Exists(path);
    }

    /// <summary>
    /// Quits early when the hardware quality info exists and has shadows off; if that info is null
    /// it carries on.
    /// </summary>
    public void OpenShadow(Transform target, Transform light = null)
    {
        if (HardWareQuality.GetCurSysQualityInfo() != null)
        {
            if (!HardWareQuality.GetCurSysQualityInfo().mShadowQuality)
            {
                return;
            }
        }
        _centerTarget = target;
        if (light == null)
        {
            light = createLight();
        }
        _lightTransform = light;
        if (SystemInfo.supportedRenderTargetCount < 1)
        {
            Debug.LogError("system supported rendertarget count < 2");
            UnSuport();
            return;
        }
        // Enabling first fires OnEnable, but openShadowShader is a no-op until _initResources is
        // set below, so the keyword is switched on only after the map exists.
        this.enabled = true;
        CreateShadowMap();
        if (_shadowShader == null)
        {
            _shadowShader = Shader.Find("Hidden/ShadowMapDepth");
        }
        if (_shadowRsvShader == null)
        {
            _shadowRsvShader = Shader.Find("Hidden/ShadowRsv");
        }
        _initResources = true;
        openShadowShader();
        useSoftShadow(_useSoftShadow);
    }
    /// <summary>
    /// Always destroys the shadow camera; the texture is released only when destorySMRT is true, so
    /// a later OpenShadow can reuse it.
    /// </summary>
    public void CloseShadow(bool closeGlobalShadow = true, bool destorySMRT = false)
    {
        if (destorySMRT)
        {
            if (_rtShowmap != null)
            {
                _rtShowmap.Release();
                DestroyImmediate(_rtShowmap);
                _rtShowmap = null;
            }
        }

        if (_cameraShadowmap != null && _cameraShadowmap.gameObject != null)
        {
            DestroyImmediate(_cameraShadowmap.gameObject);
        }
        _cameraShadowmap = null;
        _initResources = false;
        if (closeGlobalShadow)
        {
            Shader.DisableKeyword("USE_SHADOW_EFFECT");
        }
    }
    public void changeResolution(ResolutionQuality quality)
    {
        switch (quality)
        {
            case ResolutionQuality.Low:
                _showmapSize = 512;
                break;
            case ResolutionQuality.Medium:
                _showmapSize = 1024;
                break;
            case ResolutionQuality.Hight:
                _showmapSize = 2048;
                break;
        }
    }

    /// <summary>
    /// Needs the camera from OpenShadow, and OnPreRender overwrites cullingMask with _ShadowLayers
    /// every frame.
    /// </summary>
    public void setVisiableLayer(int layer)
    {
        _cameraShadowmap.cullingMask = layer;
    }

    /// <summary>
    /// Keywords set through Shader are global and reach every shader, not just this component's.
    /// </summary>
    public void useSoftShadow(bool soft)
    {
        _useSoftShadow = soft;
        if (soft)
        {
            Shader.EnableKeyword("SOFT_SHADOW");
        }
        else
        {
            Shader.DisableKeyword("SOFT_SHADOW");
        }
    }
    void openShadowShader()
    {
        if (_initResources)
        {
            Shader.EnableKeyword("USE_SHADOW_EFFECT");
            Shader.SetGlobalFloat("_shadowAlpha", 1f - _shadowAlpha);
        }
    }


    /// <summary>
    /// Built once and cached in _defaultTrans. It is parented to this object's grandparent, or to
    /// the scene root when there is no parent, and takes _lightDirection as local rotation.
    /// </summary>
    Transform createLight()
    {
        if (_defaultTrans == null)
        { 
            GameObject lightGo = new GameObject();
            lightGo.name = "shadow_light";
            if (this.transform.parent != null)
            {
                lightGo.transform.parent = this.transform.parent.parent;
            }
            else
            {
                lightGo.transform.parent = transform.parent;
            }
            lightGo.transform.localPosition = Vector3.zero;
            lightGo.transform.localEulerAngles = _lightDirection;
            lightGo.transform.localScale = Vector3.one;
            _defaultTrans = lightGo.transform;
        }
        return _defaultTrans;
    }
    /// <summary>
    /// Disabling the component also fires OnDisable, and CloseShadow(true, true) frees both camera
    /// and texture.
    /// </summary>
    void UnSuport()
    {
        if (_cameraShadowmap)
        {
            _cameraShadowmap.enabled = false;
        }
        this.enabled = false;
        CloseShadow(true, true);
    }
    /// <summary>
    /// Maps -1..1 to 0..1 with y flipped (scale 0.5 and -0.5). The offsets add half a texel: for
    /// 1024 texels it is 0.5 + 0.5/1024 = 0.50048828, stored in m30 and m31.
    /// </summary>
    void createTextureMatrix()
    {
        float offset_x = 0.5f + 0.5f / _showmapSize;
        float offset_y = 0.5f + 0.5f / _showmapSize;

        _lightTexMatrix.m00 = 0.5f;
        _lightTexMatrix.m01 = 0;
        _lightTexMatrix.m02 = 0;
        _lightTexMatrix.m03 = 0;
        _lightTexMatrix.m10 = 0;
        _lightTexMatrix.m11 = -0.5f;
        _lightTexMatrix.m12 = 0;
        _lightTexMatrix.m13 = 0;
        _lightTexMatrix.m20 = 0;
        _lightTexMatrix.m21 = 0;
        _lightTexMatrix.m22 = 1f;
        _lightTexMatrix.m23 = 0;
        _lightTexMatrix.m30 = offset_x;
        _lightTexMatrix.m31 = offset_y;
        _lightTexMatrix.m32 = 0;
        _lightTexMatrix.m33 = 1f;
    }

    void createShadowMapTexture()
    {
        // A size change needs a new texture; a wrap-mode change alone reuses it and just sets
        // wrapMode below.
        if (_rtShowmap != null)
        {
            if (_oldShowmapSize != _showmapSize)
            {
                DestroyImmediate(_rtShowmap);
                _rtShowmap = null;
            }
        }
        if (_rtShowmap == null)
        {
            _rtShowmap = new RenderTexture(_showmapSize, _showmapSize, 0, RenderTextureFormat.ARGB32);
        }
        if (_rtShowmap == null)
        {
            _rtShowmap = new RenderTexture(_showmapSize / 2, _showmapSize / 2, 0, RenderTextureFormat.ARGB32);
        }
        if (_rtShowmap  == null)
        {
            Debug.LogError("create shadow map texture fail !!!");
            UnSuport();
            return;
        }
        _rtShowmap.filterMode = FilterMode.Bilinear;
        _rtShowmap.wrapMode = _wrapMode;
        _rtShowmap.name = "shadow map " + GetInstanceID();
        _rtShowmap.isPowerOfTwo = true;
        _rtShowmap.hideFlags = HideFlags.DontSave;
        _rtShowmap.Create();
        // Recorded so CreateShadowMap skips the rebuild until size or wrap mode changes again.
        _oldShowmapSize = _showmapSize;
        _oldWrapMode = _wrapMode;
    }

    void createShadowMapCamera()
    {
        // An existing camera only picks up the current view size and clip planes; its target
        // texture is reassigned each frame in OnPreRender.
        if (_cameraShadowmap != null)
        {
            _cameraShadowmap.orthographicSize = _viewSize;
            _cameraShadowmap.nearClipPlane = _nearClipPlane;
            _cameraShadowmap.farClipPlane = _farClipPlane;
            return;
        }

        GameObject goCameraShadowmap =
            new GameObject("Shadow map Camera id" + GetInstanceID(),
                new System.Type[] { typeof(Camera) });
        if (goCameraShadowmap == null)
        {
            Debug.LogError("create shadow map camera fail !!!");
            UnSuport();
            return;
        }

        _cameraShadowmap = goCameraShadowmap.camera;

        _cameraShadowmap.transform.parent = null;
        _cameraShadowmap.transform.localPosition = Vector3.zero;
        _cameraShadowmap.transform.localEulerAngles = Vector3.zero;
        _cameraShadowmap.transform.localScale = Vector3.one;
        // Kept disabled so it renders only through the explicit Render call in OnPreRender.
        _cameraShadowmap.enabled = false;

        _cameraShadowmap.gameObject.AddComponent("FlareLayer");

        goCameraShadowmap.hideFlags = HideFlags.DontSave;
        _cameraShadowmap.clearFlags = CameraClearFlags.SolidColor;
        // Texels that no caster covers keep this white clear colour.
        _cameraShadowmap.backgroundColor = Color.white;
        _cameraShadowmap.renderingPath = RenderingPath.Forward;
        _cameraShadowmap.isOrthoGraphic = true;
        _cameraShadowmap.orthographicSize = _viewSize;
        _cameraShadowmap.fieldOfView = 45;
        _cameraShadowmap.nearClipPlane = _nearClipPlane;
        _cameraShadowmap.farClipPlane = _farClipPlane;
        _cameraShadowmap.depth = -10;

        _cameraShadowmap.targetTexture = _rtShowmap;
    }
    /// <summary>
    /// Matches the given camera's projection and culls only the PointToObject layer; returns at
    /// once if it already exists.
    /// </summary>
    void createResvShadowCamera(Camera camera)
    {
        if (_cameraShadowRsv != null)
        {
            return;
        }

        GameObject goCameraShadowmap =
            new GameObject("Rsv Shadow Camera id" + GetInstanceID(),
                new System.Type[] { typeof(Camera) });
        if (goCameraShadowmap == null)
        {
            Debug.LogError("create rsv shadow camera fail !!!");
            UnSuport();
            return;
        }

        _cameraShadowRsv = goCameraShadowmap.camera;

        _cameraShadowRsv.transform.parent = camera.transform;
        _cameraShadowRsv.transform.localPosition = Vector3.zero;
        _cameraShadowRsv.transform.localEulerAngles = Vector3.zero;
        _cameraShadowRsv.transform.localScale = Vector3.one;
        _cameraShadowRsv.enabled = false;

        _cameraShadowRsv.gameObject.AddComponent("FlareLayer");

        goCameraShadowmap.hideFlags = HideFlags.DontSave;
        _cameraShadowRsv.clearFlags = CameraClearFlags.SolidColor;
        _cameraShadowRsv.backgroundColor = Color.white;
        _cameraShadowRsv.farClipPlane = camera.farClipPlane;
        _cameraShadowRsv.nearClipPlane = camera.nearClipPlane;
        _cameraShadowRsv.orthographic = camera.orthographic;
        _cameraShadowRsv.fieldOfView = camera.fieldOfView;
        _cameraShadowRsv.aspect = camera.aspect;
        _cameraShadowRsv.orthographicSize = camera.orthographicSize;
        _cameraShadowRsv.cullingMask = 1 << LayerMask.NameToLayer("PointToObject");
    }

    void CreateShadowMap()
    {
        // The texture and matrix are rebuilt when the texture is missing or size or wrap mode
        // differs from the last build; the camera is then created or updated either way.
        if (!_rtShowmap || _oldShowmapSize != _showmapSize
            || _oldWrapMode != _wrapMode)
        {
            createShadowMapTexture();
            createTextureMatrix();
        }
        createShadowMapCamera();
    }

    void OnDestroy()
    {
        CloseShadow(true, true);
    }

    void Start()
    {
    }

    void OnEnable()
    {
        openShadowShader();
    }

    void OnDisable()
    {
        Shader.DisableKeyword("USE_SHADOW_EFFECT");
    }

    /// <summary>
    /// Runs before the camera this component sits on renders, so the shadow map is ready for that
    /// frame. Target local (2,0,3) with offset (0,8,0) gives (2,8,3) in the parent's space, turned
    /// into world space by TransformPoint.
    /// </summary>
    void OnPreRender()
    {
        if (_cameraShadowmap == null)
        {
            return;
        }
        if (_lightTransform == null|| _centerTarget == null)
        {
            return;
        }
        Vector3 target = _centerTarget.transform.localPosition;
        target += _Offset;

        if (null == _centerTarget.parent)
            _cameraShadowmap.transform.position = target;
        else
            _cameraShadowmap.transform.position = _centerTarget.parent.TransformPoint(target);

        _cameraShadowmap.transform.eulerAngles = _lightTransform.eulerAngles;
        _cameraShadowmap.cullingMask = _ShadowLayers;
        _cameraShadowmap.targetTexture = _rtShowmap;
        // An empty tag makes every rendered object use the depth shader.
        _cameraShadowmap.SetReplacementShader(_shadowShader, string.Empty);
        _cameraShadowmap.Render();

        if (!_addRsvDrawCall)
        {
            Matrix4x4 v = _cameraShadowmap.worldToCameraMatrix;

            // Projection times view, so a world point is first moved into light space and then
            // projected.
            v = _cameraShadowmap.projectionMatrix * v;

            Shader.SetGlobalTexture("_ShadowMapTex", _rtShowmap);
            Shader.SetGlobalVector("_LightPos", _cameraShadowmap.transform.position);
            Shader.SetGlobalMatrix("_LightViewProj", v);
        }
    }
}
