using UnityEngine;

/// <summary>
/// Copies text to the system clipboard (e.g. a red-packet exchange code), through the engine's
/// system copy buffer.
/// </summary>
public static class ClipboardManager
{
    public static void CopyToClipboard(string text)
    {
        GUIUtility.systemCopyBuffer = text == null ? string.Empty : text;
    }
}
