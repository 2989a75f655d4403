namespace Common
{
    /// <summary>
    /// Delegate shapes shared by panels and managers.
    /// </summary>
    public class CommonDelegateDefines
    {
        public delegate void CommonVVDelegate();
    }
}
