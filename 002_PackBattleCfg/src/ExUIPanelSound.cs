/*
 * Holds the open and close audio clips assigned to a panel in the inspector.
 */
using UnityEngine;

[AddComponentMenu("NGUIEx/Interaction/Panel Sound")]
public class ExUIPanelSound : MonoBehaviour
{
    [SerializeField]
    public AudioClip mOpenAudio = null;
    [SerializeField]
    public AudioClip mCloseAudio = null;
}
