/*
 * Holds one sprite whose atlas and sprite name can be swapped through static calls on the most
 * recently awakened instance. Start takes the first child UISprite, gives it a top-left pivot and
 * depth 100, saves its original atlas and name for Clear, and finds a camera for its layer when
 * none is assigned.
 */
using UnityEngine;

/// <summary>
/// Script used for an icon fly animation
/// </summary>

public class UIIconFly : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; the static methods do nothing while it is null.
    /// </summary>
    static private UIIconFly mInstance;

    public Camera uiCamera;

    public static UIIconFly instance
    {
        get
        {
            return mInstance;
        }
    }

    private UISprite mSprite;
    private UIAtlas mAtlas;
    private string mSpriteName;


    private void Awake()
    {
        mInstance = this;
    }

    private void OnDestroy()
    {
        mInstance = null;
    }

    private void Start()
    {
        mSprite = GetComponentInChildren<UISprite>();
        mSprite.pivot = UIWidget.Pivot.TopLeft;
        mAtlas = mSprite.atlas;
        mSpriteName = mSprite.spriteName;
        mSprite.depth = 100;
        if (uiCamera == null)
        {
            uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        }
    }

    void Update()
    {
    }

    /// <summary>
    /// Clear the flying effect
    /// </summary>

    static public void Clear()
    {
        if (mInstance == null)
        {
            return;
        }
        // Restores the atlas and sprite name captured in Start.
        Set(mInstance.mAtlas, mInstance.mSpriteName);
    }

    /// <summary>
    /// Add a new flying icon
    /// </summary>

    static public void Set(UIAtlas atlas, string sprite)
    {
        if (mInstance != null)
        {
            mInstance.mSprite.atlas = atlas;
            mInstance.mSprite.spriteName = sprite;
            mInstance.Update();
        }
    }
}
