using System.IO.MemoryMappedFiles;
using T3GameClient;

class Global
{
    /// <summary>
    /// g_clientCount starts from this value.
    /// </summary>
    public const int c_maxClientNb = 1;

    /// <summary>
    /// "No value" for slots and ids that are bytes; 0 is a real slot.
    /// </summary>
    public const int INVALIDPARAM = 0xFF;

    public static int g_index = 0;
    public static int g_mainIndex = 0;
    public static int g_clientCount = Global.c_maxClientNb;
    public static bool g_isBotControling = false;

    /// <summary>
    /// The exact complement of IsRobot. Both indexes start at 0, so a client counts as main until
    /// one is changed.
    /// </summary>
    static public bool IsMainClient()
    {
        return Global.g_mainIndex == Global.g_index;
    }

    static public bool IsRobot()
    {
        return Global.g_mainIndex != Global.g_index;
    }
}
