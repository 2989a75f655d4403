using UnityEngine;
using Xunit;

// Presses the game's own NGUI widgets the way NGUI's camera does (an OnClick message to the object),
// and plays the window effects of its NGUI extensions.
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

    // A paused screen (time scale 0): the interval runs in real time, so the button takes clicks
    // again once it has passed.
    [Fact]
    public void ButtonTakesClicksAgainAfterItsIntervalWhileTimeIsPaused()
    {
        GameObject go = new GameObject("pause_ok_button");
        ExUIButton button = go.AddComponent<ExUIButton>();
        int clicks = 0;
        button.OnButtonClick = () => clicks++;
        button.mClickIntervalTime = 0.5f;
        Time.timeScale = 0f;
        try
        {
            UICamera.Notify(go, "OnClick", null);
            for (int i = 0; i < 30; i++) Engine.Step();
            UICamera.Notify(go, "OnClick", null);
            Assert.Equal(2, clicks);
        }
        finally
        {
            Time.timeScale = 1f;
            Object.Destroy(go);
        }
    }

    // A font tag inside another: the outer text before and after it keeps the outer colour.
    [Fact]
    public void RichLabelTextAroundANestedFontTagKeepsTheOuterColour()
    {
        GameObject go = new GameObject("rich_label");
        ExUIRichLabel label = go.AddComponent<ExUIRichLabel>();
        try
        {
            label.text = "<F=255,0,0>red<F=0,255,0>green</F>tail</F>";
            UILabel[] pieces = go.GetComponentsInChildren<UILabel>();
            Assert.Equal(new[] { "red", "green", "tail" }, System.Array.ConvertAll(pieces, l => l.text));
            Assert.Equal(Color.red, pieces[0].color);
            Assert.Equal(Color.green, pieces[1].color);
            Assert.Equal(Color.red, pieces[2].color);
        }
        finally
        {
            Object.Destroy(go);
        }
    }

    [Fact]
    public void EffectControlPlaysAFilledSlotThatFollowsAnEmptyOne()
    {
        GameObject window = new GameObject("window");
        GameObject star = new GameObject("star");
        star.transform.parent = window.transform;
        star.SetActive(false);
        TweenPosition move = star.AddComponent<TweenPosition>();
        move.delay = 0.1f;
        UIEffectControl effects = window.AddComponent<UIEffectControl>();
        try
        {
            // The first show slot is left unassigned; the second holds the star at 0.5 s.
            effects.AddEffectObj(2, new Transform[] { null, star.transform }, new float[] { 0f, 0.5f });
            effects.OnShow();
            Assert.True(star.activeSelf);
            Assert.Equal(0.6f, move.delay, 3);
        }
        finally
        {
            Object.DestroyImmediate(window);
        }
    }

    [Fact]
    public void EffectControlShownBeforeItsStartAddsTheSlotDelayOnce()
    {
        GameObject window = new GameObject("window");
        GameObject star = new GameObject("star");
        star.transform.parent = window.transform;
        TweenPosition move = star.AddComponent<TweenPosition>();
        move.delay = 0.1f;
        UIEffectControl effects = window.AddComponent<UIEffectControl>();
        try
        {
            effects.AddEffectObj(1, new Transform[] { star.transform }, new float[] { 0.5f });
            // Shown in the frame the window is made, before the control's Start runs.
            effects.OnShow();
            Engine.Step();
            // A slot is added after that play; the star's slot stays.
            effects.effectCount = 2;
            effects.OnShow();
            Assert.Equal(0.6f, move.delay, 3);
        }
        finally
        {
            Object.DestroyImmediate(window);
        }
    }

    // The slider template given a new value: its thumb stands at that value along the bar (600 wide).
    [Fact]
    public void SliderTemplateThumbStandsAtItsNewValue()
    {
        GameObject go = new GameObject("slider_template");
        UISlider slider = go.AddComponent<UISlider>();
        go.AddComponent<BoxCollider>();
        UISprite thumb = new GameObject("thumb").AddComponent<UISprite>();
        UISliderController controller = go.AddComponent<UISliderController>();
        // The template's fields as its inspector fills them.
        System.Reflection.BindingFlags field = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
        typeof(UIProgressBarController).GetField("_Slider", field).SetValue(controller, slider);
        typeof(UISliderController).GetField("_Thumb", field).SetValue(controller, thumb);
        try
        {
            controller.Value = 0.5f;
            Assert.Equal(300f, thumb.transform.localPosition.x);
        }
        finally
        {
            Object.DestroyImmediate(go);
            Object.DestroyImmediate(thumb.gameObject);
        }
    }
}
