namespace Common
{
    /// <summary>
    /// Handler that takes one byte, such as a slot index.
    /// </summary>
    public delegate void ByteDelegate(byte value);
}
