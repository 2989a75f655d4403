/*
 * Packs same-sized icons into one shared RenderTexture and gives callers a material and a UV rect
 * for each icon path. Callers first register named loader delegates. getIcon then reserves a grid
 * cell, returns its UV at once, and blits the loaded texture into that cell when the loader calls
 * back. releaseItem drops one reference, and icons left with no references keep their pixels in an
 * unused pool until their cell is needed again. A persistent lifecycle component rebuilds the
 * texture after it is lost and frees the clear texture on pause.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class RenderTextureIconAtlas
{
	public delegate void Texture2DLoadedDelegate(Texture2D tex);

	public delegate void Texture2DLoaderDelegate(string path, Texture2DLoadedDelegate onLoaded);

	/// <summary>
	/// Book-keeping for one atlas cell: the path and loader name that fill it, its pixel origin,
	/// its UV rect and a reference count. Instances are pooled in a static stack shared by every
	/// atlas, so create and destroy recycle objects instead of allocating new ones.
	/// </summary>
	private class IconData
	{
		public string path { get { return mPath; } set { mPath = value; } }
		public string loader { get { return mLoader; } }
		public int x { get { return mX; } }
		public int y { get { return mY; } }
		public Rect uv { get { return mUV; } }
		public int refCount { get { return mRefCount; } }

		public IconData retain()
		{
			mRefCount++;
			return this;
		}

		/// <summary>
		/// Returns true while other holders remain; false tells the caller the icon has just become
		/// unused.
		/// </summary>
		public bool release()
		{
			mRefCount--;
			return mRefCount > 0;
		}

		public void destroy()
		{
			mPath = null;
			mRefCount = 0;
			// Once pushed, create may hand this same object out for another path, so no dictionary
			// may still hold it.
			cached_instances.Push(this);
		}

		private IconData() {}
		static private Stack<IconData> cached_instances = new Stack<IconData>();
		static public IconData create(string path, string loader, int x, int y, Rect uv)
		{
			// The reference count is not set here: pooled objects come back at 0 from destroy, new
			// ones start at 0, and callers add the first reference with retain.
			IconData instance = cached_instances.Count > 0 ? cached_instances.Pop() : new IconData();
			instance.mPath = path;
			instance.mLoader = loader;
			instance.mX = x;
			instance.mY = y;
			instance.mUV = uv;
			return instance;
		}

		private string mPath;
		private string mLoader;
		private int mX;
		private int mY;
		private Rect mUV;
		private int mRefCount;
	}

	private int mIconSize = 92;
	private int mRenderTextureWidth = 1024;
	private int mRenderTextureHeight = 1024;
	private int mMargin = 1;

	private RenderTextureIconAtlasLifeCircle mLifeCircle;
	private Texture2D mClearTexture;
	private RenderTexture mRenderTexture;
	private Material mBlitMaterial;
	private int mMaterialParamId;
	private Material mDefaultMaterial;
	private Dictionary<string, Material> mMaterials = new Dictionary<string, Material>();
	/// <summary>
	/// Icons with at least one reference, keyed by path.
	/// </summary>
	private Dictionary<string, IconData> mCurrentIcons = new Dictionary<string, IconData>();
	/// <summary>
	/// Icons with no references whose pixels may still be in the texture; once the grid is full,
	/// their cells are the ones reused.
	/// </summary>
	private Dictionary<string, IconData> mUnusedIcons = new Dictionary<string, IconData>();
	private Dictionary<string, Texture2DLoaderDelegate> mLoaders = new Dictionary<string, Texture2DLoaderDelegate>();

	private float mWidthDiv;
	private float mHeightDiv;
	private float mSizeX;
	private float mSizeY;
	/// <summary>
	/// Pixel origin of the next unused cell, advanced by getNewIconPosition.
	/// </summary>
	private int mCurX;
	private int mCurY;
	
	public RenderTextureIconAtlas(int rendertextureWidth, int renderTextureHeight, int iconSize, int margin)
	{
		mRenderTextureWidth = rendertextureWidth;
		mRenderTextureHeight = renderTextureHeight;
		mIconSize = iconSize;
		mMargin = margin;

		mRenderTexture = new RenderTexture(mRenderTextureWidth, mRenderTextureHeight, 0, RenderTextureFormat.ARGB32);
		mRenderTexture.name = "icon atlas rendertexture";
		mRenderTexture.Create();
		// Fills the new texture with transparent pixels by stretching the 2x2 clear texture over
		// it.
		mRenderTexture.DiscardContents(true, true);
		Graphics.Blit(clearTexture, mRenderTexture);

		mBlitMaterial = new Material(Shader.Find("RenderTextureShader/Draw Width Rect"));
		mMaterialParamId = Shader.PropertyToID("_DrawRect");
		mDefaultMaterial = new Material(Shader.Find("Unlit/Transparent Colored"));
		mDefaultMaterial.mainTexture = mRenderTexture;

		// Reciprocals turn pixel positions into UV units; with a texture 1024 wide and icon size
		// 92, mSizeX is 92/1024 ≈ 0.0898.
		mWidthDiv = 1.0f / mRenderTextureWidth;
		mHeightDiv = 1.0f / mRenderTextureHeight;
		mSizeX = mIconSize * mWidthDiv;
		mSizeY = mIconSize * mHeightDiv;

		var lifeCircle = RenderTextureIconAtlasLifeCircle.Instance;
		mLifeCircle = lifeCircle;
		lifeCircle.onAppPause += onAppPause;
		lifeCircle.onAppResume += checkRenderTexture;
		lifeCircle.onUpdate += checkRenderTexture;
	}

	~RenderTextureIconAtlas()
	{
		dispose();
	}

	public void dispose()
	{
		// The cast to object skips Unity's overloaded null check, so the handlers are still
		// removed even if the component has already been destroyed.
		if ((object)mLifeCircle != null)
		{
			mLifeCircle.onAppPause -= onAppPause;
			mLifeCircle.onAppResume -= checkRenderTexture;
			mLifeCircle.onUpdate -= checkRenderTexture;
			mLifeCircle = null;
		}
		destroy<Texture2D>(ref mClearTexture);
		destroy<RenderTexture>(ref mRenderTexture);
		destroy<Material>(ref mBlitMaterial);
		destroy<Material>(ref mDefaultMaterial);
		if (mMaterials != null)
		{
			foreach (var pair in mMaterials)
			{
				if (pair.Value != null)
					Object.Destroy(pair.Value);
			}
			mMaterials.Clear();
			mMaterials = null;
		}
		if (mCurrentIcons != null)
		{
			foreach (var pair in mCurrentIcons)
			{
				pair.Value.destroy();
			}
			mCurrentIcons.Clear();
			mCurrentIcons = null;
		}
		if (mUnusedIcons != null)
		{
			foreach (var pair in mUnusedIcons)
			{
				pair.Value.destroy();
			}
			mUnusedIcons.Clear();
			mUnusedIcons = null;
		}
	}

	/// <summary>
	/// Unity's null check treats a destroyed object as null, so it is not destroyed twice; the ref
	/// parameter also clears the caller's field.
	/// </summary>
	private void destroy<T>(ref T obj) where T:Object
	{
		if (obj != null)
		{
			Object.Destroy(obj);
			obj = null;
		}
	}

	public void registerLoader(string loader, Texture2DLoaderDelegate loadMethod)
	{
		if (!string.IsNullOrEmpty(loader) && loadMethod != null)
		{
			mLoaders.Remove(loader);// if contains key, remove it, then add again
			mLoaders.Add(loader, loadMethod);
		}
	}

	public void unregisterLoader(string loader)
	{
		mLoaders.Remove(loader);
	}

	/// <summary>
	/// Adds a material sampling the atlas under a chosen name, for the getIcon overload that takes
	/// mat. Returns false for a null shader or a name already taken.
	/// </summary>
	public bool addMaterial(string mat, Shader shader)
	{
		// check parameters
		if (shader == null || mMaterials.ContainsKey(mat))
			return false;
		// add material
		Material material = new Material(shader);
		material.mainTexture = mRenderTexture;
		mMaterials.Add(mat, material);
		return true;
	}

	public bool getIcon(string path, string loader, out Material material, out Rect uv)
	{
		return get_icon(path, loader, null, out material, out uv);
	}

	public bool getIcon(string path, string loader, string mat, out Material material, out Rect uv)
	{
		return get_icon(path, loader, mat, out material, out uv);
	}

	public void releaseItem(string path)
	{
		release_icon(path);
	}

	/// <summary>
	/// Gives the material (the named one, or the default for null) and the cell of the icon at path,
	/// adding a reference. A current icon is shared; an unused one with the same path comes back
	/// with its pixels; otherwise a new cell is taken and the loader draws the icon into it when the
	/// texture arrives. Returns false for an unknown material or loader, or when no cell is free.
	/// </summary>
	private bool get_icon(string path, string loader, string mat, out Material material, out Rect uv)
	{
		uv = new Rect();
		material = null;
		if (string.IsNullOrEmpty(path))
			return false;
		if (mat == null)
			material = mDefaultMaterial;
		else if (!mMaterials.TryGetValue(mat, out material))
			return false;

		IconData data;
		if (mCurrentIcons.TryGetValue(path, out data))
		{
			data.retain();
			uv = data.uv;
			return true;
		}
		if (mUnusedIcons.TryGetValue(path, out data))
		{
			mUnusedIcons.Remove(path);
			mCurrentIcons.Add(path, data.retain());
			uv = data.uv;
			return true;
		}

		Texture2DLoaderDelegate loadMethod;
		if (loader == null || !mLoaders.TryGetValue(loader, out loadMethod))
		{
			Debug.LogError("Cannot find loader : " + loader);
			material = null;
			return false;
		}
		int x, y;
		if (!getNewIconPosition(out x, out y))
		{
			material = null;
			return false;
		}
		// With a 1024 texture, icon 92 and margin 1, the cell at x = 93, y = 0 gets the UV rect
		// (0.0908, 0, 0.0898, 0.0898).
		data = IconData.create(path, loader, x, y, new Rect(x * mWidthDiv, y * mHeightDiv, mSizeX, mSizeY));
		mCurrentIcons.Add(path, data.retain());
		uv = data.uv;
		// The loader may call back later, so until onImgLoaded draws into the cell the caller's uv
		// points at transparent pixels.
		loadMethod(path, (tex) => {
			onImgLoaded(tex, data);
		});
		return true;
	}

	/// <summary>
	/// Paths that are not currently held are ignored. The pixels stay in place so get_icon can
	/// revive the icon without loading it again.
	/// </summary>
	private void release_icon(string path)
	{
		IconData data;
		if (!mCurrentIcons.TryGetValue(path, out data))
			return ;
		if (!data.release())
		{
			mCurrentIcons.Remove(path);
			mUnusedIcons.Add(path, data);
		}
	}

	private void onImgLoaded(Texture2D tex, IconData data)
	{
		// check the icon loaded
		if (tex == null)
		{
			Debug.LogError("Fail to load texture : " + data.path);
			// A failed load draws the clear texture instead, so the cell ends up transparent.
			tex = clearTexture;
		}
		// draw it to render texture
		if (mRenderTexture.IsCreated())
		{
			// Declares that drawing into the texture without discarding it first is intended,
			// because the other cells' pixels must be kept.
			mRenderTexture.MarkRestoreExpected();
			// The cell's UV bounds (xMin, yMin, xMax, yMax) go to the blit shader as _DrawRect.
			mBlitMaterial.SetVector(mMaterialParamId, new Vector4(data.uv.xMin, data.uv.yMin, data.uv.xMax, data.uv.yMax));
			Graphics.Blit(tex, mRenderTexture, mBlitMaterial);
		}
	}

	/// <summary>
	/// Hands out cells left to right and then row by row, stepping icon size plus margin. At
	/// 1024x1024 with icon 92 and margin 1 the step is 93, so x runs 0 to 930 (11 per row) over 11
	/// rows, 121 cells. After the bottom row mCurX is not reset, so every later call takes the
	/// reuse branch. It returns false only when no unused icon is left.
	/// </summary>
	private bool getNewIconPosition(out int x, out int y)
	{
		if (mCurX + mMargin + mIconSize > mRenderTextureWidth)
		{
			mCurY += mMargin + mIconSize;
			if (mCurY + mMargin + mIconSize > mRenderTextureHeight)
			{
				// find the last one
				IconData lastData = null;
				string lastKey = null;
				// Takes whichever entry the dictionary yields first and stops.
				foreach (var pair in mUnusedIcons)
				{
					lastKey = pair.Key;
					lastData = pair.Value;
					break;
				}
				// the last is null, no more place
				if (lastData == null)
				{
					x = -1; y = -1;
					return false;
				}
				x = lastData.x;
				y = lastData.y;
				// The old icon leaves the unused pool, so a later request for its path loads it
				// again into some cell.
				mUnusedIcons.Remove(lastKey);
				// clear
				mBlitMaterial.SetVector(mMaterialParamId, new Vector4(lastData.uv.xMin, lastData.uv.yMin, lastData.uv.xMax, lastData.uv.yMax));
				Graphics.Blit(clearTexture, mRenderTexture, mBlitMaterial);
				lastData.destroy();
				// return
				return true;
			}
			mCurX = 0;
		}
		x = mCurX;
		y = mCurY;
		mCurX += mMargin + mIconSize;
		return true;
	}

	/// <summary>
	/// Created lazily because onAppPause destroys it. Apply(false, true) uploads the pixels and
	/// drops the CPU-side copy.
	/// </summary>
	private Texture2D clearTexture
	{ get {
		if (mClearTexture == null) {
			mClearTexture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
			mClearTexture.SetPixel(0, 0, Color.clear);
			mClearTexture.SetPixel(0, 1, Color.clear);
			mClearTexture.SetPixel(1, 0, Color.clear);
			mClearTexture.SetPixel(1, 1, Color.clear);
			mClearTexture.Apply(false, true);
			mClearTexture.name = "clear texture for icon atlas";
		}
		return mClearTexture;
	}}

	/// <summary>
	/// Runs after the GPU texture was lost. It re-creates and clears the texture, points every
	/// material at it again, and asks each current icon's loader to redraw its cell, drawing clear
	/// pixels when that loader is no longer registered.
	/// </summary>
	private void rebuildRenderTexture()
	{
		mRenderTexture.Create();
		mRenderTexture.DiscardContents(true, true);
		Graphics.Blit(clearTexture, mRenderTexture);
		mDefaultMaterial.mainTexture = mRenderTexture;
		foreach (var pair in mMaterials)
		{
			pair.Value.mainTexture = mRenderTexture;
		}
		foreach (var pair in mCurrentIcons)
		{
			var data = pair.Value;
			Texture2DLoaderDelegate loader;
			if (mLoaders.TryGetValue(data.loader, out loader))
			{
				loader(data.path, (tex) => {
					onImgLoaded(tex, data);
				});
			}
			else
			{
				Debug.LogError("Cannot find loader : " + data.loader);
				onImgLoaded(null, data);
			}
		}
		// Unused icons lost their pixels, so they are re-keyed as "//0//", "//1//" and so on. A
		// lookup by their old path then misses and loads afresh, while their cells stay available
		// for reuse.
		var unusedData = new List<IconData>(mUnusedIcons.Values);
		mUnusedIcons.Clear();
		for (int i = 0, imax = unusedData.Count; i < imax; ++i)
		{
			mUnusedIcons.Add("//" + i + "//", unusedData[i]);
		}
	}

	/// <summary>
	/// Runs every frame and on resume, but rebuilds only once Unity reports the texture is no
	/// longer created.
	/// </summary>
	private void checkRenderTexture()
	{
		if (!mRenderTexture.IsCreated())
		{
			rebuildRenderTexture();
		}
	}

	private void onAppPause()
	{
		Object.Destroy(mClearTexture);
		mClearTexture = null;
	}
}

/// <summary>
/// Hidden component that forwards Unity's Update, pause and resume callbacks as events to every
/// atlas.
/// </summary>
public class RenderTextureIconAtlasLifeCircle : MonoBehaviour
{
	public event System.Action onUpdate;
	public event System.Action onAppPause;
	public event System.Action onAppResume;

	private static RenderTextureIconAtlasLifeCircle singleton_instance;
	/// <summary>
	/// Created on first access, but only in play mode and before quit; after that it returns the
	/// existing instance or null. DontSave keeps it out of saved scenes, and DontDestroyOnLoad
	/// keeps it alive across scene loads.
	/// </summary>
	public static RenderTextureIconAtlasLifeCircle Instance
	{ get {
		if (Application.isPlaying && singleton_instance == null && is_app_running)
		{
			var go = new GameObject("RenderTextureIconAtlasLifeCircle");
			go.hideFlags = HideFlags.DontSave | HideFlags.NotEditable;
			DontDestroyOnLoad(go);
			singleton_instance = go.AddComponent<RenderTextureIconAtlasLifeCircle>();
		}
		return singleton_instance;
	}}

	private static bool is_app_running = true;

	void Update()
	{
		if (onUpdate != null)
			onUpdate();
	}

	void OnApplicationPause(bool isPause)
	{
		// Unity passes true when the app goes to the background and false when it returns.
		if (isPause)
		{
			if (onAppPause != null)
				onAppPause();
		}
		else
		{
			if (onAppResume != null)
				onAppResume();
		}
	}

	void OnApplicationQuit()
	{
		// Keeps Instance from creating a new object while the app shuts down.
		is_app_running = false;
	}
}
