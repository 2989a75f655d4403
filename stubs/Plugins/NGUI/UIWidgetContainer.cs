// Stand-in for the NGUI plug-in's UIWidgetContainer: the base of NGUI controls that hold widgets.
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour
{
}
