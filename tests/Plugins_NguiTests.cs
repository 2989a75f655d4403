using UnityEngine;
using Xunit;

// Presses the game's own NGUI widgets the way NGUI's camera does (an OnClick message to the object).
[Collection("Engine, own setup")]
public class Plugins_NguiTests
{
    [Fact]
    public void ClickOnGameButtonRunsItsHandlerAndRefusesASecondClickWithinTheInterval()
    {
        GameObject go = new GameObject("ok_button");
        ExUIButton button = go.AddComponent<ExUIButton>();
        int clicks = 0;
        string refusedKey = null;
        button.OnButtonClick = () => clicks++;
        button.mClickIntervalTime = 10f;
        button.mClickIntervalKey = "CLICK_TOO_SOON";
        button.OnButtonIntervalEvent += key => refusedKey = key;

        UICamera.Notify(go, "OnClick", null);
        Assert.Equal(1, clicks);
        Assert.Null(refusedKey);

        UICamera.Notify(go, "OnClick", null);
        Assert.Equal(1, clicks);
        Assert.Equal("CLICK_TOO_SOON", refusedKey);
    }
}
