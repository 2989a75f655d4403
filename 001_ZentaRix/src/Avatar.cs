/*
 * Renders a character GameObject into an offscreen texture through a dedicated camera and hands
 * the result out as a material. Init starts the character's particle systems and calls InitCamera,
 * which creates the material, render texture and camera once. It then places the camera with
 * SetFullCamera from the object's CameraRenderProperty and optionally adds a ground shadow and
 * custom lighting. GetFullAvatar renders a frame on demand and binds the texture to the material's
 * _MainTex. The material, texture, camera and shadow panel persist across Init calls until Clear
 * destroys them.
 */
using System;
using UnityEngine;
public class Avatar
{    
    /// <summary>
    /// Built in InitCamera from the shader found there; GetFullAvatar returns it with the render
    /// texture bound.
    /// </summary>
    private Material FullAvatarMat;
    /// <summary>
    /// World position of the character captured in Init; SetFullCamera adds it to the configured
    /// camera offsets.
    /// </summary>
    private Vector3 ObjPos = Vector3.zero;
    public Camera AvatarCamera
    {
        get { return FullAvatarCam; }
    }   

    private RenderTexture   mFullRenderTexture;             //头像最初使用渲染贴图
    private Camera          FullAvatarCam;
    /// <summary>
    /// Instance of the ShadowPanel prefab placed beside the character; created once and destroyed
    /// by CloseShadow.
    /// </summary>
    private GameObject      shadowRev = null;

    public void Clear() 
    {
        UnityEngine.Object.Destroy(mFullRenderTexture);
        mFullRenderTexture = null;

        UnityEngine.Object.Destroy(FullAvatarMat);
        FullAvatarMat = null;

        // Clears the global render target, which GetFullAvatar sets to this texture.
        RenderTexture.active = null;

        if (FullAvatarCam != null)
        {
            FullAvatarCam.targetTexture = null;
            // The camera object was marked DontDestroyOnLoad, so scene changes do not remove it;
            // only this call does.
            UnityEngine.Object.Destroy(FullAvatarCam.gameObject);

            FullAvatarCam = null;
        }

        // Runs after FullAvatarCam is nulled, so the shadowRender getter cannot find the camera
        // and only a ShadowRenderEx already cached in mShadowRender is closed.
        CloseShadow();
    }

    /// <summary>
    /// 对3D资源做头像素材初始化
    /// </summary>
    /// <param name="characterObj"></param>
    /// <param name="layer"></param>
    /// <param name="renderTargetType">头像、半身或全身渲染</param>
    /// <returns></returns>
    public bool Init(GameObject characterObj, int layer, CameraRender.ERenderTargetType renderTargetType)
    {
        if (characterObj == null)
        {
            return false;
        }

        ParticleSystem[] particleSystem = characterObj.GetComponentsInChildren<ParticleSystem>();
        if (particleSystem != null)
        {
            for (int i = 0; i < particleSystem.Length; i++)
            {
                if (particleSystem[i] != null)
                {
                    particleSystem[i].Play();
                }
            }
        }

        CameraRenderProperty cameraProperty = characterObj.GetComponent<CameraRenderProperty>();

        // Without a CameraRenderProperty the camera is still prepared for the layer, but
        // SetFullCamera is skipped and Init returns false.
        if (cameraProperty == null)
        {
            InitCamera(layer, false, 60.0f, 600, 600);
            return false;
        }
        else
        {
            // Head and half targets use a fixed 60 degree field of view, while the full target
            // takes field of view and size from the property. Each case records the character
            // position before SetFullCamera adds it to the property's camera offset.
            switch (renderTargetType)
            {
                case CameraRender.ERenderTargetType.EHeadRenderTarget:
                    InitCamera(layer, cameraProperty.HeadCameraIsProjection, 60.0f, 64, 64);
                    ObjPos = characterObj.transform.position;
                    SetFullCamera(characterObj, cameraProperty, renderTargetType);
                    break;
                case CameraRender.ERenderTargetType.EHalfRenderTarget:
                    InitCamera(layer, cameraProperty.HalfCameraIsProjection, 60.0f, 600, 600);
                    ObjPos = characterObj.transform.position;
                    SetFullCamera(characterObj, cameraProperty, renderTargetType);
                    break;
                default:
                    InitCamera(layer, cameraProperty.FullCameraIsProjection, cameraProperty.FullCameraProjFov, cameraProperty.FullRenderWidth, cameraProperty.FullRenderHeight);
                    ObjPos = characterObj.transform.position;
                    SetFullCamera(characterObj, cameraProperty, renderTargetType);
                    break;
            }

            // Shadow and lighting are independent options. The shadow runs after InitCamera
            // because it ORs a layer into the culling mask that InitCamera would otherwise
            // overwrite.
            if (cameraProperty._isOpenShadow)
            {
                ShadowAvatar(characterObj, cameraProperty);
                
            }
			if(cameraProperty._isOpenLight)
			{
				LightAvatar(characterObj,cameraProperty);	
			}
        }

        return true;
    }

    /// <summary>
    /// 模型脚底有阴影
    /// </summary>
    /// <param name="characterObj"></param>
    /// <param name="cameraProperty"></param>
    public void ShadowAvatar(GameObject characterObj, CameraRenderProperty cameraProperty)
    {
        // Does nothing when the getter yields null, which happens at hardware level 3 or before
        // the camera exists.
        if (shadowRender == null)
            return;

        //加载自带阴影模型
        if (shadowRev == null)
        {
            // The prefab is loaded and instantiated only once; later calls reuse and re-place the
            // same instance.
            shadowRev = UnityEngine.Object.Instantiate(Resources.Load("ShadowPanel")) as GameObject;
        }
        if (shadowRev != null)
        {
            // The panel takes the character's parent and local position but zero rotation and unit
            // scale, so it follows where the character stands, not how it is turned or scaled.
            shadowRev.transform.parent = characterObj.transform.parent;
            shadowRev.transform.localPosition = characterObj.transform.localPosition;
            shadowRev.transform.localEulerAngles = Vector3.zero;
            shadowRev.transform.localScale = Vector3.one;
        }
        // Adds the UI_Shadow layer to the mask. NameToLayer gives -1 for an unknown name, and -1 &
        // 31 is 31, so the shift always stays within 0 to 31.
        FullAvatarCam.cullingMask |= 1 << (LayerMask.NameToLayer("UI_Shadow") & 31);

        shadowRender._lightDirection = cameraProperty._shadowLightDir;

        shadowRender.OpenShadow(characterObj.transform, null);
    }

	public void LightAvatar(GameObject characterObj,CameraRenderProperty cameraProperty)
	{
		// Reuses an existing CharacterLight or adds one, then copies both light colours and
		// directions, self-illumination and show type from the property before calling openLight.
		CharacterLight characterLight = characterObj.GetComponent<CharacterLight>();
		if(characterLight==null)
		{
			characterLight=characterObj.AddComponent<CharacterLight>();
			if(characterLight==null)
				return;
		}
		characterLight.lightColor0=cameraProperty._lightColor0;
		characterLight.lightColor1=cameraProperty._lightColor1;
		characterLight.lightDir0=cameraProperty._lightDir0;
		characterLight.lightDir1=cameraProperty._lightDir1;
		characterLight.SelfIllum=cameraProperty._SelfIllum;
		characterLight.ShowType=cameraProperty._showType;
		characterLight.openLight();
	}
    /// <summary>
    /// Cached ShadowRenderEx on the camera object, filled lazily by the shadowRender getter.
    /// </summary>
    private ShadowRenderEx mShadowRender = null;
    public ShadowRenderEx shadowRender
    {
        get
        {
            // Level 3 returns null before touching the cache. When the component is added here,
            // level 0 gets Hight quality and any other level Medium; a component found on the
            // camera keeps its own settings.
            int i = HardWareQuality.HardWareLevel;
            if (i == 3)
            {
                return null;
            }
            if (mShadowRender == null)
            {
                if (AvatarCamera == null)
                {
                    return null;
                }
                mShadowRender = AvatarCamera.gameObject.GetComponent<ShadowRenderEx>();
                if (mShadowRender == null)
                {
                    mShadowRender = AvatarCamera.gameObject.AddComponent<ShadowRenderEx>();
                    if (mShadowRender == null)
                    {
                        return null;
                    }
                    ShadowRenderEx.ShadowQuality shadowQuality = ShadowRenderEx.ShadowQuality.Medium;
                    if (i == 0)
                    {
                        shadowQuality = ShadowRenderEx.ShadowQuality.Hight;
                    }
                    mShadowRender.setUIShadowQuality(shadowQuality, true);
                }
            }
            return mShadowRender;
        }
    }

    /// <summary>
    /// Both steps are guarded and shadowRev is nulled afterwards, so this can run when no shadow is
    /// open, as Clear does.
    /// </summary>
    public void CloseShadow()
    {
        if (shadowRender != null)
        {
            shadowRender.CloseShadow(false, false);
        }

        if (shadowRev != null)
        {
            GameObject.Destroy(shadowRev);
        }
        shadowRev = null;
    }

    public Material GetFullAvatar()
    {
        RenderTexture.active = mFullRenderTexture;

        if (FullAvatarCam == null || FullAvatarMat == null)
        {
            return null;
        }

        // Render() draws one frame into the camera's target texture at call time, so the material
        // shows the character as it is at that moment.
        FullAvatarCam.Render();

        FullAvatarMat.SetTexture("_MainTex", mFullRenderTexture);

        return FullAvatarMat;
    }

    /// <summary>
    /// 配置摄像机
    /// </summary>
    /// <param name="characterObj"></param>
    public void SetFullCamera(GameObject characterObj, CameraRenderProperty renderProperty, CameraRender.ERenderTargetType eRenderTargetType)
    {
        if (FullAvatarCam == null)
            return;

        // The camera is reset to the origin first; the branches below then place it either in
        // world space from the property or in local space relative to the character.
        FullAvatarCam.transform.position = Vector3.zero;
        FullAvatarCam.transform.rotation = Quaternion.identity;

        if (renderProperty != null)
        {
            // The camera is parented to the character but placed in world space. Example: a
            // character at (2,0,5) and HeadCameraPos (0,1.5,1) put the camera at (2,1.5,6); the
            // rotation is also set in world space.
            FullAvatarCam.transform.parent = characterObj.transform;
            switch(eRenderTargetType)
            {
                case CameraRender.ERenderTargetType.EHeadRenderTarget:
                    FullAvatarCam.transform.position = renderProperty.HeadCameraPos + ObjPos;
                    FullAvatarCam.transform.rotation = renderProperty.HeadCameraRot;
                    FullAvatarCam.orthographicSize = renderProperty.HeadCameraOrthoGraphicSize;
                    break;
                case CameraRender.ERenderTargetType.EHalfRenderTarget:
                    FullAvatarCam.transform.position = renderProperty.HalfCameraPos + ObjPos;
                    FullAvatarCam.transform.rotation = renderProperty.HalfCameraRot;
                    FullAvatarCam.orthographicSize = renderProperty.HalfCameraOrthoGraphicSize;
                    break;
                default:
                    FullAvatarCam.transform.position = renderProperty.FullCameraPos + ObjPos;
                    FullAvatarCam.transform.rotation = renderProperty.FullCameraRot;
                    FullAvatarCam.orthographicSize = renderProperty.FullCameraOrthoGraphicSize;
                    break;
            }
        }
        else
        {
            FullAvatarCam.transform.parent = characterObj.transform;
            // Fallback: the character's world forward vector times two is used as a local offset,
            // and the camera is turned 180 degrees about Y.
            FullAvatarCam.transform.localPosition = characterObj.transform.forward * 2;
            FullAvatarCam.orthographicSize = 0.5f;
            FullAvatarCam.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
        }            
    }

    public void InitializeCamera(ref Camera camera, Color color, bool isProj, float fov, int layer, float orthographicSize)
    {
        if (camera == null)
        {
            return;
        }

        // Clears to a solid colour with a square aspect. Orthographic is the inverse of isProj:
        // false gives an orthographic camera sized by orthographicSize, and true gives a
        // perspective camera using fov.
        camera.clearFlags = CameraClearFlags.Color;
        camera.backgroundColor = color;
        camera.orthographic = !isProj;
        camera.aspect = 1f;
        camera.fieldOfView = fov;
        // Replaces the mask with just this layer; ShadowAvatar and AddCameraLayer OR more layers
        // in later.
        camera.cullingMask = 1 << layer;
        camera.orthographicSize = orthographicSize;
        camera.nearClipPlane = 0.3f;
        camera.farClipPlane = 100f;
    }

    //初始化摄像机
    public bool InitCamera(int layer, bool isProj, float fov, int renderWidth, int renderHeight)
    {
        if (FullAvatarMat == null)
        {
            // The material is created once. If the shader cannot be found, InitCamera returns
            // false before any texture or camera exists.
            Shader shader = Shader.Find("T3/Custom/HeadAlphaBlend");
            if (shader == null)
            {
                return false;
            }

            FullAvatarMat = new Material(shader);
            if (FullAvatarMat == null)
            {
                return false;
            }
        }

        if (mFullRenderTexture == null)
        {
            // The renderWidth and renderHeight arguments are replaced by the values in
            // xyjClient.Setting, so the texture size comes from settings for every target type.
            // The 16 is the depth buffer bit count.
            renderWidth = xyjClient.Setting.RenderTextureWidth;
            renderHeight = xyjClient.Setting.RenderTextureHeight;
            mFullRenderTexture = new RenderTexture(renderWidth, renderHeight, 16);
            mFullRenderTexture.format = RenderTextureFormat.ARGB32;
        }

        if (FullAvatarCam == null)
        {
            GameObject camObject = new GameObject("FullAvatarCam");
            camObject.AddComponent(typeof(Camera));
            UnityEngine.Object.DontDestroyOnLoad(camObject);

            FullAvatarCam = camObject.camera;
            // Zero alpha, so pixels the character does not cover stay transparent in the ARGB32
            // texture.
            Color color = (Color)new Color32(0xE4, 0xDB, 0xBD, 0);
            // 0.85 is only a starting orthographic size; SetFullCamera overrides it from the
            // property.
            InitializeCamera(ref FullAvatarCam, color, isProj, fov, layer, 0.85f);

            FullAvatarCam.targetTexture = mFullRenderTexture;
            return true;
        }

        // When the camera already exists, only its culling mask is reset. Projection, field of
        // view and target texture keep their first-call values, so isProj and fov are not applied
        // here.
        FullAvatarCam.cullingMask = 1 << layer;
        return true;
    }


    /// <summary>
    /// 添加摄像机层级
    /// </summary>
    /// <param name="layer"></param>
    /// <returns></returns>
    public bool AddCameraLayer(int layer)
    {
        if (FullAvatarCam == null)
        {
            return false;
        }

        FullAvatarCam.cullingMask |= 1 << (layer & 31);//这里& 31是为了防止层数超出范围，只能处理0 ～ 31层
       
        return true;
    }
}
