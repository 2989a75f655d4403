/*
 * Component with no members, listed under NGUI/UI/Tooltip in the menu.
 */
using UnityEngine;

[AddComponentMenu("NGUI/UI/Tooltip")]
public class UITooltip : MonoBehaviour
{
}
