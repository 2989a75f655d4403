/*
 * Lets a UI sprite switch between its normal look and a grey look by swapping its atlas. Awake
 * records the sprite's original atlas and sprite name. SetGrey then either restores that atlas or
 * asks ExUIAtlasManager for the grey version of it, keeping the same sprite name. Every method
 * does nothing when no UISprite was found on the object.
 */
using UnityEngine;

public class ExSimpleIcon : MonoBehaviour {

    private UISprite mSprite;
    private UIAtlas mAtlas = null;
    private string mStrSprName = null;
    private bool mIsGrey;

    public bool IsIconActive() 
    {
        if (mSprite == null)
        {
            return false;
        }
        
        return mSprite.enabled;
    }
    
    public void ActiveIcon(bool active) 
    {
        if (mSprite == null)
        {
            return;
        }
        
        mSprite.enabled = active;
    } 

    public bool IsGrey() 
    {
        return mIsGrey;
    }
    
    public void SetGrey(bool grey) 
    {
        if (mSprite == null)
        {
            return;
        }
        
        // Asking for the state that is already set does nothing, so repeated calls do not look up
        // the atlas again.
        if (mIsGrey != grey)
        {
            mIsGrey = grey;
            if (!mIsGrey)
            {
                mSprite.atlas = mAtlas;
                mSprite.spriteName = mStrSprName;            
            }
            else
            {
                // The grey atlas is derived from the atlas recorded in Awake, not from the
                // sprite's current atlas, so any atlas assigned to the sprite afterwards is
                // ignored.
                mSprite.atlas = ExUIAtlasManager.instance.GetAtals(mAtlas, AtlasSwitchType.AST_GREY, string.Empty);
                mSprite.spriteName  = mStrSprName;
            }
        }
        else
        {
            return;
        }
    }
    
    void Awake() 
    {
        // mAtlas and mStrSprName are captured only here, so they are the values that SetGrey
        // restores when the grey look is turned off.
        mSprite = gameObject.GetComponent<UISprite>();
        
        mIsGrey = false;
        
        if (mSprite != null)
        {
            mAtlas = mSprite.atlas;
            mStrSprName = mSprite.spriteName;
        }
    }
}
