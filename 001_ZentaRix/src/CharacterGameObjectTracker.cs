/*
 * Unity component that holds mouse-down and double-click callbacks for the game object it is
 * attached to.
 */
using UnityEngine;

internal class CharacterGameObjectTracker : MonoBehaviour
{
    public delegate void MouseDownDelegate(GameObject go, int mouseID);
    public MouseDownDelegate MouseDown;
    public delegate void MouseDBDownDelegate(GameObject go, int mouseID);
    public MouseDBDownDelegate MouseDBDown;
    private float mDoubleClickTime;
    private bool mCanDoubleClick;
    private bool mMouseIn;

    void Awake()
    {
        Init();
    }

    public void Init()
    {
        mDoubleClickTime = 0.25f;
    }

    public void Reset()
    {
        InitCommon();
    }

    private void InitCommon()
    {
        mDoubleClickTime = 0.25f;
    }
    /// <summary>
    /// Fires MouseDBDown with mouse ID 0 only when the timer is below the 0.25-second window that
    /// Init and Reset set, and zeroes the timer after every check, whether or not the callback
    /// fired.
    /// </summary>
    private void DoubleClickCharater()
    {
        if (mDoubleClickTime < 0.25f)
        {
            if (MouseDBDown != null)
            {
                MouseDBDown(this.gameObject, 0);
            }
        }
        mDoubleClickTime = 0.0f;
    }
}
