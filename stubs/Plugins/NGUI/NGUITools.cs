// Stand-in for the NGUI plug-in's NGUITools: the GameObject helpers (add child, activate, destroy, find in parents) the game calls; no sound is played.
using UnityEngine;

public static class NGUITools
{
    static AudioListener mListener;

    // Remembers the listener sounds would be played at.
    public static void SetAudioListener(AudioListener listener)
    {
        mListener = listener;
    }

    // Nothing is played: there is no audio output.
    public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
    {
        return null;
    }

    public static GameObject AddChild(GameObject parent)
    {
        return Attach(new GameObject(), parent);
    }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        return Attach(Object.Instantiate(prefab), parent);
    }

    // Puts go under parent at the parent's origin, on the parent's layer.
    static GameObject Attach(GameObject go, GameObject parent)
    {
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    // Gives the object a box collider the size of its widget.
    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        if (go == null) return null;
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null) box = go.AddComponent<BoxCollider>();
        UIWidget w = go.GetComponent<UIWidget>();
        if (w != null)
        {
            Vector3[] c = w.localCorners;
            box.center = (c[0] + c[2]) * 0.5f;
            box.size = new Vector3(w.width, w.height, 0f);
        }
        return box;
    }

    public static Camera FindCameraForLayer(int layer)
    {
        int layerMask = 1 << layer;
        Camera cam = Camera.main;
        if (cam != null && (cam.cullingMask & layerMask) != 0) return cam;
        Camera[] cameras = Object.FindObjectsOfType<Camera>();
        for (int i = 0; i < cameras.Length; i++)
            if ((cameras[i].cullingMask & layerMask) != 0) return cameras[i];
        return null;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        return go != null ? FindInParents<T>(go.transform) : null;
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    public static void SetActiveSelf(GameObject go, bool state)
    {
        if (go != null && go.activeSelf != state) go.SetActive(state);
    }

    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }

    public static void DestroyImmediate(Object obj)
    {
        if (obj != null) Object.DestroyImmediate(obj);
    }
}
