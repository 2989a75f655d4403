/*
 * Lights a character through material properties instead of scene lights: openLight picks a
 * skinned mesh renderer, sets its material's shader by character type, then writes the two
 * colours, normalized directions and self-illumination. It runs on Start and again whenever
 * CameraRender applies saved light. The colour, direction and self-illumination setters only store
 * values, which reach the material at the next openLight, while ShowType swaps the shader at once
 * once a material is known.
 */
using UnityEngine;

//光设置统一写，光效不受此脚本影响。
//角色光照
public class CharacterLight : MonoBehaviour {

	public enum CharacterType{
		Player,
		NPC,
		Monster,
	}

	//亮部颜色
	[SerializeField]private Color _lightColor0;
	//暗部颜色
	[SerializeField]private Color _lightColor1;
	//亮部方向
	[SerializeField]private Vector4 _lightDir0; 
	//暗部方向
	[SerializeField]private Vector4 _lightDir1; 
	//自发光强度
	[SerializeField]private float _SelfIllum;
/// <summary>
	/// Type of the show
	/// </summary>
	[SerializeField]private CharacterType _showType;
	private Material _mat;

	public CharacterType ShowType{
		get{
			return _showType;
		}
		set{
			// The shader only swaps on a real change; before openLight finds a material the swap is
			// skipped and openLight applies it later.
			if(_showType != value){
				_showType = value;
				if(_mat != null) changeShader();
			}
		}
	}

	public float SelfIllum{
		get{
			return _SelfIllum;
		}
		set{
			_SelfIllum = value;
		}
	}
	
	public Color lightColor0{
		get{
			return _lightColor0;
		}
		set{
			_lightColor0 = value;
		}
	}
	
	public Color lightColor1{
		get{
			return _lightColor1;
		}
		set{
			_lightColor1 = value;
		}
	}

	public Vector4 lightDir0{
		get{
			return _lightDir0;
		}
		set{
			_lightDir0 = value;
		}
	}
	
	public Vector4 lightDir1{
		get{
			return _lightDir1;
		}
		set{
			_lightDir1 = value;
		}
	}

	public void openLight(){
		SkinnedMeshRenderer skin =null;
		SkinnedMeshRenderer[] skinMeshs=gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
		if(skinMeshs==null) return;
		
		if(skinMeshs.Length <= 0) return;
		
		// The loop keeps the last renderer that has a mesh: of three renderers where the third has
		// none, the second is used; with none, nothing changes.
		for(int i=0;i<skinMeshs.Length;i++)
		{
			if(skinMeshs[i].sharedMesh==null)
			{
				continue;
			}
			
			if(skinMeshs[i].sharedMesh == null)
			{
				continue;
			}
			
			skin=skinMeshs[i];
		}
		if(skin == null){
			return;
		}
		// Renderer.material gives this renderer its own material instance, so the changes below
		// stay off the shared material asset.
		_mat = skin.material;
		if(_mat == null){
			return;
		}
		changeShader();
		updateMaterial();
	}

	void Start(){
		openLight();
	}

	void changeShader(){
		if(_showType == CharacterType.Player){
			_mat.shader = Shader.Find("Custom/Mobile/Mobile_VertexLit(Light)");
		}else if(_showType == CharacterType.NPC){
			_mat.shader = Shader.Find("Custom/Mobile/Mobile_VertexLit(NPCLight)");
		}else if(_showType == CharacterType.Monster){
			_mat.shader = Shader.Find("Custom/Mobile/Mobile_VertexLit(MonsterLight)");
		}
	}

	void updateMaterial(){
		if(_mat == null) return;
		// Directions are normalized as 4D vectors, so (3,0,4,0) becomes (0.6,0,0.8,0).
		Vector4 lightDir0N = Vector4.Normalize(_lightDir0);
		Vector4 lightDir1N = Vector4.Normalize(_lightDir1);
		_mat.SetColor("_LightColor00", _lightColor0);
		_mat.SetColor("_LightColor01", _lightColor1);
		_mat.SetVector("_LightDir00", lightDir0N);
		_mat.SetVector("_LightDir01", lightDir1N);
		_mat.SetFloat("_SelfIllum",_SelfIllum);
	}
}
