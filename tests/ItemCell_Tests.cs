using UnityEngine;
using Xunit;

// The item cell that the windows put on their "itN" children (UIGameItemEx2), reached the way
// the windows reach it (ObjectCommon.AddChildComponent), and pressed the way NGUI presses it (an
// OnClick message to the cell's object).
[Collection("Engine, own setup")]
public class ItemCell_Tests
{
    private static GameObject MakeWindowWithCell()
    {
        GameObject window = new GameObject("window");
        GameObject cell = new GameObject("it0");
        cell.transform.parent = window.transform;
        foreach (string part in new[] { "ss3", "ss4", "check" })
        {
            GameObject child = new GameObject(part);
            child.transform.parent = cell.transform;
        }
        cell.transform.Find("ss3").gameObject.AddComponent<UISprite>();
        cell.transform.Find("ss4").gameObject.AddComponent<UISprite>();
        return window;
    }

    [Fact]
    public void PressedCellReportsItselfToTheWindowsHandler()
    {
        GameObject window = MakeWindowWithCell();
        UIGameItemEx2 cell = ObjectCommon.AddChildComponent<UIGameItemEx2>(window, "it0");
        Assert.NotNull(cell);
        UIGameItemEx2 clicked = null;
        cell.SetOnClicked(delegate (UIGameItemEx2 item) { clicked = item; });

        cell.gameObject.SendMessage("OnClick");
        Assert.Same(cell, clicked);

        // A cell whose button is switched off ignores presses.
        clicked = null;
        cell.SetButtonState(false);
        cell.gameObject.SendMessage("OnClick");
        Assert.Null(clicked);
    }

    [Fact]
    public void CheckableCellFlipsItsCheckOnEachPress()
    {
        GameObject window = MakeWindowWithCell();
        UIGameItemEx2 cell = ObjectCommon.AddChildComponent<UIGameItemEx2>(window, "it0");
        GameObject mark = window.transform.Find("it0/check").gameObject;
        bool? reported = null;
        cell.SetOnChecked(delegate (UIGameItemEx2 item, bool isChecked) { reported = isChecked; });

        cell.gameObject.SendMessage("OnClick");
        Assert.True(reported);
        Assert.True(mark.activeSelf);

        cell.gameObject.SendMessage("OnClick");
        Assert.False(reported);
        Assert.False(mark.activeSelf);
    }
}
