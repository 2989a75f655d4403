/*
 * Caches recoloured copies of UI atlases, with one dictionary per effect keyed by the source atlas
 * name. GetAtals picks the effect from AtlasSwitchType. The first request for an atlas and effect
 * clones the atlas and its sprite material, swaps in a matching shader, parents the clone under
 * the manager's GameObject and stores it; later requests return the cached clone. RemoveAtTexture
 * walks all three caches and destroys the clone whose material uses a given texture. The manager
 * is a singleton created on first access.
 */
using System.Collections.Generic;
using UnityEngine;


public enum AtlasSwitchType
{
	AtlasType_NORMAL,		// 正常atlas
	AtlasType_HightLight,	//高光
	AtlasType_Darkle,		//变暗
	AtlasType_Gray,			//灰色
	/// <summary>
	/// GRAY, ILT_Grey and AST_GREY have the same value as AtlasType_Gray, so passing any of them
	/// reaches the gray case.
	/// </summary>
	GRAY = AtlasType_Gray,
	ILT_Grey = AtlasType_Gray,
	AST_GREY = AtlasType_Gray,
}


/// <summary>
/// UIAtals 管理类
/// </summary>
public class ExUIAtlasManager : MonoBehaviour
{
	//静态实例
	static protected ExUIAtlasManager mInstance;	
	
	//静态实例
	static public ExUIAtlasManager instance
	{
		get
		{
			// The object is created on first access and kept across scene loads, so all three
			// caches last for the whole session.
			if (mInstance == null)
			{
				GameObject go = new GameObject("UIAtlas");
				mInstance = go.AddComponent<ExUIAtlasManager>();
				DontDestroyOnLoad(go);
			}

			return mInstance;
		}
	}

	// 高光列表
	protected Dictionary<string,UIAtlas> mLightAtlasList = new Dictionary<string, UIAtlas>();

	// 变暗列表
	protected Dictionary<string,UIAtlas> mDarkleAtlasList = new Dictionary<string, UIAtlas>();

	// 灰度列表
	protected Dictionary<string,UIAtlas> mGrayAtlasList = new Dictionary<string, UIAtlas>();
	

	// 获取相应的材质类型
	public UIAtlas GetAtals(UIAtlas atlas,AtlasSwitchType atlasType,string panelName="")
	{
		switch(atlasType)
		{
		case AtlasSwitchType.AtlasType_HightLight :		// 高光
			return GetLighAtlas(atlas,panelName);
		case AtlasSwitchType.AtlasType_Darkle :			// 变暗
			return GetDarkleAtlas(atlas);
		case AtlasSwitchType.AtlasType_Gray :
			return GetGrayAtlas(atlas);
		}

		// AtlasType_NORMAL, or any value not listed above, ends here and returns null rather than
		// the source atlas.
		return null;
	}

	// 获取高光材质 
	protected UIAtlas GetLighAtlas(UIAtlas atlas,string panelName="")
	{
		if (atlas == null)
			return null;

		string lightAtlasName = string.Format("{0}_Light",atlas.name);
		UIAtlas lightAtlas = null;
		// The key is the source atlas name, so two atlases that share a name also share one clone.
		// panelName is not used in the lookup.
		if (mLightAtlasList.ContainsKey(atlas.name))
		{
			lightAtlas = mLightAtlasList[atlas.name];
			return lightAtlas;
		}

		//创建新的材质
		lightAtlas = Instantiate(atlas) as UIAtlas;
		lightAtlas.name = lightAtlasName;
		lightAtlas.transform.parent = gameObject.transform;
		lightAtlas.transform.localPosition = Vector3.zero;
		lightAtlas.transform.localScale = Vector3.one;
		lightAtlas.transform.localRotation = new Quaternion(0f,0f,0f,0f);		
		// The material is cloned as well, so changing the shader affects only the copy and leaves
		// the source atlas's material as it was.
		Material lightMat = Instantiate(lightAtlas.spriteMaterial) as Material;
		lightMat.shader = Shader.Find("Unlit/Transparent Colored(Light)");
		lightAtlas.spriteMaterial = lightMat;

		mLightAtlasList.Add(atlas.name,lightAtlas);

		return lightAtlas;
	}

	// 获取变暗材质
	protected UIAtlas GetDarkleAtlas(UIAtlas atlas)
	{
		if (atlas == null)
			return null;
		
		string DarkleAtlasName = string.Format("{0}_Darkle",atlas.name);
		UIAtlas DarkleAtlas = null;
		if (mDarkleAtlasList.ContainsKey(atlas.name))
		{
			DarkleAtlas = mDarkleAtlasList[atlas.name];
			return DarkleAtlas;
		}
		
		//创建新的材质
		DarkleAtlas = Instantiate(atlas) as UIAtlas;
		DarkleAtlas.name = DarkleAtlasName;
		DarkleAtlas.transform.parent = gameObject.transform;
		DarkleAtlas.transform.localPosition = Vector3.zero;
		DarkleAtlas.transform.localScale = Vector3.one;
		DarkleAtlas.transform.localRotation = new Quaternion(0f,0f,0f,0f);		
		Material DarkleMat = Instantiate(DarkleAtlas.spriteMaterial) as Material;
		// Same steps as the highlight path, except for the shader name and the cache that stores
		// the result.
		DarkleMat.shader = Shader.Find("Unlit/Transparent Colored(Darkle)");
		DarkleAtlas.spriteMaterial = DarkleMat;
		
		mDarkleAtlasList.Add(atlas.name,DarkleAtlas);
		
		return DarkleAtlas;
	}
	// 获取灰度材质
	protected UIAtlas GetGrayAtlas(UIAtlas atlas)
	{
		if (atlas == null)
			return null;
		string grayAtlasName = string.Format("{0}_Gray",atlas.name);
		UIAtlas grayAtlas = null;
		if (mGrayAtlasList.ContainsKey(atlas.name))
		{
			grayAtlas = mGrayAtlasList[atlas.name];
			return grayAtlas;
		}
		
		//创建新的材质
		grayAtlas = Instantiate(atlas) as UIAtlas;
		grayAtlas.name = grayAtlasName;
		grayAtlas.transform.parent = gameObject.transform;
		grayAtlas.transform.localPosition = Vector3.zero;
		grayAtlas.transform.localScale = Vector3.one;
		grayAtlas.transform.localRotation = new Quaternion(0f,0f,0f,0f);		
		Material grayMat = Instantiate(grayAtlas.spriteMaterial) as Material;
		// Same steps as the highlight path, except for the shader name and the cache that stores
		// the result.
		grayMat.shader = Shader.Find("Unlit/Transparent Colored(Gray)");
		grayAtlas.spriteMaterial = grayMat;
		
		mGrayAtlasList.Add(atlas.name,grayAtlas);
		
		return grayAtlas;
	}

	/// <summary>
	/// 根据材质删除缓存的atlas对象
	/// </summary>
	public void RemoveAtTexture(Texture texture)
	{
		if (texture == null)
			return;
		//删除高光统一材质列表相应texture
		RemoveAtlasAtTexture(texture,ref mLightAtlasList);
		//删除变暗统一材质列表相应texture
		RemoveAtlasAtTexture(texture,ref mDarkleAtlasList);
		//删除灰色统一材质列表相应texture
		RemoveAtlasAtTexture(texture,ref mGrayAtlasList);
	}

	protected void RemoveAtlasAtTexture(Texture texture,ref Dictionary<string,UIAtlas> atlasList)
	{
		string removeKey = null;
		foreach(KeyValuePair<string,UIAtlas> itor in atlasList)
		{
			// A match means this cached clone renders from the given texture.
			if (itor.Value != null && itor.Value.spriteMaterial != null && itor.Value.spriteMaterial.mainTexture == texture)
			{
				//删除atlas缓存列表中的对象
				removeKey = itor.Key;
				//释放引用
				itor.Value.spriteMaterial.mainTexture = null;
				//删除ui atlas对象，及其材质
				GameObject.Destroy(itor.Value.gameObject);

				// At most one entry per dictionary is removed. The key is removed after the loop,
				// because changing a dictionary while enumerating it throws.
				break;
			}
		}
		if (removeKey != null)
		{
			atlasList.Remove(removeKey);
		}
	}


}
