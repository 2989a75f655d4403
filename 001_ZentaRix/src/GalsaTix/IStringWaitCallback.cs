using System;

namespace GalsaTix
{
    /// <summary>
    /// A waiter for a string or a dynamic string from the server; StringManagerClient calls it
    /// once the text is there.
    /// </summary>
    public interface IStringWaitCallback
    {
        void onStringAvailable(UInt32 stringId, ref string value);

        void onDynStringAvailable(UInt32 stringId, ref string value);
    }
}
