// Stand-in for the NGUI plug-in's UIPlayTween: plays the tweens of its target when asked or clicked; a click goes to the game's OnClickHandler when one is set.
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
    public delegate void ClickHandler();

    public GameObject tweenTarget;
    public bool includeChildren = false;
    public ClickHandler OnClickHandler;

    void OnClick()
    {
        if (OnClickHandler != null) OnClickHandler();
        else Play(true);
    }

    public void Play(bool forward)
    {
        GameObject go = tweenTarget != null ? tweenTarget : gameObject;
        if (!go.activeSelf) go.SetActive(true);
        UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();
        for (int i = 0; i < tweens.Length; i++)
            tweens[i].Play(forward);
    }
}
