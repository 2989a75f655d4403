using UnityEngine;

/// <summary>
/// A bird of a scene's flock, a scene object that LandAnimal looks for among its parent's
/// children; nothing calls a member of it.
/// </summary>
public class Bird : MonoBehaviour
{
}
