/*
 * Exposes the GameObject of the last instance to awaken through a static getter. On destroy it
 * clears the reference only when that instance still holds it.
 */
using UnityEngine;

internal class SceneObjectBoundScale : MonoBehaviour
{
    static GameObject _SceneObjParent = null;

    public static GameObject GetSceneObjParent()
    {
        return _SceneObjParent;
    }

    void Awake()
    {
        _SceneObjParent = gameObject;
    }

    void OnDestroy()
    {
        if (_SceneObjParent == gameObject)
        {
            _SceneObjParent = null;
        }
    }
}
