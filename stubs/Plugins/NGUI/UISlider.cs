// Stand-in for the NGUI plug-in's UISlider: a progress bar moved by dragging; holds its value and fires onChange when it changes.
using UnityEngine;

public class UISlider : UIProgressBar
{
    // The older name of value.
    public float sliderValue
    {
        get { return value; }
        set { this.value = value; }
    }
}
