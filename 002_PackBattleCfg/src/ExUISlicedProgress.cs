/*
 * Extends UIProgressBar with drag reporting. Pressing or dragging on the background sets value
 * straight from the pointer position, while dragging a separate thumb keeps the offset measured at
 * press. onDragSlider receives the value after every drag step, and onDragFinished fires on
 * release.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu( "NGUI/Interaction/Sliced Progress Bar" )]
public class ExUISlicedProgress : UIProgressBar
{
    public delegate void OnDragSlider( float value );
    [HideInInspector][SerializeField] protected bool mInverted = false;

    public OnDragSlider onDragSlider;

    protected override void OnStart()
    {
        // Listens on the background when it has a collider, and otherwise on this object.
        var obj = ( mBG != null && mBG.collider != null ) ? mBG.gameObject : gameObject;
        UIEventListener listener = UIEventListener.Get( obj );
        listener.onPress += OnPressBackground;
        listener.onDrag += OnDragBackground;

        if ( thumb != null && thumb.collider != null )
        {
            // A thumb that is the foreground's own transform gets no separate handlers.
            if ( mFG == null || thumb != mFG.cachedTransform )
            {
                listener = UIEventListener.Get( thumb.gameObject );
                listener.onPress += OnPressForeground;
                listener.onDrag += OnDragForeground;
            }
        }
    }

    protected void OnPressBackground( GameObject go, bool isPressed )
    {
        mCam = UICamera.currentCamera;
        value = ScreenToValue( UICamera.lastEventPosition );

        if ( !isPressed )
        {
            if ( onDragFinished != null )
            {
                onDragFinished();
            }
        }
    }
    protected void OnDragBackground( GameObject go, UnityEngine.Vector2 delta )
    {
        mCam = UICamera.currentCamera;
        value = ScreenToValue( UICamera.lastEventPosition );

        if ( onDragSlider != null )
        {
            onDragSlider( value );
        }
    }

    protected void OnPressForeground( GameObject go, bool isPressed )
    {
        if ( isPressed )
        {
            // Offset between the current value and the pointer's value keeps the thumb from
            // jumping. For example, value 0.4 with the pointer at 0.35 gives 0.05. The offset is 0
            // without a foreground.
            mOffset = mFG != null ? value - ScreenToValue( UICamera.lastEventPosition ) : 0f;
        }
        else if ( onDragFinished != null )
        {
            onDragFinished();
        }
    }
    protected void OnDragForeground( GameObject go, UnityEngine.Vector2 delta )
    {
        mCam = UICamera.currentCamera;
        // Adds the press offset back, so the value moves by the pointer's change.
        value = mOffset + ScreenToValue( UICamera.lastEventPosition );

        if ( onDragSlider != null )
        {
            onDragSlider( value );
        }
    }
}
