using UnityEngine;

/// <summary>
/// Callback that receives the object concerned, e.g. a panel effect whose life has ended.
/// </summary>
public delegate void ObjectDelegate(GameObject obj);
