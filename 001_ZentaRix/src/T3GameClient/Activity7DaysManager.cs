using System.Collections.Generic;
using Common;
using ZentaRix;

namespace T3GameClient
{
    /// <summary>
    /// The seven-days activity of new servers: the tasks of each day (1..DayCount) with their kind,
    /// text and reward as the server's config notice gives them and their progress and reward
    /// state as its state notices report them, the day the server
    /// has reached (mNewserverActivityDay) and the red-dot count of rewards waiting to be taken.
    /// </summary>
    public class Activity7DaysManager : Singleton<Activity7DaysManager>
    {
        /// <summary>
        /// Kind of a task: arena-rank tasks take their reward through their own request.
        /// </summary>
        public enum Activity7DaysDataType
        {
            Normal = 0,
            Arena = 1,
        }

        public const int DayCount = 7;

        /// <summary>The activity day the server has reached (0 before any notice).</summary>
        public int mNewserverActivityDay;

        private uint mDotNum;
        private readonly Dictionary<int, List<Activity7DaysData>> mDayData = new Dictionary<int, List<Activity7DaysData>>();
        private readonly Dictionary<int, string> mDayDesc = new Dictionary<int, string>();
        private string mTaskProgressFormat = "{0}/{1}";

        public void Init()
        {
            ClearSysData();
        }

        public void ClearSysData()
        {
            mNewserverActivityDay = 0;
            mDotNum = 0;
            mDayData.Clear();
            mDayDesc.Clear();
        }

        /// <summary>
        /// A state notice of the server: its day and the state of each task it lists
        /// (a task is found by day and id, and added when new). Refreshes the red dot and tells the panels.
        /// </summary>
        public void OnActivityStateNotice(PBMsgNewserverActivityStateNotice notice)
        {
            if (notice == null)
            {
                return;
            }
            if (notice.day > 0)
            {
                mNewserverActivityDay = notice.day;
            }
            List<PBMsgNewserverActivityStateList> states = notice.state_list;
            if (states != null)
            {
                for (int i = 0; i < states.Count; i++)
                {
                    SetTaskState(states[i]);
                }
            }
            RefreshNewServerDot();
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshActivity7DaysTask);
        }

        /// <summary>
        /// The server's config notice: each entry of its lists becomes the task of its day and id,
        /// with its reward and the list's static_string phrase formatted with the entry's goals.
        /// Tells the panels.
        /// </summary>
        public void OnActivityCfgNotice(PBMsgNewservreActivityCfgNotice notice)
        {
            if (notice == null)
            {
                return;
            }
            foreach (PBMsgNewserverActivityEquipUp e in notice.equipup)
            {
                AddTask(e.day, e.id, Activity7DaysDataType.Normal, e.rewardList, TaskDesc("NewServerEquipUp", e.equipnum, e.level, e.quality));
            }
            foreach (PBMsgNewserverActivityArena e in notice.arena)
            {
                AddTask(e.day, e.id, Activity7DaysDataType.Arena, e.rewardList, TaskDesc("NewServerArena", e.rank));
            }
            foreach (PBMsgNewserverActivityEquipVita e in notice.equipvita)
            {
                AddTask(e.day, e.id, Activity7DaysDataType.Normal, e.rewardList, TaskDesc("NewServerEquipVita", e.equipnum, e.vita));
            }
            foreach (PBMsgNewserverActivityEquipAttr e in notice.equipattr)
            {
                AddTask(e.day, e.id, Activity7DaysDataType.Normal, e.rewardList, TaskDesc("NewServerEquipAttr", e.equipnum, e.attrnum));
            }
            foreach (PBMsgNewserverActivityGems e in notice.gemsslot)
            {
                AddTask(e.day, e.id, Activity7DaysDataType.Normal, e.rewardList, TaskDesc("NewServerGemsSlot", e.slotnum));
            }
            foreach (PBMsgNewserverActivityPetskill e in notice.petskill)
            {
                AddTask(e.day, e.id, Activity7DaysDataType.Normal, e.rewardList, TaskDesc("NewServerPetSkill", e.skillnum, e.level));
            }
            foreach (PBMsgNewserverActivityLevel e in notice.playerlevel)
            {
                AddTask(e.day, e.id, Activity7DaysDataType.Normal, e.rewardList, TaskDesc("NewServerPlayerLevel", e.level));
            }
            foreach (PBMsgNewserverActivityBattlescore e in notice.battlescore)
            {
                AddTask(e.day, e.id, Activity7DaysDataType.Normal, e.rewardList, TaskDesc("NewServerBattleScore", e.battlescore));
            }
            foreach (PBMsgNewserverActivityEquipEnchance e in notice.equipenchance)
            {
                AddTask(e.day, e.id, Activity7DaysDataType.Normal, e.rewardList, TaskDesc("NewServerEquipEnchance", e.equipnum, e.enchance));
            }
            foreach (PBMsgNewserverActivityYuanshen e in notice.yuanshen)
            {
                AddTask(e.day, e.id, Activity7DaysDataType.Normal, e.rewardList, TaskDesc("NewServerYuanshen", e.level));
            }
            foreach (PBMsgNewservreActivityPetQuality e in notice.petquality)
            {
                AddTask(e.day, e.id, Activity7DaysDataType.Normal, e.rewardList, TaskDesc("NewServerPetQuality", e.pet_num, e.pet_quality));
            }
            foreach (PBMsgNewserverActivityLearnGuildSkill e in notice.learnguildskill)
            {
                AddTask(e.day, e.id, Activity7DaysDataType.Normal, e.rewardList, TaskDesc("NewServerLearnGuildSkill", e.learn_num));
            }
            foreach (PBMsgNewserverActivityGuildSkillLevel e in notice.guildskilllevel)
            {
                AddTask(e.day, e.id, Activity7DaysDataType.Normal, e.rewardList, TaskDesc("NewServerGuildSkillLevel", e.skill_num, e.skill_level));
            }
            foreach (PBMsgNewserverActivityHonor e in notice.honorvalue)
            {
                AddTask(e.day, e.id, Activity7DaysDataType.Normal, e.rewardList, TaskDesc("NewServerHonor", e.honor));
            }
            foreach (PBMsgNewserverActivityWeixin e in notice.wenxin)
            {
                AddTask(e.day, e.id, Activity7DaysDataType.Normal, e.rewardList, TaskDesc("NewServerWenxin"));
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshActivity7DaysTask);
        }

        private static string TaskDesc(string key, params object[] goals)
        {
            return string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal(key), goals);
        }

        /// <summary>
        /// Adds a task (its kind, reward and text) or replaces the one of the same day and id.
        /// </summary>
        public Activity7DaysData AddTask(int day, int id, Activity7DaysDataType type, PBMsgNewserverItemList award, string desc)
        {
            Activity7DaysData data = FindTask(day, id);
            if (data == null)
            {
                data = new Activity7DaysData();
                data.mDay = day;
                data.mId = id;
                GetOrCreateDay(day).Add(data);
            }
            data.mType = type;
            data.mAward = award;
            data.SetDesc(desc);
            return data;
        }

        public void SetTaskState(PBMsgNewserverActivityStateList state)
        {
            if (state == null)
            {
                return;
            }
            Activity7DaysData data = FindTask(state.days, state.id);
            if (data == null)
            {
                data = new Activity7DaysData();
                GetOrCreateDay(state.days).Add(data);
            }
            data.SetServerState(state);
        }

        public Activity7DaysData FindTask(int day, int id)
        {
            List<Activity7DaysData> list;
            if (!mDayData.TryGetValue(day, out list))
            {
                return null;
            }
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].mId == id)
                {
                    return list[i];
                }
            }
            return null;
        }

        /// <summary>The tasks of a day (an empty list when it has none).</summary>
        public List<Activity7DaysData> GetActivity7DaysData(int day)
        {
            List<Activity7DaysData> list;
            if (mDayData.TryGetValue(day, out list))
            {
                return list;
            }
            return new List<Activity7DaysData>();
        }

        public string GetDayDesc(int day)
        {
            string desc;
            return mDayDesc.TryGetValue(day, out desc) ? desc : string.Empty;
        }

        /// <summary>Format of a task's progress, {0} current and {1} goal.</summary>
        public string GetTaskProgressFormat()
        {
            return mTaskProgressFormat;
        }

        /// <summary>True once the server's day is past the seventh (the activity has ended).</summary>
        public bool IsActivityClose()
        {
            return mNewserverActivityDay > DayCount;
        }

        /// <summary>
        /// Counts the rewards waiting to be taken on the days reached so far and tells the red dots.
        /// </summary>
        public void RefreshNewServerDot()
        {
            uint dotNum = 0;
            foreach (KeyValuePair<int, List<Activity7DaysData>> pair in mDayData)
            {
                if (mNewserverActivityDay > 0 && pair.Key > mNewserverActivityDay)
                {
                    continue;
                }
                List<Activity7DaysData> list = pair.Value;
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].GetServerStatus() == (int)Activity7DaysStauts.TAWARD_CAN_GET)
                    {
                        dotNum++;
                    }
                }
            }
            mDotNum = IsActivityClose() ? 0u : dotNum;
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GENewServerRedPointNotice);
        }

        public uint GetNewServerActivityDotNum()
        {
            return mDotNum;
        }

        private List<Activity7DaysData> GetOrCreateDay(int day)
        {
            List<Activity7DaysData> list;
            if (!mDayData.TryGetValue(day, out list))
            {
                list = new List<Activity7DaysData>();
                mDayData[day] = list;
            }
            return list;
        }
    }
}
