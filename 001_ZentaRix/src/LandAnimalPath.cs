using UnityEngine;

/// <summary>
/// The area its land animal children walk in: a circle of circleRadius around this object.
/// </summary>
public class LandAnimalPath : MonoBehaviour
{
    public float circleRadius;
}
