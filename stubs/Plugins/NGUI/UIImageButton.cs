// Stand-in for the NGUI plug-in's UIImageButton: a button swapping sprites on its states; the game only looks it up on objects, so it holds nothing.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
}
