// Stand-in for the NGUI plug-in's UIAnchor: holds the camera its object is anchored to; the position is not recomputed.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public Camera uiCamera;
}
