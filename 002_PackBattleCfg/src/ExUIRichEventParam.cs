/// <summary>
/// One parameter of an ExUIRichEvent: its name stands in the event's command and is replaced by a
/// value when the final command is built.
/// </summary>
public class ExUIRichEventParam
{
    private string mName;
    private string mCaption;
    private ExUIRichEventValueType mValueType;

    public ExUIRichEventValueType getValueType()
    {
        return mValueType;
    }

    public string getCaption()
    {
        return mCaption;
    }

    /// <summary>
    /// Returns command with every occurrence of this parameter's name replaced by value.
    /// </summary>
    public string GetParamValue(string command, string value)
    {
        if (string.IsNullOrEmpty(command) || string.IsNullOrEmpty(mName))
        {
            return command;
        }
        return command.Replace(mName, value);
    }

    public void Free()
    {
        mName = null;
        mCaption = null;
    }
}
