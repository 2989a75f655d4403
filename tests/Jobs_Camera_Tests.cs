using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The world camera zoomed by the touchpad's pinch in the entered world (TestSupport.EnterWorld):
// the plug-in's gesture events, which the game's JoystickInput takes, raised as the device raises
// them, and the camera's distance from the user seen after.
[Collection("Engine")]
public class Jobs_Camera_Tests
{
    // The touchpad's gesture event (EasyTouch's On_PinchIn or On_PinchOut) raised with that pinch,
    // then frames for the camera to follow.
    static void Pinch(string gesture, float deltaPinch)
    {
        Delegate handlers = (Delegate)typeof(EasyTouch).GetField(gesture, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        handlers.DynamicInvoke(new Gesture { deltaPinch = deltaPinch });
        TestSupport.Steps(2);
    }

    // Two fingers pinched in (a positive step) take the camera farther from the user; pinched out,
    // they bring it nearer.
    [Fact]
    public void PinchInTakesTheCameraFartherAndPinchOutNearer()
    {
        TestSupport.EnterWorld();
        // The fingers are on the scene: no widget under a touch (the last one pressed is left off).
        UICamera.MouseOrTouch touch = UICamera.currentTouch;
        GameObject hovered = UICamera.hoveredObject;
        UICamera.currentTouch = null;
        UICamera.hoveredObject = null;
        try
        {
            Func<float> away = () => Vector3.Distance(Camera.main.transform.position, SmoothCameraAdvanced.Target.position);
            TestSupport.Steps(5);
            float start = away();
            Pinch("On_PinchIn", 60f);
            Assert.True(away() > start + 0.1f);
            start = away();
            Pinch("On_PinchOut", 60f);
            Assert.True(away() < start - 0.1f);
        }
        finally
        {
            UICamera.currentTouch = touch;
            UICamera.hoveredObject = hovered;
        }
    }
}
