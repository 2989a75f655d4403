/*
 * Publishes the GameObject of the last awakened instance as a static scene-object parent.
 * Destroying any instance clears the shared reference.
 */
using UnityEngine;

public class SceneObjectSignal : MonoBehaviour
{
    static GameObject _SceneObjectParent = null;

    public static GameObject SceneObjectParent
    {
        get { return _SceneObjectParent; }
        set { _SceneObjectParent = value; }
    }

    void Awake()
    {
        _SceneObjectParent = gameObject;                
    }

    void OnDestroy()
    {
        _SceneObjectParent = null;
    }
}
