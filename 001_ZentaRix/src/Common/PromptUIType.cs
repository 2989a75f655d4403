namespace Common
{
    /// <summary>
    /// Where a prompt message is shown; UnKnown leaves the choice to the prompt panel.
    /// </summary>
    public enum PromptUIType
    {
        UnKnown,
    }
}
