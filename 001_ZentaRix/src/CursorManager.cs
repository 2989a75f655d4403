/*
 * Draws a software mouse cursor. While a texture is set, the hardware cursor is hidden and OnGUI
 * draws the texture at the mouse position on every pass. Cursor types map to Resources paths that
 * Awake fills in, and clearing the texture shows the system cursor again.
 */
using UnityEngine;
using System.Collections.Generic;

public class CursorManager : MonoBehaviour
{
    public enum CursorType
    {
        Cursor_Normal,
        Cursor_Attack,
        Cursor_Drag,
        Cursor_Pick,
        Cursor_Count
    }

    private static CursorManager mInst = null;
    public  static CursorManager instance
    {
        get { return mInst; }
    }

    Texture mCursor = null;
    /// <summary>
    /// Only four types get a path: Cursor_Count has none, and Cursor_Pick shares the normal image.
    /// </summary>
    Dictionary<CursorType, string> mCursors = new Dictionary<CursorType, string>();

    public void SetCursor(string path)
    {
        // Resources.Load returns null for a missing path, and OnGUI then draws nothing.
        mCursor = Resources.Load(path) as Texture;
    }

    public void SetCursor(CursorType type)
    {
        string path          = mCursors[type];
        mCursor              = Resources.Load(path) as Texture;
    }

    void Awake()
    {
        mInst                               = this;
        mCursors[CursorType.Cursor_Normal]  = "Cursor/cursor_normal";
        mCursors[CursorType.Cursor_Attack]  = "Cursor/mouse_attack";
        mCursors[CursorType.Cursor_Drag]    = "Cursor/cursor_drag";
        mCursors[CursorType.Cursor_Pick]    = "Cursor/cursor_normal";       
    }

    void OnGUI()
    {        
        if (mCursor != null)
        {
            Vector3 mousepos = Input.mousePosition;
            // GUI coordinates start at the top-left but Input.mousePosition starts at the
            // bottom-left, so y is flipped. On a 768-high screen, a mouse y of 700 draws at 68.
            // The texture is drawn at 32 by 32 with its top-left corner at the pointer.
            Rect pos = new Rect(mousepos.x, Screen.height - mousepos.y, 32, 32);                           

            GUI.DrawTexture(pos, mCursor); 
        }

    }



    public void ShowDragCursor(bool val)
    {
        if (val)
        {
            // Hiding the hardware cursor always comes with setting a texture, and showing it again
            // always clears the texture, so exactly one cursor is visible.
            Screen.showCursor = false;
            SetCursor(CursorType.Cursor_Drag);
        }
        else
        {
            Screen.showCursor = true;
            mCursor = null;
        }
    }

    public void ShowCursor(CursorType  type, bool show)
    {
        if (show)
        {
            Screen.showCursor = false;
            SetCursor(type);
        }
        else
        {
            Screen.showCursor = true;
            mCursor = null;
        }
    }
}
