using UnityEngine;
using Xunit;

// The game's UICameraUtil run as the engine runs it: added with AddComponent, it subscribes to
// NGUI's press event in Start, counts presses and releases, and a coroutine waiting for the end
// of the frame clears its "UI handled this frame" flag.
[Collection("Engine, own setup")]
public class Engine_BehaviourTests
{
    [Fact]
    public void PressIsHandledByUiUntilReleasedAndItsFrameEnds()
    {
        UICamera.onPress = null;
        UICamera.currentTouch = null;
        UICamera.hoveredObject = null;
        GameObject host = new GameObject("ui camera util");
        GameObject button = new GameObject("button");
        try
        {
            host.AddComponent<UICameraUtil>();
            Engine.Step();
            Assert.NotNull(UICamera.onPress);
            Assert.False(UICameraUtil.isHandlingUI);

            UICamera.onPress(button, true);
            Assert.True(UICameraUtil.isOverUI);
            Engine.Step();
            Assert.False(UICameraUtil.isOverUI);
            Assert.True(UICameraUtil.isHandlingUI);

            UICamera.onPress(button, false);
            Assert.True(UICameraUtil.isHandlingUI);
            Engine.Step();
            Assert.False(UICameraUtil.isHandlingUI);
        }
        finally
        {
            UICamera.onPress = null;
            Object.DestroyImmediate(host);
            Object.DestroyImmediate(button);
        }
    }

    [Fact]
    public void PressAfterTheUtilIsDestroyedIsNotHeldAsUi()
    {
        UICamera.onPress = null;
        UICamera.currentTouch = null;
        UICamera.hoveredObject = null;
        GameObject host = new GameObject("ui camera util");
        GameObject button = new GameObject("button");
        try
        {
            host.AddComponent<UICameraUtil>();
            Engine.Step();
            Object.Destroy(host);
            Engine.Step();

            // A press after the util went (with its scene) leaves no UI flag set for good, which
            // the joystick and world taps read (JoystickInput, MouseInput).
            if (UICamera.onPress != null) UICamera.onPress(button, true);
            Engine.Step();
            Assert.False(UICameraUtil.isOverUI);
        }
        finally
        {
            UICamera.onPress = null;
            Object.DestroyImmediate(host);
            Object.DestroyImmediate(button);
        }
    }
}
