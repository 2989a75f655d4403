/*
 * Per-character store of preview settings: camera framing for each of the head, half and full
 * targets, full render size, model and shadow values, and character light values. CameraRender
 * adds it when missing, fills the current target's fields on Shift+S and reads them back when the
 * character or target changes.
 */
using UnityEngine;

public class CameraRenderProperty : MonoBehaviour 
{
	//Camera
	public bool	HeadCameraIsProjection = false;
	public bool	HalfCameraIsProjection = false;
	public bool	FullCameraIsProjection = false;
	
	
	//Camera Position
	public Vector3 HeadCameraPos		=    Vector3.zero;
	/// <summary>
	/// CameraRender reads a rotation still equal to this identity default as nothing saved and uses
	/// its default framing instead.
	/// </summary>
	public Quaternion HeadCameraRot 	=	Quaternion.identity;
	public float HeadCameraOrthoGraphicSize		=	8.5f;
	public float	HeadCameraProjFov		=	60;
	
	public Vector3 HalfCameraPos		=	Vector3.zero;
	public Quaternion HalfCameraRot 	=	Quaternion.identity;
	public float HalfCameraOrthoGraphicSize		=	8.5f;
	public float	HalfCameraProjFov		=	60;
	
	public Vector3 FullCameraPos		=	 Vector3.zero;
	public Quaternion FullCameraRot =	Quaternion.identity;
	/// <summary>
	/// Each mode saves its own field of view; the game's full avatar reads this one.
	/// </summary>
	public float	FullCameraProjFov		=	60;
	public float FullCameraOrthoGraphicSize		=	8.5f;
	
	public int	FullRenderWidth		=	500;
	public int	FullRenderHeight		=	500;
	
	//Model
	public Vector3 ModelPos			=	new Vector3 (38, -184, -170);
	public Vector3 ModelRot			=	new Vector3 (0, 165, -0);
	public float ModelSize		=	160;
	//Shadow Light
	public bool _isOpenShadow = false;
	public Vector3 _shadowLightDir = new Vector3(45,235,-20);

	// Open Light
	//光照设置
	public bool _isOpenLight = false;
	/// <summary>
	/// These light fields reach the character's CharacterLight only while _isOpenLight is true.
	/// </summary>
	public CharacterLight.CharacterType _showType = CharacterLight.CharacterType.Player;
	
	//亮部颜色
	public Color _lightColor0 = new Color(1f,164f/255f,94f/255f,0f);
	//暗部颜色
	public Color _lightColor1 = new Color(214f/255f,226f/255f,1f,0f);
	//亮部方向
	public Vector4 _lightDir0 = new Vector4(1.4f,-2.1f,-1.3f,0f); 
	//暗部方向
	public Vector4 _lightDir1 = new Vector4(2f,0.7f,6f,0f); 
	//自发光强度
	public float _SelfIllum = 0.1f;
}
