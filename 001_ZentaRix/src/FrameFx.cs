using UnityEngine;

/// <summary>
/// A frame-animation UI effect resource: a template frame sprite and the seconds between its
/// frames. Each CreateAFx makes a copy of the template under the parent last set.
/// </summary>
public class FrameFx : MonoBehaviour
{
    public float interSec;
    public UIExFrameASprite mTemplate;

    private Transform mParent;

    public void SetParent(Transform parent)
    {
        mParent = parent;
    }

    public UIExFrameASprite CreateAFx()
    {
        if (mTemplate == null)
        {
            mTemplate = GetComponentInChildren<UIExFrameASprite>();
        }
        if (mTemplate == null)
        {
            return null;
        }
        GameObject go = Instantiate(mTemplate.gameObject) as GameObject;
        if (go == null)
        {
            return null;
        }
        go.transform.parent = mParent;
        go.transform.localScale = Vector3.one;
        go.SetActive(true);
        return go.GetComponent<UIExFrameASprite>();
    }
}
