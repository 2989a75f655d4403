// Stand-in for the NGUI plug-in's UIImageButton: holds its sprite names and enabled state.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
}
