using UnityEngine;

/// <summary>
/// Marks the path grid object as carrying dynamic obstacles (AIController looks it up there);
/// the blocked cells themselves live in SimpleWorld.
/// </summary>
public class ObstacleGridComponent : MonoBehaviour
{
}
