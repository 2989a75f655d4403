/*
 * Shortcut edit actions 0 to 3; NbShortcut, 4, is their count.
 */
namespace Common
{
    public enum TShortcutOpration
    {
		None = 0,
		Add,
		Delete,
		Move,
		NbShortcut
    }
}
