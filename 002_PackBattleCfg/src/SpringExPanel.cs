using UnityEngine;

/// <summary>
/// Springs an ExUIDraggablePanel's panel to a target position over the frames, keeping its clipping
/// in place (ExUICenterOnChild), and reports when it arrives.
/// </summary>
public class SpringExPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public bool ignoreTimeScale;
    public OnFinished onFinished;

    void Update()
    {
        float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.Lerp(before, target, Mathf.Clamp01(strength * delta));
        bool done = (after - target).sqrMagnitude < 0.01f;
        if (done) after = target;
        Move(after - before);
        if (done)
        {
            enabled = false;
            if (onFinished != null) onFinished();
        }
    }

    void Move(Vector3 offset)
    {
        transform.localPosition += offset;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector2 co = panel.clipOffset;
            co.x -= offset.x;
            co.y -= offset.y;
            panel.clipOffset = co;
        }
    }

    /// <summary>
    /// Starts springing go's panel to pos; the handler set before is dropped, so callers set
    /// onFinished on the result.
    /// </summary>
    public static SpringExPanel Begin(GameObject go, Vector3 pos, float strength, bool ignoreTimeScale)
    {
        SpringExPanel sp = go.GetComponent<SpringExPanel>();
        if (sp == null) sp = go.AddComponent<SpringExPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.ignoreTimeScale = ignoreTimeScale;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
