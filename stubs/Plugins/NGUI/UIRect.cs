// Stand-in for the NGUI plug-in's UIRect: the base of widgets and panels, holding their alpha and running their start/update hooks; nothing is drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    protected float mAlpha = 1f;

    public virtual float alpha
    {
        get { return mAlpha; }
        set { mAlpha = value; }
    }

    // Anchors are not modelled by the stand-in: a rect is never anchored.
    public bool isAnchored { get { return false; } }

    public Transform cachedTransform { get { return transform; } }

    protected virtual void Awake() { }

    protected void Start() { OnStart(); }

    protected void Update() { OnUpdate(); }

    protected virtual void OnStart() { }

    protected virtual void OnUpdate() { }
}
