// Stand-in for the iTween plug-in's iTween: ScaleTo scales an object to a target over time (with delay and ease type) in Update; Hash builds its argument table.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 mFrom;
    Vector3 mTo;
    float mTime = 1f;
    float mDelay = 0f;
    float mElapsed = 0f;
    bool mLocal = true;
    string mEase = "easeOutExpo";
    bool mStarted;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    // Scales target to args["scale"] over args["time"] seconds after args["delay"].
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        if (target == null || args == null) return;
        // Keys other than the five read below (for example oncomplete, looptype or speed) are
        // ignored in this stub. iTween acts on them.
        iTween tween = target.AddComponent<iTween>();
        if (args.Contains("scale")) tween.mTo = (Vector3)args["scale"];
        if (args.Contains("time")) tween.mTime = System.Convert.ToSingle(args["time"]);
        if (args.Contains("delay")) tween.mDelay = System.Convert.ToSingle(args["delay"]);
        if (args.Contains("easetype")) tween.mEase = args["easetype"].ToString();
        if (args.Contains("islocal")) tween.mLocal = (bool)args["islocal"];
    }

    void Update()
    {
        if (mDelay > 0f)
        {
            mDelay -= Time.deltaTime;
            return;
        }
        if (!mStarted)
        {
            mStarted = true;
            mFrom = transform.localScale;
        }
        mElapsed += Time.deltaTime;
        float t = mTime > 0f ? Mathf.Clamp01(mElapsed / mTime) : 1f;
        transform.localScale = mFrom + (mTo - mFrom) * Ease(mEase, t);
        if (t >= 1f) Destroy(this);
    }

    static float Ease(string type, float t)
    {
        switch (type)
        {
            case "linear": return t;
            case "easeInQuad": return t * t;
            case "easeOutQuad": return -t * (t - 2f);
            case "easeInOutQuad": return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
            case "easeInExpo": return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
            case "easeInOutExpo":
                if (t <= 0f || t >= 1f) return t;
                return t < 0.5f ? 0.5f * Mathf.Pow(2f, 10f * (2f * t - 1f)) : 0.5f * (2f - Mathf.Pow(2f, -10f * (2f * t - 1f)));
            // Every unknown ease name gives easeOutExpo in this stub, including iTween's spring,
            // bounce and elastic types.
            default: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
        }
    }
}
