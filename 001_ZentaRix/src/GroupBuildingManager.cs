using System.Collections.Generic;
using T3GameClient;
using ZenraLix;
using Common;

/// <summary>
/// Guild buildings (levels), as the server's building messages give them; no panel shows the
/// build cool-down, so it is not kept.
/// </summary>
public class GroupBuildingManager : Singleton<GroupBuildingManager>
{
    // Level of each building type the server has told of.
    private Dictionary<EGroupBuildingType, uint> mBuildingLevels = new Dictionary<EGroupBuildingType, uint>();

    public void Init()
    {
    }

    public void Clear()
    {
        mBuildingLevels.Clear();
    }

    /// <summary>
    /// Level of a building of the player's guild; 0 for one the server has not told of.
    /// </summary>
    public uint GetLevelByBuildingType(EGroupBuildingType type)
    {
        uint level = 0;
        mBuildingLevels.TryGetValue(type, out level);
        return level;
    }

    /// <summary>
    /// All buildings: the count, then each building's type and level, then the cool-down left.
    /// </summary>
    public void ReceiveBuildInfo(ref BitMemStream impulse)
    {
        uint count = 0;
        impulse.Serial(ref count);
        mBuildingLevels.Clear();
        for (uint i = 0; i < count; i++)
        {
            ReadBuilding(ref impulse);
        }
    }

    /// <summary>
    /// One building went up a level: its type and new level, then the cool-down this started.
    /// </summary>
    public void ReceiveLevelUpBuild(ref BitMemStream impulse)
    {
        ReadBuilding(ref impulse);
    }

    /// <summary>
    /// The building cool-down was cut short: the cool-down now left.
    /// </summary>
    public void ReceiKillBuildCd(ref BitMemStream impulse)
    {
    }

    private void ReadBuilding(ref BitMemStream impulse)
    {
        uint type = 0;
        uint level = 0;
        impulse.Serial(ref type);
        impulse.Serial(ref level);
        mBuildingLevels[(EGroupBuildingType)type] = level;
    }
}
