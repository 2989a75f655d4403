// Stand-in for the EasyTouch plug-in's Gesture: the data of one touch gesture passed to the game's handlers.
using UnityEngine;

public class Gesture
{
    public EasyTouch.GestureType gesture = EasyTouch.GestureType.None;
    public Vector2 position;
    public Vector2 startPosition;
    public float deltaPinch;
    public Vector2 finger0StartPosition;
    public Vector2 finger1StartPosition;
}
