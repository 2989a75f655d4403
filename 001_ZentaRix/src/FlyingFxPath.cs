using UnityEngine;

/// <summary>
/// The area its flying effect children wander in: a circle of circleRadius around this object,
/// between two heights.
/// </summary>
public class FlyingFxPath : MonoBehaviour
{
    public float circleRadius;
    public float lowFlyHeight;
    public float highFlyHeight;
}
