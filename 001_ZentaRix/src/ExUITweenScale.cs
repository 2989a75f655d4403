using UnityEngine;

/// <summary>
/// The game's scale tween component (NGUI's TweenScale as the UI prefabs carry it); the radar
/// removes it from the player icon before it reads the icon's scale.
/// </summary>
[AddComponentMenu("NGUIEx/Tween/Scale")]
public class ExUITweenScale : TweenScale
{
}
