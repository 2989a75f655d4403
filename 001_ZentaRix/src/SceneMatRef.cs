/*
 * Records materials and sprite renderers in lists that pair by index with per-item data. After
 * each addition, LitJson rewrites the whole data list into a serialized JSON string. SerialData
 * goes the other way and rebuilds both data lists from those strings. SceneSpriteData stores a
 * sprite's name, pivot and rect as doubles and can build a Sprite that spans a whole texture.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class SceneSpriteData
{
    public string mName;
    public double mPivotX;
    public double mPivotY;
    public double mRectLeft;
    public double mRectTop;
    public double mRectWidth;
    public double mRectHeight;
    /// <summary>
    /// Multiplies every rect component by scale. For example, rect (10, 20, 64, 32) with scale 0.5
    /// gives (5, 10, 32, 16).
    /// </summary>
    public Rect GetRect(float scale)
    {
        return new Rect((float)mRectLeft * scale, (float)mRectTop* scale, (float)mRectWidth * scale, (float)mRectHeight* scale);
    }
    public void SetRect(Rect rect)
    {
        mRectLeft = rect.xMin;
        mRectTop = rect.yMin;
        mRectWidth = rect.width;
        mRectHeight = rect.height;
    }
    public void SetPivot(Vector2 vec)
    {
        mPivotX = vec.x;
        mPivotY = vec.y;
    }
    /// <summary>
    /// Returns null when the texture is null or when Sprite.Create throws, which is logged. The
    /// sprite covers the full texture with the stored pivot, not the stored rect.
    /// </summary>
    public Sprite GetSprite(Texture2D tex)
    {
        if(tex == null)
            return null;
        float scale = (float)tex.width / (float)mRectWidth;
        Rect rect = new Rect(0f, 0f, tex.width, tex.height);
        Vector2 pivot = new Vector2((float)mPivotX, (float)mPivotY);
        Sprite sprite = null;
        try
        {
            sprite = Sprite.Create(tex, rect, pivot);
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.ToString());
        }
        return sprite;
    }
}

public class SceneMatRef : MonoBehaviour
{
    public List<Material> matList = new List<Material>();
    [SerializeField]
    public string dataBin = string.Empty;
    public List<SpriteRenderer> spriteRenderList = new List<SpriteRenderer>();
    [SerializeField]
    public string spriteDataBin = string.Empty;

    public List<MaterialTextureData> matDataList = new List<MaterialTextureData>();
    public List<SceneSpriteData> spriteDataList = new List<SceneSpriteData>();

    public void Clear()
    {
        matList.Clear();
        matDataList.Clear();
        spriteRenderList.Clear();
        spriteDataList.Clear();
    }
    /// <summary>
    /// If the first parse throws, neither list changes. If only the second throws, matDataList has
    /// already been replaced.
    /// </summary>
    public void SerialData()
    {
        try
        {
            matDataList = JsonMapper.ToObject<List<MaterialTextureData>>(dataBin);
            spriteDataList = JsonMapper.ToObject<List<SceneSpriteData>>(spriteDataBin);
        }
        catch
        {}
    }
    public void AddMaterial(Material mat, MaterialTextureData data)
    {
        if (mat == null || data == null)
            return;

        // Duplicate materials are ignored, which keeps matList and matDataList the same length and
        // aligned by index.
        if (!matList.Contains(mat))
        {
            matList.Add(mat);
            matDataList.Add(data);
            try
            {
                dataBin = JsonMapper.ToJson(matDataList);
            }
            catch
            { }
        }
    }
    public void AddSpriteRender(SpriteRenderer spriteRender, Vector2 pivot)
    {
        if (spriteRender == null || spriteRender.sprite == null)
            return;

        // Renderers already in the list return early, so spriteDataList stays aligned with
        // spriteRenderList.
        if (spriteRenderList.Contains(spriteRender))
            return;

        spriteRenderList.Add(spriteRender);
        SceneSpriteData data = new SceneSpriteData();
        data.mName = spriteRender.sprite.name;
        data.SetRect(spriteRender.sprite.rect);
        data.SetPivot(pivot);
        spriteDataList.Add(data);
        try
        {
            spriteDataBin = JsonMapper.ToJson(spriteDataList);
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.ToString());            
        }        
    }
}
