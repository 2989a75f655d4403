/*
 * Abstract base for a controller window with a title and a clamped size that also runs in edit
 * mode. Setting Width or Height clamps the value to the virtual minimum and maximum and marks the
 * object dirty. The next LateUpdate clears the mark and calls the subclass's OnValuesChange once,
 * so several changes in one frame cause a single callback.
 */
using UnityEngine;

[ExecuteInEditMode]
public abstract class UITemplateController : MonoBehaviour
{
    [SerializeField, HideInInspector]
    string _Title = "Controller Window";
    [SerializeField, HideInInspector]
    protected int _Width = 100;
    [SerializeField, HideInInspector]
    protected int _Height = 50;

    protected bool _IsDirty = false;

    public string Title
    {
        get { return _Title; }
        set { _Title = value; }
    }

    public int Width
    {
        get { return _Width; }
        set
        {
            // The equality check runs before clamping, so an out-of-range value flags a change
            // each time. With the defaults, setting 600 twice stores 500 and marks the object
            // dirty both times.
            if (value == _Width) return;
            var min = minWidth;
            if (value < min) value = min;
            var max = maxWidth;
            if (value > max) value = max;
            _Width = value;
            MarkValuesChange();
        }
    }

    public int Height
    {
        get { return _Height; }
        set
        {
            if (value == _Height) return;
            var min = minHeight;
            if (value < min) value = min;
            var max = maxHeight;
            if (value > max) value = max;
            _Height = value;
            MarkValuesChange();
        }
    }


    /// <summary>
    /// Subclasses override these bounds. The defaults allow 2 to 500 in each dimension.
    /// </summary>
    public virtual int minWidth { get { return 2; } }
    public virtual int maxWidth { get { return 500; } }
    public virtual int minHeight { get { return 2; } }
    public virtual int maxHeight { get { return 500; } }

    /// <summary>
    /// Title's setter does not call this, so a title change alone never reaches OnValuesChange
    /// unless this is called.
    /// </summary>
    public void MarkValuesChange()
    {
        _IsDirty = true;
    }

    protected abstract void OnValuesChange();



    // Use this for initialization
    void Start()
    {
    
    }
    
    // Update is called once per frame
    void Update()
    {

    }

    protected virtual void LateUpdate()
    {
        if (_IsDirty)
        {
            // Cleared before the callback, so a size change made inside OnValuesChange is handled
            // on the next LateUpdate.
            _IsDirty = false;
            OnValuesChange();
        }
    }
}
