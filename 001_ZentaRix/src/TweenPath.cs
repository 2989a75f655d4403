using UnityEngine;

/// <summary>
/// Moves its object from from to to along two sides of the rectangle they span: first
/// horizontally to to.x, then vertically to to.y, at an even speed (a guide's light runs along the
/// top and right edges of the highlighted widget this way).
/// </summary>
public class TweenPath : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        Vector3 corner = new Vector3(to.x, from.y, from.z);
        float first = Mathf.Abs(to.x - from.x);
        float second = Mathf.Abs(to.y - from.y);
        float total = first + second;
        if (total <= 0f)
        {
            transform.localPosition = to;
            return;
        }
        float along = factor * total;
        if (along <= first)
        {
            transform.localPosition = Vector3.Lerp(from, corner, first > 0f ? along / first : 1f);
        }
        else
        {
            transform.localPosition = Vector3.Lerp(corner, to, (along - first) / second);
        }
    }

    /// <summary>
    /// Starts the object on its path from where it stands to pos.
    /// </summary>
    public static TweenPath Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPath comp = UITweener.Begin<TweenPath>(go, duration);
        comp.from = go.transform.localPosition;
        comp.to = pos;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
