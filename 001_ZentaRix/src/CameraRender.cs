/*
 * Renders one character through a child camera into one of three render textures (full, half or
 * head), shows the current one with OnGUI, and lets the user frame the shot with the mouse. Start
 * builds the textures, puts the character and an optional attachment on the User layer and starts
 * its animation. Update then follows a changed CharacterObj, handles keys 1, 2 and 3 to pick the
 * target and Shift+S to save, and renders once per frame. Saved framing goes onto the character's
 * CameraRenderProperty, is flattened into a CameraTemProperty by SetProperty, and is read back by
 * LoadObjCameraProperty, which also drives CharacterLight.
 */
using UnityEngine;

public class CameraRender : MonoBehaviour 
{
	public GameObject CharacterObj=null; 
	public GameObject AttachObj=null;
	
	public enum ECameraType
	{
		EOrthoGraphic=0 ,
		EProjectionGraphic,
	}
	
	public enum ERenderTargetType
	{
		EFullRenderTarget=0 ,
		EHalfRenderTarget,
		EHeadRenderTarget,
	}
	
	public Texture aTexture;
	public Texture UITex;
	
	public int FullRenderWidth = 400;
	public int FullRenderHeight = 400;
	public int FullRenderOffsetX = 200;
	public int FullRenderOffsetY = -35;
	public int DeltaScale = 1;

	public string NewPlayAnimName = "stand";
	private string OldPlyAnimname = "stand";

	private Vector3 OldPos;
	private GameObject OldObj=null;
	
	private RenderTexture mFullRenderTexture=null;
	private RenderTexture mHalfRenderTexture=null;
	private RenderTexture mHeadRenderTexture=null;
	
	/// <summary>
	/// Shared switch for the whole class: it picks the texture FullAvatarCam draws into, the set of
	/// fields Shift+S writes and LoadObjCameraProperty reads, and what OnGUI shows.
	/// </summary>
	private ERenderTargetType RenderTargetType= ERenderTargetType.EFullRenderTarget;//当前编辑的目标类型
		
	public Camera FullAvatarCam=null;
	private string AssetPath;
	private CharacterLight _characterLight;

	/// <summary>
	/// Caches the CharacterLight it finds or adds, and looks it up again when a later call passes
	/// a property on another character.
	/// </summary>
	private CharacterLight GetCharacterLight(CameraRenderProperty property){
		if(_characterLight != null && _characterLight.gameObject == property.gameObject){
			return _characterLight;
		}
		_characterLight = property.gameObject.GetComponent<CharacterLight>();
		if(_characterLight == null){
			_characterLight = property.gameObject.AddComponent<CharacterLight>();
		}
		return _characterLight;
	}
	
	void Init()
	{
		// Only the full texture takes its size from the inspector fields; the half (600x600) and
		// head (80x80) sizes are fixed, and OnGUI shows the head one scaled into a 64x64 rect.
		mFullRenderTexture = new RenderTexture(FullRenderWidth,FullRenderHeight,24);
		mHalfRenderTexture = new RenderTexture(600,600,24);
		mHeadRenderTexture = new RenderTexture(80,80,24);
		RenderTexture.active = mFullRenderTexture;	
		FullAvatarCam.targetTexture = mFullRenderTexture;
		FullAvatarCam.nearClipPlane = 0.3f;
		
		// Because FullAvatarCam hangs under this object's camera, the mouse code and
		// LoadObjCameraProperty move that parent camera and the render camera follows at its local
		// offset.
		FullAvatarCam.transform.parent = gameObject.camera.transform;//相机的transform是相对于gameObject.camera摄像机的 


		// CameraInit reads CharacterObj, so Init must only run once a character is set, which
		// Start checks first.
		CameraInit();
	}
	
	// Use this for initialization
	void Start ()
	{
		// With no character at Start, OldObj stays null and Update returns early every frame, so a
		// character assigned later is never picked up.
		if(CharacterObj == null)
		{
			return;
		}

		Init();
		OldObj = CharacterObj;

		// Default framing used throughout: one unit in front of the character along its forward
		// axis, looking back at its position.
		gameObject.camera.transform.position = CharacterObj.transform.position + CharacterObj.transform.forward;
		gameObject.camera.transform.LookAt(CharacterObj.transform.position);
		
		//播放动作
		if(CharacterObj.animation != null && CharacterObj.animation[NewPlayAnimName] != null)
		{
			CharacterObj.animation.Play(NewPlayAnimName);
			CharacterObj.animation[NewPlayAnimName].wrapMode = WrapMode.Loop;
			OldPlyAnimname = NewPlayAnimName;
		}

		// Every object under the character goes onto the User layer; Update moves a replaced
		// character back to layer 0.
		SetObjAllChildLayer(CharacterObj,LayerMask.NameToLayer("User"));

		if(AttachObj != null)
		{
			// The returned flag only reports whether old children were cleared, so it is not
			// checked here.
			AttachObjectTo(CharacterObj, "Bip001 Spine1", AttachObj, "wing", false);
			SetObjAllChildLayer(AttachObj,LayerMask.NameToLayer("User"));
		}

		// Cuts Application.dataPath back to the project folder for the save path, e.g.
		// "D:/Game/Assets" gives IndexOf 8 and AssetPath "D:/Game/".
		AssetPath=Application.dataPath;
		int a = AssetPath.IndexOf("Assets",0);
		AssetPath = AssetPath.Substring(0,a);

	}
	
	void Update()
	{
		// Play is called on the attachment every frame, before the character check, so it runs
		// even when no character is set.
		if(AttachObj != null)
		{
			if(AttachObj.animation != null)
			{
				AttachObj.animation.Play();
			}
		}

		if(CharacterObj == null || OldObj == null)
		{
			return;
		}

		// A new CharacterObj is detected by comparing it with OldObj; the new one gets the User
		// layer, its animation and either the default framing or its saved framing for the current
		// target type.
		if(CharacterObj != OldObj)
		{
			SetObjAllChildLayer(OldObj,0);

			OldObj = CharacterObj;
			// As in Start, the animation plays only if the new character has one with NewPlayAnimName.
			if(CharacterObj.animation != null && CharacterObj.animation[NewPlayAnimName] != null)
			{
				CharacterObj.animation.Play(NewPlayAnimName);
				CharacterObj.animation[NewPlayAnimName].wrapMode = WrapMode.Loop;
			}
			SetObjAllChildLayer(CharacterObj,LayerMask.NameToLayer("User"));

			CameraRenderProperty cameraRenderProperty = CharacterObj.GetComponent<CameraRenderProperty>();
			if(cameraRenderProperty == null)
			{
				gameObject.camera.transform.position = CharacterObj.transform.position + CharacterObj.transform.forward;
				gameObject.camera.transform.LookAt(CharacterObj.transform.position);
			}
			else
			{
				LoadObjCameraProperty(cameraRenderProperty);
			}
		}

		//播放动作
		if(OldPlyAnimname != NewPlayAnimName &&
		   CharacterObj.animation != null && 
		   CharacterObj.animation[NewPlayAnimName] != null)
		{
			// Changing NewPlayAnimName replays the clip once; OldPlyAnimname only advances when
			// the clip exists, so a missing name is tried again each frame.
			CharacterObj.animation.Play(NewPlayAnimName);
			CharacterObj.animation[NewPlayAnimName].wrapMode = WrapMode.Loop;
			OldPlyAnimname = NewPlayAnimName;
		}

		// The key and mouse branches form one else-if chain, so one action runs per frame and
		// holding S, even without Shift, blocks the number keys and mouse. GetKey is true on every
		// held frame, so Shift+S rewrites the file each frame it is held.
		if(Input.GetKey(KeyCode.S))
		{
			if(Input.GetKey(KeyCode.LeftShift))
			{
				CameraRenderProperty oneProperty = CharacterObj.GetComponent<CameraRenderProperty>();
				if(oneProperty == null)
				{
					oneProperty = CharacterObj.AddComponent<CameraRenderProperty>();
				}
				
				if(RenderTargetType == ERenderTargetType.EFullRenderTarget)
				{
					// The position is stored relative to the character so it can be reapplied
					// after the character moves; the orthographic flag is stored inverted as
					// IsProjection.
					oneProperty.FullCameraPos = FullAvatarCam.transform.position - CharacterObj.transform.position;
					oneProperty.FullCameraRot = FullAvatarCam.transform.rotation;
					oneProperty.FullCameraOrthoGraphicSize = FullAvatarCam.orthographicSize;
					oneProperty.FullCameraProjFov = FullAvatarCam.fieldOfView;
					oneProperty.FullCameraIsProjection = !FullAvatarCam.isOrthoGraphic;

				}
				else if( RenderTargetType == ERenderTargetType.EHalfRenderTarget)
				{
					oneProperty.HalfCameraPos = FullAvatarCam.transform.position - CharacterObj.transform.position;
					oneProperty.HalfCameraRot = FullAvatarCam.transform.rotation;
					oneProperty.HalfCameraOrthoGraphicSize = FullAvatarCam.orthographicSize;
					oneProperty.HalfCameraProjFov = FullAvatarCam.fieldOfView;
					
					oneProperty.HalfCameraIsProjection = !FullAvatarCam.isOrthoGraphic;
				}
				else if( RenderTargetType == ERenderTargetType.EHeadRenderTarget)
				{
					oneProperty.HeadCameraPos = FullAvatarCam.transform.position - CharacterObj.transform.position;
					oneProperty.HeadCameraRot = FullAvatarCam.transform.rotation;
					oneProperty.HeadCameraOrthoGraphicSize = FullAvatarCam.orthographicSize;
					oneProperty.HeadCameraProjFov = FullAvatarCam.fieldOfView;
					
					oneProperty.HeadCameraIsProjection = !FullAvatarCam.isOrthoGraphic;
				}

				// The component is flattened into a CameraTemProperty and written to
				// AssetsData/RenderTarget/<name>.dat under the project folder, e.g. a character
				// named Hero gives Hero.dat; the folder is created on the first save.
				CameraTemProperty tem = new CameraTemProperty();
				SetProperty(tem, oneProperty);

				string path=AssetPath+"/AssetsData/RenderTarget";
				if(!System.IO.Directory.Exists(path)){
					System.IO.Directory.CreateDirectory(path);
				}
				
				path=path+"/"+CharacterObj.name+".dat";
				tem.Save(path);
				
				Debug.Log("----------File Save!!!!------");
			}
		}
		else if(Input.GetKey(KeyCode.Alpha1))
		{
			// Switching the target also reapplies the framing saved for the new type through
			// CameraInit; holding the key repeats this each frame.
			RenderTargetType = ERenderTargetType.EFullRenderTarget;
			FullAvatarCam.targetTexture = mFullRenderTexture;
			CameraInit();
		}
		else if(Input.GetKey(KeyCode.Alpha2))
		{
			RenderTargetType = ERenderTargetType.EHalfRenderTarget;
			FullAvatarCam.targetTexture = mHalfRenderTexture;
			CameraInit();
		}
		else if(Input.GetKey(KeyCode.Alpha3))
		{
			RenderTargetType = ERenderTargetType.EHeadRenderTarget;
			FullAvatarCam.targetTexture = mHeadRenderTexture;
			CameraInit();
		}
		else if(Input.GetMouseButtonDown(0))
		{
			// Each mouse button first records the press position; on held frames the code uses the
			// difference from the last frame and moves OldPos forward, so each step is
			// incremental.
			OldPos = Input.mousePosition;
		}
		else if(Input.GetMouseButton(0))
		{
			Vector3 Delta;
			Delta.x = (Input.mousePosition.x-OldPos.x);
			// Screen y grows upward, so Delta.y is inverted: a drag 50 pixels right and 20 down
			// gives Delta (50,20,0) and moves the parent camera by (0.5,0.2,0) world units.
			Delta.y = (OldPos.y-Input.mousePosition.y);
			Delta.z = 0;

			gameObject.camera.transform.position += Delta*0.01f;
			OldPos = Input.mousePosition;
		}
		else if(Input.GetMouseButtonDown(1))
		{
			OldPos = Input.mousePosition;
		}
		else if(Input.GetMouseButton(1))
		{
			Vector3 Delta;
			Delta.x = (Input.mousePosition.x-OldPos.x);
			Delta.y = (OldPos.y-Input.mousePosition.y);
			
			// Right drag orbits the parent camera around the character, Delta.x degrees about
			// world up and Delta.y degrees about world left; steps of 0.01 or less are skipped.
			if(Mathf.Abs(Delta.x) > 0.01f)
			{	
				gameObject.camera.transform.RotateAround(CharacterObj.transform.position,Vector3.up,Delta.x);				
			}
			
			if(Mathf.Abs(Delta.y) > 0.01f)
			{
				gameObject.camera.transform.RotateAround(CharacterObj.transform.position,Vector3.left,Delta.y);
			}
			OldPos = Input.mousePosition;
		}
		else if(Input.GetMouseButtonDown(2))
		{
			OldPos = Input.mousePosition;
		}
		else if(Input.GetMouseButton(2))
		{
			Vector3 Delta;
			Delta.x = (Input.mousePosition.x-OldPos.x);
			Delta.y = (OldPos.y-Input.mousePosition.y);
			
			// Middle drag changes only the orthographic size: dragging up 100 pixels makes Delta.y
			// -100 and adds 0.1, and the size never goes below 0.
			FullAvatarCam.orthographicSize -= Delta.y*0.001f;
			if(FullAvatarCam.orthographicSize <= 0)
			{
				FullAvatarCam.orthographicSize = 0;
			}
			
			OldPos = Input.mousePosition;	
		}
		
		// Rendering is done here by hand after all input, so OnGUI shows this frame's framing in
		// the current target texture.
		FullAvatarCam.Render();
	}

	/// <summary>
	/// Only the texture for the current target is drawn, with a label at the top centre of the
	/// screen.
	/// </summary>
	void OnGUI()
	{
		if(RenderTargetType == ERenderTargetType.EFullRenderTarget)
		{
			if(UITex != null)
			{
				// UITex is centred on the full view's width and sits on its bottom edge, shifted
				// by the offsets: with 400x400, offsets 200 and -35 and a 100x100 texture it lands
				// at (350, 265). Integer division rounds odd differences down.
				GUI.DrawTexture(new Rect((FullRenderWidth-UITex.width)/2+FullRenderOffsetX,FullRenderHeight-UITex.height+FullRenderOffsetY,UITex.width,UITex.height),UITex);
			}
			
			GUI.DrawTexture(new Rect(10,10,FullRenderWidth,FullRenderHeight),mFullRenderTexture);
			
			GUI.TextArea(new Rect(Screen.width/2,30,120,20),"full rendertarget");
		}
		else if(RenderTargetType == ERenderTargetType.EHalfRenderTarget)
		{
			// 调整位置，避免与技能列表摄象机的预览图重叠
			GUI.DrawTexture(new Rect(0,0,600,600),mHalfRenderTexture);
			
			GUI.TextArea(new Rect(Screen.width/2,30,120,20),"half rendertarget");
		}
		else if(RenderTargetType == ERenderTargetType.EHeadRenderTarget)
		{
	       // 调整位置，避免与技能列表摄象机的预览图重叠
			GUI.DrawTexture(new Rect(0,0,64,64),mHeadRenderTexture);
			GUI.TextArea(new Rect(Screen.width/2,30,120,20),"head rendertarget");
		
			// aTexture is drawn over the head preview in the same 64x64 rect.
			if(aTexture)
			{
				GUI.DrawTexture(new Rect(0,0,64,64),aTexture);				
			}
		}
	}
	
	/// <summary>
	/// A saved rotation still equal to Quaternion.identity, the component's default, is read as
	/// nothing saved and falls back to the default framing. Saved positions are offsets from the
	/// character, so they are added back to its current position. For the full type the projection
	/// mode and field of view of FullAvatarCam are restored too.
	/// </summary>
	void LoadObjCameraProperty(CameraRenderProperty property)
	{
		if(RenderTargetType == ERenderTargetType.EFullRenderTarget)
		{
			if(property.FullCameraRot == Quaternion.identity)
			{
				gameObject.camera.transform.position = CharacterObj.transform.position + CharacterObj.transform.forward;
				gameObject.camera.transform.LookAt(CharacterObj.transform.position);
			}
			else
			{
				gameObject.camera.transform.position = property.FullCameraPos + CharacterObj.transform.position;
				gameObject.camera.transform.rotation = property.FullCameraRot;
				FullAvatarCam.orthographicSize = property.FullCameraOrthoGraphicSize;
				FullAvatarCam.isOrthoGraphic = !property.FullCameraIsProjection;
				FullAvatarCam.fieldOfView = property.FullCameraProjFov;
			}
		}
		else if(RenderTargetType == ERenderTargetType.EHalfRenderTarget)
		{
			if(property.HalfCameraRot == Quaternion.identity)
			{
				gameObject.camera.transform.position = CharacterObj.transform.position + CharacterObj.transform.forward;
				gameObject.camera.transform.LookAt(CharacterObj.transform.position);
			}
			else
			{
				gameObject.camera.transform.position = property.HalfCameraPos + CharacterObj.transform.position;
				gameObject.camera.transform.rotation = property.HalfCameraRot;
				FullAvatarCam.orthographicSize = property.HalfCameraOrthoGraphicSize;
				gameObject.camera.isOrthoGraphic = !property.HalfCameraIsProjection;
			}
		}
		else if( RenderTargetType == ERenderTargetType.EHeadRenderTarget)
		{
			if(property.HeadCameraRot == Quaternion.identity)
			{
				gameObject.camera.transform.position = CharacterObj.transform.position + CharacterObj.transform.forward;
				gameObject.camera.transform.LookAt(CharacterObj.transform.position);
			}
			else
			{
				gameObject.camera.transform.position = property.HeadCameraPos + CharacterObj.transform.position;
				gameObject.camera.transform.rotation = property.HeadCameraRot;
				FullAvatarCam.orthographicSize = property.HeadCameraOrthoGraphicSize;
				gameObject.camera.isOrthoGraphic = !property.HeadCameraIsProjection;
			}
		}

		// Light is applied only when the saved flag is on; the light component is the one on the
		// property's character.
		if(property._isOpenLight){
			if(GetCharacterLight(property) != null){
				GetCharacterLight(property).ShowType = property._showType;
				GetCharacterLight(property).lightColor0 = property._lightColor0;
				GetCharacterLight(property).lightColor1 = property._lightColor1;
				GetCharacterLight(property).lightDir0 = property._lightDir0;
				GetCharacterLight(property).lightDir1 = property._lightDir1;
				GetCharacterLight(property).SelfIllum = property._SelfIllum;
				GetCharacterLight(property).openLight();
			}
		}
	}

	/// <summary>
	/// With no saved property, FullAvatarCam snaps onto its parent camera with zero local offset
	/// and rotation; with one, the parent camera is moved instead and the render camera keeps its
	/// local pose.
	/// </summary>
	void CameraInit()
	{
		CameraRenderProperty cameraRenderProperty = CharacterObj.GetComponent<CameraRenderProperty>();
		if(cameraRenderProperty == null)
		{
			FullAvatarCam.transform.localPosition = Vector3.zero;
			FullAvatarCam.transform.localRotation =  Quaternion.identity;
		}
		else
		{
			LoadObjCameraProperty(cameraRenderProperty);
		}
	}

	/// <summary>
	/// Copies every value into CameraTemProperty as plain fields: vectors per component and
	/// quaternions as x, y, z, w, so whatever rebuilds them must use the same order. All three
	/// target types are written, not only the current one.
	/// </summary>
	public void SetProperty(CameraTemProperty tem, CameraRenderProperty property){
		tem.HeadCameraPosX = property.HeadCameraPos.x;
		tem.HeadCameraPosY = property.HeadCameraPos.y;
		tem.HeadCameraPosZ = property.HeadCameraPos.z;
		tem.HeadCameraRotX = property.HeadCameraRot.x;
		tem.HeadCameraRotY = property.HeadCameraRot.y;
		tem.HeadCameraRotZ = property.HeadCameraRot.z;
		tem.HeadCameraRotW = property.HeadCameraRot.w;
		tem.HeadCameraIsProjection = property.HeadCameraIsProjection;
		tem.HeadCameraOrthoGraphicSize = property.HeadCameraOrthoGraphicSize;
		tem.HeadCameraProjFov = property.HeadCameraProjFov;
		
		tem.HalfCameraPosX = property.HalfCameraPos.x;
		tem.HalfCameraPosY = property.HalfCameraPos.y;
		tem.HalfCameraPosZ = property.HalfCameraPos.z;
		tem.HalfCameraRotX = property.HalfCameraRot.x;
		tem.HalfCameraRotY = property.HalfCameraRot.y;
		tem.HalfCameraRotZ = property.HalfCameraRot.z;
		tem.HalfCameraRotW = property.HalfCameraRot.w;
		tem.HalfCameraIsProjection = property.HalfCameraIsProjection;
		tem.HalfCameraOrthoGraphicSize = property.HalfCameraOrthoGraphicSize;
		tem.HalfCameraProjFov = property.HalfCameraProjFov;
		
		tem.FullCameraPosX = property.FullCameraPos.x;
		tem.FullCameraPosY = property.FullCameraPos.y;
		tem.FullCameraPosZ = property.FullCameraPos.z;
		tem.FullCameraRotX = property.FullCameraRot.x;
		tem.FullCameraRotY = property.FullCameraRot.y;
		tem.FullCameraRotZ = property.FullCameraRot.z;
		tem.FullCameraRotW = property.FullCameraRot.w;
		tem.FullCameraIsProjection = property.FullCameraIsProjection;
		tem.FullCameraOrthoGraphicSize = property.FullCameraOrthoGraphicSize;
		tem.FullCameraProjFov = property.FullCameraProjFov;
		
		tem.FullRenderWidth = property.FullRenderWidth;
		tem.FullRenderHeight = property.FullRenderHeight;

		// With a CharacterLight on the character, its live values are saved and the flag is set,
		// so a later load reapplies them; otherwise the component's own light fields are saved
		// with the flag off. Colours map r, g, b, a to X, Y, Z, W, and each direction's W is
		// written as 0.
		CharacterLight _characterLight = property.gameObject.GetComponent<CharacterLight>();
		if(_characterLight != null){
			tem._isOpenLight = true;
			// The local only tests for the component; the values are read through
			// GetCharacterLight, which also caches it in the field for later loads.
			tem._lightColor0X = GetCharacterLight(property).lightColor0.r;
			tem._lightColor0Y = GetCharacterLight(property).lightColor0.g;
			tem._lightColor0Z = GetCharacterLight(property).lightColor0.b;
			tem._lightColor0W = GetCharacterLight(property).lightColor0.a;
			tem._lightColor1X = GetCharacterLight(property).lightColor1.r;
			tem._lightColor1Y = GetCharacterLight(property).lightColor1.g;
			tem._lightColor1Z = GetCharacterLight(property).lightColor1.b;
			tem._lightColor1W = GetCharacterLight(property).lightColor1.a;
			tem._lightDir0X = GetCharacterLight(property).lightDir0.x;
			tem._lightDir0Y = GetCharacterLight(property).lightDir0.y;
			tem._lightDir0Z = GetCharacterLight(property).lightDir0.z;
			tem._lightDir0W = 0;
			tem._lightDir1X = GetCharacterLight(property).lightDir1.x;
			tem._lightDir1Y = GetCharacterLight(property).lightDir1.y;
			tem._lightDir1Z = GetCharacterLight(property).lightDir1.z;
			tem._lightDir1W = 0;
			tem._SelfIllum = GetCharacterLight(property).SelfIllum;
			tem._showType = (int)GetCharacterLight(property).ShowType;
		}else{
			tem._isOpenLight = false;
			tem._lightColor0X = property._lightColor0.r;
			tem._lightColor0Y = property._lightColor0.g;
			tem._lightColor0Z = property._lightColor0.b;
			tem._lightColor0W = property._lightColor0.a;
			tem._lightColor1X = property._lightColor1.r;
			tem._lightColor1Y = property._lightColor1.g;
			tem._lightColor1Z = property._lightColor1.b;
			tem._lightColor1W = property._lightColor1.a;
			tem._lightDir0X = property._lightDir0.x;
			tem._lightDir0Y = property._lightDir0.y;
			tem._lightDir0Z = property._lightDir0.z;
			tem._lightDir0W = 0;
			tem._lightDir1X = property._lightDir1.x;
			tem._lightDir1Y = property._lightDir1.y;
			tem._lightDir1Z = property._lightDir1.z;
			tem._lightDir1W = 0;
			tem._SelfIllum = property._SelfIllum;
			tem._showType = (int)property._showType ;
		}
	}
	
	void OnDestroy()
	{
	    if (CharacterObj)
	    {
	        CharacterObj.layer = 0;
	    }
	}
	
	/// <summary>
	/// Sets the layer on parentObj and its descendants; GetComponentsInChildren skips inactive
	/// children, so those keep their old layer. Returns false only for a null parent.
	/// </summary>
	public bool SetObjAllChildLayer(GameObject parentObj,int layer)
	{
		if(parentObj == null)
		{
			return false;
		}
		
		parentObj.layer = layer;
		
		Transform[] transforms	=	parentObj.GetComponentsInChildren<Transform>();
		foreach(Transform child in transforms)
		{
			child.gameObject.layer	=	layer;
		}
		
		return true;
	}

	/// <summary>
	/// 将一个物体挂接到另一个物体上
	/// </summary>
	public bool AttachObjectTo(GameObject obj, string attachNodeName, GameObject attachmentModel, string attachPointName, bool isClean)
	{
		// Returns false for a null node name or target; otherwise the attachment is unparented and
		// the search runs over the target's active transforms.
		if(attachNodeName == null)
		{
			return false;
		}
		
		// find target dummy
		if(obj == null)
		{
			return false;
		}
		
		if(attachmentModel != null)
		{
			// 如果挂载物已经有自己的父节点，先脱离父节点，然后再移动到自己身上，否则可能会出现自转动画问题的
			Transform transAttach = attachmentModel.transform;
			if(transAttach != null && transAttach.parent != null)
			{
				attachmentModel.transform.parent = null;
			}
		}
		
		// find transform
		Transform[] transforms	=	obj.GetComponentsInChildren<Transform>();
		return AttackObjectTo(transforms, attachNodeName, attachmentModel, attachPointName, isClean);
	}
	
	private static bool AttackObjectTo(Transform[] transforms, string attachNodeName, GameObject attachmentModel, string attachPointName, bool isClean)
	{
		// Nodes named attachNodeName are tried in turn; for each one the code optionally clears
		// its children, then snaps the attachment so its attach point sits on the node. The result
		// is true only when children were cleared, so an attach with nothing cleared returns
		// false, as do a missing node, a null attachment or a missing attach point.
		bool	clearAttached   =	false;

		foreach (Transform transform in transforms) 
		{    
			if (transform.name == attachNodeName) 
			{
				if (isClean)
				{
					int childCount	=	transform.childCount;
					for (int i = 0; i < childCount; ++i)
					{
						Transform child	=	transform.GetChild(i);
						if(child.gameObject == null)
						{
							continue;
						}
						
						MeshRenderer oldMeshRenderer = child.gameObject.GetComponent<MeshRenderer>();
						if(oldMeshRenderer != null)
						{
							// Destroy is deferred to the end of the frame, so disabling the
							// renderer hides the child at once and the indices stay valid while
							// the loop keeps calling GetChild.
							oldMeshRenderer.enabled = false;
							GameObject.Destroy(oldMeshRenderer.gameObject);
							clearAttached   =	true;
						}
						else
						{
							if(child.gameObject == attachmentModel)
							{
								// An attachment that is already a direct child here ends the
								// method without attaching, after earlier children were queued for
								// destruction.
								return false;
							}
							
							// 在编辑器环境下这个父节点下面的子节点都是临时的，可以删掉
							GameObject.Destroy(child.gameObject);
							clearAttached   =	true;
						}
					}
				}
				
				if(attachmentModel == null)
				{
					return false;
				}
				
				// Resetting the attachment to the origin makes the attach point's world pose equal
				// its pose inside the model, which the rotation and offset steps below depend on.
				attachmentModel.transform.position = Vector3.zero;
				attachmentModel.transform.rotation = Quaternion.identity;
				
				// This search includes inactive children, unlike the node search.
				Transform[] subTransforms	=	attachmentModel.GetComponentsInChildren<Transform>(true);
				foreach(Transform subTransform in subTransforms)
				{
					if(subTransform.name == attachPointName)
					{
						transform.transform.localScale = Vector3.one;
						attachmentModel.SetActive(true);
						
						// Setting parent keeps world scale by changing localScale, so the model's
						// local scale is saved here and restored after parenting.
						Vector3 localScale	=	attachmentModel.transform.localScale;
						
						attachmentModel.transform.parent        =   transform;
						attachmentModel.transform.localPosition	=   Vector3.zero;
						
						// With the model at identity, the attach point's world rotation is its
						// rotation r inside the model; setting the model to node * inverse(r)
						// turns the attach point to node * inverse(r) * r, the node's own
						// rotation.
						Quaternion a = Quaternion.Inverse(subTransform.rotation);
						attachmentModel.transform.rotation		=   transform.rotation * a;
		
						attachmentModel.transform.localScale	=	localScale;
												
						// v is the attach point's offset in node space with the model at the node
						// origin, and moving the model by -v puts that point on the node: a point
						// 0.2 above the model root gives v (0,0.2,0) and localPosition (0,-0.2,0).
						Vector3 v = transform.transform.InverseTransformPoint(subTransform.transform.position);
						attachmentModel.transform.localPosition	=	-v;

						return clearAttached;
					}
				}
			}
		}
		
		return false;
	}
}
