using UnityEngine;

/// <summary>
/// Script a dead character's model may carry while its death flight plays; Stop ends it before
/// the model is cached for reuse (CharacterEntity's RemoveGameObject).
/// </summary>
public class DieFlyEffect : MonoBehaviour
{
    public void Stop()
    {
        enabled = false;
    }
}
