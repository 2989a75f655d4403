// Stand-in for the image-effects package's BlurEffect: the camera blur the game checks for; no image is processed.
using UnityEngine;

public class BlurEffect : MonoBehaviour
{
}
