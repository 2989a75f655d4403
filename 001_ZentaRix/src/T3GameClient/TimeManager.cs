/*
 * Keeps the client's copy of per-character count records (done, bought, total, left) sent by the
 * server, plus a per-dungeon reset tally. ResponseTimeChange merges each notice entry into the
 * record list keyed by the pair (count_id, count_type). Entries of count type 11 also update the
 * reset list by sheet ID. The getters scan linearly on the same key and return 0 or a fixed string
 * when nothing matches, so they can be called before any notice arrives.
 */
using System.Collections.Generic;
using GalsaTix;

namespace T3GameClient
{
    class TimeManager:Singleton<TimeManager>
    {
        /// <summary>
        /// ResponseTimeChange keeps at most one record per (id, type) pair here; the same id with a
        /// different type is a separate record.
        /// </summary>
        List<CharCountInfoBase> m_TimeInfoBaseList = new List<CharCountInfoBase>();

        //副本重置次数 
        List<DungeonReset> m_DungeonResetList = new List<DungeonReset>();
        public TimeManager()
        {

        }

        public void ResponseTimeChange(ZentaRix.PBMsgCharCountInfoNotice infoNotice)
        {
            if (infoNotice == null || infoNotice.char_countinfo == null)
                return ;
            if (m_TimeInfoBaseList == null)
                m_TimeInfoBaseList = new List<CharCountInfoBase>();

            List<ZentaRix.PBMsgCharCountInfoBase> countInfoBase = infoNotice.char_countinfo;
            int index = -1;
            for (int i = 0; i < countInfoBase.Count; ++i)
            {
                if (null == countInfoBase[i])
                {
                    continue;
                }
                CharCountInfoBase timeInfoBase = new CharCountInfoBase();
                timeInfoBase.m_BuyTime = countInfoBase[i].buy_times;
                timeInfoBase.m_DoneTime = countInfoBase[i].do_times;
                timeInfoBase.m_TimeId = countInfoBase[i].count_id;
                timeInfoBase.m_TimeType = countInfoBase[i].count_type;
                timeInfoBase.m_TotalTime = countInfoBase[i].total_times;
                timeInfoBase.m_LeftTime = countInfoBase[i].left_times;
                // The index is reset for every entry, so a match found for an earlier entry cannot
                // carry over and overwrite the wrong slot.
                index = -1;
                for (int j = 0; j < m_TimeInfoBaseList.Count; ++j)
                {
                    if (m_TimeInfoBaseList[j].m_TimeId == timeInfoBase.m_TimeId && m_TimeInfoBaseList[j].m_TimeType == timeInfoBase.m_TimeType)
                    {
                        index = j;
                        break;
                    }
                }

                if (index == -1)
                {
                    m_TimeInfoBaseList.Add(timeInfoBase);
                }
                else
                {
                    // An existing record is replaced whole by the new object rather than having
                    // its fields merged, so every value comes from the latest notice.
                    m_TimeInfoBaseList[index] = timeInfoBase;
                }

                // Entries with count type 11 also feed the reset list, which stores the entry's
                // do_times as m_BuyTimes under the entry's count_id.
                if (11 == countInfoBase[i].count_type)
                {
                    bool bAdd = false;
                    DungeonReset daguanReset = new DungeonReset();
                    daguanReset.m_SheetID = countInfoBase[i].count_id;
                    daguanReset.m_BuyTimes = countInfoBase[i].do_times;
                    // The loop does not break after a match, so every reset entry with this sheet
                    // ID is updated; a new one is added only when none matched.
                    for (int j = 0; j < m_DungeonResetList.Count; ++j)
                    {
                        if (null == m_DungeonResetList[j])
                        {
                            continue;
                        }

                        if (m_DungeonResetList[j].m_SheetID == daguanReset.m_SheetID)
                        {
                            bAdd = true;
                            m_DungeonResetList[j].m_BuyTimes = daguanReset.m_BuyTimes;
                        }
                    }
                    if (bAdd == false)
                    {
                        m_DungeonResetList.Add(daguanReset);
                    }
                }               
            }
        }

        /// <summary>
        /// Returns 0 both when no record exists and when the recorded left count is 0, so callers
        /// cannot tell these two cases apart.
        /// </summary>
        public int GetLeftTime(uint id, int type)
        {
            if (m_TimeInfoBaseList == null)
                return 0;

            for (int i = 0; i < m_TimeInfoBaseList.Count; ++i)
            {
                if (null == m_TimeInfoBaseList[i])
                {
                    continue;
                }

                if (m_TimeInfoBaseList[i].m_TimeId == id && m_TimeInfoBaseList[i].m_TimeType == type)
                {
                    return m_TimeInfoBaseList[i].m_LeftTime;
                }
            }
            return 0;
        }

        public int GetTotalTime(uint id, int type)
        {
            if (m_TimeInfoBaseList == null)
                return 0;

            for (int i = 0; i < m_TimeInfoBaseList.Count; ++i)
            {
                if (null == m_TimeInfoBaseList[i])
                {
                    continue;
                }

                if (m_TimeInfoBaseList[i].m_TimeId == id && m_TimeInfoBaseList[i].m_TimeType == type)
                {
                    return m_TimeInfoBaseList[i].m_TotalTime;
                }
            }
            return 0;
        }


        public int GetDoneTime(uint id, int type)
        {
            if (m_TimeInfoBaseList == null)
                return 0;

            for (int i = 0; i < m_TimeInfoBaseList.Count; ++i)
            {
                if (null == m_TimeInfoBaseList[i])
                {
                    continue;
                }

                if (m_TimeInfoBaseList[i].m_TimeId == id && m_TimeInfoBaseList[i].m_TimeType == type)
                {
                    return m_TimeInfoBaseList[i].m_DoneTime;
                }
            }
            return 0;
        }

        public string GetLeftTimeStr(uint id, int type)
        {
            if (m_TimeInfoBaseList == null)
                return string.Empty;

            for (int i = 0; i < m_TimeInfoBaseList.Count; ++i)
            {
                if (null == m_TimeInfoBaseList[i])
                {
                    continue;
                }

                if (m_TimeInfoBaseList[i].m_TimeId == id && m_TimeInfoBaseList[i].m_TimeType == type)
                {
                    int total = m_TimeInfoBaseList[i].m_TotalTime;
                    int left = m_TimeInfoBaseList[i].m_LeftTime;
                    // A total of -1 is shown as the NoLimit static string instead of a ratio.
                    // Otherwise, for example, left 3 and total 5 give "3/5".
                    if (total == -1)
                    {
                        return StringManagerParser.instance().GetStaticStringVal("NoLimit");
                    }
                    return string.Format("{0}/{1}", left, total);
                }
            }
            // With no matching record this returns "0/0", whereas GetDoTimeStr returns an empty
            // string in the same case.
            return string.Format("{0}/{1}", 0, 0);
        }

        /// <summary>
        /// Differs from GetLeftTime only when total is -1: this method then returns 0, while
        /// GetLeftTime returns whatever left value was stored.
        /// </summary>
        public int GetLeftNum(uint id, int type)
        {
            if (m_TimeInfoBaseList == null)
                return 0;

            for (int i = 0; i < m_TimeInfoBaseList.Count; ++i)
            {
                if (null == m_TimeInfoBaseList[i])
                {
                    continue;
                }

                if (m_TimeInfoBaseList[i].m_TimeId == id && m_TimeInfoBaseList[i].m_TimeType == type)
                {
                    int total = m_TimeInfoBaseList[i].m_TotalTime;
                    int left = m_TimeInfoBaseList[i].m_LeftTime;
                    if (total == -1)
                    {
                        return 0;
                    }
                    return left;
                }
            }
            return 0;
        }

        public string GetDoTimeStr(uint id, int type)
        {
            if (m_TimeInfoBaseList == null)
                return string.Empty;

            for (int i = 0; i < m_TimeInfoBaseList.Count; ++i)
            {
                if (null == m_TimeInfoBaseList[i])
                {
                    continue;
                }

                if (m_TimeInfoBaseList[i].m_TimeId == id && m_TimeInfoBaseList[i].m_TimeType == type)
                {
                    int total = m_TimeInfoBaseList[i].m_TotalTime;
                    int done = m_TimeInfoBaseList[i].m_DoneTime;
                    if (total == -1)
                    {
                        return StringManagerParser.instance().GetStaticStringVal("NoLimit");
                    }
                    // For example, done 2 with total 5 gives "2/5"; the count already done is
                    // shown instead of the count left.
                    return string.Format("{0}/{1}", done, total);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the do_times from the latest type-11 notice for this sheet ID, or 0 if none has
        /// arrived.
        /// </summary>
        public int GetCurDungeonResetNum(uint sheetId)
        {
            if (m_DungeonResetList == null)
                return 0;

            for (int i = 0; i < m_DungeonResetList.Count; ++i)
            {
                if (null == m_DungeonResetList[i])
                {
                    continue;
                }

                if (m_DungeonResetList[i].m_SheetID == sheetId)
                {
                    return m_DungeonResetList[i].m_BuyTimes;
                }
            }

            return 0;
        }


        /// <summary>
        /// Each field is copied directly from the matching field of a server count-info entry in
        /// ResponseTimeChange.
        /// </summary>
        class CharCountInfoBase
        {
            public int m_DoneTime;
            public int m_TotalTime;
            public int m_BuyTime;
            public int m_TimeType;
            public uint m_TimeId;
            public int m_LeftTime;
        }
    }



}
