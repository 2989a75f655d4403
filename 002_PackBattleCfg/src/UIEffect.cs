/*
 * Animates a texture effect on an NGUI sprite by moving shader offsets as a tween runs. Awake
 * builds a one-entry atlas on its own object, with a material holding the effect texture and the
 * optional mask, and adds a UISprite that draws it. OnUpdate writes either the main texture offset
 * or the mask offset on one axis, following the tween factor. In NoPlay mode it writes the clamped
 * OffSet on both axes instead, only when it changes. OnDestroy frees the material and the atlas
 * object that Awake created.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/UIAnimation")]
public class UIEffect : UITweener
{
	public Texture mEffectTexture;
	public Texture mMakTexture;
	[SerializeField]
	public PlayType PlayerType = PlayType.NoPlay;
	[SerializeField]
	public MoveType mMoveType = MoveType.X;
	public bool IsMaskMove = false;
	public Vector2 OffSet = Vector2.zero;//类似Pivot的值
	/// <summary>
	/// Last offset written to the material in NoPlay mode; it starts at zero, so a zero OffSet is
	/// not written until OffSet changes.
	/// </summary>
	private Vector2 OldOffSet = Vector2.zero;

	public enum MoveType
	{ 
		X,
		Y,
	}
	public enum PlayType
	{ 
		NoPlay,
		Playe,
		ReversePlay,
	}
	private UISprite sprite;
	private GameObject mAtlasObject;
	private Material mAtlasMaterial;
	void Awake()
	{
		CreateAtlas();
	}
	void OnDestroy()
	{
		if (mAtlasMaterial != null)
		{
			Destroy(mAtlasMaterial);
		}
		if (mAtlasObject != null)
		{
			Destroy(mAtlasObject);
		}
	}
	void CreateAtlas()
	{
		// Without an effect texture no sprite is created, so OnUpdate then does nothing.
		if (mEffectTexture == null)
		{
			return;
		}
		sprite = gameObject.AddComponent<UISprite>();
		GameObject go = new GameObject("TemData");
		mAtlasObject = go;
		UIAtlas mAtlas = go.AddComponent<UIAtlas>();
		// The atlas object outlives scene loads and is destroyed together with this component.
		DontDestroyOnLoad(mAtlas.gameObject);
		if (sprite == null || mAtlas == null)
		{
			return;
		}
		Shader shader = Shader.Find("Custom/UiTest");
		Material material = new Material(shader);
		mAtlasMaterial = material;
		material.SetTexture("_MainTex", mEffectTexture);
		mAtlas.spriteMaterial = material;
		UISpriteData spr = new UISpriteData();
		spr.name = "UVAnim";
		spr.SetBorder(0, 0, 1, 1);
		spr.SetPadding(0, 0, 1, 1);
		mAtlas.spriteList.Add(spr);
		sprite.atlas = mAtlas;
		sprite.spriteName = "UVAnim";
		if (mMakTexture != null)
		{
			material.SetTexture("_Mask", mMakTexture);
		}
	}

	/// <summary>
	/// Starts a TweenPosition on go that runs from its current value to pos; it reads and writes no
	/// UIEffect state.
	/// </summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{

		TweenPosition tween = UITweener.Begin<TweenPosition>(go, duration);
		tween.from = tween.value;
		tween.to = pos;
		return tween;
	}

	override protected void OnUpdate(float factor, bool isFinished)
	{
		if (sprite == null)
		{
			return;
		}
		if (PlayerType != PlayType.NoPlay)
		{
			if (PlayerType == PlayType.ReversePlay)
			{
				// Runs the sweep backwards, so factor 0 gives the end value and factor 1 the start
				// value.
				factor = 1 - factor;
			}
			float vFactor;
			if (mMoveType == MoveType.X)//用来走马灯
			{
				if (!IsMaskMove)
				{
					// Works out to factor*(OffSet.x+1)-1: with OffSet.x 0 the value moves from -1
					// at factor 0 to 0 at factor 1, and with OffSet.x 1 it spans -1 to 1.
					vFactor = 2 * factor * ((OffSet.x + 1) / 2) - 1;
					Debug.Log(vFactor);
					sprite.atlas.spriteMaterial.SetFloat("_TexOffX", vFactor);
				}
				else
				{
					vFactor = 2 * factor * ((OffSet.x + 1) / 2) - 1;
					sprite.atlas.spriteMaterial.SetFloat("_MaskOffX", vFactor);
				}
			}
			else if (mMoveType == MoveType.Y)
			{
				if (!IsMaskMove)
				{
					vFactor = 2 * factor * ((OffSet.y + 1) / 2) - 1;
					sprite.atlas.spriteMaterial.SetFloat("_TexOffY", vFactor);
				}
				else
				{
					vFactor = 2 * factor * ((OffSet.y + 1) / 2) - 1;
					sprite.atlas.spriteMaterial.SetFloat("_MaskOffY", vFactor);
				}

			}

		}
		else
		{
			// Skips the material writes while OffSet is unchanged; otherwise each axis is clamped
			// to [-1,1] first, e.g. (3,-0.5) becomes (1,-0.5), and that clamped value is stored.
			if (OffSet != OldOffSet)
			{
				if (OffSet.x > 1)
				{
					OffSet.x = 1;
				}
				if (OffSet.x < -1)
				{
					OffSet.x = -1;
				}
				if (OffSet.y > 1)
				{
					OffSet.y = 1;
				}
				if (OffSet.y < -1)
				{
					OffSet.y = -1;
				}
				if (IsMaskMove)
				{
					sprite.atlas.spriteMaterial.SetFloat("_MaskOffX", OffSet.x);
					sprite.atlas.spriteMaterial.SetFloat("_MaskOffY", OffSet.y);
				}
				else
				{
					sprite.atlas.spriteMaterial.SetFloat("_TexOffX", OffSet.x);
					sprite.atlas.spriteMaterial.SetFloat("_TexOffY", OffSet.y);
				}
				OldOffSet = OffSet;
			}
		}
	}
}
