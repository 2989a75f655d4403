/*
 * Sprite whose type is always Filled.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIFilledSprite : UISprite
{
    public override Type type { get { return Type.Filled; } }
}
