// Stand-in for the NGUI plug-in's UITexture: holds the texture, material and UV rectangle set on it; nothing is drawn.
using UnityEngine;

public class UITexture : UIBasicSprite
{
    Texture mTexture;
    Rect mRect = new Rect(0f, 0f, 1f, 1f);

    public override Texture mainTexture
    {
        get { return mTexture != null ? mTexture : (mMat != null ? mMat.mainTexture : null); }
        set { mTexture = value; }
    }

    public Rect uvRect
    {
        get { return mRect; }
        set { mRect = value; }
    }
}
