using UnityEngine;

/// <summary>
/// Based on UIButton this script adds the ability to toggle between two sprites
/// Use For Switch State On/off
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("NGUIEx/UI/SwitchButton")]
public class UISwitchButton : ExUIButton
{
    /// <summary>
    /// When Button State Change Send NotifyEvent( false:button up true: button down)
    /// </summary>
    public delegate void PressStateEvent(bool pressed);
    /// <summary>
    /// Raised with the new state after every change that shows a sprite.
    /// </summary>
    public PressStateEvent OnPressDown;

    /// <summary>
    ///  Target widget destination
    /// </summary>
    public UISprite switchTarget;
    [HideInInspector]
    [SerializeField]
    private Vector2 mSwitchSize;
    /// <summary>
    /// The size is applied as localScale of the target, and only when it changes.
    /// </summary>
    public Vector2 SwitchSize
    {
        get 
        {
            return mSwitchSize; 
        }
        set
        {
            if (mSwitchSize != value)
            {
                mSwitchSize = value;
                if (switchTarget != null)
                {
                    switchTarget.transform.localScale = mSwitchSize;
                }
            }
        }
    }

    public string downSprite;

    public string upSprite;

    private bool isPressDown = false;

    public bool PressDown
    {
        get 
        { 
            return isPressDown; 
        }
        set
        {
            // While disabled or unchanged, setting has no effect, so neither the sprite nor the
            // event changes.
            if (value != isPressDown && !disable)
            {
                isPressDown = value;
                SetButtonState();
            }
        }
    }

    private void SetButtonState()
    {            
        // With no target, neither the sprite nor OnPressDown changes, though the state itself
        // still flips.
        if (switchTarget != null)
        {
            switchTarget.spriteName = isPressDown ? downSprite : upSprite;
            // Resizes the target to the new sprite's natural size, so both pictures may differ in
            // size.
            switchTarget.MakePixelPerfect();

            if ( OnPressDown != null)
            {
                OnPressDown(isPressDown);
            }
        }           
    }

    /// <summary>
    /// Called when the object is clicked.
    /// </summary>
    void OnClick()
    {
        if (disable)
        {
            return;
        }

        // Each click flips the state, making this a two-state toggle rather than a held press.
        PressDown = !isPressDown;
        if (OnButtonClick != null)
            OnButtonClick();

    }
}
