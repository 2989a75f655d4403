/// <summary>
/// Start offsets and lengths of a tag and of its value, as two spans.
/// </summary>
public class ExUIRichRawInfo
{
	public int                      mTagStart;
	public int						mTagLength;
	public int						mValueStart;
	public int						mValueLength;
}
