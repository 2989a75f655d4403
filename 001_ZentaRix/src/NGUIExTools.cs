using System;
using UnityEngine;

/// <summary>
/// Shared settings of the client's NGUI extensions: the layer that UI objects are put on, and the
/// lookup of server-sent (dynamic) strings that GameUIManager hands in at start.
/// </summary>
public class NGUIExTools
{
    public delegate bool GetDynStringDelegate(UInt32 dynStringId, ref string result);

    public static GetDynStringDelegate getDynString;

    public static int mUILayer = LayerMask.NameToLayer("UI");
}
