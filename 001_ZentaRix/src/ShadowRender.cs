/*
 * Builds a light-space shadow map for _centerTarget with an orthographic camera placed at the
 * target plus _Offset. It then hands the map, the light position and the light view-projection
 * matrix to each material in _shadowRsvMat. OnPreDraw does this before a camera draws. OnAfterDraw
 * then renders the PointToObject layer again with a replacement shader from a second camera
 * attached to that camera, 0.1 units lower. Both cameras stay disabled and render only through
 * explicit Render calls. The map texture is rebuilt lazily when its size changes.
 */
using UnityEngine;

public class ShadowRender :ICameraNotify {

	public enum ResolutionQuality
	{
		Hight =0,
		Medium =1,
		Low =2,
	}
	public enum ShadowQuality
	{
		Hight = 0,
		Medium = 1,
		Low = 2,
	}

	public Transform		_centerTarget ;	
	public Light			_light;
	public Material[]		_shadowRsvMat; 	//带阴影的材质球,需要设置里面的一些全局参数
	
	protected Camera		_cameraShadowmap;
	protected Camera		_cameraShadowRsv;
	
	public float _viewSize = 10f;
	public float _farClipPlane = 50f;
	public float _nearClipPlane = -6f;

	public Vector3 _Offset = new Vector3(-4f, 4f, 10f);
	public LayerMask	_ShadowLayers = 0;

    RenderTexture _rtShowmap;
	protected int			_showmapSize = 1024;	//shadowmap大小
	private 	Matrix4x4 _lightTexMatrix = new Matrix4x4();


	int _oldShowmapSize;

	//阴影效果开关
	private bool _addRsvDrawCall = true;

	/// <summary>
	/// Only records the size. The texture is rebuilt on the next CreateShadowMap call, which
	/// compares it with _oldShowmapSize. Low gives 512, Medium 1024 and Hight 2048 texels square.
	/// </summary>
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

	
	public void changeShadowQuality(ShadowQuality quality)
	{
	}

	private void createTextureMatrix()
	{
		// Adds a half-texel offset. With a 1024 map this is 0.5 + 0.5/1024 = 0.500488.
		float trueTexelOffsetX	= 0.5f + 0.5f/_showmapSize;
		float trueTexelOffsetY	= 0.5f + 0.5f/_showmapSize;
		// Scales x by 0.5 and y by -0.5 and stores the offsets in the bottom row (m30, m31).
		_lightTexMatrix.m00 = 0.5f;	_lightTexMatrix.m01 = 0;		_lightTexMatrix.m02 = 0;		_lightTexMatrix.m03 = 0;
		_lightTexMatrix.m10 = 0;	_lightTexMatrix.m11 = - 0.5f;	_lightTexMatrix.m12 = 0;		_lightTexMatrix.m13 = 0;
		_lightTexMatrix.m20 = 0;	_lightTexMatrix.m21 = 0;		_lightTexMatrix.m22 = 1;		_lightTexMatrix.m23 = 0;
		_lightTexMatrix.m30 = trueTexelOffsetX;	_lightTexMatrix.m31 = trueTexelOffsetY;		_lightTexMatrix.m32 = 0;		_lightTexMatrix.m33 = 1;
	}

	private void createShadowMapTexture()
	{
		// The previous texture is destroyed before a new one is made, so resizing does not keep
		// the old one allocated.
		if (_rtShowmap != null)
			Object.DestroyImmediate(_rtShowmap);
		// A single-channel half-float colour target with no depth buffer.
		_rtShowmap = new RenderTexture(_showmapSize, _showmapSize, 0, RenderTextureFormat.RHalf);
        _rtShowmap.name = "shadow map " + GetInstanceID();
		_rtShowmap.isPowerOfTwo = true;
		_rtShowmap.hideFlags = HideFlags.HideInHierarchy | HideFlags.DontSaveInEditor | HideFlags.NotEditable ;
		_rtShowmap.Create();

		_oldShowmapSize = _showmapSize;
	}
    private void createShadowMapCamera()
    {
        // Created only once; later calls leave the existing camera as it is.
        if (_cameraShadowmap != null)
            return;

        GameObject cameraObj = new GameObject("Shadow map Camera id" + GetInstanceID(), typeof(Camera));

        _cameraShadowmap = cameraObj.camera;
        // As a child with a zero local pose, the camera takes this object's position and rotation.
        _cameraShadowmap.transform.parent = this.gameObject.transform;
        _cameraShadowmap.transform.localPosition = Vector3.zero;
        _cameraShadowmap.transform.localEulerAngles = Vector3.zero;
        _cameraShadowmap.transform.localScale = Vector3.one;
        // Disabled so that it renders only when OnPreDraw calls Render.
        _cameraShadowmap.enabled = false;

        //setup
        _cameraShadowmap.gameObject.AddComponent("FlareLayer");
        cameraObj.hideFlags = HideFlags.HideInHierarchy | HideFlags.DontSaveInEditor | HideFlags.NotEditable;

        _cameraShadowmap.clearFlags = CameraClearFlags.SolidColor;
        _cameraShadowmap.backgroundColor = Color.white;
        _cameraShadowmap.renderingPath = RenderingPath.Forward;
        _cameraShadowmap.isOrthoGraphic = true;
        _cameraShadowmap.orthographicSize = _viewSize;
        _cameraShadowmap.fieldOfView = 45;
        // With the default of -6, the near plane lies behind the camera.
        _cameraShadowmap.nearClipPlane = _nearClipPlane;
        _cameraShadowmap.farClipPlane = _farClipPlane;
        _cameraShadowmap.depth = -10; //在世界摄影机之前

        _cameraShadowmap.targetTexture = _rtShowmap;
    }

	private void createResvShadowCamera(Camera camera)
	{
        // Only the first camera passed in becomes the parent. Later calls with other cameras keep
        // using this one.
        if (_cameraShadowRsv != null)
            return;

        GameObject cameraObj = new GameObject("Rsv Shadow Camera id" + GetInstanceID(), typeof(Camera));

        _cameraShadowRsv = cameraObj.camera;
        _cameraShadowRsv.transform.parent = camera.transform;
        _cameraShadowRsv.transform.localPosition = Vector3.zero;
        _cameraShadowRsv.transform.localEulerAngles = Vector3.zero;
        _cameraShadowRsv.transform.localScale = Vector3.one;
        _cameraShadowRsv.enabled = false;

        //setup
        _cameraShadowRsv.gameObject.AddComponent("FlareLayer");



        // Nothing is cleared, so this pass draws over what the parent camera has already rendered.
        _cameraShadowRsv.clearFlags = CameraClearFlags.Nothing;
        _cameraShadowRsv.backgroundColor = Color.white;


        // Projection settings are copied from the parent camera so that both views line up.
        _cameraShadowRsv.farClipPlane = camera.farClipPlane;
        _cameraShadowRsv.nearClipPlane = camera.nearClipPlane;
        _cameraShadowRsv.orthographic = camera.orthographic;
        _cameraShadowRsv.fieldOfView = camera.fieldOfView;
		_cameraShadowRsv.aspect = camera.aspect;
		_cameraShadowRsv.orthographicSize = camera.orthographicSize;

        // Draws only objects on the PointToObject layer.
        _cameraShadowRsv.cullingMask = 1 << LayerMask.NameToLayer("PointToObject");


	}


	void CreateShadowMap()
	{
        // Uses Unity's implicit object bool, which is true when the texture is null or destroyed.
        // The size check catches changes made by changeResolution.
        if (_rtShowmap == false || _oldShowmapSize != _showmapSize)
        {
            createShadowMapTexture();
            createTextureMatrix();
        }
        // Does nothing once the camera exists.
        createShadowMapCamera();
	}

	void OnDestroy()
	{
        if (_rtShowmap != null)
			Destroy(_rtShowmap);
		_rtShowmap = null;

        if (_cameraShadowmap != null && _cameraShadowmap.gameObject != null)
            Destroy(_cameraShadowmap.gameObject);
	}

    Shader _shadowShader;
    Shader _shadowRsvShader;

	void Start () 
	{
        // Builds the map early. OnPreDraw calls CreateShadowMap again to pick up size changes.
        CreateShadowMap();

		_shadowShader = Shader.Find("Hidden/ShadowMapDepth");
		_shadowRsvShader = Shader.Find("Hidden/ShadowRsv");


		// Turns on USE_SHADOW_EFFECT globally for all shaders.
		Shader.EnableKeyword("USE_SHADOW_EFFECT");
	}

	public override void OnPreDraw(Camera camera)
	{
		CreateShadowMap();

		//计算光照位置
		Vector3 cameraPosInWorld = _centerTarget.localPosition;
		cameraPosInWorld += _Offset;
		// Converts the target's local position plus _Offset from the target parent's space to
		// world space, then into this transform's parent space. For example, a target at (1, 0, 2)
		// with the default offset puts the light at (-3, 4, 12) in the target parent's frame. Both
		// parents must exist.
		transform.localPosition = transform.parent.InverseTransformPoint(_centerTarget.parent.TransformPoint(cameraPosInWorld));        

		// Layers and texture are applied every frame because the texture may have been recreated
		// after the camera was set up.
		_cameraShadowmap.cullingMask = (int)_ShadowLayers;
		_cameraShadowmap.targetTexture = _rtShowmap;
		// Replaces shaders by the RenderType tag, so objects whose tag has no matching subshader
		// in the replacement shader are not drawn.
		_cameraShadowmap.SetReplacementShader(_shadowShader, "RenderType");
		_cameraShadowmap.Render();

		//设置shadowmap到材质球
		for (int i = 0; i < _shadowRsvMat.Length; ++i)
		{
			var mat = _shadowRsvMat[i];
			mat.SetTexture("_ShadowMapTex", _rtShowmap);
            mat.SetVector("_LightPos", _cameraShadowmap.transform.position);
			
			Matrix4x4 worldToLightMatrix = _cameraShadowmap.worldToCameraMatrix;
			
			var projectMatrix = _cameraShadowmap.projectionMatrix ;
			// Projection is applied after view, so the matrix maps world positions straight into
			// the light's clip space.
			worldToLightMatrix = projectMatrix * worldToLightMatrix;
			mat.SetMatrix("_LightViewProj", worldToLightMatrix);
		}

	}

	public override void OnAfterDraw(Camera camera)
	{        
		//开关阴影.关闭阴影的话,就不用绘制了
		if (_addRsvDrawCall == false)
			return;

        createResvShadowCamera(camera);

		//增加一个偏离
		Vector3 offset = new Vector3(0,-0.1f,0);
		// The offset is in the parent camera's local space and is reset to zero after rendering.
		_cameraShadowRsv.transform.localPosition = offset;

		// An empty tag renders every visible object with the replacement shader.
		_cameraShadowRsv.SetReplacementShader(_shadowRsvShader, string.Empty);
		_cameraShadowRsv.Render();
		_cameraShadowRsv.transform.localPosition =   Vector3.zero;
	}
}
