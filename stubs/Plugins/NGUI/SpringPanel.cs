// Stand-in for the NGUI plug-in's SpringPanel: springs a panel's position to a target over the frames, keeping its clipping in place.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;

    void Update()
    {
        float delta = Time.deltaTime;
        Transform t = transform;
        Vector3 before = t.localPosition;
        Vector3 after = Vector3.Lerp(before, target, Mathf.Clamp01(strength * delta));
        bool done = (after - target).sqrMagnitude < 0.01f;
        if (done) after = target;
        Move(after - before);
        if (done)
        {
            enabled = false;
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

    // Starts springing go's panel to pos; a strength of 0 or less moves it at once.
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        if (strength <= 0f)
        {
            sp.Move(pos - go.transform.localPosition);
            sp.enabled = false;
        }
        else sp.enabled = true;
        return sp;
    }
}
