/*
 * A sprite component whose Clear method removes its atlas sprite.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UISlicedSprite : UISprite
{
    public void Clear()
    {
        SetAtlasSprite(null);
    }
}
