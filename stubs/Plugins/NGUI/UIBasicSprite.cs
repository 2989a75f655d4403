// Stand-in for the NGUI plug-in's UIBasicSprite: the base of sprite widgets, holding the sprite type; nothing is drawn.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    public enum Type
    {
        Simple,
        Sliced,
        Tiled,
        Filled,
        Advanced,
    }

    protected Type mType = Type.Simple;
    protected float mFillAmount = 1.0f;

    public virtual Type type
    {
        get { return mType; }
        set { mType = value; }
    }

    // How much of a filled sprite is shown, 0..1.
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}
