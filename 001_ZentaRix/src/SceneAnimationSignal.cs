/*
 * Publishes the GameObject of the most recently awakened instance as a static scene-animation
 * parent. On destroy it clears the reference only if that instance still holds it.
 */
using UnityEngine;

public class SceneAnimationSignal : MonoBehaviour
{
    static GameObject _SceneAnimParent = null;

    public static GameObject SceneAnimParent
    {
        get { return _SceneAnimParent; }
        set { _SceneAnimParent = value; }
    }

    void Awake()
    {
        _SceneAnimParent = gameObject;
    }

    void OnDestroy()
    {
        if (_SceneAnimParent == gameObject)
        {
            _SceneAnimParent = null;
        }
    }
}
