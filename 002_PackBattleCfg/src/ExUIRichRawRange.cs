/*
 * The same tag and value spans as ExUIRichRawInfo, plus a raw text node reference.
 */
using UnityEngine;

public class ExUIRichRawRange
{
	public ExUIRichRawTextNode		mRawNode;
	public int                      mTagStart;
	public int						mTagLength;
	public int						mValueStart;
	public int						mValueLength;
}
