namespace ZenraLix
{
    /// <summary>
    /// A stream that an action serials itself through, one call for both directions.
    /// BitMemStream is one.
    /// </summary>
    public interface IStream
    {
    }
}
