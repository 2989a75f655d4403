using UnityEngine;

/// <summary>
/// The area its fish child swim in: a circle of circleRadius around this object, between two
/// heights.
/// </summary>
public class FishTrackingPath : MonoBehaviour
{
    public float circleRadius;
    public float lowSwimHeight;
    public float highSwimHeight;
}
