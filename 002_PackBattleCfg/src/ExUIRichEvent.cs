/*
 * One clickable event in rich text: id, tag span, on-screen rect and string parameters, which
 * start as an empty list.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class ExUIRichEvent
{
	public int                      mEventID;
	public int						mTagStart;
	public int						mTagLength;
	public Rect                     mNodeRect;
	public List<string>             mAcParam = new List<string>();
}
