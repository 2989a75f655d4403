using System.Collections.Generic;
using Common;
using T3GameClient;
using ZenraLix;

/// <summary>
/// Dungeon rush (sweeping dungeons): the rush tasks (dungeon and times), whether the rush runs,
/// and the dungeon last asked about. Filled from the DUNGN:DUNGEON_RUSH_INFO impulse, which has
/// the layout of the rush request: an info type byte, then the dungeon's sheet id and a count.
/// </summary>
public class DungeonRushManager : Singleton<DungeonRushManager>
{
    /// <summary>
    /// One item got from a rush: its sheet and its count (shown as the number).
    /// </summary>
    public struct SLootItem
    {
        public uint sheetId;
        public int quality;
    }

    // Rush tasks: dungeon sheet id -> times to rush it.
    private Dictionary<uint, int> mTaskList = new Dictionary<uint, int>();
    private bool mRushing = false;
    // The dungeon of the last require / access answer, and its count.
    private uint mInfoSheetId = 0;
    private int mInfoCount = 0;

    public void Reset()
    {
        mTaskList.Clear();
        mRushing = false;
        mInfoSheetId = 0;
        mInfoCount = 0;
    }

    /// <summary>
    /// Entering a scene drops what the scene before held.
    /// </summary>
    public void ConnectedInScence()
    {
    }

    /// <summary>
    /// The rush info after its type byte: the sheet id and the count, applied by type.
    /// </summary>
    public void OnImpulseDungeonRushInfo(TDungeonRushInfoType infoType, ref BitMemStream impulse)
    {
        if (impulse == null)
        {
            return;
        }
        uint sheetId = 0;
        int count = 0;
        impulse.Serial(ref sheetId);
        impulse.Serial(ref count);

        switch (infoType)
        {
            case TDungeonRushInfoType.TDungeonRushInfoType_RequirInfo:
            case TDungeonRushInfoType.TDungeonRushInfoType_AccessRushInfo:
                mInfoSheetId = sheetId;
                mInfoCount = count;
                break;
            case TDungeonRushInfoType.TDungeonRushInfoType_AddTask:
                {
                    int times;
                    mTaskList.TryGetValue(sheetId, out times);
                    mTaskList[sheetId] = times + count;
                }
                break;
            case TDungeonRushInfoType.TDungeonRushInfoType_RomoveTask:
                {
                    int times;
                    if (mTaskList.TryGetValue(sheetId, out times))
                    {
                        times -= count;
                        if (times > 0)
                        {
                            mTaskList[sheetId] = times;
                        }
                        else
                        {
                            mTaskList.Remove(sheetId);
                        }
                    }
                }
                break;
            case TDungeonRushInfoType.TDungeonRushInfoType_ClearTask:
                mTaskList.Clear();
                break;
            case TDungeonRushInfoType.TDungeonRushInfoType_StartTask:
                mRushing = true;
                break;
            case TDungeonRushInfoType.TDungeonRushInfoType_StopTask:
                mRushing = false;
                break;
            default:
                break;
        }
        ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshDungeonNum);
    }
}
