/*
 * Two callback signatures: one takes two uint values, the other takes nothing.
 */
namespace Common
{
    public delegate void Uint32Delegate(uint index, uint sheetId);

    public delegate void VoidDelegate();
}
