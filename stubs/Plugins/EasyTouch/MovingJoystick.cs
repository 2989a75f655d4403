// Stand-in for the EasyTouch plug-in's MovingJoystick: the data of a joystick move passed to the game's handlers.
using UnityEngine;

public class MovingJoystick
{
    public Vector2 joystickValue;
}
