/*
 * Scales a full-screen background sprite or texture with the screen resolution. Start picks the
 * UISprite on this object, or else its UITexture, as the target and centres its pivot. Update
 * recomputes the scale factor every frame, and only when the factor changes does it resize a
 * UITexture to its texture's pixel size. It then applies the factor to the target's x and y scale
 * and moves the target to the local origin.
 */
using UnityEngine;

/// <summary>
/// Also runs in the editor, so the background rescales in scene view.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("NGUIEx/UI/Background")]
public class ExUIBackground : MonoBehaviour {

    Transform target = null;
    float mAspectRatio = 0.0f;
	Vector3 mScale = Vector3.one;
	Vector3 mPos = Vector3.zero;

    void Start()
    {
        UISprite sprite = gameObject.GetComponent<UISprite>();
        if (sprite != null)
        {
            target = sprite.transform;
            sprite.pivot = UIWidget.Pivot.Center;
        }
        else
        {
            UITexture texture = gameObject.GetComponent<UITexture>();
            if (texture != null)
            {
                target = texture.transform;
                texture.pivot = UIWidget.Pivot.Center;
            }
        }
        
    }

    float AspectRatio
    {
        get
        {
            float aspectRatio = 1.0f;
            // The reference size is 1280x768. A 1920x1080 screen gives 1920/1280 = 1.5. A 1024x900
            // screen takes the height branch: 900/768 ≈ 1.17. When neither dimension is larger,
            // the width ratio is used, so 1024 gives 0.8. The result is then multiplied by
            // UIRoot.mScale.
            if (Screen.width > 1280)
            {
                aspectRatio = Screen.width / 1280.0f;
            }
            else if (Screen.height > 768)
            {
                aspectRatio = Screen.height / 768.0f;
            }
            else
            {
                aspectRatio = Screen.width / 1280.0f;
            }

            aspectRatio *= UIRoot.mScale;
            return aspectRatio;
        }
    }

    /**
     * Scale&Position
     */
    void Update()
    {
        if (null == target)
        {
            return;
        }
        // mAspectRatio starts at 0, so the first Update with a nonzero ratio applies the scale.
        if (AspectRatio != mAspectRatio)
        {
            Texture texture = null;

            UISprite sprite = gameObject.GetComponent<UISprite>();
            if (sprite != null && sprite.atlas != null && sprite.atlas.spriteMaterial != null)
            {
                texture = sprite.atlas.spriteMaterial.mainTexture;
				
            }
            else
            {
                UITexture utexture = gameObject.GetComponent<UITexture>();
				if (utexture != null)
				{
					texture = utexture.mainTexture;
				}
				
				// With no texture, the UITexture is hidden and mAspectRatio is left unchanged, so
				// the check runs again next frame.
				if (texture == null)
				{
					if (utexture != null)
					{
						utexture.enabled = false;
					}
					return;
				}
				// utexture is non-null here, because texture could only have come from it.
				utexture.enabled = true;
				utexture.width = texture.width;
				utexture.height = texture.height;
            }
            

            mAspectRatio = AspectRatio;
            mScale.x = mAspectRatio;
            mScale.y = mAspectRatio;
            // Only y is written. x and z stay at zero from initialisation, so the target sits at
            // its parent's origin.
            mPos.y = 0;
			
			if (target != null)
			{
				target.localScale = mScale;
				target.localPosition = mPos;		
			}

            
        }
    }

}
