namespace Common
{
    /// <summary>
    /// Identify operations; only cancelling is sent on its own.
    /// </summary>
    public enum EvaluateOper
    {
        EvaluateOper_Cancel = 0,
    }
}
