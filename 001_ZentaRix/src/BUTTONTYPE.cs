/*
 * Enumerates eight click types, from UIButton at zero to PlayTween.
 */
using UnityEngine;


#region 点击类型，gameobject类型会优先gameobject上道的脚本
public enum BUTTONTYPE
{
	UIButton,
    ExUIButton,
	ExUITab,
	GameObject,
	UIPopList,
	UIButtonByIndex,
	ExUIButtonByIndex,
    PlayTween
}
#endregion
